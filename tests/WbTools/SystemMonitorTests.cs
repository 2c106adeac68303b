/*
 * Opens the system monitor on a database connection string and waits, pumping Windows Forms
 * messages, for monitor output fetched over SSH from the host named there. The SSH login is stored
 * beforehand in ConnectionsConfig under the key "host:port", the same text the connection string's
 * Host carries. The second test stores a wrong password and counts the login dialogs a timer
 * answers. Its first load must fail without a prompt, and a manual refresh must ask exactly once
 * and then succeed. Host, port, user and password come from environment variables, with fallbacks.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Monitoring;
using Xunit;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>The system monitor runs top and df on the database host over SSH (tests/ssh/start-sshd.sh).</summary>
    [Collection("Registry")]
    public class SystemMonitorTests
    {
        static SystemMonitorTests() { ToolsSetup.Init(); }

        /// <summary>
        /// Returns the environment variable, or the given fallback when it is unset.
        /// </summary>
        static string Env(string name, string value) => System.Environment.GetEnvironmentVariable(name) ?? value;

        [Fact]
        public void MonitorShowsTopAndDfFromTheHost()
        {
            // The SSH host is the database host named in the connection string; its saved SSH login is used
            string server = Env("SSH_TEST_HOST", "127.0.0.1") + ":" + Env("SSH_TEST_PORT", "2222");
            // Keyed by "host:port", the same text placed after Host= below, so the monitor finds
            // this login.
            ConnectionsConfig.Cfg.SSHConnections[server] = new SSHConnectionInfo(Env("SSH_TEST_USER", "nmssh"), Env("SSH_TEST_PASSWORD", "nmssh"), true);
            // Created but never shown or attached; GC.KeepAlive at the end keeps it reachable
            // until then.
            var toolStrip = new ToolStrip { Name = "toolStripApplicationMain" };
            using (var frm = new frmSystemMonitor("Host=" + server + ";Username=nmtest;Password=nmtest;Database=nmtest", null))
            {
                var monitors = (ToolStripComboBox)ToolsSetup.Get(frm, "cbxMonitors");
                var output = (RichTextBox)ToolsSetup.Get(frm, "edtOutput");
                // Sorted by title: df, gpstate (for a PostgreSQL/Greenplum connection), top
                Assert.Equal(new[] { "Disk Free Space", "Greenplum State", "Processes" }, monitors.Items.Cast<object>().Select(i => i.ToString()));
                frm.Show();
                var watch = Stopwatch.StartNew();
                // Output arrives while messages are pumped; the loop gives up after 20000 ms and
                // leaves the failure to the assertion.
                while (output.Text.Length == 0 && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Assert.Contains("Mounted on", output.Text);
                // Index 2 is "Processes" in the sorted list above.
                monitors.SelectedIndex = 2;
                // The same stopwatch runs on, so both waits share one 20000 ms budget.
                while (!output.Text.Contains("load average") && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Assert.Contains("PID", output.Text);
                frm.Close();
            }
            GC.KeepAlive(toolStrip);
        }

        [Fact]
        public void AWrongRememberedLoginIsAskedForAgainOnTheNextRefresh()
        {
            string server = Env("SSH_TEST_HOST", "127.0.0.1") + ":" + Env("SSH_TEST_PORT", "2222"), user = Env("SSH_TEST_USER", "nmssh");
            // A remembered login with a wrong password, so the first connection attempt fails.
            ConnectionsConfig.Cfg.SSHConnections[server] = new SSHConnectionInfo(user, "wrong", true);
            var toolStrip = new ToolStrip { Name = "toolStripApplicationMain" };
            int asked = 0;
            using (var timer = new Timer { Interval = 200 })
            using (var frm = new frmSystemMonitor("Host=" + server + ";Username=nmtest;Password=nmtest;Database=nmtest", null))
            {
                // The login dialog, answered with the right password
                timer.Tick += (s, e) =>
                {
                    // ToList copies the matches first, because setting DialogResult closes the
                    // dialog and changes Application.OpenForms.
                    foreach (var login in Application.OpenForms.OfType<frmSSHLogin>().Where(f => f.Visible).ToList())
                    {
                        asked++;
                        // The password box is found as the only TextBox that masks its input.
                        login.Controls.OfType<TextBox>().Single(t => t.UseSystemPasswordChar).Text = Env("SSH_TEST_PASSWORD", "nmssh");
                        login.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                var status = (ToolStripStatusLabel)ToolsSetup.Get(frm, "lblStatus");
                var output = (RichTextBox)ToolsSetup.Get(frm, "edtOutput");
                frm.Show();
                var watch = Stopwatch.StartNew();
                // The failed first load shows a status text starting with "ERROR".
                while (!status.Text.StartsWith("ERROR") && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                // The failed load must not prompt by itself.
                Assert.Equal(0, asked);
                ((ToolStripButton)ToolsSetup.Get(frm, "btnRefresh")).PerformClick();
                // The same stopwatch again, so this wait gets about 20000 ms beyond the first one.
                while (output.Text.Length == 0 && watch.ElapsedMilliseconds < 40000)
                    Application.DoEvents();
                // Exactly one prompt, answered by the timer with the right password, before the
                // disk output appears.
                Assert.Equal(1, asked);
                Assert.Contains("Mounted on", output.Text);
                frm.Close();
            }
            GC.KeepAlive(toolStrip);
        }
    }
}
