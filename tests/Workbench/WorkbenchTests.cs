using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.CommandLine;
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
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try { using (var run = new UnattendedExecution()) return run.Execute(args); }
            finally { Environment.CurrentDirectory = cwd; }
        }

        /// <summary>
        /// The program stops at the registration wizard (RegistrationTests); behind it, the main window opens as the
        /// start opens it after the check. NM_TRY_SECONDS keeps it open that long, to be tried by hand.
        /// </summary>
        [Fact]
        public void MainWindowOpensAsTheStartOpensItAfterTheLicenceCheck()
        {
            int seconds;
            int.TryParse(Environment.GetEnvironmentVariable("NM_TRY_SECONDS"), out seconds);
            Form mainForm = BaseConfig.Cfg.MainForm;
            bool shown = false;
            using (var main = new frmMain(new string[0]))
            using (var timer = new Timer { Interval = Math.Max(seconds * 1000, 2000) })
            {
                BaseConfig.Cfg.MainForm = main;
                timer.Tick += (s, e) => { timer.Stop(); main.Close(); };
                main.Shown += (s, e) => { shown = true; timer.Start(); };
                RecoveryManager.Initialize(); // as the start does: the editors keep their unsaved work there
                try { Application.Run(main); }
                finally { BaseConfig.Cfg.MainForm = mainForm; RecoveryManager.Done(); }
            }
            Assert.True(shown);
        }

        [Fact]
        public void UnattendedExecWritesResultsAndFailsOnBadConnection()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmwb" + Guid.NewGuid().ToString("N"))).FullName;
            string cs = "server=127.0.0.1;port=5432;User ID=nmtest;Password={0};Database=nmtest";
            Assert.Equal(0, Run(dir, "--unattended", "--action", "exec", "--connstr", string.Format(cs, "nmtest"),
                "--sql", "select 1 as a, 'x' as b", "--stdout", "out.txt"));
            Assert.Equal(new[] { "a|b", "1|x" }, File.ReadAllLines(Path.Combine(dir, "out.txt")).Where(l => l.Length > 0));
            Assert.NotEqual(0, Run(dir, "--unattended", "--action", "exec", "--connstr", string.Format(cs, "wrong"), "--sql", "select 1", "--stdout", "bad.txt"));
        }

        [Fact]
        public void ConnectionDialogBuildsEachEnginesStringAndSavesIt()
        {
            using (var frm = new frmEditConnection(Tools.Workbench))
            {
                frm.Server = "dbhost"; frm.User = "scott"; frm.Password = "tiger"; frm.Database = "sales";
                foreach (var engine in frmEditConnection.Engines)
                {
                    frm.Engine = engine;
                    var info = new ConnectionInfo(frm.ConnectionString);
                    Assert.True(info.Host.StartsWith("dbhost") && info.User == "scott", engine + ": " + frm.ConnectionString);
                }
                frm.Engine = DatabaseUtils.DataProviderType.MySqlNative;
                Assert.Equal(DatabaseUtils.DataProviderType.MySqlNative, DatabaseUtils.GetDataProviderType(frm.ConnectionString));
                frm.Engine = DatabaseUtils.DataProviderType.PostgreSQLNative;
                Assert.Equal(5432, frm.Port);
                Assert.Equal(DatabaseUtils.DataProviderType.PostgreSQLNative, DatabaseUtils.GetDataProviderType(frm.ConnectionString));

                frm.ConnectionName = "wbtest" + Guid.NewGuid().ToString("N");
                frm.SaveConnection();
                ConnectionInfo saved = ConnectionsConfig.Cfg.Connections.Single(c => c.Name == frm.ConnectionName);
                Assert.Equal("tiger", saved.Password);
                Assert.Same(saved, ConnectionsConfig.Cfg.LastUsedConnection);
            }
        }

        [Theory]
        [InlineData(DatabaseUtils.DataProviderType.PostgreSQLNative, 5432)]
        [InlineData(DatabaseUtils.DataProviderType.MySqlNative, 3306)]
        public void GetNewConnectionStringReturnsAWorkingConnection(DatabaseUtils.DataProviderType engine, int port)
        {
            // The dialog is filled in and confirmed from a timer while it runs modally.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var frm = Application.OpenForms.OfType<frmEditConnection>().FirstOrDefault();
                if (frm == null) return;
                timer.Stop();
                frm.Engine = engine; frm.Server = "127.0.0.1"; frm.Port = (ushort)port;
                frm.User = frm.Password = frm.Database = "nmtest";
                ((Button)frm.AcceptButton).PerformClick();
            };
            timer.Start();
            ConnectionInfo info;
            string cs = frmMain.GetNewConnectionString(Tools.Workbench, out info);
            Assert.Equal(engine, info.ProviderType);
            using (BaseDataProvider provider = Utilities.CreateDataProvider(cs, Utilities.Log, engine))
            using (var cmd = provider.Connection.CreateCommand())
            {
                cmd.CommandText = "select 41 + 1";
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
                if (helper != null) Assert.Equal(helper, h.GetType().Name);
                Assert.Equal(cs, h.ConnectionString);
            }
        }
    }
}
