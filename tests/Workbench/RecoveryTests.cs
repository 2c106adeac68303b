using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.Workbench
{
    /// <summary>Crash recovery as the program's start runs it after the licence check (Program.Recovery.cs).</summary>
    [Collection("Registry")]
    public class RecoveryTests
    {
        static RecoveryTests()
        {
            TestSettings.Init();
            OdbcMetaData.OdbcMetaDataResource.Install();
            Engines.Register();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
        }

        static object Recovery(string method, params object[] args)
        {
            return typeof(Program).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        static FieldInfo Field(string name) { return typeof(RecoveryManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static); }

        /// <summary>RecoveryManager's static state as a new process of the program starts with it.</summary>
        static void NewProcess()
        {
            Field("indicatorStream").SetValue(null, null);
            ((IList)Field("windows").GetValue(null)).Clear();
            string folder = Guid.NewGuid().ToString();
            Field("instanceFolder").SetValue(null, folder);
            Field("indicatorFileName").SetValue(null, folder + "/NWBHealth");
        }

        static void Pump(int ms)
        {
            var sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms) { Application.DoEvents(); Thread.Sleep(15); }
        }

        /// <summary>
        /// A session as the start runs it behind the check (recovery started, then the main window), with work done in it
        /// and checkpoints taken; then a kill -9 (no Done: the checkpoint thread and the health file end with the process),
        /// and the next start, whose main window reopened checks.
        /// </summary>
        static void KillAndRestart(Action<frmMain> work, Action<frmMain> reopened)
        {
            NewProcess();
            Config.Cfg.QAPromptToSaveSQL = false;
            int interval = Config.Cfg.RecoverySaveTimeMS;
            Form mainForm = Config.Cfg.MainForm;
            Config.Cfg.RecoverySaveTimeMS = 100;
            try
            {
                var main = new frmMain(new string[0]);
                Config.Cfg.MainForm = main;
                Recovery("StartRecovery", main);
                main.Show();
                work(main);
                Pump(1500);   // checkpoints

                ((Thread)Field("checkpointThread").GetValue(null)).Abort();
                ((IDisposable)Field("indicatorStream").GetValue(null)).Dispose();
                NewProcess();
                main.Dispose();

                using (var next = new frmMain(new string[0]))
                {
                    Config.Cfg.MainForm = next;
                    Recovery("StartRecovery", next);
                    next.Show();
                    Pump(500);
                    reopened(next);
                }
            }
            finally
            {
                Recovery("FinishRecovery");
                NewProcess();
                RecoveryManager.Initialize();   // the test process goes on with recovery started, as TestSettings starts it
                Config.Cfg.RecoverySaveTimeMS = interval; Config.Cfg.MainForm = mainForm;
            }
        }

        [Fact]
        public void AnAnalyzerAndADDLEditorReopenWithTheirTextAfterAKill()
        {
            string nhs = Path.Combine(Path.GetTempPath(), "recovered-table-schema.nhs");
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            var db = ds.Databases.AddDatabasesRow(1, "o", "nmtest", "", "", "", (int)DatabaseUtils.DataProviderType.PostgreSQLNative, true, false);
            ds._Tables.AddTablesRow(10, db, "o", "recovered_t", "", "", "", "", "public", "", "", "", "", "", "", false);
            ds.WriteXml(nhs);
            KillAndRestart(main =>
            {
                var qa = new frmQueryAnalyzer(TestSettings.PgCs, null, null, null, null) { MdiParent = main };
                qa.Show();
                new frmEditDDL(nhs) { MdiParent = main }.Show();
                SQLEditor.SetText(qa.Controls.Find("edtQuery", true).First(), "select 'unsaved' as kept");
            }, next =>
            {
                var edits = next.MdiChildren.OfType<frmQueryAnalyzer>().Select(f => f.Controls.Find("edtQuery", true).First());
                Assert.Contains(edits, e => SQLEditor.GetSelectionOrText(e, true) == "select 'unsaved' as kept");
                Assert.Contains(next.MdiChildren.OfType<frmEditDDL>(), f => ((DBSchemaDataSet)typeof(frmEditDDL)
                    .GetField("ds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f))._Tables.Any(t => t.Name == "recovered_t"));
            });
        }

        /// <summary>
        /// An analyzer opened on a query set of two queries (as File > Open opens a .nwqs), one query changed, then a kill:
        /// the next start opens the set's two tabs under the set's name, the changed one with its text and marked changed.
        /// </summary>
        [Fact]
        public void AQuerySetsAnalyzerReopensWithTheSetsTabsAfterAKill()
        {
            string nwqs = Path.Combine(Path.GetTempPath(), "recovered-set.nwqs");
            File.WriteAllText(nwqs, "<QuerySet><Query><SQL>select 1 as one</SQL><Name>Query 1</Name></Query>" +
                "<Query><SQL>select 2 as two</SQL><Name>Query 2</Name></Query></QuerySet>");
            KillAndRestart(main =>
            {
                main.OpenNonSQLFiles(TestSettings.PgCs, new List<string> { nwqs });
                var edits = main.MdiChildren.OfType<frmQueryAnalyzer>().Single().Controls.Find("edtQuery", true);
                SQLEditor.SetText(edits.Single(e => SQLEditor.GetSelectionOrText(e, true) == "select 2 as two"), "select 22 as changed");
            }, next =>
            {
                var qa = next.MdiChildren.OfType<frmQueryAnalyzer>().Single();
                var tabs = qa.Controls.Find("edtQuery", true).ToDictionary(e => ((QueryAnalyzerHelpers.QueryEditTag)e.Tag).TabCaption);
                Assert.Equal(new[] { "Query 1", "Query 2" }, tabs.Keys.OrderBy(k => k));
                Assert.Equal("select 22 as changed", SQLEditor.GetSelectionOrText(tabs["Query 2"], true));
                Assert.True(SQLEditor.IsModified(tabs["Query 2"]));
                Assert.False(SQLEditor.IsModified(tabs["Query 1"]));
                Assert.Contains("recovered-set", qa.Text);
            });
        }
    }
}
