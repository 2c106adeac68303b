/*
 * Serves the server-side part of a schema helper for Teradata. It builds IDENTITY clauses for
 * autoincrement columns and computes column histograms by running SQL on the shared DataProvider.
 * It also lists sessions from DBC.SessionTbl, aborts them through SYSLIB.ABORTSESSIONS, and opens
 * the table-size, explain and disk-usage forms. The static fields, including the lazily loaded
 * code snippet set, are shared by every instance. NewPasswordNeeded and ScriptCreated are raised
 * through GetNewPassword and OnScriptCreated, and only when a handler is attached. Dispose
 * releases the provider field once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using System.Windows.Forms;

namespace Nordemex.MPP.Teradata
{
	public partial class TeradataSchemaHelper : ISchemaHelper
	{
		/// <summary>
		/// Shared by all instances. It stays null until the CodeSnippets property is first read,
		/// and from then on it holds the cached set.
		/// </summary>
		protected static CodeSnippets codeSnippets = null;
		private static Dictionary<string, string> objectKindDescriptions = new Dictionary<string, string>();
		private static Dictionary<string, NodeKind> objectKinds = new Dictionary<string, NodeKind>();
		private static Dictionary<string, string> indexTypes = new Dictionary<string, string>();

		#region stuff

		/// <summary>
		/// Text is created in the constructor, so it is never null. Its setter is private, so
		/// callers append to the builder but cannot replace it.
		/// </summary>
		private class ObjectTextRecord
		{
			public string TextType { get; set; }

			public StringBuilder Text { get; private set; }

			public ObjectTextRecord()
			{
				Text = new StringBuilder();
			}
		}

		/// <summary>
		/// Pairs a list of objects with a list of type names. Both lists start empty, so callers
		/// can add to them without null checks.
		/// </summary>
		private class DBObjectResult
		{
			internal List<DBObjectInfo> objects = new List<DBObjectInfo>();
			internal List<string> objectTypes = new List<string>();
		}

		/// <summary>
		/// A value of -1 in any position field means the column does not take part in that key.
		/// Other values give the column's ordinal within the key.
		/// </summary>
		private class KeyColumnsInfo
		{
			public short columnPosition = -1;
			public short distribOnPosition = -1;
			public short pkPosition = -1;
			public short firstUkPosition = -1;
		}

		/// <summary>
		/// Keyed by table ID. Each entry lists the key membership of that table's columns.
		/// </summary>
		private class KeyColumnsList : Dictionary<long, List<KeyColumnsInfo>>
		{
			/// <summary>
			/// Picks exactly one source of columns: distribution positions if any exist, else
			/// primary key positions, else first unique key positions. It returns a map from column
			/// position to position within the chosen key, ordered by that key position. An unknown
			/// table, or one with no key data, yields an empty map. Example: with no distribution
			/// columns, and columns 3 and 1 having pkPosition 1 and 2, the result is {3:1, 1:2}.
			/// </summary>
			public Dictionary<short, short> GetDistribColumns(long tableID)
			{
				Dictionary<short, short> columns = new Dictionary<short, short>();
				List<KeyColumnsInfo> selectedColumns = null;
				if (TryGetValue(tableID, out selectedColumns))
				{
					var distrib = selectedColumns.Where(column => column.distribOnPosition > -1).OrderBy(column => column.distribOnPosition);

					if (distrib.Count() > 0)
					{
						foreach (KeyColumnsInfo c in distrib)
						{
							// If the same columnPosition appears twice, the later entry overwrites
							// the earlier one.
							columns[c.columnPosition] = c.distribOnPosition;
						}
					}
					else
					{
						var pk = selectedColumns.Where(column => column.pkPosition > -1).OrderBy(column => column.pkPosition);
						if (pk.Count() > 0)
						{
							foreach (KeyColumnsInfo c in pk)
							{
								columns[c.columnPosition] = c.pkPosition;
							}
						}
						else
						{
							var uk = selectedColumns.Where(column => column.firstUkPosition > -1).OrderBy(column => column.firstUkPosition);
							if (uk.Count() > 0)
							{
								foreach (KeyColumnsInfo c in uk)
								{
									columns[c.columnPosition] = c.firstUkPosition;
								}
							}
						}
					}
				}
				return columns;
			}
		}

		private class IndexOrderByColumns
		{
			public long indexID;
			public List<string> columnNames = new List<string>();
		}

		private class IndexParentTables
		{
			public long tableID;
			public long indexID;
			public long parentTableID;
		}

		#endregion

		public TeradataSchemaHelper()
		{
		}

		#region ISchemaHelper members

		/// <summary>
		/// Returns an empty string for a column that is not autoincrement. Otherwise it returns "
		/// IDENTITY ", followed by a parenthesised option list that holds only the options
		/// differing from their defaults. Example: with seed 5, step 1, bounds at the type limits
		/// and no cycle, the list holds only START WITH 5. With every value at its default, no
		/// parentheses are written.
		/// </summary>
		public string GetAutoincrementSpecification(ColumnInfo column)
		{
			StringBuilder specification = new StringBuilder();
			if (column.IsAutoIncrement)
			{
				long minValue = DataTypesHelper.GetMinValueForDataType(column.Type);
				long maxValue = DataTypesHelper.GetMaxValueForDataType(column.Type);

				specification.Append(" IDENTITY ");
				// Becomes true after the first option is written, so "(" is emitted only once, in
				// front of that first option.
				bool started = false;
				if (column.AutoIncrementSeed != 1)
				{
					specification.AppendFormat("{0}START WITH {1} ", started ? string.Empty : "(", column.AutoIncrementSeed);
					started = true;
				}
				if (column.AutoIncrementStep != 1)
				{
					specification.AppendFormat("{0}INCREMENT BY {1} ", started ? string.Empty : "(", column.AutoIncrementStep);
					started = true;
				}
				// A bound within 1 of the type's limit counts as the default and is left out.
				// Example: with a type minimum of 0, a column minimum of 1 is omitted, while a
				// column minimum of 2 is written.
				if (Math.Abs(column.AutoIncrementMinValue - minValue) > 1)
				{
					specification.AppendFormat("{0}MINVALUE {1} ", started ? string.Empty : "(", column.AutoIncrementMinValue);
					started = true;
				}
				if (Math.Abs(column.AutoIncrementMaxValue - maxValue) > 1)
				{
					specification.AppendFormat("{0}MAXVALUE {1} ", started ? string.Empty : "(", column.AutoIncrementMaxValue);
					started = true;
				}
				if (column.autoIncrementCycle)
				{
					specification.AppendFormat("{0}CYCLE ", started ? string.Empty : "(");
					started = true;
				}
				// The list is closed only when at least one option opened it.
				if (started)
				{
					specification.TrimEnd().Append(")");
				}
			}
			return specification.ToString();
		}

		private int? commandTimeout = null;

		/// <summary>
		/// Returns true with the handler's password when a handler is attached and leaves Cancel
		/// unset. It returns false with an empty password when there is no handler, when the
		/// handler cancels, or when the handler throws; a thrown exception is logged. Despite its
		/// name, the local cancel holds the "proceed" result.
		/// </summary>
		protected virtual bool GetNewPassword(out string newPassword)
		{
			bool cancel = false;
			newPassword = string.Empty;
			if (NewPasswordNeeded != null)
			{
				NewPasswordNeededEventArgs e = new NewPasswordNeededEventArgs(ConnectionString);
				try
				{
					NewPasswordNeeded(this, e);

					cancel = !e.Cancel;
					if (cancel)
					{
						newPassword = e.NewPassword;
					}
				}
				catch (Exception exc)
				{
					Log.error(exc);
					cancel = false;
				}
			}
			return cancel;
		}

		public Dictionary<string, decimal> GetTablesRowCount()
		{
			throw new NotImplementedException();
		}

		public List<DataTypeInfo> GetDataTypes()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Fixed answers. GetFrequencyDistribution passes them to the identifier quoting helpers.
		/// </summary>
		public bool IsLowerCaseServer() { return true; }

		public bool IsCaseSensitiveServer() { return false; }

		public ServerFeatures GetDBSystemObjectTypes(string dbName)
		{
			ServerFeatures result = ServerFeatures.None;

			DatabaseUtils.IsSystemDB(dbName, this);
			return result;
		}

		/// <summary>
		/// A table ID of 0 opens the all-tables view. The delegate must be a ChartTableInfoDelegate
		/// or null, because any other type makes the cast throw InvalidCastException.
		/// </summary>
		public Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			return new frmTablesSize(connectionString, 0, version, isLowerCaseServer, isCaseSensitiveServer, (UI.Charting.ctlTreeChart.ChartTableInfoDelegate)gotoTableDelegate, selectedDB);
		}

		/// <summary>
		/// Same form as CreateTableSizesForm, but scoped to the given table ID.
		/// </summary>
		public Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
		{
			return new frmTablesSize(connectionString, tableID, version, isLowerCaseServer, isCaseSensitiveServer, (UI.Charting.ctlTreeChart.ChartTableInfoDelegate)gotoTableDelegate, selectedDB);
		}

		public Form CreateQueryHistoryForm(string connectionString, bool showAll)
		{
			throw new NotImplementedException();
		}

		public Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException();
		}

		public string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException();
		}

		public string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException();
		}

		public Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
		{
			throw new NotImplementedException();
		}

		public Form GetExplainQueryForm(string connectionString, string sql)
		{
			return new frmExplainQuery(connectionString, sql);
		}

		public Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			return new frmDiskUsage(connectionString, isLowerCaseServer, isCaseSensitiveServer);
		}

		public Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException();
		}

		public Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			throw new NotImplementedException();
		}

		public Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Returns one Frequencies row per bucket, or per distinct value when intervalCount is not
		/// positive. Each row carries the count, the distinct count, and the min, max and average
		/// of the values it covers. Rows arrive ordered by value descending, so the reading loop
		/// sees the largest value first and the smallest last. An Aggregates row holding min, max
		/// and total count follows.
		/// </summary>
		public DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
		{
			FrequencyDistributionDataSet specification = new FrequencyDistributionDataSet();
			
			double min = double.MaxValue;
			double max = double.MinValue;
			ulong totalCount = 0;
			ulong aggrCount = 0;

			string sql = string.Empty;
			List<string> ordby = new List<string>();
			List<string> group = new List<string>();

			// Rounding of column values applies only to non-integral types.
			bool applyRound = round && !DataTypesHelper.IsIntegralType(column.Type);

			string colName = SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer());
			
			if (intervalCount > 0)
			{
				string s;

				s = string.Format("{0}xbin_val{1}", round ? "round(" : string.Empty, round ? ")" : string.Empty);
				group.Add(s);
				ordby.Add(s + " desc");

				// The column expression fed into the bucket query, wrapped in round() when
				// rounding applies.
				string val = string.Format("{0}{1}{2}", applyRound ? "round(" : string.Empty, colName, applyRound ? ")" : string.Empty);

				// The histogram folds rows into intervalCount + 1 buckets of width (max - min) /
				// (intervalCount + 1), each row being mapped to the lower bound of its bucket.
				// Bucket starts above the last bucket start (min + intervalCount widths) are
				// clamped to it, and a zero width maps every non-null value to min. Example: min 0,
				// max 100, intervalCount 4 gives a width of 20 and values 0..19 map to 0. Column 2
				// returns the width so the reader can reuse it.
				s = string.Format(@"
select {2}, count(1), min(xbin_size), count(distinct {3}), min({3}), max({3}), avg({3})
  from   
  (
    select case when xbin_size = 0 and {3} is not null then min_x when min_x + cast((({3} - min_x) / nullif(xbin_size, 0)) as bigint) * xbin_size > min_x + {4} * xbin_size then min_x + {4} * xbin_size else min_x + cast((({3} - min_x) / nullif(xbin_size, 0)) as bigint) * xbin_size end as xbin_val,
           xbin_size,
           {5} as {3}
      from {1} t,
      (
        select cast(min({3}) as decimal) as min_x,
               cast(max({3}) as decimal) as max_x,
               (cast(max({3}) as decimal) - cast(min({3}) as decimal)) / cast({4} + 1 as decimal) as xbin_size
          from {1}
       ) stats
  ) det
group by {2}
order by {0}", string.Join(", ", ordby.ToArray()), SqlUtils.GetQualifiedName(string.Empty, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), string.Join(", ", group.ToArray()), colName, intervalCount, val);

				sql = s;
			}
			else
			{
				// The distinct-value path returns 0 as the width column, so binSize is later
				// derived on the client side.
				string s = string.Format("{0}" + colName + "{1}", applyRound ? "round(" : string.Empty, applyRound ? ")" : string.Empty);
				group.Add(s);
				ordby.Add(s + " desc");

				sql = string.Format(@"
select {2}, count(1), 0, count(distinct {2}), min({2}), max({2}), avg({2})
  from {1}
 group by {2}
 order by {0}", string.Join(", ", ordby.ToArray()), SqlUtils.GetQualifiedName(string.Empty, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), string.Join(", ", group.ToArray()));
			}

			using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
			{
				// Counts the non-null rows seen, stopping at one. Because rows come in descending
				// order, the first non-null value sets max, and each later one overwrites min
				// until the smallest remains.
				int cntFilled = 0;
				double val = min;
				double binSize = 0;
				specification.Frequencies.BeginLoadData();
				FrequencyDistributionDataSet.FrequenciesRow row = null;
				while (reader.Read())
				{
					row = specification.Frequencies.NewFrequenciesRow();

					long cnt = Convert.ToInt64(reader.GetValue(1));
					row.Count = cnt;
					totalCount += (ulong)cnt;

					ulong cntDistinct = Convert.ToUInt64(reader.GetValue(3));
					row.CountDistinct = cntDistinct;

					row.Min = DatabaseUtils.GetDouble(reader, 4, 0);
					row.Max = DatabaseUtils.GetDouble(reader, 5, 0);
					row.Average = DatabaseUtils.GetDouble(reader, 6, 0);

					// A NULL value row adds to totalCount but not to aggrCount. It gets no Value,
					// and its CountDistinct is forced to 1.
					if (!reader.IsDBNull(0))
					{
						val = Convert.ToDouble(reader.GetValue(0));
						row.Value = val;

						if (cntFilled == 0)
						{
							max = val;
							cntFilled++;
						}

						min = val;

						// Every bucket row carries the same width, so the first nonzero width is
						// kept. In the distinct-value path it stays 0.
						if (binSize == 0)
						{
							binSize = DatabaseUtils.GetDouble(reader, 2, 0);
						}

						aggrCount += (ulong)cnt;
					}
					else
					{
						row.CountDistinct = 1;
					}

					specification.Frequencies.AddFrequenciesRow(row);
				}
				specification.Frequencies.EndLoadData();

				if (specification.Frequencies.Count > 0)
				{
					// Fallback width, computed as the spread divided by the row count, which
					// includes any null row. Example: max 100, min 0 and 5 rows give 20.
					if (binSize == 0)
					{
						binSize = ((max - min) / specification.Frequencies.Count);
					}
					// totalCount, min and max are passed by ref, so the Aggregates row written
					// next holds whatever values ProcessNullRow leaves in them.
					specification.ProcessNullRow(nullHandling, nullValue, applyRound, binSize, aggrCount, ref totalCount, ref min, ref max);
				}
				// With no rows at all, this records min as double.MaxValue, max as double.MinValue
				// and a total of 0.
				specification.Aggregates.AddAggregatesRow(min, max, totalCount);

				// Runs after the totals are final, so each row's percentage uses the same
				// population, nulls included.
				specification.UpdatePercentOfPopulation(totalCount);

				// Marks every loaded row as unchanged, so the returned set carries no pending
				// changes.
				specification.AcceptChanges();
			}

			return specification;
		}

		/// <summary>
		/// Parses the embedded default snippets on the first read and returns the same cached
		/// instance on every later read, for all helpers.
		/// </summary>
		public CodeSnippets CodeSnippets
		{
			get
			{
				if (codeSnippets == null)
				{
					codeSnippets = new CodeSnippets(Properties.Resources.DefaultCodeSnippets);
				}
				return codeSnippets;
			}
		}

		public bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Queries the provider passed in rather than this helper's DataProvider, so it reports the
		/// session of that caller's connection.
		/// </summary>
		public long GetSessionID(BaseDataProvider provider)
		{
			return Convert.ToInt64(provider.ExecuteScalar("select session", CommandType.Text));
		}

		/// <summary>
		/// The session ID is formatted into the call as a number, and beNice becomes 'Y' or 'N' in
		/// the last argument. The other arguments are fixed.
		/// </summary>
		public void KillSession(long sessionID, bool beNice)
		{
			DataProvider.ExecuteNonQuery(string.Format("SELECT SYSLIB.ABORTSESSIONS(-1, NULL, {0}, 'Y', '{1}')", sessionID, beNice ? "Y" : "N"), CommandType.Text);
		}

		/// <summary>
		/// The out names match the column aliases in the query below. Status, SQL and plan ID names
		/// come back empty because the query returns no such columns.
		/// </summary>
		public System.Data.DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName, out string dbColumnName, out string userColumnName, out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName, out string planIDColumnName)
		{
			DataSet ds = new DataSet();
			StringBuilder sbWhere = new StringBuilder();
			sessionIDColumnName = "Session ID";
			dbColumnName = "Database";
			userColumnName = "User";
			clientAddressColumnName = "Host";
			statusColumnName = string.Empty;
			sqlColumnName = string.Empty;
			planIDColumnName = string.Empty;

			// The first filter present opens the WHERE clause and later ones use AND, decided by
			// whether the builder is still empty. Each value has its quotes doubled before being
			// placed inside a string literal.
			if (!string.IsNullOrEmpty(db))
			{
				sbWhere.AppendFormat(" where s.CurrentDatabase = '{0}'", SqlUtils.DoubleStringQuotes(db)).AppendLine();
			}
			if (!string.IsNullOrEmpty(user))
			{
				sbWhere.Append(sbWhere.Length == 0 ? " where" : " and");
				sbWhere.AppendFormat(" s.UserName = '{0}'", SqlUtils.DoubleStringQuotes(user)).AppendLine();
			}
			if (!string.IsNullOrEmpty(clientAddress))
			{
				sbWhere.Append(sbWhere.Length == 0 ? " where" : " and");
				sbWhere.AppendFormat(" s.ClientIpAddress = '{0}'", SqlUtils.DoubleStringQuotes(clientAddress)).AppendLine();
			}

			string sql = string.Format(@"
select s.SessionNo as ""Session ID"",
       s.CurrentDatabase as ""Database"",
       s.UserName as ""User"",
       s.AccountName as ""Account"",
       s.LogonDate as ""Logon Date"",
       s.LogonTime as ""Logon Time"",
       s.ClientIpAddress as ""Host"",
       s.LogonSource as ""Logon Source"",
       s.CurrentRole as ""Current Role"",
       s.ClientProgramName as ""User Client"",
       s.Partition,
       s.HostNo as ""Host No""
  from DBC.SessionTbl s
 {0}", sbWhere.ToString());

			DataProvider.FillDataset(sql, CommandType.Text, ds, -1);
			return ds;
		}

		public void DownloadAndShowPlan(long planID)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Raised only when there are subscribers. The same StringBuilder is handed to them, so
		/// handlers see the script built so far and can append to it.
		/// </summary>
		protected void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
		{
			if (ScriptCreated != null)
			{
				EntityScriptCreatedEventArgs e = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
				ScriptCreated(this, e);
			}
		}

		public void PreProcessSQL(ref string sql)
		{
		}

		public void ImportStream(
			string streamName,
			DBObjectInfo table,
			bool createTable,
			bool dropTable,
			bool truncateTable,
			List<ColumnInfo> columns,
			Dictionary<string, string> columnMapping,
			List<PKColumnInfo> pKeys,
			List<FKInfo> fKeys,
			List<UKColumnsInfo> uKeys,
			List<IndexInfo> indexes,
			List<CheckConstraintInfo> checks,
			List<TriggerInfo> triggers,
			char fieldDelimiter,
			string nullValue,
			DataImportStreamRequiredDelegate onStreamRequired,
			string logDir,
			JobProgressDelegate jobProgress
			)
		{ 
		}

		/// <summary>
		/// The field is cleared before Dispose runs on the saved reference, so a repeated or
		/// re-entrant call finds null and does nothing.
		/// </summary>
		public void Dispose()
		{
			if (provider != null)
			{
				IDisposable temp = provider;

				provider = null;
				temp.Dispose();
			}
		}

		#endregion
	}
}
