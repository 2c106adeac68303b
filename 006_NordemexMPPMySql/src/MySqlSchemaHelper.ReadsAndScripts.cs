/*
 * Answers the schema tool's MySQL questions from information_schema and turns the answers into SQL
 * scripts. The reads cover database sizes, unique and foreign keys, view text, row counts and the
 * process list, and the unique-key and view reads map each returned name to a cached object
 * through objectCache. CreateDDL opens a UTF-8 file and hands its writer to WriteDDL. WriteDDL
 * calls the per-object builders (GetDBDDL, GetTableDDL, GetIndexDDL, GetForeignKeyDDL,
 * GetTriggerDDL, GetViewDDL, GetSPDDL, GetScalarFunctionDDL) and passes each piece through the
 * OnScriptCreated hooks. CreateAlterScript walks a DiffContainer and reuses the same builders with
 * the GetAlter* methods to turn one schema into the other. GetFrequencyDistribution builds value
 * counts or equal-width bins for one column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.MySql
{
	/// <summary>
	/// The members of IDlessSchemaHelper that MySqlSchemaHelper.cs leaves open, for MySQL and
	/// MariaDB: information_schema reads, DDL and alter scripts, sessions and profiling. MySQL has
	/// no materialized views, external tables, synonyms, aggregates, window or table functions and
	/// lookup-table scripting, so those members return empty results; the engine's own tool forms
	/// do not exist either, so the form factories return null.
	/// </summary>
	public partial class MySqlSchemaHelper
	{
		#region Server reads

		/// <summary>
		/// Only tables and columns are offered for comments; CommentOnObject throws for any other
		/// type, so the two must change together.
		/// </summary>
		public override CommentableObjects CommentableObjectTypes
		{
			get { return CommentableObjects.Table | CommentableObjects.TableColumn; }
		}

		/// <summary>
		/// The base list, with each database's size in bytes (data plus indexes of its tables) when
		/// dbSizes is given.
		/// </summary>
		public override List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
		{
			// The size query runs only when the caller passes a dictionary; a null dbSizes returns
			// the base list untouched. Sizes are keyed by DatabaseInfo.ID, not by name.
			List<DatabaseInfo> list = base.GetDatabases(nameMask, includeEntityCounts, ref dbSizes);
			if (dbSizes != null && list != null)
			{
				// Sums every schema on the server, whatever nameMask selected; schemas not in the
				// list are dropped below. coalesce makes a null DATA_LENGTH or INDEX_LENGTH count
				// as 0, so a schema with two tables of 16384 data and 16384 index bytes each gets
				// 65536.
				using (IDataReader reader = DataProvider.ExecuteReader(@"
select TABLE_SCHEMA, sum(coalesce(DATA_LENGTH, 0) + coalesce(INDEX_LENGTH, 0))
  from information_schema.TABLES
 group by TABLE_SCHEMA"))
				{
					while (reader.Read())
					{
						// Names are matched with ordinal, case-sensitive equality, and the first
						// database of that name in the list receives the size.
						DatabaseInfo db = list.FirstOrDefault(d => d.Name == reader.GetString(0));
						if (db != null)
							dbSizes[db.ID] = reader.IsDBNull(1) ? 0 : Convert.ToDecimal(reader.GetValue(1));
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Unique constraints per table, each with its columns in key order.
		/// </summary>
		public override Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
		{
			// Keys are the parent tables' cached IDs; each value lists that table's unique
			// constraints in the order the query returns them.
			var map = new Dictionary<long, List<UKColumnsInfo>>();
			// The order by table, constraint and ordinal position is what lets the loop build one
			// UKColumnsInfo from consecutive rows. The database and object filter fragments are
			// inserted right after the CONSTRAINT_TYPE condition.
			string sql = string.Format(@"
select cs.TABLE_NAME, cs.CONSTRAINT_NAME, cu.COLUMN_NAME, cu.ORDINAL_POSITION
  from information_schema.TABLE_CONSTRAINTS cs
  join information_schema.KEY_COLUMN_USAGE cu on cu.CONSTRAINT_SCHEMA = cs.CONSTRAINT_SCHEMA
   and cu.TABLE_NAME = cs.TABLE_NAME and cu.CONSTRAINT_NAME = cs.CONSTRAINT_NAME
 where cs.CONSTRAINT_TYPE = 'UNIQUE'{0}{1}
 order by cs.TABLE_NAME, cs.CONSTRAINT_NAME, cu.ORDINAL_POSITION", GetDbFilter(databaseID, "TABLE_SCHEMA", "cs", true),
				GetObjectFilter(objectID, "TABLE_NAME", "cs", true));
			using (IDataReader reader = DataProvider.ExecuteReader(sql))
			{
				// uk is the constraint being filled and lives across rows; seq numbers each new
				// constraint for CalculateObjectID and restarts at 1 on every call.
				UKColumnsInfo uk = null;
				int seq = 1;
				while (reader.Read())
				{
					// The table is found by name within databaseID alone; a row whose table is not
					// in the cache is skipped along with its columns.
					DBObjectInfo parent = objectCache.FindDBObject(databaseID, string.Empty, string.Empty, reader.GetString(0));
					if (parent == null)
						continue;
					string name = reader.GetString(1);
					List<UKColumnsInfo> list;
					if (!map.TryGetValue(parent.ID, out list))
						map[parent.ID] = list = new List<UKColumnsInfo>();
					// A new constraint starts on the first row, when the name changes, or when the
					// current uk sits in another table's list. Example: rows (a, u1, x) then (b,
					// u1, y) share the name u1, but b's list does not contain a's uk, so b gets
					// its own constraint.
					if (uk == null || uk.Name != name || !list.Contains(uk))
					{
						// The ID comes from databaseID and the running seq, so the first
						// constraint read is numbered 1, the next 2, and so on.
						uk = new UKColumnsInfo(CalculateObjectID(databaseID, NodeKind.Xxxx, seq++), name, false, string.Empty);
						list.Add(uk);
					}
					// The column's position comes from ORDINAL_POSITION, with 0 when it is null;
					// the constraint name goes into both the column and its parent.
					uk.Columns.Add(new PKColumnInfo(parent.ID, DatabaseUtils.GetInt(reader, 3, 0), name, reader.GetString(2), string.Empty, string.Empty, uk.ConstraintID, false, false));
				}
			}
			return map;
		}

		/// <summary>
		/// With objectID -1, every table's foreign keys in the database (the base reads one table's).
		/// </summary>
		public override Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
		{
			// Any positive objectID, or a missing database, goes to the base read. Only objectID
			// <= 0 with a real dbID takes the per-table loop below.
			if (objectID > 0 || dbID <= 0)
				return base.GetForeignKeys(objectID, dbID, version);
			var map = new Dictionary<long, List<FKInfo>>();
			// Runs the base read once per cached table and merges the results, so one query is
			// issued per table. A null table list or a null result counts as empty, and a repeated
			// key keeps the last value.
			foreach (DBObjectInfo table in objectCache.GetDBObjects(dbID, NodeKind.Tables, NodeKind.Table, ConnectionString, false, version) ?? new List<DBObjectInfo>())
				foreach (KeyValuePair<long, List<FKInfo>> fks in base.GetForeignKeys(table.ID, dbID, version) ?? new Dictionary<long, List<FKInfo>>())
					map[fks.Key] = fks.Value;
			return map;
		}

		public override List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
		{
			List<UKColumnsInfo> list;
			// Reads through the multi-table method with the table's filter and picks that table's
			// entry; a table with no unique keys gets an empty list, never null.
			return GetUniqueKeyColumns(objectID, databaseID, version).TryGetValue(objectID, out list) ? list : new List<UKColumnsInfo>();
		}

		/// <summary>
		/// Each view's definition, keyed by the view's cached ID.
		/// </summary>
		public override Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
		{
			var map = new Dictionary<long, ViewInfo>();
			// With no database given, the high 32 bits of objectID are taken as the database ID;
			// for example, objectID 0x0000000500000012 gives 5.
			if (databaseID <= 0)
				databaseID = objectID >> 32;
			// The last argument tells the object filter whether a database filter precedes it,
			// which decides how the two fragments join in the SQL.
			string sql = string.Format(@"
select v.TABLE_SCHEMA, v.TABLE_NAME, v.VIEW_DEFINITION
  from information_schema.VIEWS v{0}{1}
 order by v.TABLE_NAME", GetDbFilter(databaseID, "TABLE_SCHEMA", "v", false), GetObjectFilter(objectID, "TABLE_NAME", "v", databaseID > 0));
			using (IDataReader reader = DataProvider.ExecuteReader(sql))
			{
				while (reader.Read())
				{
					// Views are found by name within databaseID; a view that is not cached is left
					// out of the map.
					DBObjectInfo view = objectCache.FindDBObject(databaseID, string.Empty, string.Empty, reader.GetString(1));
					if (view != null)
						// without the qualifier of its own database, so that its script serves another one
						map[view.ID] = new ViewInfo(view.ID, view.Owner, view.Schema, view.Name, DatabaseUtils.GetString(reader, 2, string.Empty).Replace("`" + reader.GetString(0) + "`.", string.Empty));
				}
			}
			return map;
		}

		public override Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
		{
			// information_schema views have no SQL text.
			return new Dictionary<long, ViewInfo>();
		}

		/// <summary>
		/// Estimated row counts (TABLE_ROWS) of the current database's tables, by qualified name.
		/// </summary>
		public override Dictionary<string, decimal> GetTablesRowCount()
		{
			var res = new Dictionary<string, decimal>();
			// DATABASE() is the session's current database; with none selected it is NULL, the
			// comparison matches nothing and the result is empty.
			using (IDataReader reader = DataProvider.ExecuteReader(@"
select TABLE_SCHEMA, TABLE_NAME, TABLE_ROWS
  from information_schema.TABLES
 where TABLE_TYPE = 'BASE TABLE' and TABLE_SCHEMA = DATABASE()"))
			{
				// GetLong turns a null TABLE_ROWS into 0. The key is built with the same
				// lower-case and case-sensitivity rules as other qualified names, and a repeated
				// name overwrites the earlier count.
				while (reader.Read())
					res[SqlUtils.GetQualifiedName(reader.GetString(0), reader.GetString(1), false, IsLowerCaseServer(), IsCaseSensitiveServer())] = DatabaseUtils.GetLong(reader, 2, 0);
			}
			return res;
		}

		public override List<DataTypeInfo> GetDataTypes()
		{
			var res = new List<DataTypeInfo>();
			// Types come from the shared list for the MySQL native provider, and entries flagged
			// IsNone are skipped. The ID index is res.Count, so the kept types are numbered 0, 1,
			// 2 in list order with no gaps.
			foreach (DataTypesHelper.DataTypeInfo t in DataTypesHelper.GetDataTypesFor(DatabaseUtils.DataProviderType.MySqlNative))
				if (!t.IsNone)
					res.Add(new DataTypeInfo(CalculateObjectID(-1, NodeKind.DataType, res.Count), string.Empty, string.Empty, t.Name) { HasLength = t.HasPrecision, FormattedName = t.Name });
			return res;
		}

		public override bool IsWarning(Exception e)
		{
			// Server warnings come as info messages, never as exceptions.
			return false;
		}

		#endregion

		#region Sessions

		/// <summary>
		/// The server's process list, filtered by database, user, client host and command (the
		/// status); each filter value is a parameter.
		/// </summary>
		public override DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName,
			out string dbColumnName, out string userColumnName, out string clientAddressColumnName,
			out string statusColumnName, out string sqlColumnName, out string planIDColumnName)
		{
			// The out names must equal the column aliases in the query below, since callers use
			// them to find the columns in the returned DataSet; there is no plan column, so its
			// name is empty.
			sessionIDColumnName = "Session ID";
			dbColumnName = "Database";
			userColumnName = "Login";
			clientAddressColumnName = "Host";
			statusColumnName = "Status";
			sqlColumnName = "Command";
			planIDColumnName = string.Empty;
			// The where 1 = 1 lets every filter be appended as " and ...". substring_index(p.HOST,
			// ':', 1) drops the client port, so "host:51234" is shown and filtered as "host".
			var sql = new StringBuilder(@"
select p.ID as `Session ID`, p.DB as `Database`, p.USER as `Login`,
       substring_index(p.HOST, ':', 1) as `Host`, p.COMMAND as `Status`,
       p.INFO as `Command`, p.STATE as `State`, p.TIME as `Seconds`
  from information_schema.PROCESSLIST p
 where 1 = 1");
			var prms = new List<IDataParameter>();
			// columns and values are parallel arrays, and index i names parameter @p{i}. Skipped
			// filters leave gaps: filtering only by user and status binds @p1 and @p3.
			string[] columns = { "p.DB", "p.USER", "substring_index(p.HOST, ':', 1)", "p.COMMAND" };
			string[] values = { db, user, clientAddress, status };
			for (int i = 0; i < values.Length; i++)
				if (!string.IsNullOrEmpty(values[i]))
				{
					sql.AppendFormat(" and {0} = @p{1}", columns[i], i);
					prms.Add(DataProvider.CreateParameter("@p" + i, DbType.String, false, ParameterDirection.Input, values[i]));
				}
			var ds = new DataSet();
			// The order by is appended last, after all filters, so it stays at the end of the
			// statement.
			DataProvider.FillDataset(sql.Append(" order by p.ID").ToString(), CommandType.Text, ds, -1, prms.ToArray());
			return ds;
		}

		/// <summary>
		/// beNice stops only the running statement (KILL QUERY); otherwise the connection is
		/// closed.
		/// </summary>
		public override void KillSession(long sessionID, bool beNice)
		{
			// A session ID of zero or less does nothing. The ID is formatted into the statement as
			// a number; KILL QUERY ends the running statement and plain KILL ends the connection.
			if (sessionID > 0)
				DataProvider.ExecuteNonQuery(string.Format(beNice ? "KILL QUERY {0}" : "KILL {0}", sessionID), CommandType.Text);
		}

		/// <summary>
		/// Intentionally does nothing: GetSessions reports no plan ID, so there is no plan to
		/// download.
		/// </summary>
		public override void DownloadAndShowPlan(long planID)
		{
		}

		#endregion

		#region Profiling

		/// <summary>
		/// Value frequencies of one column: one row per distinct value, or with intervalCount &gt;
		/// 0 the values fall into intervalCount + 1 bins of equal width from the minimum up.
		/// </summary>
		public override DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
		{
			var results = new FrequencyDistributionDataSet();
			string tableName = SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer());
			string col = SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer());
			// Rounding applies only to non-integral columns; on integers the plain column is
			// grouped as it stands.
			bool needsRound = round && !DataTypesHelper.IsIntegralType(column.Type);
			string value = needsRound ? "round(" + col + ")" : col;
			string sql;
			// With bins, a first query reads min, max and row count. With intervalCount 0 or less,
			// the else branch groups by each distinct (optionally rounded) value instead.
			if (intervalCount > 0)
			{
				using (IDataReader reader = DataProvider.ExecuteReader(string.Format("select min({1}), max({1}), count(1) from {0}", tableName, col)))
				{
					// Equal minimum and maximum leave no width to divide by: one row holds all.
					if (reader.Read() && Convert.ToDecimal(reader.IsDBNull(0) ? 0 : reader.GetValue(0)) == Convert.ToDecimal(reader.IsDBNull(1) ? 0 : reader.GetValue(1)))
					{
						// This branch is also taken by an empty or all-null column, since null
						// minimum and maximum both read as 0; such a column yields one row with
						// value 0 and the table's row count.
						double v = reader.IsDBNull(0) ? 0 : Convert.ToDouble(reader.GetValue(0));
						results.Frequencies.AddFrequenciesRow(v, reader.GetInt64(2), 100, 1, v, v, v);
						results.Aggregates.AddAggregatesRow(v, v, (ulong)reader.GetInt64(2));
						results.AcceptChanges();
						return results;
					}
				}
				// A value's bin start is min + least(floor((x - min) / w), intervalCount) * w.
				// With min 0, max 100 and intervalCount 4, w is 20; x = 100 gives floor 5, capped
				// at 4, so the maximum falls into the last bin starting at 80 instead of a sixth
				// one. Nulls stay null and form their own group.
				string bin = string.Format("case when {0} is null then null else s.min_x + least(floor(({0} - s.min_x) / s.w), {1}) * s.w end", col, intervalCount);
				// s is a one-row derived table cross-joined to every row, so each row sees the
				// same min_x and width. min(s.w) returns the width in column 3, and groups come
				// out largest bin first.
				sql = string.Format(@"
select {3}, count(1), min(s.w), count(distinct {1}), min({1}), max({1}), avg({1})
  from {0}, (select min({1}) as min_x, (max({1}) - min({1})) / {2} as w from {0}) s
 group by 1
 order by 1 desc", tableName, col, intervalCount + 1, round ? "round(" + bin + ")" : bin);
			}
			else
				sql = string.Format(@"
select {1}, count(1), 0, count(distinct {1}), min({1}), max({1}), avg({1})
  from {0}
 group by 1
 order by 1 desc", tableName, value);

			// These are filled from the rows, which come in descending order, and feed the
			// aggregates row and the null handling after the loop.
			double min = 0, max = 0, width = 0;
			ulong countAll = 0, countNonNull = 0;
			using (IDataReader reader = DataProvider.ExecuteReader(sql))
			{
				while (reader.Read())
				{
					FrequencyDistributionDataSet.FrequenciesRow row = results.Frequencies.NewFrequenciesRow();
					// count(1) counts rows, so the null group's count is its number of nulls; it
					// is added to countAll, while countNonNull below excludes it.
					row.Count = Convert.ToInt64(reader.GetValue(1));
					row.CountDistinct = Convert.ToUInt64(reader.GetValue(3));
					row.Min = reader.IsDBNull(4) ? 0 : Convert.ToDouble(reader.GetValue(4));
					row.Max = reader.IsDBNull(5) ? 0 : Convert.ToDouble(reader.GetValue(5));
					row.Average = reader.IsDBNull(6) ? 0 : Convert.ToDouble(reader.GetValue(6));
					countAll += (ulong)row.Count;
					// count(distinct) ignores nulls and gives 0 for the null group, so that
					// group's CountDistinct is set to 1 in the else branch, which leaves its Value
					// unset.
					if (!reader.IsDBNull(0))
					{
						// Rows come largest value first.
						row.Value = Convert.ToDouble(reader.GetValue(0));
						// The first non-null row gives max, and min is overwritten on every
						// non-null row, so it ends as the last, smallest value.
						if (countNonNull == 0)
							max = row.Value;
						min = row.Value;
						countNonNull += (ulong)row.Count;
						// Only the binned query returns a non-zero width; the per-value query
						// selects 0, so width stays 0 there.
						if (width == 0 && !reader.IsDBNull(2))
							width = Convert.ToDouble(reader.GetValue(2));
					}
					else
						row.CountDistinct = 1;
					results.Frequencies.AddFrequenciesRow(row);
				}
			}
			if (results.Frequencies.Count > 0)
			{
				// The per-value fallback spreads the range over the row count, null row included;
				// values from 10 down to 2 over 5 rows give (10 - 2) / 5 = 1.6.
				if (width == 0)
					width = (max - min) / results.Frequencies.Count;
				// countAll, min and max are passed by reference, so ProcessNullRow can change them
				// before the aggregate row is written.
				results.ProcessNullRow(nullHandling, nullValue, needsRound, width, countNonNull, ref countAll, ref min, ref max);
			}
			// With no rows, the aggregate row is min 0, max 0 and count 0.
			results.Aggregates.AddAggregatesRow(min, max, countAll);
			// Percentages are taken against countAll, which includes the null group's rows.
			results.UpdatePercentOfPopulation(countAll);
			results.AcceptChanges();
			return results;
		}

		public override Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
		{
			// A single server: no data slices.
			supportsDeletedCount = false;
			return new Dictionary<long, DataSliceCountEntity>();
		}

		public override string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// A null table gives an empty string. The name is schema-qualified and unquoted,
			// whatever the caller's quoting setting.
			return table == null ? string.Empty : string.Format("OPTIMIZE TABLE {0};", table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer));
		}

		public override string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			// Same form as the grooming statement: null table gives an empty string, otherwise the
			// qualified, unquoted name.
			return table == null ? string.Empty : string.Format("ANALYZE TABLE {0};", table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer));
		}

		#endregion

		#region DDL

		private static string Q(string name, bool quote, bool lower, bool caseSensitive)
		{
			return SqlUtils.GetQuotedIdentifier(name, quote, lower, caseSensitive);
		}

		private static string QName(string schema, string name, bool scriptOwner, bool quote, bool lower, bool caseSensitive)
		{
			// The schema is passed only when scriptOwner is set; otherwise an empty string goes in
			// its place.
			return SqlUtils.GetQualifiedName(scriptOwner ? schema : string.Empty, name, quote, lower, caseSensitive);
		}

		public override string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// The charset and collation clauses are added only when non-empty. USE follows, so
			// later statements in the same script run in this database, e.g. "CREATE DATABASE IF
			// NOT EXISTS d CHARACTER SET utf8mb4;" then "USE d;".
			string name = Q(db.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			return string.Format("CREATE DATABASE IF NOT EXISTS {0}{1}{2};\r\n\r\nUSE {0};\r\n\r\n", name,
				string.IsNullOrEmpty(db.Charset) ? string.Empty : " CHARACTER SET " + db.Charset,
				string.IsNullOrEmpty(db.Collation) ? string.Empty : " COLLATE " + db.Collation);
		}

		public override string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Trailing whitespace and semicolons are stripped before one ";" is added, so a stored
			// definition ending in ";\r\n" does not produce ";;". CREATE OR REPLACE lets the
			// script run over an existing view.
			return string.Format("CREATE OR REPLACE VIEW {0} AS\r\n{1};\r\n", info.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), view.Definition.TrimEnd().TrimEnd(';'));
		}

		/// <summary>
		/// A function's CREATE statement in the form GetSPDDL gives a procedure's.
		/// </summary>
		public override string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Built by text replacement on GetSPDDL's output. Each Replace edits only text it
			// finds and leaves the rest as is: the DROP keyword, the CREATE keyword before the
			// name built here with fixed quoting flags, and the ")\r\n" right before the body,
			// where RETURNS and the result type are inserted.
			return GetSPDDL(sp, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem)
				.Replace("DROP PROCEDURE IF EXISTS", "DROP FUNCTION IF EXISTS")
				.Replace("CREATE PROCEDURE " + SqlUtils.GetQualifiedName(sp.Schema, sp.Name, false, true, false) + "(", "CREATE FUNCTION " + SqlUtils.GetQualifiedName(sp.Schema, sp.Name, false, true, false) + "(")
				.Replace(")\r\n" + sp.Body, ")\r\nRETURNS " + sp.Result + "\r\n" + sp.Body);
		}

		public override string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// The schema is always included here, whatever the caller's setting.
			return string.Format("DROP PROCEDURE IF EXISTS {0};", QName(sp.Schema, sp.Name, true, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
		}

		public override string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Format("DROP FUNCTION IF EXISTS {0};", QName(sp.Schema, sp.Name, true, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
		}

		/// <summary>
		/// RENAME TABLE serves tables and views, also across databases.
		/// </summary>
		public override string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// With scriptOwner both names are qualified, so the same statement can move a table to
			// another database.
			return string.Format("RENAME TABLE {0} TO {1};", QName(oldSchema, oldName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
				QName(newSchema, newName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
		}

		public override string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Views are renamed with the same RENAME TABLE statement.
			return GetRenameTableDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
		}

		// MySQL cannot rename routines; the objects below it does not have.
		public override string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		/// <summary>
		/// Materialized views, table functions, user functions, aggregates, window functions,
		/// external tables, sequences, synonyms and dictionaries script to empty strings, so they
		/// add nothing to any script.
		/// </summary>
		public override string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		public override string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { return string.Empty; }
		/// <summary>
		/// Leaves the given dictionaries as they are.
		/// </summary>
		public override void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version) { }
		/// <summary>
		/// Redistribution and repopulation have no statement here; both return an empty string.
		/// </summary>
		public override string GetRedistributeTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer) { return string.Empty; }
		public override string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer) { return string.Empty; }

		/// <summary>
		/// cols quotes each name and joins them with ", ". The referenced table is qualified by
		/// fk.PkOwner when scriptOwner is set. ON UPDATE is written before ON DELETE, and an empty
		/// action is left out so MySQL's default applies.
		/// </summary>
		private void GetForeignKeyDDL(StringBuilder sb, DBObjectInfo table, FKInfo fk, bool scriptOwner, bool quote, bool lower, bool caseSensitive)
		{
			Func<List<string>, string> cols = l => string.Join(", ", l.Select(c => Q(c, quote, lower, caseSensitive)).ToArray());
			sb.AppendFormat("ALTER TABLE {0}\r\nADD CONSTRAINT {1} FOREIGN KEY ({2})\r\nREFERENCES {3} ({4})", table.FormatName(scriptOwner, quote, lower, caseSensitive),
				Q(fk.FkName, quote, lower, caseSensitive), cols(fk.FkFields), QName(fk.PkOwner, fk.PkTable, scriptOwner, quote, lower, caseSensitive), cols(fk.PkFields));
			if (!string.IsNullOrEmpty(fk.OnUpdate))
				sb.Append(" ON UPDATE ").Append(fk.OnUpdate);
			if (!string.IsNullOrEmpty(fk.OnDelete))
				sb.Append(" ON DELETE ").Append(fk.OnDelete);
			sb.AppendLine(";").AppendLine();
		}

		private void GetIndexDDL(StringBuilder sb, DBObjectInfo table, IndexInfo index, bool scriptOwner, bool quote, bool lower, bool caseSensitive)
		{
			// Columns are listed in index.Columns order; UNIQUE is added only for unique indexes.
			sb.AppendFormat("CREATE {0}INDEX {1} ON {2} ({3});", index.IsUnique ? "UNIQUE " : string.Empty, Q(index.Name, quote, lower, caseSensitive),
				table.FormatName(scriptOwner, quote, lower, caseSensitive), string.Join(", ", index.Columns.Select(c => Q(c.ColumnName, quote, lower, caseSensitive)).ToArray()));
			sb.AppendLine().AppendLine();
		}

		private void GetTriggerDDL(StringBuilder sb, DBObjectInfo table, TriggerInfo trigger, bool scriptOwner, bool quote, bool lower, bool caseSensitive)
		{
			// The delimiter grows until it no longer occurs in the body, so "$$" becomes "$$$" for
			// a body containing "$$". DELIMITER is a mysql command-line client directive that lets
			// the body's own semicolons pass through.
			string delim = "$$";
			while (trigger.Body.Contains(delim))
				delim += "$";
			// Actions are joined with " OR ", and trigger.When goes before them as given; the body
			// is followed directly by the delimiter.
			sb.AppendFormat("DELIMITER {0}\r\n\r\nCREATE TRIGGER {1} {2} {3} ON {4}\r\nFOR EACH ROW\r\n{5}{0}\r\n\r\nDELIMITER ;\r\n\r\n", delim, Q(trigger.Name, quote, lower, caseSensitive),
				trigger.When, string.Join(" OR ", trigger.Actions.ToArray()), table.FormatName(scriptOwner, quote, lower, caseSensitive), trigger.Body);
		}

		public override void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Any existing file is overwritten, and Encoding.UTF8 makes StreamWriter write a
			// byte-order mark first.
			using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
			{
				// Set as soon as the file is opened, so it stays true even when WriteDDL throws
				// partway.
				outputFileCreated = true;
				WriteDDL(db, scriptDB, useQuotedIdentifiers, scriptOwner, tables, views, extTables, sequences, dictionaries, matViews, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, synonyms,
					columns, pKeys, fKeys, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers, viewDefinitions, extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionDefinitions,
					tableFunctionDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings, writer, isLowerCaseSystem, isCaseSensitiveSystem);
			}
		}

		/// <summary>
		/// Writes the database, then every table (with its keys and indexes), the foreign keys once
		/// all tables stand, triggers, views, procedures and functions. Each object's text goes
		/// through ScriptCreated before and after it is written.
		/// </summary>
		public override void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// One shared builder serves every object. write clears it, lets the BeforeObject hook
			// add text, runs build, lets the AfterObject hook add text, and writes the result, so
			// builders must append to sb.
			var sb = new StringBuilder();
			Action<NodeKind, long, Action> write = (kind, id, build) =>
			{
				sb.Length = 0;
				OnScriptCreated(kind, id, ScriptGenerationStage.BeforeObject, sb);
				build();
				OnScriptCreated(kind, id, ScriptGenerationStage.AfterObject, sb);
				writer.Write(sb.ToString());
			};
			// Returns null when there is no dictionary or no entry for the table.
			Func<Dictionary<long, List<PKColumnInfo>>, long, List<PKColumnInfo>> pk = (d, id) => d != null && d.ContainsKey(id) ? d[id] : null;
			if (scriptDB && db != null)
				write(NodeKind.DB, db.ID, () => sb.Append(GetDBDDL(db, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)));
			foreach (DBObjectInfo table in tables ?? new List<DBObjectInfo>())
			{
				// A table with no column list is left out with a warning, added to warnings when
				// that list exists and always logged.
				if (columns == null || !columns.ContainsKey(table.ID))
				{
					string warning = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
					if (warnings != null)
						warnings.Add(warning);
					Utilities.Log.warn(warning);
					continue;
				}
				write(NodeKind.Table, table.ID, () =>
				{
					// Foreign keys, indexes, checks and triggers are passed as null here. Indexes
					// are added just below, and foreign keys come in the second loop, once every
					// table exists, so a key may reference a table scripted later.
					sb.Append(GetTableDDL(table, columns[table.ID], pk(pKeys, table.ID), null, uKeys != null && uKeys.ContainsKey(table.ID) ? uKeys[table.ID] : null, null, null, null,
						scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
					// An index named like one of the table's unique keys is skipped, since MySQL
					// creates a unique key's index under the key's name and the table DDL already
					// includes it.
					if (indexes != null && indexes.ContainsKey(table.ID))
						foreach (IndexInfo index in indexes[table.ID])
							if (uKeys == null || !uKeys.ContainsKey(table.ID) || !uKeys[table.ID].Any(u => u.Name == index.Name))
								GetIndexDDL(sb, table, index, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
				});
			}
			// The second pass runs only after every table statement is written.
			foreach (DBObjectInfo table in tables ?? new List<DBObjectInfo>())
			{
				// Foreign keys are reported to the hooks as NodeKind.Table with the table's ID, a
				// second Table event for that ID. Triggers are reported with the table's ID, not
				// their own.
				if (fKeys != null && fKeys.ContainsKey(table.ID))
					write(NodeKind.Table, table.ID, () => fKeys[table.ID].ForEach(fk => GetForeignKeyDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)));
				if (triggers != null && triggers.ContainsKey(table.ID))
					write(NodeKind.Trigger, table.ID, () => triggers[table.ID].ForEach(t => GetTriggerDDL(sb, table, t, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)));
			}
			// Views follow all tables and are written in list order; a view with no definition is
			// left out.
			foreach (DBObjectInfo view in views ?? new List<DBObjectInfo>())
				if (viewDefinitions != null && viewDefinitions.ContainsKey(view.ID))
					write(NodeKind.View, view.ID, () => sb.AppendLine(GetViewDDL(view, viewDefinitions[view.ID], null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)));
			// Procedures and then scalar functions are written, each only when its definition is
			// found; GetScalarFunctionDDL derives its text from GetSPDDL.
			foreach (ProcedureInfo sp in sps ?? new List<ProcedureInfo>())
				if (spsDefinitions != null && spsDefinitions.ContainsKey(sp.ID))
					write(NodeKind.Procedure, sp.ID, () => sb.AppendLine(GetSPDDL(spsDefinitions[sp.ID], scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine());
			foreach (ProcedureInfo f in scalarFunctions ?? new List<ProcedureInfo>())
				if (scalarFunctionDefinitions != null && scalarFunctionDefinitions.ContainsKey(f.ID))
					write(NodeKind.SqlScalarFunction, f.ID, () => sb.AppendLine(GetScalarFunctionDDL(scalarFunctionDefinitions[f.ID], scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine());
		}

		/// <summary>
		/// Tables take comments in MySQL without restating the object; a column ("table.column") only
		/// re-stated whole: its definition as SHOW CREATE TABLE gives it, without its old comment, then
		/// the new one. The comment is sent as a parameter.
		/// </summary>
		public override void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
		{
			// The comment is bound as a parameter, and a null comment is sent as an empty string.
			IDataParameter prm = DataProvider.CreateParameter("@comment", DbType.String, false, ParameterDirection.Input, comment ?? string.Empty);
			if (objectType == CommentableObjects.TableColumn)
			{
				// The column is the text after the last dot, so the table part may itself be
				// qualified. A name with no dot gives -1, and Substring(0, -1) throws
				// ArgumentOutOfRangeException.
				int dot = objectName.LastIndexOf('.');
				string table = objectName.Substring(0, dot);
				// Built like the column's line in SHOW CREATE TABLE: backtick-quoted with inner
				// backticks doubled, plus a space. The space keeps `id` from matching `id2`; a`b
				// becomes "`a``b` ".
				string column = "`" + objectName.Substring(dot + 1).Replace("`", "``") + "` ";
				string create;
				// The table part is passed as written. The second result column holds the CREATE
				// statement, and no row gives an empty text.
				using (IDataReader reader = DataProvider.ExecuteReader("SHOW CREATE TABLE " + table))
					create = reader.Read() ? reader.GetString(1) : string.Empty;
				// Each line is trimmed and loses its trailing comma; the first line starting with
				// the column, ignoring case, is the definition. An empty CREATE text finds none
				// and throws below.
				string definition = create.Split('\n').Select(l => l.Trim().TrimEnd(',')).FirstOrDefault(l => l.StartsWith(column, StringComparison.OrdinalIgnoreCase));
				if (definition == null)
					throw new ApplicationException("Column not found: " + objectName);
				// Removes the old COMMENT literal, escapes included, so " COMMENT 'it''s'" or "
				// COMMENT 'a\'b'" go away. MODIFY COLUMN then restates the rest of the definition
				// unchanged with the new comment.
				definition = System.Text.RegularExpressions.Regex.Replace(definition, @" COMMENT '(?:[^'\\]|\\.|'')*'", string.Empty);
				// ExecuteScalar runs the ALTER, and its result is ignored.
				DataProvider.ExecuteScalar(string.Format("ALTER TABLE {0} MODIFY COLUMN {1} COMMENT @comment", table, definition), CommandType.Text, prm);
				return;
			}
			if (objectType != CommentableObjects.Table)
				throw new ApplicationException("Cannot edit comment for this object type.");
			// The table name is inserted as given; only the comment is a parameter.
			DataProvider.ExecuteScalar(string.Format("ALTER TABLE {0} COMMENT = @comment", objectName), CommandType.Text, prm);
		}

		#endregion

		#region Alter scripts

		/// <summary>
		/// Turns the second schema into the first (or the first into the second): tables and their
		/// keys, views, procedures and functions. src is the side converted to, dst the one altered.
		/// </summary>
		public override string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Tables come first, then views, procedures and scalar functions, each section in the
			// diff's own order.
			var sb = new StringBuilder();
			var diff = (DiffContainer)diffContainer;
			for (int i = 0; i < diff.TableCount; i++)
			{
				DBObjectInfo src, dst;
				List<ColumnInfo> srcCols, dstCols;
				List<PKColumnInfo> srcPK, dstPK;
				List<FKInfo> srcFK, dstFK;
				List<UKColumnsInfo> srcUK, dstUK;
				List<IndexInfo> srcIdx, dstIdx;
				List<CheckConstraintInfo> srcChk, dstChk;
				List<TriggerInfo> srcTrg, dstTrg;
				// !firstToSecond picks which side is src. dst is what the script alters, and src
				// is what dst must become.
				diff.AssignTablesInfo(i, !firstToSecond, out src, out srcCols, out srcPK, out srcFK, out srcUK, out srcIdx, out srcChk, out srcTrg,
					out dst, out dstCols, out dstPK, out dstFK, out dstUK, out dstIdx, out dstChk, out dstTrg);
				// An index stays when the other side has it alike (the unique keys' own are theirs)
				Func<IndexInfo, List<IndexInfo>, List<UKColumnsInfo>, bool> kept = (ix, other, uks) => uks != null && uks.Any(u => u.Name == ix.Name) || other != null && other.Any(o =>
					o.Name == ix.Name && o.IsUnique == ix.IsUnique && string.Join(",", o.Columns.Select(c => c.ColumnName).ToArray()) == string.Join(",", ix.Columns.Select(c => c.ColumnName).ToArray()));
				// Index drops are written before the column changes, and index creations after the
				// key changes, so new indexes are built once their columns exist. kept compares
				// column lists in order, so ix(a,b) against ix(b,a) is not alike.
				if (src != null && dst != null)
					foreach (IndexInfo ix in dstIdx ?? new List<IndexInfo>())
						if (!kept(ix, srcIdx, dstUK))
							sb.AppendFormat("DROP INDEX {0} ON {1};", Q(ix.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
								dst.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
				// A table only in src is created whole with its keys, indexes, checks and
				// triggers. Otherwise GetAlterTableScript drops a table only in dst, or renames
				// and alters one on both sides.
				if (src != null && dst == null)
					sb.Append(GetTableDDL(src, srcCols, srcPK, srcFK, srcUK, srcIdx, srcChk, srcTrg, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
				else
					GetAlterTableScript(sb, src, srcCols, dst, dstCols, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
				if (src != null && dst != null)
				{
					string name = src.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
					// A changed primary key is dropped, when dst has one, and created again from
					// src.
					if (SqlUtils.PKsDiffer(srcPK, dstPK))
					{
						if (dstPK != null && dstPK.Count > 0)
							sb.AppendFormat("ALTER TABLE {0} DROP PRIMARY KEY;", name).AppendLine().AppendLine();
						GetPrimaryKeyDDL(sb, src, srcPK, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
					}
					// A unique key is dropped unless src has one of the same name and the same
					// definition, so a changed key is dropped here and added below. DROP INDEX is
					// used because MySQL keeps unique keys as indexes.
					foreach (UKColumnsInfo uk in dstUK ?? new List<UKColumnsInfo>())
						if (srcUK == null || !srcUK.Any(u => u.Name == uk.Name && !SqlUtils.UKsDiffer(u, uk)))
							sb.AppendFormat("ALTER TABLE {0} DROP INDEX {1};", name, Q(uk.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
					foreach (UKColumnsInfo uk in srcUK ?? new List<UKColumnsInfo>())
						if (dstUK == null || !dstUK.Any(u => u.Name == uk.Name && !SqlUtils.UKsDiffer(u, uk)))
							GetUniqueKeyDDL(sb, src, uk, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
					// Foreign keys follow the same rule: all drops of dst's keys come before any
					// add of src's, so a changed key is dropped before it is recreated.
					foreach (FKInfo fk in dstFK ?? new List<FKInfo>())
						if (srcFK == null || !srcFK.Any(f => f.FkName == fk.FkName && !SqlUtils.FKsDiffer(f, fk)))
							sb.AppendFormat("ALTER TABLE {0} DROP FOREIGN KEY {1};", name, Q(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
					foreach (FKInfo fk in srcFK ?? new List<FKInfo>())
						if (dstFK == null || !dstFK.Any(f => f.FkName == fk.FkName && !SqlUtils.FKsDiffer(f, fk)))
							GetForeignKeyDDL(sb, src, fk, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
					// New src indexes are added last; one named like a src unique key is skipped,
					// since GetUniqueKeyDDL above already made it.
					foreach (IndexInfo ix in srcIdx ?? new List<IndexInfo>())
						if (!kept(ix, dstIdx, srcUK))
							GetIndexDDL(sb, src, ix, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
				}
			}
			for (int i = 0; i < diff.ViewCount; i++)
			{
				DBObjectInfo src, dst;
				ViewInfo srcDef, dstDef;
				List<IndexInfo> si, di;
				List<TriggerInfo> st, dt;
				diff.AssignViewsInfo(i, !firstToSecond, out src, out srcDef, out si, out st, out dst, out dstDef, out di, out dt);
				// Views are always handled as plain views here.
				GetAlterViewScript(sb, src, srcDef, dst, dstDef, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			for (int i = 0; i < diff.SPCount; i++)
			{
				ProcedureInfo src, dst;
				diff.AssignStoredProceduresInfo(i, !firstToSecond, out src, out dst);
				GetAlterSPScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			for (int i = 0; i < diff.ScalarFunctionCount; i++)
			{
				ProcedureInfo src, dst;
				diff.AssignScalarFunctionsInfo(i, !firstToSecond, out src, out dst);
				GetAlterScalarFunctionScript(sb, src, dst, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Drops dst when src is gone; otherwise renames dst to src's name and drops, adds and
		/// modifies columns (matched by name) until dst has src's columns.
		/// </summary>
		public override void GetAlterTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// A table only in src is handled by the caller, which scripts it whole; this method
			// writes nothing for it.
			if (dstTable == null)
				return;
			if (srcTable == null)
			{
				sb.AppendFormat("DROP TABLE {0};", dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
				return;
			}
			string name = srcTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
			// A rename is written when names differ ignoring case, or when schemas differ and
			// schemas are shown. It comes first, so the ALTER below uses src's name.
			if (string.Compare(srcTable.Name, dstTable.Name, true) != 0 || showSchema && string.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
				sb.AppendFormat("RENAME TABLE {0} TO {1};", dstTable.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), name).AppendLine().AppendLine();
			// def is the text used both to compare columns and to write them. Any difference in
			// type, nullability, auto-increment or default causes a MODIFY: DECIMAL(8,2) in dst
			// against DECIMAL(10,2) in src gives "MODIFY COLUMN price DECIMAL(10,2) NOT NULL".
			Func<ColumnInfo, string> def = c => string.Format("{0} {1}{2}{3}{4}", Q(c.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), c.Type,
				c.IsNotNull ? " NOT NULL" : string.Empty, GetAutoincrementSpecification(c), string.IsNullOrEmpty(c.DefaultValue) ? string.Empty : " DEFAULT " + c.DefaultValue);
			var changes = new List<string>();
			// dst columns missing from src, matched by name ignoring case, are dropped first;
			// changes keep that order inside the statement.
			foreach (ColumnInfo dst in dstColumns ?? new List<ColumnInfo>())
				if (!(srcColumns ?? new List<ColumnInfo>()).Any(c => string.Compare(c.Name, dst.Name, true) == 0))
					changes.Add("DROP COLUMN " + Q(dst.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
			foreach (ColumnInfo src in srcColumns ?? new List<ColumnInfo>())
			{
				ColumnInfo dst = (dstColumns ?? new List<ColumnInfo>()).FirstOrDefault(c => string.Compare(c.Name, src.Name, true) == 0);
				if (dst == null)
					changes.Add("ADD COLUMN " + def(src));
				else if (def(src) != def(dst))
					changes.Add("MODIFY COLUMN " + def(src));
			}
			// All changes go into one ALTER TABLE, one per tab-indented line; nothing is written
			// when there is none.
			if (changes.Count > 0)
				sb.AppendFormat("ALTER TABLE {0}\r\n\t{1};", name, string.Join(",\r\n\t", changes.ToArray())).AppendLine().AppendLine();
			// Descriptions are compared case-sensitively, with null as empty, and the new one is
			// written as a string literal with its quotes doubled.
			if (string.Compare(srcTable.Description ?? string.Empty, dstTable.Description ?? string.Empty, false) != 0)
				sb.AppendFormat("ALTER TABLE {0} COMMENT = '{1}';", name, SqlUtils.DoubleStringQuotes(srcTable.Description ?? string.Empty)).AppendLine().AppendLine();
		}

		public override void GetAlterViewScript(StringBuilder sb, DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition, bool isMaterialized, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// A view only in dst is dropped; a view only in src, or one whose text or name
			// changed, is created.
			if (srcView == null && dstView != null)
				sb.AppendFormat("DROP VIEW {0};", dstView.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
			else if (srcView != null && srcDefinition != null && (dstDefinition == null || srcDefinition.Definition != dstDefinition.Definition || srcView.Name != dstView.Name))
			{
				// After a rename, the old view is dropped and CREATE OR REPLACE makes the new
				// name; with the same name it replaces the view in place.
				if (dstView != null && srcView.Name != dstView.Name)
					sb.AppendFormat("DROP VIEW {0};", dstView.FormatName(showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
				sb.AppendLine(GetViewDDL(srcView, srcDefinition, null, null, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
			}
		}

		public override void GetAlterSPScript(StringBuilder sb, ProcedureInfo srcProcedure, ProcedureInfo dstProcedure, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// A procedure only in dst is dropped; one that is new or whose body or signature
			// differs is written again in full.
			if (srcProcedure == null && dstProcedure != null)
				sb.AppendLine(GetDropSPDDL(dstProcedure, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			else if (srcProcedure != null && (dstProcedure == null || srcProcedure.Body != dstProcedure.Body || srcProcedure.Signature != dstProcedure.Signature))
				sb.AppendLine(GetSPDDL(srcProcedure, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
		}

		public override void GetAlterScalarFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			// Functions also compare the result type, since RETURNS is part of their definition.
			if (srcInfo == null && dstInfo != null)
				sb.AppendLine(GetDropScalarFunctionDDL(dstInfo, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
			else if (srcInfo != null && (dstInfo == null || srcInfo.Body != dstInfo.Body || srcInfo.Signature != dstInfo.Signature || srcInfo.Result != dstInfo.Result))
				sb.AppendLine(GetScalarFunctionDDL(srcInfo, showSchema, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
		}

		// Objects MySQL does not have.
		public override void GetAlterExtTableScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, ExtTableInfo srcInfo, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, ExtTableInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		/// <summary>
		/// These leave sb unchanged, so such objects in a diff add nothing to the script.
		/// </summary>
		public override void GetAlterSequenceScript(StringBuilder sb, SequenceInfo srcSequence, SequenceInfo dstSequence, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterSynonymScript(StringBuilder sb, SynonymInfo srcSynonym, SynonymInfo dstSynonym, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterDictionariesScript(StringBuilder sb, DictionaryInfo srcDictionary, DictionaryInfo dstDictionary, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterAggregateScript(StringBuilder sb, AggregateInfo srcInfo, AggregateInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterWindowFunctionScript(StringBuilder sb, UDFInfo srcInfo, UDFInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }
		public override void GetAlterTableFunctionScript(StringBuilder sb, ProcedureInfo srcInfo, ProcedureInfo dstInfo, bool showSchema, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem) { }

		#endregion

		#region Forms (none for this engine)

		/// <summary>
		/// Each form factory returns null, so callers must check for null before showing a form.
		/// </summary>
		public override Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB) { return null; }
		public override Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB) { return null; }
		public override Form CreateQueryHistoryForm(string connectionString, bool showAll) { return null; }
		public override Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer) { return null; }
		public override Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew) { return null; }
		public override Form GetExplainQueryForm(string connectionString, string sql) { return null; }
		public override Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer) { return null; }
		public override Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer) { return null; }
		public override Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns) { return null; }
		public override Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns) { return null; }

		#endregion
	}
}
