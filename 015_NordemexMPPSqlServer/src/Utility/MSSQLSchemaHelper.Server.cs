/*
 * SQL Server side of the schema helper. It runs statements, reads session, row-count and data-type
 * details from the system catalog views, and builds SELECT text for top-N, value-count and
 * duplicate queries. It also computes a column's frequency distribution and bulk-loads an import
 * stream into a table inside one transaction. Most queries go through the shared DataProvider.
 * IsLowerCaseServer and IsCaseSensitiveServer feed every identifier-quoting call. Dispose releases
 * the provider field.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Controls;
using Nordemex.MPP.SqlServer.Properties;

namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper : ISchemaHelper
    {
        private int? commandTimeout;

        /// <summary>
        /// Runs the definition on the given provider, then the comment SQL only when it is
        /// non-empty. A failing definition throws before the comment statement runs. parent,
        /// onPrompt, warnLongSQL and cancelError are not read, and useSSH comes back as it was
        /// passed.
        /// </summary>
        public void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, bool warnLongSQL, Exception cancelError, ref bool useSSH)
        {
            provider.ExecuteNonQuery(definition, CommandType.Text);
            if (!String.IsNullOrEmpty(commentSQL))
                provider.ExecuteNonQuery(commentSQL, CommandType.Text);
        }

        public long GetSessionID(BaseDataProvider provider)
        {
            // @@SPID is the session id of the provider's own connection. Convert.ToInt64 widens
            // the smallint server value to the long the interface returns.
            return Convert.ToInt64(provider.ExecuteScalar("select @@SPID", CommandType.Text));
        }

        public bool IsWarning(Exception e)
        {
            // No exception is classed as a warning here, so every error is treated as a real
            // failure.
            return false;
        }

        /// <summary>
        /// Returns one entry per user table ('U'). The key is the table name without its schema, so
        /// same-named tables in different schemas share one key and the later row replaces the
        /// earlier one.
        /// </summary>
        public Dictionary<string, Decimal> GetTablesRowCount()
        {
            var result = new Dictionary<string, Decimal>();
            // Only index_id 0 (heap) and 1 (clustered) hold the base rows. Summing just those
            // keeps nonclustered index partitions from counting each row again.
            string sql = String.Format(@"
SELECT ps.object_id, o.name,
       cast(SUM(CASE WHEN (ps.index_id < 2) THEN row_count ELSE 0 END) as bigint) AS [RowCount]
  FROM sys.dm_db_partition_stats ps
  JOIN sys.objects o on o.object_id = ps.object_id
 WHERE o.type in ('U')
 GROUP BY ps.object_id, o.name");
            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                while (reader.Read())
                {
                    var name = reader.GetString(1);
                    // A NULL sum becomes 0. GetInt64 matches the bigint cast in the query.
                    var count = (reader.IsDBNull(2) ? 0 : reader.GetInt64(2));
                    result[name] = count;
                }
            }
            return result;
        }

        /// <summary>
        /// Lists every type from sys.types in user_type_id order. The owner falls back to the
        /// schema name when no sysusers row matches the type's principal.
        /// </summary>
        public List<DataTypeInfo> GetDataTypes()
        {
            List<DataTypeInfo> result = new List<DataTypeInfo>();
            string sql = @"
select t.user_type_id, t.name, isnull(u.name, s.name) as [Owner], s.name as [Schema]
  from sys.types t
  left outer join sys.schemas s on s.schema_id = t.schema_id
  left outer join sys.sysusers u on u.uid = t.principal_id
 order by t.user_type_id;";
            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                while (reader.Read())
                {
                    // user_type_id is an int column, read as Int32 and widened to the long id
                    // DataTypeInfo takes.
                    long oid = reader.GetInt32(0);
                    // NULL text columns come back as empty strings rather than null.
                    string name = DatabaseUtils.GetString(reader, 1, String.Empty);
                    string owner = DatabaseUtils.GetString(reader, 2, String.Empty);
                    string schema = DatabaseUtils.GetString(reader, 3, String.Empty);
                    var info = new DataTypeInfo(oid, owner, schema, name);
                    result.Add(info);
                }
            }
            return result;
        }

        /// <summary>
        /// Reported as a lower-case server. This value goes into every quoting helper call below,
        /// together with IsCaseSensitiveServer.
        /// </summary>
        public bool IsLowerCaseServer()
        {
            return true;
        }

        public virtual bool IsCaseSensitiveServer()
        {
            return false;
        }

        /// <summary>
        /// Non-positive ids send no statement. beNice is not read. The id is appended as a number,
        /// so "KILL 57" is sent for session 57.
        /// </summary>
        public void KillSession(long sessionID, bool beNice)
        {
            if (sessionID > 0)
            {
                DataProvider.ExecuteNonQuery("KILL " + sessionID, CommandType.Text);
            }
        }


        public void DownloadAndShowPlan(long planID)
        {

        }

        /// <summary>
        /// The out parameters tell the caller which result columns hold the session id, database,
        /// login, host, status and SQL. planIDColumnName is empty because the result has no plan
        /// column. The inner join with sys.dm_exec_requests lists only sessions that have a current
        /// request.
        /// </summary>
        public DataSet GetSessions(string db, string user, string clientAddress, string status, out string sessionIDColumnName, out string dbColumnName, out string userColumnName,
                                 out string clientAddressColumnName, out string statusColumnName, out string sqlColumnName, out string planIDColumnName)
        {
            DataSet ds = new DataSet();
            StringBuilder filter = new StringBuilder();
            sessionIDColumnName = "Session ID";
            dbColumnName = "Database";
            userColumnName = "Login";
            clientAddressColumnName = "Host";
            statusColumnName = "Status";
            sqlColumnName = "Command";
            planIDColumnName = string.Empty;

            // Each non-empty filter adds one condition. Values pass through
            // SqlUtils.DoubleStringQuotes before being placed between single quotes.
            if (!string.IsNullOrEmpty(db))
            {
                filter.AppendFormat(" where d.name = '{0}'", SqlUtils.DoubleStringQuotes(db)).AppendLine();
            }
            if (!string.IsNullOrEmpty(user))
            {
                // An empty builder means no condition yet, so the first one opens with "where" and
                // later ones use "and". For example, db "Sales" plus status "running" give " where
                // d.name = 'Sales'" and then " and es.status = 'running'".
                filter.Append(filter.Length == 0 ? " where" : " and");
                filter.AppendFormat(" es.login_name = '{0}'", SqlUtils.DoubleStringQuotes(user)).AppendLine();
            }
            if (!string.IsNullOrEmpty(clientAddress))
            {
                filter.Append(filter.Length == 0 ? " where" : " and");
                filter.AppendFormat(" es.host_name = '{0}'", SqlUtils.DoubleStringQuotes(clientAddress)).AppendLine();
            }
            if (!string.IsNullOrEmpty(status))
            {
                filter.Append(filter.Length == 0 ? " where" : " and");
                filter.AppendFormat(" es.status = '{0}'", SqlUtils.DoubleStringQuotes(status)).AppendLine();
            }


            // A blocking id of 0 is turned into NULL so only real blockers show. memory_usage
            // counts 8 KB pages, hence the * 8 for kilobytes.
            string sql = string.Format(@"
select es.session_id as ""Session ID"",
       case er.blocking_session_id when 0 then NULL else er.blocking_session_id end as ""Blocking Session ID"",
       es.login_name as ""Login"",
       d.name as ""Database"",
       es.status as ""Status"",
       isnull(es.nt_domain, '.') + '\' + es.nt_user_name as ""Windows User"",
       es.login_time as ""Login Time"",
       es.host_name as ""Host"",
       er.command as ""Command"",
       es.program_name as ""Application"",
       es.cpu_time as ""CPU Time (ms)"",
       es.memory_usage * 8 as ""Memory Usage (kb)"",
       es.total_scheduled_time as ""Total Scheduled Time (ms)"",
       es.total_elapsed_time as ""Total Elapsed Time (ms)"",
       es.last_request_start_time as ""Last Request Start"",
       es.last_request_end_time as ""Last Request End"",
       es.row_count as ""Last Rows Returned""
  from sys.dm_exec_sessions es
  join sys.dm_exec_requests er on er.session_id = es.session_id
  left join sys.databases d on d.database_id = er.database_id
			{0}", filter.ToString());
            DataProvider.FillDataset(sql, CommandType.Text, ds, -1);
            return ds;

        }

        /// <summary>
        /// The field is cleared before Dispose is called. A second call therefore finds null and
        /// does nothing, and the field stays null even if Dispose throws.
        /// </summary>
        public void Dispose()
        {
            if (provider != null)
            {
                IDisposable d = provider;
                provider = null;
                d.Dispose();
            }
        }

        #region ISchemaHelper Members

        #region UI elements creation

        /// <summary>
        /// Builds the statement from the placeholders in format order. With top 10, empty columns
        /// and distinct true it gives "SELECT DISTINCT TOP 10 * FROM &lt;name&gt;;". includeSchema
        /// is not read; the name helper gets true at that position.
        /// </summary>
        public string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
        {
            return string.Format("SELECT {3}TOP {1} {2} FROM {0};",
                                 SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer),
                                 top,
                                 String.IsNullOrEmpty(columns) ? "*" : columns,
                                 distinct ? "DISTINCT " : String.Empty);
        }

        /// <summary>
        /// The same joined column text is used in the select list and the GROUP BY. Columns ["a",
        /// "b"] with top 5 give "SELECT TOP 5 a, b, COUNT(1) as Cnt ... GROUP BY a, b ORDER BY
        /// COUNT(1) DESC". Column names are inserted as given, without quoting.
        /// </summary>
        public string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string columnsText = String.Join(", ", columns.ToArray());
            return string.Format(@"SELECT TOP {1} {2}, COUNT(1) as Cnt 
  FROM {0}
 GROUP BY {2}
 ORDER BY COUNT(1) DESC;",
                                 SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer),
                                 top,
                                 columnsText);
        }

        /// <summary>
        /// The columns dictionary is read by keys 1 through Count, so its keys must run from 1
        /// without gaps. A missing key throws KeyNotFoundException.
        /// </summary>
        public string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
        {
            var columnsText = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                columnsText.Append(columns[i + 1]);
                if (i < columns.Count - 1)
                    columnsText.Append(", ");
            }
            string columnsTextOnly = columnsText.ToString();


            string table = SqlUtils.GetDBAndEntityName(db, owner, name, true, useQuotes, isLowerCaseServer, isCaseSensitiveServer);
            // Groups on the chosen columns and keeps only value combinations that occur more than
            // once, largest groups first.
            string sql =
                String.Format(
                    @"SELECT top {2} {0}, COUNT(1) AS Cnt
  FROM {1}
 GROUP BY {0}
HAVING COUNT(1) > 1
 ORDER BY Cnt DESC", columnsTextOnly, table, top);

            // To return whole rows, the duplicate query becomes derived table t and is joined back
            // to the table on equality of every chosen column. Columns {1:"a", 2:"b"} give "o.a =
            // t.a" and then "      AND o.b = t.b" on the next line. Top limits both the groups and
            // the returned rows.
            if (showWholeRecords)
            {
                columnsText = new StringBuilder();
                for (int i = 0; i < columns.Count; i++)
                {
                    columnsText.AppendFormat("o.{0} = t.{0}", columns[i + 1]);
                    if (i < columns.Count - 1)
                    {
                        columnsText.AppendLine();
                        columnsText.Append("      AND ");
                    }
                }
                string join = columnsText.ToString();
                return string.Format(@"select top {0} o.*
  from ({2}) t
  join {1} o on {3}", top, table, sql, join);
            }

            return sql;
        }

        public Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
        {
            // gotoTableDelegate and selectedDB are not passed to the form.
            return new frmTablesSizeSqlServer(connectionString, version, isLowerCaseServer, isCaseSensitiveServer);
        }

        public Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, Delegate gotoTableDelegate, string selectedDB)
        {
            return null;
        }

        public Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {
            return null;
        }

        public Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {
            return null;
        }

        public Form CreateQueryHistoryForm(string connectionString, bool showAll)
        {
            return null;
        }

        public Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        public string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return String.Empty;
        }

        public string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return string.Empty;
        }

        /// <summary>
        /// Two modes share one reader loop. With intervalCount &gt; 0, values are grouped into
        /// bins; otherwise there is one row per distinct value. Either query returns, in order:
        /// value or bin, row count, bin size, distinct count, min, max and average. Rows are sorted
        /// by value descending.
        /// </summary>
        public DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
        {
            FrequencyDistributionDataSet ds = new FrequencyDistributionDataSet();

            //Loop through the chart data reader and fill the data set
            double min = double.MaxValue, max = double.MinValue;
            ulong count = 0, nonNullCount = 0;
            var newMinMax = String.Empty;

            var orderBy = new List<string>();
            var columns = new List<string>();

            // Rounding applies only when requested and only for non-integral column types.
            // Rounding integers would change nothing.
            bool roundValues = (round && !DataTypesHelper.IsIntegralType(column.Type));
            var colName = SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer());

            if (intervalCount > 0)
            {
                // When round is set, the bin value itself is rounded as well. This happens even
                // for integral columns, where roundValues is false.
                var bin = string.Format("{0}xbin_val{1}", round ? "round(" : string.Empty, round ? ", 0)" : string.Empty);
                columns.Add(bin);
                orderBy.Add(bin + " desc");

                // val is the column, rounded when roundValues is set. The inner query exposes it
                // under the column's own name, so the outer min, max, avg and distinct count use
                // the rounded value.
                var val = string.Format("{0}{1}{2}",
                    roundValues ? "round(" : string.Empty,

                    colName,
                    roundValues ? ", 0)" : string.Empty
                    );
                // Bin width is the column range split into intervalCount + 1 parts. For example,
                // min 0, max 100 and intervalCount 4 give xbin_size 20, and a value of 37 maps to
                // 0 + round(37 / 20) * 20 = 40. The case expression caps the bin value at
                // the column maximum.
                newMinMax = string.Format(
                    @"
select {2}, count(1), min(xbin_size), count(distinct {3}), min({3}), max({3}), avg({3})
  from   
  (
    select case when min_x + round(({3} - min_x) / isnull(nullif(xbin_size, 0), 1), 0) * xbin_size > max_x then max_x else min_x + round(({3} - min_x) / isnull(nullif(xbin_size, 0), 1), 0) * xbin_size end as xbin_val,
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
order by {0}",
                    string.Join(", ", orderBy.ToArray()),
                    SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                    string.Join(", ", columns.ToArray()),
                    colName,
                    intervalCount,
                    val);
            }
            else
            {
                // Without intervals, the (possibly rounded) value is its own group. Column 2
                // returns a constant 0, so no bin width comes from the server.
                var valueColumn = string.Format("{0}{1}{2}",
                    roundValues ? "round(" : string.Empty,
                    SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                    roundValues ? ", 0)" : string.Empty
                    );
                columns.Add(valueColumn);
                orderBy.Add(valueColumn + " desc");
                newMinMax = string.Format(
                    @"
select {2}, count(1), 0, count(distinct {2}), min({2}), max({2}), avg({2})
  from {1}
 group by {2}
 order by {0}",
                    string.Join(", ", orderBy.ToArray()),
                    SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                    string.Join(", ", columns.ToArray()));
            }


            IDataReader reader = DataProvider.ExecuteReader(newMinMax, CommandType.Text);

            try
            {
                int loaded = 0;
                // rowValue starts at the sentinel max but is replaced by the first non-null row.
                // min and max stay at double.MaxValue and double.MinValue until a non-null row
                // arrives.
                double rowValue = max;
                double avgInterval = 0;
                ds.Frequencies.BeginLoadData();
                FrequencyDistributionDataSet.FrequenciesRow currentFrequenciesRow = null;
                // Rows arrive in descending value order, and SQL Server sorts NULL lowest, so any
                // NULL group comes last. The first non-null row sets max, and each later one
                // overwrites min, which ends as the smallest value.
                while (reader.Read())
                {
                    currentFrequenciesRow = ds.Frequencies.NewFrequenciesRow();
                    var frequenciesRowCount = Convert.ToInt64(reader.GetValue(1));
                    currentFrequenciesRow.Count = frequenciesRowCount;
                    // count includes the NULL group's rows, while nonNullCount below adds only
                    // rows that have a value.
                    count += (ulong)frequenciesRowCount;
                    var distinctValues = Convert.ToUInt64(reader.GetValue(3));
                    currentFrequenciesRow.CountDistinct = distinctValues;
                    currentFrequenciesRow.Min = DatabaseUtils.GetDouble(reader, 4, 0);
                    currentFrequenciesRow.Max = DatabaseUtils.GetDouble(reader, 5, 0);
                    currentFrequenciesRow.Average = DatabaseUtils.GetDouble(reader, 6, 0);
                    if (!reader.IsDBNull(0))
                    {
                        rowValue = Convert.ToDouble(reader.GetValue(0));
                        currentFrequenciesRow.Value = rowValue;
                        if (loaded == 0)
                        {
                            max = rowValue;
                            loaded++;
                        }
                        min = rowValue;
                        // The bin width is taken once, from the first non-null row. In value mode
                        // it is 0, so it stays 0 and is derived after the loop.
                        if (avgInterval == 0)
                        {
                            avgInterval = DatabaseUtils.GetDouble(reader, 2, 0);
                        }
                        nonNullCount += (ulong)frequenciesRowCount;
                    }
                    else
                    {
                        // count(distinct) ignores NULLs and returns 0 for the NULL group. Setting
                        // 1 makes that group count as one distinct value.
                        currentFrequenciesRow.CountDistinct = 1;
                    }
                    ds.Frequencies.AddFrequenciesRow(currentFrequenciesRow);
                }
                ds.Frequencies.EndLoadData();

                if (ds.Frequencies.Count > 0)
                {
                    // Without a server bin width, the range is spread over the row count. Max 100,
                    // min 0 and 5 rows give an average interval of 20. The row count includes any
                    // NULL row.
                    if (avgInterval == 0)
                        avgInterval = (max - min) / ds.Frequencies.Count;
                    // Called only when rows exist. min, max and count are passed by ref so the
                    // null handling can adjust them before the aggregates are written.
                    ds.ProcessNullRow(nullHandling, nullValue, roundValues,
                                      avgInterval, nonNullCount, ref count,
                                      ref min, ref max);
                }

                // With no rows, min and max are still their sentinels and count is 0.
                ds.Aggregates.AddAggregatesRow(min, max, count);
                // Percentages are computed from the final count, which the null handling may have
                // changed.
                ds.UpdatePercentOfPopulation(count);
                ds.AcceptChanges();
            }
            finally
            {
                // The reader is disposed on every exit, including when a row conversion throws.
                if (reader != null) reader.Dispose();
            }
            return ds;
        }

        public Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
        {
            return null;
        }


        public Form GetExplainQueryForm(string connectionString, string sql)
        {
            return null;
        }

        public Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
        {
            return new Dictionary<long, PartitionInfo>();
        }

        public PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
        {
            return null;
        }

        /// <summary>
        /// Built from Resources.DefaultCodeSnippets on the first read and reused afterwards.
        /// </summary>
        public CodeSnippets CodeSnippets
        {
            get
            {
                if (codeSnippets == null)
                    codeSnippets = new CodeSnippets(Resources.DefaultCodeSnippets);

                return codeSnippets;
            }
        }

        public bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            name = string.Empty;
            sql = string.Empty;
            editForm = null;
            return false;
        }


        #endregion

        #region ALTER script generation
        public virtual string GetRenameTableDDL(
            string oldOwner, string oldSchema, string oldName,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }

        public virtual string GetRenameViewDDL(
            string oldOwner, string oldSchema, string oldName,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }

        public virtual string GetRenameMatViewDDL(
            string oldOwner, string oldSchema, string oldName,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }



        public virtual string GetRenameSPDDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }
        public virtual string GetRenameScalarFunctionDDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }
        public virtual string GetRenameTableFunctionDDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }
        public virtual string GetRenameUDFDDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }
        public virtual string GetRenameUDADDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }

        public virtual string GetRenameWindowFunctionDDL(
            string oldOwner, string oldSchema, string oldName, string arguments,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }

        public virtual string GetRenameExtTableDDL(
            string oldOwner, string oldSchema, string oldName,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }

        public virtual string GetRenameSequenceDDL(
            string oldOwner, string oldSchema, string oldName,
            string newOwner, string newSchema, string newName,
            bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
            )
        {
            return string.Empty;
        }
        public virtual string GetRenameSynonymDDL(
           string oldOwner, string oldSchema, string oldName,
           string newOwner, string newSchema, string newName,
           bool scriptOwner, bool useQuotedIdentifiers
            , bool isLowerCaseSystem, bool isCaseSensitiveSystem
           )
        {
            return string.Empty;
        }
        #endregion

        #region Events
        /// <summary>
        /// Does nothing when no handler is attached. Otherwise it wraps the object kind, id, stage
        /// and script builder in one args object for the handler call.
        /// </summary>
        protected void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
        {
            if (_script_created != null)
            {
                EntityScriptCreatedEventArgs args = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
                _script_created(this, args);
            }
        }
        #endregion

        #endregion

        #region IEngineSpecificMethods Members
        /// <summary>
        /// Leaves the SQL text unchanged for this engine.
        /// </summary>
        public virtual void PreProcessSQL(ref string sql)
        {
        }

        #endregion

        #region Interface ISchemaHelper Members
        /// <summary>
        /// Steps run in this order inside one transaction: drop or truncate, optional create, bulk
        /// copy, commit. Any failure rolls everything back and is rethrown, except a thread abort,
        /// which is reset and ends the method normally.
        /// </summary>
        public virtual void ImportStream(
            string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable,
            List<ColumnInfo> columns, Dictionary<string, string> columnMapping,
            List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers,
            char fieldDelimiter, string nullValue,
            DataImportStreamRequiredDelegate onStreamRequired,
            string logDir,
            JobProgressDelegate jobProgress)
        {
            Log.enter("MSSQLSchemaHelper.ImportStream(stream: `{0}`, table: {1}, create: {2}, drop: {3}, truncate: {4}, delim: `{5}`, null: `{6}`)",
                      streamName,
                      table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                      createTable, dropTable, truncateTable, fieldDelimiter, nullValue);
            IDbTransaction transaction = null;
            try
            {
                Log.trace("Starting a transaction");
                transaction = DataProvider.BeginTransaction();

                try
                {
                    var fullTableName = table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());
                    // When both flags are set, drop wins and truncate is skipped.
                    if (dropTable)
                    {
                        Log.trace("Dropping the target table");
                        DataProvider.ExecuteNonQuery(String.Format("DROP TABLE {0};", fullTableName), CommandType.Text);
                    }
                    else if (truncateTable)
                    {
                        Log.trace("Truncating the target table");
                        DataProvider.ExecuteNonQuery(String.Format("TRUNCATE TABLE {0};", fullTableName), CommandType.Text);
                    }

                    // Creation comes after the optional drop, so a dropped table is rebuilt from
                    // the supplied columns, keys, indexes, checks and triggers.
                    if (createTable)
                    {
                        var when1Script = GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks, triggers, true, false, false,
                                                      IsLowerCaseServer(), IsCaseSensitiveServer());
                        DataProvider.ExecuteNonQuery(when1Script, CommandType.Text);
                    }

                    // The casts require the provider's connection to be a SqlConnection and the
                    // transaction a SqlTransaction; otherwise they throw and the transaction is
                    // rolled back. The bulk copy must join the open transaction, because a
                    // connection with a pending local transaction rejects work outside it.
                    var n = new SqlBulkCopy((SqlConnection)DataProvider.Connection, SqlBulkCopyOptions.Default,
                                            (SqlTransaction)transaction);
                    try
                    {
                        // Maps source column names to destination names. With a null mapping,
                        // SqlBulkCopy matches columns by ordinal.
                        if (columnMapping != null)
                        {
                            foreach (var key in columnMapping.Keys)
                            {
                                n.ColumnMappings.Add(key, columnMapping[key]);
                            }
                        }
                        n.DestinationTableName = table.GetQualifiedName(false, IsLowerCaseServer(), IsCaseSensitiveServer());
                        n.BulkCopyTimeout = CommandTimeout;

                        // The caller's handler is expected to set args.SourceReader for the
                        // stream. The delimiter, null marker and "\r\n" row terminator are handed
                        // to it here.
                        var args = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\r\n", '\0', false, false, true, null, null);
                        onStreamRequired(this, args);
                        try
                        {
                            // Streams every row from the reader into the destination table within
                            // the transaction.
                            n.WriteToServer(args.SourceReader);
                        }
                        finally
                        {
                            // The source reader is disposed even when the copy fails, before the
                            // exception reaches the rollback below.
                            args.SourceReader.Dispose();
                        }
                    }
                    finally
                    {
                        if (n != null) ((IDisposable)n).Dispose();
                    }


                    Log.trace("Committing the transaction");
                    DataProvider.CommitTransaction(transaction);
                    // Cleared after commit, so a rollback is attempted only while the transaction
                    // is still open, including when the commit itself throws.
                    transaction = null;
                }
                catch (Exception x)
                {
                    // ResetAbort cancels a pending thread abort so the rollback can run and the
                    // method can return instead of ending the thread.
                    if (x is ThreadAbortException) Thread.ResetAbort();
                    Log.error(x);
                    Log.trace("Rolling the transaction back");
                    try
                    {
                        // A failing rollback is only logged, so the original exception is still
                        // the one rethrown.
                        if (transaction != null) DataProvider.RollbackTransaction(transaction);
                    }
                    catch (Exception xx)
                    {
                        Log.error(xx);
                    }
                    if (!(x is ThreadAbortException)) throw;
                }
            }
            finally
            {
                // The leave entry is logged on every exit, whether the import committed, rolled
                // back or threw.
                Log.leave("MSSQLSchemaHelper.ImportStream()");
            }
        }
        #endregion
    }
}
