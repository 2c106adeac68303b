/*
 * Checks the analyzer's object browser tree on the local PostgreSQL and MySQL-compatible servers.
 * Each test first creates its objects directly through a data provider, then opens the analyzer.
 * It walks the tree with Child, which expands a node and pumps events so children loaded on
 * expansion exist. Context-menu handlers are then called by name on the selected node. Results are
 * checked in the tree, in the editor's text, or back on the server.
 */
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
        /// <summary>
        /// Each statement gets its own provider, apart from the analyzer's connection, and the
        /// provider is disposed after the statement runs.
        /// </summary>
        static void Exec(string cs, string sql)
        {
            using (BaseDataProvider p = Utilities.CreateDataProvider(cs))
                p.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Returns null when nothing matches; names are compared exactly before captions by prefix,
        /// so a column whose caption adds its type still matches by name.
        /// </summary>
        static TreeNode Child(TreeNode parent, string startsWith)
        {
            parent.Expand();
            // Without pumping, children added in response to the expansion would not yet be in
            // Nodes.
            Application.DoEvents();
            // Objects by name, folders by caption
            return parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag is NodeTag && ((NodeTag)n.Tag).Name == startsWith)
                ?? parent.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.StartsWith(startsWith));
        }

        /// <summary>
        /// Follows the path server, nmtest, Tables, then the table.
        /// </summary>
        TreeNode TableNode(string table)
        {
            TreeNode db = Child(Tree.Nodes[0], "nmtest");
            TreeNode tables = Child(db, "Tables");
            return Child(tables, table);
        }

        /// <summary>
        /// Pumping lets selection handlers run before a menu handler reads the selected node.
        /// </summary>
        void Select(TreeNode node) { Tree.SelectedNode = node; Application.DoEvents(); }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ObjectBrowserGoesFromDatabasesToColumnsAndRefreshes(bool pg)
        {
            string cs = pg ? TestSettings.PgCs : TestSettings.MySqlCs;
            // Dropping first lets a rerun start from nothing; qa_cols2 must be absent until it is
            // created after the tree has loaded.
            Exec(cs, "drop table if exists qa_cols");
            Exec(cs, "drop table if exists qa_cols2");
            Exec(cs, "create table qa_cols (id int primary key, name varchar(20), constraint qa_uq unique (name))");
            Exec(cs, "drop procedure if exists qa_proc");
            Exec(cs, pg ? "create procedure qa_proc() language sql as 'select 1'" : "create procedure qa_proc() select 1");
            Exec(cs, "drop function if exists qa_fn");
            Exec(cs, pg ? "create function qa_fn() returns int language sql as 'select 1'" : "create function qa_fn() returns int deterministic return 1");
            Open(cs);
            TreeNode table = TableNode("qa_cols");
            Assert.NotNull(table);
            TreeNode columns = Child(table, "Columns");
            columns.Expand();
            Assert.Contains(columns.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("id"));
            Assert.Contains(columns.Nodes.Cast<TreeNode>(), n => n.Text.StartsWith("name"));
            // folders that load when expanded
            Assert.NotNull(Child(Child(table, "Unique Constraints"), "qa_uq"));
            // PostgreSQL's procedures are read with its functions
            TreeNode db = Child(Tree.Nodes[0], "nmtest");
            // On PostgreSQL the procedure is listed with the functions.
            Assert.NotNull(Child(Child(db, pg ? "Functions" : "Procedures"), "qa_proc"));
            Assert.NotNull(Child(Child(db, pg ? "Functions" : "Scalar Functions"), "qa_fn"));

            Exec(cs, "create table qa_cols2 (x int)");
            // Selecting the Tables folder makes refresh reload it, so qa_cols2, created after
            // loading, appears only now.
            Select(table.Parent);
            Call("pmnuEntitiesRefresh_Click", this, EventArgs.Empty);
            Assert.NotNull(TableNode("qa_cols2"));
        }

        [Fact]
        public void SortColumnsAlphabeticallySortsALoadedTablesColumnsByNameAndBack()
        {
            // The columns are created as b, c, a, so the sorted order differs from the table's own
            // order.
            Exec(TestSettings.PgCs, "drop table if exists qa_sort; create table qa_sort (b int, c int, a int)");
            Open(TestSettings.PgCs);
            TreeNode columns = Child(TableNode("qa_sort"), "Columns");
            columns.Expand();
            Click("pmnuViewSortABC");
            Assert.Equal(new[] { "a", "b", "c" }, columns.Nodes.Cast<TreeNode>().Select(n => ((NodeTag)n.Tag).Name));
            Click("pmnuViewSortABC"); // off again: the table's own order
            Assert.Equal(new[] { "b", "c", "a" }, columns.Nodes.Cast<TreeNode>().Select(n => ((NodeTag)n.Tag).Name));
        }

        [Fact]
        public void RightClickSelectsTheNodeBeforeItsMenuOpens()
        {
            Open(TestSettings.MySqlCs);
            TreeNode db = Child(Tree.Nodes[0], "nmtest");
            // Starting on the server node makes the next assertion show that the press moved the
            // selection.
            Select(Tree.Nodes[0]);
            // Mono opens the node's menu on the button's release, before NodeMouseClick: the press selects it
            var down = new MouseEventArgs(MouseButtons.Right, 1, db.Bounds.X + 2, db.Bounds.Y + 2, 0);
            // OnMouseDown is protected, so it is reached by reflection; the point two pixels
            // inside db's bounds hits that node.
            typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Tree, new object[] { down });
            Assert.Same(db, Tree.SelectedNode);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TableDdlWithItsKeysAndIndexesMakesTheTablesAgain(bool pg)
        {
            string cs = pg ? TestSettings.PgCs : TestSettings.MySqlCs;
            Exec(cs, "drop table if exists qa_child");
            Exec(cs, "drop table if exists qa_parent");
            // serial and auto_increment give each engine a generated key; the unique code and the
            // index on name put more into the script.
            Exec(cs, "create table qa_parent (id " + (pg ? "serial" : "int auto_increment") + " primary key, code varchar(10) unique, name varchar(20))");
            Exec(cs, "create index ix_qa_name on qa_parent (name)");
            Exec(cs, "create table qa_child (id int primary key, parent_id int, constraint fk_qa foreign key (parent_id) references qa_parent (id))");
            Open(cs);
            string ddl = string.Empty;
            foreach (string table in new[] { "qa_parent", "qa_child" })
            {
                Select(TableNode(table));
                // Scripting opens a new query tab that becomes active, so Edit then reads its DDL.
                int tabs = Get<TabControl>("tabQueries").TabCount;
                Call("pmnuObjectScriptDDLToQueryNew_Click", this, EventArgs.Empty);
                Assert.Equal(tabs + 1, Get<TabControl>("tabQueries").TabCount);
                // The parent's script comes first, so the table that the foreign key references
                // exists when the combined text is replayed.
                ddl += SQLEditor.GetSelectionOrText(Edit, true);
            }
            Assert.Contains("ix_qa_name", ddl);
            Assert.Contains("fk_qa", ddl);
            // the tables made again from their scripts alone
            Exec(cs, "drop table qa_child");
            Exec(cs, "drop table qa_parent");
            Exec(cs, ddl);
            Exec(cs, "drop table qa_child");
            Exec(cs, "drop table qa_parent");
            if (pg) Exec(cs, "drop sequence qa_parent_id_seq"); // made by the script, owned by no column
        }

        [Fact]
        public void CommentIsSetOnATable()
        {
            Exec(TestSettings.PgCs, "drop table if exists qa_comment; create table qa_comment (id int)");
            Open(TestSettings.PgCs);
            Select(TableNode("qa_comment"));
            using (WhenShown<frmEditDescription>(f =>
            {
                // The first text box takes the comment, and accepting the dialog applies it.
                f.Controls.OfType<TextBox>().First().Text = "the comment";
                ((Button)f.AcceptButton).PerformClick();
            }))
                Call("pmnuTableEditComment_Click", this, EventArgs.Empty);
            // obj_description reads the table's comment from the server catalog, independently of
            // the analyzer.
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.PgCs))
                Assert.Equal("the comment", p.ExecuteScalar("select obj_description('qa_comment'::regclass, 'pg_class')"));
        }
    }
}
