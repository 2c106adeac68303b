/*
 * Lists connection and runtime facts in a two-column read-only view. It shows the host, port,
 * database, user and provider type parsed from the connection string, then the server version, the
 * provider class, this assembly's version, the OS, the runtime version and the process's working
 * set. Ctrl+C copies the selected row as item, tab, value.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>What the analyzer is connected to and what it runs on, as a copyable list.</summary>
    public class frmSystemInfo : Form
    {
        private readonly ListView lstInfo = new ListView { View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable };

        public frmSystemInfo(VersionInfo version, string connectionString, BaseDataProvider provider)
        {
            DialogLayout.Setup(this, "System Information", 520, 360, lstInfo);
            // Setup always adds a button named btnCancel, so the lookup finds it. Hiding it leaves
            // OK as the only button that closes the dialog.
            Controls.Find("btnCancel", true)[0].Visible = false;
            lstInfo.Columns.Add("Item", 170);
            lstInfo.Columns.Add("Value", 320);
            Add("Server", DatabaseUtils.GetConnectionStringHost(connectionString));
            ushort port = DatabaseUtils.GetConnectionStringPort(connectionString);
            // A port of 0 is shown as blank rather than as "0".
            Add("Port", port == 0 ? string.Empty : port.ToString());
            Add("Database", DatabaseUtils.GetConnectionStringDBName(connectionString));
            Add("User", DatabaseUtils.GetConnectionStringUserID(connectionString));
            Add("Connection", DatabaseUtils.GetHumanReadableDataProviderType(connectionString));
            Add("Server version", version == null ? string.Empty : version.FullInfo);
            Add("Provider", provider == null ? string.Empty : provider.GetType().FullName);
            Add("Workbench", typeof(frmSystemInfo).Assembly.GetName().Version.ToString());
            Add("Operating system", Environment.OSVersion.ToString());
            Add("Runtime", Environment.Version.ToString());
            Add("Memory in use", StringUtils.GetHumanReadableSize(Environment.WorkingSet));
            lstInfo.KeyDown += (s, e) =>
            {
                // Only the first selected row is copied, even when several rows are selected.
                if (e.Control && e.KeyCode == Keys.C && lstInfo.SelectedItems.Count > 0)
                    Clipboard.SetText(lstInfo.SelectedItems[0].Text + "\t" + lstInfo.SelectedItems[0].SubItems[1].Text);
            };
        }

        private void Add(string item, string value)
        {
            lstInfo.Items.Add(new ListViewItem(new[] { item, value ?? string.Empty }));
        }
    }
}
