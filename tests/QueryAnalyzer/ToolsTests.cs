/*
 * Drives the query analyzer's tools through its menus and handlers against the PostgreSQL
 * connection string, then checks what the windows, clipboard, files and settings end up holding. A
 * modal dialog blocks the call that opens it, so WhenShown is always started before that call. Its
 * Windows Forms timer ticks on the UI thread inside the dialog's own message loop, finds the
 * dialog in Application.OpenForms and drives it. The using block then disposes the timer. Each
 * test calls Open first. Several tests read back or change the shared Config.Cfg, and the Excel
 * and options tests restore the values they change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using Nordemex.MPP.UI;
using Nordemex.MPP.UI.Charting;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.OptionsForm;
using Nordemex.MPP.Workbench.QryAnalyzer;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    /// <summary>The analyzer's tools: charts, history, query sets, find, copy and export, options, plug-ins.</summary>
    public partial class QueryAnalyzerTests
    {
        /// <summary>Acts on the first modal form of type T once it shows; disposing the result stops waiting.</summary>
        static Timer WhenShown<T>(Action<T> act) where T : Form
        {
            // Polls every 200 ms; because this is a Windows Forms timer, its ticks still arrive
            // while a modal dialog's message loop runs.
            var t = new Timer { Interval = 200 };
            t.Tick += (s, e) =>
            {
                // Visible and Modal are both required, so a hidden or modeless form of the same
                // type is passed over; the first match in Application.OpenForms order wins.
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && x.Modal);
                if (f == null) return;
                // Stopped before acting, so a tick arriving while act runs, or a later dialog of
                // the same type, is not handled a second time.
                t.Stop();
                act(f);
            };
            t.Start();
            // Callers wrap this in using; if the form never shows, disposing the timer at the end
            // of the block ends the polling.
            return t;
        }

        /// <summary>
        /// Pre-order and depth-first: each child, then all of its descendants, so controls nested
        /// in panels are reached; the starting control itself is not yielded.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));
        }

        /// <summary>
        /// Controls.Find with searchAllChildren true matches Name at any depth; First throws when
        /// no control of that name and type exists, which fails the test there.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        [Fact]
        public void FrequencyDistributionOfAColumnIsCharted()
        {
            // Six rows over three distinct values (1 once, 2 twice, 3 three times), so the chart
            // should show three categories; dropping the table first gives a rerun the same data.
            Exec(TestSettings.PgCs, "drop table if exists qa_freq; create table qa_freq (v int); insert into qa_freq values (1),(2),(2),(3),(3),(3)");
            Open(TestSettings.PgCs);
            TreeNode columns = Child(TableNode("qa_freq"), "Columns");
            columns.Expand();
            Select(Child(columns, "v"));
            // The parameters dialog is accepted with its default values.
            using (WhenShown<frmFrequencyParams>(f => ((Button)f.AcceptButton).PerformClick()))
                Call("pmnuColumnChartsFreq_Click", this, EventArgs.Empty);
            // Waits up to 5000 ms for a chart window to appear.
            Pump(() => Application.OpenForms.OfType<frmChart>().Any(), 5000);
            frmChart chart = Application.OpenForms.OfType<frmChart>().Single();
            Assert.Equal(frmChart.WorkbenchChartType.FrequencyDistribution, chart.ChartType);
            // One category for each distinct value, 1, 2 and 3.
            Assert.Equal(3, chart.Chart.Categories.Count);
            // Disposed so that later lookups of frmChart with Single do not also find this window.
            chart.Dispose();
        }

        [Fact]
        public void QueryHistoryIsRecordedAndShown()
        {
            Open(TestSettings.PgCs);
            // The GUID makes the statement unique in a history that persists between runs, so the
            // lookups below can only match this run's entry.
            string sql = "select 'history " + Guid.NewGuid().ToString("N") + "' as h";
            Run(sql);
            // The entry is already in Config.Cfg's in-memory history dataset as soon as Run
            // returns.
            Assert.Contains(Config.Cfg.QueryHistory.Queries.Rows.Cast<Nordemex.MPP.Workbench.QryHistory.QryHistoryDataSet.QueriesRow>(), q => q.Statement == sql);
            // A fresh tab, into which the history window is expected to load the chosen statement.
            Call("AddNewTab");
            using (WhenShown<frmUserQueryHistory>(f =>
            {
                // the user picks the query's row
                DataGridView grid = AllControls(f).OfType<DataGridView>().First();
                // Matched on the Statement column's text; First throws if the history window does
                // not list the statement.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["Statement"].Value) == sql);
                // Moving CurrentCell to the row selects it, and the accept button then acts on
                // that row.
                grid.CurrentCell = row.Cells[0];
                ((Button)f.AcceptButton).PerformClick();
            }))
                Click("mnuViewQueryHistory");
            // The editor now holds exactly the statement picked in the history window.
            Assert.Equal(sql, SQLEditor.GetSelectionOrText(Edit, true));
        }

        [Fact]
        public void QuerySetIsSavedAndReopened()
        {
            Open(TestSettings.PgCs);
            // a name typed in the analyzer's save dialog gets its extension, the program's query sets' (the main window opens them)
            var dlg = (FileDialog)typeof(frmQueryAnalyzer).GetField("dlgSaveQuerySet", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(qa);
            // The name is built as "." plus DefaultExt, so DefaultExt must come without a leading
            // dot.
            string file = Path.Combine(Path.GetTempPath(), "qa" + Guid.NewGuid().ToString("N") + "." + dlg.DefaultExt);
            // Path.GetExtension includes the dot, so NWQSExtension must equal "." plus the
            // dialog's DefaultExt.
            Assert.Equal(FileUtils.NWQSExtension, Path.GetExtension(file));
            SQLEditor.SetText(Edit, "select 1 as first");
            Call("AddNewTab");
            SQLEditor.SetText(Edit, "select 2 as second");
            // Both tabs go into one file, in tab order.
            Call("SaveQuerySet", file, SaveOperationType.SaveOperation);
            Assert.True(File.Exists(file));
            // The analyzer is closed, so the reopened window can only get its tabs from the file.
            CloseQa();

            // The file is given as the last constructor argument, which makes the new window open
            // the query set.
            qa = new frmQueryAnalyzer(TestSettings.PgCs, null, null, null, file) { MdiParent = host };
            qa.Show();
            // A condition that is never true makes Pump simply process messages for 300 ms after
            // Show.
            Pump(() => false, 300);
            var texts = ((System.Collections.Generic.List<Control>)Call("GetAllQueryEdit")).Select(c => SQLEditor.GetSelectionOrText(c, true)).ToList();
            // Order matters: the tabs must come back in the order in which they were saved.
            Assert.Equal(new[] { "select 1 as first", "select 2 as second" }, texts);
        }

        [Fact]
        public void FindAndReplaceWorkInTheQuery()
        {
            Open(TestSettings.PgCs);
            // The user types in the editor and chooses Edit > Replace
            Edit.Focus();
            SQLEditor.SetText(Edit, "select a, a + 1 from t");
            Click("mnuEditReplace");
            // Only a visible find window is counted; Single fails when there is none, or when more
            // than one is visible.
            frmFind find = Application.OpenForms.OfType<frmFind>().Single(f => f.Visible);
            Find<TextBox>(find, "txtFind").Text = "a";
            Find<TextBox>(find, "txtReplace").Text = "qty";
            Find<CheckBox>(find, "chkWord").Checked = true;
            // Any modal form is matched here, which is the message box that Replace All shows.
            using (WhenShown<Form>(f => f.Close()))   // "2 occurrence(s) replaced."
                Find<Button>(find, "btnReplaceAll").PerformClick();
            // Hidden so it is no longer visible once the test ends.
            find.Hide();
            // The editor's Leave handler is run by hand, as focus leaving the editor would run it,
            // before the text is read back.
            Call("edtQuery_Leave", Edit, EventArgs.Empty);
            Assert.Equal("select qty, qty + 1 from t", SQLEditor.GetSelectionOrText(Edit, true));
        }

        [Fact]
        public void ResultsAreCopiedAndExported()
        {
            Open(TestSettings.PgCs);
            Run("select 1 as a, 'x' as b");
            // Chooses the first results tab whose caption begins with "Result"; DoEvents lets the
            // tab switch be processed before the grid is looked up.
            Results.SelectedIndex = Results.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text.StartsWith("Result"));
            Application.DoEvents();
            // All cells selected, as Ctrl+A in the grid does
            Get<Control>("ActiveResultsGrid").Controls.OfType<DataGridView>().Single().SelectAll();
            Click("mnuEditCopyWithHeaders");
            string copied = Clipboard.GetText();
            // The copy is tab-separated: the header row is "a\tb" and the data row is "1\tx".
            Assert.Contains("a\tb", copied);
            Assert.Contains("1\tx", copied);
            string file = Path.Combine(Path.GetTempPath(), "qa" + Guid.NewGuid().ToString("N") + ".csv");
            // The separators are set explicitly, comma for fields and CR LF for lines, so the
            // export does not depend on stored settings.
            Config.Cfg.QACsvFieldSeparator = ',';
            Config.Cfg.QACsvLineSeparator = "\r\n";
            // "Open the file now?" is answered No
            using (WhenShown<Form>(f => { if (f.Text == "Export Complete") { f.DialogResult = DialogResult.No; f.Close(); } }))
                Call("ExportResults", file);
            // Blank lines, such as one left by a trailing separator, are dropped, leaving exactly
            // the header and the single data row.
            string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Contains("a", lines[0]);
            Assert.Contains("x", lines[1]);
            // A line separator the registry gives back empty reads as CR LF
            Config.Cfg.QACsvLineSeparator = string.Empty;
            // Saved and then read back through a newly built TestConfig, so the CR LF default is
            // shown to apply to a value read from the registry and not only to the one in memory.
            Config.Cfg.Save();
            Assert.Equal("\r\n", new TestConfig().QACsvLineSeparator);
            // Restored so that later exports get CR LF again.
            Config.Cfg.QACsvLineSeparator = "\r\n";
            // Excel 2003 XML, and Open in Excel from the grid's menu (Excel's stand-in keeps the workbook)
            string xls = Path.ChangeExtension(file, ".xls");
            using (WhenShown<Form>(f => { if (f.Text == "Export Complete") { f.DialogResult = DialogResult.No; f.Close(); } }))
                Call("ExportResults", xls);
            // The .xls extension selects the XML export, in which the text cell x is written as a
            // string-typed Data element.
            Assert.Contains("<Data ss:Type=\"String\">x</Data>", File.ReadAllText(xls));
            var books = Microsoft.Office.Interop.Excel.Workbooks.Created;
            // The count is taken beforehand, so the workbook opened from the grid is the one added
            // after it.
            int before = books.Count;
            Form main = Config.Cfg.MainForm;
            Config.Cfg.MainForm = host;   // as the program sets it: Excel's thread reports to the main window
            // The finally block puts the earlier main form back even if the wait throws.
            try
            {
                Click("pmnuGridOpenInExcel");
                // Waits up to 5000 ms for a new workbook whose application has been made visible.
                Pump(() => books.Count > before && books.Last().Application.Visible, 5000);
            }
            finally { Config.Cfg.MainForm = main; }
            // Row 1 holds the headers, so Cells[2, 2] is the first data row under column b, whose
            // value is x.
            Assert.Equal("x", ((Microsoft.Office.Interop.Excel.Range)books.Last().Worksheets.Single().Cells[2, 2]).Value2);
        }

        [Fact]
        public void GlobalOptionsAreChangedAndKept()
        {
            Open(TestSettings.PgCs);
            // As on Linux: the environment names no x86 program folder
            Environment.SetEnvironmentVariable("ProgramFiles(x86)", null);
            // before keeps the setting's value so the toggle can be checked afterwards; okInView
            // is set inside the dialog callback, because the form is gone by the time the asserts
            // run.
            bool before = Config.Cfg.QAShowLineNumbers, okInView = false;
            using (WhenShown<frmOptions>(f =>
            {
                // The OK button's right edge must lie within the client width, meaning the button
                // is not cut off.
                okInView = ((Control)f.AcceptButton).Right <= f.ClientSize.Width;
                CheckBox chk = Find<CheckBox>(f, "chkShowLineNumbers");
                chk.Checked = !chk.Checked;
                ((Button)f.AcceptButton).PerformClick();
            }))
                Click("mnuGlobalOptions");
            Assert.True(okInView);
            // Both the live Config.Cfg and a TestConfig freshly read from the registry must hold
            // the toggled value, so OK both applied the change and stored it.
            Assert.Equal(!before, Config.Cfg.QAShowLineNumbers);
            Assert.Equal(!before, new TestConfig().QAShowLineNumbers);
        }

        [Fact]
        public void FacebookPluginIsLoadedIntoTheMenus()
        {
            // The entry points at the plug-in class and at the assembly file it is loaded from.
            var info = new ExtensionInfo
            {
                Title = "Facebook", Enabled = true, ClassName = "Nordemex.MPP.SocialMedia.FB.FBQAPlugin",
                FileName = typeof(Nordemex.MPP.SocialMedia.FB.FBQAPlugin).Assembly.Location,
            };
            // added is true only when no enabled entry for this class exists yet; only then is the
            // entry added and, in the finally block, removed, so an existing configuration is left
            // unchanged.
            bool added = !Config.Cfg.Extensions.QAExtensions.Any(x => x.ClassName == info.ClassName && x.Enabled);
            if (added) Config.Cfg.Extensions.QAExtensions.Add(info);
            try
            {
                Open(TestSettings.PgCs);
                ToolStripMenuItem plugins = Get<ToolStripMenuItem>("mnuPlugins");
                // The menu item for the plug-in carries the plug-in instance in its Tag; First
                // fails when no such item exists.
                ToolStripItem item = plugins.DropDownItems.Cast<ToolStripItem>().First(i => i.Tag is Nordemex.MPP.SocialMedia.FB.FBQAPlugin);
                // The menu text comes from the plug-in's Title.
                Assert.Equal(((Nordemex.MPP.SocialMedia.FB.FBQAPlugin)item.Tag).Title, item.Text);
            }
            finally
            {
                if (added) Config.Cfg.Extensions.QAExtensions.Remove(info);
            }
        }

        // File > Print: the print dialog offers the set-up's printer (CUPS with cups-pdf), its OK opens the
        // preview, whose Print button sends the query to the printer: one more PDF in ~/PDF.
        [Fact]
        public void QueryIsPrintedToAPdf()
        {
            string dir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            // Counts the PDFs in the folder, and gives 0 while the folder does not exist yet.
            Func<int> pdfs = () => Directory.Exists(dir) ? Directory.GetFiles(dir, "*.pdf").Length : 0;
            int before = pdfs();
            Open(TestSettings.PgCs);
            SQLEditor.SetText(Edit, "select 'printed' as nm_print");
            // Two timers run at once: the inner one presses OK in the print dialog, which comes
            // first, and the outer one then handles the preview that OK opens.
            using (WhenShown<PrintPreviewDialog>(f =>
            {
                ToolBar bar = f.Controls.OfType<ToolBar>().Single();
                // A ToolBarButton has no PerformClick, so the toolbar's protected OnButtonClick is
                // invoked through reflection with the first button.
                typeof(ToolBar).GetMethod("OnButtonClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(bar.Buttons[0]) });
                // Closing the preview lets the blocked File > Print call return.
                f.Close();
            }))
            using (WhenShown<Form>(f => AllControls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick()))
                Click("mnuFilePrint");
            // Printing to a file does not finish before the call returns, so the test waits up to
            // 30 s for the count to rise.
            Pump(() => pdfs() > before, 30000);
            // Exactly one new file, so the job was printed only once.
            Assert.Equal(before + 1, pdfs());
        }
    }
}
