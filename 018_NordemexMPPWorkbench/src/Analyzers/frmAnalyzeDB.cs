/*
 * Runs schema checks against a database on a worker thread and lists each problem found, with a
 * severity, in a read-only grid bound to an in-memory dataset. The constructor builds the UI and
 * reads the server's case rules once. OnLoad then starts ExecuteAnalysis on a background thread,
 * so the form's handle exists before the worker calls BeginInvoke or Invoke. The worker loads
 * columns and, only for the checks switched on, the keys. For each table it runs count queries,
 * and each nonzero count becomes a grid row through AddFinding, which adds rows on the UI thread.
 * Both the Abort button and closing the form abort the thread; the worker turns that abort into an
 * error and reports it like any other.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// Database schema analysis, an MDI child: on a worker thread it runs the checks chosen in the
    /// options (AnalyzeQueries' primary key, unique key and foreign key scripts, foreign key data types,
    /// and on Netezza the skew of _V_TABLE_STORAGE_STAT) over the tables to check and lists the
    /// findings with their severity.
    /// </summary>
    public class frmAnalyzeDB : Form
    {
        private readonly string connectionString;
        private readonly AnalyzerOptions options;
        private readonly bool showSchema;
        private readonly DataProviderType providerType;
        /// <summary>
        /// Created with its check types loaded, because AddFinding looks up each finding's type by
        /// ID in ds.CheckTypes.
        /// </summary>
        private readonly AnalyzeResultsDataSet ds = AnalyzeResultsDataSet.CreateWithCheckTypes();
        private readonly DataGridView grdMain = new DataGridView();
        private readonly TextBox edtDetails = new TextBox();
        private readonly Label lblStatus = new Label();
        private readonly Button btnAbort = new Button();
        /// <summary>
        /// Both case flags are set in the constructor and only read by the worker, which starts
        /// later in OnLoad, so the worker sees the server's values and not these defaults.
        /// </summary>
        private bool isLowerCaseSystem;
        private bool isCaseSensitiveSystem = true;
        private Thread thread;

        public frmAnalyzeDB(string connectionString, List<DBObjectInfo> tables, AnalyzerOptions options, bool showSchema, DataProviderType providerType)
        {
            this.connectionString = connectionString;
            this.options = options;
            this.showSchema = showSchema;
            this.providerType = providerType;
            Text = string.Format("Database Analysis ({0} @ {1})", GetConnectionStringDBName(connectionString), GetConnectionStringHost(connectionString));
            ClientSize = new Size(900, 520);
            // Extra text column holding the check type's name, filled by AddFinding so the grid
            // shows a readable type next to each finding.
            ds.Checks.Columns.Add("CheckType", typeof(string));

            Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 30 };
            btnAbort.Text = "Abort";
            btnAbort.Location = new Point(4, 3);
            // thread is null until OnLoad, so an early click does nothing; disabling the button
            // stops a second click from aborting again.
            btnAbort.Click += delegate { if (thread != null) { btnAbort.Enabled = false; thread.Abort(); } };
            lblStatus.Location = new Point(90, 8);
            lblStatus.AutoSize = true;
            pnlTop.Controls.AddRange(new Control[] { btnAbort, lblStatus });
            grdMain.Dock = DockStyle.Fill;
            grdMain.ReadOnly = true;
            grdMain.AllowUserToAddRows = false;
            grdMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdMain.DataSource = ds.Checks;
            // RowIndex is -1 for the header, which clears the details box; otherwise it shows the
            // DetailsMessage of the ds.Checks row at the grid's row index.
            grdMain.RowEnter += (s, e) => edtDetails.Text = e.RowIndex > -1 ? Convert.ToString(ds.Checks.Rows[e.RowIndex]["DetailsMessage"]) : string.Empty;
            edtDetails.Dock = DockStyle.Bottom;
            edtDetails.Multiline = true;
            edtDetails.ReadOnly = true;
            edtDetails.Height = 80;
            // Docked controls added later claim their edge first, so pnlTop and edtDetails take
            // the top and bottom and the grid fills what is left.
            Controls.Add(grdMain);
            Controls.Add(edtDetails);
            Controls.Add(pnlTop);

            // A helper of its own, disposed at once; the worker opens a separate helper for the
            // analysis.
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
            {
                isLowerCaseSystem = helper.IsLowerCaseServer();
                isCaseSensitiveSystem = helper.IsCaseSensitiveServer();
            }
        }

        /// <summary>The findings, filled by the worker thread.</summary>
        public AnalyzeResultsDataSet Results { get { return ds; } }

        /// <summary>Raised on the UI thread when the analysis ends; the argument is its error or null.</summary>
        public event Action<Exception> AnalysisFinished;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // As a background thread it does not keep the process alive if the application exits
            // mid-analysis.
            thread = new Thread(ExecuteAnalysis) { IsBackground = true };
            thread.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a thread still running is aborted; the worker's final Invoke sits in a
            // try/catch for when the form is already going away.
            if (thread != null && thread.IsAlive)
                thread.Abort();
            base.OnFormClosing(e);
        }

        private void SetStatus(string status)
        {
            // BeginInvoke does not wait, so status updates never hold up the worker's queries.
            BeginInvoke(new Action(() => lblStatus.Text = status));
        }

        /// <summary>Severity: the check's base plus its addition scaled by the share of rows concerned (0..1).</summary>
        private void AddFinding(DataCheckKind check, DBObjectInfo table, string columnName, string message, double share)
        {
            // Share is clamped to 0..1 before scaling. Example: base 50, addition 40, share 0.25
            // gives 50 + 10 = 60; a share of 3 is clamped to 1 and gives 90.
            double severity = options.GetBaseSeverity(check) + options.GetSeverityAddition(check) * Math.Max(0, Math.Min(1, share));
            string entity = table.FormatName(showSchema, false, isLowerCaseSystem, isCaseSensitiveSystem);
            // Invoke waits for the UI thread because ds.Checks is bound to grdMain, so rows must
            // be added on the thread that owns the grid.
            Invoke(new Action(() =>
            {
                var type = ds.CheckTypes.FindByCheckTypeID((int)check);
                DataRow row = ds.Checks.AddChecksRow(type, entity, columnName, message, severity);
                row["CheckType"] = type.Name;
            }));
        }

        private long Count(BaseDataProvider provider, string sql)
        {
            object value = provider.ExecuteScalar(sql, CommandType.Text);
            // A null or DBNull result, such as a query returning no row, counts as zero, which
            // means no finding.
            return value == null || value == DBNull.Value ? 0 : Convert.ToInt64(value);
        }

        private void ExecuteAnalysis()
        {
            Exception error = null;
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    BaseDataProvider provider = helper.DataProvider;
                    VersionInfo version = helper.ServerVersion;
                    SetStatus("Reading keys and columns...");
                    // A null result becomes an empty dictionary so the TryGetValue calls for
                    // foreign key columns need no null check.
                    Dictionary<long, List<ColumnInfo>> columns = helper.GetColumns(-1, version) ?? new Dictionary<long, List<ColumnInfo>>();
                    // A null dictionary marks a check that is switched off. Foreign keys are
                    // loaded when either foreign key check is on, because the type check also
                    // walks them.
                    Dictionary<long, List<PKColumnInfo>> pks = options.CheckPKs ? helper.GetPrimaryKeyColumns(-1, -1, version) : null;
                    Dictionary<long, List<UKColumnsInfo>> uks = options.CheckUKs ? helper.GetUniqueKeyColumns(-1, -1, version) : null;
                    Dictionary<long, List<FKInfo>> fks = options.CheckFKs || options.CheckFKTypes ? helper.GetForeignKeys(-1, -1, version) : null;
                    foreach (DBObjectInfo table in options.TablesToCheck)
                    {
                        SetStatus(string.Format("Checking table {0}...", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem)));
                        // total of -1 means not counted yet. The row count runs at most once per
                        // table, and only when a finding needs its share. Example: the first
                        // finding counts 1000 rows and later findings reuse 1000.
                        long total = -1;
                        Func<long> rows = () => total > -1 ? total : (total = Count(provider, "SELECT COUNT(*) FROM " + table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem)));
                        // An empty script skips the primary key check for this table.
                        string sql = pks != null ? AnalyzeQueries.GetCheckPKScript(table, pks, isLowerCaseSystem, isCaseSensitiveSystem) : string.Empty;
                        long bad;
                        // bad is assigned inside the condition; && stops the count query from
                        // running when the script is empty.
                        if (sql.Length > 0 && (bad = Count(provider, sql)) > 0)
                            AddFinding(DataCheckKind.PrimaryKeyViolation, table, null, string.Format("The primary key {0} has {1} value(s) that occur more than once.", pks[table.ID][0].PkName, bad), (double)bad / Math.Max(1, rows()));
                        List<UKColumnsInfo> tableUks;
                        // Tables with no unique keys have no entry and are skipped.
                        if (uks != null && uks.TryGetValue(table.ID, out tableUks))
                            foreach (UKColumnsInfo uk in tableUks)
                                if (uk.Columns != null && uk.Columns.Count > 0 && (bad = Count(provider, AnalyzeQueries.GetCheckUKScript(table, uk, isLowerCaseSystem, isCaseSensitiveSystem))) > 0)
                                    AddFinding(DataCheckKind.UniqueKeyViolation, table, null, string.Format("The unique key {0} has {1} value(s) that occur more than once.", uk.Name, bad), (double)bad / Math.Max(1, rows()));
                        List<FKInfo> tableFks;
                        if (fks != null && fks.TryGetValue(table.ID, out tableFks))
                            foreach (FKInfo fk in tableFks)
                            {
                                List<ColumnInfo> parentColumns, childColumns;
                                // A table with no column entry leaves its list null; the FK script
                                // gets it as null, and the type check below is skipped.
                                columns.TryGetValue(fk.PkTableID, out parentColumns);
                                columns.TryGetValue(table.ID, out childColumns);
                                // The orphan-row query runs only when CheckFKs is on; CheckFKTypes
                                // alone still reaches the type comparison.
                                if (options.CheckFKs && (bad = Count(provider, AnalyzeQueries.GetCheckFKScript(table, fk, parentColumns, childColumns, isLowerCaseSystem, isCaseSensitiveSystem))) > 0)
                                    AddFinding(DataCheckKind.ForeignKeyViolation, table, null, string.Format("The foreign key {0} has {1} row(s) with no matching row in {2}.", fk.FkName, bad, fk.PkTable), (double)bad / Math.Max(1, rows()));
                                // Key columns are paired by position, up to the shorter of the two
                                // lists.
                                if (options.CheckFKTypes && parentColumns != null && childColumns != null)
                                    for (int i = 0; i < fk.PkFields.Count && i < fk.FkFields.Count; i++)
                                    {
                                        ColumnInfo parent = AnalyzeQueries.GetColumnByName(parentColumns, fk.PkFields[i]);
                                        ColumnInfo child = AnalyzeQueries.GetColumnByName(childColumns, fk.FkFields[i]);
                                        // Type names are compared ignoring case. Share 1 gives the
                                        // full severity addition, since a type mismatch does not
                                        // depend on row counts.
                                        if (parent != null && child != null && string.Compare(parent.Type, child.Type, true) != 0)
                                            AddFinding(DataCheckKind.ForeignKeyDataType, table, child.Name, string.Format("The foreign key {0} column {1} is {2}, while the key it refers to, {3}.{4}, is {5}. Joins on them need a conversion.", fk.FkName, child.Name, child.Type, fk.PkTable, parent.Name, parent.Type), 1);
                                    }
                            }
                    }
                    // Skew is kept by Netezza's storage statistics only.
                    if (options.CheckSkew && (providerType == DataProviderType.NetezzaODBC || providerType == DataProviderType.NetezzaOleDb))
                    {
                        // Skew is checked once for the whole database, after the per-table loop.
                        SetStatus("Checking table skew...");
                        // Reader columns as used here: 0 is the table ID, 1 bytes allocated, 2
                        // bytes used, 3 the skew.
                        using (IDataReader reader = provider.ExecuteReader(AnalyzeQueries.GetCheckSkewScript(options.SkewMinValue, options.SkewMinTableSize), CommandType.Text))
                            while (reader.Read())
                            {
                                // Rows whose table is not among the tables to check give null and
                                // are ignored; an unreadable ID becomes -1.
                                DBObjectInfo table = options.FindTableByID(DatabaseUtils.GetLong(reader, 0, -1));
                                double skew = Convert.ToDouble(reader.GetValue(3));
                                if (table != null)
                                    AddFinding(DataCheckKind.BadSkew, table, null, string.Format("The table's skew is {0:0.###} ({1} bytes allocated, {2} used). Consider another distribution key.", skew, reader.GetValue(1), reader.GetValue(2)), skew / (options.SkewMinValue * 10));
                            }
                    }
                }
                SetStatus("Finished");
            }
            catch (ThreadAbortException)
            {
                // ResetAbort stops the abort from being raised again at the end of the catch, so
                // the final report below still runs.
                Thread.ResetAbort();
                error = new Exception("Aborted by the user.");
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                error = ex;
            }
            try
            {
                // Invoke throws once the form's handle is gone, for example after closing; the
                // empty catch ends the thread quietly then.
                Invoke(new Action(() =>
                {
                    btnAbort.Enabled = false;
                    // A subscriber gets the error, or null, in place of the form's own error box
                    // or its "no problems" message.
                    if (AnalysisFinished != null) AnalysisFinished(error);
                    else if (error != null) Utilities.ShowErrorDefault(error.Message);
                    else if (ds.Checks.Count == 0) MessageBox.Show(this, "The Workbench found no problems in the tables selected.", "Database Analysis Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            }
            catch { }
        }
    }
}
