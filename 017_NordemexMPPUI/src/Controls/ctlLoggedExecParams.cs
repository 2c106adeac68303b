/*
 * Builds its whole layout in code: a connection row, then four tabs (prolog, epilog, statement
 * prolog, statement epilog), each made by AddPart from a Part with a file/script radio pair, a
 * file box with a browse button and a script box. The public properties read and write those
 * controls directly, so the controls are the only store of the settings apart from dbType. Any
 * edit raises Modified. The connection button passes the current values to the host through
 * ConnectionRequired and writes back whatever the handler leaves in the arguments.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI.Controls
{
    /// <summary>
    /// Settings for logging executions to a database: the log connection (asked from the host via
    /// ConnectionRequired) and the prolog/epilog SQL run around the whole script and around each
    /// statement, each given as script text or as a file name.
    /// </summary>
    public class ctlLoggedExecParams : UserControl
    {
        /// <summary>
        /// Carries the current connection string and provider type to the handler, which may
        /// replace them. The handler's values are copied back after it returns.
        /// </summary>
        public class ConnectionRequiredEventArgs : EventArgs
        {
            public string ConnectionString { get; set; }
            public DatabaseUtils.DataProviderType DBType { get; set; }
        }

        public delegate void ConnectionRequiredDelegate(object sender, ConnectionRequiredEventArgs e);

        public event ConnectionRequiredDelegate ConnectionRequired;
        public event EventHandler Modified;

        /// <summary>
        /// One tab's controls. Script mode is checked at creation.
        /// </summary>
        private class Part
        {
            public RadioButton IsFile = new RadioButton { Text = "File:", AutoSize = true, Location = new Point(6, 6) };
            public RadioButton IsScript = new RadioButton { Text = "Script:", AutoSize = true, Location = new Point(6, 32), Checked = true };
            public TextBox FileName = new TextBox { Location = new Point(70, 4), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            public Button Browse = new Button { Text = "...", Width = 28, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            public TextBox Script = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Location = new Point(6, 54), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
        }

        private TextBox txtConnection = new TextBox { ReadOnly = true, Location = new Point(80, 6), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
        private Button btnConnect = new Button { Text = "...", Width = 28, Anchor = AnchorStyles.Top | AnchorStyles.Right };
        private TabControl tabs = new TabControl { Location = new Point(0, 32), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
        private Part prolog, epilog, stmtProlog, stmtEpilog;
        private DatabaseUtils.DataProviderType dbType;

        public ctlLoggedExecParams()
        {
            Size = new Size(532, 260);
            // Sizes are derived from the 532x260 size set just above: tabs 532x228, the connection
            // box 412 wide, and the connect button at x=498.
            tabs.Size = new Size(Width, Height - 32);
            txtConnection.Width = Width - 120;
            btnConnect.Location = new Point(Width - 34, 5);
            Controls.Add(new Label { Text = "Connection:", AutoSize = true, Location = new Point(3, 9) });
            Controls.AddRange(new Control[] { txtConnection, btnConnect, tabs });
            btnConnect.Click += delegate
            {
                var args = new ConnectionRequiredEventArgs { ConnectionString = ConnectionString, DBType = DBType };
                // With no handler attached, the click changes nothing.
                if (ConnectionRequired != null)
                {
                    ConnectionRequired(this, args);
                    // Writing ConnectionString back raises Modified through TextChanged only if
                    // the text changed; the DBType setter raises it every time.
                    ConnectionString = args.ConnectionString;
                    DBType = args.DBType;
                }
            };
            txtConnection.TextChanged += OnModified;
            // AddPart sizes its controls from tabs, so the tab size must already be set. Here it
            // gives a 412-wide file box, browse at x=486 and a 512x144 script box.
            prolog = AddPart("Prolog");
            epilog = AddPart("Epilog");
            stmtProlog = AddPart("Statement prolog");
            stmtEpilog = AddPart("Statement epilog");
        }

        private Part AddPart(string title)
        {
            var p = new Part();
            var page = new TabPage(title);
            page.Controls.AddRange(new Control[] { p.IsFile, p.IsScript, p.FileName, p.Browse, p.Script });
            tabs.TabPages.Add(page);
            p.FileName.Width = tabs.Width - 120;
            p.Browse.Location = new Point(tabs.Width - 46, 3);
            p.Script.Size = new Size(tabs.Width - 20, tabs.Height - 84);
            p.Browse.Click += delegate
            {
                using (var dlg = new OpenFileDialog { Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*", FileName = p.FileName.Text })
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        p.FileName.Text = dlg.FileName;
                        // Picking a file also switches the tab to file mode.
                        p.IsFile.Checked = true;
                    }
            };
            // File name and browse are enabled only in file mode, and the script box only in
            // script mode.
            EventHandler sync = delegate
            {
                p.FileName.Enabled = p.Browse.Enabled = p.IsFile.Checked;
                p.Script.Enabled = !p.IsFile.Checked;
            };
            // Listening only to IsFile is enough: the two radios share a page, so checking
            // IsScript unchecks IsFile and raises its CheckedChanged.
            p.IsFile.CheckedChanged += sync;
            p.IsFile.CheckedChanged += OnModified;
            p.FileName.TextChanged += OnModified;
            p.Script.TextChanged += OnModified;
            // Called once so that the initial script-mode state disables the file controls.
            sync(null, EventArgs.Empty);
            return p;
        }

        private void OnModified(object sender, EventArgs e)
        {
            if (Modified != null)
                Modified(this, EventArgs.Empty);
        }

        [DefaultValue("")]
        public string ConnectionString { get { return txtConnection.Text; } set { txtConnection.Text = value ?? string.Empty; } }
        /// <summary>
        /// Modified is raised even when the value is unchanged.
        /// </summary>
        public DatabaseUtils.DataProviderType DBType { get { return dbType; } set { dbType = value; OnModified(this, EventArgs.Empty); } }

        /// <summary>
        /// Both radios are set explicitly, so the pair ends in a consistent state whichever way the
        /// flag goes.
        /// </summary>
        public bool IsPrologFileName { get { return prolog.IsFile.Checked; } set { prolog.IsFile.Checked = value; prolog.IsScript.Checked = !value; } }
        public bool IsEpilogFileName { get { return epilog.IsFile.Checked; } set { epilog.IsFile.Checked = value; epilog.IsScript.Checked = !value; } }
        public bool IsStatementPrologFileName { get { return stmtProlog.IsFile.Checked; } set { stmtProlog.IsFile.Checked = value; stmtProlog.IsScript.Checked = !value; } }
        public bool IsStatementEpilogFileName { get { return stmtEpilog.IsFile.Checked; } set { stmtEpilog.IsFile.Checked = value; stmtEpilog.IsScript.Checked = !value; } }

        [DefaultValue("")] public string PrologFileName { get { return prolog.FileName.Text; } set { prolog.FileName.Text = value; } }
        [DefaultValue("")] public string EpilogFileName { get { return epilog.FileName.Text; } set { epilog.FileName.Text = value; } }
        [DefaultValue("")] public string StatementPrologFileName { get { return stmtProlog.FileName.Text; } set { stmtProlog.FileName.Text = value; } }
        [DefaultValue("")] public string StatementEpilogFileName { get { return stmtEpilog.FileName.Text; } set { stmtEpilog.FileName.Text = value; } }

        [DefaultValue("")] public string PrologScript { get { return prolog.Script.Text; } set { prolog.Script.Text = value; } }
        [DefaultValue("")] public string EpilogScript { get { return epilog.Script.Text; } set { epilog.Script.Text = value; } }
        [DefaultValue("")] public string StatementPrologScript { get { return stmtProlog.Script.Text; } set { stmtProlog.Script.Text = value; } }
        [DefaultValue("")] public string StatementEpilogScript { get { return stmtEpilog.Script.Text; } set { stmtEpilog.Script.Text = value; } }
    }
}
