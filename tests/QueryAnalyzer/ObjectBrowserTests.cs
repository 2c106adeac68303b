using System;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.QueryAnalyzer
{
    /// <summary>The analyzer's object browser and what its menus do with the objects.</summary>
    public partial class QueryAnalyzerTests
    {
        static void Exec(string cs, string sql)
        {
            using (BaseDataProvider p = Utilities.CreateDataProvider(cs))
                p.ExecuteNonQuery(sql);
        }

        static TreeNode Child(TreeNode parent, string startsWith)
        {
            parent.Expand();
            Application.DoEvents();
            // Objects by name, folders by caption
            return parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag is NodeTag && ((NodeTag)n.Tag).Name == startsWith)
                ?? parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.StartsWith(startsWith));
        }

        TreeNode TableNode(string table)
        {
            TreeNode db = Child(Tree.Nodes[0], "nmtest");
            TreeNode tables = Child(db, "Tables");
            return Child(tables, table);
        }

        void Select(TreeNode node) { Tree.SelectedNode = node; Application.DoEvents(); }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ObjectBrowserGoesFromDatabasesToColumnsAndRefreshes(bool pg)
        {
            string cs = pg ? TestSettings.PgCs : TestSettings.MySqlCs;
            Exec(cs, "drop table if exists qa_cols");
            Exec(cs, "drop table if exists qa_cols2");
            Exec(cs, "create table qa_cols (id int primary key, name varchar(20))");
            Open(cs);
            TreeNode table = TableNode("qa_cols");
            Assert.NotNull(table);
            TreeNode columns = Child(table, "Columns");
            columns.Expand();
            Assert.Contains(columns.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("id"));
            Assert.Contains(columns.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("name"));

            Exec(cs, "create table qa_cols2 (x int)");
            Select(table.Parent);
            Call("pmnuEntitiesRefresh_Click", this, EventArgs.Empty);
            Assert.NotNull(TableNode("qa_cols2"));
        }

        [Fact]
        public void RightClickSelectsTheNodeBeforeItsMenuOpens()
        {
            Open(TestSettings.MySqlCs);
            TreeNode db = Child(Tree.Nodes[0], "nmtest");
            Select(Tree.Nodes[0]);
            // Mono opens the node's menu on the button's release, before NodeMouseClick: the press selects it
            var down = new MouseEventArgs(MouseButtons.Right, 1, db.Bounds.X + 2, db.Bounds.Y + 2, 0);
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Tree, new object[] { down });
            Assert.Same(db, Tree.SelectedNode);
        }

        [Fact]
        public void TableDdlIsScriptedIntoANewTab()
        {
            Exec(TestSettings.PgCs, "drop table if exists qa_ddl; create table qa_ddl (id int primary key, note varchar(30))");
            Open(TestSettings.PgCs);
            Select(TableNode("qa_ddl"));
            int tabs = Get<TabControl>("tabQueries").TabCount;
            Call("pmnuObjectScriptDDLToQueryNew_Click", this, EventArgs.Empty);
            Assert.Equal(tabs + 1, Get<TabControl>("tabQueries").TabCount);
            string ddl = SQLEditor.GetSelectionOrText(Edit, true);
            Assert.Contains("CREATE TABLE", ddl.ToUpper());
            Assert.Contains("qa_ddl", ddl);
            Assert.Contains("note", ddl);
        }

        [Fact]
        public void CommentIsSetOnATable()
        {
            Exec(TestSettings.PgCs, "drop table if exists qa_comment; create table qa_comment (id int)");
            Open(TestSettings.PgCs);
            Select(TableNode("qa_comment"));
            using (WhenShown<frmEditDescription>(f =>
            {
                f.Controls.OfType<TextBox>().First().Text = "the comment";
                ((Button)f.AcceptButton).PerformClick();
            }))
                Call("pmnuTableEditComment_Click", this, EventArgs.Empty);
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.PgCs))
                Assert.Equal("the comment", p.ExecuteScalar("select obj_description('qa_comment'::regclass, 'pg_class')"));
        }
    }
}
