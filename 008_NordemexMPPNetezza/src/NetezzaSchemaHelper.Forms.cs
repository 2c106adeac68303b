/*
 * Supplies the Netezza side of the schema-helper contract. It builds SQL text for row previews,
 * value counts, duplicate reports, drops, renames and grooming, creates the Netezza-specific
 * Windows Forms, and loads frequency distributions into a typed DataSet by running a grouping
 * query. Many members return empty collections, null or empty strings, so callers get no objects
 * of those kinds from this helper. All rename methods that produce text go through one private
 * builder, which emits a rename step and then an ownership step. Several members open modal
 * dialogs or message boxes owned by the configured main form, so they belong on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Netezza.Properties;
using Nordemex.MPP.UI.Charting;
using Nordemex.MPP.Data;
using Nordemex.MPP.Netezza.Grooming;
using Nordemex.MPP.Workbench;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Implementation of ISchemaHelper

        /// <summary>
        /// Returns a new empty dictionary and leaves spsGreater64k as the caller passed it. Callers
        /// therefore see no system scalar functions for any objectID.
        /// </summary>
        public Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();
        }

        public List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        /// <summary>
        /// Sets the out parameter to null and returns null, so callers must handle a null result
        /// rather than an empty object. The two table-function lookups and the system
        /// table-function lookup below follow the same pattern.
        /// </summary>
        public ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        public Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();
        }

        public List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        public ProcedureInfo GetTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        public Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();
        }

        public List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        public ProcedureInfo GetSystemTableFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Virtual so a derived helper can supply real index data. This base version returns an
        /// empty map keyed by object id for every input.
        /// </summary>
        public virtual Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
        {
            return new Dictionary<long, List<IndexInfo>>();
        }

        public virtual List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            return new List<IndexInfo>();
        }

        public Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return new Dictionary<long, List<TriggerInfo>>();
        }

        public List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            return new List<TriggerInfo>();
        }


        public Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
        {
            return new Dictionary<long, List<CheckConstraintInfo>>();
        }

        public List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            return new List<CheckConstraintInfo>();
        }

        /// <summary>
        /// The format arguments are placed out of order: {3} is the optional "DISTINCT " prefix,
        /// {2} the column list, {0} the qualified name and {1} the row cap. For example, top 100
        /// with null columns and distinct true produces "SELECT DISTINCT *", then FROM the
        /// qualified name, then "LIMIT 100;". Null or empty columns fall back to "*".
        /// </summary>
        public virtual string GetTopNSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes,
                                            string columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool distinct)
        {
            return string.Format(@"SELECT {3}{2}
  FROM {0}
 LIMIT {1};", SqlUtils.GetDBAndEntityName(db, owner, name, includeSchema, useQuotes, isLowerCaseServer, isCaseSensitiveServer), top, string.IsNullOrEmpty(columns) ? "*" : columns, distinct ? "DISTINCT " : string.Empty);
        }

        /// <summary>
        /// Groups by the given columns and counts each combination, with the most frequent first
        /// and at most top groups. The columns list is joined with ", " and appears in both the
        /// SELECT and the GROUP BY, so the two always match. A null list throws before any SQL is
        /// built.
        /// </summary>
        public virtual string GetColumnsRowCountSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes, List<string> columns,
                                                       bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string columnsJoined = string.Join(", ", columns.ToArray());

            return string.Format(@"SELECT {2}, COUNT(1) 
  FROM {0}
 GROUP BY {2}
 ORDER BY COUNT(1) DESC
 LIMIT {1};", SqlUtils.GetDBAndEntityName(db, owner, name, includeSchema, useQuotes, isLowerCaseServer, isCaseSensitiveServer), top, columnsJoined);
        }

        /// <summary>
        /// The columns dictionary is read by the keys 1 to Count in order, so its keys must run
        /// contiguously from 1. A map keyed from 0, or one with a gap, throws KeyNotFoundException.
        /// For example, {1:"a", 2:"b"} yields the column list "a, b".
        /// </summary>
        public virtual string GetTopNDublicatesSelect(int top, string db, string owner, string name, bool includeSchema, bool useQuotes,
                                                      Dictionary<long, string> columns, bool isLowerCaseServer, bool isCaseSensitiveServer, bool showWholeRecords)
        {
            StringBuilder sbColumns = new StringBuilder();
            for (int i = 0; i < columns.Count; i++)
            {
                sbColumns.Append(columns[i + 1]);
                if (i < columns.Count - 1)
                {
                    sbColumns.Append(", ");
                }
            }
            string columnList = sbColumns.ToString();

            string dbName = SqlUtils.GetDBAndEntityName(db, owner, name, includeSchema, useQuotes, isLowerCaseServer, isCaseSensitiveServer);

            // The report groups on the chosen columns and keeps groups with more than one row
            // through the Cnt alias. It lists at most top groups, largest first.
            string reportQuery = string.Format(
@"SELECT {0}, COUNT(1) AS Cnt
  FROM {1}
 GROUP BY {0}
HAVING Cnt > 1
 ORDER BY Cnt DESC
 LIMIT {2}", columnList, dbName, top);

            // When whole records are wanted, the report becomes a derived table t and is joined
            // back to the base table o on every key column. LIMIT therefore applies twice: once to
            // the number of duplicate groups, and once to the total number of rows returned.
            if (showWholeRecords)
            {
                sbColumns = new StringBuilder();
                for (int i = 0; i < columns.Count; i++)
                {
                    // For {1:"a", 2:"b"} this builds "o.a = t.a", then a new line and "AND o.b =
                    // t.b". The ON clause compares every key column, so only rows that belong to a
                    // reported group are returned.
                    sbColumns.AppendFormat("o.{0} = t.{0}", columns[i + 1]);
                    if (i < columns.Count - 1)
                    {
                        sbColumns.AppendLine().Append("      AND ");
                    }
                }

                string onCondition = sbColumns.ToString();

                return string.Format(
@"select o.*
  from ({2}) t
  join {1} o on {3}
 LIMIT {0};", top, dbName, reportQuery, onCondition);
            }
            return reportQuery;
        }

        public string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }


        public string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }


        public string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// The object's Arguments text is appended directly after the formatted name, with no
        /// separator. This lets the statement name one overload of the function. The aggregate drop
        /// below follows the same pattern.
        /// </summary>
        public string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Format("DROP FUNCTION {0}{1};", udf.GetName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), udf.Arguments);
        }


        public string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Format("DROP AGGREGATE {0}{1};", uda.GetName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), uda.Arguments);
        }


        public string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }


        public string GetAutoincrementSpecification(ColumnInfo column)
        {
            return string.Empty;
        }

        /// <summary>
        /// Both table-size factories build the same form. Passing 0 as the table id here selects
        /// the all-tables view, while CreateTableStorageForm passes a specific id. The delegate is
        /// cast to ChartTableInfoDelegate, so a delegate of any other type throws
        /// InvalidCastException, while null is passed through as null.
        /// </summary>
        public Form CreateTableSizesForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, System.Delegate gotoTableDelegate, string selectedDB)
        {
            return new frmTablesSizeNetezza(connectionString, 0, version, isLowerCaseServer, isCaseSensitiveServer,
                                            (ctlTreeChart.ChartTableInfoDelegate)gotoTableDelegate, selectedDB);
        }

        public Form CreateTableStorageForm(string connectionString, long tableID, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer, System.Delegate gotoTableDelegate, string selectedDB)
        {
            return new frmTablesSizeNetezza(connectionString, tableID, version, isLowerCaseServer, isCaseSensitiveServer,
                                            (ctlTreeChart.ChartTableInfoDelegate)gotoTableDelegate, selectedDB);
        }

        public Form GetShowDiskUsageForm(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return new frmDiskUsage(connectionString, isLowerCaseServer, isCaseSensitiveServer);
        }

        public System.Windows.Forms.Form GetServerExplorer(string connectionString, VersionInfo version, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return null;
        }

        /// <summary>
        /// The import form gets the table name formatted without quoting and an empty query. The
        /// export form below gets the same name plus a SELECT * over that table.
        /// </summary>
        public Form GetDataImportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {

            return new frmImportExport(connectionString, table.FormatName(false, false, isLowerCaseServer, isCaseSensitiveServer), string.Empty);
        }

        public Form GetDataExportForm(string connectionString, DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer, List<ColumnInfo> columns)
        {
            string fromTable = table.FormatName(false, false, isLowerCaseServer, isCaseSensitiveServer);
            return new frmImportExport(connectionString, fromTable, string.Format(@"SELECT *
  FROM {0}", fromTable));
        }

        public Form CreateQueryHistoryForm(string connectionString, bool showAll)
        {
            return new frmQueryHistory(connectionString, showAll);
        }

        public Form CreateGroomingForm(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return new frmGrooming(connectionString, isLowerCaseServer, isCaseSensitiveServer);
        }

        /// <summary>
        /// Shows the grooming options dialog modally over the main form. Cancelling returns an
        /// empty string, so callers must treat empty as "nothing to run". The using block disposes
        /// the dialog on both outcomes.
        /// </summary>
        public string GetGroomingStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            using (frmGroomOptions frmGroomOptions = new frmGroomOptions(true, string.Empty, string.Empty))
            {
                if (frmGroomOptions.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                {
                    // The database name is formatted with its first flag false and the table with
                    // its first flag true. The dialog's Mode and BackupSetOption text are spliced
                    // in verbatim on separate tab-indented lines, ending with a semicolon.
                    return
                        "GROOM TABLE " + db.FormatName(false, false, isLowerCaseServer, isCaseSensitiveServer) + "." + table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer) + @"
	" + frmGroomOptions.Mode + @" 
	RECLAIM BACKUPSET " + frmGroomOptions.BackupSetOption + @";";
                }
            }
            return String.Empty;
        }

        public string GetAnalyzeStatement(DatabaseInfo db, DBObjectInfo table, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds either a binned query (intervalCount &gt; 0) or a per-value query. Each result
        /// row holds the value, row count, bin width, distinct count, min, max and average. Rows
        /// arrive ordered by value descending, so the first non-null row fixes the maximum and the
        /// last one fixes the minimum. Those values, the totals and the interval width then go to
        /// the DataSet's null-row and percentage processing.
        /// </summary>
        public DataSet GetFrequencyDistribution(string owner, string table, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
        {
            FrequencyDistributionDataSet ds = new FrequencyDistributionDataSet();

            double min = double.MaxValue;
            double maxValue = double.MinValue;
            ulong totalCount = 0;
            ulong totalNonNullCount = 0;
            string query = string.Empty;

            List<string> orderBy = new List<string>();
            List<string> groupBy = new List<string>();

            // True only when rounding is requested and the column's type is not integral. When
            // true, raw column values are wrapped in round(...) before grouping or binning.
            bool isColumnIntegral = round && !DataTypesHelper.IsIntegralType(column.Type);
            string quotedColumnName = SqlUtils.GetQuotedIdentifier(column.Name, false, IsLowerCaseServer(), IsCaseSensitiveServer());

            if (intervalCount > 0)
            {
                // In binned mode the grouping key is the bin's lower bound, xbin_val, wrapped in
                // round(...) when round is true, whatever the column type.
                string bin = string.Format(@"{0}xbin_val{1}", round ? "round(" : string.Empty, round ? ")" : string.Empty);
                groupBy.Add(bin);
                orderBy.Add(bin + " desc");

                string numerator = string.Format(@"{0}{1}{2}", isColumnIntegral ? "round(" : string.Empty, quotedColumnName,
                                 isColumnIntegral ? ")" : string.Empty);
                // xbin_size is (max - min) / (intervalCount + 1), and the bin number is truncated
                // and capped at intervalCount. For example, with min 0, max 100 and intervalCount
                // 4, the width is 20. The value 100 gives trunc(5), which is capped to 4, so the
                // bins start at 0, 20, 40, 60 and 80. Each row's min(xbin_size) column carries the
                // width back to the reader.
                query = string.Format(@"
select {2}, count(1), min(xbin_size), count(distinct {3}), min({3}), max({3}), avg({3})
  from   
  (
    select case when trunc(({3} - min_x) / xbin_size) > {4} then {4} else trunc(({3} - min_x) / xbin_size) end as xbin_num,
           min_x + xbin_num * xbin_size as xbin_val,
           xbin_size,
           {5} as {3}
      from {1} t,
      (
        select {4}::decimal as xbins,
               min({3})::decimal as min_x,
               max({3})::decimal as max_x,
               (max_x - min_x) / (xbins + 1) as xbin_size
          from {1}
       ) stats
  ) det
group by {2}
order by {0}", string.Join(", ", orderBy.ToArray()), SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                 string.Join(", ", groupBy.ToArray()), quotedColumnName, intervalCount, numerator);
            }
            else
            {
                // In per-value mode the third column is a literal 0, so intervalWidth is never
                // read from the result and is approximated after the loop.
                string discreet = string.Format(@"{0}{1}{2}", isColumnIntegral ? "round(" : string.Empty, quotedColumnName,
                                              isColumnIntegral ? ")" : string.Empty);
                groupBy.Add(discreet);
                orderBy.Add(discreet + " desc");
                query = string.Format(
        @"
select {2}, count(1), 0, count(distinct {2}), min({2}), max({2}), avg({2})
  from {1}
 group by {2}
 order by {0}", string.Join(", ", orderBy.ToArray()),
                         SqlUtils.GetQualifiedName(owner, table, false, IsLowerCaseServer(), IsCaseSensitiveServer()), string.Join(", ", groupBy.ToArray()));
            }

            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                int i = 0;
                // min and maxValue start at double.MaxValue and double.MinValue. If the query
                // returns no rows, these starting values go into the aggregates row unchanged.
                double lastValue = min;
                double intervalWidth = 0;
                ds.Frequencies.BeginLoadData();
                FrequencyDistributionDataSet.FrequenciesRow row = null;
                while (reader.Read())
                {
                    row = ds.Frequencies.NewFrequenciesRow();

                    // The count is added to totalCount for every row, including the null group. It
                    // is added to totalNonNullCount only inside the non-null branch below.
                    long cnt = Convert.ToInt64(reader.GetValue(1));
                    row.Count = cnt;
                    totalCount += (ulong)cnt;
                    ulong cntd = Convert.ToUInt64(reader.GetValue(3));
                    row.CountDistinct = cntd;
                    row.Min = DatabaseUtils.GetDouble(reader, 4, 0);
                    row.Max = DatabaseUtils.GetDouble(reader, 5, 0);
                    row.Average = DatabaseUtils.GetDouble(reader, 6, 0);

                    // Because rows are sorted descending, the first non-null value read becomes
                    // maxValue, guarded by i so that it is set once. Every later non-null value
                    // overwrites min, which ends as the smallest. The bin width is taken from the
                    // first non-null row that reports a non-zero width.
                    if (!reader.IsDBNull(0))
                    {
                        lastValue = Convert.ToDouble(reader.GetValue(0));
                        row.Value = lastValue;
                        if (i == 0)
                        {
                            maxValue = lastValue;
                            i++;
                        }
                        min = lastValue;
                        if (intervalWidth == 0)
                        {
                            intervalWidth = DatabaseUtils.GetDouble(reader, 2, 0);
                        }
                        totalNonNullCount += (ulong)cnt;
                    }
                    else
                    {
                        // A null group has no value, so its distinct count is forced to 1 to
                        // represent the single null class.
                        row.CountDistinct = 1;
                    }

                    ds.Frequencies.AddFrequenciesRow(row);
                }
                ds.Frequencies.EndLoadData();

                // ok post-process nulls
                if (ds.Frequencies.Count > 0)
                {
                    // With no width from SQL, as in per-value mode, the width is the value range
                    // divided by the row count. For example, max 100, min 10 and 9 rows give 10.
                    // The row count includes a null group if one exists.
                    if (intervalWidth == 0)
                    {
                        intervalWidth = (maxValue - min) / ds.Frequencies.Count; // approximation
                    }

                    // Runs only when at least one row was read. It may adjust totalCount, min and
                    // maxValue through ref, so the aggregates row and percentages below use the
                    // adjusted values.
                    ds.ProcessNullRow(nullHandling, nullValue, isColumnIntegral, intervalWidth, totalNonNullCount, ref totalCount, ref min, ref maxValue);
                }

                ds.Aggregates.AddAggregatesRow(min, maxValue, totalCount);
                // Percentages are computed from the final totalCount, so this call must come after
                // the null-row processing and the aggregates row.
                ds.UpdatePercentOfPopulation(totalCount);

                ds.AcceptChanges();
            }

            return ds;
        }

        public Form GetSPPropertiesForm(DataSet ds, DataRow definitionRow, bool isNew)
        {
            return new frmSPProperties(ds as SPDataSet, definitionRow as SPDataSet.DefinitionRow, isNew);
        }

        public Form GetExplainQueryForm(string connectionString, string sql)
        {
            return new frmExplainQuery(connectionString, sql);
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
        /// Creates a separate schema helper from the provider's connection string and disposes it
        /// after the single column query. objectID is passed by ref to that helper, but it is a
        /// local copy, so any change the helper makes never reaches this method's caller.
        /// </summary>
        public static List<ColumnInfo> GetColumnsSingleTableNetezza(BaseDataProvider provider, long objectID, VersionInfo version)
        {
            List<ColumnInfo> cols = new List<ColumnInfo>();
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(provider.ConnectionString))
            {
                cols = helper.GetColumnsSingleTable(ref objectID, string.Empty, string.Empty, version, NodeKind.Table);
            }
            return cols;
        }

        /// <summary>
        /// The snippet set is parsed from the DefaultCodeSnippets resource on first access and
        /// cached in codeSnippets. Later reads return the same instance.
        /// </summary>
        public CodeSnippets CodeSnippets
        {
            get
            {
                if (codeSnippets == null)
                {
                    codeSnippets = new CodeSnippets(Resources.DefaultCodeSnippets);
                }
                return codeSnippets;
            }
        }

        /// <summary>
        /// name and sql are left empty on every path. Only editForm carries a result, and only for
        /// function, table-function and aggregate types. Any other UDx type throws
        /// ApplicationException.
        /// </summary>
        public virtual bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            bool result = false;
            name = string.Empty;
            sql = string.Empty;
            editForm = null;

            switch (udxType)
            {
                case DatabaseUtils.UDXType.Function:
                case DatabaseUtils.UDXType.TableFunction:
                case DatabaseUtils.UDXType.Aggregate:
                    {
                        editForm = new frmEditUDX(connectionString, string.Empty, udxType, null);
                        // If the edit form reports that it did not initialize, it is disposed and
                        // editForm is reset to null. The caller then gets false together with a
                        // null form and never has to dispose it.
                        result = ((frmEditUDX)editForm).IsInitialized;
                        if (!result)
                        {
                            editForm.Dispose();
                            editForm = null;
                        }
                        return result;
                    }
                default:
                    {
                        throw new ApplicationException("The requested UDx type is not supported by Netezza.");
                    }
            }
        }

        /// <summary>
        /// Emits up to two ALTER statements, each followed by a blank line. The rename comes first
        /// and the ownership change second. Names are compared case-insensitively unless the system
        /// is case-sensitive, so on a case-insensitive server "Sales" to "SALES" produces no
        /// rename. If neither name nor owner differs, the result is an empty string.
        /// </summary>
        private string GetRenameEntityDDL(string oldOwner, string oldName, string newOwner, string newName, string arguments,
                                          bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem, string objectType)
        {
            StringBuilder sb = new StringBuilder();
            if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0)
            {
                // The argument order in the template is objectType, old qualified name, arguments
                // and then new quoted name. This lets arguments follow the old name directly to
                // identify an overload. The old owner is included only when scriptOwner is true.
                sb.AppendFormat(@"ALTER {0} {1}{3} RENAME TO {2};", objectType, SqlUtils.GetQualifiedName(scriptOwner? oldOwner : string.Empty, oldName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.GetQuotedIdentifier(newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), arguments).AppendLine().AppendLine();
            }
            if (string.Compare(oldOwner, newOwner, !isCaseSensitiveSystem) != 0)
            {
                // The owner statement addresses the object by newName, because the rename
                // statement above has already run by the time this one executes. It uses the old
                // owner as the qualifier when scriptOwner is set.
                sb.AppendFormat(@"ALTER {0} {1}{3} OWNER TO {2};", objectType, SqlUtils.GetQualifiedName(scriptOwner ? oldOwner : string.Empty, newName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), newOwner, arguments).AppendLine().AppendLine();
            }
            return sb.ToString();
        }

        public virtual string GetRenameTableDDL(string oldOwner, string oldSchema, string oldName,
                                                string newOwner, string newSchema, string newName,
                                                bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBTable);
        }

        public virtual string GetRenameViewDDL(string oldOwner, string oldSchema, string oldName,
                                               string newOwner, string newSchema, string newName,
                                               bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBView);
        }

        /// <summary>
        /// Emits the same object keyword as the view rename, DBView, rather than a separate
        /// keyword.
        /// </summary>
        public virtual string GetRenameMatViewDDL(string oldOwner, string oldSchema, string oldName,
                                                  string newOwner, string newSchema, string newName,
                                                  bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBView);
        }

        /// <summary>
        /// A name change is rejected with a blocking message box, and oldName is then passed as the
        /// new name. Only an ownership statement can result, and the text is empty when the owner
        /// is unchanged. The UDF and UDA rename methods below behave the same way.
        /// </summary>
        public virtual string GetRenameSPDDL(string oldOwner, string oldSchema, string oldName,
                                             string arguments,
                                             string newOwner, string newSchema, string newName,
                                             bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0)
            {
                MessageBox.Show(BaseConfig.Cfg.MainForm, "Renaming Stored Procedures, Functions and Aggregates is not supported by NPS at the moment." + Environment.NewLine
                    + "You can only change the object ownership.", "Renaming not supported", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, oldName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBSP);
        }

        /// <summary>
        /// Returns an empty string for every input, so no rename script is produced for scalar
        /// functions. The table-function and window-function rename methods below do the same.
        /// </summary>
        public virtual string GetRenameScalarFunctionDDL(string oldOwner, string oldSchema, string oldName,
                                                         string arguments,
                                                         string newOwner, string newSchema, string newName,
                                                         bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public virtual string GetRenameTableFunctionDDL(string oldOwner, string oldSchema, string oldName,
                                                        string arguments,
                                                        string newOwner, string newSchema, string newName,
                                                        bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public virtual string GetRenameUDFDDL(string oldOwner, string oldSchema, string oldName,
                                              string arguments,
                                              string newOwner, string newSchema, string newName,
                                              bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0)
            {
                MessageBox.Show(BaseConfig.Cfg.MainForm, "Renaming Stored Procedures, Functions and Aggregates is not supported by NPS at the moment." + Environment.NewLine
                    + "You can only change the object ownership.", "Renaming not supported", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, oldName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBUDF);
        }

        public virtual string GetRenameUDADDL(string oldOwner, string oldSchema, string oldName,
                                              string arguments,
                                              string newOwner, string newSchema, string newName,
                                              bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (string.Compare(oldName, newName, !isCaseSensitiveSystem) != 0)
            {
                MessageBox.Show(BaseConfig.Cfg.MainForm, "Renaming Stored Procedures, Functions and Aggregates is not supported by NPS at the moment." + Environment.NewLine
                    + "You can only change the object ownership.", "Renaming not supported", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, oldName, arguments, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBUDA);
        }

        public virtual string GetRenameWindowFunctionDDL(string oldOwner, string oldSchema, string oldName,
                                                         string arguments,
                                                         string newOwner, string newSchema, string newName,
                                                         bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        #endregion Implementation of ISchemaHelper

    }
}
