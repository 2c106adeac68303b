/*
 * Supplies schema metadata and SQL text for a Composite server by overriding members of the
 * Netezza schema helper. Catalog reads go through DataProvider against views under
 * /services/databases/system: each builds SQL with string.Format, then walks an IDataReader or a
 * filled DataSet into SchemaEntities objects keyed by datasource, table or procedure ID. The
 * foreign key and index readers depend on their query's ORDER BY, because they group consecutive
 * rows into one constraint or index. Some reads log a failure and fall back to an ADO.NET
 * GetSchema table or a single default entry. The SQL builders at the end only format text and
 * never touch the connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using Ai = Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common;
using Nordemex.MPP.Netezza;
using System.Windows.Forms;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Composite
{
	/// <summary>
	/// Schema helper for Composite data sources
	/// </summary>
	public class CompositeSchemaHelper : NetezzaSchemaHelper
	{
		// public constructor
		public CompositeSchemaHelper()
			: base()
		{
		}

		/// <summary>
		/// Gets the server features.
		/// </summary>
		public override ServerFeatures Features
		{
			get
			{
				// Only these three flags are set, so any feature checked against Features that is
				// not views, entity owners or Composite reads as unsupported.
				return ServerFeatures.Views | ServerFeatures.EntityOwners | ServerFeatures.Composite;
			}
		}

		/// <summary>
		/// Gets the tools that can be used to connect to the server
		/// </summary>
		public override Tools SupportedTools
		{
			get
			{
				return Tools.QueryTool;
			}
		}

		/// <summary>
		/// Gets the server OS.
		/// </summary>
		public override ServerOS ServerOS
		{
			get
			{
				return ServerOS.Linux;
			}
		}
		/// <summary>
		/// Gets the commentable object types.
		/// </summary>
		/// <value>The commentable object types.</value>
		public override CommentableObjects CommentableObjectTypes
		{
			get
			{
				// None agrees with CommentOnObject below, which always throws.
				return CommentableObjects.None;
			}
		}

		/// <summary>
		/// Gets the name of the system DB.
		/// </summary>
		/// <value>The name of the system DB.</value>
		public override string SystemDBName
		{
			get
			{
				// The same name appears as the path segment in every catalog query here,
				// /services/databases/system.
				return "system";
			}
		}

		// gets the database system object types
		/// <param name="dbName">The DB name.</param>
		public override ServerFeatures GetDBSystemObjectTypes(string dbName)
		{
			// No system object types are reported for any database name, whatever dbName holds.
			ServerFeatures result = ServerFeatures.None;

			return result;
		}

		public override long GetSessionID(BaseDataProvider provider)
		{
			// The session ID is the constant 0 selected by the server and converted to long, so
			// every call returns 0 for any provider passed in.
			return Convert.ToInt64(base.DataProvider.ExecuteScalar("select 0 as sessionid", CommandType.Text, new IDataParameter[0]));
		}

		/// <summary>
		/// Gets the server version.
		/// </summary>
		/// <value>The server version.</value>
		public override VersionInfo ServerVersion
		{
			get
			{
				// A new VersionInfo with three empty parts is built on each read; nothing here
				// queries the server for its version.
				return new VersionInfo(string.Empty, string.Empty, string.Empty);
			}
		}

		/// <summary>
		/// Gets the list of schemas from the system.
		/// </summary>
		/// <param name="databaseID">The database ID.</param>
		/// <returns></returns>
		public override List<Ai.SchemaInfo> GetSchemas(long databaseID)
		{
			List<Ai.SchemaInfo> list = null;

			// databaseID is formatted straight into the text as the DATASOURCE_ID filter, and
			// ORDER BY SCHEMA_NAME fixes the order of every entry after the first.
			string sql = string.Format(@"
select s.SCHEMA_ID, s.SCHEMA_NAME, s.OWNER, s.ANNOTATION
  from /services/databases/system/ALL_SCHEMAS s
 where s.DATASOURCE_ID = {0}
 order by s.SCHEMA_NAME", databaseID);

			using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
			{
				list = new List<Ai.SchemaInfo>();

				// The list always starts with a placeholder schema whose ID is int.MinValue + 2,
				// i.e. -2147483646, with empty owner, name and comment. GetEntityCounts uses the
				// same number as the nvl default for objects without a SCHEMA_ID, so their counts
				// line up with this entry.
				Ai.SchemaInfo item = new Ai.SchemaInfo(int.MinValue + 2, string.Empty, string.Empty, string.Empty);
				list.Add(item);

				while (reader.Read())
				{
					// A null SCHEMA_ID reads as 0 and null text columns read as empty strings; the
					// SchemaInfo constructor takes owner before name, unlike the select order.
					int schemaID = DatabaseUtils.GetInt(reader, 0, 0);
					string schemaName = DatabaseUtils.GetString(reader, 1, string.Empty);
					string owner = DatabaseUtils.GetString(reader, 2, string.Empty);
					string comment = DatabaseUtils.GetString(reader, 3, string.Empty);

					item = new Ai.SchemaInfo(schemaID, owner, schemaName, comment);
					list.Add(item);
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the databases.
		/// </summary>
		/// <param name="nameMask">The name mask.</param>
		/// <param name="includeEntityCounts">if set to <c>true</c> [include entity counts].</param>
		/// <param name="dbSizes">The db sizes.</param>
		public override List<Ai.DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, Decimal> dbSizes)
		{
			List<Ai.DatabaseInfo> list = null;
			DataTable schemaTable = null;

			Ai.DatabaseInfo item;

			// dbSizes is set to null on every call, so callers never receive sizes from this
			// helper.
			dbSizes = null;

			try
			{
				schemaTable = null;
				DataSet ds = new DataSet();
                // Only datasources of type VirtualRelational are listed, sorted by name; any
                // failure is logged below, and schemaTable then stays null.
                DataProvider.FillDataset(@"
SELECT * 
  FROM /services/databases/system/ALL_DATASOURCES 
 WHERE DATASOURCE_TYPE = 'VirtualRelational'
 ORDER BY DATASOURCE_NAME", CommandType.Text, ds);
				if (ds.Tables.Count > 0)
				{
					schemaTable = ds.Tables[0];
				}
			}
			catch (Exception oops)
			{
				Log.error(oops);
			}

			list = new List<Ai.DatabaseInfo>();

			if (schemaTable == null)
			{
				// Fallback when the catalog query failed or returned no table: a single entry with
				// ID 1, owner "admin" and the database name parsed from the connection string.
				item = new Ai.DatabaseInfo(1, "admin", "admin", DatabaseUtils.GetConnectionStringDBName(DataProvider.ConnectionString), string.Empty, string.Empty, string.Empty);
				list.Add(item);
			}
			else
			{
				// Fallback IDs for rows with no DATASOURCE_ID. count++ runs as an argument on
				// every row, so the third row gets 3 if its ID is missing, whether or not earlier
				// rows had one.
				int count = 1;
				foreach (DataRow row in schemaTable.Rows)
				{
					// OWNER is passed twice below, filling both owner slots of DatabaseInfo.
					string owner = DatabaseUtils.GetValueFromRow(row, "OWNER", string.Empty).ToString();

					item = new Ai.DatabaseInfo(DatabaseUtils.GetInt(row, "DATASOURCE_ID", count++), owner, owner, DatabaseUtils.GetString(row, "DATASOURCE_NAME", string.Empty), DatabaseUtils.GetString(row, "ANNOTATION", string.Empty), string.Empty, string.Empty);
					list.Add(item);
				}
			}

			// Passing 0 to GetEntityCounts drops its datasource filter, so one query covers every
			// datasource and each entry picks its counts by ID. A failure here is logged, and the
			// list comes back without counts.
			if (includeEntityCounts && list != null && list.Count > 0)
			{
				try
				{
					Dictionary<long, DBEntityCounts> counts = this.GetEntityCounts(0);
					if (counts != null)
					{
						foreach (Ai.DatabaseInfo di in list)
						{
							DBEntityCounts dec = null;
							// Datasources with no tables or procedures have no key in counts and
							// keep whatever EntityCounts the constructor gave them.
							if (counts.TryGetValue(di.ID, out dec))
							{
								di.EntityCounts = dec;
							}
						}
					}
				}
				catch (Exception oops)
				{
					Log.error(oops);
				}
			}

			return list;
		}

		/// <summary>
		/// Gets the entity counts.
		/// </summary>
		/// <param name="databaseID">The database ID.</param>
		public override Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
		{
			Dictionary<long, DBEntityCounts> result = new Dictionary<long, DBEntityCounts>();

			// The same {0} filter is put into both halves of the UNION ALL, so with databaseID 0
			// no filter is added and every datasource is counted. Only resources of type LINK or
			// the object's own type are counted, and a null SCHEMA_ID is replaced by -2147483646
			// to match the placeholder schema from GetSchemas.
			string sql = String.Format(@"
select t.DATASOURCE_ID, 'TABLE', count(1), nvl(t.SCHEMA_ID, -2147483646)
  from /services/databases/system/ALL_TABLES t
  join /services/databases/system/ALL_RESOURCES r on r.RESOURCE_ID = t.TABLE_ID
 where r.resource_type in ('LINK', 'TABLE')
   {0}
 group by t.DATASOURCE_ID, nvl(t.SCHEMA_ID, -2147483646)
 union all
select t.DATASOURCE_ID, 'PROCEDURE', count(1), nvl(t.SCHEMA_ID, -2147483646)
  from /services/databases/system/ALL_PROCEDURES t
  join /services/databases/system/ALL_RESOURCES r on r.RESOURCE_ID = t.PROCEDURE_ID
 where r.resource_type in ('LINK', 'PROCEDURE')
   {0}
 group by t.DATASOURCE_ID, nvl(t.SCHEMA_ID, -2147483646);", databaseID == 0 ? string.Empty : "and DATASOURCE_ID = " + databaseID.ToString());

			using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, null))
			{
				while (reader.Read())
				{
					long dbID = DatabaseUtils.GetInt(reader, 0, 0);
					string type = DatabaseUtils.GetString(reader, 1, string.Empty);
					// The literal 'TABLE' or 'PROCEDURE' from the select is mapped to a NodeKind
					// by the Netezza helper.
					NodeKind nodeType = NetezzaSchemaHelper.GetNodeKindForDBEntity(type);
					int count = DatabaseUtils.GetInt(reader, 2, 0);
					long schemaID = DatabaseUtils.GetInt(reader, 3, 0);

					DBEntityCounts dec = null;
					// One DBEntityCounts per datasource is created the first time its ID appears.
					// Each row then adds one count for a kind and schema pair; for example,
					// datasource 5 with tables in two schemas gives two Add calls on the same
					// object.
					if (!result.TryGetValue(dbID, out dec))
					{
						dec = new DBEntityCounts();
						result[dbID] = dec;
					}
					dec.Add(nodeType, schemaID, count );
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the DB objects.
		/// </summary>
		/// <param name="databaseID">The database ID.</param>
		/// <param name="objType">Type of the obj.</param>
		/// <param name="ownerMask">The owner mask.</param>
		/// <param name="nameMask">The name mask.</param>
		/// <param name="getColumnCounts">if set to <c>true</c> [get column counts].</param>
		/// <param name="version">The version.</param>
		/// <returns></returns>
		protected override List<Ai.DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
		{
			List<Ai.DBObjectInfo> list = null;
			Ai.DBObjectInfo item = null;
			DataTable schemaTable = null;

			// Only NodeKind.Table has a case, so any other objType returns null; ownerMask,
			// nameMask and getColumnCounts are not used in building the query.
			switch (objType)
			{
				case NodeKind.Table:
					
					try
					{
						schemaTable = null;
                        DataSet ds = new DataSet();
                        // The select lists ID, name, schema name, owner and annotation in that
                        // order, because the loop below reads columns by position 0 to 4. Links
                        // are included alongside tables.
                        DataProvider.FillDataset(String.Format(@"
select t.TABLE_ID, t.TABLE_NAME, t.SCHEMA_NAME, t.OWNER, t.ANNOTATION
  from /services/databases/system/ALL_TABLES t
  join /services/databases/system/ALL_RESOURCES r on r.RESOURCE_ID = t.TABLE_ID
 where t.DATASOURCE_ID = {0} 
   and r.resource_type in ('LINK', 'TABLE')
 ORDER BY TABLE_NAME", databaseID), CommandType.Text, ds);
						if (ds.Tables.Count > 0)
						{
							schemaTable = ds.Tables[0];
						}
					}
					catch (Exception oops)
					{
						Log.error(oops);
					}

					if (schemaTable == null)
					{
						// If the catalog query failed, the connection's ADO.NET "Tables" schema
						// collection is used instead, and its rows are read by the same positions.
						schemaTable = (DataProvider.Connection as DbConnection).GetSchema("Tables");
					}

					if (schemaTable != null)
					{
						list = new List<Ai.DBObjectInfo>();
						foreach (DataRow row in schemaTable.Rows)
						{
								int id = DatabaseUtils.GetInt(row, 0, 0);
								string name = DatabaseUtils.GetString(row, 1, string.Empty);
								string schemaOwner = DatabaseUtils.GetString(row, 2, string.Empty);
								string owner = DatabaseUtils.GetString(row, 3, string.Empty);
								string comment = DatabaseUtils.GetString(row, 4, string.Empty);
								// DBObjectInfo takes owner before the schema name, the reverse of
								// the select order.
								item = new Ai.DBObjectInfo(id, owner, schemaOwner, name, comment);
								list.Add(item);
						}
					}

					break;
			}

			return list;
		}

		/// <summary>
		/// Gets the primary key columns.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="databaseID">The database ID.</param>
		/// <param name="version">The version.</param>
		public override Dictionary<long, List<Ai.PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
		{
			Dictionary<long, List<Ai.PKColumnInfo>> result = null;
			 
			// An objectID of 0 or less drops the table filter, so the result holds primary key
			// columns for every table in the datasource.
			string filter = objectID > 0 ? String.Format("and i.TABLE_ID = {0}", objectID) : string.Empty;

			string sql = string.Format(@"
select i.TABLE_ID, i.ORDINAL_POSITION, i.COLUMN_NAME, i.INDEX_NAME, i.INDEX_ID, i.SORT_ORDER
  from /services/databases/system/ALL_INDEXES i
 where i.IS_PRIMARY_KEY = 1
   and i.DATASOURCE_ID = {0}
   {1}
 order by i.TABLE_ID, i.ORDINAL_POSITION", databaseID, filter);

			using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, null))
			{
				result = new Dictionary<long, List<Ai.PKColumnInfo>>();
				while (reader.Read())
				{
					long tableID = DatabaseUtils.GetLong(reader, 0, 0);
					int ordinalPosition = DatabaseUtils.GetInt(reader, 1, 0);
					string columnName = DatabaseUtils.GetString(reader, 2, string.Empty);
					string name = DatabaseUtils.GetString(reader, 3, string.Empty);
					long iID = DatabaseUtils.GetLong(reader, 4, 0);
					string sortOrder = DatabaseUtils.GetString(reader, 5, string.Empty);

					// Descending is true for any SORT_ORDER other than "A" compared
					// case-insensitively: "a" gives false, while "D" or a null that reads as an
					// empty string gives true. The index name goes before the column name in the
					// constructor.
					Ai.PKColumnInfo pki = new Ai.PKColumnInfo(tableID, ordinalPosition, name, columnName, string.Empty, string.Empty, iID, !( string.Compare(sortOrder, "A", true) == 0), false);

					// Rows are grouped by TABLE_ID in a dictionary, and within each table they
					// keep the ORDINAL_POSITION order of the query.
					List<Ai.PKColumnInfo> list = result.ContainsKey(tableID) ? result[tableID] : null;
					if (list == null)
					{
						list = new List<Ai.PKColumnInfo>();
						result[tableID] = list;
					}
					list.Add(pki);
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the foreign keys.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="dbID">The db ID.</param>
		/// <param name="version">The version.</param>
		public override Dictionary<long, List<Ai.FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
		{
			Dictionary<long, List<Ai.FKInfo>> result = null;

			// As with primary keys, an objectID of 0 or less returns the foreign keys of every
			// table in datasource dbID.
			string filter = objectID > 0 ? String.Format("and FK_TABLE_ID = {0}", objectID) : String.Empty;

			string sql = String.Format(@"
select FK_TABLE_ID, 
       FK_NAME, 
       FK_COLUMN_NAME,
       PK_DATASOURCE_NAME,
       PK_SCHEMA_NAME,
       PK_TABLE_NAME,
       PK_COLUMN_NAME,
       PK_TABLE_ID,
       FK_ID
  from /services/databases/system/ALL_FOREIGN_KEYS
 where FK_DATASOURCE_ID = {0}
   {1}
 order by FK_TABLE_ID, FK_ID, ORDINAL_POSITION", dbID, filter);

			// constraints
			using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
			{
				result = new Dictionary<long, List<Ai.FKInfo>>();
				// cid holds the FK_ID of the previous row and starts at -1, so the first row
				// always opens a new key. The ORDER BY on FK_TABLE_ID, FK_ID and ORDINAL_POSITION
				// keeps all rows of one key together, which the change test relies on.
				long cid = -1;
				List<string> cols = null;
				List<string> refCols = null;

				while (reader.Read())
				{
					long objID = DatabaseUtils.GetLong(reader, 0, 0);
					string cName = DatabaseUtils.GetString(reader, 1, string.Empty);
					string colName = DatabaseUtils.GetString(reader, 2, string.Empty);
					string refCat = DatabaseUtils.GetString(reader, 3, string.Empty);
					string refOwn = DatabaseUtils.GetString(reader, 4, string.Empty);
					string refName = DatabaseUtils.GetString(reader, 5, string.Empty);
					string refCol = DatabaseUtils.GetString(reader, 6, string.Empty);
					long refObjectID = DatabaseUtils.GetLong(reader, 7, 0);
					long id = DatabaseUtils.GetLong(reader, 8, 0);

					if (cid != id)
					{
						cid = id;
						cols = new List<string>();
						refCols = new List<string>();
						// The FKInfo gets the two column lists by reference before they hold
						// anything; later rows of the same FK_ID append to those lists and so fill
						// in the key already stored in result. Update and delete rules are fixed
						// at "NONE".
						Ai.FKInfo fki = new Ai.FKInfo(
						  cName, refCols, refCat, refOwn, refObjectID, refName, cols, "NONE", "NONE", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, -1, string.Empty);
						List<Ai.FKInfo> list = result.ContainsKey(objID) ? result[objID] : null;
						if (list == null)
						{
							list = new List<Ai.FKInfo>();
							result[objID] = list;
						}
						list.Add(fki);
					}

					cols.Add(refCol);
					refCols.Add(colName);
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the indexes.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="databaseID">The database ID.</param>
		/// <param name="version">The version.</param>
		public override Dictionary<long, List<Ai.IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
		{
			Dictionary<long, List<Ai.IndexInfo>> result = new Dictionary<long, List<Ai.IndexInfo>>();

			// A positive objectID limits the query to that table; otherwise every table's
			// non-primary-key indexes in the datasource are read.
			string indent = objectID > 0 ? String.Format("and i.TABLE_ID = {0}", objectID) : string.Empty;

			string sql = String.Format(@"
select i.TABLE_ID, i.ORDINAL_POSITION, i.COLUMN_NAME, i.INDEX_NAME, i.INDEX_ID, i.SORT_ORDER, i.IS_UNIQUE
  from /services/databases/system/ALL_INDEXES i
 where i.IS_PRIMARY_KEY = 0
   and i.DATASOURCE_ID = {0}
   {1}
 order by i.TABLE_ID, i.INDEX_ID, i.ORDINAL_POSITION", databaseID, indent);

			using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
			{
				result = new Dictionary<long, List<Ai.IndexInfo>>();

				Ai.IndexInfo ii = null;
				List<Ai.IndexInfo> list = null;
				// tableID and curIndexID track the previous row. Both start at -1, so the first
				// row opens a new table list and a new index.
				long tableID = -1;
				long curIndexID = -1;

				// index_ID is a running counter over the whole result, not the server's INDEX_ID;
				// two tables with one index each produce IDs 1 and 2.
				long index_ID = 0;
				while (reader.Read())
				{
					long _tableID = DatabaseUtils.GetLong(reader, 0, 0);
					int ordinalPosition = DatabaseUtils.GetInt(reader, 1, 0);
					string columnName = DatabaseUtils.GetString(reader, 2, string.Empty);
					string indexName = DatabaseUtils.GetString(reader, 3, string.Empty);
					long _indexID = DatabaseUtils.GetLong(reader, 4, 0);
					// A null SORT_ORDER defaults to "A", which makes the column ascending.
					string sortOrder = DatabaseUtils.GetString(reader, 5, "A");
					bool isSortDesc = !(string.Compare(sortOrder, "A", true) == 0);
					bool isUnique = DatabaseUtils.GetBool(reader, 6, false);

					// A new table resets curIndexID, so an index whose INDEX_ID matches the last
					// index of the previous table still starts a new entry. A TABLE_ID that shows
					// up again later would replace its earlier list, which the ORDER BY on
					// TABLE_ID rules out.
					if (_tableID != tableID)
					{
						list = new List<Ai.IndexInfo>();
						result[_tableID] = list;

						tableID = _tableID;
						curIndexID = -1;
					}

					if (_indexID != curIndexID)
					{
						index_ID++;
						ii = new Ai.IndexInfo(index_ID, indexName, isUnique, false, string.Empty, string.Empty, string.Empty, string.Empty);
						list.Add(ii);

						curIndexID = _indexID;
					}

					if (ii != null)
					{
						// Each column row is added to the current index with that index's running
						// ID, keeping ORDINAL_POSITION order from the query.
						ii.Columns.Add(new Ai.PKColumnInfo(_tableID, ordinalPosition, indexName, columnName, string.Empty, string.Empty, index_ID, isSortDesc, false));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the indexes.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="databaseID">The database ID.</param>
		/// <param name="version">The version.</param>
		public override List<Ai.IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
		{
			// All indexes are fetched through GetIndexes and only this table's list is kept; null
			// comes back when the table has no non-primary-key indexes.
			Dictionary<long, List<Ai.IndexInfo>> iList = this.GetIndexes(objectID, databaseID, version);
			if (iList == null || !iList.ContainsKey(objectID))
			{
				return null;
			}
			return iList[objectID];
		}

		public override List<Ai.ColumnInfo> GetColumnsSingleTable(ref long objectID, string ownerMask, string objectName, VersionInfo version, NodeKind parentObjType)
		{
			List<Ai.ColumnInfo> list = null;
			Ai.ColumnInfo item = null;
			DataTable schemaTable = null;

			try
			{
				schemaTable = null;
				DataSet ds = new DataSet();
                // Columns are read from ALL_COLUMNS by TABLE_ID only; the rows are then filtered
                // by objectName below.
                DataProvider.FillDataset(String.Format(@"
SELECT *
  FROM /services/databases/system/ALL_COLUMNS
 WHERE TABLE_ID = {0} 
 ORDER BY ORDINAL_POSITION", objectID), CommandType.Text, ds);
				if (ds.Tables.Count > 0)
				{
					schemaTable = ds.Tables[0];
				}
			}
			catch (Exception oops)
			{
				Log.error(oops);
			}

			if (schemaTable == null)
			{
				// Fallback when the catalog query failed: the connection's ADO.NET "Columns"
				// collection with no restrictions, i.e. columns of every table.
				schemaTable = (DataProvider.Connection as DbConnection).GetSchema("Columns", new string[] { });
			}

			if (schemaTable != null)
			{
				int curPos = 1;
				list = new List<Ai.ColumnInfo>();
				foreach (DataRow row in schemaTable.Rows)
				{
					string _objectName = DatabaseUtils.GetValueFromRow(row, "TABLE_NAME", string.Empty).ToString();

					// The match is an exact, case-sensitive string comparison, so a name that
					// differs only by case yields an empty list.
					if (_objectName == objectName)
					{
						// TYPE_NAME is tried first, and DATA_TYPE is used when the row returns
						// null for it.
						object type = DatabaseUtils.GetValueFromRow(row,
						  "TYPE_NAME",
						  null);
						if (type == null)
						{
							type = DatabaseUtils.GetValueFromRow(row,
							  "DATA_TYPE",
							  string.Empty);
						}

						// NULLABLE defaults to 1 when absent, so the flag passed is false unless
						// NULLABLE is 0. curPos++ runs for every matched row, so when
						// ORDINAL_POSITION is missing the matched columns are numbered 1, 2, 3 in
						// row order.
						item = new Ai.ColumnInfo(DatabaseUtils.GetValueFromRow(row, "COLUMN_NAME", string.Empty).ToString(), type.ToString(), DatabaseUtils.GetInt(row, "NULLABLE", 1) == 0, string.Empty, string.Empty, -1, DatabaseUtils.GetInt(row, "ORDINAL_POSITION", curPos++), -1, false, -1, -1);
						list.Add(item);

					}
				}

			}

			return list;
		}

		/// <summary>
		/// Comments the on object.
		/// </summary>
		/// <param name="objectName">Name of the object.</param>
		/// <param name="objectType">Type of the object.</param>
		/// <remarks></remarks>
		public override void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
		{
			// Always throws, in line with CommentableObjectTypes returning None.
			throw new ApplicationException("Adding description to Composite objects is not supported by this tool.");
		}

		/// <summary>
		/// produces the data type with the length or precision in parentheses
		/// </summary>
		/// <param name="type">Data type</param>
		/// <param name="length">length (for CHAR, NCHAR, VARCHAR and NVARCHAR)</param>
		/// <param name="precision">precision (for NUMERIC, DECIMAL and FLOAT)</param>
		/// <param name="scale">scale (for NUMERIC and DECIMAL)</param>
		/// <returns></returns>
		private static string GetQualifiedDataType(string type, int length, int precision, int scale)
		{
			string result = type;

			if (!String.IsNullOrEmpty(type))
			{
				// The comparison is done in lower case, but the result keeps the caller's casing
				// of type.
				string typeLower = type.ToLower();

				switch (typeLower)
				{
					case "char":
					case "nchar":
					case "varchar":
					case "nvarchar":
						if (length > 0)
						{
							// Only nchar and nvarchar begin with 'n' among these four cases, and
							// their length is halved: nvarchar with length 100 becomes
							// "nvarchar(50)". A length of 0 or less adds no suffix.
							if (typeLower[0] == 'n') length /= 2;
							result += String.Format("({0})", length);
						}
						break;

					case "numeric":
					case "decimal":
						// Precision and scale are always appended, even when zero: precision 10
						// and scale 2 give "decimal(10, 2)", and zeros give "decimal(0, 0)".
						result += String.Format("({0}, {1})", precision, scale);
						break;

					case "float":
						result += String.Format("({0})", precision);
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Gets the SPs args.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="dbName">Name of the db.</param>
		private Dictionary<long, List<Ai.ProcedureArgInfo>> GetSPsArgs(long objectID, string dbName)
		{
			Dictionary<long, List<Ai.ProcedureArgInfo>> dict = new Dictionary<long, List<Ai.ProcedureArgInfo>>();

			string filter = string.Empty;
			// -1 means every procedure in the datasource; any other value, including 0, filters on
			// PROCEDURE_ID.
			if (objectID != -1)
			{
				filter = String.Format("and p.PROCEDURE_ID = {0}",objectID);
			}

			// The datasource is matched by name, not by ID: dbName has its identifier quotes
			// removed and its single quotes doubled before it goes into the string literal.
			string sql = String.Format(@"
select p.PROCEDURE_ID, 
       p.PARAMETER_NAME, 
       p.PARAMETER_LENGTH, 
       p.PARAMETER_PRECISION, 
       p.PARAMETER_SCALE, 
       p.DATA_TYPE, 
       p.DIRECTION, 
       p.NULLABLE
  from /services/databases/system/ALL_PARAMETERS p
 where p.DATASOURCE_NAME = '{0}' {1}
 order by p.PROCEDURE_ID, p.ORDINAL_POSITION", SqlUtils.DoubleStringQuotes(SqlUtils.UnQuoteIdentifier(dbName)), filter);

			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
			{
				while (reader.Read())
				{
					long spID = DatabaseUtils.GetLong(reader, 0, 0);
					string paramName = DatabaseUtils.GetString(reader, 1, string.Empty);
					int paramLength = DatabaseUtils.GetInt(reader, 2, 0);
					int paramPrecision = DatabaseUtils.GetInt(reader, 3, 0);
					int paramScale = DatabaseUtils.GetInt(reader, 4, 0);
					string paramType = DatabaseUtils.GetString(reader, 5, string.Empty);
					// DIRECTION is cast straight to SPArgumentKind, and a null reads as 0.
					Ai.SPArgumentKind kind = (Ai.SPArgumentKind)DatabaseUtils.GetInt(reader, 6, 0);
					bool nullable = DatabaseUtils.GetBool(reader, 7, true);

					paramType = GetQualifiedDataType(paramType, paramLength, paramPrecision, paramScale);

					// Parameters of kind Undefined are left out entirely, so a procedure whose
					// parameters are all Undefined gets no entry in dict.
					if (kind != Ai.SPArgumentKind.Undefined)
					{
						List<Ai.ProcedureArgInfo> list = null;
						if (!dict.TryGetValue(spID, out list))
						{
							list = new List<Ai.ProcedureArgInfo>();
							dict[spID] = list;
						}

						// The definition is "IN", "OUT" or "INOUT" followed by the quoted name and
						// the qualified type. For example, an IN parameter of type decimal with
						// precision 10 and scale 2 becomes IN, the quoted name, then decimal(10,
						// 2). The quoting uses this server's lower-case and case-sensitive
						// settings, both true.
						string definition = String.Format("{0} {1} {2}", kind == Ai.SPArgumentKind.Out ? "OUT" : kind == Ai.SPArgumentKind.InOut ? "INOUT" : "IN", SqlUtils.GetQuotedIdentifier(paramName, false, IsLowerCaseServer(), IsCaseSensitiveServer()), paramType);
						list.Add(new Ai.ProcedureArgInfo { ID = spID, Name = paramName, DataType = paramType, Definition = definition, Description = string.Empty, Kind = kind });
					}
				}
			}

			return dict;
		}

		/// <summary>
		/// GetSPs the definitions.
		/// </summary>
		/// <param name="objectID">The object ID.</param>
		/// <param name="includeBody">if set to <c>true</c> [include body].</param>
		/// <param name="spsGreater64k">The SPS greater64k.</param>
		public override Dictionary<long, Ai.ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, Ai.ProcedureInfo> spsGreater64k)
		{
			Dictionary<long, Ai.ProcedureInfo> list = null;

			// spsGreater64k is emptied here and nothing below adds to it, so it always comes back
			// empty or null.
			if (spsGreater64k != null)
			{
				spsGreater64k.Clear();
			}

			// The database name comes from the connection string and drives both the argument
			// lookup and the procedure query, so results follow the connected datasource rather
			// than an ID passed in.
			string dbName = DatabaseUtils.GetConnectionStringDBName(DataProvider.ConnectionString);
			Dictionary<long, List<Ai.ProcedureArgInfo>> args = this.GetSPsArgs(objectID, dbName);

			string sql = String.Format(@"
select t.PROCEDURE_ID, t.PROCEDURE_NAME, t.OWNER, t.SCHEMA_NAME, t.ANNOTATION
  from /services/databases/system/ALL_PROCEDURES t
  join /services/databases/system/ALL_RESOURCES r on r.RESOURCE_ID = t.PROCEDURE_ID
 where t.DATASOURCE_NAME = '{0}' 
   and r.RESOURCE_TYPE in ('LINK', 'PROCEDURE')
 ORDER BY t.PROCEDURE_NAME", SqlUtils.DoubleStringQuotes(SqlUtils.UnQuoteIdentifier(dbName)));
			
			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
			{
				list = new Dictionary<long, Ai.ProcedureInfo>();

				while (reader.Read())
				{
					// PROCEDURE_ID is read with GetInt32 directly, without the null default the
					// other columns get.
					long procID = reader.GetInt32(0);
					string procName = DatabaseUtils.GetString(reader, 1, string.Empty);
					string owner = DatabaseUtils.GetString(reader, 2, string.Empty);
					string schemaOwner = DatabaseUtils.GetString(reader, 3, string.Empty);
					string comment = DatabaseUtils.GetString(reader, 4, string.Empty);

					string parameters = string.Empty;
					string displayName = string.Empty;
					// No procedure text is read; when a body is requested, it is this fixed
					// comment string.
					string body = includeBody ? "/* unable to obtain the procedure body */" : string.Empty;


					List<Ai.ProcedureArgInfo> ai = null;
					args.TryGetValue(procID, out ai);
					// Without any argument entries, parameters and displayName stay empty, so a
					// procedure with no parameters has an empty display name rather than "name
					// ()".
					if (ai != null)
					{
						List<string> defs = new List<string>();
						foreach (Ai.ProcedureArgInfo argInfo in ai)
						{
							defs.Add(argInfo.Definition);
						}
						parameters = String.Join(", ", defs.ToArray());
						displayName = String.Format("{0} ({1})", procName, parameters);
					}

					// Every procedure is reported with return type "void" and 0 in the slot that
					// follows it.
					Ai.ProcedureInfo procDef = new Ai.ProcedureInfo(procID, owner, schemaOwner, procName, comment, "void", 0, parameters, displayName, body
						, false, true);
					list[procID] = procDef;

				}

			}
			return list;
		}

		/// <summary>
		/// Shows the new function wizard.
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <param name="udxType">Type of the UDX.</param>
		/// <param name="name">The name.</param>
		/// <param name="sql">The SQL.</param>
		/// <param name="editForm">The edit form.</param>
		public override bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm,
			bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// No wizard is shown: the out values are cleared and false is returned for any UDX
			// type.
			name = string.Empty;
			sql = string.Empty;
			editForm = null;
			return false;
		}

		/// <summary>
		/// indicates if the server is lower case or not
		/// </summary>
		public override bool IsLowerCaseServer()
		{
			// This true value, like the one below, is what GetSPsArgs passes into identifier
			// quoting.
			return true;
		}

		/// <summary>
		/// indicates if the server is case sensitive
		/// </summary>
		public override bool IsCaseSensitiveServer()
		{
			return true;
		}

		/// <summary>
		///  Gets the top N select.
		/// </summary>
		public override string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
		{
			// Doubled braces are literal braces in String.Format. With top 100, no columns and
			// distinct true, this yields SELECT DISTINCT {OPTION MAX_ROWS_LIMIT=100} * FROM the
			// quoted name followed by a semicolon. The FROM takes only the quoted object name.
			string fmt = @"SELECT {3}{{OPTION MAX_ROWS_LIMIT={1}}} {2}
  FROM {0};";
			return String.Format(fmt, SqlUtils.GetQuotedIdentifier(name, useQuotes, isLowerCaseServer, isCaseSensitiveServer), top, String.IsNullOrEmpty(columns) ? "*" : columns, distinct ? "DISTINCT " : string.Empty);
		}

		/// <summary>
		/// Generates the columns cnt select.
		/// </summary>
		public override string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// columns must be non-null, and its joined text appears in both the select list and
			// the GROUP BY. Unlike GetTopNSelect, the FROM uses the qualified name built from db,
			// owner and name.
			string colsStr = String.Join(", ", columns.ToArray());
			return String.Format(@"SELECT {{OPTION MAX_ROWS_LIMIT={1}}} {2}, COUNT(1) 
  FROM {0}
 GROUP BY {2}
 ORDER BY COUNT(1) DESC;"
				, SqlUtils.GetDBAndEntityName(db, owner, name, includeSchema, useQuotes, isLowerCaseServer, isCaseSensitiveServer), top, colsStr);
		}

		/// <summary>
		/// gets the statement of the select of the columns cnt with the view in mind, 
		/// show the records with the column qty greater than 1
		/// </summary>
		public override string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema,
			bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
		{
			StringBuilder buf = new StringBuilder();
			int i;
			// The dictionary is read by keys 1 through Count, so the keys must run from 1 with no
			// gaps, or the indexer throws KeyNotFoundException. Keys {1:"a", 2:"b"} give "a, b".
			for (i = 0; i < columns.Count; i++)
			{
				buf.Append(columns[i+1]);
				if (i < columns.Count-1)
					buf.Append(", ");
			}

			string columnsStr = buf.ToString();
			string from = SqlUtils.GetQuotedIdentifier(name, useQuotes, isLowerCaseServer, isCaseSensitiveServer);

			// The grouped query carries no semicolon, so that the branch below can nest it as a
			// subquery.
			string fmt = @"SELECT {{OPTION MAX_ROWS_LIMIT={2}}}
       {0}, COUNT(1) AS Cnt
  FROM {1}
 GROUP BY {0}
HAVING COUNT(1) > 1
 ORDER BY Cnt DESC";

			string sql = String.Format(fmt, columnsStr, from, top);

			if (showWholeRecords)
			{
				buf = new StringBuilder();
				for (i = 0; i < columns.Count; i++)
				{
					// For keys {1:"a", 2:"b"}, this builds "o.a = t.a", then a line break, "
					// AND o.b = t.b".
					buf.AppendFormat("o.{0} = t.{0}", columns[i+1]);
					if (i < columns.Count-1)
						buf.AppendLine().Append("      AND ");
				}
				string joinConditionStr = buf.ToString();

				// The duplicate groups become subquery t and are joined back to the table as o, so
				// every full row belonging to a duplicated key is returned. The row limit applies
				// to both the inner and the outer select.
				string detailFmt = @"select {{OPTION MAX_ROWS_LIMIT={0}}} o.*
  from ({2}) t
  join {1} o on {3};
";
                string detailSql = String.Format(detailFmt, top, from, sql, joinConditionStr);

				return detailSql;
			}

			// The summary form ends with a semicolon and CRLF; the detail form ends with a
			// semicolon and a plain line break from the verbatim string.
			return sql + ";\r\n";
		}
	} // class CompositeSchemaHelper
}
