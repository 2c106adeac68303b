using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NewsStandIn;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.News;
using Xunit;

namespace Nordemex.MPP.Tests.Workbench
{
    /// <summary>The main window (frmMain) with its child windows, run under Xvfb.</summary>
    [Collection("Registry")]
    public class MainWindowTests
    {
        static MainWindowTests()
        {
            Misc.ForumsTests.UseWorkbenchConfig();
            Engines.Register();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        static void Pump(Func<bool> until, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(15); }
        }

        /// <summary>Help > News with news fetched from the service, then the news window closed: the main window stays.</summary>
        [Fact]
        public void ClosingTheNewsWindowLeavesTheMainWindowOpen()
        {
            using (var service = new NewsService())
            using (var main = new frmMain(new string[0]))
            {
                service.Start(18733);   // the endpoint address in the .config
                service.AddNews("Release 9 is out", "<p>A new analyzer</p>");
                main.Show();
                main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).Single(i => i.Name == "mnuNews").PerformClick();
                Application.DoEvents();
                main.MdiChildren.OfType<frmNews>().Single().Close();
                Pump(() => false, 300);
                Assert.True(main.Visible && !main.IsDisposed);
                Assert.Empty(main.MdiChildren);
            }
        }
    }
}
