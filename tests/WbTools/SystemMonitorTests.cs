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

        static string Env(string name, string value) => System.Environment.GetEnvironmentVariable(name) ?? value;

        [Fact]
        public void MonitorShowsTopAndDfFromTheHost()
        {
            // The SSH host is the database host named in the connection string; its saved SSH login is used
            string server = Env("SSH_TEST_HOST", "127.0.0.1") + ":" + Env("SSH_TEST_PORT", "2222");
            ConnectionsConfig.Cfg.SSHConnections[server] = new SSHConnectionInfo(Env("SSH_TEST_USER", "nmssh"), Env("SSH_TEST_PASSWORD", "nmssh"), true);
            var toolStrip = new ToolStrip { Name = "toolStripApplicationMain" };
            using (var frm = new frmSystemMonitor("Host=" + server + ";Username=nmtest;Password=nmtest;Database=nmtest", null))
            {
                var monitors = (ToolStripComboBox)ToolsSetup.Get(frm, "cbxMonitors");
                var output = (RichTextBox)ToolsSetup.Get(frm, "edtOutput");
                // Sorted by title: df, gpstate (for a PostgreSQL/Greenplum connection), top
                Assert.Equal(new[] { "Disk Free Space", "Greenplum State", "Processes" }, monitors.Items.Cast<object>().Select(i => i.ToString()));
                frm.Show();
                var watch = Stopwatch.StartNew();
                while (output.Text.Length == 0 && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Assert.Contains("Mounted on", output.Text);
                monitors.SelectedIndex = 2;
                while (!output.Text.Contains("load average") && watch.ElapsedMilliseconds < 20000)
                    Application.DoEvents();
                Assert.Contains("PID", output.Text);
                frm.Close();
            }
            GC.KeepAlive(toolStrip);
        }
    }
}
