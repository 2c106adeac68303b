/*
 * Runs three MariaDB tests, and each one rebuilds its own databases through MyDb. The first
 * scripts a database to SQL and to the XML .nhs design format. The second edits a table's columns
 * in the DDL editor form and saves the design. The third compares two databases and takes the
 * alter script from the result. MyCs points the shared test connection string at one named
 * database, and MyDb drops and recreates that database with the same objects, so each test starts
 * from a known shape. The compare test checks its script by applying it to a fresh copy and
 * comparing information_schema summaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Workbench;
using Xunit;

namespace Nordemex.MPP.Tests.DDL
{
    /// <summary>Script DB, the DDL editor and schema compare on MariaDB databases of their own.</summary>
    public partial class DDLTests
    {
        /// <summary>
        /// Replaces the Database token of the shared MySQL test connection string with db, so a
        /// provider opened with the result works in that database.
        /// </summary>
        static string MyCs(string db) { return DatabaseUtils.ReplaceConnectionStringToken(TestSettings.MySqlCs, "Database", db); }

        /// <summary>A database with keys, indexes, an auto-increment column, a view, a function and a procedure; title names parent's third column.</summary>
        static void MyDb(string db, string title)
        {
            // Opened on the base connection string because db is dropped and recreated here. The
            // statements run in order on one provider, so "use" makes every later create land in
            // db. The index name and the view's selected column both follow title, so two calls
            // with different titles differ in a column, an index and the view.
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.MySqlCs))
                foreach (string s in new[] { "drop database if exists " + db, "create database " + db, "use " + db,
                    "create table parent (id int not null auto_increment primary key, code varchar(20) not null, " + title + " varchar(50), constraint uq_code unique (code))",
                    "create index ix_" + title + " on parent (" + title + ")",
                    "create table child (id int not null auto_increment primary key, parent_id int not null, qty int, index ix_qty (qty), " +
                        "constraint fk_parent foreign key (parent_id) references parent (id))",
                    "create view v_child as select c.id, p." + title + " from child c join parent p on p.id = c.parent_id",
                    "create function f_double(x int) returns int deterministic return x * 2",
                    "create procedure p_count() select count(*) from child" })
                    p.ExecuteNonQuery(s, CommandType.Text);
        }

        [Fact]
        public void ScriptDBOnMariaDBWritesTheForeignKeyAndAnNhs()
        {
            MyDb("nmtest_myddl", "name");
            // ScriptDB returns the path of the file it wrote, and the file is read back whole. The
            // foreign key is expected as its own ALTER TABLE, and (?s) with \s+ lets its clauses
            // span lines.
            string sql = File.ReadAllText(ScriptDB(SqlUtils.SqlOuputFileType.SQL, Path.Combine(Dir, "my.sql"), MyCs("nmtest_myddl")));
            Assert.Matches(@"(?s)ALTER TABLE child\s+ADD CONSTRAINT fk_parent FOREIGN KEY \(parent_id\)\s+REFERENCES parent \(id\)", sql);
            Assert.Contains("CREATE INDEX ix_name ON parent (name)", sql);

            // The same database scripted as XML is read into a DBSchemaDataSet, whose single
            // foreign key must point at parent.
            ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "my.nhs"), MyCs("nmtest_myddl"));
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
            ds.ReadXml(Path.Combine(Dir, "my.nhs"));
            Assert.Equal("parent", ds.FKs.Single().PkTable);
            // Across both ScriptDB calls exactly one entry is expected in EditorsOpened.
            Assert.Single(EditorsOpened);
        }

        [Fact]
        public void DDLEditorOnMariaDBAddsAndRenamesAColumnAndSavesTheDesign()
        {
            MyDb("nmtest_myddl", "name");
            string nhs = ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "myedit.nhs"), MyCs("nmtest_myddl"));
            using (var frm = new frmEditDDL(nhs))
            {
                frm.Show();
                // The object tree is private, so it is read by reflection. objects flattens the
                // second level, meaning the nodes under each category node.
                var tree = (TreeView)typeof(frmEditDDL).GetField("trvObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                var objects = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).ToList();
                Assert.Equal("Scalar Functions", tree.Nodes.Cast<TreeNode>().Single(n => NodeKind.ScalarFunctions.Equals(n.Tag)).Text);
                // parent is selected before the columns dataset is generated, so the edits below
                // are made to that table.
                tree.SelectedNode = objects.First(n => n.Tag is DBSchemaDataSet.TablesRow && ((DBSchemaDataSet.TablesRow)n.Tag).Name == "parent");
                var cols = (ColumnsDataSet)Call(frm, "GenerateColumnsDataset");
                cols.Columns.First(c => c.Name == "name").Name = "title";
                var row = cols.Columns.NewColumnsRow();
                // Sequence 4 places the new column after id, code and the renamed column. Its type
                // id is looked up by the name DATE in the dataset's own type list.
                row.Sequence = 4; row.Name = "created"; row.DataTypeID = cols.DataTypes.First(t => t.Name == "DATE").DataTypeID; row.IsNullable = true; row.IsPK = false;
                cols.Columns.AddColumnsRow(row);
                Call(frm, "ApplyColumnsChanges", cols);
                // UpdateDataEntities feeds GenerateSQL after the edits have been applied. (?is)
                // makes the match case-insensitive across lines, and [^;]* keeps title and created
                // date inside the one CREATE TABLE.
                string ddl = (string)Call(frm, "GenerateSQL", Call(frm, "UpdateDataEntities"), new List<string>());
                Assert.Matches(@"(?is)CREATE TABLE parent\s*\([^;]*title[^;]*created date", ddl);
                // Writing to a new file lets the read-back below confirm the saved order by
                // AttNumber: id, code, title, created.
                Call(frm, "DoSaveFile", Path.Combine(Dir, "myedit2.nhs"));
            }
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
            ds.ReadXml(Path.Combine(Dir, "myedit2.nhs"));
            Assert.Equal(new[] { "id", "code", "title", "created" }, ds.TableColumns.Where(c => c.TablesRow.Name == "parent").OrderBy(c => c.AttNumber).Select(c => c.Name));
        }

        [Fact]
        public void CompareOnMariaDBGivesTheScriptThatMakesTheFirstDatabaseTheSecond()
        {
            MyDb("nmtest_myddl", "name");
            // The second database names the column title and gains a created date column, so the
            // two databases differ in that column, its index, the view and the extra column.
            MyDb("nmtest_myddl2", "title");
            using (BaseDataProvider p = Utilities.CreateDataProvider(MyCs("nmtest_myddl2")))
                p.ExecuteNonQuery("alter table parent add created date", CommandType.Text);
            using (var frm = new frmCompareSchema(string.Empty, string.Empty, null, null, string.Empty, string.Empty, null, null))
            {
                frm.Show();
                // Processes pending window messages of the shown form before the loads start.
                Application.DoEvents();
                // The boolean chooses which side of the compare each database loads into; the
                // first database gets true.
                Ui(() => Call(frm, "DoLoadFromDB", true, MyCs("nmtest_myddl")));
                Ui(() => Call(frm, "DoLoadFromDB", false, MyCs("nmtest_myddl2")));
                Ui(() => Call(frm, "btnCompare_Click", frm, EventArgs.Empty));
                string script = (string)Call(frm, "GetAlterScript", false);
                // run on a copy of the first
                MyDb("nmtest_myddl3", "name");
                using (BaseDataProvider p = Utilities.CreateDataProvider(MyCs("nmtest_myddl3")))
                    p.ExecuteNonQuery(script, CommandType.Text);
            }
            // Reduces a database to one string with three parts. The first is column names and
            // types ordered by table and position. The second is index column names ordered by
            // table, index and position. The third is the view text with the database's own name
            // removed, so databases with different names can still match.
            Func<string, string> shape = db =>
            {
                using (BaseDataProvider p = Utilities.CreateDataProvider(MyCs(db)))
                    return (string)p.ExecuteScalar("select concat((select group_concat(column_name, column_type order by table_name, ordinal_position) from information_schema.columns where table_schema = database()), " +
                        "(select group_concat(index_name, column_name order by table_name, index_name, seq_in_index) from information_schema.statistics where table_schema = database()), " +
                        "(select replace(view_definition, database(), '') from information_schema.views where table_schema = database()))", CommandType.Text);
            };
            // Equal strings mean the script reproduced the second database's columns, indexes and
            // view text.
            Assert.Equal(shape("nmtest_myddl2"), shape("nmtest_myddl3"));
        }
    }
}
