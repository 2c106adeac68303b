/*
 * Runs a data-driven schema analysis for a set of tables on a background thread and shows the
 * resulting suggestions in a read-only grid, with the selected suggestion's full text in a details
 * box below it. Load starts a worker thread on ExecuteAnalysis. That method reads every table's
 * column definitions once, then calls DoCheck for each table in options.TablesToCheck. DoCheck
 * runs one generated SQL script per table and passes its single aggregate row to the per-column
 * Analyze methods. Every UI change made from the worker goes through Invoke with the private
 * delegates, so ds, the progress panel and the status label are only touched on the form's thread.
 * ThreadFinished restores the controls and reports errors, or reports that nothing was found.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Licensing;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.Properties;


namespace Nordemex.MPP.Workbench.Analyzers
{
    public partial class frmAnalyzeSchema : Form
    {
        /// <summary>
        /// Delegate types that the worker thread hands to Control.Invoke, so the matching form
        /// methods run on the UI thread; each signature mirrors the method it wraps.
        /// </summary>
        private delegate void SetStatusDelegate(string status);
        private delegate void SetStepCountDelegate(int count);
        private delegate void SetStepIndexDelegate(int idx);
        private delegate void ThreadFinishedDelegate(Exception ex, bool fatal);
        private delegate void AddCheckResultDelegate(int checkTypeID, string entityName, string columnName, string detailsMessage);
        /// <summary>
        /// Used for the window title, for the schema helpers and for the data provider the worker
        /// creates.
        /// </summary>
        private string connectionString = String.Empty;
        /// <summary>
        /// Reset in Load just before the worker starts; tmrExecTime_Tick shows the time elapsed
        /// since this moment.
        /// </summary>
        private DateTime startDateTime = DateTime.Now;
        /// <summary>
        /// Results store: its Checks table is the grid's data source, and AddCheckResult looks up
        /// CheckTypes rows by id to label each new row.
        /// </summary>
        private TableAnalyzeResultsDataSet ds = TableAnalyzeResultsDataSet.CreateWithCheckTypes();
        private List<DBObjectInfo> tables;
        private AnalyzerOptions options;
        /// <summary>
        /// True from Load until ThreadFinished; CheckControls derives button, grid and menu states
        /// from it.
        /// </summary>
        private bool isExecuting;
        private Thread thread;
        private VersionInfo version;
        /// <summary>
        /// Defaults used when the connection string is empty; otherwise the constructor replaces
        /// them with the server's answers. These flags are passed to every name-formatting and
        /// quoting call.
        /// </summary>
        private bool isCaseSensitiveSystem = true;
        private bool isLowerCaseSystem = false;
        /// <summary>
        /// Left at the enum's default unless the constructor reads it from the server; it selects
        /// provider-specific SQL and type sizes.
        /// </summary>
        private DataProviderType providerType;

        /// <summary>
        /// The constructor opens a schema helper once to learn the server's identifier casing and
        /// provider type, before any analysis thread exists.
        /// </summary>
        public frmAnalyzeSchema(string connectionString, List<DBObjectInfo> tables, AnalyzerOptions options, bool showSchema)
        {
            InitializeComponent();
            this.connectionString = connectionString;
            this.tables = tables;
            this.options = options;
            // Additional adjustments that could not be made in designer
            ds.Checks.Columns.Add("CheckType", typeof(string));
            // The grid is bound after the extra CheckType column is added, so colCheckType, whose
            // DataPropertyName is CheckType, finds a column to display; AddCheckResult fills it
            // from the check type's Name.
            grdMain.DataSource = ds.Checks;
            // Add default context menu
            grdMain.SetDefaultContextMenu();
            // Detect server case
            if (!String.IsNullOrEmpty(connectionString))
            {
                // Skipped for an empty connection string, which keeps the defaults:
                // case-sensitive, not lower-case, default provider type.
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    isLowerCaseSystem = helper.IsLowerCaseServer();
                    isCaseSensitiveSystem = helper.IsCaseSensitiveServer();
                    providerType = helper.DataProvider.ProviderType;
                }
            }
        }
        #region Form events
        /// <summary>
        /// toolStrip1 is hidden on the form itself; merging it into the application's main
        /// toolstrip makes the Abort button appear there while this form is active, and Deactivate
        /// reverts the merge.
        /// </summary>
        private void frmAnalyzeSchema_Activated(object sender, EventArgs e)
        {
            // Activate toolstrip
            ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }

        private void frmAnalyzeSchema_Deactivate(object sender, EventArgs e)
        {
            // Restore toolstrip
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        /// <summary>
        /// Builds the title from the connection string and then launches the worker. For example,
        /// database sales, host db1 and port 5432 give "Data Analysis (sales @ db1:5432)". With no
        /// port, the port part is empty. With no host, the designer title is kept.
        /// </summary>
        private void frmAnalyzeSchema_Load(object sender, EventArgs e)
        {
            // Form title
            string s = DatabaseUtils.GetConnectionStringHost(connectionString);
            if (!String.IsNullOrEmpty(s))
            {
                string port = DatabaseUtils.GetConnectionStringToken(connectionString, "port");
                port = !String.IsNullOrEmpty(port) ? ":" + port : port;
                this.Text = string.Format("Data Analysis ({0} @ {1}{2})", DatabaseUtils.GetConnectionStringDBName(connectionString), s, StringUtils.Coalesce(port, String.Empty));
            }
            // Run the analysis
            ThreadStart ths = new ThreadStart(ExecuteAnalysis);
            // isExecuting is set and CheckControls runs before Start, so Abort is enabled and the
            // grid is disabled before the worker can add any rows.
            thread = new Thread(ths);
            isExecuting = true;
            CheckControls();
            startDateTime = DateTime.Now;
            thread.Start();
        }

        #endregion

        #region Thread management
        /// <summary>
        /// Runs on the UI thread through Invoke, once per worker run. It stops the elapsed-time
        /// timer and hides the progress controls through CheckControls. It flashes and beeps, per
        /// configuration, when the MDI parent is minimized or no form of the application is active.
        /// A fatal error closes the form. A non-fatal error or an abort leaves partial results
        /// visible. A clean run with zero rows shows the congratulation box instead.
        /// </summary>
        private void ThreadFinished(Exception ex, bool fatal)
        {
            tmrExecTime.Enabled = false;
            isExecuting = false;
            CheckControls();
            SetStatus("Finished");

            // Flash if neccessary
            if ((this.MdiParent != null && this.MdiParent.WindowState == FormWindowState.Minimized) || Form.ActiveForm == null)
            {
                if (Config.Cfg.QAFlashInactiveWindow)
                {
                    Win32.FlashWindow(this.MdiParent, 14, 0, 0);
                }
                if (Config.Cfg.QAMessageBeepOnInactiveWindow)
                {
                    Win32.MessageBeep(MessageBoxIcon.Asterisk);
                }
            }
            if (ex != null)
            {
                Utilities.ShowErrorDefault(ex.Message);
                if (fatal)
                {
                    this.Close();
                }
            }
            else
            {
                if (ds.Checks.Count == 0)
                {
                    MessageBox.Show(this, "Congratulations! The Workbench has no suggestions for optimizing the schema for the tables selected.", "Schema Analysis Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// A count of zero hides the progress panel and leaves the bar untouched. Value is reset to
        /// 0 before Maximum is set, so a bar left from an earlier, larger range stays valid.
        /// </summary>
        private void SetStepCount(int count)
        {
            pnlProgress.Visible = count > 0;
            if (count > 0)
            {
                pbrSteps.Value = 0;
                pbrSteps.Maximum = count;
            }
        }

        /// <summary>
        /// Out-of-range indexes are ignored, and any exception is swallowed, so progress updates
        /// can never stop the analysis. DoCheck passes 1 for the first table, so with 5 tables the
        /// label reads "Performing check 1 out of 5".
        /// </summary>
        private void SetStepIndex(int idx)
        {
            try
            {
                if (pnlProgress.Visible && pbrSteps.Maximum > 0 &&
                     idx >= pbrSteps.Minimum && idx <= pbrSteps.Maximum)
                {
                    pbrSteps.Value = idx;
                    lblSteps.Text = String.Format("Performing check {0} out of {1}", pbrSteps.Value, pbrSteps.Maximum);
                }
            }
            catch { }
        }

        private void SetStatus(string status)
        {
            try { lblStatus.Text = status; }
            catch { }
        }


        /// <summary>
        /// Check type ids that are missing from ds.CheckTypes are dropped silently. Callers pass a
        /// TableColumnsCheckKind value as the id. The CheckType text is copied into the row here
        /// because that column was added at run time and is not filled by AddChecksRow.
        /// </summary>
        private void AddCheckResult(int checkTypeID, string entityName, string columnName, string detailsMessage)
        {
            TableAnalyzeResultsDataSet.CheckTypesRow cRow = ds.CheckTypes.FindByCheckTypeID(checkTypeID);
            if (cRow != null)
            {
                try
                {
                    DataRow row = ds.Checks.AddChecksRow(cRow, entityName, columnName, detailsMessage);
                    row["CheckType"] = cRow.Name;
                    this.grdMain.Invalidate();
                }
                catch { }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It builds one script for the whole table, covering all its
        /// columns and the enabled check kinds. It reads only the first row: column 0 holds the
        /// total row count, and the other fields are named per column with the column's AttNumber
        /// as a suffix. A table with zero rows produces no suggestions.
        /// </summary>
        private void DoCheck(BaseDataProvider provider, DBObjectInfo table, List<ColumnInfo> columns, ref int stepIdx)
        {
            this.Invoke(new SetStatusDelegate(this.SetStatus), String.Format("Checking table {0}...", table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem)));
            string sql = AnalyzeQueries.GetAnalyzeTableDataScript(table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem), 
                                                                  columns, options.ColumnChecks, isLowerCaseSystem,
                                                                  isCaseSensitiveSystem, providerType);
            // stepIdx grows for every table, even when no script is generated, so later tables
            // still report their true position against the count set in SetStepCount.
            stepIdx++;
            if (!String.IsNullOrEmpty(sql))
            {
                this.Invoke(new SetStepIndexDelegate(this.SetStepIndex), stepIdx);
                using (IDataReader reader = provider.ExecuteReader(sql, CommandType.Text))
                {
                    if (reader.Read())
                    {
                        long totalCount = DatabaseUtils.GetLong(reader, 0, 0);
                        if (totalCount > 0)
                        {                            
                            foreach (ColumnInfo column in columns)
                            {
                                // Check for null data                               
                                if (!column.IsNotNull &&
                                     ((options.ColumnChecks & TableColumnsCheckKind.Nullability) ==
                                      TableColumnsCheckKind.Nullability))
                                {
                                    AnalyzeNullableColumn(table, reader, totalCount, column);
                                }                                
                                // Check varchar data
                                bool isVarchar = DataTypesHelper.IsVarchar(column.Type);
                                // The type classes exclude one another in order: varchar first,
                                // then integral, then other numeric. A column therefore gets at
                                // most one of the length, integer or numeric checks, in addition
                                // to the nullability check.
                                bool isInteger = !isVarchar && DataTypesHelper.IsIntegralType(column.Type);
                                bool isNumeric = !isVarchar && !isInteger && DataTypesHelper.IsNumericType(column.Type);
                                bool isPreciseNumeric = isNumeric && DataTypesHelper.IsPreciseNumericType(column.Type);
                                int dataTypeSize = DataTypesHelper.GetDataTypeSize(column.Type, providerType);
                                // Each check also needs its bit in options.ColumnChecks, so
                                // disabled kinds are skipped even when the generated script
                                // returned their fields.
                                if (isVarchar && ((options.ColumnChecks & TableColumnsCheckKind.VarcharLength) == TableColumnsCheckKind.VarcharLength))
                                {
                                    AnalyzeVarcharColumn(table, reader, column, dataTypeSize);
                                }
                                if (isInteger && ((options.ColumnChecks & TableColumnsCheckKind.IntegerData) == TableColumnsCheckKind.IntegerData))
                                {
                                    AnalyzeIntegralColumn(table, reader, column, dataTypeSize);
                                }
                                if (isPreciseNumeric && ((options.ColumnChecks & TableColumnsCheckKind.NumericData) == TableColumnsCheckKind.NumericData))
                                {
                                    AnalyzePreciseNumericColumn(table, reader, column);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses MAX_LEN_n, MAX_DEC_DIGITS_n, MIN_n and MAX_n. The observed length is reduced by one
        /// before it is used as the precision, and a result of 0 or less ends the check. A missing
        /// MIN or MAX field leaves that bound at 0.
        /// </summary>
        private void AnalyzePreciseNumericColumn(DBObjectInfo table, IDataReader reader, ColumnInfo column)
        {
            int idx = 0;
            int totalPrecision = 0;
            int totalScale = 0;
            decimal minVal = 0;
            decimal maxVal = 0;
            string fieldName = String.Format("MAX_LEN_{0}", column.AttNumber);
            string fieldName2 = String.Format("MAX_DEC_DIGITS_{0}", column.AttNumber);
            string fieldName3 = String.Format("MIN_{0}", column.AttNumber);
            string fieldName4 = String.Format("MAX_{0}", column.AttNumber);
            if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName)) > -1)
            {
                totalPrecision  = DatabaseUtils.GetInt(reader, idx, 0);
                if (totalPrecision > 0)
                {
                    totalPrecision--;
                    if (totalPrecision > 0)
                    {
                        if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName2)) > -1)
                        {
                            totalScale = DatabaseUtils.GetInt(reader, idx, 0);
                            if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName3)) > -1)
                            {
                                // Flooring the minimum and ceiling the maximum widen the range to
                                // whole numbers. For example, -2.5 and 7.1 become -3 and 8 before
                                // an integer type is chosen.
                                minVal = Decimal.Floor(DatabaseUtils.GetDecimal(reader, idx, 0));
                                if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName4)) > -1)
                                {
                                    maxVal = Decimal.Ceiling(DatabaseUtils.GetDecimal(reader, idx, 0));
                                }
                            }
                            // Check for integer
                            int calculatedPrecision = 0;
                            int calculatedScale = 0;
                            DataTypesHelper.ExtractPrecionsAndScale(column.Type, out calculatedPrecision, out calculatedScale);
                            string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false,
                                                                             isLowerCaseSystem, isCaseSensitiveSystem);
                            // With no decimal digits in the data and bounds that fit Int64, the
                            // suggestion is the smallest integer type GetMinDataTypeForValue
                            // returns for the range. This suggestion is added without comparing
                            // against the declared size.
                            if (totalScale == 0 && minVal >= Int64.MinValue && maxVal <= Int64.MaxValue)
                            {
                                int minDataTypeSize = 0;
                                string minDataType = DataTypesHelper.GetMinDataTypeForValue(Convert.ToInt64(minVal),
                                                                                            Convert.ToInt64(maxVal),
                                                                                            out minDataTypeSize,
                                                                                            providerType);

                                string message = String.Format("A numeric column {0} is declared {1}.\r\nThe actual values contained in that column fall in a range covered by the data type {2}.\r\nConsider altering the column data type to be {2}.",
                                                    columnName, column.Type, minDataType);
                                this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.NumericData, 
                                            table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem),
                                            columnName, message);
                            }
                            else
                            {
                                // Otherwise a tighter NUMERIC is suggested only when the declared
                                // precision or scale exceeds the observed one. For example, a
                                // column declared numeric(12,4) with MAX_LEN 7 and 2 decimal
                                // digits gives NUMERIC(6,2).
                                if (calculatedPrecision > totalPrecision || calculatedScale > totalScale)
                                {
                                    string dataType = String.Format("NUMERIC({0},{1})", totalPrecision, totalScale);
                                    string message = String.Format("A numeric column {0} is declared {1}.\r\nThe actual values contained in that column fall in a range covered by the data type {2}.\r\nConsider altering the column data type to be {2}.",
                                            columnName, column.Type, dataType);
                                    this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.NumericData, 
                                                table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem),
                                                columnName, message);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// NOTNULL_n holds the count of non-null values. It equals totalCount only when no row is
        /// NULL, and DoCheck has already ensured that totalCount is above 0. A missing field
        /// produces no result.
        /// </summary>
        private void AnalyzeNullableColumn(DBObjectInfo table, IDataReader reader, long totalCount, ColumnInfo column)
        {
            int idx = 0;
            string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false,
                                                             isLowerCaseSystem, isCaseSensitiveSystem);
            string fieldName = String.Format("NOTNULL_{0}", column.AttNumber);
            if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName)) > -1)
            {
                long notNullCount = DatabaseUtils.GetLong(reader, idx, 0);
                if (notNullCount == totalCount)
                {
                    string message = String.Format("A nullable column {0} contains no NULL values. Consider making it NOT NULL to save space.",
                            columnName);
                    this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.Nullability,
                                table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem),
                                columnName, message);
                }
            }
        }

        /// <summary>
        /// A NULL MAX_LEN_n, as when every value is NULL, reads as -1 and skips both checks. For
        /// example, varchar(100) with longest value 40 yields a length suggestion. A column can
        /// receive both a length suggestion and a whitespace suggestion.
        /// </summary>
        private void AnalyzeVarcharColumn(DBObjectInfo table, IDataReader reader, ColumnInfo column, int dataTypeSize)
        {
            int idx = 0;
            int maxLen = 0;
            string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false,
                                                             isLowerCaseSystem, isCaseSensitiveSystem);
            string fieldName = String.Format("MAX_LEN_{0}", column.AttNumber);
            if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName)) > -1)
            {
                maxLen = DatabaseUtils.GetInt(reader, idx, -1);
                if (maxLen > -1 && dataTypeSize > maxLen)
                {
                    string message = String.Format("A character column {0} is declared {1}.\r\nThe max length of actual data in that column is {2}. Consider altering the column length.",
                            columnName, column.Type, maxLen);
                    this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.VarcharLength,
                                table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem),
                                columnName, message);
                }
            }
            if (maxLen > 0)
            {
                fieldName = String.Format("MAX_LEN_TRIM_{0}", column.AttNumber);
                if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName)) > -1)
                {
                    int maxTrimLen = DatabaseUtils.GetInt(reader, idx, -1);
                    // A trimmed maximum below the raw maximum means some value has leading or
                    // trailing whitespace, for example 40 raw versus 36 trimmed.
                    if (maxTrimLen < maxLen)
                    {
                        string message = String.Format("A character column {0} is declared {1}.\r\nIt contains leading and trailing whitespaces that could be trimmed from it if they are not significant.\r\nThe actual data length without the whitespaces in this column is {2}.\r\nConsider altering the column length and populating it with trimmed trailing spaces.",
                            columnName, column.Type, maxTrimLen);
                        this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.VarcharLength,
                                    table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem), 
                                    columnName, message);
                    }
                }
            }
        }

        /// <summary>
        /// NULL MIN_n or MAX_n values read as 0. GetMinDataTypeForValue returns the smallest type
        /// holding both bounds together with its byte size. A suggestion is made only when the
        /// declared size is larger; for example, a declared 8-byte type holding 0 to 200 is
        /// reported if the helper returns a smaller size.
        /// </summary>
        private void AnalyzeIntegralColumn(DBObjectInfo table, IDataReader reader, ColumnInfo column, int dataTypeSize)
        {
            int idx = 0;
            long minVal = 0;
            long maxVal = 0;
            string fieldName = String.Format("MIN_{0}", column.AttNumber);
            string fieldName2 = String.Format("MAX_{0}", column.AttNumber);
            if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName)) > -1)
            {
                minVal = DatabaseUtils.GetLong(reader, idx, 0);
                if ((idx = DatabaseUtils.GetOrdinal(reader, fieldName2)) > -1)
                {
                    maxVal = DatabaseUtils.GetLong(reader, idx, 0);
                    int size = 0;
                    string dataType = DataTypesHelper.GetMinDataTypeForValue(minVal, maxVal, out size, providerType);
                    if (dataTypeSize > size)
                    {
                        string columnName = SqlUtils.GetQuotedIdentifier(column.Name, false,
                                                                         isLowerCaseSystem, isCaseSensitiveSystem);
                        string message = String.Format("An integral column {0} is declared {1} ({2} bytes of storage space.)\r\nThe MIN and MAX values contained in actual data in that column ({5} and {6} respectively) fall in a range covered by the data type {3} ({4} bytes of storage space.)\r\nConsider altering the column data type to be {3}.",
                                columnName, column.Type, dataTypeSize, dataType, size, minVal, maxVal);
                        this.Invoke(new AddCheckResultDelegate(this.AddCheckResult), TableColumnsCheckKind.IntegerData, 
                                    table.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem), columnName, message);
                    }
                }
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Lazily fetches the server version through a separate schema helper on first use, then
        /// returns the cached value. ExecuteAnalysis reads it on the worker thread.
        /// </summary>
        private VersionInfo Version
        {
            get
            {
                if (null == version)
                {
                    using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(connectionString))
                    {
                        version = schemaHelper.ServerVersion;
                    }
                }
                return version;
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Worker thread entry point; the data provider it creates lives for the whole run and is
        /// disposed at the end. hasData stays false until the column definitions are loaded, so
        /// failures before that point are reported as fatal and close the form, while later
        /// failures keep the partial results.
        /// </summary>
        private void ExecuteAnalysis()
        {
            using (BaseDataProvider provider = Utilities.CreateDataProvider(connectionString, Utilities.Log))
            {
                bool hasData = false;
                try
                {
                    Dictionary<long, List<ColumnInfo>> allColumns = null;
                    this.Invoke(new SetStatusDelegate(this.SetStatus), "Reading tables column definitions...");
                    
                    using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                        allColumns = helper.GetColumns(-1, Version);
                    if (null == allColumns || allColumns.Count == 0)
                        throw new ApplicationException("Error reading table columns infomation. Please make sure you have sufficient permissions on reading system views.");

                    hasData = true;
                    int count = options.TablesToCheck.Count;
                    // The step count comes from TablesToCheck, the same list the loop below walks,
                    // so the last stepIdx equals the bar's Maximum.
                    this.Invoke(new SetStepCountDelegate(this.SetStepCount), count);
                    if (options.ColumnCheckNullability)
                    {
                        UsageReporting.RecordFeature("Analyze", "ColumnCheckNullability");
                    }
                    if (options.ColumnCheckVarcharLength)
                    {
                        UsageReporting.RecordFeature("Analyze", "ColumnCheckVarcharLength");
                    }
                    if (options.ColumnCheckIntegerData)
                    {
                        UsageReporting.RecordFeature("Analyze", "ColumnCheckIntegerData");
                    }
                    if (options.ColumnCheckNumericData)
                    {
                        UsageReporting.RecordFeature("Analyze", "ColumnCheckNumericData");
                    }
                    int stepIdx = 0;
                    foreach (DBObjectInfo table in options.TablesToCheck)
                    {
                        List<ColumnInfo> columns = null;
                        allColumns.TryGetValue(table.ID, out columns);
                        DoCheck(provider, table, columns, ref stepIdx);
                    }
                    this.Invoke(new ThreadFinishedDelegate(this.ThreadFinished), null, false);
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    Exception ex = new Exception("Aborted by the user.");
                    // Invoke throws if the form's handle is already gone, for example after the
                    // form has closed; these calls are wrapped so the worker still ends quietly.
                    try { this.Invoke(new ThreadFinishedDelegate(this.ThreadFinished), ex, false); }
                    catch { }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                    try { this.Invoke(new ThreadFinishedDelegate(this.ThreadFinished), ex, !hasData); }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Called from Load and ThreadFinished, so menu states reflect those two moments. The grid
        /// is disabled while rows are being added. Copy needs at least one selected row, and export
        /// needs at least one row in the bound DataTable.
        /// </summary>
        private void CheckControls()
        {
            btnAbort.Enabled = isExecuting;
            lblProgress.Visible = isExecuting;
            grdMain.Enabled = !isExecuting;
            if (!isExecuting)
            {
                pnlProgress.Hide();
            }
            bool canCopy = grdMain.DataSource != null;
            if (canCopy && grdMain.DataSource is DataTable)
            {
                canCopy = (grdMain.DataSource as DataTable).Rows.Count > 0;
            }            
            int selCount = canCopy ? grdMain.SelectedRows.Count : 0;
            mnuEditCopy.Enabled = selCount > 0;
            mnuEditCopyNoHeaders.Enabled = selCount > 0;
            mnuEditExportExcel.Enabled = canCopy;
            mnuEditExportCSV.Enabled = canCopy;
        }
        #endregion


        #region Toolbar buttons

        /// <summary>
        /// Fires every 500 ms from form creation. For example, 75 elapsed seconds display as
        /// "0:01:15". Hours are not padded, and whole days are not shown.
        /// </summary>
        private void tmrExecTime_Tick(object sender, EventArgs e)
        {
            try
            {
                TimeSpan execTime = DateTime.Now - this.startDateTime;
                lblProgress.Text = String.Format("{0}:{1}:{2}   ",
                    execTime.Hours, execTime.Minutes.ToString("00"), execTime.Seconds.ToString("00"));
            }
            catch { }            
        }

        /// <summary>
        /// The button is disabled first so a second click cannot abort again; the worker's
        /// ThreadAbortException handler then reports the abort through ThreadFinished.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            if (thread != null)
            {
                btnAbort.Enabled = false;
                thread.Abort();
            }
        }

        /// <summary>
        /// Shows the full Details text of the entered row in the rich text box. A header row index
        /// of -1 clears the box, and a null cell value becomes an empty string.
        /// </summary>
        private void grdMain_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            string message = String.Empty;
            if (e.RowIndex > -1)
            {
                DataGridViewRow row = grdMain.Rows[e.RowIndex];
                DataGridViewCell cell = row.Cells[grdMain.Columns["colDetailsMessage"].Index];
                message = StringUtils.Coalesce(cell.Value, String.Empty).ToString();
            }
            edtDetails.Text = message;
        }


        /// <summary>
        /// The boolean passed to GridUtils.CopyGridData differs between this handler (false) and
        /// the With Headers handler (true).
        /// </summary>
        private void pmnuGridCopy_Click(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(this, grdMain, false);
        }

        private void pmnuGridWithHeaders_Click(object sender, EventArgs e)
        {
            GridUtils.CopyGridData(this, grdMain, true);
        }

        /// <summary>
        /// Export is delegated to the grid itself; the Excel and CSV handlers differ only in the
        /// grid method they call.
        /// </summary>
        private void pmnuGridExportExcel_Click(object sender, EventArgs e)
        {
            grdMain.ExportToExcel();
        }

        private void pmnuGridExportCSV_Click(object sender, EventArgs e)
        {
            grdMain.ExportToCSV();
        }
        #endregion
    }
}
