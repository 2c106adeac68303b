using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    /// <summary>The query analyzer window on the local PostgreSQL and MariaDB, run under Xvfb.</summary>
    [Collection("Registry")]
    public partial class QueryAnalyzerTests : IDisposable
    {
        static QueryAnalyzerTests()
        {
            TestSettings.Init();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            OdbcMetaData.OdbcMetaDataResource.Install();
            Engines.Register();
            // The analyzer reads the workbench's own configuration (Config.Cfg).
            if (!(BaseConfig.Cfg is Config))
                typeof(BaseConfig).GetField("cfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Config.Cfg.QAPromptToSaveSQL = false;
            // Entity counts read every database, some of them other tests' (without the catalog stand-in)
            Config.Cfg.QAObtainEntityCounts = false;
        }

        readonly frmMain host = new frmMain();
        frmQueryAnalyzer qa;

        frmQueryAnalyzer Open(string cs)
        {
            host.Show();
            // The object cache is shared per server (other tests' windows too): it is read afresh here,
            // before the window connects and lists the databases into it
            ObjectCacheManager.GetObjectCache(cs).Clear();
            ObjectCacheManager.ReleaseObjectCache(cs);
            qa = new frmQueryAnalyzer(cs, null, null, null, null) { MdiParent = host };
            qa.Show();
            Pump(() => false, 300);
            return qa;
        }

        void CloseQa()
        {
            // What closing does, without its save prompts: the shared object cache is let go.
            if (qa != null && !qa.IsDisposed) { ObjectCacheManager.ReleaseObjectCache(Get<string>("connectionString")); qa.Hide(); qa.Dispose(); }
        }

        public void Dispose()
        {
            CloseQa();
            host.Dispose();
        }

        static void Pump(Func<bool> until, int ms = 20000)
        {
            var sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(15); }
        }

        // The analyzer's members are private: reached by name.
        T Get<T>(string name)
        {
            var t = typeof(frmQueryAnalyzer);
            var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            if (f != null) return (T)f.GetValue(qa);
            return (T)t.GetProperty(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(qa, null);
        }

        object Call(string name, params object[] args)
        {
            var m = typeof(frmQueryAnalyzer).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(qa, args);
        }

        void Click(string item) { Get<ToolStripItem>(item).PerformClick(); }

        Control Edit { get { return Get<Control>("ActiveQueryEdit"); } }
        TabControl Results { get { return Get<TabControl>("ActiveResultsTab"); } }
        bool Executing { get { return Get<QueryAnalyzerHelpers.QueryEditTag>("ActiveQueryTag").IsExecuting; } }
        TreeView Tree { get { return Get<TreeView>("trvDB"); } }

        void Run(string sql, string how = "mnuExecuteAll")
        {
            SQLEditor.SetText(Edit, sql);
            Click(how);
            Pump(() => !Executing);
            Pump(() => false, 200);
        }

        [Fact]
        public void OpensOnAConnectionWithTheDatabasesAndOneQueryTab()
        {
            Open(TestSettings.PgCs);
            Assert.True(qa.Connected);
            Assert.Contains("127.0.0.1", qa.Text);
            Assert.Contains(Tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("nmtest"));
            Assert.NotNull(Edit);
            Assert.Equal("nmtest", Get<ToolStripComboBox>("cbxDatabases").Text);
        }

        // With the default settings the analyzer counts the objects of every database on the server, one of
        // them made after the set-up: the engine's catalog is in each (tests/services/start.sh).
        [Theory]
        [InlineData("pg")]
        [InlineData("gp")]
        [InlineData("pa")]
        [InlineData("nz")]
        public void OpensWithEntityCountsWhileOtherDatabasesExist(string engine)
        {
            string cs = engine == "pg" ? TestSettings.PgCs : engine == "gp" ? TestSettings.GpCs : engine == "pa" ? TestSettings.PaCs : TestSettings.NzCs;
            string port = engine == "pg" ? "5432" : engine == "gp" ? "5433" : engine == "pa" ? "5439" : "5481";
            using (var cn = new Npgsql.NpgsqlConnection("Host=127.0.0.1;Username=nmtest;Password=nmtest;Database=postgres;Port=" + port))
            {
                cn.Open();
                var cmd = new Npgsql.NpgsqlCommand("select count(*) from pg_database where datname = 'nmt_late'", cn);
                if (Convert.ToInt32(cmd.ExecuteScalar()) == 0) { cmd.CommandText = "create database nmt_late"; cmd.ExecuteNonQuery(); }
            }
            Config.Cfg.QAObtainEntityCounts = true;
            try
            {
                using (WhenShown<Form>(f => f.Close()))
                    Open(cs);
                Assert.Contains(Tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text.Contains("nmt_late"));
            }
            finally { Config.Cfg.QAObtainEntityCounts = false; }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TwoStatementsGiveTwoResultGridsAndTheMessages(bool pg)
        {
            Open(pg ? TestSettings.PgCs : TestSettings.MySqlCs);
            Run("select 1 as a, 'x' as b;\nselect 2 as c");
            var pages = Results.TabPages.Cast<TabPage>().ToList();
            Assert.Equal("Output", pages[0].Text);
            Assert.Equal(2, pages.Count(p => p.Text.StartsWith("Result")));
            var output = (ctlOutputPanel)pages[0].Controls[0];
            var messages = output.Controls.Find("grdMain", true).OfType<DataGridView>().Single();
            Assert.True(messages.Rows.Count >= 2);
            // The first query tab's editor is on view (to type in), each result's info button has its image
            Assert.True(Edit.Visible);
            Assert.NotNull(pages[1].Controls.OfType<Button>().Single().Image);
            // Results > Clear with the last tab selected (Mono lays the tabs out while the selected one goes)
            Results.SelectedIndex = pages.Count - 1;
            Click("mnuResultsClear");
            Assert.Equal(0, Results.TabCount);
        }

        // A query that ends while the main window is inactive (always here: Xvfb runs no window manager)
        // flashes and beeps; on a machine with no sound device that must leave no thread running.
        [Fact]
        public void FinishedQueriesLeaveNoThreadBusy()
        {
            Open(TestSettings.PgCs);
            Assert.Null(Form.ActiveForm);
            for (int i = 0; i < 3; i++) Run("select " + i);
            var cpu = Process.GetCurrentProcess().TotalProcessorTime;
            Thread.Sleep(2000);
            Assert.True((Process.GetCurrentProcess().TotalProcessorTime - cpu).TotalSeconds < 1);
        }

        /// <summary>The main window's File (a maximized child's system menu may come first).</summary>
        ToolStripMenuItem MainFile { get { return host.MainMenuStrip.Items.OfType<ToolStripMenuItem>().First(i => i.Text == "&File"); } }

        /// <summary>A DDL editor's Load adds it to crash recovery, which the program starts and these tests do not.</summary>
        static void IgnoreRecovery(object sender, System.Threading.ThreadExceptionEventArgs e) { }

        [Fact]
        public void MenusMergeIntoTheMainWindowAndLeaveWithTheWindow()
        {
            Func<string> menu = () => string.Join(" ", host.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Available && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
            Func<ToolStripItemCollection> file = () => MainFile.DropDownItems;
            Open(TestSettings.PgCs);
            Assert.Equal("&File &Edit &View &Query &Results &Object &Tools &Plug-ins &Window &Help", menu());
            Assert.Same(Get<ToolStripItem>("mnuQueryOpen"), file()[1]);   // in place of the main window's Open
            Assert.Same(host.MainMenuStrip, Get<ToolStripItem>("mnuGlobalOptions").OwnerItem.Owner);   // in the one Tools
            qa.Close();
            Assert.Equal("&File &Tools &Window &Help", menu());
            Open(TestSettings.PgCs).WindowState = FormWindowState.Maximized;   // its system menu comes first now
            // A DDL editor's menus in their places, its File items (counted in a longer File menu) before Exit
            var ds = Nordemex.MPP.Data.DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            ds.Databases.AddDatabasesRow(1, "nmtest", "nmtest", "", "", "", (int)ds.ProviderType, true, false);
            var ddl = new frmEditDDL(ds) { MdiParent = host };
            Application.ThreadException += IgnoreRecovery;
            ddl.Show();
            Application.ThreadException -= IgnoreRecovery;
            Pump(() => file().Cast<ToolStripItem>().Any(i => i.Text == "&Save DDL File"), 3000);
            Assert.Equal("&File &Edit &View &Tools &Window &Help", menu());
            Assert.Equal(new[] { "&Save DDL File", "E&xit" }, new[] { file()[2].Text, file()[file().Count - 1].Text });
            ddl.Hide();
            ddl.Dispose();
        }

        [Fact]
        public void ShortcutsReachTheActiveAnalyzersMenuOnly()
        {
            Open(TestSettings.PgCs);
            var items = new[] { Get<ToolStripItem>("mnuQueryPrevQueryTab"), Get<ToolStripItem>("mnuQueryOpen") }.ToList();
            frmQueryAnalyzer first = qa;
            Open(TestSettings.PgCs);
            Pump(() => host.MainMenuStrip.Items.Contains(Get<ToolStripItem>("mnuEdit")), 3000);
            items.AddRange(new[] { Get<ToolStripItem>("mnuQueryPrevQueryTab"), Get<ToolStripItem>("mnuQueryOpen") });
            var fired = new System.Collections.Generic.List<object>();
            items.ForEach(i => i.Click += (s, e) => fired.Add(s));
            // Keys as Mono hands them on from the active analyzer's editor (not the other analyzer's, nor the main window's Open)
            MethodInfo processCmdKey = typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            using (WhenShown<Form>(f => f.Close()))
                foreach (Keys k in new[] { Keys.Control | Keys.Shift | Keys.Tab, Keys.Control | Keys.O })
                    processCmdKey.Invoke(qa, new object[] { Message.Create(Edit.Handle, 0x100, (IntPtr)(k & Keys.KeyCode), IntPtr.Zero), k });
            Assert.Equal(items.Skip(2), fired);
            first.Hide();
            first.Dispose();
        }

        [Fact]
        public void FileOpenOfASchemaFileOpensItInTheDDLEditor()
        {
            string nhs = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "qa" + Guid.NewGuid().ToString("N") + ".nhs");
            var ds = Nordemex.MPP.Data.DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            ds.Databases.AddDatabasesRow(1, "nmtest", "nmtest", "", "", "", (int)ds.ProviderType, true, false);
            ds.WriteXml(nhs);
            Open(TestSettings.PgCs);
            int tabs = Get<TabControl>("tabQueries").TabCount;
            // Mono's file dialog starts in the last folder it showed (other tests' folders may be gone)
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", "LastFolder", System.IO.Path.GetTempPath() });
            Application.ThreadException += IgnoreRecovery;
            using (WhenShown<Form>(f =>
            {
                AllControls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = nhs;
                AllControls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            }))
                Click("mnuQueryOpen");
            // the clicked item stays in the main window's File while its click ends (Mono's item fails when taken away)
            Assert.Same(MainFile.DropDown, Get<ToolStripItem>("mnuQueryOpen").Owner);
            Pump(() => Get<ToolStripItem>("mnuQueryOpen").Owner != MainFile.DropDown, 3000);
            Application.ThreadException -= IgnoreRecovery;
            frmEditDDL ddl = host.MdiChildren.OfType<frmEditDDL>().Single();
            Assert.Equal(tabs, Get<TabControl>("tabQueries").TabCount);   // not opened as a query
            ddl.Hide();
            ddl.Dispose();
        }

        [Fact]
        public void AnAnalyzerThatFailsWhileItOpensLeavesNoWindowAndExitQuits()
        {
            string cs;   // Netezza's ODBC engine on a plain PostgreSQL server: it connects, the analyzer's catalog queries fail
            using (var dlg = new frmEditConnection(Tools.Workbench) { Server = "127.0.0.1", Port = 5432, Database = "nmtest", User = "nmtest", Password = "nmtest" })
            {
                dlg.Engine = DatabaseUtils.DataProviderType.NetezzaODBC;
                cs = dlg.ConnectionString;
            }
            host.Show();
            using (WhenShown<Form>(f => f.Close()))
                typeof(frmMain).GetMethod("NewQueryAnalyzer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, new object[] { cs, null, null, null, false });
            Pump(() => host.MdiChildren.Length == 0, 3000);
            Assert.Empty(host.MdiChildren);
            MainFile.DropDownItems["mnuExit"].PerformClick();
            Assert.True(host.IsDisposed);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AbortStopsTheQueryOnTheServer(bool pg)
        {
            string cs = pg ? TestSettings.PgCs : TestSettings.MySqlCs;
            string sql = (pg ? "select pg_sleep(30)" : "select sleep(30)") + " as qa_abort";
            Open(cs);
            SQLEditor.SetText(Edit, sql);
            Click("mnuExecuteAll");
            Pump(() => false, 1500);
            Assert.True(Executing);
            Click("btnAbort");
            Pump(() => !Executing, 10000);
            Assert.False(Executing);
            Assert.True(Get<QueryAnalyzerHelpers.QueryEditTag>("ActiveQueryTag").AbortedByUser);
            using (BaseDataProvider p = Utilities.CreateDataProvider(cs))
                Assert.Equal(0L, Convert.ToInt64(p.ExecuteScalar(pg
                    ? "select count(*) from pg_stat_activity where state = 'active' and query like 'select pg_sleep(30) as qa_abort%'"
                    : "select count(*) from information_schema.processlist where info like 'select sleep(30) as qa_abort%'")));
        }
    }
}
