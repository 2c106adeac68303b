/*
 * Tests workbench UI pieces (SQL editor, find window, grids and their exports, charts, card
 * navigator, job monitor, toolbar editor, snippet manager) on one MDI container form per thread.
 * Every test calls Main, directly or through Editor, before it builds controls; that call makes
 * sure a config exists, reads its saved settings once, and points BaseConfig.Cfg.MainForm at the
 * form. Modal dialogs are driven by OnDialog, which must be set up before the call that shows the
 * dialog, because that call blocks until the dialog closes. Sales supplies the same four-row table
 * to the grid, chart and card tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;
using Xunit;
using DPT = Nordemex.MPP.Common.DatabaseUtils.DataProviderType;

namespace Nordemex.MPP.Tests.UI
{
    /// <summary>Runs alone: the forms share BaseConfig.Cfg.MainForm, which other test classes also set.</summary>
    [CollectionDefinition("WinForms", DisableParallelization = true)]
    public class WinFormsCollection { }

    /// <summary>Part 017 under Xvfb (DISPLAY): editor, grids, exports, charts, card view, job monitor, toolbar editor, snippets.</summary>
    [Collection("WinForms")]
    public class UITests
    {
        /// <summary>
        /// A BaseConfig subclass that adds nothing; Main builds one only while BaseConfig.Cfg is
        /// null and then works through BaseConfig.Cfg.
        /// </summary>
        class TestConfig : BaseConfig { }

        /// <summary>
        /// Shared by all tests in the process; replaced when it belongs to another thread.
        /// </summary>
        static Form main;
        /// <summary>
        /// Set after the first settings read, so later calls to Main do not read the settings again
        /// over values a test has changed.
        /// </summary>
        static bool read;

        // The main form lives on the test's thread, so calls marshalled to it are pumped by this test.
        static Form Main()
        {
            if (BaseConfig.Cfg == null)
                new TestConfig();
            // Read is non-public and is reached by reflection on whatever config instance
            // BaseConfig.Cfg holds.
            if (!read)
                typeof(BaseConfig).GetMethod("Read", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(BaseConfig.Cfg, null);
            read = true;
            // InvokeRequired is true when the form was created on a different thread, such as an
            // earlier test's. A new form is then made on this thread, so calls marshalled to it
            // are pumped by this test.
            if (main == null || main.InvokeRequired)
            {
                main = new Form { IsMdiContainer = true }; // as the program's main window
                main.Show();
            }
            // Reassigned on every call, not only when the form is created, so a value set
            // elsewhere in the meantime is replaced.
            BaseConfig.Cfg.MainForm = main;
            return main;
        }

        /// <summary>
        /// Controls.Find searches all descendants; the first match is taken, and a missing name
        /// throws IndexOutOfRangeException.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// GetField with NonPublic|Instance finds only fields declared on the runtime type itself,
        /// not private fields of its base classes; an unknown name gives null and then a
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Runs act on the next open form of type T (a modal dialog) once the message loop is idle.</summary>
        static void OnDialog<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            // Declared first and assigned afterwards so the lambda can refer to itself when it
            // unsubscribes.
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Only visible forms count, so a hidden form of the same type left by an earlier
                // test is skipped; which narrows the choice further.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (which == null || which(x)));
                if (f != null)
                {
                    // Unsubscribed before act runs, so idle events raised while act works (for
                    // example inside a nested modal loop) do not run act again.
                    Application.Idle -= idle;
                    act(f);
                }
            };
            // Idle fires inside the modal dialog's own message loop, which is how act reaches a
            // dialog whose Show call has not yet returned.
            Application.Idle += idle;
        }

        /// <summary>Answers the next message box with the button of that text.</summary>
        static void AnswerMessageBox(string button)
        {
            // Mnemonic ampersands are stripped, so "&Yes" matches "Yes". The form is picked by a
            // type name containing "MessageBox", and First throws if no button has that text.
            OnDialog<Form>(f => f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick(), f => f.GetType().Name.Contains("MessageBox"));
        }

        /// <summary>
        /// The amount 7 appears twice on purpose: the charts count it as one category with
        /// frequency 2.
        /// </summary>
        static DataTable Sales()
        {
            var t = new DataTable("sales");
            t.Columns.Add("region", typeof(string));
            t.Columns.Add("amount", typeof(int));
            t.Rows.Add("north", 5);
            t.Rows.Add("south", 7);
            t.Rows.Add("east", 7);
            t.Rows.Add("west", 9);
            return t;
        }

        /// <summary>
        /// Parenting the editor to the main form gives it a handle and a window to live in.
        /// </summary>
        static Control Editor(DPT provider)
        {
            Control edit = SQLEditor.CreateSQLEditControl("edt", null, null, null, false, true, null, provider);
            edit.Parent = Main();
            return edit;
        }

        [Fact]
        public void EditorEditsText()
        {
            Control edit = Editor(DPT.NetezzaODBC);
            Assert.IsType<MySyntaxEditor2>(edit);
            SQLEditor.SetText(edit, "select a from t\nwhere x = 1\nselect b from t");
            // Offset 7 in "select a from t" is the "a".
            SQLEditor.SetSelectionStart(edit, 7);
            SQLEditor.SetSelectionLength(edit, 1);
            Assert.Equal("a", SQLEditor.GetSelectionOrText(edit, false));

            SQLEditor.SetSelectionStart(edit, 0);
            SQLEditor.SetSelectionLength(edit, 0);
            // The returned 9 is where "from" starts: "select" takes 0–5, a space 6, "a" 7, a space
            // 8.
            Assert.Equal(9, SQLEditor.FindReplace(edit, "from", false, "FROM", RichTextBoxFinds.None, true));
            Assert.StartsWith("select a FROM t", SQLEditor.GetSelectionOrText(edit, true));
            // -1 means no match was found, and nothing was replaced.
            Assert.Equal(-1, SQLEditor.FindReplace(edit, "nothing", false, null, RichTextBoxFinds.None, false));

            SQLEditor.GotoLine(edit, 1);
            Assert.Equal(1, SQLEditor.GetCurrentLineNumber(edit));
            SQLEditor.CommentSelection(edit);
            Assert.Contains("\n--where x = 1\n", SQLEditor.GetSelectionOrText(edit, true));
            SQLEditor.UncommentSelection(edit);
            Assert.Contains("\nwhere x = 1\n", SQLEditor.GetSelectionOrText(edit, true));

            SQLEditor.SetSelectionStart(edit, 0);
            SQLEditor.SetSelectionLength(edit, 6);
            // The selection is the six characters "select", and the first flag turns them to upper
            // case.
            SQLEditor.ChangeCharacterCasing(edit, true, false, false);
            Assert.StartsWith("SELECT a", SQLEditor.GetSelectionOrText(edit, true));

            SQLEditor.GotoLine(edit, 2);
            SQLEditor.ToggleBookmark(edit, 3);
            SQLEditor.GotoLine(edit, 0);
            SQLEditor.GotoNumberedBookmark(edit, 3);
            Assert.Equal(2, SQLEditor.GetCurrentLineNumber(edit));
            SQLEditor.GotoLine(edit, 0);
            SQLEditor.GotoNextBookmark(edit);
            Assert.Equal(2, SQLEditor.GetCurrentLineNumber(edit));

            Assert.True(SQLEditor.CanUndo(edit));
            // Undo reverses the last edit, the upper-casing, so the text again starts with "select
            // a".
            SQLEditor.Undo(edit);
            Assert.StartsWith("select a", SQLEditor.GetSelectionOrText(edit, true));
        }

        [Fact]
        public void FindWindowReplacesAll()
        {
            Control edit = Editor(DPT.NetezzaODBC);
            SQLEditor.SetText(edit, "select a, a from a_tab where a = 1");
            frmFind.ShowReplace(Main(), edit);
            var f = Application.OpenForms.OfType<frmFind>().Single();
            Find<TextBox>(f, "txtFind").Text = "a";
            Find<TextBox>(f, "txtReplace").Text = "b";
            // Whole-word matching: the three standalone "a"s are replaced, but the "a" in "a_tab"
            // is not, giving a count of 3.
            Find<CheckBox>(f, "chkWord").Checked = true;
            // Set up before ReplaceAll, so a message box shown during that call is answered with
            // OK instead of blocking.
            AnswerMessageBox("OK");
            Assert.Equal(3, f.ReplaceAll());
            Assert.Equal("select b, b from a_tab where b = 1", SQLEditor.GetSelectionOrText(edit, true));
            Assert.True(frmFind.HasTextToSearch);
            f.Hide();
        }

        /// <summary>
        /// Highlighting is read from the RTF that the editor saves, where each colored token is
        /// written as its own {\cfN ...} group.
        /// </summary>
        static string Rtf(DPT provider, string sql)
        {
            Control edit = Editor(provider);
            SQLEditor.SetText(edit, sql);
            string file = Path.GetTempFileName();
            SQLEditor.SaveRTF(edit, file);
            return File.ReadAllText(file);
        }

        [Fact]
        public void HighlightingFollowsDialect()
        {
            // ILIKE is an operator in Greenplum's lists only; TOP is a keyword in SQL Server's only.
            string gp = Rtf(DPT.GreenplumNative, "select a from t where a ilike 'x%' -- c");
            string ms = Rtf(DPT.SqlServerNative, "select top 1 a from t where a ilike 'x%'");
            // The pattern matches a token wrapped in a color group, optionally bold, so it checks
            // that the token was colored, not which color it got.
            Assert.Matches(@"\{\\cf\d+ (\\b )?ilike\}", gp);
            Assert.Matches(@"\{\\cf\d+ (\\b )?'x%'\}", gp);
            Assert.Matches(@"\{\\cf\d+ (\\b )?-- c\}", gp);
            Assert.DoesNotMatch(@"\{\\cf\d+ (\\b )?ilike\}", ms);
            Assert.Matches(@"\{\\cf\d+ (\\b )?top\}", ms);
            // With the Greenplum dialect "top" stays uncolored, so the SQL Server match above
            // comes from the dialect and not from the text.
            Assert.DoesNotMatch(@"\{\\cf\d+ (\\b )?top\}", Rtf(DPT.GreenplumNative, "select top 1 a from t"));
        }

        [Fact]
        public void AutocompleteListsTablesAndColumns()
        {
            Main();
            string cs = Environment.GetEnvironmentVariable("PG_TEST_CS") ?? "Server=127.0.0.1;Port=5432;Database=nmtest;User Id=nmtest;Password=nmtest";
            using (var cn = new Npgsql.NpgsqlConnection(cs))
            {
                cn.Open();
                // The schema is dropped and made again, so every run starts with exactly one known
                // table and its two columns.
                using (var cmd = new Npgsql.NpgsqlCommand("DROP SCHEMA IF EXISTS ac_ui CASCADE; CREATE SCHEMA ac_ui; CREATE TABLE ac_ui.orders(order_id int, amount numeric)", cn))
                    cmd.ExecuteNonQuery();
            }
            BaseConfig.TargetApp = TargetApplication.ANWB;
            // Maps PostgreSQLNative to the PostgreSQL helper type before a helper is created from
            // cs below.
            Utilities.RegisterSchemaHelper(DPT.PostgreSQLNative, typeof(Nordemex.MPP.PostgreSQL.PostgreSQLSchemaHelper));
            ISchemaHelper helper = Utilities.CreateSchemaHelper(cs);
            // The editor uses the Greenplum dialect, while the autocomplete arguments it receives
            // come from the PostgreSQL helper.
            var edit = (MySyntaxEditor2)Editor(DPT.GreenplumNative);
            SQLEditor.EnableInternalAutocomplete(edit, (s, e) =>
            {
                e.AutoCompleteEnabled = true;
                e.ConnectionString = cs;
                // The PostgreSQL helper reports no Table feature, which alone gates the table list.
                e.Features = helper.Features | ServerFeatures.Table;
                e.Version = helper.ServerVersion;
                e.SchemaHelper = helper;
            });
            Func<string, string, List<string>> complete = (sql, expected) =>
            {
                // The object cache loads in the background, so the list is asked for until it holds the item.
                List<string> items = new List<string>();
                // Up to 300 tries of 100 ms each, about 30 seconds. The last list is returned even
                // without the item, so the assertion shows what was offered.
                for (int i = 0; i < 300 && !items.Contains(expected); i++)
                {
                    SQLEditor.SetText(edit, sql);
                    SQLEditor.SetSelectionStart(edit, sql.Length);
                    // The list is cleared first, so items left from an earlier try or another
                    // query are not counted.
                    edit.IntelliPrompt.MemberList.Clear();
                    edit.Document.Language.ShowIntelliPromptMemberList(edit);
                    items = edit.IntelliPrompt.MemberList.Select(m => m.Text).ToList();
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                return items;
            };
            Assert.Contains("orders", complete("select * from ac_ui.", "orders"));
            List<string> columns = complete("select ac_ui.orders.", "amount");
            Assert.Contains("order_id", columns);
            Assert.Contains("amount", columns);
        }

        [Fact]
        public void GridsShowDataCopyAndExport()
        {
            Main();
            // Fixed separators make the CSV comparison below exact: commas between fields and CRLF
            // between rows.
            BaseConfig.Cfg.QACsvFieldSeparator = ',';
            BaseConfig.Cfg.QACsvLineSeparator = "\r\n";
            // The same checks run against both grid kinds, chosen by UsePremiumGrid.
            foreach (bool premium in new[] { false, true })
            {
                BaseConfig.Cfg.UsePremiumGrid = premium;
                DataTable t = Sales();
                Control grid = GridUtils.CreateGrid(main, t, null, null, null, null, null, null, null);
                Assert.IsType(premium ? typeof(MyUltraGrid) : typeof(MyGrid), grid);
                Assert.Same(t, GridUtils.GetDatasource(grid));
                Assert.Equal(4, GridUtils.GetRowCount(grid));

                GridUtils.SelectAll(grid);
                GridUtils.CopyGridData(main, grid, true);
                // Line ends and leading tabs are normalized before comparing, so both grids can be
                // compared to the same expected text.
                string[] lines = Clipboard.GetText().Trim().Split('\n').Select(l => l.Trim('\r').TrimStart('\t')).ToArray();
                Assert.Equal("region\tamount|north\t5", string.Join("|", lines.Take(2)));
                // With false no header row is copied, so the text starts at the first data row.
                GridUtils.CopyGridData(main, grid, false);
                Assert.StartsWith("north\t5", Clipboard.GetText().TrimStart('\t'));

                string csv = Path.GetTempFileName();
                // Registered before the export call, which blocks while its message box is shown;
                // the box is answered "No".
                AnswerMessageBox("No");
                GridUtils.ExportToCsv(grid, csv, main);
                string[] rows = File.ReadAllLines(csv);
                // TrimEnd drops a separator left by a trailing empty line, if the file ends with
                // one.
                Assert.Equal("region,amount|north,5|south,7|east,7|west,9", string.Join("|", rows).TrimEnd('|'));

                string xls = Path.GetTempFileName();
                AnswerMessageBox("No");
                GridUtils.ExportToExcel(grid, xls, main);
                var doc = new XmlDocument();
                doc.Load(xls);
                // The Excel export is read as XML in the Office spreadsheet namespace; its Data
                // elements come in document order, header cells first.
                var cells = doc.GetElementsByTagName("Data", "urn:schemas-microsoft-com:office:spreadsheet").Cast<XmlElement>().Select(d => d.InnerText).ToList();
                Assert.Equal(new[] { "region", "amount", "north", "5" }, cells.Take(4));
                Assert.Contains("west", cells);
                grid.Dispose();
            }
        }

        [Fact]
        public void StandardGridWithRowNumbersFormatsLastColumnAndTakesRowHeaderDoubleClick()
        {
            Main();
            // Both values are saved here and put back in the finally block, so later tests see
            // them unchanged.
            bool rowNumbers = BaseConfig.Cfg.QAShowRowNumbersInGrid;
            string intFormat = BaseConfig.Cfg.QAIntFormat;
            BaseConfig.Cfg.UsePremiumGrid = false;
            BaseConfig.Cfg.QAShowRowNumbersInGrid = true;
            BaseConfig.Cfg.QAIntFormat = "N0";
            BaseConfig.Cfg.QAInsertGridCell = true;
            try
            {
                var grid = (MyGrid)GridUtils.CreateGrid(main, Sales(), null, null, null, null, null, null, null);
                GridUtils.ApplyGridOptions(grid, false, false);
                // Row # column, region, amount: the last one is the int column
                Assert.Equal("N0", grid.Columns[2].DefaultCellStyle.Format);
                // The -1 index stands for the row-header position that the test name refers to.
                // The call must give an empty string, not throw.
                Assert.Equal(string.Empty, GridUtils.GetGridDoubleClickText(grid, new GridUtils.MyGridCellDoubleClickEventArgs(-1, 0), false, false));
                grid.Dispose();
            }
            finally
            {
                BaseConfig.Cfg.QAShowRowNumbersInGrid = rowNumbers;
                BaseConfig.Cfg.QAIntFormat = intFormat;
            }
        }

        [Fact]
        public void FrequencyAndParetoCharts()
        {
            Main();
            DataTable t = Sales();
            var grid = new MyGrid { Parent = main, DataSource = t };
            // A hit on the "amount" column, which both charts take their values from.
            var ht = new GridUtils.GridHitTestInfo(grid, true, false, 1, t.Columns["amount"]);
            grid.ShowFrequencyDistributionChart(ht);
            grid.ShowParetoChart(ht);
            var charts = Application.OpenForms.OfType<frmChart>().ToList();
            frmChart freq = charts.Single(c => c.ChartType == frmChart.WorkbenchChartType.FrequencyDistribution);
            frmChart pareto = charts.Single(c => c.ChartType == frmChart.WorkbenchChartType.Pareto);
            // The frequencies of 5, 7, 7, 9 are 5→1, 7→2 and 9→1.
            Assert.Equal(new[] { "5", "7", "9" }, freq.Chart.Categories);
            Assert.Equal(new[] { 1.0, 2, 1 }, freq.Chart.SeriesList[0].Values);
            // Pareto puts the most frequent value first. Its cumulative share is 7: 2/4 = 50%,
            // then 5: 3/4 = 75%, then 9: 4/4 = 100%, which is series 1.
            Assert.Equal(new[] { "7", "5", "9" }, pareto.Chart.Categories);
            Assert.Equal(new[] { 50.0, 75, 100 }, pareto.Chart.SeriesList[1].Values);
            freq.Close();
            pareto.Close();
        }

        [Fact]
        public void CardViewWalksRows()
        {
            Main();
            var card = new ctlGridCardNavigator(Sales()) { Parent = main, Dock = DockStyle.Fill };
            // The card grid shows one record at a time as name/value rows: column 0 holds the
            // field name and column 1 its value.
            var values = (DataTable)card.Grid.DataSource;
            Assert.Equal("region", values.Rows[0][0]);
            Assert.Equal("north", values.Rows[0][1].ToString());
            Find<Button>(card, "btnNext").PerformClick();
            Assert.Equal("south", values.Rows[0][1].ToString());
            Find<Button>(card, "btnLast").PerformClick();
            // Last moves to the "west" record, and row 1 holds its amount, 9.
            Assert.Equal("9", values.Rows[1][1].ToString());
            card.Dispose();
        }

        [Fact]
        public void CardViewTakesATableAfterAnEmptyOne()
        {
            Main();
            // Clone copies the columns but no rows, so the navigator starts on an empty table.
            // Setting OriginalTable must then show the first record, with the go-to box at 1.
            var card = new ctlGridCardNavigator(Sales().Clone()) { Parent = main, Dock = DockStyle.Fill };
            card.OriginalTable = Sales();
            Assert.Equal("north", ((DataTable)card.Grid.DataSource).Rows[0][1].ToString());
            Assert.Equal(1m, Find<NumericUpDown>(card, "edtGoTo").Value);
            card.Dispose();
        }

        /// <summary>
        /// Start raises progress "working" at 10 from a background thread, waits until AbortJob
        /// sets Aborted, and then raises JobFinished as cancelled. The test adds the job to the
        /// monitor before calling Start.
        /// </summary>
        class TestJob : IJob
        {
            public ManualResetEvent Aborted = new ManualResetEvent(false);
            public string JobName { get { return "job1"; } }
            public string JobDescription { get { return "waits for abort"; } }
            public DateTime JobStartTime { get; } = DateTime.Now;
            public bool IsJobDisposed { get; private set; }
            public event JobFinishedDelegate JobFinished;
            public event JobProgressDelegate JobProgress;
            public bool JobSupportsUI { get { return false; } }
            public void ShowJobUI(Dictionary<string, object> jobParameters) { }
            public Dictionary<string, string> AdditionalLogFiles { get; } = new Dictionary<string, string>();
            public void Dispose() { IsJobDisposed = true; }
            public void Start()
            {
                new Thread(() =>
                {
                    JobProgress(this, new JobProgressEventArgs("working", 10));
                    Aborted.WaitOne();
                    JobFinished(this, new JobFinishedEventArgs("aborted by user", new OperationCanceledException(), true));
                }) { IsBackground = true }.Start();
            }
            public void AbortJob() { Aborted.Set(); }
        }

        [Fact]
        public void JobMonitorRunsAbortsAndListsJob()
        {
            Main();
            var job = new TestJob();
            frmJobMonitor.AddJob(job);
            job.Start();
            var monitor = Application.OpenForms.OfType<frmJobMonitor>().Single();
            DataGridView gv = Find<DataGridView>(monitor, "gvMain");
            // Other tests may have listed jobs too; this one is found by its row.
            DataRow row = ((DataTable)gv.DataSource).Rows.Cast<DataRow>().Single(r => r["Job"] == job);
            Func<string> status = () => row["Status"].ToString();
            // Progress arrives from the job's thread, so the test pumps messages for up to about 2
            // seconds (100 × 20 ms) until the status shows it.
            for (int i = 0; i < 100 && status() != "working"; i++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.Equal("job1", row["Name"]);
            Assert.Equal("working", status());
            DataGridViewRow gvRow = gv.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem).Row == row);
            // Making a cell of this job's row current targets this job, not another listed one,
            // when Abort is clicked.
            gv.CurrentCell = gvRow.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            ToolStripItem abort = Field<ToolStripItem>(monitor, "btnAbort");
            Assert.True(abort.Enabled);
            abort.PerformClick();
            // Waits until the monitor has disposed the job after its cancelled finish, which
            // happens off this thread.
            for (int i = 0; i < 100 && !job.IsJobDisposed; i++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.Equal("aborted by user", status());
            Assert.True(job.IsJobDisposed);
            Assert.False(abort.Enabled);
        }

        /// <summary>
        /// Start raises JobFinished at once on the caller's thread, with no message, no exception
        /// and a false flag.
        /// </summary>
        class DoneJob : IJob
        {
            public string JobName { get { return "job2"; } }
            public string JobDescription { get { return "finishes at once"; } }
            public DateTime JobStartTime { get; } = DateTime.Now;
            public event JobFinishedDelegate JobFinished;
            public event JobProgressDelegate JobProgress;
            public bool JobSupportsUI { get { return false; } }
            public void ShowJobUI(Dictionary<string, object> jobParameters) { }
            public Dictionary<string, string> AdditionalLogFiles { get; } = new Dictionary<string, string>();
            public bool IsJobDisposed { get; private set; }
            public void Dispose() { IsJobDisposed = true; }
            public void Start() { JobFinished(this, new JobFinishedEventArgs(null, null, false)); }
            public void AbortJob() { }
        }

        [Fact]
        public void JobMonitorShowsJobFinishedWithoutErrorAsNotFailed()
        {
            Main();
            var job = new DoneJob();
            frmJobMonitor.AddJob(job);
            var monitor = Application.OpenForms.OfType<frmJobMonitor>().Single();
            // The row is fetched before Start, because Start finishes the job during the call.
            DataRow row = ((DataTable)Find<DataGridView>(monitor, "gvMain").DataSource).Rows.Cast<DataRow>().Single(r => r["Job"] == job);
            job.Start();
            // Waits until the Finished column is filled, then checks that a finish without an
            // error is not shown as failed.
            for (int i = 0; i < 100 && row["Finished"] == DBNull.Value; i++) { Application.DoEvents(); Thread.Sleep(20); }
            Assert.NotEqual("Job failed", row["Status"].ToString());
        }

        [Fact]
        public void ToolbarEditorSavesLayout()
        {
            Main();
            var strip = new ToolStrip();
            foreach (string n in new[] { "btnOpen", "btnSave", "btnRun" })
                strip.Items.Add(new ToolStripButton(n) { Name = n });
            var config = new ToolStripConfig();
            bool modified = false;
            config.Modified += (s, e) => modified = true;
            using (var f = new frmToolbarEditor(strip, config))
            {
                f.Show(main);
                var visible = Find<ListBox>(f, "lbxVisible");
                // The list holds btnOpen, btnSave, btnRun, and removing index 1 hides btnSave.
                visible.SelectedIndex = 1;
                Find<Button>(f, "btnRemove").PerformClick();
                // Index 1 is now btnRun; Up moves it ahead of btnOpen, giving btnRun at 0 and
                // btnOpen at 1.
                visible.SelectedIndex = 1;
                Find<Button>(f, "btnUp").PerformClick();
                Find<Button>(f, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, f.DialogResult);
            }
            Assert.True(modified);
            Assert.Equal(new[] { "btnSave" }, config.HiddenItems);
            Assert.Equal(0, config.VisibleIndexes["btnRun"]);
            Assert.Equal(1, config.VisibleIndexes["btnOpen"]);
        }

        [Fact]
        public void CodeSnippetsAddedChangedRemoved()
        {
            Main();
            var snippets = new CodeSnippets();
            var ctl = new ctlManageCodeSnippets(DPT.NetezzaODBC, snippets) { Parent = main };
            // The dialog handler is set up before btnAdd is clicked, because the click opens the
            // modal editor and blocks until it closes.
            OnDialog<frmEditCodeSnippet>(f =>
            {
                Find<TextBox>(f, "txtTrigger").Text = "sel";
                SQLEditor.SetText(f.Editor, "select * from ");
                // The caret offset 7 is saved as the snippet's CaretPosition.
                SQLEditor.SetSelectionStart(f.Editor, 7);
                Find<Button>(f, "btnOK").PerformClick();
            });
            Find<Button>(ctl, "btnAdd").PerformClick();
            CodeSnippetInfo si = snippets.Single();
            Assert.Equal("sel", si.Trigger);
            Assert.Equal("select * from ", si.Text);
            Assert.Equal(7, si.CaretPosition);

            OnDialog<frmEditCodeSnippet>(f =>
            {
                SQLEditor.SetText(f.Editor, "select count(*) from ");
                Find<Button>(f, "btnOK").PerformClick();
            });
            Find<Button>(ctl, "btnModify").PerformClick();
            Assert.Equal("select count(*) from ", snippets.Single().Text);

            // Answers the delete confirmation with Yes before btnDelete shows it.
            AnswerMessageBox("Yes");
            Find<Button>(ctl, "btnDelete").PerformClick();
            Assert.Empty(snippets);
        }

        [Fact]
        public void CodeSnippetRenamedToSortLastStaysSelected()
        {
            Main();
            var snippets = new CodeSnippets();
            var ctl = new ctlManageCodeSnippets(DPT.NetezzaODBC, snippets) { Parent = main };
            // "bb" is added before "aa", so the list has to sort them and still select the snippet
            // just added.
            foreach (string trigger in new[] { "bb", "aa" })
            {
                OnDialog<frmEditCodeSnippet>(f =>
                {
                    Find<TextBox>(f, "txtTrigger").Text = trigger;
                    SQLEditor.SetText(f.Editor, "select " + trigger);
                    Find<Button>(f, "btnOK").PerformClick();
                });
                Find<Button>(ctl, "btnAdd").PerformClick();
            }
            ListBox list = Find<ListBox>(ctl, "lbxSnippets");
            Assert.Equal("aa", ((CodeSnippetInfo)list.SelectedItem).Trigger);
            OnDialog<frmEditCodeSnippet>(f =>
            {
                // Renaming "aa" to "zz" moves it to the end of the sorted list, and the selection
                // must follow it there.
                Find<TextBox>(f, "txtTrigger").Text = "zz";
                Find<Button>(f, "btnOK").PerformClick();
            });
            Find<Button>(ctl, "btnModify").PerformClick();
            Assert.Equal("zz", ((CodeSnippetInfo)list.SelectedItem).Trigger);
        }
    }
}
