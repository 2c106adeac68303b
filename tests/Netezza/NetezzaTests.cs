/*
 * Exercises the Netezza support from start to finish: browsing and scripting the schema through a
 * NetezzaSchemaHelper built from a connection string, listing and killing sessions, explaining
 * queries, the system monitor, disk usage, plan files fetched over SFTP, UDX and procedure code
 * generation, the UDX editor and opening files in the main window. Helper drops and recreates the
 * same two tables and one view on every call, so no test depends on data another test left.
 * Dialogs runs a timer that accepts the UDX Properties dialog and closes any other modal window,
 * recording its title so a test can assert that nothing unexpected appeared. Its Pump keeps the
 * message loop running while a test waits for background work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.Netezza.OutputControls;
using Nordemex.MPP.Netezza.QryPlan;
using Nordemex.MPP.Workbench;
using Xunit;
using Timer = System.Windows.Forms.Timer;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.Netezza
{
    /// <summary>
    /// Needs tests/services/start.sh: the Netezza stand-in on port 5481 (database NZSYSTEM, stubs/nzcompat), the ODBC driver name
    /// NetezzaSQL, sshd on 127.0.0.1:2222 with the /nz/kit stand-ins (plan 4242), Xvfb on :99.
    /// </summary>
    [Collection("WinForms")]
    public class NetezzaTests
    {
        /// <summary>
        /// Connection string of the test database, read once when the class loads and shared by
        /// every test.
        /// </summary>
        static readonly string CS = TestSettings.NzCs;

        // The helper as the program creates it: registered for its provider type at start-up, made from a connection string.
        static NetezzaSchemaHelper Helper(string cs = null)
        {
            TestSettings.Init();
            // Registration maps the ODBC provider type to the helper class, so CreateSchemaHelper
            // can build it from the connection string; the cast throws if another helper type
            // comes back.
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.NetezzaODBC, typeof(NetezzaSchemaHelper));
            var h = (NetezzaSchemaHelper)Utilities.CreateSchemaHelper(cs ?? CS);
            // The drops run view first, then the table holding the foreign key, then the
            // referenced table, so no drop is blocked by a dependant; the creates run in the
            // reverse order. nz_orders.customer_id references nz_customers and the view joins the
            // two, which gives the key, foreign-key and view tests their objects.
            foreach (string sql in new[] {
                "DROP VIEW IF EXISTS nz_big_customers", "DROP TABLE IF EXISTS nz_orders", "DROP TABLE IF EXISTS nz_customers",
                "CREATE TABLE nz_customers (id int PRIMARY KEY, name varchar(40) NOT NULL, city varchar(30) DEFAULT 'Oslo')",
                "CREATE TABLE nz_orders (id int PRIMARY KEY, customer_id int REFERENCES nz_customers(id), amount numeric(12,2))",
                "CREATE VIEW nz_big_customers AS SELECT c.id, c.name FROM nz_customers c JOIN nz_orders o ON o.customer_id = c.id WHERE o.amount > 1000" })
                h.DataProvider.ExecuteNonQuery(sql);
            return h;
        }

        /// <summary>Answers the modal dialogs a job raises while it lives: UDX Properties accepted, any other closed.</summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Checks every 100 ms for visible modal windows.
            /// </summary>
            readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// Titles of the dialogs that were closed rather than accepted, in the order they were
            /// closed; tests assert it stays empty or holds only what they expect.
            /// </summary>
            public readonly List<string> Closed = new List<string>();

            public Dialogs()
            {
                using (var first = new Form()) { IntPtr handle = first.Handle; } // the windowing system up, for the timer
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied with ToList before any is clicked or closed,
                    // because closing a form changes Application.OpenForms while it is being
                    // enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                        if (f.Text == "UDX Properties") ((Button)f.Controls.Find("btnOK", false)[0]).PerformClick();
                        else { Closed.Add(f.Text); f.Close(); }
                };
                timer.Start();
            }

            public void Pump(Func<bool> done)
            {
                // Runs the message loop every 20 ms until done returns true or 30 seconds pass. On
                // timeout it returns silently, so the caller's own assertions report the failure.
                for (DateTime end = DateTime.Now.AddSeconds(30); !done() && DateTime.Now < end; Thread.Sleep(20))
                    Application.DoEvents();
            }

            /// <summary>
            /// Disposing stops the timer, so dialogs raised after the using block are no longer
            /// answered.
            /// </summary>
            public void Dispose() { timer.Dispose(); }
        }

        static frmMain MainWindow()
        {
            TestSettings.Init();
            Engines.Register();
            // the host's SSH login, as a user remembers it (the database's host, port 22)
            ConnectionsConfig.Cfg.SSHConnections["127.0.0.1"] = new SSHConnectionInfo("nmssh", "nmssh", true);
            var main = new frmMain();
            main.Show();
            return main;
        }

        static DBObjectInfo Table(NetezzaSchemaHelper h, string name)
        {
            // Single throws unless exactly one table matches the name, so a missing or duplicated
            // table fails the test here rather than later.
            return h.GetTables(NetezzaSchemaHelper.CurrentDB, string.Empty, name, h.ServerVersion).Single();
        }

        [Fact]
        public void BrowsesDatabasesTablesViewsColumnsAndKeys()
        {
            using (var h = Helper())
            {
                VersionInfo v = h.ServerVersion;
                Assert.Equal(6, v.Major);
                Assert.Contains(h.GetDatabases(string.Empty), d => d.Name == "NZSYSTEM");
                DBObjectInfo orders = Table(h, "nz_orders"), customers = Table(h, "nz_customers");
                // The name argument is a LIKE pattern here, so every object whose name starts with
                // nz plus one character is listed.
                Assert.Contains(h.GetViews(NetezzaSchemaHelper.CurrentDB, string.Empty, "nz_%", v), x => x.Name == "nz_big_customers");
                long id = customers.ID;
                // id goes by ref, so the call can change it. The columns must come back in the
                // order they were declared in CREATE TABLE.
                List<ColumnInfo> cols = h.GetColumnsSingleTable(ref id, string.Empty, string.Empty, v, NodeKind.Table);
                Assert.Equal(new[] { "id", "name", "city" }, cols.Select(c => c.Name));
                Assert.Equal("id", h.GetPrimaryKeyColumnsSingleTable(customers.ID, NetezzaSchemaHelper.CurrentDB, "nz_customers", v).Single().ColumnName);
                // GetForeignKeys returns a dictionary keyed by table ID. The orders table must
                // have exactly one key, which points at nz_customers through customer_id.
                FKInfo fk = h.GetForeignKeys(orders.ID, NetezzaSchemaHelper.CurrentDB, v)[orders.ID].Single();
                Assert.Equal("nz_customers", fk.PkTable);
                Assert.Equal(new[] { "customer_id" }, fk.FkFields);
            }
        }

        [Fact]
        public void ScriptsTableAndViewDDL()
        {
            using (var h = Helper())
            {
                VersionInfo v = h.ServerVersion;
                DBObjectInfo customers = Table(h, "nz_customers");
                long id = customers.ID;
                var cols = h.GetColumnsSingleTable(ref id, string.Empty, string.Empty, v, NodeKind.Table);
                var pk = h.GetPrimaryKeyColumnsSingleTable(customers.ID, NetezzaSchemaHelper.CurrentDB, "nz_customers", v);
                // The boolean arguments pick script options. The test checks only that the table
                // name, the NOT NULL on name and the primary key appear in the script.
                string ddl = h.GetTableDDL(customers, cols, pk, new List<FKInfo>(), new List<UKColumnsInfo>(), null, null, null, false, false, false, true, false);
                Assert.Contains("CREATE TABLE nz_customers", ddl);
                Assert.Contains("NOT NULL", ddl);
                Assert.Contains("PRIMARY KEY", ddl);
                DBObjectInfo view = h.GetViews(NetezzaSchemaHelper.CurrentDB, string.Empty, "nz_big_customers", v).Single();
                bool big;
                // big is an out flag that the call sets; the test does not use it.
                ViewInfo vi = h.GetViewDefinition(view.ID, NetezzaSchemaHelper.CurrentDB, out big);
                string vddl = h.GetViewDDL(view, vi, null, null, false, false, false, true, false);
                Assert.Contains("VIEW nz_big_customers", vddl);
                // The view's WHERE clause must appear in the script exactly as it was written in
                // the CREATE VIEW.
                Assert.Contains("o.amount > 1000", vddl);
            }
        }

        [Fact]
        public void ScriptsDatabaseWithItsCharacterSetAndCollation()
        {
            using (var h = Helper())
            {
                DatabaseInfo db = h.GetDatabases(string.Empty).Single(d => d.Name == "NZSYSTEM");
                string ddl = h.GetDBDDL(db, false, false, false, false, false);
                // The script header must carry the charset and collation that GetDatabases read,
                // in exactly this quoted form.
                Assert.Contains(string.Format("WITH DEFAULT CHARACTER SET '{0}' COLLATION '{1}'", db.Charset, db.Collation), ddl);
            }
        }

        [Fact]
        public void ListsSessions()
        {
            using (var h = Helper())
            {
                string sid, db, user, addr, status, sql, plan;
                // Besides the data, GetSessions returns through its out parameters the names of
                // the columns that hold the session ID, database, user and so on; r[db] reads the
                // database column by that name.
                DataSet ds = h.GetSessions("NZSYSTEM", "nmtest", null, null, out sid, out db, out user, out addr, out status, out sql, out plan);
                DataRow[] rows = ds.Tables[0].Select();
                Assert.NotEmpty(rows);
                // Every listed row must belong to the database passed as the filter.
                Assert.All(rows, r => Assert.Equal("NZSYSTEM", r[db]));
            }
        }

        [Fact]
        public void DatabaseMenuListsSessionsAndDropsOne()
        {
            // Through the appliance's SQL front (stubs/NzStandIn), as a user connects to the stand-in
            using (var front = new NzStandIn.NzServer(0, "127.0.0.1", int.Parse(Regex.Match(CS, @"port=(\d+)").Groups[1].Value)))
            using (var h = Helper(Regex.Replace(CS, @"port=\d+", "port=" + front.Port)))
            using (var other = Helper(Regex.Replace(CS, @"port=\d+", "port=" + front.Port)))
            {
                Assert.Equal(UserGroupAttribute.None, h.SupportedUserAttributes & UserGroupAttribute.ObjectSecurity); // read as the menu opens
                // The second helper's own session is the one to find and kill, so h lists and
                // kills it over a separate connection.
                long otherSession = other.GetSessionID(other.DataProvider);
                Func<bool> listed = () =>
                {
                    string sid, db, user, addr, status, sql, plan;
                    DataSet ds = h.GetSessions("NZSYSTEM", null, null, null, out sid, out db, out user, out addr, out status, out sql, out plan);
                    // sid is the name of the session-ID column returned by GetSessions, and values
                    // are compared as Int64 whatever type the column holds.
                    return ds.Tables[0].Select().Any(r => Convert.ToInt64(r[sid]) == otherSession);
                };
                Assert.True(listed());
                h.KillSession(otherSession, false);
                // The kill may take effect some time later, so the list is polled up to 50 times
                // at 100 ms, about five seconds, before the final check.
                for (int i = 0; i < 50 && listed(); i++) Thread.Sleep(100);
                Assert.False(listed());
            }
        }

        [Fact]
        public void QueryExplainShowsEachPlanThroughTheAppliancesFront()
        {
            // The explain form gets the same rewritten connection string as the helper, so it also
            // runs through the front.
            using (var front = new NzStandIn.NzServer(0, "127.0.0.1", int.Parse(Regex.Match(CS, @"port=(\d+)").Groups[1].Value)))
            using (var h = Helper(Regex.Replace(CS, @"port=\d+", "port=" + front.Port)))
            using (var dialogs = new Dialogs())
            using (var frm = (frmExplainQuery)h.GetExplainQueryForm(Regex.Replace(CS, @"port=\d+", "port=" + front.Port), "select c.name from nz_customers c join nz_orders o on o.customer_id = c.id;"))
            {
                frm.Show();
                // Dialogs closed nothing while the form was built and shown, so no error dialog
                // came up.
                Assert.Empty(dialogs.Closed);
                Assert.Equal(new[] { "Explain", "Verbose", "Plan Graph", "Distribution" }, frm.Pages.Cast<TabPage>().Select(p => p.Text));
                // Each tab's first child control must show text that mentions nz_orders, which
                // appears only in the joined query.
                Assert.All(frm.Pages.Cast<TabPage>(), p => Assert.Contains("nz_orders", p.Controls[0].Text));
            }
        }

        [Fact]
        public void SystemMonitorShowsTheHostWithNzstats()
        {
            using (var h = Helper())
            using (var dialogs = new Dialogs())
            using (var main = MainWindow())
            {
                Assert.True(ServerFeatureEvaluator.Supports(h, ServerFeatures.ServerInfo)); // the server node, where the monitor is
                var frm = new Nordemex.MPP.Workbench.Monitoring.frmSystemMonitor(CS, h.ServerVersion) { MdiParent = main };
                frm.Show();
                Control output = frm.Controls.Find("edtOutput", true).Single();
                // cbxMonitors is private, so reflection reads it in order to pick monitors by
                // their titles.
                var monitors = (ToolStripComboBox)frm.GetType().GetField("cbxMonitors", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm);
                Func<string, string> show = title =>
                {
                    // The selection goes by the title's position in the list; an unknown title
                    // gives -1, which clears the selection.
                    monitors.SelectedIndex = monitors.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(title);
                    return output.Text;
                };
                // Pump waits up to 30 seconds for the first output; the checks after it read each
                // monitor without waiting.
                dialogs.Pump(() => show("Processes").Contains("PID")); // the last one read
                Assert.Contains("PID", show("Processes")); // top
                Assert.Contains("Filesystem", show("Disk Free Space")); // df
                Assert.Contains("Load Average", show("NZ Stats"));
                frm.Close();
                Assert.Empty(dialogs.Closed);
            }
        }

        [Fact]
        public void ReadsDiskUsage()
        {
            using (var h = Helper())
            {
                // The data slices are keyed by a hardware ID. The test expects 1001 to be among
                // them and to be the first row of the disk usage grid.
                var slices = NetezzaServerInfo.GetDataSlices(h.DataProvider, h.ServerVersion);
                Assert.True(slices.ContainsKey(1001));
                using (Form frm = h.GetShowDiskUsageForm(CS, h.ServerVersion, false, false))
                {
                    var grid = (DataGridView)frm.Controls.Find("gvMain", true).Single();
                    // The cell must hold an Int32, because the comparison is object equality and a
                    // boxed long would not equal 1001.
                    Assert.Equal(1001, ((DataTable)grid.DataSource).Rows[0]["Hardware ID"]);
                    frm.Show();
                    frm.Close(); // leaves the window list as closing it in the program does
                }
                Dictionary<long, decimal> sizes = NetezzaSchemaHelper.GetDbSizes(h.DataProvider);
                // GetDbSizes returns sizes keyed by a long ID; exactly one entry, with a size
                // above zero, is expected.
                Assert.Single(sizes);
                Assert.True(sizes.Values.Single() > 0);
            }
        }

        [Fact]
        public void DownloadsPlanFilesOverSftpAndShowsThem()
        {
            using (var h = Helper())
            {
                // the database's host: its SSH server on port 22
                string host = DatabaseUtils.GetConnectionStringHost(CS);
                ConnectionsConfig.Cfg.SSHConnections[host] = new SSHConnectionInfo("nmssh", "nmssh", true);
                using (var frm = new frmDownloadPlan(CS, host, 4242, false, h.ServerVersion))
                {
                    // ShowDialog blocks until the dialog closes, and no Dialogs instance is active
                    // here, so the download must finish and close the dialog with OK on its own.
                    Assert.Equal(DialogResult.OK, frm.ShowDialog());
                    // File names are sorted, so the order of the download does not matter.
                    Assert.Equal(new[] { "4242.pln", "4242_1.cpp" }, frm.LocalFiles.Select(System.IO.Path.GetFileName).OrderBy(f => f));
                    using (var files = new frmQueryPlanFiles(frm.LocalFiles, host, 4242, true, CS))
                    {
                        files.Show();
                        PlnFilePlan plan = files.Plan;
                        Assert.Equal(4242, plan.PlanID);
                        Assert.StartsWith("select c.name", plan.SQL);
                        Assert.Equal(new[] { 1, 501, 2, 502 }, plan.Snippets.Select(s => s.Number));
                        // FindFirstTableUsage looks up a node by table number. Here it must be the
                        // CUSTOMERS scan, and that scan must carry at least one warning.
                        PlnFileNode scan = plan.Snippets.FindFirstTableUsage(204226);
                        Assert.Equal("CUSTOMERS", scan.TableName);
                        Assert.Contains(scan.Explanations, m => m.Severity == PlnFileNode.MessageSeverity.Warning);
                        // Index 2 is the third snippet, number 2, and its second node must be a
                        // unique node.
                        Assert.IsType<PlnFileUniqueNode>(plan.Snippets[2].Nodes[1]);
                        files.Close();
                    }
                    // After the files window has been closed, none of the downloaded local files
                    // may still exist.
                    Assert.DoesNotContain(frm.LocalFiles, System.IO.File.Exists);
                }
            }
        }

        [Theory]
        [InlineData(DatabaseUtils.UDXType.UDF, "public Udf", "UDF")]
        [InlineData(DatabaseUtils.UDXType.UDA, "public Uda", "UDA")]
        [InlineData(DatabaseUtils.UDXType.UDTF, "public Udtf", "UDTF")]
        [InlineData(DatabaseUtils.UDXType.UDRF, "CNewUdrf", "UDRF")]
        [InlineData(DatabaseUtils.UDXType.UDRA, "CNewUdra", "UDRA")]
        [InlineData(DatabaseUtils.UDXType.Library, "NewLibrary", null)]
        public void GeneratesUdxSkeleton(DatabaseUtils.UDXType kind, string expected, string name)
        {
            // Each row gives the text the generated code must contain and the name part of the
            // signature. For example, UDF must yield NEW_UDF(INTEGER). Library has no signature,
            // so its name is null and only its code is checked.
            UDXDataSet ds = frmEditUDX.CreateNew(kind);
            string code = UdxTemplateGenerator.GenerateUDX(ds, new UdxTemplateGenerator.CodeGenerationOptions());
            Assert.Contains(expected, code);
            if (name != null)
                Assert.Equal("NEW_" + name + "(INTEGER)", UdxTemplateGenerator.GetSignature(ds));
        }

        [Fact]
        public void TableFunctionSkeletonOfVersion1InstantiatesWithItsOwnConstructor()
        {
            string code = UdxTemplateGenerator.GenerateUDX(frmEditUDX.CreateNew(DatabaseUtils.UDXType.UDTF), new UdxTemplateGenerator.CodeGenerationOptions());
            // The version 1 UDTF skeleton must declare a constructor that chains to Udtf() and an
            // instantiate() that returns a new CNewUdtf.
            Assert.Contains("CNewUdtf(): Udtf()", code);
            Assert.Contains("Udtf *CNewUdtf::instantiate() ", code);
            Assert.Contains("return new CNewUdtf();", code);
        }

        [Fact]
        public void WindowFunctionHasNoTemplate()
        {
            Assert.Throws<ApplicationException>(() => UdxTemplateGenerator.GenerateUDX(frmEditUDX.CreateNew(DatabaseUtils.UDXType.UDWF), new UdxTemplateGenerator.CodeGenerationOptions()));
        }

        [Fact]
        public void GeneratesSPTemplate()
        {
            // The data set is filled with the Netezza data types, so type IDs can be turned into
            // names: ID 10 must print as INTEGER for both the return type and the first argument,
            // and the varchar ID with length 30 as VARCHAR(30).
            SPDataSet ds = SPDataSet.CreateWithDataTypes(DatabaseUtils.DataProviderType.NetezzaODBC);
            SPDataSet.DefinitionRow row = ds.Definition.AddDefinitionRow("SP_TOTAL", 10, 0, 0, string.Empty, string.Empty, true, "BEGIN\n  RETURN 1;\nEND;", false);
            ds.Args.AddArgsRow(1, "CUST", 10, 0, 0, string.Empty);
            ds.Args.AddArgsRow(2, "CITY", DataTypesHelper.VarcharDataTypeID, 30, 0, string.Empty);
            string sql = SPTemplateGenerator.GenerateSP(ds, row, false, false);
            Assert.Contains("CREATE OR REPLACE PROCEDURE SP_TOTAL(INTEGER, VARCHAR(30))", sql);
            Assert.Contains("RETURNS INTEGER", sql);
            Assert.Contains("EXECUTE AS OWNER", sql);
        }

        [Fact]
        public void UdxEditorOpensWithNewUdf()
        {
            TestSettings.Init();
            // The properties dialog of the new UDF is modal: accept it as the user would (the timer
            // needs the windowing system up, which a first window brings).
            using (var first = new Form()) { IntPtr handle = first.Handle; }
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "UDX Properties");
                // The timer stops once it has accepted the first properties dialog it finds, so it
                // acts only once.
                if (dlg != null) { timer.Stop(); ((Button)dlg.Controls.Find("btnOK", false)[0]).PerformClick(); }
            };
            timer.Start();
            using (var frm = new frmEditUDX(CS, string.Empty, DatabaseUtils.UDXType.UDF, null))
            {
                Assert.True(frm.IsInitialized);
                frm.Show();
                Application.DoEvents();
                Assert.Contains("class CNewUdf", frm.Code);
                Assert.Contains("public Udf", frm.Code);
                Assert.Equal("NEW_UDF", frm.UDX.Definition[0].Name);
                // The recovery data must carry the source code itself, which is more than 100
                // characters long.
                Assert.True(frm.GetRecoveryData().UDX.Definition[0]["SourceCode"].ToString().Length > 100);
                Assert.True(frm.IsModified); // closing would ask to save
                string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nz_test.nwudx");
                // Saving clears the modified flag. Reopening the file must give back identical
                // code and the single default argument ARG1.
                frm.Save(file);
                Assert.False(frm.IsModified);
                using (var reopened = new frmEditUDX(CS, file, DatabaseUtils.UDXType.UDF, null))
                {
                    Assert.True(reopened.IsInitialized);
                    Assert.Equal(frm.Code, reopened.Code);
                    Assert.Equal("ARG1", reopened.UDX.Definition[0].GetArgsRows().Single().Name);
                }
                // The temp file is deleted only when every assertion before this point has passed.
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void UdxEditorMergedIntoTheMainWindowBuildsOverSsh()
        {
            using (var dialogs = new Dialogs())
            using (var main = MainWindow())
            {
                // As an MDI child of the main window, the editor must merge its UDX menu and Go
                // button into the window's menu and toolbar.
                var frm = new frmEditUDX(CS, string.Empty, DatabaseUtils.UDXType.UDF, null) { MdiParent = main };
                frm.Show();
                ToolStripMenuItem udx = null;
                // udx is assigned inside the condition, so the wait ends as soon as the merged
                // menu appears and leaves udx set for the build steps.
                dialogs.Pump(() => (udx = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == "&UDX")) != null);
                ToolStrip toolbar = main.Controls.OfType<ToolStrip>().Single(t => t.Name == "toolStripApplicationMain");
                Assert.Contains(toolbar.Items.Cast<ToolStripItem>(), i => i.Name == "btnGo");
                Control code = frm.Controls.Find("edtCode", true).Single(), errors = frm.Controls.Find("edtStdErr", true).Single();
                Func<string, string> build = source =>
                {
                    Nordemex.MPP.UI.SQLEditor.SetText(code, source);
                    udx.DropDownItems["mnuCompile"].PerformClick();
                    // execThread is a private field; the build counts as finished once it is null
                    // again.
                    dialogs.Pump(() => frm.GetType().GetField("execThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm) == null);
                    // Both output panes are joined, so a message is found whichever pane it was
                    // written to.
                    return frm.Controls.Find("edtStdOut", true).Single().Text + errors.Text;
                };
                string skeleton = frm.Code;
                Assert.Contains("nzudxcompile: compiling", build(skeleton));
                Assert.Equal(string.Empty, errors.Text);
                // Removing the semicolon after NZ_UDX_RETURN_NULL() must make the compiler report
                // a missing ';' and a failing exit code.
                Assert.Contains("error: expected ';'", build(skeleton.Replace("NZ_UDX_RETURN_NULL();", "NZ_UDX_RETURN_NULL()")));
                Assert.Contains("(exit code 1)", errors.Text);
                // The editor is saved first, so closing it does not ask to save; Dialogs would
                // close that prompt and record it.
                frm.Save(Path.Combine(Path.GetTempPath(), "nz_build.nwudx"));
                frm.Close();
                // The test waits for disposal before checking that the menu and the button were
                // removed from the main window.
                dialogs.Pump(() => frm.IsDisposed);
                Assert.DoesNotContain(main.MainMenuStrip.Items.Cast<ToolStripItem>(), i => i.Text == "&UDX");
                Assert.DoesNotContain(toolbar.Items.Cast<ToolStripItem>(), i => i.Name == "btnGo");
                Assert.Empty(dialogs.Closed);
            }
        }

        [Fact]
        public void NetezzaFilesOpenFromFileOpen()
        {
            // A new folder with a unique name keeps this run's files apart from other runs.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nzfiles" + Guid.NewGuid().ToString("N"))).FullName;
            string pln = Path.Combine(dir, "4242.pln"), spu = Path.Combine(dir, "run.nwspu"), udx = Path.Combine(dir, "f.nwudx");
            // The plan file is copied from the local /nz/kit plan history for plan 4242.
            File.Copy("/nz/kit/log/planshist/current/4242/4242.pln", pln);
            frmEditUDX.CreateNew(DatabaseUtils.UDXType.UDA).WriteXml(udx);
            using (var info = new ctlRespondersInfo())
            using (var stream = File.Create(spu))
            {
                // The responders file holds one table named after the plan, with one Snippet row
                // of 1, which the opened window must show again.
                info.Data.Tables.Add("4242").Columns.Add("Snippet");
                info.Data.Tables[0].Rows.Add("1");
                info.SaveToStream(stream);
            }
            using (var dialogs = new Dialogs())
            using (var main = MainWindow())
            {
                // A single call opens all three file kinds, and each must end up as its own MDI
                // child.
                main.OpenFiles(new[] { pln, spu, udx });
                Assert.Equal(4242, main.MdiChildren.OfType<frmQueryPlanFiles>().Single().Plan.PlanID);
                Assert.Equal("1", main.MdiChildren.OfType<frmResponders>().Single().Info.Data.Tables["4242"].Rows[0][0]);
                Assert.Equal("NEW_UDA", main.MdiChildren.OfType<frmEditUDX>().Single().UDX.Definition[0].Name);
                Assert.StartsWith("Connect", dialogs.Closed.Single()); // the UDX asked for its connection
            }
            // The temp folder is deleted only when every assertion has passed.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void UdxIsSentByEmailWithItsFiles()
        {
            // The outbox points at a new, empty folder, so Single finds only the file that this
            // send writes.
            SimpleMAPI.OutboxFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nzoutbox" + Guid.NewGuid().ToString("N"))).FullName;
            using (var dialogs = new Dialogs())
            using (var frm = new frmEditUDX(CS, string.Empty, DatabaseUtils.UDXType.UDF, null))
            {
                frm.Show();
                ((ToolStripMenuItem)frm.GetType().GetField("mnuFileSendEmail", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm)).PerformClick();
                // mnuFileSendEmail is private and reached through reflection. Sending writes the
                // UDX into the outbox as NEW_UDF.nwudx.
                string sent = Directory.GetFiles(SimpleMAPI.OutboxFolder).Single();
                Assert.EndsWith("NEW_UDF.nwudx", sent);
                var back = new UDXDataSet();
                back.ReadXml(sent);
                // The sent file must carry the editor's current code.
                Assert.Equal(frm.Code, back.Definition[0]["SourceCode"]);
                Assert.Empty(dialogs.Closed);
                // Saving to the sent file clears the modified flag, so disposing the editor does
                // not ask to save.
                frm.Save(sent);
            }
        }

        [Fact]
        public void CompositeHelperIsCreatedFromItsConnectionString()
        {
            TestSettings.Init();
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.CompositeODBC, typeof(Nordemex.MPP.Composite.CompositeSchemaHelper));
            // The helper type is chosen from the connection string. A Composite driver string must
            // yield the Composite helper, whose only supported tool is the query tool.
            using (ISchemaHelper h = Utilities.CreateSchemaHelper("Driver={Composite 6.2};Server=127.0.0.1;Port=9401;Uid=admin;Pwd=admin;Datasource=system"))
            {
                Assert.IsType<Nordemex.MPP.Composite.CompositeSchemaHelper>(h);
                Assert.Equal(Tools.QueryTool, h.SupportedTools);
            }
        }
    }
}
