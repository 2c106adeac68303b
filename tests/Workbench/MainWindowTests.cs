using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NewsStandIn;
using Nordemex.MPP.Common;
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

        static string Menu(frmMain main)
        {
            return string.Join(" ", main.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Available && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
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

        /// <summary>A DDL editor opened over a maximized analyzer, then closed: the analyzer's menus come back into the main menu.</summary>
        [Fact]
        public void TheAnalyzersMenusComeBackWhenADDLEditorOverItCloses()
        {
            Config.Cfg.QAPromptToSaveSQL = false;
            Config.Cfg.QAObtainEntityCounts = false;
            string nhs = Path.Combine(Path.GetTempPath(), "mw" + Guid.NewGuid().ToString("N") + ".nhs");
            var ds = Nordemex.MPP.Data.DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            ds.Databases.AddDatabasesRow(1, "nmtest", "nmtest", "", "", "", (int)ds.ProviderType, true, false);
            ds.WriteXml(nhs);
            using (var main = new frmMain(new string[0]))
            {
                main.Show();
                typeof(frmMain).GetMethod("NewQueryAnalyzer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { TestSettings.PgCs, null, null, null, false });
                Form qa = main.MdiChildren.OfType<frmQueryAnalyzer>().Single();
                qa.WindowState = FormWindowState.Maximized;
                Pump(() => Menu(main).Contains("&Query"));
                main.OpenNonSQLFiles(string.Empty, new List<string> { nhs });
                Pump(() => !Menu(main).Contains("&Query"));
                main.MdiChildren.OfType<frmEditDDL>().Single().Close();
                Pump(() => Menu(main).Contains("&Query"), 3000);
                Assert.Same(qa, main.ActiveMdiChild);
                Assert.Equal("&File &Edit &View &Query &Results &Object &Tools &Plug-ins &Window &Help", Menu(main));
            }
        }
    }
}
