/*
 * Serves database metadata for generic OLE DB and ODBC connections through the base schema-helper
 * API, reading procedures, tables, views, columns and data types from a fresh OleDbODBCMetaData
 * built on DataProvider's connection. Assigning ConnectionString fills the features flags from the
 * provider's cached metadata, and that cache also feeds ServerVersion and IsCaseSensitiveServer.
 * GetRoutines checks the NoCatalogs flag through ServerFeatureEvaluator before it decides which
 * name becomes a procedure's database. Object IDs come from CalculateObjectID with a per-call
 * counter over name-sorted lists, so an ID depends on sort order and on which entries pass the
 * database filter. Most other members return empty collections, empty strings or null, or do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Data
{
	/// <summary>
	/// Every member other than the features field overrides a base member, so callers reach this
	/// provider only through the base schema-helper API.
	/// </summary>
	public class OleDbODBCSchemaHelper : IDlessSchemaHelper
	{
		/// <summary>
		/// Flags reported by Features; zero until a non-empty connection string is assigned, and
		/// rebuilt on every assignment.
		/// </summary>
		protected ServerFeatures features;

		public override string ConnectionString
		{
			get
			{
				return base.ConnectionString;
			}
			// Clearing the flags first means a capability of an earlier connection never carries
			// over. A null or empty value leaves features at zero. The cache is fetched for
			// DataProvider rather than parsed from value, so the result depends on what the
			// provider holds at the time of assignment.
			set
			{
				base.ConnectionString = value;

				features = 0;

				if (!string.IsNullOrEmpty(value))
				{
					// check cache to see if we know what is going on
					OleDbODBCCacheManager.OleDbODBCCache cache = OleDbODBCCacheManager.Get(DataProvider);
					// With no cache or no metadata nothing is added, so Features then reports no
					// supported capability at all.
					if (cache != null && cache.MetaData != null)
					{
						if (cache.MetaData.Collections.Tables != null)
						{
							features |= ServerFeatures.Tables;

							// Whenever a Tables collection is present, exactly one of NoCatalogs
							// and Catalogs is set: an identifier of 2 parts gives NoCatalogs, and
							// 3 or more gives Catalogs.
							if (cache.MetaData.Collections.Tables.NumberOfIDParts < 3)
							{
								features |= ServerFeatures.NoCatalogs;
							}
							else
							{
								features |= ServerFeatures.Catalogs;
							}
						}

						// Each remaining collection adds its own flag on its own, so for example
						// Views can be reported while Procedures is not.
						if (cache.MetaData.Collections.Views != null)
						{
							features |= ServerFeatures.Views;
						}

						if (cache.MetaData.Collections.Procedures != null)
						{
							features |= ServerFeatures.Procedures;
						}

						if (cache.MetaData.Collections.Indexes != null)
						{
							features |= ServerFeatures.Indexes;
						}

						if (cache.MetaData.Collections.DataTypes != null)
						{
							features |= ServerFeatures.DataTypes;
						}
					}
				}
			}
		}

		/// <summary>
		/// No database is ever treated as a system database by this helper.
		/// </summary>
		protected override Boolean IsSystemDB(String db)
		{
			return false;
		}

		/// <summary>
		/// Builds procedure entries only when objectTypes equals "PROCEDURE" in any letter case;
		/// any other value gives an empty dictionary, as does a null DataProvider. Metadata is read
		/// again from the connection on every call, not taken from the cache.
		/// </summary>
		protected override Dictionary<Int64, ProcedureInfo> GetRoutines(Int64 objectID, Boolean includeBody, Dictionary<Int64, ProcedureInfo> spsGreater64k, String objectTypes, NodeKind objectType)
		{
			Dictionary<Int64, ProcedureInfo> info = new Dictionary<Int64, ProcedureInfo>();
			if (DataProvider != null)
			{
				if (String.Compare("PROCEDURE", objectTypes, true) == 0)
				{
					OleDbODBCMetaData metaData = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);
					OleDbODBCEntityList items = metaData.Procedures;
					if (items != null)
					{
						long index = 0;
						long dbID = -1;
						// The data-type list is read once per call and searched for each
						// parameter; if it is null, parameters get no size suffix.
						var dataTypes = metaData.DataTypes;
						// Procedures are walked in name order, so the index-based IDs below follow
						// that order.
						foreach (OleDbODBCProcedure info1 in items.OrderBy((t) => t.Name))
						{
							String dataBase = info1.Catalog;
							String owner = info1.Schema;

							// remap for servers that don't support catalogs
							if (ServerFeatureEvaluator.SupportsFeature(this, ServerFeatures.NoCatalogs))
							{
								// On servers without catalogs the schema takes the database's
								// place: Catalog "" and Schema "sales" become dataBase "sales" and
								// an empty owner.
								dataBase = owner;
								owner = String.Empty;
							}

							// The lookup runs only while dbID is still negative, so the first
							// procedure whose database resolves sets the ID used for that
							// procedure and for every later one; if none resolves, dbID stays -1.
							if (dbID < 0)
							{
								// we don't have a value to look up so look it up
								DatabaseInfo dbInfo = LookupDB(dataBase);
								
								if (dbInfo != null)
								{
									dbID = dbInfo.ID;
								}
							}
							// Parameters become "name type" pairs joined by ", ", for example "id
							// int, amount decimal".
							StringBuilder parameters = new StringBuilder();
							foreach (var param in info1.Parameters)
							{
								if (parameters.Length > 0)
								{
									parameters.Append(", ");
								}
								parameters.Append(param.Name + " " + param.Type);
								// The parameter's type is matched to a data type by name, ignoring
								// case, and the first match wins.
								var sqlType = dataTypes == null ? null : dataTypes.FirstOrDefault((dt) => string.Compare(dt.Name, param.Type, true) == 0);
								if (sqlType != null && !string.IsNullOrEmpty(sqlType.CreateParameters))
								{
									// CreateParameters is lower-cased first so "Precision,Scale"
									// matches the placeholders. With Size 10 and DecimalDigits 2
									// it becomes "precision, scale", then "10, 2", which gives
									// "amount decimal(10, 2)". "max length" is replaced before
									// "length" and "max": with a type Size of 255 it yields "255",
									// whereas replacing "length" first would leave "max 255" and
									// end as "255 255". Precision comes from the parameter, but
									// the length values come from the data type's Size.
									parameters.Append("(" +	
										sqlType.CreateParameters.ToLower()   // Usefull for CreateParams = "Precision scale" | "Precision,scale"
										.Replace(",", ", ")
										.Replace("precision", param.Size.ToString())
										.Replace("scale", param.DecimalDigits.ToString())
										.Replace("max length", sqlType.Size.ToString())
										.Replace("length", sqlType.Size.ToString())
										.Replace("max", sqlType.Size.ToString())
										+ ")");
								}
							}

							// The index advances for every procedure, so within dbID the IDs are
							// consecutive positions 0, 1, 2 in name order.
							Int64 objID = CalculateObjectID(dbID, objectType, index++);

							// The schema passed here is info1.Schema even when the NoCatalogs
							// branch moved it into dataBase. The parenthesised parameter list
							// built above is passed as well.
							var proc = new ProcedureInfo(
								objID,
								String.Empty,
								info1.Schema,
								info1.Name,
								info1.Description,
								String.Empty,
								info1.Parameters.Count,
								string.Format("({0})", parameters.ToString()),
								string.Empty,
								string.Empty, false, true);

							// Signature joins the Name and Arguments properties with no separator
							// between them.
							proc.Signature = proc.Name + proc.Arguments;

							// The indexer is used for assignment, so a repeated ID replaces the
							// earlier entry instead of throwing.
							info[objID] = proc;
						}
					}
				}
			}

			return info;
		}

		protected override Dictionary<Int64, List<FKInfo>> DoGetForeignKeys(Int64 objectID, Int64 parentObjectID)
		{
			// A new empty dictionary is returned on each call, so callers can change it without
			// affecting later calls.
			return new Dictionary<Int64, List<FKInfo>>();
		}

		#region ISchemaHelper Members
		/// <summary>
		/// Distribution, organisation and grooming names are all empty strings for this provider.
		/// </summary>
		public override string DistributeOnName
		{
			get { return string.Empty; }

		}
		public override string OrganizeOnName
		{
			get { return string.Empty; }
		}
		public override string DistributeOnRandom
		{
			get { return string.Empty; }
		}
		public override string DistributionUnits
		{
			get { return string.Empty; }
		}
		public override string GroomDBMenuText
		{
			get { return string.Empty; }
		}
		public override string GroomTableCommandName
		{
			get { return string.Empty; }
		}
		/// <summary>
		/// No system database name is reported.
		/// </summary>
		public override string SystemDBName
		{
			get { return string.Empty; }
		}
		/// <summary>
		/// Computed on first read and then reused; when DataProvider is null or has no cached
		/// metadata, an empty VersionInfo is used instead.
		/// </summary>
		public override VersionInfo ServerVersion
		{
			get
			{
				if (version == null)
				{
					// always force initial context to be wherever this object is currently pointed
					if (DataProvider != null)
					{
						OleDbODBCCacheManager.OleDbODBCCache cache = OleDbODBCCacheManager.Get(DataProvider);
						// The cache and its metadata are checked as in the ConnectionString
						// setter. The same product version string is passed for
						// both version arguments.
						if (cache != null && cache.MetaData != null)
						{
							version = new VersionInfo(cache.MetaData.MetaInfo.DataSourceProductVersion, cache.MetaData.MetaInfo.DataSourceProductVersion, DataProvider.ConnectionString);
						}
					}

					// The empty fallback is stored in version as well, so later reads return it
					// without looking at the cache again, even if metadata becomes available
					// later.
					if (version == null)
					{
						version = new VersionInfo(string.Empty, string.Empty, string.Empty);
					}
				}

				return version;
			}
		}

		public	override ServerFeatures Features
		{
			// Returns the flags exactly as the ConnectionString setter last built them.
			get { return features; }
		}

		public override Tools SupportedTools
		{
			// No tools, commentable object types or user and group attributes are offered.
			get { return Tools.None; }
		}
		public override CommentableObjects CommentableObjectTypes
		{
			get { return CommentableObjects.None; }
		}

		public override UserGroupAttribute SupportedGroupAttributes
		{
			get { return UserGroupAttribute.None; }
		}

		public override UserGroupAttribute SupportedUserAttributes
		{
			get { return UserGroupAttribute.None; }
		}

		public override List<FileSpaceInfo> GetFileSpaces()
		{
			// File spaces, table spaces and resource queues always come back as new empty lists.
			return new List<FileSpaceInfo>();
		}

		public override List<TableSpaceInfo> GetTableSpaces(Int64 fileSpaceID)
		{
			return new List<TableSpaceInfo>();
		}
		public override List<ResourceQueueInfo> GetResourceQueues()
		{
			return new List<ResourceQueueInfo>();
		}

		/// <summary>
		/// Schemas are the distinct owner names of tables and views together, sorted and numbered
		/// under databaseID; with a null DataProvider the list is empty.
		/// </summary>
		public override List<SchemaInfo> GetSchemas(Int64 databaseID)
		{
			List<SchemaInfo> schemas = new List<SchemaInfo>();
			if (DataProvider != null)
			{
				OleDbODBCMetaData schemaInfo = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);
				OleDbODBCEntityList tables = schemaInfo.Tables;
				OleDbODBCEntityList views = schemaInfo.Views;

				List<String> ownerNames = new List<String>();
                
                
				if (tables != null)
				{
					// A null tables or views collection just contributes no names, so schemas can
					// still come from the other collection.
					List<String> owners = tables.Select(e => e.Schema).Distinct().ToList();
					if (owners.Count > 0)
					{
						ownerNames.AddRange(owners);
					}
				}
				if (views != null)
				{
					var owners = views.Select(e => e.Schema).Distinct().ToList();
					if (owners.Count > 0)
					{
						ownerNames.AddRange(owners);
					}
				}

				// unique and sort
				if (ownerNames.Count > 0)
				{
					// Deduplicating after the merge removes names shared by tables and views:
					// tables {dbo, sales} and views {sales, rpt} give dbo, sales, rpt.
					ownerNames = ownerNames.Distinct().ToList();
				}
				
				if (ownerNames.Count > 0)
				{
					long index = 0;
					// Sorting happens here, so in that example dbo, rpt and sales get indexes 0, 1
					// and 2 in their object IDs.
					foreach (String owner in ownerNames.OrderBy((t) => t))
					{
						Int64 objectID = CalculateObjectID(databaseID, NodeKind.Schema, index++);
						var si = new SchemaInfo(objectID, string.Empty, owner, string.Empty);

						schemas.Add(si);
					}
				}
			}

            return schemas;
		}

	    public override Dictionary<Int64, DBEntityCounts> GetEntityCounts(Int64 databaseID)
	    {
	        // No entity counts are provided.
	        return new Dictionary<Int64, DBEntityCounts>();
	    }


		/// <summary>
		/// Exposes exactly one database, with ID 1, named after the database found in the
		/// connection string; an empty connection string gives an empty list.
		/// </summary>
		public override List<DatabaseInfo> GetDatabases(String nameMask, Boolean includeEntityCounts, ref Dictionary<Int64, Decimal> dbSizes)
		{
			List<DatabaseInfo> list = new List<DatabaseInfo>();

			if (!String.IsNullOrEmpty(ConnectionString))
			{
				String database = DatabaseUtils.GetConnectionStringDBName(ConnectionString);
				DatabaseInfo info = new DatabaseInfo(
					1,
					string.Empty,
					string.Empty,
					database,
					string.Empty,
					string.Empty,
					string.Empty);

				list.Add(info);
			}

			return list;
		}

		/// <summary>
		/// Lists tables whose schema name resolves through LookupDB to databaseID, in name order;
		/// with a null DataProvider or no Tables collection the list is empty.
		/// </summary>
		public override List<DBObjectInfo> GetTables(Int64 databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
		{
			List<DBObjectInfo> list = new List<DBObjectInfo>();

			if (DataProvider != null)
			{
				OleDbODBCMetaData schemaInfo = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);

				OleDbODBCEntityList items = schemaInfo.Tables;
				if (items != null)
				{
					long index = 0;
					foreach (OleDbODBCEntity info in items.OrderBy((t) => t.Name))
					{
                        String dataBase = info.Schema;
						DatabaseInfo dbInfo = LookupDB(dataBase);

                        // The index advances only for matches, so IDs stay dense within the
                        // database: tables A (this database), B (another known database) and C
                        // (this database) get indexes 0 and 1 for A and C, and B is skipped.
                        if (dbInfo != null && dbInfo.ID == databaseID)
						{
							long objID = CalculateObjectID(databaseID, NodeKind.Table, index++);
							DBObjectInfo db = new DBObjectInfo(objID, String.Empty, info.Schema, info.Name, info.Description);
							list.Add(db);
						}
						else if (dbInfo == null)
						{
							// A schema that LookupDB cannot resolve is logged and skipped; a table
							// in a different known database is skipped without a log entry.
							Log.warn("Unknown DB: {0} (table {1})", dataBase, info.Name);
						}
					}
				}
			}

			return list;
		}

		public override Dictionary<long, PartitionInfo> GetTablePartitions( long tableID, VersionInfo version)
		{
			// No partitions exist here: the map is empty and the single-table variant returns
			// null.
			return new Dictionary<long, PartitionInfo>();
		}

		public override PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
		{
		    return null;
		}

		public override List<DBObjectInfo> GetSystemTables(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			// System, external and management tables are never listed, and external-table options
			// come back empty or null.
			return new List<DBObjectInfo>();
		}
		public override List<DBObjectInfo> GetSystemTables(Int64 databaseID, String ownerMask, String nameMask, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}
		public override List<DBObjectInfo> GetExternalTables(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		public override List<DBObjectInfo> GetExternalTables(Int64 databaseID, String ownerMask, String nameMask, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		public override Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
		{
			return new Dictionary<long, ExtTableInfo>();
		}

		public override ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
		{
			return null;
		}

		public override List<DBObjectInfo> GetManagementTables(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}
		public override List<DBObjectInfo> GetManagementTables(Int64 databaseID, String ownerMask, String nameMask, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		/// <summary>
		/// Uses the same filter and dense numbering as GetTables, but over the Views collection.
		/// </summary>
		public override List<DBObjectInfo> GetViews(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			List<DBObjectInfo> list = new List<DBObjectInfo>();

			if (DataProvider != null)
			{
				OleDbODBCMetaData schemaInfo = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);
				OleDbODBCEntityList items = schemaInfo.Views;

				if (items != null)
				{
					long index = 0;
					foreach (OleDbODBCEntity info in items.OrderBy((t) => t.Name))
					{
						String dataBase = info.Schema;

						DatabaseInfo dbInfo = LookupDB(dataBase);

						if (dbInfo != null && dbInfo.ID == databaseID)
						{
							// View IDs use NodeKind.View with their own counter starting at 0.
							Int64 objID = CalculateObjectID(databaseID, NodeKind.View, index++);
							DBObjectInfo dbObjInfo = new DBObjectInfo(objID, String.Empty, info.Schema, info.Name, info.Description);
							list.Add(dbObjInfo);
						}
						else if (dbInfo == null)
						{
							// A view whose schema resolves to no database is logged and left out.
							Log.warn("Unknown DB: {0} (view {1})", dataBase, info.Name);
						}
					}
				}
			}

			return list;
		}

		public override List<DBObjectInfo> GetMaterializedViews(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			// Materialized, management and system views always come back as new empty lists.
			return new List<DBObjectInfo>();
		}
		public override List<DBObjectInfo> GetMaterializedViews(Int64 databaseID, String ownerMask, String nameMask, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		public override List<DBObjectInfo> GetManagementViews(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		public override List<DBObjectInfo> GetManagementViews(Int64 databaseID, String ownerMask, String nameMask, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		public override List<DBObjectInfo> GetSystemViews(Int64 databaseID, String ownerMask, String nameMask, Boolean getColumnCounts, VersionInfo version)
		{
			return new List<DBObjectInfo>();
		}

		/// <summary>
		/// Retrieves the Column Metadata for the provided table
		/// </summary>
		public override Dictionary<Int64, List<ColumnInfo>> GetColumns(Int64 objectID, VersionInfo version)
		{
			// Works in two modes: a positive objectID fetches the columns of that one object, and
			// zero or a negative value fetches columns for every table already known to
			// objectCache.
			Dictionary<Int64, List<ColumnInfo>> items = new Dictionary<Int64, List<ColumnInfo>>();

			if (DataProvider != null)
			{
				OleDbODBCMetaData schemaInfo = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);
				OleDbODBCEntityList tables = schemaInfo.Tables;
				if (tables != null)
				{
					// hack: this method is being called to fetch information about an object outside of the standard enumeration
					// so this must be done first
					if (objectID > 0)
					{
						OleDbODBCEntity e = null;
						{
							// The object is resolved from its ID and then matched to a table by
							// exact, case-sensitive name; the schema is not compared, so the first
							// table with that name is used.
							var dbInfo = GetObjectFromObjectID(objectID);
							if (dbInfo != null)
							{
								e = tables.FirstOrDefault(e2 => e2.Name == dbInfo.Name);
								if (e != null)
								{
									// Ordinal positions start at 1 and follow the order of the
									// table's Columns list, so columns id, name and total get 1, 2
									// and 3.
									int ordpos = 1;
									List<ColumnInfo> cols = new List<ColumnInfo>();

									foreach (OleDbODBCColumn col in (List<OleDbODBCColumn>)(e as OleDbODBCTable).Columns)
									{
										// The third argument is the inverse of Nullable, meaning a
										// nullable column is passed false.
										ColumnInfo cInfo = new ColumnInfo(col.Name, col.Type, !col.Nullable, col.DefaultValue, col.Description, col.DistribIndex, ordpos++, col.OrganizeIndex, false, 0, 0);
										cols.Add(cInfo);
									}

									// The result is keyed by the requested objectID; if the object
									// or table is not found, the dictionary stays empty.
									items[objectID] = cols;
								}
							}
						}
					}
					else
					{
						// Tables are walked in name order, and each table's schema name is
						// resolved to a database as in GetTables.
						foreach (OleDbODBCEntity t in tables.OrderBy((t) => t.Name))
						{
							String database = t.Schema;
							var db = LookupDB(database);
							if (db != null)
							{
								// The cached object is looked up with empty owner strings and the
								// table name; a table with no cached object is skipped silently.
								var dbInfo = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, t.Name) ;

								if (dbInfo != null)
								{
									int ordpos = 1;
									List<ColumnInfo> cols = new List<ColumnInfo>();

									foreach (OleDbODBCColumn col in (List<OleDbODBCColumn>)(t as OleDbODBCTable).Columns)
									{
										ColumnInfo cInfo = new ColumnInfo(col.Name, col.Type, !col.Nullable, col.DefaultValue, col.Description, col.DistribIndex, ordpos++, col.OrganizeIndex, false, 0, 0);
										cols.Add(cInfo);
									}

									// In this mode each list is keyed by the cached object's ID,
									// not by objectID.
									items[dbInfo.ID] = cols;
								}
							}
						}
					}
				}
			}
			return items;
		}
		public override Dictionary<Int64, List<PKColumnInfo>> GetPrimaryKeyColumns(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			// Primary keys, unique keys, indexes, foreign keys, triggers and check constraints
			// always come back empty.
			return new Dictionary<Int64, List<PKColumnInfo>>();
		}

		public override Dictionary<Int64, List<UKColumnsInfo>> GetUniqueKeyColumns(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			return new Dictionary<Int64, List<UKColumnsInfo>>();
		}

		public override List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			return new List<UKColumnsInfo>();
		}

		public override Dictionary<Int64, List<IndexInfo>> GetIndexes(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			return new Dictionary<Int64, List<IndexInfo>>();
		}

		public override Dictionary<Int64, List<FKInfo>> GetForeignKeys(Int64 objectID, Int64 dbID, VersionInfo version)
		{
			return new Dictionary<Int64, List<FKInfo>>();
		}

		public override List<FKInfo> GetReferencingForeignKeys(Int64 objectID, Int64 dbID, VersionInfo version)
		{
			return new List<FKInfo>();
		}

		public override Dictionary<Int64, List<TriggerInfo>> GetTriggers(Int64 objectID, Int64 databaseID, Boolean includeBody, VersionInfo version)
		{
			return new Dictionary<Int64, List<TriggerInfo>>();
		}

		public override Dictionary<Int64, List<CheckConstraintInfo>> GetCheckConstraints(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			return new Dictionary<Int64, List<CheckConstraintInfo>>();
		}

		public override List<CheckConstraintInfo> GetCheckConstraintsSingleTable(Int64 objectID, Int64 databaseID, VersionInfo version)
		{
			return new List<CheckConstraintInfo>();
		}

		public override List<SequenceInfo> GetSequences(Int64 dbID, VersionInfo version)
		{
			// No sequences are listed, and GetSequenceDetails reports false without touching
			// infos.
			return new List<SequenceInfo>();
		}

		public override bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
		{
			return false;
		}

		public override Dictionary<Int64, ViewInfo> GetViewDefinitions(Int64 objectID, Int64 databaseID, ref Dictionary<Int64, ViewInfo> greater64k)
		{
			// View definitions of every kind come back empty, and the greater64k maps are left as
			// passed.
			return new Dictionary<Int64, ViewInfo>();
		}

		public override Dictionary<Int64, ViewInfo> GetMaterializedViewDefinitions(Int64 objectID, Int64 databaseID, ref Dictionary<Int64, ViewInfo> greater64k)
		{
			return new Dictionary<Int64, ViewInfo>();
		}

		public override ViewInfo GetMaterializedViewDefinition(Int64 objectID, Int64 databaseID, out bool isGreater64k)
		{
			// The out flag is set to false together with the null result, so callers never read an
			// unassigned value.
			isGreater64k = false;
			return null;
		}

		public override Dictionary<Int64, ViewInfo> GetSystemViewDefinitions(Int64 objectID, Int64 databaseID, ref Dictionary<Int64, ViewInfo> greater64k)
		{
			return new Dictionary<Int64, ViewInfo>();
		}
		
        public override Dictionary<Int64, ViewInfo> GetManagementViewDefinitions(Int64 objectID, Int64 databaseID, ref Dictionary<Int64, ViewInfo> greater64k)
		{
			return new Dictionary<Int64, ViewInfo>();
		}

		/// <summary>
		/// Overridden to call GetRoutines setting parameters as required
		/// </summary>
		/// <param name="objectID">Object ID to match, -1 to not restrict output to one procedure</param>
		/// <param name="includeBody">Include the body definition (if greater than 64K, this parameter is ignored)</param>
		/// <param name="spsGreater64k">Collection of values to be appended to for bodies > 64K</param>
		/// <returns>Dictionary of stored proc information indexed by ObjectID</returns>
		public override Dictionary<Int64, ProcedureInfo> GetSPsDefinitions(Int64 objectID, Boolean includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			// This is the only caller of GetRoutines in this class, so stored procedures are the
			// only routines that can come back non-empty.
			return GetRoutines(objectID, includeBody, spsGreater64k, "PROCEDURE", NodeKind.StoredProcedure);
		}

		public override Dictionary<Int64, ProcedureInfo> GetSystemSPsDefinitions(Int64 objectID, Boolean includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			// System procedures and all function kinds come back as new empty collections.
			return new Dictionary<Int64, ProcedureInfo>();
		}

		public override List<ProcedureInfo> GetSystemSPsDefinitions(Boolean includeBody, ref List<ProcedureInfo> spsGreater64k)
		{
			return new List<ProcedureInfo>();
		}

		public override ProcedureInfo GetSystemSPDefinition(Int64 objectID, Int64 databaseID, out ProcedureInfo greater64kSPInfo)
		{
			// The out parameter is set to null alongside the null result.
			greater64kSPInfo = null;
			return null;
		}

		public override Dictionary<Int64, ProcedureInfo> GetScalarFunctions(Int64 objectID, Boolean includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			return new Dictionary<Int64, ProcedureInfo>();
		}

		public override Dictionary<Int64, ProcedureInfo> GetSystemScalarFunctions(Int64 objectID, bool includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			return new Dictionary<Int64, ProcedureInfo>();
		}

		public override List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
		{
			return new List<ProcedureInfo>();
		}

		public override Dictionary<Int64, ProcedureInfo> GetTableFunctions(Int64 objectID, bool includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			return new Dictionary<Int64, ProcedureInfo>();
		}

		public override List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
		{
			return new List<ProcedureInfo>();
		}

		public override Dictionary<Int64, ProcedureInfo> GetSystemTableFunctions(Int64 objectID, bool includeBody, ref Dictionary<Int64, ProcedureInfo> spsGreater64k)
		{
			return new Dictionary<Int64, ProcedureInfo>();
		}

		public override List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
		{
			return new List<ProcedureInfo>();
		}

		public override Dictionary<Int64, LibraryInfo> GetLibrariesDefinitions(Int64 objectID, Boolean includeBody, VersionInfo version)
		{
			// Libraries, user-defined functions, aggregates and window functions are never
			// reported.
			return new Dictionary<Int64, LibraryInfo>();
		}
		
		public override List<LibraryInfo> GetLibrariesDefinitions(Boolean includeBody, VersionInfo version)
		{
			return new List<LibraryInfo>();
		}

		public override Dictionary<Int64, UDFInfo> GetUDFsDefinitions(Int64 objectID, Boolean includeBody, VersionInfo version)
		{
			return new Dictionary<Int64, UDFInfo>();
		}
		public override List<UDFInfo> GetUDFsDefinitions(Boolean includeBody, VersionInfo version)
		{
			return new List<UDFInfo>();
		}

		public override Dictionary<Int64, AggregateInfo> GetAggregatesDefinitions(Int64 objectID, Boolean includeBody, VersionInfo version)
		{
			return new Dictionary<Int64, AggregateInfo>();
		}
		public override List<AggregateInfo> GetAggregatesDefinitions(Boolean includeBody, VersionInfo version)
		{
			return new List<AggregateInfo>();
		}

		public override Dictionary<Int64, UDFInfo> GetWindowFunctionsDefinitions(Int64 objectID, Boolean includeBody, VersionInfo version)
		{
			return new Dictionary<Int64, UDFInfo>();
		}
		public override List<UDFInfo> GetWindowFunctionsDefinitions(Boolean includeBody, VersionInfo version)
		{
			return new List<UDFInfo>();
		}

		public override Dictionary<Int64, SynonymInfo> GetSynonyms(Int64 objectID, VersionInfo version)
		{
			// Synonyms and operators always come back empty.
			return new Dictionary<Int64, SynonymInfo>();
		}

		public override List<SynonymInfo> GetSynonyms(VersionInfo version)
		{
			return new List<SynonymInfo>();
		}

		public override List<OperatorInfo> GetOperators()
		{
			return new List<OperatorInfo>();
		}

		/// <summary>
		/// Returns the UserGroupInfo with the provided ID
		/// </summary>
		public override UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, Int64 groupID)
		{
			// Returns null for any list and ID, whatever the list contains.
			return null;
		}

		public override List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
		{
			// allUsers is always a new empty list, never null, so callers can enumerate it
			// directly.
			allUsers = new List<UserInfo>();
			return new List<UserGroupInfo>();
		}

		public override string GetTableDDL(DBObjectInfo table, List<ColumnInfo> columns, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Every DDL, rename and drop script generator in this class returns an empty string.
			return string.Empty;
		}

		public override string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public override string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}
		public override Dictionary<Int64, DataSliceCountEntity> GetTableDistribution(Int64 tableID, String tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
		{
			supportsDeletedCount = false;
			return new Dictionary<Int64, DataSliceCountEntity>();
		}

		public override string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, Boolean ShowSchema, Boolean UseQuotedIdentifiers, Boolean IsLowerCaseServer, Boolean IsCaseSensitiveServer)
		{
			return string.Empty;
		}

		public override string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, Boolean ShowSchema, Boolean UseQuotedIdentifiers, Boolean IsLowerCaseServer, Boolean IsCaseSensitiveServer)
		{
			return string.Empty;
		}

		/// <summary>
		/// Writes no file and leaves outputFileCreated at whatever value the caller passed in.
		/// </summary>
		public override void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<Int64, List<ColumnInfo>> columns, Dictionary<Int64, List<PKColumnInfo>> pKeys, Dictionary<Int64, List<FKInfo>> fKeys, Dictionary<Int64, List<UKColumnsInfo>> uKeys, Dictionary<Int64, List<IndexInfo>> indexes, Dictionary<Int64, List<IndexInfo>> viewIndexes, Dictionary<Int64, List<CheckConstraintInfo>> checks, Dictionary<Int64, List<TriggerInfo>> triggers, Dictionary<Int64, List<TriggerInfo>> viewTriggers, Dictionary<Int64, ViewInfo> viewDefinitions, Dictionary<Int64, ExtTableInfo> extTableOptions, Dictionary<Int64, ViewInfo> matViewDefinitions, Dictionary<Int64, ProcedureInfo> spsDefinitions, Dictionary<Int64, ProcedureInfo> scalarFunctionDefinitions, Dictionary<Int64, ProcedureInfo> tableFunctionDefinitions, Dictionary<Int64, UDFInfo> udfDefinitions, Dictionary<Int64, AggregateInfo> udaDefinitions, Dictionary<Int64, UDFInfo> windowFunctionDefinitions, List<String> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}

		/// <summary>
		/// Nothing is written to writer.
		/// </summary>
		public override void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<Int64, List<ColumnInfo>> columns, Dictionary<Int64, List<PKColumnInfo>> pKeys, Dictionary<Int64, List<FKInfo>> fKeys, Dictionary<Int64, List<UKColumnsInfo>> uKeys, Dictionary<Int64, List<IndexInfo>> indexes, Dictionary<Int64, List<IndexInfo>> viewIndexes, Dictionary<Int64, List<CheckConstraintInfo>> checks, Dictionary<Int64, List<TriggerInfo>> triggers, Dictionary<Int64, List<TriggerInfo>> viewTriggers, Dictionary<Int64, ViewInfo> viewDefinitions, Dictionary<Int64, ExtTableInfo> extTableOptions, Dictionary<Int64, ViewInfo> matViewDefinitions, Dictionary<Int64, ProcedureInfo> spsDefinitions, Dictionary<Int64, ProcedureInfo> scalarFunctionDefinitions, Dictionary<Int64, ProcedureInfo> tableFunctionDefinitions, Dictionary<Int64, UDFInfo> udfDefinitions, Dictionary<Int64, AggregateInfo> udaDefinitions, Dictionary<Int64, UDFInfo> windowFunctionDefinitions, List<String> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}

		/// <summary>
		/// Dictionaries data and object comments are not handled; both calls return immediately.
		/// </summary>
		public override void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version)
		{
		}

		public override void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
		{
		}
		public override string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// The alter-script entry point returns an empty string, and each Alter method below
			// leaves sb unchanged.
			return string.Empty;
		}
		public override void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		
        public override void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		
        public override void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}        

        public override void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}

        public override void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}

        public override void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}
		public override void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
		}

	    /// <summary>
	    /// Runs definition as a plain text command on the supplied provider. There is no exception
	    /// handling here, so anything ExecuteNonQuery throws reaches the caller.
	    /// </summary>
	    public override void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
		{
            provider.ExecuteNonQuery(definition, CommandType.Text);
		}

		public override Boolean IsWarning(Exception e)
		{
			// No exception is ever classed as a warning.
			return false;
		}

		public override string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
		{
			// Top-N, row-count, duplicate and autoincrement SQL are all empty strings.
			return string.Empty;
		}

		public override string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return string.Empty;
		}

		public override string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
		{
			return string.Empty;
		}

		public override string GetAutoincrementSpecification(ColumnInfo column)
		{
			return string.Empty;
		}

		//This method is run in thread
		public override Dictionary<string, decimal> GetTablesRowCount()
		{
			// Row counts come back as a new empty dictionary on every call.
			return new Dictionary<string, decimal>();
		}

		/// <summary>
		/// Overridden to provide data type information
		/// </summary>
		public override List<DataTypeInfo> GetDataTypes()
		{
			// Lists data types in name order; with a null DataProvider or no DataTypes collection
			// the list is empty.
			List<DataTypeInfo> items = new List<DataTypeInfo>();

			if (DataProvider != null)
			{
				OleDbODBCMetaData schemaInfo = new OleDbODBCMetaData(DataProvider.Connection as DbConnection);
				OleDbODBCDataTypeList dataTypes = schemaInfo.DataTypes;
				if (dataTypes != null)
				{
					long index = 0;
                    foreach (OleDbODBCDataType dt in dataTypes.OrderBy((t) => t.Name))
                    {
                        // Data types belong to no database, so -1 is passed as the database ID and
                        // the index counts from 0 on each call.
                        Int64 objectID = CalculateObjectID(-1, NodeKind.DataType, index++);
                        // HasLength is true only for types that are not fixed-length, and
                        // IsNotNull is true only for types that do not allow null.
                        DataTypeInfo info = new DataTypeInfo(objectID, string.Empty, string.Empty, dt.Name)
                        {

                            HasLength = !dt.IsFixedLength,
                            IsNotNull = !dt.Nullable
                        };

                        items.Add(info);
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Returns whether the server stores/returns lower case or upper case. Returns lower by default
		/// </summary>
		/// <returns>True if lower case, false if upper/mixed case</returns>
		public override bool IsLowerCaseServer()
		{
			// Always reports lower case, whatever the connected server does.
			return true;
		}

		public override bool IsCaseSensitiveServer()
		{
			// Reads the identifier-case setting from the cached provider metadata; a null
			// DataProvider, cache or metadata gives false.
			if (DataProvider != null)
			{
				OleDbODBCCacheManager.OleDbODBCCache cache = OleDbODBCCacheManager.Get(DataProvider);
				if (cache != null && cache.MetaData != null)
				{
					// Only IdentifierCase.Sensitive gives true, while Insensitive and Unknown both
					// give false.
					return cache.MetaData.MetaInfo.IdentifierCase == System.Data.Common.IdentifierCase.Sensitive;
				}
			}
			return false;
		}

		public override ServerFeatures GetDBSystemObjectTypes(string dbName)
		{
			// No system object types are reported for any database.
			return ServerFeatures.None;
		}

		public override Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			// No table-size, storage, query-history, grooming or related forms exist for this
			// provider, so callers receive null.
			return null;
		}

		public override Form CreateTableStorageForm(string connectionString, Int64 tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			return null;
		}

		public override Form CreateQueryHistoryForm(string connectionString, Boolean showAll)
		{
			return null;
		}

		public override Form CreateGroomingForm(string connectionString, Boolean isLowerCaseServer, Boolean isCaseSensitiveServer)
		
        {
			return null;
		}

		/// <summary>
		/// Generates the statement used to grooms the provided tables
		/// </summary>
		public override string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, Boolean isLowerCaseServer, Boolean isCaseSensitiveServer)
        {
			// Grooming and analyze statements are empty strings for any database and table.
			return string.Empty;
		}

		/// <summary>
		/// Generates the statement used to analyze the provided tables
		/// </summary>
		public override string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, Boolean isLowerCaseServer, Boolean isCaseSensitiveServer)
		{
			return string.Empty;
		}

        public override Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
         {
            // Procedure-property, explain, disk-usage, explorer, import and export forms are all
            // null.
            return null;

        }

		public override Form GetExplainQueryForm(string connectionString, string sql)
        {
			return null;
		}

        public override Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
			return null;
		}

        public override Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
			return null;
		}

		/// <summary>
		/// Returns the Data Import form used for the import data system operation for use in populating a user table
		/// </summary>
		public override Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, Boolean isLowerCaseServer, Boolean isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			return null;
		}

		/// <summary>
		/// Returns the data export form used for the export data system operation for use in populating user files
		/// </summary>
		/// <param name="table">table to bring up export data utility with</param>
		public override Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, Boolean isLowerCaseServer, Boolean isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			return null;
		}

		public override DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
		{
			// No frequency distribution is computed; the result is null.
			return null;
		}

        public override CodeSnippets CodeSnippets
        {
            // A new CodeSnippets object is created on each read, so changes made to one instance
            // are not seen through later reads.
            get { return new CodeSnippets(); }
        }

		public override Boolean ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out String name, out String sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// Every out value is set before returning false, so name and sql are empty strings and
			// editForm is null.
			name = sql = string.Empty;
			editForm = null;
			return false;
		}


        public override long GetSessionID(BaseDataProvider provider)
        {
            // -1 is returned for any provider as the session ID.
            return -1;
        }

        /// <summary>
        /// Killing a session has no effect here.
        /// </summary>
        public override void KillSession(long sessionID, bool beNice)
        {

        }

        public override DataSet GetSessions(string db, string user, 
            string clientAddress, string status, 
            out string sessionIDColumnName, out string dbColumnName, out string userColumnName, 
            out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName,
            out string planIDColumnName)
		{
            // All column-name outputs are set to empty strings before returning a null DataSet.
            sessionIDColumnName = dbColumnName = userColumnName = clientAddressColumnName = statusColumnName = sqlColumnName = planIDColumnName = string.Empty;
			return null;

		}

	
        /// <summary>
        /// Plan download and display do nothing.
        /// </summary>
        public override void DownloadAndShowPlan(long planID)
        {
            

        }
		#endregion

		#region Import-related stuff

		/// <summary>
		/// Importing does nothing: no stream is requested through onStreamRequired, and no progress
		/// is reported.
		/// </summary>
		public override void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable, List<ColumnInfo> columns, Dictionary<string, string> columnMapping,
			List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers,
			char fieldDelimiter, string nullValue,
			DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress)
		{
		}
		#endregion
	}
}
