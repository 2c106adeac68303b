/*
 * Gathers a database connection from the user, builds its connection string with the chosen
 * engine's builder, and keeps the saved connection list in step with the shared ConnectionsConfig.
 * The constructor fills the engine combo with the engines that pass Served (and, for a tool other
 * than Workbench, Supports), then loads the last used connection or a blank entry with the default
 * engine. Test and Connect both run SignIn first, which only acts for Facebook, and then
 * TestConnection opens a provider from ConnectionString; Connect then saves the entry and closes
 * with OK. GetNewPassword reuses the same dialog to ask for a fresh password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The connection dialog: engine, server, port, database, user and password, with the saved
    /// connections of ConnectionsConfig. The connection string is built by ConnectionInfo's
    /// CreateConnectionString* for the chosen engine; Connect closes the dialog only once a
    /// connection opens.
    /// </summary>
    public class frmEditConnection : Form
    {
        /// <summary>
        /// The engines with a builder in ConnectionInfo (DB2 has no data provider or schema helper: it is only a
        /// foreign source of the generators). The dialog offers those the target application serves (Served).
        /// </summary>
        public static readonly DatabaseUtils.DataProviderType[] Engines = {
            DatabaseUtils.DataProviderType.NetezzaOleDb, DatabaseUtils.DataProviderType.NetezzaODBC,
            DatabaseUtils.DataProviderType.PostgreSQLNative, DatabaseUtils.DataProviderType.GreenplumNative,
            DatabaseUtils.DataProviderType.GreenplumODBC, DatabaseUtils.DataProviderType.ParAccelNative,
            DatabaseUtils.DataProviderType.ParAccelODBC, DatabaseUtils.DataProviderType.Redshift,
            DatabaseUtils.DataProviderType.MySqlNative, DatabaseUtils.DataProviderType.SqlServerNative,
            DatabaseUtils.DataProviderType.TeradataNative,
            DatabaseUtils.DataProviderType.HUGEdataUsingMySql, DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL,
            DatabaseUtils.DataProviderType.CompositeODBC, DatabaseUtils.DataProviderType.HiveODBC,
            DatabaseUtils.DataProviderType.HiveNative, DatabaseUtils.DataProviderType.Facebook };

        /// <summary>
        /// Only Test and Connect use the picked engine: every later step (helper, driver, saved connection) reads
        /// it back from the string (DatabaseUtils.GetDataProviderType), which for strings with no engine key
        /// follows the configured target application. So an engine is served where its string reads back as itself.
        /// </summary>
        public static bool Served(DatabaseUtils.DataProviderType type)
        {
            // Builds a sample string from placeholder values and the engine's default port, then
            // asks GetDataProviderType which engine that string names. An engine whose builder
            // writes no engine key reads back as the configured target, so it passes only when it
            // is that target.
            return DatabaseUtils.GetDataProviderType(BuildConnectionString(type, "localhost", ConnectionInfo.GetDefaultPort(type), "user", "password", "db", null)) == type;
        }

        /// <summary>
        /// Combo entry wrapping an engine; cbxEngine sets no DisplayMember, so ToString supplies
        /// the caption shown in the list.
        /// </summary>
        private class EngineItem
        {
            public DatabaseUtils.DataProviderType Type;
            public override string ToString() { return DatabaseUtils.GetHumanReadableDataProviderType(Type); }
        }

        /// <summary>
        /// The items are the same ConnectionInfo objects held in ConnectionsConfig.Cfg.Connections,
        /// so Remove and the last-used comparison work by reference.
        /// </summary>
        private readonly ListBox lstConnections = new ListBox { Dock = DockStyle.Left, Width = 170, IntegralHeight = false };
        private readonly TextBox edtName = new TextBox(), edtServer = new TextBox(), edtDatabase = new TextBox(),
            edtUser = new TextBox(), edtPassword = new TextBox { UseSystemPasswordChar = true };
        private readonly ComboBox cbxEngine = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// The 0 to 65535 range matches the ushort that the Port property casts to.
        /// </summary>
        private readonly NumericUpDown edtPort = new NumericUpDown { Minimum = 0, Maximum = ushort.MaxValue };
        private readonly CheckBox chkSavePassword = new CheckBox { Text = "Save password", Checked = true, AutoSize = true };
        /// <summary>
        /// Cookies from the Facebook token dialog, handed to the Facebook builder; null until
        /// SignIn shows that dialog, and LoadConnection does not reset them.
        /// </summary>
        private Dictionary<string, string> facebookCookies;

        /// <summary>
        /// The engine list must be filled before any connection is loaded, because the Engine
        /// setter can only select an item already in the combo.
        /// </summary>
        public frmEditConnection(Tools tool)
        {
            Text = "Connect to Database";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(560, 300);

            var grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
            grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            AddRow(grid, "Name:", edtName);
            AddRow(grid, "Engine:", cbxEngine);
            AddRow(grid, "Server:", edtServer);
            AddRow(grid, "Port:", edtPort);
            AddRow(grid, "Database:", edtDatabase);
            AddRow(grid, "User:", edtUser);
            AddRow(grid, "Password:", edtPassword);
            AddRow(grid, string.Empty, chkSavePassword);

            var btnConnect = new Button { Text = "Connect" };
            var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var btnSave = new Button { Text = "Save" };
            var btnDelete = new Button { Text = "Delete" };
            var btnTest = new Button { Text = "Test" };
            // SignIn must succeed before the test, because for Facebook it fills User and
            // Password. Only a connection that opens is saved and closes the dialog with OK; a
            // failure leaves the dialog open with the error shown.
            btnConnect.Click += (s, e) => { if (SignIn() && TestConnection(true)) { SaveConnection(); DialogResult = DialogResult.OK; } };
            btnSave.Click += (s, e) => SaveConnection();
            btnDelete.Click += (s, e) => DeleteConnection();
            btnTest.Click += (s, e) => { if (SignIn() && TestConnection(true)) MessageBox.Show(this, "Connected.", Text); };
            // The RightToLeft flow puts Cancel at the far right, then Connect, Test, Delete and
            // Save to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnConnect, btnTest, btnDelete, btnSave });
            // Docking is applied from the last added control back: the bottom buttons and the left
            // list take their edges first, and the grid, added first, fills the remaining space.
            Controls.Add(grid);
            Controls.Add(lstConnections);
            Controls.Add(buttons);
            AcceptButton = btnConnect;
            CancelButton = btnCancel;

            // A tool narrows the list to the engines whose schema helper offers it.
            foreach (var type in Engines.Where(t => Served(t) && (tool == Tools.Workbench || Supports(t, tool))))
                cbxEngine.Items.Add(new EngineItem { Type = type });
            // Changing the engine resets Port to that engine's default. LoadConnection sets Engine
            // before Port, so a loaded entry's saved port overwrites that default.
            cbxEngine.SelectedIndexChanged += (s, e) => { if (Engine != DatabaseUtils.DataProviderType.None) Port = ConnectionInfo.GetDefaultPort(Engine); };

            lstConnections.DisplayMember = "Name";
            foreach (ConnectionInfo info in ConnectionsConfig.Cfg.Connections)
                lstConnections.Items.Add(info);
            // Picking a saved entry copies it into the fields; a null selection, as after Delete,
            // leaves the fields as they are.
            lstConnections.SelectedIndexChanged += (s, e) => { if (lstConnections.SelectedItem != null) LoadConnection((ConnectionInfo)lstConnections.SelectedItem); };

            // Selecting the last used entry loads it through the SelectedIndexChanged handler
            // rather than by calling LoadConnection directly.
            ConnectionInfo last = ConnectionsConfig.Cfg.LastUsedConnection;
            if (last != null)
                lstConnections.SelectedItem = last;
            else
                LoadConnection(new ConnectionInfo { ProviderType = DatabaseUtils.GetDefaultDataProviderType() });
        }

        /// <summary>
        /// Appends one row. RowCount is read for the label and advanced only when the control is
        /// added, so both land on the same row.
        /// </summary>
        private static void AddRow(TableLayoutPanel grid, string caption, Control control)
        {
            control.Dock = DockStyle.Fill;
            grid.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, grid.RowCount);
            grid.Controls.Add(control, 1, grid.RowCount++);
        }

        /// <summary>
        /// True only when SupportedTools contains every flag set in tool; with a tool of two flags,
        /// both must be present. The helper is disposed right after the check.
        /// </summary>
        private static bool Supports(DatabaseUtils.DataProviderType type, Tools tool)
        {
            try
            {
                using (ISchemaHelper helper = CreateSchemaHelper(type))
                    return (helper.SupportedTools & tool) == tool;
            }
            catch (Exception)
            {
                return false; // no helper registered for the engine
            }
        }

        /// <summary>
        /// Copies every field from the entry. Setting Engine first fires the default-port handler,
        /// and the Port assignment that follows restores the saved port. An engine not in the combo
        /// leaves it with no selection, so Engine reads None.
        /// </summary>
        private void LoadConnection(ConnectionInfo info)
        {
            edtName.Text = info.Name;
            Engine = info.ProviderType;
            Server = info.Host;
            Port = info.Port;
            Database = info.DB;
            User = info.User;
            Password = info.Password;
            chkSavePassword.Checked = info.SavePassword;
        }

        /// <summary>
        /// The text fields are trimmed on read; Password is not, so any spaces in it are kept.
        /// </summary>
        public string ConnectionName { get { return edtName.Text.Trim(); } set { edtName.Text = value; } }
        public string Server { get { return edtServer.Text.Trim(); } set { edtServer.Text = value; } }
        public ushort Port { get { return (ushort)edtPort.Value; } set { edtPort.Value = value; } }
        public string Database { get { return edtDatabase.Text.Trim(); } set { edtDatabase.Text = value; } }
        public string User { get { return edtUser.Text.Trim(); } set { edtUser.Text = value; } }
        public string Password { get { return edtPassword.Text; } set { edtPassword.Text = value; } }

        public DatabaseUtils.DataProviderType Engine
        {
            // None when nothing is selected, e.g. when a loaded entry's engine is not offered.
            // BuildConnectionString then matches no case and returns an empty string.
            get { return cbxEngine.SelectedItem == null ? DatabaseUtils.DataProviderType.None : ((EngineItem)cbxEngine.SelectedItem).Type; }
            set { cbxEngine.SelectedItem = cbxEngine.Items.Cast<EngineItem>().FirstOrDefault(i => i.Type == value); }
        }

        /// <summary>The connection string of the chosen engine, built from the fields.</summary>
        public string ConnectionString
        {
            get { return BuildConnectionString(Engine, Server, Port, User, Password, Database, facebookCookies); }
        }

        /// <summary>The connection string of an engine, built by its builder in ConnectionInfo.</summary>
        private static string BuildConnectionString(DatabaseUtils.DataProviderType engine, string server, ushort port,
            string user, string password, string database, Dictionary<string, string> cookies)
        {
            var sb = new StringBuilder();
            // Every string built here uses the default timeout, and the OLE DB services and
            // pooling settings come from the shared BaseConfig.
            int timeout = ConnectionInfo.DefaultTimeout;
            BaseConfig cfg = BaseConfig.Cfg;
            switch (engine)
            {
                case DatabaseUtils.DataProviderType.NetezzaOleDb:
                case DatabaseUtils.DataProviderType.NetezzaODBC:
                    // One builder serves both Netezza forms; the bool chooses the ODBC form over
                    // OLE DB.
                    ConnectionInfo.CreateConnectionStringNetezza(sb, engine == DatabaseUtils.DataProviderType.NetezzaODBC, server, port, user, password, database, timeout, cfg.OleDbServices);
                    break;
                case DatabaseUtils.DataProviderType.PostgreSQLNative:
                case DatabaseUtils.DataProviderType.GreenplumNative:
                    // Native PostgreSQL and Greenplum share one call with no driver name. The
                    // Greenplum ODBC case below passes a driver name and swaps the two boolean
                    // arguments.
                    ConnectionInfo.CreateConnectionStringGreenplum(sb, string.Empty, true, false, server, port, false, user, password, database, timeout, cfg.OleDbServices, cfg.DisableConnectionPooling, string.Empty);
                    break;
                case DatabaseUtils.DataProviderType.GreenplumODBC:
                    ConnectionInfo.CreateConnectionStringGreenplum(sb, "PostgreSQL Unicode", false, true, server, port, false, user, password, database, timeout, cfg.OleDbServices, cfg.DisableConnectionPooling, string.Empty);
                    break;
                case DatabaseUtils.DataProviderType.ParAccelNative:
                case DatabaseUtils.DataProviderType.ParAccelODBC:
                    // The ODBC form passes a driver name, and the native form passes an empty one.
                    ConnectionInfo.CreateConnectionStringParAccel(sb, server, port, user, password, database, timeout,
                        engine == DatabaseUtils.DataProviderType.ParAccelODBC ? "ParAccel" : string.Empty, string.Empty);
                    break;
                case DatabaseUtils.DataProviderType.Redshift:
                    ConnectionInfo.CreateConnectionStringRedshift(sb, string.Empty, true, false, server, port, false, user, password, database, timeout, cfg.OleDbServices, cfg.DisableConnectionPooling, string.Empty);
                    break;
                case DatabaseUtils.DataProviderType.MySqlNative:
                    ConnectionInfo.CreateConnectionStringMySql(sb, server, port, user, password, database);
                    break;
                case DatabaseUtils.DataProviderType.SqlServerNative:
                    ConnectionInfo.CreateConnectionStringMSSQL(sb, server, port, false, user, password, database);
                    break;
                case DatabaseUtils.DataProviderType.TeradataNative:
                    ConnectionInfo.CreateConnectionStringTeradata(sb, server, port, false, user, password, database);
                    break;
                case DatabaseUtils.DataProviderType.HUGEdataUsingMySql:
                case DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL:
                    // The engine itself is passed so that one builder can tell the two HUGEdata
                    // variants apart.
                    ConnectionInfo.CreateConnectionStringHUGEdata(sb, server, port, false, user, password, database, engine);
                    break;
                case DatabaseUtils.DataProviderType.CompositeODBC:
                    // The domain is whatever a new ConnectionInfo starts with, since the dialog
                    // has no field for it.
                    ConnectionInfo.CreateConnectionStringComposite(sb, string.Empty, new ConnectionInfo().Domain, server, port, user, password, database, timeout);
                    break;
                case DatabaseUtils.DataProviderType.HiveODBC:
                    // The two Hive engines differ only in the driver name passed as the second
                    // argument.
                    ConnectionInfo.CreateConnectionStringHive(sb, "Hortonworks Hive ODBC Driver", server, port, user, password, database, timeout);
                    break;
                case DatabaseUtils.DataProviderType.HiveNative:
                    ConnectionInfo.CreateConnectionStringHive(sb, "Hive", server, port, user, password, database, timeout);
                    break;
                case DatabaseUtils.DataProviderType.Facebook:
                    // the user and the access token of the token dialog (SignIn)
                    ConnectionInfo.CreateConnectionStringFacebook(sb, user, password, cookies);
                    break;
            }
            return sb.ToString();
        }

        /// <summary>The fields as a connection entry, under the chosen engine.</summary>
        public ConnectionInfo SelectedConnectionInfo
        {
            get
            {
                // Parses the built string back into an entry, then overrides its name, engine and
                // password-saving choice from the form. An empty name becomes user@server: user
                // "sa" on server "db1" gives "sa@db1".
                var info = new ConnectionInfo(ConnectionString);
                info.Name = string.IsNullOrEmpty(ConnectionName) ? string.Format("{0}@{1}", User, Server) : ConnectionName;
                info.ProviderType = Engine;
                info.SavePassword = chkSavePassword.Checked;
                return info;
            }
        }

        /// <summary>
        /// Facebook signs in through its token dialog, which gives the user and the access token (the User and
        /// Password fields); asked while there is no token. False when cancelled.
        /// </summary>
        private bool SignIn()
        {
            if (Engine != DatabaseUtils.DataProviderType.Facebook || Password.Length > 0)
                return true;
            using (var logon = new SocialMedia.UI.Frm.frmFBLogon(true))
            {
                if (logon.ShowDialog(this) != DialogResult.OK)
                    return false;
                // The token goes into Password so that ConnectionString hands it to the Facebook
                // builder as its password argument.
                User = logon.UserID;
                Password = logon.AccessToken;
                facebookCookies = logon.Cookies;
                return true;
            }
        }

        /// <summary>
        /// Opens (and closes) a connection with the fields; reports the error when asked. A web service's
        /// provider (Facebook) has no connection to open: the service is asked for the token's user instead, so an
        /// unknown token fails here with the service's message.
        /// </summary>
        public bool TestConnection(bool showError)
        {
            try
            {
                // The picked engine is passed explicitly rather than read back from the string.
                // The using block disposes the provider, so the test leaves no connection behind.
                using (BaseDataProvider provider = CreateDataProvider(ConnectionString, Log, Engine))
                {
                    if (Engine == DatabaseUtils.DataProviderType.Facebook)
                        provider.ExecuteScalar("select uid from user where uid = me()", System.Data.CommandType.Text);
                    // A provider with no Connection object counts as success once creation, and
                    // for Facebook the query, did not throw.
                    return provider.Connection == null || provider.Connection.State == System.Data.ConnectionState.Open;
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged, whether or not it is shown to the user.
                Log.error(ex);
                if (showError)
                    MessageBox.Show(this, ex.Message, "Unable to Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>Adds or replaces (by name) the entry among the saved connections, and stores them.</summary>
        public void SaveConnection()
        {
            ConnectionInfo info = SelectedConnectionInfo;
            List<ConnectionInfo> list = ConnectionsConfig.Cfg.Connections;
            // Names match case-insensitively, so saving "Prod" replaces an entry named "prod".
            int i = list.FindIndex(c => string.Compare(c.Name, info.Name, true) == 0);
            if (i >= 0)
            {
                list[i] = info;
                // The list box item with the same name is found again by name and replaced in
                // place, keeping the list box and Connections showing the same object.
                lstConnections.Items[lstConnections.Items.IndexOf(lstConnections.Items.Cast<ConnectionInfo>().First(c => string.Compare(c.Name, info.Name, true) == 0))] = info;
            }
            else
            {
                list.Add(info);
                lstConnections.Items.Add(info);
            }
            // The saved entry becomes the last used one, so the next dialog opens on it.
            ConnectionsConfig.Cfg.LastUsedConnection = info;
            ConnectionsConfig.Cfg.Save();
        }

        private void DeleteConnection()
        {
            // Only the selected entry is removed; with nothing selected the method does nothing
            // and nothing is saved.
            var info = lstConnections.SelectedItem as ConnectionInfo;
            if (info != null)
            {
                ConnectionsConfig.Cfg.Connections.Remove(info);
                lstConnections.Items.Remove(info);
                // The last used reference is cleared when it is the deleted entry, so the next
                // dialog starts from a blank entry with the default engine.
                if (ConnectionsConfig.Cfg.LastUsedConnection == info)
                    ConnectionsConfig.Cfg.LastUsedConnection = null;
                ConnectionsConfig.Cfg.Save();
            }
        }

        /// <summary>
        /// Asks for a new password for the connection (its other fields shown as they are); false
        /// when cancelled.
        /// </summary>
        public static bool GetNewPassword(string connectionString, out string password)
        {
            // The whole dialog is shown with the password blanked and focus on its field. OK only
            // comes from Connect, which also tests the connection and saves the entry before the
            // password is returned.
            password = null;
            using (var frm = new frmEditConnection(Tools.Workbench))
            {
                var info = new ConnectionInfo(connectionString);
                info.Password = string.Empty;
                frm.LoadConnection(info);
                // The caption shows the user and host from the string so the user knows which
                // connection needs the new password.
                frm.Text = string.Format("New Password for {0}@{1}", info.User, info.Host);
                frm.ActiveControl = frm.edtPassword;
                if (frm.ShowDialog(BaseConfig.Cfg.MainForm) != DialogResult.OK)
                    return false;
                password = frm.Password;
                return true;
            }
        }
    }
}
