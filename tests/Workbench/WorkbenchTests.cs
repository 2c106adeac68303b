/*
 * Exercises the program's start and its connection handling against local servers. The main window
 * is run through the private Program.RunMainWindow while a timer closes it, and the unattended
 * exec action runs in a chosen working directory. For the target applications, frmEditConnection
 * builds connection strings that are read back as engines and as saved connections. Schema helpers
 * made from them browse tables, DDL and Hive metadata. BaseConfig.TargetApp is saved and restored
 * around the tests that change it, since later tests read it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.CommandLine;
using thrift012.org.apache.hadoop.hive.metastore.api;
using Xunit;

namespace Nordemex.MPP.Tests.Workbench
{
    /// <summary>The program's start (Program, frmMain, frmEditConnection, the engines), run under Xvfb.</summary>
    [Collection("Registry")]
    public class WorkbenchTests
    {
        static WorkbenchTests()
        {
            TestSettings.Init();
            OdbcMetaData.OdbcMetaDataResource.Install();
            Engines.Register();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        /// <summary>The unattended run behind the licence check (the program's start refuses this evaluation copy).</summary>
        static int Run(string dir, params string[] args)
        {
            // Relative output names such as out.txt resolve against the current directory, which
            // is set to dir for the run and restored in finally even if Execute throws.
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try { using (var run = new UnattendedExecution()) return run.Execute(args); }
            finally { Environment.CurrentDirectory = cwd; }
        }

        /// <summary>
        /// The program stops at the registration wizard (RegistrationTests); behind it, the main window opens as the
        /// start opens it after the check (Program.RunMainWindow, crash recovery first). NM_TRY_SECONDS keeps it open
        /// that long, to be tried by hand.
        /// </summary>
        [Fact]
        public void MainWindowOpensAsTheStartOpensItAfterTheLicenceCheck()
        {
            int seconds;
            // If the variable is unset or not a number, seconds stays 0; the close below waits at
            // least 2 seconds either way.
            int.TryParse(Environment.GetEnvironmentVariable("NM_TRY_SECONDS"), out seconds);
            TargetApplication target; // NM_TRY_TARGET: the .config's TargetApp to try under
            // Only a value naming a TargetApplication member changes the target.
            if (Enum.TryParse(Environment.GetEnvironmentVariable("NM_TRY_TARGET"), out target)) BaseConfig.TargetApp = target;
            // Kept so the window that RunMainWindow opens can be told apart from any earlier one,
            // and put back afterwards.
            Form mainForm = BaseConfig.Cfg.MainForm;
            DateTime? shown = null;
            bool closing = false;
            using (var timer = new Timer { Interval = 500 })
            {
                timer.Tick += (s, e) =>
                {
                    // a window that recovery reopened asks, as the main window closes, whether to save its text: no
                    if (closing) { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.No; return; }
                    var main = BaseConfig.Cfg.MainForm as frmMain;
                    // Ticks that come before the new main window is shown do nothing.
                    if (main == null || main == mainForm || !main.Visible) return;
                    shown = shown ?? DateTime.Now;
                    // Close is posted with BeginInvoke so it runs from the window's own message
                    // loop; setting closing makes later ticks answer the save questions instead.
                    if (DateTime.Now - shown.Value >= TimeSpan.FromSeconds(Math.Max(seconds, 2))) { closing = true; main.BeginInvoke(new Action(main.Close)); }
                };
                timer.Start();
                // The start is reached through reflection; finally puts back the earlier main form
                // even if the call throws.
                try { typeof(Program).GetMethod("RunMainWindow", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }); }
                finally { BaseConfig.Cfg.MainForm = mainForm; }
            }
            // shown is set only once a new frmMain has become visible, so null means the window
            // never appeared.
            Assert.NotNull(shown);
        }

        [Fact]
        public void UnattendedExecWritesResultsAndFailsOnBadConnection()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmwb" + Guid.NewGuid().ToString("N"))).FullName;
            // {0} takes the password: nmtest must succeed and wrong must fail.
            string cs = "server=127.0.0.1;port=5432;User ID=nmtest;Password={0};Database=nmtest";
            Assert.Equal(0, Run(dir, "--unattended", "--action", "exec", "--connstr", string.Format(cs, "nmtest"),
                "--sql", "select 1 as a, 'x' as b", "--stdout", "out.txt"));
            // The output is pipe-separated with the header first; empty lines are ignored, so a
            // trailing blank line does not matter.
            Assert.Equal(new[] { "a|b", "1|x" }, File.ReadAllLines(Path.Combine(dir, "out.txt")).Where(l => l.Length > 0));
            // A failed login must end in a non-zero exit code.
            Assert.NotEqual(0, Run(dir, "--unattended", "--action", "exec", "--connstr", string.Format(cs, "wrong"), "--sql", "select 1", "--stdout", "bad.txt"));
        }

        /// <summary>
        /// Under each target application the dialog offers the engines whose strings it reads back as themselves,
        /// saved and reopened (as the next start reads them) as the same engine.
        /// </summary>
        [Fact]
        public void ConnectionDialogOffersTheEnginesTheTargetApplicationReadsBack()
        {
            TargetApplication app = BaseConfig.TargetApp;
            try
            {
                // Every member of TargetApplication is tried, so a new target is covered without
                // any change to the test.
                foreach (TargetApplication target in Enum.GetValues(typeof(TargetApplication)))
                {
                    BaseConfig.TargetApp = target;
                    using (var frm = new frmEditConnection(Tools.Workbench))
                    {
                        frm.Server = "dbhost"; frm.User = "scott"; frm.Password = "tiger"; frm.Database = "sales";
                        foreach (var engine in frmEditConnection.Engines)
                        {
                            // Setting Engine and reading it back tells whether this target offers
                            // the engine.
                            frm.Engine = engine;
                            if (frm.Engine != engine) continue; // not offered
                            // The string the dialog builds must map back to the engine that built
                            // it.
                            Assert.Equal(engine, DatabaseUtils.GetDataProviderType(frm.ConnectionString));
                            // Putting the engine in the name lets the read-back below check each
                            // saved entry's provider.
                            frm.ConnectionName = "wbtest " + engine;
                            frm.SaveConnection();
                        }
                        frm.Engine = DatabaseUtils.DataProviderType.TeradataNative;
                        // Teradata must be offered under ATWB and under no other target.
                        Assert.Equal(target == TargetApplication.ATWB, frm.Engine == DatabaseUtils.DataProviderType.TeradataNative);
                    }
                    // A new ConnectionsConfig, made through its non-public constructor, reads back
                    // the saved connections instead of reusing ConnectionsConfig.Cfg.
                    var back = (ConnectionsConfig)Activator.CreateInstance(typeof(ConnectionsConfig), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { "" }, null);
                    var saved = back.Connections.Where(c => c.Name.StartsWith("wbtest ")).ToList();
                    Assert.NotEmpty(saved);
                    foreach (var c in saved)
                        Assert.True(c.Name == "wbtest " + c.ProviderType && c.Password == "tiger", target + ": " + c.Name + " " + c.ConnectionString);
                    // The test entries are removed and saved for each target, so the next target
                    // and later runs start without them.
                    ConnectionsConfig.Cfg.Connections.RemoveAll(c => c.Name.StartsWith("wbtest "));
                    ConnectionsConfig.Cfg.Save();
                }
            }
            finally { BaseConfig.TargetApp = app; }
        }

        /// <summary>Under ATWB the dialog's Teradata connection gets Teradata's helper and driver (no server here: it stops there).</summary>
        [Fact]
        public void TeradataConnectionFromTheDialogUnderATWBGetsTeradatasHelperAndDriver()
        {
            TargetApplication app = BaseConfig.TargetApp;
            // ATWB is set because, as the previous test checks, only that target offers Teradata.
            BaseConfig.TargetApp = TargetApplication.ATWB;
            try
            {
                using (var frm = new frmEditConnection(Tools.Workbench))
                {
                    frm.Engine = DatabaseUtils.DataProviderType.TeradataNative;
                    // A name under the reserved .invalid domain never resolves, so opening the
                    // connection fails inside the driver.
                    frm.Server = "nohost.invalid"; frm.User = frm.Password = "nmtest";
                    using (ISchemaHelper helper = Utilities.CreateSchemaHelper(frm.ConnectionString))
                    {
                        // Both type names must match exactly, showing that the connection string
                        // alone chose Teradata's helper and provider.
                        Assert.Equal("TeradataSchemaHelper", helper.GetType().Name);
                        Assert.Equal("TeradataDataProvider", helper.DataProvider.GetType().Name);
                        // Reading Connection opens it; the recorded exception's stack must pass
                        // through TdConnection.Open, showing that Teradata's driver was used.
                        var ex = Record.Exception(() => helper.DataProvider.Connection);
                        Assert.True(ex.StackTrace.Contains("Teradata.Client.Provider.TdConnection.Open"), ex.ToString());
                    }
                }
            }
            finally { BaseConfig.TargetApp = app; }
        }

        /// <summary>
        /// ParAccel's native engine, its ODBC engine (the ParAccel driver's stand-in over PostgreSQL's ODBC driver) and Redshift
        /// where the dialog offers them (ANWB reads the native and Redshift strings as PostgreSQL, APWB as themselves): tables
        /// browsed with their privileges and a table's DDL with distribution and sort keys and encodings, on the stand-in.
        /// </summary>
        [Fact]
        public void ParAccelEnginesTheDialogOffersBrowseAndScriptTheirDDL()
        {
            TargetApplication app = BaseConfig.TargetApp;
            var tried = new List<string>();
            try
            {
                foreach (var target in new[] { TargetApplication.ANWB, TargetApplication.APWB })
                {
                    BaseConfig.TargetApp = target;
                    using (var frm = new frmEditConnection(Tools.Workbench))
                        foreach (var engine in new[] { DatabaseUtils.DataProviderType.ParAccelNative, DatabaseUtils.DataProviderType.ParAccelODBC, DatabaseUtils.DataProviderType.Redshift })
                        {
                            frm.Engine = engine;
                            if (frm.Engine != engine) continue; // not offered
                            // Every engine gets the same local database; only the string the
                            // dialog writes differs.
                            frm.Server = "127.0.0.1"; frm.Port = 5439; frm.User = frm.Password = "nmtest"; frm.Database = "pastandin";
                            using (ISchemaHelper h = Utilities.CreateSchemaHelper(frm.ConnectionString))
                            {
                                var v = h.ServerVersion;
                                // Granting to public adds an ACL entry of the form "=r/owner",
                                // which the next assertion looks for.
                                h.DataProvider.ExecuteNonQuery("grant select on regions to public");
                                var tables = h.GetTables(-1, "public", null, true, v);
                                Assert.Contains("=r/", tables.Single(t => t.Name == "regions").AccessControlList);
                                var sales = tables.Single(t => t.Name == "sales");
                                // The DDL is requested with the table's own column list, looked up
                                // by its ID.
                                string ddl = h.GetTableDDL(sales, h.GetColumns(sales.ID, v)[sales.ID], null, null, null, null, null, null, true, false, false, true, false);
                                // All three table options must appear; the DDL text itself is the
                                // failure message.
                                Assert.True(ddl.Contains(" DISTKEY") && ddl.Contains("SORTKEY") && ddl.Contains("ENCODE "), ddl);
                            }
                            // Recorded only for engines that were offered and checked.
                            tried.Add(target + " " + engine);
                        }
                }
                // The list fixes which engines each target offers and the order they are tried in:
                // one under ANWB, all three under APWB.
                Assert.Equal(new[] { "ANWB ParAccelODBC", "APWB ParAccelNative", "APWB ParAccelODBC", "APWB Redshift" }, tried);
            }
            finally { BaseConfig.TargetApp = app; }
        }

        /// <summary>
        /// The dialog's Hive engines (Hive behind the Hive drivers' stand-in, stubs/OdbcDriverStandIn, over MariaDB): the
        /// metastore engine (stubs/HiveMetastoreStandIn) browses databases, tables, partitions and partition keys; the Hive
        /// ODBC engine, at HiveServer's port, databases, the tables of a Hive database (a schema to a Hive driver) and columns.
        /// </summary>
        [Fact]
        public void HiveEnginesMadeInTheDialogBrowse()
        {
            // The MariaDB database and table give the Hive ODBC path a database with the columns
            // url and dt.
            using (var cn = new System.Data.Odbc.OdbcConnection("Driver={MariaDB Unicode};server=127.0.0.1;uid=nmtest;pwd=nmtest"))
            {
                cn.Open();
                foreach (var sql in new[] { "CREATE DATABASE IF NOT EXISTS nmhive_web", "CREATE TABLE IF NOT EXISTS nmhive_web.clicks (url VARCHAR(200), dt VARCHAR(10))" })
                    new System.Data.Odbc.OdbcCommand(sql, cn).ExecuteNonQuery();
            }
            var catalog = new HiveMetastoreStandIn.MetastoreCatalog();
            var sd = new StorageDescriptor { Cols = new List<FieldSchema> { new FieldSchema { Name = "url", Type = "string" } }, Location = "hdfs:/c" };
            catalog.AddDatabase(new Database { Name = "nmhive_web" });
            // One managed table whose dt is a partition key rather than a storage column, with a
            // single partition value.
            catalog.AddTable(new Table { DbName = "nmhive_web", TableName = "clicks", TableType = "MANAGED_TABLE", Sd = sd, PartitionKeys = new List<FieldSchema> { new FieldSchema { Name = "dt", Type = "string" } } });
            catalog.AddPartition(new Partition { DbName = "nmhive_web", TableName = "clicks", Values = new List<string> { "2024-01-01" }, Sd = sd });
            using (var server = new HiveMetastoreStandIn.MetastoreServer(catalog))
            using (var frm = new frmEditConnection(Tools.Workbench))
            {
                // Started before the loop so that server.Port is known when the native engine's
                // port is set.
                server.Start();
                foreach (var engine in new[] { DatabaseUtils.DataProviderType.HiveNative, DatabaseUtils.DataProviderType.HiveODBC })
                {
                    frm.Engine = engine;
                    frm.Server = "127.0.0.1"; frm.User = frm.Password = "nmtest"; frm.Database = "nmhive_web";
                    // Only the native engine is pointed at the metastore's port; the ODBC engine
                    // keeps the port the dialog gives it.
                    if (engine == DatabaseUtils.DataProviderType.HiveNative) frm.Port = (ushort)server.Port;
                    string cs = frm.ConnectionString;
                    using (ISchemaHelper h = Utilities.CreateSchemaHelper(cs))
                    {
                        var sizes = new Dictionary<long, decimal>();
                        // sizes has to be passed by ref, but the test does not read it.
                        var db = h.GetDatabases(string.Empty, false, ref sizes).Single(d => d.Name == "nmhive_web");
                        // Single requires the database to hold exactly one table, clicks.
                        var table = h.GetTables(db.ID, string.Empty, string.Empty, true, h.ServerVersion).Single();
                        // Loads the database's tables into the object cache for this connection
                        // string before the partition and column checks.
                        ObjectCacheManager.GetObjectCache(cs).GetDBObjects(db.ID, NodeKind.Tables, NodeKind.Table, cs, false, h.ServerVersion);
                        if (engine == DatabaseUtils.DataProviderType.HiveNative)
                        {
                            // The metastore must report dt as the only partition column, and the
                            // first partition rule carries its value.
                            Assert.Equal(new[] { "dt" }, table.Partitions.Partition.Columns);
                            Assert.Equal("2024-01-01", ((SchemaEntities.PartitionList)h.GetTablePartitionsSingleTable(table.ID, h.ServerVersion).Partition.Rules[0]).Values);
                        }
                        else
                            Assert.Equal(new[] { "url", "dt" }, h.GetColumns(table.ID, h.ServerVersion)[table.ID].Select(c => c.Name));
                    }
                }
            }
        }

        /// <summary>
        /// One InlineData line per engine, each with the port its server is reached on.
        /// </summary>
        [Theory]
        [InlineData(DatabaseUtils.DataProviderType.PostgreSQLNative, 5432)]
        [InlineData(DatabaseUtils.DataProviderType.MySqlNative, 3306)]
        [InlineData(DatabaseUtils.DataProviderType.NetezzaODBC, 5481)]
        public void GetNewConnectionStringReturnsAWorkingConnection(DatabaseUtils.DataProviderType engine, int port)
        {
            // The dialog is filled in and confirmed from a timer while it runs modally.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var frm = Application.OpenForms.OfType<frmEditConnection>().FirstOrDefault();
                // Ticks do nothing until the modal dialog opens; the first one that finds it stops
                // the timer, so the form is filled only once.
                if (frm == null) return;
                timer.Stop();
                frm.Engine = engine; frm.Server = "127.0.0.1"; frm.Port = (ushort)port;
                frm.User = frm.Password = frm.Database = "nmtest";
                ((Button)frm.AcceptButton).PerformClick();
            };
            timer.Start();
            ConnectionInfo info;
            // Shows the dialog modally; the timer's Accept click makes it return the string and
            // the chosen connection's info.
            string cs = frmMain.GetNewConnectionString(Tools.Workbench, out info);
            Assert.Equal(engine, info.ProviderType);
            using (BaseDataProvider provider = Utilities.CreateDataProvider(cs, Utilities.Log, engine))
            using (var cmd = provider.Connection.CreateCommand())
            {
                cmd.CommandText = "select 41 + 1";
                // Convert.ToInt64 accepts whatever integer type each driver returns for 41 + 1.
                Assert.Equal(42L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Theory]
        [InlineData("server=127.0.0.1;port=5432;User ID=nmtest;Password=nmtest;Database=nmtest", "PostgreSQLSchemaHelper")]
        [InlineData("address=127.0.0.1;uid=nmtest;password=nmtest;Initial Catalog=nmtest", "MySqlSchemaHelper")]
        [InlineData("Driver={Apache Hive};server=127.0.0.1;port=3306;uid=nmtest;pwd=nmtest;database=nmtest", "HiveODBCSchemaHelper")]
        [InlineData("provider=facebook;host=facebook.com;database=facebook;user id=1;cookies=;accesstoken=tok1", "FBSchemaHelper")]
        [InlineData("Driver={MariaDB Unicode};server=localhost;port=3306;uid=nmtest;pwd=nmtest;database=nmtest", null)]
        public void RegisteredEnginesHelperIsCreatedFromItsConnectionString(string cs, string helper)
        {
            using (ISchemaHelper h = Utilities.CreateSchemaHelper(cs))
            {
                Assert.NotNull(h);
                // A null expected name, as for the MariaDB string, only checks that some helper is
                // made and keeps its string.
                if (helper != null) Assert.Equal(helper, h.GetType().Name);
                // The helper must keep the connection string exactly as given.
                Assert.Equal(cs, h.ConnectionString);
            }
        }
    }
}
