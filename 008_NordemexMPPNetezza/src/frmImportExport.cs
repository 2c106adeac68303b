/*
 * Moves data between a file and a database table by running SQL built around an external-table
 * clause, and acts as both the dialog and a background job. The constructor picks import or export
 * mode from whether an unload statement was given. It fills one editor with the main statement and
 * a second, read-only editor with a clause generated from the file name and format options. OK
 * validates the options, hides the form and runs the combined SQL on a worker thread, which
 * registers the form with frmJobMonitor. The outcome goes to JobFinished subscribers if there are
 * any, otherwise to message boxes on the UI thread. Cancel or AbortJob cancels the running command
 * and aborts the thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// The form instance is itself the IJob passed to frmJobMonitor.AddJob, so its job members
    /// describe the run started from this form.
    /// </summary>
    public class frmImportExport : Form, IJob
    {
        /// <summary>
        /// Set once in the constructor. It chooses the editor layout, the file dialog, the
        /// generated clause and the wording of every message.
        /// </summary>
        private bool isImport = true;
        private string connectionString = string.Empty;
        private string targetTable = string.Empty;
        /// <summary>
        /// Query text for export; a null or empty value puts the form in import mode.
        /// </summary>
        private string unloadStatement = string.Empty;

        /// <summary>
        /// Editable statement: an INSERT ... SELECT prefix in import mode, the unload query in
        /// export mode.
        /// </summary>
        private Control edtSQL;
        /// <summary>
        /// Read-only editor whose text is always rewritten by UpdateUsing.
        /// </summary>
        private Control edtUsing;
        /// <summary>
        /// Separate instance filled from the configured defaults and bound to ctlParams, which
        /// edits it.
        /// </summary>
        private LoadDataParams loadParams;

        public frmImportExport(string connectionString, string targetTable, string unloadStatement)
        {
            this.connectionString = connectionString;                                    
            this.targetTable = targetTable;
            this.unloadStatement = unloadStatement;
            
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            isImport = string.IsNullOrEmpty(unloadStatement);

            this.Text = isImport ? "Import Data" : "Export Data";
            gbxFile.Text = isImport ? " Data Source " : " Data Destination ";

            loadParams = new LoadDataParams();
            // Configured defaults replace the designer values that InitializeComponent assigned to
            // ctlParams.
            BaseConfig.Cfg.LoadDataParams.CopyTo(loadParams);
            ctlParams.LoadParams = loadParams;
            ctlParams.ForLoad = isImport;

            edtSQL = SQLEditor.CreateSQLEditControl("edtSQL", null, null, null, false, true, null, DatabaseUtils.GetDataProviderType(connectionString));
            // Panel1 is the top pane of the horizontally split container. Import shows the INSERT
            // above its EXTERNAL clause, and export shows the CREATE EXTERNAL TABLE clause above
            // the query, matching the order in which the SQL property joins them.
            edtSQL.Parent = isImport ? (Control)splitSQL.Panel1 : splitSQL.Panel2;
            edtSQL.Dock = DockStyle.Fill;
            
            edtUsing = SQLEditor.CreateSQLEditControl("edtUsing", null, null, null, false, true, null, DatabaseUtils.GetDataProviderType(connectionString));
            edtUsing.Parent = isImport ? (Control)splitSQL.Panel2 : splitSQL.Panel1;
            edtUsing.Dock = DockStyle.Fill;

            // Read-only because UpdateUsing overwrites it from the options and the file name.
            SQLEditor.SetReadOnly(edtUsing, true);

            string sqlText = string.Empty;
            if (isImport)
            {
                // For targetTable SALES this gives "INSERT INTO SALES", a line break, then "SELECT
                // * FROM ". The generated EXTERNAL clause completes that statement.
                sqlText = string.Format("INSERT INTO {0}\r\nSELECT * FROM ", targetTable);                                
            }
            else
            {                
                sqlText = unloadStatement;
            }

            SQLEditor.SetText(edtSQL, sqlText);

            CheckControls();
        }

        /// <summary>
        /// Import picks the source file with the open dialog and export picks the destination with
        /// the save dialog. Cancelling either dialog leaves the file name unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            if (isImport)
            {
                if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                    edtFileName.Text = dlgOpen.FileName;
            }
            else
            {
                if (dlgSave.ShowDialog(this) == DialogResult.OK)
                    edtFileName.Text = dlgSave.FileName;
            }
        }


        private void CheckControls()
        {
        }

        /// <summary>
        /// Rebuilds the external-table clause from the current format options and file name.
        /// Trailing line breaks are trimmed from the option text so the export suffix follows it
        /// directly.
        /// </summary>
        private void UpdateUsing()
        {
            string extTableSQL = string.Empty;
            using (NetezzaSchemaHelper schemaHelper = new NetezzaSchemaHelper())
            {
                extTableSQL = schemaHelper.GetExtTableUsingClause(ctlParams.LoadParams, true).TrimEnd(new char[] { '\r', '\n' });
            }

            if (isImport)
            {
                // Backslashes and single quotes are doubled to form a SQL string literal, so
                // C:\in\o'k.txt becomes 'C:\\in\\o''k.txt'.
                extTableSQL = string.Format("EXTERNAL '{0}'\r\n", edtFileName.Text.Replace(@"\", @"\\").Replace("'", "''")) + extTableSQL;
            }
            else
            {
                // Export gives CREATE EXTERNAL TABLE 'path', the options, then "AS ", which the
                // SQL property follows with the unload query.
                extTableSQL = string.Format("CREATE EXTERNAL TABLE '{0}'\r\n", edtFileName.Text.Replace(@"\", @"\\").Replace("'", "''")) + extTableSQL + "\r\nAS ";
            }            

            SQLEditor.SetText(edtUsing, extTableSQL);
        }

        /// <summary>
        /// Refreshes the generated clause each time the SQL tab becomes current, so it reflects
        /// edits made on the Options tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedIndex == 1)
            {
                UpdateUsing();
            }
        }

        /// <summary>
        /// Regenerates the clause first, so the executed text uses the latest file name and options
        /// even if the SQL tab was never opened. Import returns the statement followed by the
        /// clause; export returns the clause followed by the query.
        /// </summary>
        private string SQL
        {
            get
            {
                UpdateUsing();
                
                string sql = SQLEditor.GetSelectionOrText(edtSQL, true);                
                string usingClause = SQLEditor.GetSelectionOrText(edtUsing, true);

                return string.Format("{0}\r\n{1}", isImport ? sql : usingClause, isImport ? usingClause : sql);
            }
        }

        #region Import/Export

        /// <summary>
        /// Runs on the UI thread through ExecThreadFinished. Cancellation is checked first, so an
        /// aborted run is reported as aborted whatever error it carried. Success and warning set
        /// DialogResult to OK; an error leaves it unchanged. The finally block re-enables the form
        /// on every path.
        /// </summary>
        private void QueryExecuted(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled)
        {
            try
            {
                execThread = null;

                // Alerts are raised only when the MDI parent is minimized or no application form
                // is active, and each one only if enabled in configuration.
                if ((MdiParent != null && MdiParent.WindowState == FormWindowState.Minimized) ||
                    (Form.ActiveForm == null))
                {
                    if (BaseConfig.Cfg.QAFlashInactiveWindow)
                    {
                        Win32.FlashWindow(MdiParent, 14u, 0, 0);
                    }

                    if (BaseConfig.Cfg.QAMessageBeepOnInactiveWindow)
                    {
                        Win32.MessageBeep(MessageBoxIcon.Asterisk);
                    }
                }

                if (cancelled)
                {
                    MessageBox.Show(this, "The process was aborted by the user.", "Aborted",
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (error == null && string.IsNullOrEmpty(warning))
                {

                    // rowsAffected keeps its initial -1 when no count was obtained, which is shown
                    // as "<unknown>".
                    MessageBox.Show(this, string.Format("Data {3} `{0}` successfully.\r\n\t\t\t\t\t\t\r\nDuration: {1} sec.\r\nRows Affected: {2}",
                        Path.GetFullPath(edtFileName.Text), duration.TotalSeconds, rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), isImport ? "imported from" : "exported to"),
                        "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                }
                else if (error == null)
                {
                    MessageBox.Show(this, string.Format("Data {4} `{0}` successfully.\r\n\t\t\t\t\t\t\r\nDuration: {1} sec.\r\nRows Affected: {2}\r\nWARNING: {3}",
                        Path.GetFullPath(edtFileName.Text), duration.TotalSeconds, rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), warning, isImport ? "imported from" : "exported to"),
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this, string.Format(@"Unable to {1} the data. Error: {0}.", error.Message, isImport ? "import" : "export"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                SetExecuting(false);
            }
        }

        private delegate void ThreadFinishedDelegate(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled);
        private void ExecThreadFinished(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled)
        {
            // Control.Invoke is synchronous, so the worker thread waits here until QueryExecuted,
            // including its message box, has returned.
            this.Invoke(new ThreadFinishedDelegate(QueryExecuted), duration, rowsAffected, error, warning, cancelled);
        }

        /// <summary>
        /// Values captured on the UI thread before the worker starts, so the worker does not read
        /// controls. tableName is used only in the job description.
        /// </summary>
        private class ExecThreadParams
        {
            public string connectionString = string.Empty;
            public string sql;
            public string fileName = string.Empty;
            public string tableName = string.Empty;
            public Dictionary<string, object> JobParameters;
        }

        /// <summary>
        /// Read by Abort on the UI thread and cleared at the start of QueryExecuted.
        /// </summary>
        private Thread execThread = null;
        /// <summary>
        /// Set by provider_CommandCreated when the provider builds its command, so Abort can cancel
        /// a statement in flight. It is reset to null on every exit path.
        /// </summary>
        private IDbCommand activeCommand = null;
        /// <summary>
        /// Worker thread entry. It registers the job, runs pars.sql as a single non-query,
        /// classifies the result as success, NOTICE warning, error or abort, and reports it in the
        /// finally block.
        /// </summary>
        public void ExecuteThreadProc(object o)
        {
            TimeSpan duration = TimeSpan.Zero;
            int rowsAffected = -1;
            string warning = string.Empty;
            Exception thrown = null;
            bool isAborting = false;
            string fileName = string.Empty;

            try
            {
                ExecThreadParams pars = (ExecThreadParams)o;
                fileName = pars.fileName;

                // Add job
                string dbName = DatabaseUtils.GetConnectionStringDBName(pars.connectionString);
                string host = DatabaseUtils.GetConnectionStringHost(pars.connectionString);
                string server = string.Format("DB: {0}, HOST: {1}", dbName, host);

                // Example: "Data import from C:\a.txt to SALES (DB: D, HOST: H)". The source and
                // destination swap in export mode.
                JobDescription = string.Format("Data {0} from {1} to {2} ({3})", isImport ? "import" : "export", isImport ? pars.fileName : pars.tableName, isImport ? pars.tableName : pars.fileName, server);
                // The start time is taken before the provider is created, so duration also covers
                // provider setup.
                JobStartTime = DateTime.Now;
                frmJobMonitor.AddJob(this, pars.JobParameters);

                try
                {
                    // Execute queries
                    BaseDataProvider prov = Utilities.CreateDataProvider(connectionString, Utilities.Log);
                    try
                    {
                        prov.CommandCreated += new BaseDataProvider.CommandCreatedEventHandler(provider_CommandCreated);
                        prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

                        activeCommand = null;
                        DateTime stopTime = DateTime.Now;

                        try
                        {
                            // A progress subscriber that throws is logged and ignored, so it
                            // cannot stop the load.
                            if (JobProgress != null)
                            {
                                // Notify load started
                                try
                                {                                    
                                    JobProgressEventArgs progressArgs = new JobProgressEventArgs(string.Format("{0} data...", isImport ? "Importing" : "Exporting"), -1);
                                    JobProgress(this, progressArgs);
                                }
                                catch (Exception ex)
                                {
                                    Utilities.Log.error(ex);
                                }
                            }

                            rowsAffected = prov.ExecuteNonQuery(pars.sql, CommandType.Text, null);
                            stopTime = DateTime.Now;
                            activeCommand = null;
                        }
                        catch (Exception e)
                        {
                            activeCommand = null;
                            // An OLE DB or ODBC exception whose message starts with "NOTICE:" is
                            // treated as a warning. The run counts as finished, rowsAffected stays
                            // -1 and the message is reported. Any other exception is logged,
                            // recorded in thrown and rethrown to the outer handlers.
                            if (e is OleDbException || e is OdbcException)
                            {
                                stopTime = DateTime.Now;
                                if (e.Message.StartsWith("NOTICE:"))
                                {
                                    warning = e.Message;
                                }
                                else
                                {
                                    Utilities.Log.error(e);
                                    thrown = e;
                                    throw;
                                }
                            }
                            else
                            {
                                Utilities.Log.error(e);
                                thrown = e;
                                throw;
                            }

                        }
                        // Measured from JobStartTime. On a NOTICE it uses the time the exception
                        // was caught.
                        duration = stopTime - JobStartTime;
                    }
                    finally
                    {
                        prov?.Dispose();
                    }
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    activeCommand = null;
                    isAborting = true;
                }
                catch (Exception e)
                {
                    activeCommand = null;
                    Utilities.Log.error(e);
                    if (e is OleDbException && (e as OleDbException).Errors.Count > 0)
                        warning = (e as OleDbException).Errors[0].Message;
                    else if (e is OdbcException && (e as OdbcException).Errors.Count > 0)
                        warning = (e as OdbcException).Errors[0].Message;
                    thrown = e;
                }

            }
            finally
            {
                // The outcome is reported exactly once: to JobFinished subscribers if any exist,
                // otherwise through the UI-thread message boxes.
                activeCommand = null;
                if (JobFinished != null)
                {
                    DoJobFinished(fileName, rowsAffected, warning, thrown, isAborting);
                }
                else
                {
                    ExecThreadFinished(duration, rowsAffected, thrown, warning, isAborting);
                }
            }
        }
        /// <summary>
        /// Builds the same four outcomes as QueryExecuted in the same order, cancelled first, but
        /// as event arguments. It runs on the worker thread, and exceptions thrown by subscribers
        /// are logged.
        /// </summary>
        private void DoJobFinished(string fileName, int rowsAffected, string warning, Exception error, bool cancelled)
        {
            JobFinishedEventArgs args = null;
            if (cancelled)
            {
                args = new JobFinishedEventArgs(string.Empty, new ApplicationException("The process has been aborted by the user"), cancelled);
            }
            else if (error == null && string.IsNullOrEmpty(warning))
            {
                args = new JobFinishedEventArgs(string.Format("Data {2} `{0}` file successfully.\r\nRows Affected: {1}", Path.GetFullPath(fileName),
                     rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), isImport ? "imported from" : "exported to"), null, cancelled);
            }
            else if (error == null)
            {
                args = new JobFinishedEventArgs(string.Format("WARNING: {3}\r\nData {2} `{0}` file with a warning\r\nRows Affected: {1}", Path.GetFullPath(fileName),
                     rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), isImport ? "imported from" : "exported to", warning), null, cancelled);
            }
            else
            {
                args = new JobFinishedEventArgs(string.Format("Unable to {1} data.\r\nError: {0}", error.Message, isImport ? "import" : "export"), error, cancelled);
            }

            try
            {
                JobFinished(this, args);
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
        }

        /// <summary>
        /// Called when the provider creates its command; keeps the command so the UI thread can
        /// cancel it.
        /// </summary>
        private void provider_CommandCreated(object sender, BaseDataProvider.CommandCreatedEventArgs e)
        {
            activeCommand = e.Command;
        }

        /// <summary>
        /// True from OK until QueryExecuted finishes. It blocks closing the form and turns Cancel
        /// into an abort.
        /// </summary>
        private bool isExecuting = false;

        /// <summary>
        /// While executing, tabs and OK are disabled, the status label shows, and Cancel stays
        /// enabled in red to signal that it aborts the run.
        /// </summary>
        private void SetExecuting(bool executing)
        {
            isExecuting = executing;
            tabControl1.Enabled = !isExecuting;
            btnOk.Enabled = !isExecuting;
            lblExecuting.Visible = isExecuting;
            btnCancel.Enabled = true;
            btnCancel.ForeColor = isExecuting ? Color.Red : btnBrowse.ForeColor;

            CheckControls();
        }

        /// <summary>
        /// Invalid options show an error and reset DialogResult to None, so the button's OK result
        /// does not close the dialog. Valid options hide the form, capture all inputs and start the
        /// worker.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            bool isValid = true;
            try
            {
                ctlParams.ValidateInput();
            }
            catch (Exception ex)
            {
                isValid = false;
                Utilities.ShowError("Invalid Input", ex.Message);
            }

            if (isValid)
            {
                Hide();
                // Set executing
                SetExecuting(true);

                // Create and start execution thread
                ParameterizedThreadStart p = new ParameterizedThreadStart(ExecuteThreadProc);
                execThread = new Thread(p);

                ExecThreadParams pars = new ExecThreadParams();
                pars.connectionString = connectionString;
                // Reading SQL regenerates the clause from the current file name and options.
                pars.sql = SQL;
                pars.fileName = edtFileName.Text.Trim();
                pars.tableName = targetTable;

                // ShowJobUI reads back these keys to reopen a prefilled dialog, so names and types
                // must match on both sides.
                pars.JobParameters = new Dictionary<string, object>();
                pars.JobParameters["connectionString"] = connectionString;
                pars.JobParameters["targetTable"] = targetTable;
                pars.JobParameters["unloadStatement"] = unloadStatement;
                pars.JobParameters["FileName"] = pars.fileName;
                pars.JobParameters["LoadParams"] = ctlParams.LoadParams;
                pars.JobParameters["sql"] = SQLEditor.GetSelectionOrText(edtSQL, true);
                pars.JobParameters["using"] = SQLEditor.GetSelectionOrText(edtUsing, true);

                execThread.Start(pars);
            }
            else
            {
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Closing is refused while a run is active, including the close caused by the Cancel
        /// button's DialogResult.
        /// </summary>
        private void frmImportExport_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = isExecuting;
        }

        /// <summary>
        /// While executing, DialogResult is reset to None so the form stays open until the worker
        /// reports. When idle, the button's Cancel result closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            if (isExecuting)
            {
                DialogResult = DialogResult.None;
                Abort();
            }
        }

        /// <summary>
        /// Cancels the in-flight command first, then aborts the worker thread, ignoring failures of
        /// either. Cancel is disabled so the abort is requested only once per run.
        /// </summary>
        private void Abort()
        {
            if (isExecuting)
            {
                lblExecuting.Text = "Cancelling, please wait...";
                lblExecuting.ForeColor = Color.Red;
                btnCancel.Enabled = false;

                // Cancel command
                if (activeCommand != null)
                {
                    try
                    {
                        activeCommand.Cancel();
                    }
                    catch
                    {

                    }
                }

                // Cancel thread
                if (execThread != null)
                {
                    try
                    {
                        execThread.Abort();
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Moving to the SQL tab first validates the options. If validation fails, the tab change
        /// is cancelled, so SelectedIndexChanged does not build a clause from invalid input.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.Action == TabControlAction.Selecting)
            {
                if (e.TabPageIndex == 1)
                {
                    try
                    {
                        ctlParams.ValidateInput();
                    }
                    catch (Exception ex)
                    {
                        e.Cancel = true;
                        Utilities.ShowError("Invalid Input", ex.Message);
                    }
                }
            }
        }

        #endregion

        #region IJob Members

        public event JobFinishedDelegate JobFinished;
        public string JobName => string.Format("Data {0} job", isImport ? "import" : "export");
        public event JobProgressDelegate JobProgress;
        public string JobDescription { get; private set; }
        public DateTime JobStartTime { get; private set; }
        public bool IsJobDisposed => IsDisposed;
        public bool JobSupportsUI => true;
        /// <summary>
        /// Opens a new dialog from the parameters saved in btnOk_Click. The saved file name, format
        /// and both SQL texts replace what the constructor generated. A missing key throws
        /// KeyNotFoundException. The dialog is modal, owned by the main form and disposed
        /// afterwards.
        /// </summary>
        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
            string connectionString = (string)jobParameters["connectionString"];
            string targetTable = (string)jobParameters["targetTable"];
            string unloadStatement = (string)jobParameters["unloadStatement"];
            using (frmImportExport dlg = new frmImportExport(connectionString, targetTable, unloadStatement))
            {
                dlg.edtFileName.Text = (string)jobParameters["FileName"];
                dlg.ctlParams.LoadParams = (LoadDataParams)jobParameters["LoadParams"];
                SQLEditor.SetText(dlg.edtSQL, (string)jobParameters["sql"]);
                SQLEditor.SetText(dlg.edtUsing, (string)jobParameters["using"]);
                dlg.ShowDialog(BaseConfig.Cfg.MainForm);
            }
        }

        /// <summary>
        /// Lets the job monitor stop the run the same way the Cancel button does.
        /// </summary>
        public void AbortJob()
        {
            Abort();
        }

        public Dictionary<string, string> AdditionalLogFiles { get; private set; }

        #endregion

        /// <summary>
        /// Joins the two editors' current text with a newline, edtSQL first, without regenerating
        /// the clause. Clipboard failures are shown to the user instead of being thrown.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            string sql = edtSQL.Text + System.Environment.NewLine + edtUsing.Text;
            try
            {
                Clipboard.SetText(sql);
            }
            catch (Exception ex)
            {
                Utilities.ShowErrorDefault(ex.Message);
            }
        }

        #region Windows Form Designer generated code

        private IContainer components = null;
        private Panel panel1;
        private Button btnCancel;
        private Button btnOk;
        private TabControl tabControl1;
        private TabPage pageOptions;
        private TabPage pageSQL;
        private GroupBox gbxFile;
        private Button btnBrowse;
        private TextBox edtFileName;
        private Label label1;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private GroupBox groupBox1;
        private ctlExtTableParams ctlParams;
        private SplitContainer splitSQL;
        private Label lblExecuting;
        private Button btnCopy;

        /// <summary>
        /// Disposes designer-created components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The LoadDataParams values and the captions set here are starting
        /// values; the constructor replaces the parameters, the form title and the file group
        /// caption. The file name starts as noname.txt.
        /// </summary>
        private void InitializeComponent()
        {
            LoadDataParams loadDataParams1 = new LoadDataParams();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmImportExport));
            this.panel1 = new Panel();
            this.btnCopy = new Button();
            this.lblExecuting = new Label();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.tabControl1 = new TabControl();
            this.pageOptions = new TabPage();
            this.groupBox1 = new GroupBox();
            this.ctlParams = new ctlExtTableParams();
            this.gbxFile = new GroupBox();
            this.btnBrowse = new Button();
            this.edtFileName = new TextBox();
            this.label1 = new Label();
            this.pageSQL = new TabPage();
            this.splitSQL = new SplitContainer();
            this.dlgOpen = new OpenFileDialog();
            this.dlgSave = new SaveFileDialog();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxFile.SuspendLayout();
            this.pageSQL.SuspendLayout();
            this.splitSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.lblExecuting);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(5, 401);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(445, 33);
            this.panel1.TabIndex = 10;
            // 
            // btnCopy
            // 
            this.btnCopy.Location = new Point(154, 7);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new Size(118, 23);
            this.btnCopy.TabIndex = 1;
            this.btnCopy.Text = "Copy to clipboard";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
            // 
            // lblExecuting
            // 
            this.lblExecuting.AutoSize = true;
            this.lblExecuting.ForeColor = Color.Green;
            this.lblExecuting.Location = new Point(7, 12);
            this.lblExecuting.Name = "lblExecuting";
            this.lblExecuting.Size = new Size(122, 13);
            this.lblExecuting.TabIndex = 2;
            this.lblExecuting.Text = "Executing, please wait...";
            this.lblExecuting.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(370, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(289, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.pageOptions);
            this.tabControl1.Controls.Add(this.pageSQL);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(5, 5);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(445, 396);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Selecting += new TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // pageOptions
            // 
            this.pageOptions.Controls.Add(this.groupBox1);
            this.pageOptions.Controls.Add(this.gbxFile);
            this.pageOptions.Location = new Point(4, 22);
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.Padding = new Padding(3);
            this.pageOptions.Size = new Size(437, 370);
            this.pageOptions.TabIndex = 0;
            this.pageOptions.Text = "Options";
            this.pageOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ctlParams);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(3, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(431, 309);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " File Format ";
            // 
            // ctlParams
            // 
            this.ctlParams.Dock = DockStyle.Fill;
            loadDataParams1.AdjustDistZeroInt = false;
            loadDataParams1.BoolStyle = "1_0";
            loadDataParams1.CharEncoding = "UTF8";
            loadDataParams1.Command = "";
            loadDataParams1.CrInString = false;
            loadDataParams1.CtrlChars = false;
            loadDataParams1.DateDelim = "-";
            loadDataParams1.DateStyle = "YMD";
            loadDataParams1.Delimiter = "|";
            loadDataParams1.Encoding = "internal";
            loadDataParams1.ErrTableName = "";
            loadDataParams1.ErrTableSchema = "";
            loadDataParams1.Format = "text";
            loadDataParams1.FormatOptions = "";
            loadDataParams1.IgnoreZero = false;
            loadDataParams1.IsWritable = false;
            loadDataParams1.Locations = null;
            loadDataParams1.LogDir = "";
            loadDataParams1.MaxErrors = 1L;
            loadDataParams1.MaxRows = 0L;
            loadDataParams1.NullValue = "NULL";
            loadDataParams1.QuotedValue = "DOUBLE";
            loadDataParams1.RejectLimit = -1;
            loadDataParams1.RejectLimitInRows = true;
            loadDataParams1.RequireQuotes = false;
            loadDataParams1.SkipRows = 0L;
            loadDataParams1.SocketBufSize = 8388608;
            loadDataParams1.TimeDelim = ":";
            loadDataParams1.TimeExtraZeros = false;
            loadDataParams1.TimeStyle = "24HOUR";
            loadDataParams1.TruncString = false;
            loadDataParams1.Y2Base = 1900;
            this.ctlParams.LoadParams = loadDataParams1;
            this.ctlParams.Location = new Point(3, 16);
            this.ctlParams.Name = "ctlParams";
            this.ctlParams.Size = new Size(425, 290);
            this.ctlParams.TabIndex = 0;
            // 
            // gbxFile
            // 
            this.gbxFile.Controls.Add(this.btnBrowse);
            this.gbxFile.Controls.Add(this.edtFileName);
            this.gbxFile.Controls.Add(this.label1);
            this.gbxFile.Dock = DockStyle.Top;
            this.gbxFile.Location = new Point(3, 3);
            this.gbxFile.Name = "gbxFile";
            this.gbxFile.Size = new Size(431, 55);
            this.gbxFile.TabIndex = 0;
            this.gbxFile.TabStop = false;
            this.gbxFile.Text = " Data Source/Destination ";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnBrowse.CausesValidation = false;
            this.btnBrowse.Location = new Point(401, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(24, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // edtFileName
            // 
            this.edtFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.edtFileName.Location = new Point(81, 17);
            this.edtFileName.Name = "edtFileName";
            this.edtFileName.Size = new Size(320, 20);
            this.edtFileName.TabIndex = 1;
            this.edtFileName.Text = "noname.txt";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&File name:";
            // 
            // pageSQL
            // 
            this.pageSQL.Controls.Add(this.splitSQL);
            this.pageSQL.Location = new Point(4, 22);
            this.pageSQL.Name = "pageSQL";
            this.pageSQL.Padding = new Padding(3);
            this.pageSQL.Size = new Size(437, 370);
            this.pageSQL.TabIndex = 1;
            this.pageSQL.Text = "SQL";
            this.pageSQL.UseVisualStyleBackColor = true;
            // 
            // splitSQL
            // 
            this.splitSQL.Dock = DockStyle.Fill;
            this.splitSQL.Location = new Point(3, 3);
            this.splitSQL.Name = "splitSQL";
            this.splitSQL.Orientation = Orientation.Horizontal;
            this.splitSQL.Size = new Size(186, 68);
            this.splitSQL.SplitterDistance = 31;
            this.splitSQL.TabIndex = 0;
            // 
            // dlgOpen
            // 
            this.dlgOpen.Filter = "Text Files|*.txt|CSV Files|*.csv|All files|*.*";
            this.dlgOpen.Title = "Import data from...";
            // 
            // dlgSave
            // 
            this.dlgSave.Filter = "Text Files|*.txt|CSV Files|*.csv|All files|*.*";
            this.dlgSave.Title = "Export data to...";
            // 
            // frmImportExport
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(455, 439);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportExport";
            this.Padding = new Padding(5);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import and Export Data";
            this.FormClosing += new FormClosingEventHandler(this.frmImportExport_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.pageOptions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.gbxFile.ResumeLayout(false);
            this.gbxFile.PerformLayout();
            this.pageSQL.ResumeLayout(false);
            this.splitSQL.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
