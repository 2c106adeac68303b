/*
 * Opens frmMain under an X display and drives its child windows: the news window, query analyzers
 * made through frmMain's private NewQueryAnalyzer, DDL editors, and schema compare over a
 * one-database schema file. Pump keeps the message loop running until a condition holds or a time
 * limit passes. Menu reads the main menu's visible top-level texts, where a maximized child's
 * merged menus appear, so tests wait on menu merging rather than on fixed sleeps.
 */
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
            // :99 is used only when no DISPLAY is set, so an existing X display is kept.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        static void Pump(Func<bool> until, int ms = 5000)
        {
            var sw = Stopwatch.StartNew();
            // The 15 ms sleep keeps the loop from spinning; a condition of () => false turns Pump
            // into a plain wait of ms.
            while (!until() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(15); }
        }

        static string Menu(frmMain main)
        {
            // Hidden items and items without text are left out, so the string changes only when
            // merged menus come or go.
            return string.Join(" ", main.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Available && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
        }

        /// <summary>A schema file of one empty database, as a DDL editor or schema compare opens it.</summary>
        static string SchemaFile(out Nordemex.MPP.Data.DBSchemaDataSet ds)
        {
            string nhs = Path.Combine(Path.GetTempPath(), "mw" + Guid.NewGuid().ToString("N") + ".nhs");
            ds = Nordemex.MPP.Data.DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            ds.Databases.AddDatabasesRow(1, "nmtest", "nmtest", "", "", "", (int)ds.ProviderType, true, false);
            ds.WriteXml(nhs);
            return nhs;
        }

        /// <summary>A query analyzer on PostgreSQL, as File > New Query Analyzer opens it.</summary>
        static void NewQueryAnalyzer(frmMain main)
        {
            // Reflection reaches the private method the File menu uses; if that method's signature
            // changes, this line throws at Invoke.
            typeof(frmMain).GetMethod("NewQueryAnalyzer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { TestSettings.PgCs, null, null, null, false });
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
                // mnuNews is searched in every top menu's drop-down, so the test does not depend
                // on which menu holds it.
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
            // Save prompts are switched off so that disposing the windows raises no modal
            // question.
            Config.Cfg.QAPromptToSaveSQL = false;
            Config.Cfg.QAObtainEntityCounts = false;
            string nhs = SchemaFile(out var ds);
            using (var main = new frmMain(new string[0]))
            {
                main.Show();
                NewQueryAnalyzer(main);
                Form qa = main.MdiChildren.OfType<frmQueryAnalyzer>().Single();
                qa.WindowState = FormWindowState.Maximized;
                // &Query appears in the main menu only while the maximized analyzer is active;
                // waiting for it confirms the merge before the editor opens.
                Pump(() => Menu(main).Contains("&Query"));
                main.OpenNonSQLFiles(string.Empty, new List<string> { nhs });
                // The DDL editor becoming active must take the analyzer's menus out of the main
                // menu.
                Pump(() => !Menu(main).Contains("&Query"));
                main.MdiChildren.OfType<frmEditDDL>().Single().Close();
                Pump(() => Menu(main).Contains("&Query"), 3000);
                Assert.Same(qa, main.ActiveMdiChild);
                // The exact text checks both the order of the merged items and that none of the
                // editor's items stayed behind.
                Assert.Equal("&File &Edit &View &Query &Results &Object &Tools &Plug-ins &Window &Help", Menu(main));
            }
        }

        /// <summary>Of two maximized analyzers, the one chosen from the Window list gets the main menu's merged items, and only it.</summary>
        [Fact]
        public void TheWindowChosenFromTheWindowListHasTheMainMenu()
        {
            Config.Cfg.QAPromptToSaveSQL = false;
            Config.Cfg.QAObtainEntityCounts = false;
            using (var main = new frmMain(new string[0]))
            {
                main.Show();
                NewQueryAnalyzer(main);
                Form first = main.ActiveMdiChild;
                first.WindowState = FormWindowState.Maximized;
                NewQueryAnalyzer(main);
                Form second = main.MdiChildren.Single(f => f != first);
                // A child's own strip loses &Query while its items are merged into the main menu,
                // so a null result marks the child whose menus are in main.
                Func<Form, ToolStripItem> query = f => f.MainMenuStrip.Items.Cast<ToolStripItem>().FirstOrDefault(i => i.Text == "&Query");
                // Once the second analyzer opens, its menus are the merged ones, and the first
                // analyzer still holds its own item.
                Pump(() => query(first) != null && query(second) == null);
                ToolStripItem firstQuery = query(first);

                var window = main.MainMenuStrip.MdiWindowListItem;
                window.ShowDropDown();
                Application.DoEvents();
                // "&1 " is the first entry in the Window list, which the assertions expect to be
                // the first analyzer.
                window.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("&1 ")).PerformClick();
                window.HideDropDown();
                // The wait ends when the first analyzer's own item object is in the main menu; the
                // second analyzer must then have its item back.
                Pump(() => main.MainMenuStrip.Items.Contains(firstQuery), 3000);
                Assert.Same(first, main.ActiveMdiChild);
                Assert.Contains(firstQuery, main.MainMenuStrip.Items.Cast<ToolStripItem>());
                Assert.NotNull(query(second));
            }
        }

        /// <summary>
        /// Schema compare opened from a DDL editor, not maximized (as Compare > Compare with another DDL file opens it):
        /// the window has the designer's size, and closing it raises no error.
        /// </summary>
        [Fact]
        public void TheCompareWindowOpensAtItsSizeAndClosesWithoutAnError()
        {
            string nhs = SchemaFile(out var ds);
            var errors = new List<Exception>();
            // UI-thread exceptions are collected instead of shown, so an error on close shows up
            // in the final assertion.
            ThreadExceptionEventHandler error = (s, e) => errors.Add(e.Exception);
            // On each idle, every visible modal form is closed with OK.
            EventHandler answer = (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList()) f.DialogResult = DialogResult.OK; };
            Application.ThreadException += error;
            Application.Idle += answer;   // "No differences found"
            try
            {
                using (var main = new frmMain(new string[0]))
                {
                    main.Show();
                    main.OpenNonSQLFiles(string.Empty, new List<string> { nhs });
                    var editor = main.MdiChildren.OfType<frmEditDDL>().Single();
                    editor.WindowState = FormWindowState.Normal;
                    // Built directly with main as its parent, passing the schema file and its data
                    // set.
                    var compare = new frmCompareSchema(string.Empty, nhs, null, null, string.Empty, string.Empty, ds, null) { MdiParent = main };
                    compare.Show();
                    Pump(() => false, 1000);
                    // The form must carry 650 by 470 as its minimum size, and its actual size may
                    // not be smaller.
                    Assert.Equal(new System.Drawing.Size(650, 470), compare.MinimumSize);
                    Assert.True(compare.Width >= 650 && compare.Height >= 470, compare.Size.ToString());
                    compare.Close();
                    Pump(() => false, 500);
                    Assert.Same(editor, main.ActiveMdiChild);
                }
            }
            finally
            {
                Application.ThreadException -= error;
                Application.Idle -= answer;
            }
            Assert.Empty(errors);
        }
    }
}
