/*
 * Drives the program's Windows Forms for scripting a database, editing DDL, comparing schemas and
 * killing sessions against PostgreSQL databases the class creates. Results are checked by running
 * the scripts and reading the catalog. The static constructor installs a Config, registers
 * engines, sets a display and recreates nmtest_ddl, which several tests then change. Pump and Ui
 * keep the message loop running and answer message boxes, ScriptDB yields the .sql and .nhs files
 * most tests start from, and Schema turns a database into comparable text.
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
using Npgsql;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.DDL
{
    /// <summary>Script DB, the DDL editor, schema compare and sessions on a database of their own (PostgreSQL), under Xvfb.</summary>
    public partial class DDLTests
    {
        /// <summary>
        /// Pooling is off so closing a connection ends its server session. An idle pooled session
        /// would stop PostgreSQL from dropping the database when tests recreate it.
        /// </summary>
        static readonly string Cs = new NpgsqlConnectionStringBuilder(TestSettings.PgCs) { Database = "nmtest_ddl", Pooling = false }.ToString();
        static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmddl" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Runs once before the first test. The config must be in place before any form reads it,
        /// and the database must exist before any test connects.
        /// </summary>
        static DDLTests()
        {
            TestSettings.Init();
            // these windows read the program's own config (Config.Cfg), a BaseConfig the tests may have made already
            if (!(BaseConfig.Cfg is Config))
                typeof(BaseConfig).GetField("cfg", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, Activator.CreateInstance(typeof(Config), true));
            Engines.Register();
            // Windows Forms needs an X display under Xvfb, and :99 is used only when DISPLAY is
            // not already set.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            // The drop and create run through PgCs rather than Cs, because PostgreSQL cannot drop
            // the database a session is connected to.
            Sql(TestSettings.PgCs, "drop database if exists nmtest_ddl", "create database nmtest_ddl");
            Sql(Cs, "create table dept (id serial primary key, name varchar(30))",
                "create table emp (id int primary key, dept_id int references dept(id), name varchar(40) not null)",
                "create view v_emp as select e.name, d.name as dept from emp e join dept d on d.id = e.dept_id",
                "create sequence s_emp");
        }

        /// <summary>
        /// Runs the statements in order on one connection, and the first failure throws and skips
        /// the rest. Whole generated scripts are passed in as a single statement.
        /// </summary>
        static void Sql(string cs, params string[] statements)
        {
            using (var cn = new NpgsqlConnection(cs))
            {
                cn.Open();
                foreach (string s in statements) new NpgsqlCommand(s, cn).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Calls any instance method, private ones included, choosing the overload by the
        /// arguments' runtime types. No argument can be null, since its GetType would throw.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        /// <summary>
        /// The text of every message box answered so far, kept across tests and shown in the
        /// timeout message.
        /// </summary>
        static readonly List<string> Boxes = new List<string>();

        /// <summary>Runs the message loop until done, answering Yes to every message box.</summary>
        static void Pump(Func<bool> done)
        {
            // Every 100 ms, each form whose type name contains MessageBox has its text recorded
            // and its DialogResult set to Yes, which closes a modal box.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                {
                    Boxes.Add(string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.DialogResult = DialogResult.Yes;
                }
            };
            timer.Start();
            DateTime end = DateTime.Now.AddSeconds(60);
            // DoEvents on this thread keeps the forms working and lets both timers tick. The loop
            // ends when done is true or after 60 seconds.
            while (!done() && DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            timer.Dispose();
            Assert.True(done(), "timed out; " + string.Join(" | ", Boxes));
        }

        /// <summary>Runs an action from the message loop (so that its message boxes get answered) and waits for it.</summary>
        static void Ui(Action action)
        {
            bool done = false;
            Exception error = null;
            // The action runs from a tick so it starts inside the loop Pump is running. A modal
            // box it opens still gets Pump's ticks and is answered. The timer stops first so the
            // action runs once.
            var timer = new Timer { Interval = 10 };
            timer.Tick += delegate { timer.Stop(); try { action(); } catch (Exception e) { error = e; } done = true; };
            timer.Start();
            Pump(() => done);
            // A failure caught in the tick is thrown here, keeping the original as the inner
            // exception.
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>
        /// Set by each ScriptDB call to the DDL editors that appeared, so a test can count them
        /// after they are disposed.
        /// </summary>
        static List<frmEditDDL> EditorsOpened;

        /// <summary>
        /// Writes a script file of the given type for a database, Cs by default, and returns its
        /// path. It reads the database entry and case rules through a schema helper and caches
        /// tables and views. Then it shows frmScriptDB, invokes DoExecute, and pumps until the
        /// execThread field is null.
        /// </summary>
        static string ScriptDB(SqlUtils.SqlOuputFileType type, string file, string conn = null)
        {
            DatabaseInfo db;
            bool lc, cs;
            conn = conn ?? Cs;
            using (ISchemaHelper h = Utilities.CreateSchemaHelper(conn))
            {
                db = h.GetDatabases(DatabaseUtils.GetConnectionStringToken(conn, "Database"))[0];
                // as the object browser does when the database is opened (MySQL finds objects by name there)
                foreach (NodeKind k in new[] { NodeKind.Tables, NodeKind.Views })
                    ObjectCacheManager.GetObjectCache(conn).GetDBObjects(db.ID, k, NodeTag.GetSingularKind(k), conn);
                lc = h.IsLowerCaseServer();
                cs = h.IsCaseSensitiveServer();
            }
            using (var frm = new frmScriptDB(conn, db, 60, true, false, lc, cs, null))
            {
                frm.Show();
                FieldInfo thread = typeof(frmScriptDB).GetField("execThread", BindingFlags.Instance | BindingFlags.NonPublic);
                typeof(frmScriptDB).GetMethod("DoExecute", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { type, file, null });
                // Polled while Pump runs the loop, so message boxes raised during the scripting
                // are answered.
                Pump(() => thread.GetValue(frm) == null);
            }
            // an .nhs is offered for editing: the answer Yes opened it in a DDL editor
            EditorsOpened = Application.OpenForms.OfType<frmEditDDL>().ToList();
            // Disposed so editors from one call don't stay open into the next.
            EditorsOpened.ForEach(f => f.Dispose());
            return file;
        }

        [Fact]
        public void ScriptDBWritesSqlAndAnNhsFileThatOpensInTheDDLEditor()
        {
            string sql = File.ReadAllText(ScriptDB(SqlUtils.SqlOuputFileType.SQL, Path.Combine(Dir, "db.sql")));
            Assert.Contains("CREATE TABLE", sql, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("emp", sql);
            Assert.Contains("v_emp", sql);
            // the script makes the schema again in an empty database
            Sql(TestSettings.PgCs, "drop database if exists nmtest_ddl_copy", "create database nmtest_ddl_copy");
            Sql(new NpgsqlConnectionStringBuilder(Cs) { Database = "nmtest_ddl_copy" }.ToString(), sql);

            ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "db.nhs"));
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
            ds.ReadXml(Path.Combine(Dir, "db.nhs"));
            Assert.Subset(new HashSet<string>(ds._Tables.Select(t => t.Name)), new HashSet<string> { "dept", "emp" });
            Assert.Contains(ds.Views, v => v.Name == "v_emp");
            // emp has three columns: id, dept_id and name.
            Assert.Equal(3, ds.TableColumns.Count(c => c.TablesRow.Name == "emp"));
            // EditorsOpened holds only the editors from the last call, the XML run, and exactly
            // one is expected.
            Assert.Single(EditorsOpened);
        }

        [Fact]
        public void DDLEditorAddsAColumnAndGeneratesItsDDL()
        {
            string nhs = ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "edit.nhs"));
            using (var frm = new frmEditDDL(nhs))
            {
                frm.Show();
                var tree = (TreeView)typeof(frmEditDDL).GetField("trvObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                // Flattens the tree depth-first, each node followed by its descendants. The lambda
                // is declared as null first so it can call itself.
                all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                tree.SelectedNode = all(tree.Nodes).First(n => n.Tag is DBSchemaDataSet.TablesRow && ((DBSchemaDataSet.TablesRow)n.Tag).Name == "emp");
                var cols = (ColumnsDataSet)Call(frm, "GenerateColumnsDataset");
                // The varchar type under either name it may have in the type list.
                var type = cols.DataTypes.First(t => t.Name.StartsWith("varchar", StringComparison.OrdinalIgnoreCase) || t.Name.StartsWith("character varying", StringComparison.OrdinalIgnoreCase));
                var row = cols.Columns.NewColumnsRow();
                // Sequence 4 places email after emp's three columns, and Precision carries the
                // length 80.
                row.Sequence = 4; row.Name = "email"; row.DataTypeID = type.DataTypeID; row.Precision = 80; row.IsNullable = true; row.IsPK = false;
                cols.Columns.AddColumnsRow(row);
                Call(frm, "ApplyColumnsChanges", cols);

                var warnings = new List<string>();
                // UpdateDataEntities' result goes into GenerateSQL, which fills warnings. The
                // regex expects a CREATE TABLE naming emp and then email before any semicolon.
                string ddl = (string)Call(frm, "GenerateSQL", Call(frm, "UpdateDataEntities"), warnings);
                Assert.Matches(@"(?is)CREATE TABLE[^;]*emp[^;]*email", ddl);
            }
        }

        [Fact]
        public void CompareGivesTheAlterScriptFromOneSchemaToTheOther()
        {
            Sql(Cs, "drop table if exists cmp_t", "create table cmp_t (id int primary key, a varchar(10))");
            // No connections are given, so both sides are loaded from .nhs files below.
            using (var frm = new frmCompareSchema(string.Empty, string.Empty, null, null, string.Empty, string.Empty, null, null))
            {
                frm.Show();
                Application.DoEvents();
                string before = ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "before.nhs"));
                // before is scripted, then b is added and after is scripted, so the files differ
                // only by b in cmp_t.
                Sql(Cs, "alter table cmp_t add column b int");
                // As used here, true loads the left side and false the right. Each call goes
                // through Ui so any message box gets answered.
                Ui(() => Call(frm, "LoadFromFile", true, before));
                string after = ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "after.nhs"));
                Ui(() => Call(frm, "LoadFromFile", false, after));
                Ui(() => Call(frm, "btnCompare_Click", frm, EventArgs.Empty));

                // right into left and back: the helper rebuilds the table with the other side's columns
                string toRight = (string)Call(frm, "GetAlterScript", false);
                // The regex expects a CREATE TABLE whose name starts with cmp_t and lists b
                // INTEGER, with a rename to cmp_t later on.
                Assert.Matches(@"(?is)CREATE TABLE[^;]*cmp_t\w*\s*\([^;]*\bb INTEGER[^;]*;.*RENAME TO cmp_t;", toRight);
                string toLeft = (string)Call(frm, "GetAlterScript", true);
                Assert.DoesNotMatch(@"\bb INTEGER", toLeft);
                // The right-to-left script runs on the live table, which has b, and should leave
                // only a and id, read back sorted by name.
                Sql(Cs, toLeft);
                using (var cn = new NpgsqlConnection(Cs))
                {
                    cn.Open();
                    Assert.Equal("a,id", (string)new NpgsqlCommand("select string_agg(column_name, ',' order by column_name) from information_schema.columns where table_name = 'cmp_t'", cn).ExecuteScalar());
                }
            }
        }

        [Fact]
        public void SessionsListsTheServersSessionsAndKillsOne()
        {
            using (var victim = new NpgsqlConnection(Cs))
            {
                victim.Open();
                int pid = (int)new NpgsqlCommand("select pg_backend_pid()", victim).ExecuteScalar();
                using (var frm = new frmSessions(Cs, true))
                {
                    frm.Show();
                    var grid = (DataGridView)typeof(frmSessions).GetField("gvMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                    string idColumn = (string)typeof(frmSessions).GetField("sessionIDColumnName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                    // The id column's name comes from the form's own field, and the one row whose
                    // value equals the pid is selected.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(((DataRowView)r.DataBoundItem)[idColumn]) == pid.ToString());
                    grid.ClearSelection();
                    row.Selected = true;
                    // The drop is confirmed with Yes by Pump's timer.
                    Ui(() => Call(frm, "btnDrop_Click", frm, EventArgs.Empty));
                }
                // The victim's session was ended on the server, so its next command fails.
                Assert.ThrowsAny<Exception>(() => new NpgsqlCommand("select 1", victim).ExecuteScalar());
            }
        }
            /// <summary>
            /// A schema with foreign keys, unique and check constraints, an index, a view and a
            /// function, followed by three inserts.
            /// </summary>
            static readonly string[] SchemaA = {
            "create table dept (id int primary key, name varchar(30) not null unique)",
            "create table emp (id int primary key, dept_id int references dept(id), name varchar(40) not null, salary numeric(10,2) check (salary > 0))",
            "create table assignment (id int primary key, emp_id int references emp(id), hours int check (hours between 0 and 60))",
            "create index ix_emp_name on emp(name)",
            "create view v_emp as select e.name, d.name as dept from emp e join dept d on d.id = e.dept_id",
            "create function emp_count(d int) returns bigint language sql as $$\nselect count(*) from emp where dept_id = d;\n$$",
            "insert into dept values (1, 'Sales')", "insert into emp values (1, 1, 'Ann', 100)", "insert into assignment values (1, 1, 20)" };

        /// <summary>
        /// Recreates the named database from scratch, runs the statements in it and returns a
        /// connection string with pooling off.
        /// </summary>
        static string Db(string name, params string[] statements)
        {
            Sql(TestSettings.PgCs, "drop database if exists " + name, "create database " + name);
            string cs = new NpgsqlConnectionStringBuilder(TestSettings.PgCs) { Database = name, Pooling = false }.ToString();
            Sql(cs, statements);
            return cs;
        }

        /// <summary>The public schema as pg_dump -s tells it: columns, keys and checks, indexes, views, functions.</summary>
        static string Schema(string cs)
        {
            // Each line is one column with its type and not null, one constraint, one index, one
            // view or one function body in the public schema. The lines are sorted and joined, so
            // two databases compare by string equality.
            using (var cn = new NpgsqlConnection(cs))
            {
                cn.Open();
                return (string)new NpgsqlCommand(@"select string_agg(x, E'\n' order by x) from (
  select c.relname || '.' || a.attname || ' ' || format_type(a.atttypid, a.atttypmod) || case when a.attnotnull then ' not null' else '' end as x
    from pg_attribute a join pg_class c on c.oid = a.attrelid
   where c.relnamespace = 'public'::regnamespace and c.relkind in ('r', 'v') and a.attnum > 0 and not a.attisdropped
  union all select conrelid::regclass || ' ' || conname || ' ' || pg_get_constraintdef(oid) from pg_constraint where connamespace = 'public'::regnamespace
  union all select indexdef from pg_indexes where schemaname = 'public'
  union all select viewname || ' ' || definition from pg_views where schemaname = 'public'
  union all select proname || '(' || pg_get_function_arguments(oid) || ') ' || prosrc from pg_proc where pronamespace = 'public'::regnamespace) s", cn).ExecuteScalar();
            }
        }

        [Fact]
        public void ScriptDBScriptsTheFunctionsAndItsSqlMakesTheSameSchema()
        {
            // The function must exist in nmtest_ddl for ScriptDB to script one.
            Sql(Cs, "create or replace function emp_count(d int) returns bigint language sql as $$\nselect count(*) from emp where dept_id = d;\n$$");
            // The global setting is changed for this run and restored in finally, so other tests
            // see their original value.
            bool checkAll = Config.Cfg.SDCheckAllUDFs;
            Config.Cfg.SDCheckAllUDFs = true; // the Functions group checked
            string sql;
            try { sql = File.ReadAllText(ScriptDB(SqlUtils.SqlOuputFileType.SQL, Path.Combine(Dir, "fn.sql"))); }
            finally { Config.Cfg.SDCheckAllUDFs = checkAll; }
            // The script, run in an empty database, must give the same catalog text as the source.
            Assert.Equal(Schema(Cs), Schema(Db("nmtest_ddl_empty", sql)));
        }

        [Fact]
        public void CompareOfTwoDatabasesGivesTheScriptThatTurnsTheFirstIntoTheSecond()
        {
            string a = Db("nmtest_ddl_a", SchemaA);
            // b takes the first six statements, the DDL without inserts, with email added to emp,
            // the index widened to two columns and the function body changed.
            string b = Db("nmtest_ddl_b", SchemaA.Take(6).Select(q => q.Replace("check (salary > 0))", "check (salary > 0), email varchar(80) unique)")
                .Replace("emp(name)", "emp(name, dept_id)").Replace("count(*)", "count(*) + 0")).ToArray());
            string script;
            using (var frm = new frmCompareSchema(a, string.Empty, null, null, b, string.Empty, null, null))
            {
                Ui(() => frm.Show()); // loads both databases and compares them
                // Waits until the form's diff field is no longer null.
                Pump(() => typeof(frmCompareSchema).GetField("diff", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm) != null);
                // false gives the script that turns a into b, which the check on copy below relies
                // on.
                script = (string)Call(frm, "GetAlterScript", false);
            }
            string copy = Db("nmtest_ddl_copy", SchemaA);
            // the script first renames the database it runs in, which PostgreSQL refuses (README): run from the next statement on
            Assert.StartsWith("ALTER DATABASE nmtest_ddl_a RENAME TO nmtest_ddl_b;", script);
            // Runs everything after the first semicolon, which skips the rename and runs the rest
            // in copy.
            Sql(copy, script.Substring(script.IndexOf(';') + 1));
            Assert.Equal(Schema(b), Schema(copy));
        }

        [Fact]
        public void EditColumnsShowsAndTakesTypesByNameAndTheEditsAreSavedAndReopened()
        {
            // if not exists lets this run again on a database that already has the column.
            Sql(Cs, "alter table dept add column if not exists created timestamp without time zone");
            string nhs = ScriptDB(SqlUtils.SqlOuputFileType.XML, Path.Combine(Dir, "cols.nhs")), shown = null;
            using (var frm = new frmEditDDL(nhs))
            using (var timer = new Timer { Interval = 200 })
            {
                frm.Show();
                var tree = (TreeView)typeof(frmEditDDL).GetField("trvObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
                all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                tree.SelectedNode = all(tree.Nodes).First(n => n.Tag is DBSchemaDataSet.TablesRow && ((DBSchemaDataSet.TablesRow)n.Tag).Name == "dept");
                // Polls for the column dialog, which pmnuTableEdit_Click opens while Ui is
                // waiting. The timer stops at first sight so the edits are made once.
                timer.Tick += delegate
                {
                    var dlg = Application.OpenForms.OfType<frmEditColumns>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    var grid = (DataGridView)dlg.Controls.Find("grdMain", true)[0];
                    Func<string, DataGridViewRow> row = name => grid.Rows.Cast<DataGridViewRow>().First(r => name.Equals(r.Cells["colName"].Value));
                    shown = (string)row("created").Cells["colDataType"].FormattedValue;
                    // The type of column name is changed by typing into the cell's editing
                    // control, then committed with EndEdit.
                    grid.CurrentCell = row("name").Cells["colDataType"];
                    grid.BeginEdit(false);
                    grid.EditingControl.Text = "TEXT"; // picked from the drop-down
                    grid.EndEdit();
                    row("name").Cells["colName"].Value = "title";
                    int added = grid.NewRowIndex; // a column typed into the new row: name, type, length
                    // Each name=value pair, split at =, gives the column and the text for one cell
                    // of the new row.
                    foreach (var cell in new[] { "colName=email", "colDataType=CHARACTER VARYING", "colPrecision=80" })
                    {
                        grid.CurrentCell = grid.Rows[added].Cells[cell.Split('=')[0]];
                        grid.BeginEdit(false);
                        grid.EditingControl.Text = cell.Split('=')[1];
                    }
                    ((Button)dlg.AcceptButton).PerformClick();
                    if (dlg.Visible) dlg.Close();
                };
                timer.Start();
                Ui(() => Call(frm, "pmnuTableEdit_Click", frm, EventArgs.Empty));
                // Writes the edited schema back over the same .nhs, which is read again below.
                Call(frm, "DoSaveFile", nhs);
            }
            Assert.Equal("TIMESTAMP WITHOUT TIME ZONE", shown);
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
            ds.ReadXml(nhs);
            // Sorted by AttNumber, the columns read back in table order: id kept, name renamed to
            // title as TEXT, created unchanged, and email added with length 80.
            Assert.Equal("id INTEGER, title TEXT, created TIMESTAMP WITHOUT TIME ZONE, email CHARACTER VARYING(80)",
                string.Join(", ", ds.TableColumns.Where(c => c.TablesRow.Name == "dept").OrderBy(c => c.AttNumber).Select(c => c.Name + " " + c.Type)));
        }
    }
}
