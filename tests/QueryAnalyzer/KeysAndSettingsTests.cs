using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.OptionsForm;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    /// <summary>Under Mono: keys typed into the analyzer, the options kept, a CSV export after a restart.</summary>
    public partial class QueryAnalyzerTests
    {
        /// <summary>A key as the window system hands it to the focused editor: WM_KEYDOWN (which the window previews), then WM_CHAR.</summary>
        static void Key(Control box, char c)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (IntPtr)char.ToUpper(c), IntPtr.Zero) });
            wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });
        }

        void SelectResult()
        {
            Results.SelectedIndex = Results.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text.StartsWith("Result"));
            Application.DoEvents();
        }

        [Fact]
        public void QueryTypedKeyByKeyArrivesAndRuns()
        {
            // A new user, who has not found the game: each key is checked against its secret word
            Registry.CurrentUser.DeleteSubKeyTree(Config.Cfg.TetrisKeyName, false);
            Open(TestSettings.PgCs);
            const string sql = "select 42 as answer";
            foreach (char c in sql)
                Key(Edit.Controls.OfType<RichTextBox>().Single(), c);
            Assert.Equal(sql, SQLEditor.GetSelectionOrText(Edit, true));
            Call("frmQueryAnalyzer_KeyDown", qa, new KeyEventArgs(Keys.Control | Keys.E));   // Ctrl+E runs it
            Pump(() => Executing, 3000);
            Pump(() => !Executing);
            SelectResult();
            Assert.Equal("42", Get<Control>("ActiveResultsGrid").Controls.OfType<DataGridView>().Single().Rows[0].Cells[0].Value.ToString());
        }

        [Fact]
        public void OptionsOfSeveralPagesAndAFileAssociationAreKept()
        {
            Config.Cfg.FileDiffExe = string.Empty;   // no diff tool chosen yet: the page looks for the installed ones
            Open(TestSettings.PgCs);
            bool numbers = Config.Cfg.QAShowLineNumbers, schema = Config.Cfg.QAShowSchema;
            int right = 0, width = 0;
            using (WhenShown<frmOptions>(f =>
            {
                Find<CheckBox>(f, "chkShowLineNumbers").Checked = !numbers;
                Find<CheckBox>(f, "chkShowSchema").Checked = !schema;
                Find<ComboBox>(f, "cbxCsvFieldSeparator").SelectedIndex = 0;   // tab
                Find<CheckBox>(f, "chkSQL").Checked = true;
                Button ok = (Button)f.AcceptButton;
                right = ok.Right;
                width = ok.Parent.ClientSize.Width;
                ok.PerformClick();
            }))
                Click("mnuGlobalOptions");
            Assert.InRange(right, 1, width);   // OK lies inside the dialog
            var next = new TestConfig();      // as the next start reads them
            Assert.Equal(!numbers, next.QAShowLineNumbers);
            Assert.Equal(!schema, next.QAShowSchema);
            Assert.Equal('\t', next.QACsvFieldSeparator);
            Assert.True(FileAssociations.IsAssociated(true, ".sql", FileAssociations.HandlerForSQL));
        }

        [Fact]
        public void CsvExportAfterARestartHasItsSeparators()
        {
            Config.Cfg.QACsvFieldSeparator = '\t';
            Config.Cfg.QACsvLineSeparator = "\r\n";
            Config.Cfg.Save();
            // The next start reads the settings from the registry
            typeof(BaseConfig).GetMethod("Read", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Config.Cfg, null);
            Open(TestSettings.PgCs);
            Run("select 1 as a, 2 as b");
            SelectResult();
            string file = Path.Combine(Path.GetTempPath(), "qa" + Guid.NewGuid().ToString("N") + ".csv");
            using (WhenShown<Form>(f => { if (f.Text == "Export Complete") { f.DialogResult = DialogResult.No; f.Close(); } }))
                Call("ExportResults", file);
            Assert.StartsWith("a\tb\r\n1\t2\r\n", File.ReadAllText(file));
        }
    }
}
