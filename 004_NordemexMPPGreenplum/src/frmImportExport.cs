/*
 * Shows a dialog that copies one table's rows between a local file and the database, in either
 * direction, using a COPY command streamed through Npgsql. The constructor and CheckControls adapt
 * the controls to the direction and format, and the SQL property turns the current control values
 * into the COPY statement shown on the SQL tab and run on OK. btnOk_Click validates the choices,
 * hides the form and starts a worker thread on ExecuteThreadProc, which opens its own connection
 * and hands the file stream to DoImport or DoExport. The worker reports through the IJob events
 * when a job monitor subscribes, and otherwise marshals the outcome back to QueryExecuted on the
 * UI thread. activeCommand and isExecuting are shared with Abort so that Cancel can stop a running
 * copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Npgsql;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;
using Nordemex.MPP.PostgreSQL;

namespace Nordemex.MPP.Greenplum
{
    /// <summary>
    /// Doubles as a job for the job monitor: ShowJobUI rebuilds a new dialog from the parameter
    /// dictionary saved by btnOk_Click, and AbortJob cancels a running copy.
    /// </summary>
    public class frmImportExport : Form, IJob
    {
        /// <summary>
        /// columns is the full column list of table; it fills both column pickers and decides
        /// whether a column list is written into the COPY statement.
        /// </summary>
        public frmImportExport(string connectionString, DBObjectInfo table, bool isImport, string serverEncoding,
            List<ColumnInfo> columns, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            InitializeComponent();

            this.connectionString = connectionString;
            this.table = table;
            this.isImport = isImport;
            this.columns = columns;
            this.isLowerCaseServer = isLowerCaseServer;
            this.isCaseSensitiveServer = isCaseSensitiveServer;

            edtSQL = SQLEditor.CreateSQLEditControl("edtSQL", null, null, null, false, true, null,
                DatabaseUtils.GetDataProviderType(connectionString));
            edtSQL.Parent = tabSQL;
            edtSQL.Dock = DockStyle.Fill;
            SQLEditor.SetReadOnly(edtSQL, true);

            // The designer texts hold a {0} placeholder, so these Format calls may run only once
            // per instance.
            Text = string.Format(Text, isImport ? "Import" : "Export");

            // For an export the table is the source and the file the destination; an import
            // reverses both.
            lblTable.Text = string.Format(lblTable.Text, !isImport ? "Source" : "Destination");
            edtTable.Text = table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer);

            lblFile.Text = string.Format(lblFile.Text, isImport ? "Source" : "Destination");

            // Setting the format raises cbxFormat_SelectedIndexChanged, which already sets the
            // delimiter and NULL value; the next two lines set the same Text-format defaults
            // again.
            cbxFormat.SelectedIndex = 0;
            cbxDelimiter.SelectedIndex = 2;
            cbxNullValue.SelectedIndex = 1;
            cbxQuote.SelectedIndex = 0;
            // The escape shown at first is the server's default; the list offers the backslash.
            cbxEscape.Text = DefaultEscape;
            cbxRejectLimit.SelectedIndex = 0;
            // Fill-missing-fields, reject limit and error table are import-only options;
            // CheckControls still toggles their Enabled state, but they stay hidden for an export.
            chkFillMissingFields.Visible = isImport;
            lblRejectLimit.Visible = isImport;
            edtRejectLimit.Visible = isImport;
            cbxRejectLimit.Visible = isImport;
            lblErrorTable.Visible = isImport;
            edtErrorTable.Visible = isImport;
            chkKeepErrorTable.Visible = isImport;

            // An empty server encoding falls back to UTF8; the combo is a drop-down list, so the
            // text must match one of the encodings added here.
            foreach (string s in CharsetSupport.GPServerEncodings)
                cbxServerEncoding.Items.Add(s);
            if (string.IsNullOrEmpty(serverEncoding))
                cbxServerEncoding.Text = "UTF8";
            else
                cbxServerEncoding.Text = serverEncoding;

            // Every .NET encoding is listed; the item whose name is utf-8, compared
            // case-insensitively, is preselected, and the first item is used when none matches.
            EncodingItem selItem = null;
            foreach (EncodingInfo i in Encoding.GetEncodings())
            {
                EncodingItem item = new EncodingItem {info = i};
                cbxFileEncoding.Items.Add(item);
                if (String.Compare(i.Name, "utf-8", true) == 0)
                    selItem = item;
            }
            if (selItem != null)
                cbxFileEncoding.SelectedItem = selItem;
            else
                cbxFileEncoding.SelectedIndex = 0;

            // All columns start on the included side, so the Selection tab initially matches the
            // "Include all columns" box.
            ctlIncludeColumns.SetData(columns, columns);
            ctlIncludeColumns.RightPaneTitle = "Included Columns";
            ctlColumns2.ShowUpDownButtons = false;
            // For an import the second picker drives FORCE NOT NULL and offers every column, with
            // the columns whose IsNotNull is set preselected; ORDER BY has no meaning for COPY
            // FROM, so it is hidden.
            if (isImport)
            {
                var list = (from col in columns where col.IsNotNull select col);
                ctlColumns2.SetData(columns, new List<ColumnInfo>(list));
                ctlColumns2.RightPaneTitle = @"Force NOT NULL";
                lblOrderBy.Visible = edtOrderBy.Visible = false;
            }
            else
            {
                // For an export the picker drives FORCE QUOTE and offers only columns whose type
                // DataTypesHelper.IsVarchar accepts, with nothing preselected.
                var list = (from col in columns where DataTypesHelper.IsVarchar(col.type) select col);
                ctlColumns2.SetData(new List<ColumnInfo>(list), null);
                ctlColumns2.RightPaneTitle = @"Force Quote Values (char columns)";
            }

            ActiveControl = edtFile;
            CheckControls();
        }

        #region Construction

        /// <summary>
        /// The ODBC-style connection string of the caller; ExecuteThreadProc rebuilds an Npgsql one
        /// from its host, port, database and login.
        /// </summary>
        private string connectionString = string.Empty;
        private readonly DBObjectInfo table;
        private readonly bool isImport;
        private readonly List<ColumnInfo> columns;

        /// <summary>
        /// execThread, activeCommand and isExecuting are written by the UI thread and the worker,
        /// and are read by Abort to stop a running copy.
        /// </summary>
        private Thread execThread;
        /// <summary>
        /// Holds the NpgsqlCopyIn or NpgsqlCopyOut in progress, or null; Abort checks its type to
        /// choose between cancelling and ending the copy.
        /// </summary>
        private object activeCommand;
        private bool isExecuting;
        private Control edtSQL;
        private bool isLowerCaseServer;
        private bool isCaseSensitiveServer;

        #endregion

        #region Check controls

        /// <summary>
        /// Recomputes the enabled and visible state of every option from the current values, so
        /// every change handler below simply calls it.
        /// </summary>
        private void CheckControls()
        {
            // An import needs the file to exist; an export only needs the folder of the target's
            // full path to exist, since the file is created.
            bool ok = ! string.IsNullOrEmpty(edtFile.Text.Trim());
            if (ok)
            {
                if (isImport)
                    ok = FileUtils.FileExists(edtFile.Text.Trim());
                else
                {
                    try
                    {
                        string folder = Path.GetDirectoryName(Path.GetFullPath(edtFile.Text.Trim()));
                        ok = Directory.Exists(folder);
                    }
                    catch
                    { }
                }
            }
            // OK also needs both encodings chosen; deeper checks run in btnOk_Click.
            btnOk.Enabled = ok && cbxServerEncoding.Text.Length > 0 && cbxFileEncoding.Text.Length > 0;
            // Header, quote, escape and the FORCE column picker apply only to CSV, so they are
            // disabled or hidden for Text.
            chkHasHeaders.Enabled = IsCSV;
            cbxQuote.Enabled = IsCSV;
            cbxEscape.Enabled = IsCSV;
            ctlIncludeColumns.Enabled = ! chkAllColumns.Checked;
            ctlColumns2.Visible = IsCSV;
            // A limit of 100 or more switches the unit back to rows, so a percentage limit stays
            // below 100; for example typing 150 with "%" selected yields "150 ROWS".
            if (edtRejectLimit.Value >= 100)
                cbxRejectLimit.SelectedIndex = 0;
            // The error table is only offered with a reject limit above zero, and Keep only once
            // an error table name is typed.
            lblErrorTable.Enabled = edtErrorTable.Enabled = edtRejectLimit.Value > 0;
            chkKeepErrorTable.Enabled = lblErrorTable.Enabled && edtErrorTable.Text.Trim().Length > 0;
        }

        private void edtFile_TextChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void cbxServerEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void cbxFileEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Switching format resets the delimiter and NULL value to that format's defaults (comma
        /// and empty string for CSV, tab and \N for Text), so SQL writes neither clause until the
        /// user changes them.
        /// </summary>
        private void cbxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsCSV)
            {
                FieldDelimiter = ",";
                cbxNullValue.SelectedIndex = 0;
            }
            else
            {
                FieldDelimiter = "\t";
                cbxNullValue.SelectedIndex = 1;
            }
            CheckControls();
        }

        #endregion

        #region File Browse Dialog

        /// <summary>
        /// The chosen dialog's FileOk handler copies the file name into edtFile, which in turn runs
        /// CheckControls.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            FileDialog dlg = isImport ? dlgOpen as FileDialog : dlgSave as FileDialog;
            dlg.ShowDialog(this);
        }

        private void dlgOpen_FileOk(object sender, CancelEventArgs e)
        {
            edtFile.Text = (sender as FileDialog).FileName;
        }

        private void dlgSave_FileOk(object sender, CancelEventArgs e)
        {
            edtFile.Text = (sender as FileDialog).FileName;
        }
        #endregion

        #region Parameters

        /// <summary>
        /// cbxFormat lists only Text and CSV, at indexes 0 and 1.
        /// </summary>
        private bool IsBinary { get { return cbxFormat.SelectedIndex == 2; } }
        private bool IsCSV { get { return cbxFormat.SelectedIndex == 1; } }

        /// <summary>
        /// The delimiter the server assumes for each format; SQL writes a DELIMITER clause only
        /// when the chosen one differs.
        /// </summary>
        private string DefaultFieldDelimiter { get { return IsCSV ? "," : "\t"; } }

        /// <summary>
        /// Maps the five fixed list entries to their characters; any other typed text is used as
        /// the delimiter itself.
        /// </summary>
        private string FieldDelimiter
        {
            get
            {
                switch (cbxDelimiter.SelectedIndex)
                {
                    case 0:
                        return "|";
                    case 1:
                        return ",";
                    case 2:
                        return "\t";
                    case 3:
                        return ":";
                    case 4:
                        return ";";
                    default:
                        return cbxDelimiter.Text;
                }
            }
            // Known delimiters select their list entry; any other value clears the selection first
            // so that the free text is kept instead of an entry.
            set
            {
                if (value == "|")
                    cbxDelimiter.SelectedIndex = 0;
                else if (value == ",")
                    cbxDelimiter.SelectedIndex = 1;
                else if (value == "\t")
                    cbxDelimiter.SelectedIndex = 2;
                else if (value == ":")
                    cbxDelimiter.SelectedIndex = 3;
                else if (value == ";")
                    cbxDelimiter.SelectedIndex = 4;
                else
                {
                    cbxDelimiter.SelectedIndex = -1;
                    cbxDelimiter.Text = value;
                }
            }
        }

        /// <summary>
        /// Turns a delimiter into the text written after DELIMITER. Control characters, backslash
        /// and quotes become backslash escapes; other printable ASCII stays as is; any other single
        /// character becomes its numeric code unquoted; a longer string is returned unchanged and
        /// unquoted. With quotes requested, literal results go through SqlUtils.DoubleStringQuotes
        /// and are wrapped in single quotes: ';' gives ';' quoted, a tab gives \t quoted, and
        /// character 1 gives the bare 1.
        /// </summary>
        public static string DelimiterToLiteral(string delimiter, bool addQuotesIfNeeded)
        {
            string s = delimiter;
            bool isLiteral = true;
            if (delimiter.Length == 1)
            {
                char c = delimiter[0];
                switch (c)
                {
                    case '\r':
                        s = @"\r";
                        break;
                    case '\n':
                        s = @"\n";
                        break;
                    case '\t':
                        s = @"\t";
                        break;
                    case '\b':
                        s = @"\b";
                        break;
                    case '\f':
                        s = @"\f";
                        break;
                    case '\\':
                        s = @"\\";
                        break;
                    case '\'':
                        s = @"\'";
                        break;
                    case '"':
                        s = "\\\"";
                        break;
                    default:
                        // Only codes 32 to 127 count as printable here; anything outside that
                        // range is written as a number.
                        isLiteral = c <= 127 && c >= 32;
                        if (!isLiteral)
                            s = ((short)c).ToString();
                        break;
                }
            }
            else
                isLiteral = false;
            // Quotes are added only for literal results, so numeric codes and multi-character
            // delimiters are written bare.
            if (addQuotesIfNeeded)
            {
                if (isLiteral)
                    s = "\'" + SqlUtils.DoubleStringQuotes(s) + "\'";
            }
            return s;
        }

        private string NullValue { get { return cbxNullValue.Text; } }
        /// <summary>
        /// Mirrors cbxFormat_SelectedIndexChanged: CSV uses the empty string and Text uses \N, so
        /// the defaults set there produce no NULL clause.
        /// </summary>
        private string DefaultNullValue { get { return IsCSV ? string.Empty : @"\N"; } }

        private string Quote { get { return cbxQuote.Text; } }
        private string DefaultQuote { get { return @""""; } }

        private string Escape { get { return cbxEscape.Text; } }
        // ESCAPE is written for CSV only, where the server's default escape is the quote character.
        private string DefaultEscape { get { return Quote; } }

        /// <summary>
        /// Builds the COPY statement from the controls. Option clauses collect in args, one per
        /// line; cols holds an optional column list; result holds the export's ORDER BY. For
        /// example an export of table t as CSV with a header and all columns gives COPY ( SELECT *
        /// FROM t ) TO STDOUT WITH CSV HEADER, spread over several lines.
        /// </summary>
        private string SQL
        {
            get
            {
                StringBuilder args = new StringBuilder();
                StringBuilder cols = new StringBuilder();
                StringBuilder result = new StringBuilder();

                if (IsBinary)
                    args.Append(" BINARY").AppendLine();
                // The delimiter and NULL clauses are written for both formats, but only when they
                // differ from the format's default.
                if (FieldDelimiter != DefaultFieldDelimiter)
                    args.AppendFormat(" DELIMITER {0}", DelimiterToLiteral(FieldDelimiter, true)).AppendLine();
                if (NullValue != DefaultNullValue)
                    args.AppendFormat(" NULL '{0}'", SqlUtils.DoubleStringQuotes(NullValue)).AppendLine();

                // CSV options follow the CSV keyword; quote and escape are compared with their
                // defaults so that unchanged values add nothing.
                if (IsCSV)
                {
                    args.Append(" CSV").AppendLine();
                    if (chkHasHeaders.Checked)
                        args.Append(" HEADER").AppendLine();
                    if (Quote != DefaultQuote)
                        args.AppendFormat(" QUOTE '{0}'", SqlUtils.DoubleStringQuotes(Quote)).AppendLine();
                    if (Escape != DefaultEscape)
                        args.AppendFormat(" ESCAPE '{0}'", SqlUtils.DoubleStringQuotes(Escape)).AppendLine();
                    // The second picker means FORCE NOT NULL on import and FORCE QUOTE on export,
                    // matching how the constructor filled it; nothing is written when no column is
                    // selected.
                    if (isImport)
                    {
                        if (ctlColumns2.SelectedColumns.Count > 0)
                            args.AppendFormat(" FORCE NOT NULL {0}", ctlColumns2.SelectedColumnsSQL(isLowerCaseServer, isCaseSensitiveServer, true)).AppendLine();
                    }
                    else
                    {
                        if (ctlColumns2.SelectedColumns.Count > 0)
                            args.AppendFormat(" FORCE QUOTE {0}", ctlColumns2.SelectedColumnsSQL(isLowerCaseServer, isCaseSensitiveServer, true)).AppendLine();
                    }
                }

                // A column list is written only when "all columns" is off and fewer columns than
                // the table has are selected; selecting every column by hand still yields the bare
                // form. An import wraps the list in parentheses after the table name, while an
                // export uses it as the SELECT list instead of *.
                if (! chkAllColumns.Checked && columns.Count != ctlIncludeColumns.SelectedColumns.Count)
                {
                    if (isImport)
                        cols.Append("(");
                    cols.AppendFormat("{0}", ctlIncludeColumns.SelectedColumnsSQL(isLowerCaseServer, isCaseSensitiveServer, true));
                    if (isImport)
                        cols.Append(")");
                }

                if (isImport)
                {
                    if (chkFillMissingFields.Checked)
                        args.Append(" FILL MISSING FIELDS").AppendLine();
                    // The error table and the reject limit are written only with a limit above
                    // zero; the limit is whole numbers, and the unit comes from cbxRejectLimit
                    // (index 0 is rows).
                    if (edtRejectLimit.Value > 0)
                    {
                        if (edtErrorTable.Text.Trim().Length > 0)
                            args.AppendFormat(" LOG ERRORS INTO {0}{1}", edtErrorTable.Text.Trim(),
                                chkKeepErrorTable.Checked ? " KEEP" : string.Empty).AppendLine();
                        args.AppendFormat(" SEGMENT REJECT LIMIT {0} {1}", Convert.ToInt64(edtRejectLimit.Value),
                            cbxRejectLimit.SelectedIndex == 0 ? "ROWS" : "PERCENT").AppendLine();
                    }
                }
                else
                {
                    // ORDER BY is passed through as typed and lands after the FROM clause inside
                    // the export's SELECT.
                    if (edtOrderBy.Text.Trim().Length > 0)
                        result.AppendFormat("\r\n ORDER BY {0}", edtOrderBy.Text.Trim()).AppendLine();
                }

                // An export wraps a SELECT in COPY ( ... ) TO STDOUT; an import copies FROM STDIN
                // into the table, with the column list right after its name. WITH appears only
                // when there is at least one option.
                if (! isImport)
                    return string.Format("COPY (\r\nSELECT {3} \r\n  FROM {0}{4}\r\n) TO STDOUT\r\n{1}\r\n{2}",
                        edtTable.Text, args.Length > 0 ? "WITH" : string.Empty, args.ToString(),
                        cols.Length == 0 ? "*" : cols.ToString(), result.ToString());
                return string.Format("COPY {0}{3}\r\nFROM STDIN\r\n{1}\r\n{2}",
                    edtTable.Text, args.Length > 0 ? "WITH" : string.Empty, args.ToString(), cols.ToString());
            }
        }

        /// <summary>
        /// Imports open the file read-only and let others read it too; exports create the file,
        /// replacing any existing one.
        /// </summary>
        private Stream GetFileStream(string fileName)
        {
            return isImport ?
                File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read) as Stream :
                File.Create(fileName) as Stream;
        }

        /// <summary>
        /// CreateServerEncoding can give null, which btnOk_Click reports as an unsupported server
        /// encoding.
        /// </summary>
        private Encoding ServerEncoding { get { return CharsetSupport.CreateServerEncoding(cbxServerEncoding.Text); } }

        /// <summary>
        /// Null when nothing is selected; btnOk_Click reports that as a missing file encoding.
        /// </summary>
        private Encoding FileEncoding
        {
            get
            {
                EncodingItem item = cbxFileEncoding.SelectedIndex > -1 ?
                    cbxFileEncoding.Items[cbxFileEncoding.SelectedIndex] as EncodingItem : null;
                return item != null ? Encoding.GetEncoding(item.info.CodePage) : null;
            }
        }

        #endregion

        #region Executing

        /// <summary>
        /// While running, the options and OK are disabled and Cancel stays enabled, turning red to
        /// act as the abort button.
        /// </summary>
        private void SetExecuting(bool executing)
        {
            isExecuting = executing;
            tabControl1.Enabled = ! isExecuting;
            btnOk.Enabled = ! isExecuting;
            lblExecuting.Visible = isExecuting;
            btnCancel.Enabled = true;
            btnCancel.ForeColor = isExecuting ? Color.Red : btnBrowse.ForeColor;
            CheckControls();
        }

        /// <summary>
        /// Runs on the UI thread through ExecThreadFinished. It flashes and beeps when the main
        /// window is minimized or no form is active, reports the result, and closes the dialog with
        /// OK on success or warning; the finally block always leaves executing mode.
        /// </summary>
        private void QueryExecuted(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled)
        {
            try
            {
                execThread = null;
                //  if we have inactive main window...
                if ((BaseConfig.Cfg.MainForm != null && BaseConfig.Cfg.MainForm.WindowState == FormWindowState.Minimized)
                    || ActiveForm == null)
                {
                    if (BaseConfig.Cfg.QAFlashInactiveWindow)
                        Win32.FlashWindow(BaseConfig.Cfg.MainForm, 14, 0, 0);
                    if (BaseConfig.Cfg.QAMessageBeepOnInactiveWindow)
                        Win32.MessageBeep(MessageBoxIcon.Asterisk);
                }
                if (cancelled)
                    MessageBox.Show(this, "The process was aborted by the user.", "Aborted",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                else if (error == null && string.IsNullOrEmpty(warning))
                {
                    // A negative row count means the count is not known and is shown as <unknown>.
                    MessageBox.Show(this, string.Format("Data {3} `{0}` successfully.\r\n\t\t\t\t\t\t\r\nDuration: {1} sec.\r\nRows Affected: {2}",
						Path.GetFullPath(edtFile.Text.Trim()), duration.TotalSeconds,
                        rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), isImport ? "imported from" : "exported to"),
						@"Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    DialogResult = DialogResult.OK;
                }
                else if (error == null)
                {
                    MessageBox.Show(this, string.Format("Data {4} `{0}` successfully.\r\n\t\t\t\t\t\t\r\nDuration: {1} sec.\r\nRows Affected: {2}\r\nWARNING: {3}", Path.GetFullPath(edtFile.Text), duration.TotalSeconds,
                    rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(), warning, isImport ? "imported from" : "exported to"),
                    @"Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show(this, string.Format(
                        @"Unable to {1} the data. Error: {0}.", error.Message,
                            isImport ? "import" : "export"), @"Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            finally
            {
                SetExecuting(false);
            }
        }

        /// <summary>
        /// Called on the worker thread; Invoke blocks it until QueryExecuted has run on the UI
        /// thread.
        /// </summary>
        private void ExecThreadFinished(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled)
        {
            this.Invoke(new ThreadFinishedDelegate(QueryExecuted), duration, rowsAffected, error, warning, cancelled);
        }

        /// <summary>
        /// Values read from the controls on the UI thread before the worker starts, so the worker
        /// gets its SQL, encodings and file name from here.
        /// </summary>
        private class ExecThreadParams
        {
            public string sql;
            public Encoding serverEncoding;
            public Encoding fileEncoding;
            public Dictionary<string, object> JobParameters = null;
            public string connectionString = string.Empty;
            public string fileName = string.Empty;
        }

        /// <summary>
        /// Worker-thread body. It registers the job with the monitor, opens its own connection and
        /// runs the copy with the configured command timeout; the finally block always reports the
        /// outcome, to JobFinished subscribers if there are any and to the dialog otherwise.
        /// </summary>
        public void ExecuteThreadProc(object o)
        {
            TimeSpan duration = TimeSpan.Zero;
            int rowsAffected = -1;
            string warning = string.Empty;
            Exception threadError = null;
            bool cancelled = false;
            try
            {
                ExecThreadParams p = (ExecThreadParams)o;

                string connectionStringHost = DatabaseUtils.GetConnectionStringHost(p.connectionString);
                string connectionStringDBName = DatabaseUtils.GetConnectionStringDBName(p.connectionString);
                string connectionInfo = string.Format("DB: {0}, HOST: {1}", connectionStringDBName, connectionStringHost);

                string tableName = table.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer);
                JobDescription = string.Format("Data {0} from {1} to {2} ({3})", isImport ? "import" : "export",
                    isImport ? p.fileName : tableName, isImport ? tableName : p.fileName, connectionInfo);
                JobStartTime = DateTime.Now;
                // The job is registered before connecting, so a failed connection is also reported
                // as a finished job.
                frmJobMonitor.AddJob(this, p.JobParameters);

                try
                {
                    DateTime startTime = DateTime.Now;
                    // The analyzer's connection string is the ODBC driver's, whose keys Npgsql does not
                    // take: the copy connects to the same server, database and login under Npgsql's keys.
                    NpgsqlConnectionStringBuilder npgsqlConnection = new NpgsqlConnectionStringBuilder
                    {
                        Host = connectionStringHost,
                        Port = DatabaseUtils.GetConnectionStringPortDef(p.connectionString, true),
                        Database = connectionStringDBName,
                        Username = DatabaseUtils.GetConnectionStringUserID(p.connectionString),
                        Password = DatabaseUtils.DecodeConnectionStringValue(DatabaseUtils.GetConnectionStringPassword(p.connectionString))
                    };
                    using (NpgsqlConnection conn = new NpgsqlConnection(npgsqlConnection.ConnectionString))
                    {
                        conn.Open();
                        using (NpgsqlCommand cmd = new NpgsqlCommand(p.sql, conn))
                        {
                            cmd.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
                            using (Stream fileStream = GetFileStream(p.fileName))
                            {
                                if (isImport)
                                    DoImport(p.serverEncoding, p.fileEncoding, conn, cmd, fileStream, out rowsAffected);
                                else
                                    DoExport(p.serverEncoding, p.fileEncoding, conn, cmd, fileStream);
                            }
                        }
                    }
                    duration = DateTime.Now - startTime;
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    activeCommand = null;
                    cancelled = true;
                }
                catch (Exception e)
                {
                    activeCommand = null;
                    Utilities.Log.error(e);
                    threadError = e;
                }
            }
            finally
            {
                // Cleared again here since every exit path must leave no copy for Abort to cancel.
                activeCommand = null;
                if (JobFinished != null)
                    DoJobFinished(rowsAffected, warning, threadError, cancelled);
                else
                    ExecThreadFinished(duration, rowsAffected, threadError, warning, cancelled);
            }
        }

        /// <summary>
        /// Builds the result text and error for JobFinished using the same cases as QueryExecuted:
        /// cancelled, success, success with a warning, or error. A failure in a subscriber is only
        /// logged so it cannot escape the worker thread.
        /// </summary>
        private void DoJobFinished(int rowsAffected, string warning, Exception error, bool cancelled)
        {
            JobFinishedEventArgs args = null;
            if (cancelled)
                args = new JobFinishedEventArgs(string.Empty, new ApplicationException("The process has been aborted by the user"), cancelled);
            else if (error == null && string.IsNullOrEmpty(warning))
            {
                args = new JobFinishedEventArgs(string.Format("Data {2} `{0}` file successfully.\r\nRows Affected: {1}",
                        Path.GetFullPath(edtFile.Text.Trim()),
                        rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(),
                        isImport ? "imported from" : "exported to"),
                    null, cancelled);
            }
            else if (error == null)
            {
                args = new JobFinishedEventArgs(string.Format("WARNING: {3}\r\nData {2} `{0}` file with a warning\r\nRows Affected: {1}",
                        Path.GetFullPath(edtFile.Text.Trim()),
                        rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString(),
                        isImport ? "imported from" : "exported to", warning), null, cancelled);
            }
            else
            {
                args = new JobFinishedEventArgs(
                    string.Format("Unable to {1} data.\r\nError: {0}", error.Message, isImport ? "import" : "export"),
                    error, cancelled);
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
        /// Checks that columns and both encodings are set, switching to the tab that needs fixing
        /// when one is missing, then hides the form and starts the worker.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if ( !chkAllColumns.Checked && ctlIncludeColumns.SelectedColumns.Count == 0)
                {
                    tabControl1.SelectedIndex = 1;
                    // The ApplicationException is caught below and shown to the user, so the
                    // dialog stays open with the offending tab selected.
                    throw new ApplicationException("No columns selected.");
                }
                Encoding servEncoding = ServerEncoding;
                if (servEncoding == null)
                {
                    tabControl1.SelectedIndex = 0;
                    throw new ApplicationException("Selected server encoding is not supported.");
                }
                Encoding srcEncoding = FileEncoding;
                if (srcEncoding == null)
                {
                    tabControl1.SelectedIndex = 0;
                    throw new ApplicationException("File encoding is not selected.");
                }

                Hide();
                SetExecuting(true);

                ParameterizedThreadStart threadStart = new ParameterizedThreadStart(ExecuteThreadProc);
                execThread = new Thread(threadStart);

                ExecThreadParams p = new ExecThreadParams
                {
                    connectionString = connectionString,
                    sql = SQL,
                    serverEncoding = servEncoding,
                    fileEncoding = srcEncoding,
                    fileName = edtFile.Text.Trim()
                };
                // store parameters for possible jobs monitor re-run
                p.JobParameters = new Dictionary<string, object>();
                // Saved so ShowJobUI can rebuild the dialog; the file encoding is stored by index
                // and the server encoding as the selected item's text.
                p.JobParameters["connectionString"] = connectionString;
                p.JobParameters["targetTable"] = table;
                p.JobParameters["isImport"] = isImport;
                p.JobParameters["columns"] = columns;
                p.JobParameters["isLowerCaseServer"] = isLowerCaseServer;
                p.JobParameters["isCaseSensitiveServer"] = isCaseSensitiveServer;
                p.JobParameters["fileName"] = p.fileName;
                p.JobParameters["fileEncoding"] = cbxFileEncoding.SelectedIndex;
                p.JobParameters["serverEncoding"] = cbxServerEncoding.SelectedItem;
                p.JobParameters["format"] = cbxFormat.SelectedIndex;
                p.JobParameters["hasHeader"] = chkHasHeaders.Checked;
                p.JobParameters["fieldDelimiter"] = cbxDelimiter.Text;
                p.JobParameters["nullValue"] = cbxNullValue.Text;
                p.JobParameters["quote"] = cbxQuote.Text;
                p.JobParameters["escape"] = cbxEscape.Text;
                p.JobParameters["fill"] = chkFillMissingFields.Checked;
                p.JobParameters["rejectLimit"] = (int)edtRejectLimit.Value;
                p.JobParameters["rejectLimitType"] = cbxRejectLimit.SelectedIndex;
                p.JobParameters["errorTable"] = edtErrorTable.Text;
                p.JobParameters["keepError"] = chkKeepErrorTable.Checked;
                p.JobParameters["includeAllCols"] = chkAllColumns.Checked;
                p.JobParameters["includeCols"] = ctlIncludeColumns.SelectedColumns;
                p.JobParameters["notNullColsNotSelected"] = ctlColumns2.NotSelectedColumns;
                p.JobParameters["notNullCols"] = ctlColumns2.SelectedColumns;
                p.JobParameters["orderBy"] = edtOrderBy.Text;

                execThread.Start(p);
            }
            catch (Exception x)
            {
                Utilities.Log.error(x);
                Utilities.ShowErrorDefault(x.Message);
            }
            // btnOk has DialogResult OK, so this keeps the form from closing on the click;
            // QueryExecuted closes it when the copy succeeds.
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Streams the file to COPY FROM STDIN line by line, converting each line from the file
        /// encoding to the server encoding and counting lines into rowsAffected.
        /// </summary>
        private void DoImport(Encoding serverEncoding, Encoding fileEncoding, NpgsqlConnection connection,
            NpgsqlCommand command, Stream inStream, out int rowsAffected)
        {
            // The count starts at -1 and rises with each line, and one is added after the loop
            // when any line was read: 3 lines give -1, 0, 1, 2 and then 3, while an empty file
            // stays at -1 and is shown as <unknown>.
            rowsAffected = -1;
            NpgsqlCopyIn copy = new NpgsqlCopyIn(command, connection);
            activeCommand = copy;
            try
            {
                try
                {
                    // ReadLine drops each line's ending, so every line is re-terminated with a
                    // single \n in the server encoding, whether the file used \r\n or \n.
                    byte[] endOfLine = serverEncoding.GetBytes("\n");
                    using (StreamReader file = new StreamReader(inStream, fileEncoding))
                    {
                        copy.Start();
                        Stream copyStream = copy.CopyStream;
                        string line = null;
                        int progressCounter = 0;
                        while ((line = file.ReadLine()) != null)
                        {
                            byte[] data = serverEncoding.GetBytes(line);
                            copyStream.Write(data, 0, data.Length);
                            copyStream.Write(endOfLine, 0, endOfLine.Length);
                            ++rowsAffected;
                            ++progressCounter;
                            // Progress is reported once per 1001 lines and only when someone
                            // listens; a failing handler is logged and the import goes on.
                            if (progressCounter > 1000 && JobProgress != null)
                            {
                                try
                                {
                                    progressCounter = 0;
                                    long pos = file.BaseStream.Position;
                                    long len = file.BaseStream.Length;
                                    // The reader buffers ahead, so the base stream's position can
                                    // run past the text already sent; the ratio is therefore only
                                    // an estimate and is capped at 100.
                                    double ratio = 100.0 * ((double)pos / (double)len);
                                    if (ratio > 100.0)
                                        ratio = 100.0;
                                    JobProgressEventArgs progress = new JobProgressEventArgs(
                                        string.Format("{0} per cent of the file read", ratio.ToString("0.00")), ratio);
                                    JobProgress(this, progress);
                                }
                                catch (Exception e)
                                {
                                    Utilities.Log.error(e);
                                }
                            }
                        }
                        if (rowsAffected > -1)
                            ++rowsAffected;
                        // End finishes the copy; an exception from it takes the cancel path below
                        // like any other failure.
                        copy.End();
                    }
                }
                catch (Exception e)
                {
                    // Cancelling the copy returns the connection from copy mode, keeping none of
                    // the rows sent so far, before the original error is rethrown. A failure while
                    // cancelling is only logged, so the caller still sees the first error.
                    try
                    {
                        copy.Cancel(e.Message);
                    }
                    catch (Exception e2)
                    {
                        Utilities.Log.error("Failed to revive from copy: {0} upon failure: {1}",
                            e2.Message, e.Message);
                    }
                    throw e;
                }
            }
            finally
            {
                activeCommand = null;
            }
        }

        /// <summary>
        /// Streams the result of COPY TO STDOUT into the file, re-encoding from the server encoding
        /// to the file encoding; no row count is produced, so an export always reports
        /// &lt;unknown&gt;.
        /// </summary>
        private void DoExport(Encoding serverEncoding, Encoding fileEncoding, NpgsqlConnection connection,
            NpgsqlCommand command, Stream outStream)
        {
            // The first chunk comes from Read and the rest from CopyStream. Each chunk is
            // converted from the server encoding to the file encoding before it is written, through
            // one decoder, so a character cut between two chunks is kept whole.
            NpgsqlCopyOut copy = new NpgsqlCopyOut(command, connection);
            activeCommand = copy;
            try
            {
                try
                {
                    // A single progress message is sent with -1 in place of a percentage, since
                    // the size of the output is not known in advance.
                    if (JobProgress != null)
                    {
                        try
                        {
                            JobProgressEventArgs progress = new JobProgressEventArgs("Exporting data...", -1);
                            JobProgress(this, progress);
                        }
                        catch (Exception e)
                        {
                            Utilities.Log.error(e);
                        }
                    }
                    copy.Start();
                    Stream copyStream = copy.CopyStream;
                    Decoder decoder = serverEncoding.GetDecoder();
                    // Sized for the most characters 65536 bytes can decode to, matching the read
                    // buffer below.
                    char[] chars = new char[serverEncoding.GetMaxCharCount(65536)];
                    byte[] data = copy.Read;
                    // Read gives null when the result has no rows.
                    if (data != null)
                    {
                        data = fileEncoding.GetBytes(chars, 0, decoder.GetChars(data, 0, data.Length, chars, 0));
                        outStream.Write(data, 0, data.Length);
                    }
                    int size;
                    // Read into a buffer of its own (the converted data has another length than the read
                    // data). A read may end inside a row, and so inside a character.
                    byte[] buffer = new byte[65536];
                    while ((size = copyStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        data = fileEncoding.GetBytes(chars, 0, decoder.GetChars(buffer, 0, size, chars, 0));
                        outStream.Write(data, 0, data.Length);
                    }
                    copy.End();
                }
                catch (Exception e)
                {
                    // On failure the copy is ended before the original error is rethrown; a
                    // failure while ending is only logged.
                    try
                    {
                        copy.End();
                    }
                    catch (Exception e2)
                    {
                        Utilities.Log.error("Failed to revive from copy: {0} upon failure: {1}",
                            e2.Message, e.Message);
                    }
                    throw e;
                }
            }
            finally
            {
                activeCommand = null;
            }
        }

        /// <summary>
        /// Blocks closing while the copy runs, including the close that Cancel's own DialogResult
        /// would cause.
        /// </summary>
        private void frmImportExport_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = isExecuting;
        }

        /// <summary>
        /// Cancel closes the dialog normally when idle; while running it keeps the form open and
        /// aborts the copy instead.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (isExecuting)
            {
                DialogResult = DialogResult.None;
                Abort();
            }
        }

        /// <summary>
        /// Stops the copy first, cancelling an import or ending an export through activeCommand,
        /// and then aborts the worker thread; errors from either step are ignored so that both are
        /// tried.
        /// </summary>
        private void Abort()
        {
            if (isExecuting)
            {
                lblExecuting.Text = "Cancelling, please wait...";
                lblExecuting.ForeColor = Color.Red;
                btnCancel.Enabled = false;
                if (activeCommand != null)
                {
                    try
                    {
                        if (activeCommand is NpgsqlCopyIn)
                            (activeCommand as NpgsqlCopyIn).Cancel("The operation aborted by the user.");
                        else if (activeCommand is NpgsqlCopyOut)
                            (activeCommand as NpgsqlCopyOut).End();
                    }
                    catch
                    {}
                }
                if (execThread != null)
                {
                    try
                    {
                        execThread.Abort();
                    }
                    catch
                    {}
                }
            }
        }

        #endregion

        #region Selection tab

        private void chkAllColumns_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void ctlIncludeColumns_SelectedListChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void ctlColumns2_SelectedListChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void edtOrderBy_TextChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void chkFillMissingFields_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void edtRejectLimit_ValueChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void cbxRejectLimit_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        private void edtErrorTable_TextChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        #endregion

        #region SQL tab

        /// <summary>
        /// Tab index 2 is the SQL tab; its preview is rebuilt from the controls each time it is
        /// opened.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 2)
            {
                SQLEditor.SetText(edtSQL, SQL);
            }
        }

        #endregion

        #region IJob implementation

        /// <summary>
        /// List item for cbxFileEncoding; ToString supplies the text shown, and Equals treats items
        /// with the same code page as equal.
        /// </summary>
        private class EncodingItem
        {
            public EncodingInfo info;

            public override string ToString()
            {
                return string.Format("{0} ({1}, code page {2})", info.DisplayName, info.Name, info.CodePage);
            }

            public override int GetHashCode()
            {
                return ToString().GetHashCode();
            }

            public override bool Equals(object obj)
            {
                return obj != null && (obj is EncodingItem) &&
                    (obj as EncodingItem).info != null && info != null &&
                    (obj as EncodingItem).info.CodePage == info.CodePage;
            }
        }

        /// <summary>
        /// Signature used to marshal ExecThreadFinished's arguments to QueryExecuted through
        /// Control.Invoke.
        /// </summary>
        private delegate void ThreadFinishedDelegate(TimeSpan duration, int rowsAffected, Exception error, string warning, bool cancelled);

        public event JobFinishedDelegate JobFinished;

        public event JobProgressDelegate JobProgress;

        public string JobName
        {
            get
            {
                return string.Format("Data {0} job", isImport ? "import" : "export");
            }
        }

        public string JobDescription { get; private set; }

        public DateTime JobStartTime { get; private set; }

        public bool IsJobDisposed
        {
            get
            {
                return IsDisposed;
            }
        }

        public bool JobSupportsUI
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Opens a new modal dialog preset from a job's saved parameters; the constructor sets the
        /// defaults first, and the values set here then override them.
        /// </summary>
        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
            string cstr = (string)jobParameters["connectionString"];
            DBObjectInfo tbl = (DBObjectInfo)jobParameters["targetTable"];
            bool isImp = (bool)jobParameters["isImport"];
            string serverEncoding = (string)jobParameters["serverEncoding"];
            List<ColumnInfo> columns = (List<ColumnInfo>)jobParameters["columns"];
            bool lowerCaseServer = (bool)jobParameters["isLowerCaseServer"];
            bool caseSensitiveServer = (bool)jobParameters["isCaseSensitiveServer"];

            using (frmImportExport f = new frmImportExport(cstr, tbl, isImp, serverEncoding, columns, lowerCaseServer, caseSensitiveServer))
            {
                f.edtFile.Text = (string)jobParameters["fileName"];
                // The encoding is restored by index, which relies on the list being filled and
                // sorted the same way as when the job was saved.
                f.cbxFileEncoding.SelectedIndex = (int)jobParameters["fileEncoding"];
                // The format is restored before the delimiter and NULL value because changing the
                // format resets both of those.
                f.cbxFormat.SelectedIndex = (int)jobParameters["format"];
                f.chkHasHeaders.Checked = (bool)jobParameters["hasHeader"];
                f.cbxDelimiter.Text = (string)jobParameters["fieldDelimiter"];
                f.cbxNullValue.Text = (string)jobParameters["nullValue"];
                f.cbxQuote.Text = (string)jobParameters["quote"];
                f.cbxEscape.Text = (string)jobParameters["escape"];
                f.chkFillMissingFields.Checked = (bool)jobParameters["fill"];
                f.edtRejectLimit.Value = (int)jobParameters["rejectLimit"];
                f.cbxRejectLimit.SelectedIndex = (int)jobParameters["rejectLimitType"];
                f.edtErrorTable.Text = (string)jobParameters["errorTable"];
                f.chkKeepErrorTable.Checked = (bool)jobParameters["keepError"];
                f.chkAllColumns.Checked = (bool)jobParameters["includeAllCols"];
                List<ColumnInfo> tmpCols = (List<ColumnInfo>)jobParameters["includeCols"];
                f.ctlIncludeColumns.SetData(columns, tmpCols);
                // combined list
                List<ColumnInfo> comboCols = (List<ColumnInfo>)jobParameters["notNullColsNotSelected"];
                tmpCols = (List<ColumnInfo>)jobParameters["notNullCols"];
                List<ColumnInfo> tmpCols2 = new List<ColumnInfo>();
                if (comboCols.Count > 0)
                    tmpCols2.AddRange(comboCols);
                if (tmpCols.Count > 0)
                    tmpCols2.AddRange(tmpCols);
                f.ctlColumns2.SetData(tmpCols2, tmpCols);
                f.edtOrderBy.Text = (string)jobParameters["orderBy"];
                // Rerun once all values are in, since the assignments above fire handlers while
                // the other values are still partly set.
                f.CheckControls();

                f.ShowDialog(BaseConfig.Cfg.MainForm);
            }
        }

        public void AbortJob()
        {
            Abort();
        }

        public Dictionary<string, string> AdditionalLogFiles { get; private set; }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-created controls; several label and title texts contain {0} and are filled in
        /// once by the constructor.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private Label lblExecuting;
        private Button btnCancel;
        private Button btnOk;
        private TextBox edtTable;
        private Label lblTable;
        private ComboBox cbxFileEncoding;
        private Label label2;
        private ComboBox cbxServerEncoding;
        private Label label1;
        private Button btnBrowse;
        private TextBox edtFile;
        private Label lblFile;
        private OpenFileDialog dlgOpen;
        private SaveFileDialog dlgSave;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private ComboBox cbxFormat;
        private Label label3;
        private CheckBox chkHasHeaders;
        private Label label4;
        private ComboBox cbxDelimiter;
        private ComboBox cbxNullValue;
        private Label label5;
        private ComboBox cbxQuote;
        private Label label6;
        private ComboBox cbxEscape;
        private Label label7;
        private CheckBox chkAllColumns;
        private ctlSelectColumns ctlIncludeColumns;
        private ctlSelectColumns ctlColumns2;
        private TextBox edtOrderBy;
        private Label lblOrderBy;
        private TabPage tabSQL;
        private CheckBox chkFillMissingFields;
        private NumericUpDown edtRejectLimit;
        private Label lblRejectLimit;
        private ComboBox cbxRejectLimit;
        private TextBox edtErrorTable;
        private Label lblErrorTable;
        private CheckBox chkKeepErrorTable;

        /// <summary>
        /// components is only disposed when it was created and Dispose comes from user code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; only cbxFormat, cbxServerEncoding and cbxFileEncoding are drop-down
        /// lists, and the delimiter, NULL, quote and escape boxes also accept typed values.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmImportExport));
            panel1 = new Panel();
            lblExecuting = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            lblTable = new Label();
            edtTable = new TextBox();
            lblFile = new Label();
            edtFile = new TextBox();
            btnBrowse = new Button();
            label1 = new Label();
            cbxServerEncoding = new ComboBox();
            label2 = new Label();
            cbxFileEncoding = new ComboBox();
            dlgOpen = new OpenFileDialog();
            dlgSave = new SaveFileDialog();
            tabControl1 = new TabControl();
            tabPage1 = new TabPage();
            chkKeepErrorTable = new CheckBox();
            edtErrorTable = new TextBox();
            lblErrorTable = new Label();
            cbxRejectLimit = new ComboBox();
            edtRejectLimit = new NumericUpDown();
            lblRejectLimit = new Label();
            chkFillMissingFields = new CheckBox();
            cbxEscape = new ComboBox();
            label7 = new Label();
            cbxQuote = new ComboBox();
            label6 = new Label();
            cbxNullValue = new ComboBox();
            label5 = new Label();
            cbxDelimiter = new ComboBox();
            label4 = new Label();
            chkHasHeaders = new CheckBox();
            cbxFormat = new ComboBox();
            label3 = new Label();
            tabPage2 = new TabPage();
            edtOrderBy = new TextBox();
            lblOrderBy = new Label();
            chkAllColumns = new CheckBox();
            ctlColumns2 = new ctlSelectColumns();
            ctlIncludeColumns = new ctlSelectColumns();
            tabSQL = new TabPage();
            panel1.SuspendLayout();
            tabControl1.SuspendLayout();
            tabPage1.SuspendLayout();
            ((ISupportInitialize)edtRejectLimit).BeginInit();
            tabPage2.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.Controls.Add(lblExecuting);
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOk);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new Point(5, 397);
            panel1.Name = "panel1";
            panel1.Size = new Size(469, 33);
            panel1.TabIndex = 11;
            //
            // lblExecuting
            //
            lblExecuting.AutoSize = true;
            lblExecuting.ForeColor = Color.Green;
            lblExecuting.Location = new Point(7, 12);
            lblExecuting.Name = "lblExecuting";
            lblExecuting.Size = new Size(122, 13);
            lblExecuting.TabIndex = 2;
            lblExecuting.Text = "Executing, please wait...";
            lblExecuting.Visible = false;
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(394, 7);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // btnOk
            //
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Location = new Point(313, 7);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            //
            // lblTable
            //
            lblTable.AutoSize = true;
            lblTable.Location = new Point(6, 12);
            lblTable.Name = "lblTable";
            lblTable.Size = new Size(50, 13);
            lblTable.TabIndex = 0;
            lblTable.Text = "{0} &table:";
            //
            // edtTable
            //
            edtTable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            edtTable.Location = new Point(128, 9);
            edtTable.Name = "edtTable";
            edtTable.ReadOnly = true;
            edtTable.Size = new Size(327, 20);
            edtTable.TabIndex = 1;
            edtTable.TabStop = false;
            //
            // lblFile
            //
            lblFile.AutoSize = true;
            lblFile.Location = new Point(6, 41);
            lblFile.Name = "lblFile";
            lblFile.Size = new Size(40, 13);
            lblFile.TabIndex = 2;
            lblFile.Text = "{0} &file:";
            //
            // edtFile
            //
            edtFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            edtFile.Location = new Point(128, 38);
            edtFile.Name = "edtFile";
            edtFile.Size = new Size(294, 20);
            edtFile.TabIndex = 3;
            edtFile.TextChanged += new EventHandler(edtFile_TextChanged);
            //
            // btnBrowse
            //
            btnBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnBrowse.Location = new Point(424, 36);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(31, 23);
            btnBrowse.TabIndex = 4;
            btnBrowse.Text = "...";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(6, 84);
            label1.Name = "label1";
            label1.Size = new Size(88, 13);
            label1.TabIndex = 5;
            label1.Text = "S&erver encoding:";
            //
            // cbxServerEncoding
            //
            cbxServerEncoding.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxServerEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxServerEncoding.FormattingEnabled = true;
            cbxServerEncoding.Location = new Point(128, 81);
            cbxServerEncoding.Name = "cbxServerEncoding";
            cbxServerEncoding.Size = new Size(327, 21);
            cbxServerEncoding.Sorted = true;
            cbxServerEncoding.TabIndex = 6;
            cbxServerEncoding.SelectedIndexChanged += new EventHandler(cbxServerEncoding_SelectedIndexChanged);
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(6, 116);
            label2.Name = "label2";
            label2.Size = new Size(99, 13);
            label2.TabIndex = 7;
            label2.Text = "Local file encoding:";
            //
            // cbxFileEncoding
            //
            cbxFileEncoding.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxFileEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxFileEncoding.DropDownWidth = 350;
            cbxFileEncoding.FormattingEnabled = true;
            cbxFileEncoding.Location = new Point(128, 113);
            cbxFileEncoding.Name = "cbxFileEncoding";
            cbxFileEncoding.Size = new Size(327, 21);
            cbxFileEncoding.Sorted = true;
            cbxFileEncoding.TabIndex = 8;
            cbxFileEncoding.SelectedIndexChanged += new EventHandler(cbxFileEncoding_SelectedIndexChanged);
            //
            // dlgOpen
            //
            dlgOpen.Filter = "Text files|*.txt|CSV files|*.csv|All files|*.*";
            dlgOpen.Title = "Select source file";
            dlgOpen.FileOk += new CancelEventHandler(dlgOpen_FileOk);
            //
            // dlgSave
            //
            dlgSave.Filter = "Text files|*.txt|CSV files|*.csv|All files|*.*";
            dlgSave.Title = "Select target file";
            dlgSave.FileOk += new CancelEventHandler(dlgSave_FileOk);
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabSQL);
            tabControl1.Dock = DockStyle.Fill;
            tabControl1.Location = new Point(5, 5);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(469, 392);
            tabControl1.TabIndex = 12;
            tabControl1.SelectedIndexChanged += new EventHandler(tabControl1_SelectedIndexChanged);
            //
            // tabPage1
            //
            tabPage1.Controls.Add(chkKeepErrorTable);
            tabPage1.Controls.Add(edtErrorTable);
            tabPage1.Controls.Add(lblErrorTable);
            tabPage1.Controls.Add(cbxRejectLimit);
            tabPage1.Controls.Add(edtRejectLimit);
            tabPage1.Controls.Add(lblRejectLimit);
            tabPage1.Controls.Add(chkFillMissingFields);
            tabPage1.Controls.Add(cbxEscape);
            tabPage1.Controls.Add(label7);
            tabPage1.Controls.Add(cbxQuote);
            tabPage1.Controls.Add(label6);
            tabPage1.Controls.Add(cbxNullValue);
            tabPage1.Controls.Add(label5);
            tabPage1.Controls.Add(cbxDelimiter);
            tabPage1.Controls.Add(label4);
            tabPage1.Controls.Add(chkHasHeaders);
            tabPage1.Controls.Add(cbxFormat);
            tabPage1.Controls.Add(label3);
            tabPage1.Controls.Add(cbxFileEncoding);
            tabPage1.Controls.Add(label2);
            tabPage1.Controls.Add(lblTable);
            tabPage1.Controls.Add(cbxServerEncoding);
            tabPage1.Controls.Add(edtTable);
            tabPage1.Controls.Add(label1);
            tabPage1.Controls.Add(lblFile);
            tabPage1.Controls.Add(btnBrowse);
            tabPage1.Controls.Add(edtFile);
            tabPage1.Location = new Point(4, 22);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(3);
            tabPage1.Size = new Size(461, 366);
            tabPage1.TabIndex = 0;
            tabPage1.Text = "Parameters";
            tabPage1.UseVisualStyleBackColor = true;
            //
            // chkKeepErrorTable
            //
            chkKeepErrorTable.AutoSize = true;
            chkKeepErrorTable.Location = new Point(371, 308);
            chkKeepErrorTable.Name = "chkKeepErrorTable";
            chkKeepErrorTable.Size = new Size(51, 17);
            chkKeepErrorTable.TabIndex = 26;
            chkKeepErrorTable.Text = "Keep";
            chkKeepErrorTable.UseVisualStyleBackColor = true;
            //
            // edtErrorTable
            //
            edtErrorTable.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            edtErrorTable.Location = new Point(128, 305);
            edtErrorTable.MaxLength = 128;
            edtErrorTable.Name = "edtErrorTable";
            edtErrorTable.Size = new Size(219, 20);
            edtErrorTable.TabIndex = 25;
            edtErrorTable.TextChanged += new EventHandler(edtErrorTable_TextChanged);
            //
            // lblErrorTable
            //
            lblErrorTable.AutoSize = true;
            lblErrorTable.Location = new Point(36, 308);
            lblErrorTable.Name = "lblErrorTable";
            lblErrorTable.Size = new Size(58, 13);
            lblErrorTable.TabIndex = 24;
            lblErrorTable.Text = "Error table:";
            //
            // cbxRejectLimit
            //
            cbxRejectLimit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxRejectLimit.FormattingEnabled = true;
            cbxRejectLimit.Items.AddRange(new object[] {"rows", "%"});
            cbxRejectLimit.Location = new Point(284, 277);
            cbxRejectLimit.Name = "cbxRejectLimit";
            cbxRejectLimit.Size = new Size(63, 21);
            cbxRejectLimit.TabIndex = 23;
            cbxRejectLimit.SelectedIndexChanged += new EventHandler(cbxRejectLimit_SelectedIndexChanged);
            //
            // edtRejectLimit
            //
            edtRejectLimit.Location = new Point(128, 278);
            edtRejectLimit.Maximum = new decimal(new int[] {2147483646, 0, 0, 0});
            edtRejectLimit.Name = "edtRejectLimit";
            edtRejectLimit.Size = new Size(150, 20);
            edtRejectLimit.TabIndex = 22;
            edtRejectLimit.ValueChanged += new EventHandler(edtRejectLimit_ValueChanged);
            //
            // lblRejectLimit
            //
            lblRejectLimit.AutoSize = true;
            lblRejectLimit.Location = new Point(6, 280);
            lblRejectLimit.Name = "lblRejectLimit";
            lblRejectLimit.Size = new Size(101, 13);
            lblRejectLimit.TabIndex = 21;
            lblRejectLimit.Text = "Segment reject limit:";
            //
            // chkFillMissingFields
            //
            chkFillMissingFields.AutoSize = true;
            chkFillMissingFields.Location = new Point(128, 235);
            chkFillMissingFields.Name = "chkFillMissingFields";
            chkFillMissingFields.Size = new Size(160, 17);
            chkFillMissingFields.TabIndex = 20;
            chkFillMissingFields.Text = "Fill missing fields with NULLs";
            chkFillMissingFields.UseVisualStyleBackColor = true;
            chkFillMissingFields.CheckedChanged += new EventHandler(chkFillMissingFields_CheckedChanged);
            //
            // cbxEscape
            //
            cbxEscape.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxEscape.FormattingEnabled = true;
            cbxEscape.Items.AddRange(new object[] {"\\"});
            cbxEscape.Location = new Point(374, 208);
            cbxEscape.MaxLength = 1;
            cbxEscape.Name = "cbxEscape";
            cbxEscape.Size = new Size(81, 21);
            cbxEscape.TabIndex = 19;
            //
            // label7
            //
            label7.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label7.AutoSize = true;
            label7.Location = new Point(301, 211);
            label7.Name = "label7";
            label7.Size = new Size(46, 13);
            label7.TabIndex = 18;
            label7.Text = "&Escape:";
            //
            // cbxQuote
            //
            cbxQuote.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxQuote.FormattingEnabled = true;
            cbxQuote.Items.AddRange(new object[] {"\"", "'"});
            cbxQuote.Location = new Point(128, 208);
            cbxQuote.MaxLength = 1;
            cbxQuote.Name = "cbxQuote";
            cbxQuote.Size = new Size(150, 21);
            cbxQuote.TabIndex = 17;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new Point(6, 211);
            label6.Name = "label6";
            label6.Size = new Size(39, 13);
            label6.TabIndex = 16;
            label6.Text = "&Quote:";
            //
            // cbxNullValue
            //
            cbxNullValue.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cbxNullValue.FormattingEnabled = true;
            cbxNullValue.Items.AddRange(new object[] {"", "\\N", "NULL"});
            cbxNullValue.Location = new Point(374, 179);
            cbxNullValue.MaxLength = 100;
            cbxNullValue.Name = "cbxNullValue";
            cbxNullValue.Size = new Size(81, 21);
            cbxNullValue.TabIndex = 15;
            //
            // label5
            //
            label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            label5.AutoSize = true;
            label5.Location = new Point(301, 182);
            label5.Name = "label5";
            label5.Size = new Size(67, 13);
            label5.TabIndex = 14;
            label5.Text = "NULL value:";
            //
            // cbxDelimiter
            //
            cbxDelimiter.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxDelimiter.FormattingEnabled = true;
            cbxDelimiter.Items.AddRange(new object[] {"Pipe", "Comma", "Tab", ": (colon)", "; (semicolon)"});
            cbxDelimiter.Location = new Point(128, 179);
            cbxDelimiter.MaxLength = 6;
            cbxDelimiter.Name = "cbxDelimiter";
            cbxDelimiter.Size = new Size(150, 21);
            cbxDelimiter.TabIndex = 13;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(6, 182);
            label4.Name = "label4";
            label4.Size = new Size(73, 13);
            label4.TabIndex = 12;
            label4.Text = "Field &deilmiter:";
            //
            // chkHasHeaders
            //
            chkHasHeaders.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            chkHasHeaders.AutoSize = true;
            chkHasHeaders.Location = new Point(374, 147);
            chkHasHeaders.Name = "chkHasHeaders";
            chkHasHeaders.Size = new Size(81, 17);
            chkHasHeaders.TabIndex = 11;
            chkHasHeaders.Text = "&Has header";
            chkHasHeaders.UseVisualStyleBackColor = true;
            //
            // cbxFormat
            //
            cbxFormat.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cbxFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxFormat.FormattingEnabled = true;
            cbxFormat.Items.AddRange(new object[] {"Text", "CSV"});
            cbxFormat.Location = new Point(128, 145);
            cbxFormat.Name = "cbxFormat";
            cbxFormat.Size = new Size(219, 21);
            cbxFormat.TabIndex = 10;
            cbxFormat.SelectedIndexChanged += new EventHandler(cbxFormat_SelectedIndexChanged);
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(6, 148);
            label3.Name = "label3";
            label3.Size = new Size(42, 13);
            label3.TabIndex = 9;
            label3.Text = "&Format:";
            //
            // tabPage2
            //
            tabPage2.Controls.Add(edtOrderBy);
            tabPage2.Controls.Add(lblOrderBy);
            tabPage2.Controls.Add(chkAllColumns);
            tabPage2.Controls.Add(ctlColumns2);
            tabPage2.Controls.Add(ctlIncludeColumns);
            tabPage2.Location = new Point(4, 22);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(461, 366);
            tabPage2.TabIndex = 1;
            tabPage2.Text = "Selection";
            tabPage2.UseVisualStyleBackColor = true;
            //
            // edtOrderBy
            //
            edtOrderBy.Location = new Point(64, 329);
            edtOrderBy.MaxLength = 512;
            edtOrderBy.Name = "edtOrderBy";
            edtOrderBy.Size = new Size(391, 20);
            edtOrderBy.TabIndex = 4;
            edtOrderBy.TextChanged += new EventHandler(edtOrderBy_TextChanged);
            //
            // lblOrderBy
            //
            lblOrderBy.AutoSize = true;
            lblOrderBy.Location = new Point(7, 332);
            lblOrderBy.Name = "lblOrderBy";
            lblOrderBy.Size = new Size(51, 13);
            lblOrderBy.TabIndex = 3;
            lblOrderBy.Text = "&Order By:";
            //
            // chkAllColumns
            //
            chkAllColumns.AutoSize = true;
            chkAllColumns.Checked = true;
            chkAllColumns.CheckState = CheckState.Checked;
            chkAllColumns.Location = new Point(6, 6);
            chkAllColumns.Name = "chkAllColumns";
            chkAllColumns.Size = new Size(116, 17);
            chkAllColumns.TabIndex = 0;
            chkAllColumns.Text = "Include all columns";
            chkAllColumns.UseVisualStyleBackColor = true;
            chkAllColumns.CheckedChanged += new EventHandler(chkAllColumns_CheckedChanged);
            //
            // ctlColumns2
            //
            ctlColumns2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctlColumns2.EnableMultiSelect = false;
            ctlColumns2.LeftPaneTitle = " Available Columns ";
            ctlColumns2.Location = new Point(6, 175);
            ctlColumns2.Name = "ctlColumns2";
            ctlColumns2.RightPaneTitle = "{0}";
            ctlColumns2.ShowUpDownButtons = false;
            ctlColumns2.Size = new Size(449, 141);
            ctlColumns2.TabIndex = 2;
            ctlColumns2.SelectedListChanged += new EventHandler(ctlColumns2_SelectedListChanged);
            //
            // ctlIncludeColumns
            //
            ctlIncludeColumns.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ctlIncludeColumns.EnableMultiSelect = false;
            ctlIncludeColumns.LeftPaneTitle = " Available Columns ";
            ctlIncludeColumns.Location = new Point(6, 29);
            ctlIncludeColumns.Name = "ctlIncludeColumns";
            ctlIncludeColumns.RightPaneTitle = "{0}";
            ctlIncludeColumns.ShowUpDownButtons = false;
            ctlIncludeColumns.Size = new Size(449, 140);
            ctlIncludeColumns.TabIndex = 1;
            ctlIncludeColumns.SelectedListChanged += new EventHandler(ctlIncludeColumns_SelectedListChanged);
            //
            // tabSQL
            //
            tabSQL.Location = new Point(4, 22);
            tabSQL.Name = "tabSQL";
            tabSQL.Padding = new Padding(3);
            tabSQL.Size = new Size(461, 366);
            tabSQL.TabIndex = 2;
            tabSQL.Text = "SQL";
            tabSQL.UseVisualStyleBackColor = true;
            //
            // frmImportExport
            //
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(479, 435);
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmImportExport";
            Padding = new Padding(5);
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "{0} Data";
            FormClosing += new FormClosingEventHandler(frmImportExport_FormClosing);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            tabControl1.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            tabPage1.PerformLayout();
            ((ISupportInitialize)edtRejectLimit).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
