/*
 * Builds PostgreSQL-specific results for a schema helper: histograms of a column's values, lists
 * of live sessions, cancelling or ending sessions, rename DDL, and bulk loading a table through
 * COPY. GetFrequencyDistribution first checks the column's min and max, then runs a binned or
 * per-value aggregate query and loads each row into a FrequencyDistributionDataSet before null
 * handling and percentages are applied. GetSessions adds filters to the UserSessionsSQL template,
 * and the rename methods all pass through GetRenameEntityDDL with a different object keyword.
 * ImportStream runs drop or truncate, create and COPY inside one explicit transaction on the
 * shared DataProvider connection, which Dispose later releases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Npgsql;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.PostgreSQL
{
	public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
	{
		#region class variables

		protected int? commandTimeout = null;

		#endregion

		/// <summary>
		/// The relkind codes from pg_class: "r" is an ordinary table, "v" a view and "S" a
		/// sequence. Both arrays have four entries in the same order as the node kinds listed next
		/// to them.
		/// </summary>
		public static readonly string[] AllDBEntityTypes = new[] { "r", "v", "S", "r" };
		public static readonly NodeKind[] AllDBEntityNodeKinds = new[] { NodeKind.Tables, NodeKind.Views, NodeKind.Sequence, NodeKind.ExternalTables };

		#region routines

		public PostgreSQLSchemaHelper()
		{
		}

		#endregion

		#region ISchemaHelper Members

		/// <summary>
		/// Returns one Frequencies row per bin (intervalCount &gt; 0) or per distinct value
		/// (intervalCount &lt;= 0), plus one Aggregates row holding the overall max, min and row
		/// count.
		/// </summary>
		public virtual DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
		{
			FrequencyDistributionDataSet results = new FrequencyDistributionDataSet();
			double max = double.MaxValue;
			double min = double.MinValue;
			ulong countAll = 0;
			ulong countNonNull = 0;
			string sql = string.Empty;
			List<string> orderBy = new List<string>();
			List<string> groupBy = new List<string>();
			// Rounding is skipped for integral types because their values are already whole. For
			// example, round = true on an integer column leaves needsRound false.
			bool needsRound = round && !DataTypesHelper.IsIntegralType(column.Type);
			string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer());

			if (intervalCount > 0)
			{
				// Bins are grouped and sorted in descending order by their start value. The start
				// value is rounded whenever round is requested.
				string xbin_val = string.Format("{0}xbin_val{1}", round ? "round(" : "", round ? ")" : "");
				groupBy.Add(xbin_val);
				orderBy.Add(xbin_val + " desc");
				// This expression becomes the column inside the subquery, so the per-bin count
				// distinct, min, max and avg use rounded values when needsRound is true.
				string max_value = string.Format("{0}{1}{2}", (needsRound ? "round(" : ""), columnName, (needsRound ? ")" : ""));
				sql = string.Format(@"
select min({1})::decimal, max({1})::decimal, count(1)
  from {0}", SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), columnName);
				// A quick probe for the column's range before binning.
				using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
				{
					if (reader.Read())
					{
						decimal minDecimal = DatabaseUtils.GetDecimal(reader, 0, 0);
						decimal maxDecimal = DatabaseUtils.GetDecimal(reader, 1, 0);
						// When min equals max, the bin width (max - min) / (intervalCount + 1)
						// would be zero, and the binned query would divide by it. A single row
						// holding the total count is returned instead.
						if (minDecimal == maxDecimal)
						{
							long count = DatabaseUtils.GetLong(reader, 2, 0);
							results.Frequencies.AddFrequenciesRow((double)minDecimal, count, 1, 1, (double)minDecimal, (double)maxDecimal, (double)minDecimal);
							return results;
						}
					}
				}
				// Bin width is (max - min) / (intervalCount + 1), and each value is floored to min
				// + k * width, with k above intervalCount capped to it. Example: min 0, max
				// 100, intervalCount 4 gives width 20, and 45 falls into bin 40.
				sql = string.Format(@"
select {2}, count(1), min(xbin_size), count(distinct {3}), min({3}), max({3}), avg({3})
  from   
  (
    select case when min_x + trunc(({3} - min_x) / xbin_size) * xbin_size  > min_x + {4} * xbin_size then min_x + {4} * xbin_size else min_x + trunc(({3} - min_x) / xbin_size) * xbin_size end as xbin_val,
           xbin_size,
           {5} as {3}
      from {1} t,
      (
        select min({3})::decimal as min_x,
               max({3})::decimal as max_x,
               (max({3})::decimal - min({3})::decimal) / ({4} + 1)::decimal as xbin_size
          from {1}
       ) stats
  ) det
group by {2}
order by {0}", string.Join(", ", orderBy.ToArray()), SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), string.Join(", ", groupBy.ToArray()),
				columnName, intervalCount, max_value);
			}
			else
			{
				// Without bins, each distinct value (rounded when needsRound) becomes its own row,
				// and the bin-size column is a constant 0.
				string single_column = string.Format("{0}{1}{2}",
					(needsRound ? "round(" : ""), SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer()), (needsRound ? ")" : ""));
				groupBy.Add(single_column);
				orderBy.Add(single_column + " desc");
				sql = string.Format(@"
select {2}, count(1), 0, count(distinct {2}), min({2}), max({2}), avg({2})
  from {1}
 group by {2}
 order by {0}", string.Join(", ", orderBy.ToArray()), SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), string.Join(", ", groupBy.ToArray()));
			}

			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				// ii marks whether a non-null value has been seen. min takes the first non-null
				// value read and max takes the last one read, in the query's descending order.
				int ii = 0;
				double val = max;
				double xbin_size = 0;
				results.Frequencies.BeginLoadData();
				FrequencyDistributionDataSet.FrequenciesRow row = null;
				while (reader.Read())
				{
					row = results.Frequencies.NewFrequenciesRow();
					// Columns 1 and 3 are read with Convert rather than DatabaseUtils helpers, so
					// a row must always carry a count and a distinct count.
					long count = Convert.ToInt64(reader.GetValue(1));
					row.Count = count;
					// countAll includes the null row's count. countNonNull, further down, leaves
					// it out.
					countAll += (ulong)count;
					ulong countDistinct = Convert.ToUInt64(reader.GetValue(3));
					row.CountDistinct = countDistinct;
					row.Min = DatabaseUtils.GetDouble(reader, 4, 0);
					row.Max = DatabaseUtils.GetDouble(reader, 5, 0);
					row.Average = DatabaseUtils.GetDouble(reader, 6, 0);
					if (!reader.IsDBNull(0))
					{
						val = Convert.ToDouble(reader.GetValue(0));
						row.Value = val;
						if (ii == 0)
						{
							min = val;
							ii++;
						}
						max = val;
						// The bin width is taken once from the first non-null row. In the
						// per-value query this column is 0, so the width stays 0 and is worked out
						// after the loop.
						if (xbin_size == 0)
							xbin_size = DatabaseUtils.GetDouble(reader, 2, 0);
						countNonNull += (ulong)count;
					}
					else
						row.CountDistinct = 1;

					results.Frequencies.AddFrequenciesRow(row);
				}
				results.Frequencies.EndLoadData();
				if (results.Frequencies.Count > 0)
				{
					// When there is no width from SQL, the spread is divided by the row count.
					// Example: rows read as 10, 5, 1 give min 10, max 1 and a width of (10 - 1) /
					// 3 = 3.
					if (xbin_size == 0)
						xbin_size = (min - max) / results.Frequencies.Count;
					// Null handling can change countAll, max and min through the ref parameters,
					// so the Aggregates row and the percentages after it use the adjusted totals.
					results.ProcessNullRow(nullHandling, nullValue, needsRound, xbin_size, countNonNull, ref countAll, ref max, ref min);
				}
				results.Aggregates.AddAggregatesRow(max, min, countAll);

				// Percentages are computed against countAll after null processing.
				results.UpdatePercentOfPopulation(countAll);

				// Marks the loaded rows as unchanged, so the caller receives a data set with no
				// pending edits.
				results.AcceptChanges();
			}

			return results;
		}

		/// <summary>
		/// pg_backend_pid returns the server process ID serving the given provider's connection.
		/// KillSession accepts this value.
		/// </summary>
		public virtual long GetSessionID(BaseDataProvider provider)
		{
			return Convert.ToInt64(provider.ExecuteScalar("select pg_backend_pid()", CommandType.Text));
		}

		/// <summary>
		/// IDs of zero or below are ignored. beNice uses pg_cancel_backend, which stops the current
		/// query and keeps the session open. Otherwise pg_terminate_backend ends the whole backend
		/// process.
		/// </summary>
		public virtual void KillSession(long sessionID, bool beNice)
		{
			if (sessionID > 0)
			{
				if (beNice)
					DataProvider.ExecuteNonQuery(string.Format("select pg_cancel_backend({0})", sessionID));
				else
					DataProvider.ExecuteNonQuery(string.Format("select pg_terminate_backend({0})", sessionID));
			}
		}


		/// <summary>
		/// Does nothing here. GetSessions reports an empty plan-ID column name to match.
		/// </summary>
		public virtual void DownloadAndShowPlan(long planID)
		{
		}

		/// <summary>
		/// {0} receives the WHERE clause built by GetSessions. The quoted aliases must stay the
		/// same as the column names GetSessions returns through its out parameters. An
		/// '&lt;IDLE&gt;' query text is shown as an empty Command.
		/// </summary>
		protected virtual string UserSessionsSQL
		{
			get
			{
				return @"
select a.pid as ""Session ID"",
       a.datname as ""Database"",
       a.usename as ""Login"", 
       a.client_addr as ""Host"", 
       case when a.waiting then 'Waiting' else '' end as ""Status"",
       case when a.query = '<IDLE>' then '' else a.query end as ""Command"",
       a.query_start as ""Query Start"", 
       a.backend_start as ""Session Start""
  from pg_catalog.pg_stat_activity a
 {0}";
			}
		}

		/// <summary>
		/// Each non-empty filter adds one condition. The first condition opens with "where" and
		/// later ones join with "and". Text values have their quotes doubled before being placed
		/// between single quotes.
		/// </summary>
		public virtual DataSet GetSessions(string db, string user, string clientAddress, string status,
			out string sessionIDColumnName, out string dbColumnName, out string userColumnName,
			out string clientAddressColumnName, out string statusColumnName,
			out string sqlColumnName, out string planIDColumnName)
		{
			DataSet ds = new DataSet();
			StringBuilder predicate = new StringBuilder();
			sessionIDColumnName = "Session ID";
			dbColumnName = "Database";
			userColumnName = "Login";
			clientAddressColumnName = "Host";
			statusColumnName = "Status";
			sqlColumnName = "Command";
			// No plan column exists in the session query, so the plan-ID name is empty.
			planIDColumnName = string.Empty;
			if (!string.IsNullOrEmpty(db))
			{
				predicate.AppendFormat(" where a.datname = '{0}'", SqlUtils.DoubleStringQuotes(db));
				predicate.AppendLine();
			}
			if (!string.IsNullOrEmpty(user))
			{
				predicate.Append(predicate.Length == 0 ? " where" : " and");
				predicate.AppendFormat(" a.usename = '{0}'", SqlUtils.DoubleStringQuotes(user));
				predicate.AppendLine();
			}
			if (!string.IsNullOrEmpty(clientAddress))
			{
				predicate.Append(predicate.Length == 0 ? " where" : " and");
				predicate.AppendFormat(" a.client_addr = '{0}'", SqlUtils.DoubleStringQuotes(clientAddress));
				predicate.AppendLine();
			}
			// Any non-empty status value filters the list down to waiting sessions.
			if (!string.IsNullOrEmpty(status))
			{
				predicate.Append(predicate.Length == 0 ? " where" : " and");
				predicate.AppendFormat(" {0} a.waiting", status.Length > 0 ? "" : "not");
				predicate.AppendLine();
			}

			string sql = string.Format(UserSessionsSQL, predicate.ToString());
			DataProvider.FillDataset(sql, CommandType.Text, ds, -1);

			return ds;
		}

		/// <summary>
		/// Returns information about partitioned/split table columns
		/// </summary>
		/// <param name="objectID">Object (table) whose columns are requested</param>
		/// <returns></returns>
		protected virtual Dictionary<long, Dictionary<short, string>> GetPartitionedTablesColumns(long objectID)
		{
			// Returns an empty map here, so callers see no partitioned columns.
			return new Dictionary<long, Dictionary<short, string>>();
		}

		/// <summary>
		/// Returns extended information about table partitions
		/// </summary>		
		/// <param name="version">MPP Server version</param>
		/// <returns></returns>
		public virtual Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
		{
			// Returns null here. GetTablePartitionsSingleTable treats null the same as a missing
			// table.
			return null;
		}

		/// <summary>
		/// Get extended information about one table partitions
		/// </summary>
		/// <param name="tableID">Table for which partitions will be loaded</param>
		/// <param name="version"></param>
		/// <returns></returns>
		public virtual PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
		{
			// Returns null when there is no partition map or the table has no entry in it.
			// Otherwise it returns that table's entry.
			var tables = GetTablePartitions(tableID, version);
			if (tables == null || !tables.ContainsKey(tableID))
				return null;

			return tables[tableID];
		}


		/// <summary>
		/// The field is cleared before the provider is disposed, so a second Dispose call finds
		/// null and does nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (provider != null)
			{
				var disp = (IDisposable)provider;
				this.provider = null;
				disp.Dispose();
			}
		}




		/// <summary>
		/// Static, so every instance shares one CodeSnippets. It is built from the embedded default
		/// resource the first time the property is read.
		/// </summary>
		protected static CodeSnippets codeSnippets = null;
		public virtual CodeSnippets CodeSnippets
        {
			get
			{
				if (codeSnippets == null)
					codeSnippets = new CodeSnippets(Properties.Resources.DefaultCodeSnippets);

				return codeSnippets;
			}
		}


		/// <summary>
		/// Offers no wizard here. It returns false with empty name and SQL and a null form.
		/// </summary>
		public virtual bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			name = string.Empty;
			sql = string.Empty;
			editForm = null;
			return false;
		}

		bool? isPostgreSQL = null;

		/// <summary>
		/// Emits up to three statements in this order: rename, then owner, then schema. The owner
		/// and schema statements name the object by newName because the rename runs first. Each
		/// comparison ignores case unless the system is case-sensitive. For example, if only the
		/// name changes from a to b, the output holds just the RENAME TO statement, and identical
		/// inputs give an empty string.
		/// </summary>
		protected virtual string GetRenameEntityDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName,
			string arguments, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem, string objectType)
		{
			StringBuilder sb = new StringBuilder();
			// arguments follows the object name, so functions and aggregates can be named with
			// their signature.
			if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0)
				sb.AppendFormat("ALTER {0} {1}{3} RENAME TO {2};", objectType,
					SqlUtils.GetQualifiedName(scriptOwner ? oldSchema : string.Empty, oldName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					SqlUtils.GetQuotedIdentifier(newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), arguments).AppendLine().AppendLine();
			if (string.Compare(oldOwner, newOwner, !isCaseSensitiveSystem) != 0)
				sb.AppendFormat("ALTER {0} {1}{3} OWNER TO {2};", objectType,
					SqlUtils.GetQualifiedName(scriptOwner ? oldSchema : string.Empty, newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					newOwner, arguments).AppendLine().AppendLine();
			// SET SCHEMA comes last, so the earlier statements can still qualify the object with
			// oldSchema.
			if (string.Compare(oldSchema, newSchema, !isCaseSensitiveSystem) != 0)
				sb.AppendFormat("ALTER {0} {1}{3} SET SCHEMA {2};", objectType,
					SqlUtils.GetQualifiedName(scriptOwner ? oldSchema : string.Empty, newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
					newSchema, arguments).AppendLine().AppendLine();
			return sb.ToString();
		}

		public virtual string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "TABLE");
		}

		public virtual string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "VIEW");
		}

		/// <summary>
		/// Materialized views, procedures, scalar and table functions, and synonyms have no rename
		/// script here. Each of these returns an empty string.
		/// </summary>
		public virtual string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public virtual string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public virtual string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public virtual string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		public virtual string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "FUNCTION");
		}

		public virtual string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "AGGREGATE");
		}

		/// <summary>
		/// Window functions are altered with the FUNCTION keyword, the same as other user-defined
		/// functions.
		/// </summary>
		public virtual string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName, string arguments, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "FUNCTION");
		}

		public virtual string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "EXTERNAL TABLE");
		}

		public virtual string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return GetRenameEntityDDL(oldOwner, oldSchema, oldName, newOwner, newSchema, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, "SEQUENCE");
		}

		public virtual string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns true only when a handler is attached, does not set Cancel and does not throw. A
		/// thrown exception is logged and treated as a cancel.
		/// </summary>
		protected virtual bool GetNewPassword(out string newPassword)
		{
			bool result = false;
			newPassword = string.Empty;
			if (NewPasswordNeeded != null)
			{
				NewPasswordNeededEventArgs e = new NewPasswordNeededEventArgs(ConnectionString);
				try
				{
					NewPasswordNeeded(this, e);
					result = !e.Cancel;
					if (result)
						newPassword = e.NewPassword;
				}
				catch (Exception ex) { Log.error(ex); result = false; }
			}
			return result;
		}

		/// <summary>
		/// Handlers receive the caller's StringBuilder itself, for the given object and generation
		/// stage.
		/// </summary>
		protected void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
		{
			if (ScriptCreated != null)
			{
				EntityScriptCreatedEventArgs e = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
				ScriptCreated(this, e);
			}
		}
		
		/// <summary>
		/// Does nothing here, so the SQL is left unchanged.
		/// </summary>
		public virtual void PreProcessSQL(ref string sql)
		{
		}

		public virtual void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable, List<ColumnInfo> columns, Dictionary<string, string> columnMapping, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, char fieldDelimiter, string nullValue, DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress)
		{
			Log.enter("PostgreSQLSchemaHelper.ImportStream(stream: `{0}`, table: {1}, create: {2}, drop: {3}, truncate: {4}, delim: `{5}`, null: `{6}`)",
				streamName, table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()), createTable, dropTable, truncateTable, fieldDelimiter, nullValue);
			try
			{
				// The byte encoding of the streamed lines follows the current database's encoding.
				// UTF-8 is used when the query returns nothing.
				System.Text.Encoding serverEncoding = Encoding.UTF8;
				object encodingObj = DataProvider.ExecuteScalar(@"
select pg_encoding_to_char(d.encoding)
  from pg_catalog.pg_database d
 where d.datname = current_database()", CommandType.Text);
				string encoding = StringUtils.Coalesce(encodingObj, string.Empty).ToString();
				if (!string.IsNullOrEmpty(encoding))
					serverEncoding = CharsetSupport.CreateServerEncoding(encoding);
				Log.trace("Starting a transaction");
				// An explicit transaction lets the drop or truncate, the create and the COPY roll
				// back together.
				DataProvider.ExecuteNonQuery("BEGIN");
				try
				{
					string tableName = table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());
					// dropTable takes precedence, so truncateTable is ignored when both are set.
					if (dropTable)
					{
						Log.trace("Dropping the target table");
						DataProvider.ExecuteNonQuery(string.Format("DROP TABLE {0};", tableName));
					}
					else if (truncateTable)
					{
						Log.trace("Truncating the target table");
						DataProvider.ExecuteNonQuery(string.Format("TRUNCATE TABLE {0};", tableName));
					}
					// The table is created after any drop, so drop followed by create rebuilds the
					// table.
					if (createTable)
					{
						string ddl = GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks, triggers, true, false, false, IsLowerCaseServer(), IsCaseSensitiveServer());
						DataProvider.ExecuteNonQuery(ddl);
					}
					StringBuilder sb = new StringBuilder();
					sb.AppendFormat("COPY {0} (", tableName);
					IEnumerable<string> copyColumns = null;
					// Columns follow AttNumber order, so streamed fields must arrive in that
					// order. With a mapping, each source column name is looked up by dictionary
					// indexer, and a name not in the mapping throws KeyNotFoundException.
					if (columnMapping != null)
						copyColumns = columns.OrderBy(c => c.AttNumber).Select(c => columnMapping[c.Name]);
					else
						copyColumns = columns.OrderBy(c => c.AttNumber).Select(c => c.Name);
					SqlUtils.JoinColumnsForSQL(sb, copyColumns.ToArray(), true, IsLowerCaseServer(), IsCaseSensitiveServer());
					sb.AppendFormat(@")
FROM STDIN
WITH
	DELIMITER '{0}'
	CSV", fieldDelimiter).AppendLine();
					string sql = sb.ToString();
					using (IDbCommand cmd = DataProvider.CreateCommand(sql))
					{
						cmd.CommandTimeout = CommandTimeout;
						// The COPY runs on the provider's own connection, inside the transaction
						// opened above.
						NpgsqlCopyIn cin = new NpgsqlCopyIn((NpgsqlCommand)cmd, (NpgsqlConnection)this.DataProvider.Connection);
						cin.Start();
						byte[] eol = serverEncoding.GetBytes("\n");
						try
						{
							Log.trace("Invoking a callback to initiate data streaming");
							// The callback is handed a line writer. Each line is encoded in the
							// server encoding and written followed by a single newline byte
							// sequence.
							onStreamRequired(this, new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\n", '\\', false, true, false,
								(sender, e) =>
								{
									byte[] buffer = serverEncoding.GetBytes(e.Line);
									cin.CopyStream.Write(buffer, 0, buffer.Length);
									cin.CopyStream.Write(eol, 0, eol.Length);
								}, null));
							// End completes the COPY. On failure, End is still attempted so the
							// connection leaves copy mode before the exception moves on to the
							// rollback below.
							cin.End();
						}
						catch (Exception ex)
						{
							try
							{
								cin.End();
							}
							catch (Exception e)
							{
								Log.error("Failed to revive from copy: {0} upon failure: {1}", e.Message, ex.Message);
							}
							throw;
						}
					}
					Log.trace("Committing the transaction");
					DataProvider.ExecuteNonQuery("COMMIT");
				}
				catch (Exception ex)
				{
					// A thread abort is reset so the rollback can run, and the abort is then
					// swallowed instead of rethrown. Any other exception is rethrown after the
					// rollback.
					if (ex is System.Threading.ThreadAbortException)
						System.Threading.Thread.ResetAbort();
					Log.error(ex);
					Log.trace("Rolling the transaction back");
					try { DataProvider.ExecuteNonQuery("ROLLBACK"); }
					catch (Exception e) { Log.error(e); }
					if (!(ex is System.Threading.ThreadAbortException))
						throw;
				}
			}
			finally
			{
				Log.leave("PostgreSQLSchemaHelper.ImportStream()");
			}
		}

		/// <summary>
		/// Bit flags that can be combined. For example, Row | Before | Insert is 1 + 2 + 4 = 7.
		/// </summary>
		[Flags]
		protected enum TriggerFlags : byte
		{
			None = 0,
			Row = 1 << 0,
			Before = 1 << 1,
			Insert = 1 << 2,
			Delete = 1 << 3,
			Update = 1 << 4,
			Truncate = 1 << 5
		}

		#endregion
	}
}
