/*
 * Drives the query analyzer window through its own controls against the MySQL and PostgreSQL test
 * databases. A dot typed after a table name must list that table's columns, and a paste over a
 * full selection must replace it. A data bar must be painted in the result grid, and the column
 * commands must count values and write a comment that the server then reports. Each test builds
 * its table first, uses Pump to wait on background work, and checks the result on screen or by
 * querying information_schema directly.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    /// <summary>Autocomplete in the editor, data bars in the result grid, MariaDB column counts and comments.</summary>
    public partial class QueryAnalyzerTests
    {
        [Fact]
        public void TypingATablesNameAndADotListsItsColumns()
        {
            Exec(TestSettings.MySqlCs, "drop table if exists qa_ac");
            Exec(TestSettings.MySqlCs, "create table qa_ac (id int, city varchar(20))");
            Open(TestSettings.MySqlCs);
            // MemberList is the editor's completion popup, and its Visible state is what the loop
            // waits on.
            var list = ((ActiproSoftware.SyntaxEditor.SyntaxEditor)Edit).IntelliPrompt.MemberList;
            // The dot is typed once the analyzer's background load has the table's columns (as a user waits for it)
            Pump(() =>
            {
                // The text is set again on every round, so the dots typed in earlier rounds do not
                // pile up.
                SQLEditor.SetText(Edit, "select * from qa_ac");
                SQLEditor.SetSelectionStart(Edit, SQLEditor.GetTextLength(Edit));
                // The key press reaches the editor's text area, as typing does
                Control box = Edit.Controls.OfType<RichTextBox>().Single();
                // OnKeyPress is not public, so reflection calls it with the dot to act as a real
                // key press.
                box.GetType().GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyPressEventArgs('.') });
                return list.Visible;
            });
            Assert.True(list.Visible);
            // Sorting makes the check independent of the order in which the list shows its items.
            Assert.Equal(new[] { "city", "id" }, list.Select(i => i.Text).OrderBy(t => t));
        }

        [Fact]
        public void PasteOverAllTheTextReplacesItAndTypingGoesOn()
        {
            // With the clipboard holding select 1, pasting over the whole selected text and then
            // typing 0 must leave exactly select 10.
            Clipboard.SetText("select 1");
            Open(TestSettings.PgCs);
            Edit.Focus();
            SQLEditor.SetText(Edit, "select 2\nfrom t");
            RichTextBox box = Edit.Controls.OfType<RichTextBox>().Single();
            box.SelectAll();   // as Ctrl+A in the editor
            using (WhenShown<Form>(f => f.Close()))   // an error, if any
                Click("mnuEditPaste");
            Key(box, '0');
            Assert.Equal("select 10", SQLEditor.GetSelectionOrText(Edit, true));
        }

        [Fact]
        public void DataBarsArePaintedInTheDefaultGrid()
        {
            Open(TestSettings.PgCs);
            Run("select 10 as v union all select 80");
            Results.SelectedIndex = 1;
            Application.DoEvents();
            var grid = (MyUltraGrid)Get<Control>("ActiveResultsGrid");
            DataTable table = (DataTable)grid.DataSource;
            grid.ToggleDataBars(new GridUtils.GridHitTestInfo(grid, false, true, 0, table.Columns[0]));
            // The cell of the largest value is filled with the bar from its left edge
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            // Clearing the selection keeps its highlight off the pixel that is sampled.
            view.ClearSelection();
            // Column 0, row 1 is the cell that holds 80, the larger of the two values.
            Rectangle cell = view.GetCellDisplayRectangle(0, 1, false);
            using (Bitmap bmp = new Bitmap(view.Width, view.Height))
            {
                view.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                Color c = bmp.GetPixel(cell.Left + 3, cell.Bottom - 3);
                // The pixel 3 px inside the cell's bottom-left corner must be bar-coloured, with
                // low red and high green; its colour goes into the failure message.
                Assert.True(c.R < 200 && c.G > 180, c.ToString());
            }
        }

        [Fact]
        public void MariaDBColumnCountAndCommentAreReadFromTheServer()
        {
            Exec(TestSettings.MySqlCs, "drop table if exists qa_cnt");
            Exec(TestSettings.MySqlCs, "create table qa_cnt (id int not null, city varchar(20) default 'x')");
            // b appears twice, so the first row of the counts must be b with 2.
            Exec(TestSettings.MySqlCs, "insert into qa_cnt values (1, 'a'), (2, 'b'), (3, 'b')");
            Open(TestSettings.MySqlCs);
            TreeNode city = Child(Child(TableNode("qa_cnt"), "Columns"), "city");
            Select(city);
            Call("pmnuColumnShowCount_Click", this, EventArgs.Empty);
            Pump(() => !Executing);
            // The condition never holds, so Pump waits out its full limit of 300 and lets the
            // result tab fill.
            Pump(() => false, 300);
            DataTable counts = (DataTable)((MyUltraGrid)AllControls(Results.TabPages[1]).OfType<MyUltraGrid>().Single()).DataSource;
            Assert.Equal("b", counts.Rows[0][0]);
            Assert.Equal(2L, Convert.ToInt64(counts.Rows[0][1]));

            Select(city);
            bool okInView = false;
            using (WhenShown<frmEditDescription>(f =>
            {
                // Checked while the dialog is shown: the OK button must lie fully inside the
                // client area.
                okInView = ((Control)f.AcceptButton).Right <= f.ClientSize.Width;
                AllControls(f).OfType<TextBox>().Single().Text = "the city";
                ((Button)f.AcceptButton).PerformClick();
            }))
                Call("pmnuColumnEditComment_Click", this, EventArgs.Empty);
            Assert.True(okInView);
            Assert.DoesNotContain(Application.OpenForms.OfType<frmEditDescription>(), f => f.Visible);
            // The comment is read straight from information_schema, so the check does not rely on
            // the analyzer's own view. The type and default are checked too, so writing the
            // comment must leave them unchanged.
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.MySqlCs))
            using (IDataReader r = p.ExecuteReader("select column_comment, column_type, column_default from information_schema.columns where table_schema = 'nmtest' and table_name = 'qa_cnt' and column_name = 'city'"))
            {
                Assert.True(r.Read());
                Assert.Equal("the city", r.GetString(0));
                Assert.Equal("varchar(20)", r.GetString(1));
                Assert.Contains("x", r.GetString(2));
            }
        }
    }
}
