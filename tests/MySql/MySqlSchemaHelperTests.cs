/*
 * Tests MySqlSchemaHelper against a live MariaDB server, built through the same factory the
 * program uses. The tests cover browsing tables, keys, indexes, views and functions, DDL that
 * recreates the objects, listing and killing sessions, CSV import, and ALTER TABLE scripts. Each
 * test builds its own database with Run and makes a helper over a connection string whose Database
 * token names that database. Drop removes the database in finally. The static constructor
 * registers the helper type before any test asks the factory for one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.MySql;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.MySql
{
    /// <summary>
    /// MySqlSchemaHelper as the program makes it (Utilities.CreateSchemaHelper on a connection string),
    /// against MariaDB. Each test works in its own database, made and dropped here.
    /// </summary>
    public class MySqlSchemaHelperTests
    {
        /// <summary>
        /// This runs once, before the class is first used, so the registration is in place for
        /// every test.
        /// </summary>
        static MySqlSchemaHelperTests()
        {
            // Settings are loaded before the registration, and so before any test reads
            // TestSettings.MySqlCs.
            TestSettings.Init();
            // With this registration, CreateSchemaHelper on a connection string read as
            // MySqlNative yields a MySqlSchemaHelper; the first test asserts that type.
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.MySqlNative, typeof(MySqlSchemaHelper));
        }

        // TestSettings.MySqlCs has the "Address" key that DatabaseUtils.GetDataProviderType reads as MySqlNative.
        static string HelperCS(string db)
        {
            // Only the Database token is swapped, so the server, the credentials and the Address
            // key stay as in TestSettings.MySqlCs; db = nm_my_ddl gives the same string pointing
            // at nm_my_ddl.
            return DatabaseUtils.ReplaceConnectionStringToken(TestSettings.MySqlCs, "Database", db);
        }

        /// <summary>
        /// Rebuilds db from scratch: drop it if present, create it, switch to it, then run the
        /// given statements in order. All of them run on one provider, so the USE applies to the
        /// later statements. db is pasted into the SQL as it is, so it must be a plain identifier
        /// such as nm_my_browse.
        /// </summary>
        static void Run(string db, params string[] sqls)
        {
            // The provider uses TestSettings.MySqlCs unchanged, not HelperCS(db), so connecting
            // does not depend on db existing yet.
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.MySqlCs, Utilities.Log))
                foreach (string sql in new[] { "DROP DATABASE IF EXISTS " + db, "CREATE DATABASE " + db, "USE " + db }.Concat(sqls))
                    p.ExecuteNonQuery(sql, CommandType.Text);
        }

        static void Drop(string db)
        {
            // IF EXISTS keeps this harmless when Run failed before the database was created, since
            // every test calls Drop from finally.
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.MySqlCs, Utilities.Log))
                p.ExecuteNonQuery("DROP DATABASE IF EXISTS " + db, CommandType.Text);
        }

        static DBObjectInfo Find(ISchemaHelper helper, string cs, DatabaseInfo db, NodeKind folder, NodeKind kind, string name)
        {
            // The object is found through the object cache shared per connection string, not
            // through the helper directly. Single fails the test if the name is missing or appears
            // twice under that folder and kind.
            return ObjectCacheManager.GetObjectCache(cs).GetDBObjects(db.ID, folder, kind, cs, false, helper.ServerVersion).Single(o => o.Name == name);
        }

        [Fact]
        public void MySqlHelper_BrowsesTablesKeysIndexViewAndFunction()
        {
            const string dbName = "nm_my_browse";
            // Two tables linked by a cascading foreign key, a unique key, a secondary index, a
            // view joining the tables and a deterministic function give one of each object kind
            // the helper browses.
            Run(dbName,
                "CREATE TABLE customers (id INT PRIMARY KEY, email VARCHAR(100) NOT NULL, CONSTRAINT uq_email UNIQUE (email))",
                "CREATE TABLE orders (id INT PRIMARY KEY, customer_id INT NOT NULL, amount DECIMAL(10,2), INDEX ix_amount (amount), " +
                    "CONSTRAINT fk_cust FOREIGN KEY (customer_id) REFERENCES customers(id) ON DELETE CASCADE)",
                "CREATE VIEW v_orders AS SELECT o.id, c.email FROM orders o JOIN customers c ON c.id = o.customer_id",
                "CREATE FUNCTION f_twice(x INT) RETURNS INT DETERMINISTIC RETURN x * 2");
            string cs = HelperCS(dbName);
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    // CreateSchemaHelper picks the type from the connection string, so this checks
                    // that the static constructor's registration took effect.
                    Assert.IsType<MySqlSchemaHelper>(helper);
                    Assert.Contains("MariaDB", helper.ServerVersion.FullInfo);
                    var sizes = new Dictionary<long, decimal>();
                    // The list is filtered to dbName, and sizes is filled per database ID for the
                    // size check below.
                    DatabaseInfo db = helper.GetDatabases(dbName, true, ref sizes).Single();
                    // Only the two tables count here; the view is not counted as a Table.
                    Assert.Equal(2, db.EntityCounts[NodeKind.Table, 0]);
                    Assert.True(sizes[db.ID] > 0);

                    VersionInfo ver = helper.ServerVersion;
                    DBObjectInfo orders = Find(helper, cs, db, NodeKind.Tables, NodeKind.Table, "orders");
                    DBObjectInfo customers = Find(helper, cs, db, NodeKind.Tables, NodeKind.Table, "customers");
                    DBObjectInfo view = Find(helper, cs, db, NodeKind.Views, NodeKind.View, "v_orders");

                    long id = orders.ID;
                    // Columns come back in declaration order, matching the CREATE TABLE statement.
                    Assert.Equal(new[] { "id", "customer_id", "amount" }, helper.GetColumnsSingleTable(ref id, string.Empty, "orders", ver, NodeKind.Table).Select(c => c.Name));
                    Assert.Equal("id", helper.GetPrimaryKeyColumnsSingleTable(orders.ID, db.ID, "orders", ver).Single().ColumnName);
                    // The unique key uq_email holds exactly one column, email.
                    Assert.Equal("email", helper.GetUniqueKeyColumnsSingleTable(customers.ID, db.ID, ver).Single().Columns.Single().ColumnName);
                    // Single means that for orders only ix_amount is listed, without the primary
                    // key or any index behind the foreign key.
                    Assert.Equal("ix_amount", helper.GetIndexesSingleTable(orders.ID, db.ID, ver).Single().Name);
                    FKInfo fk = helper.GetForeignKeysSingleTable(orders.ID, db.ID, ver).Single();
                    Assert.Equal("customers", fk.PkTable);
                    // OnDelete carries the rule as text, here CASCADE.
                    Assert.Equal("CASCADE", fk.OnDelete);

                    bool big;
                    // The stored view text quotes table names with backticks.
                    Assert.Contains("`orders`", helper.GetViewDefinition(view.ID, db.ID, out big).Definition);

                    var none = new List<ProcedureInfo>();
                    // Single holds because the test database has exactly one function.
                    ProcedureInfo f = helper.GetScalarFunctions(true, ref none).Single();
                    Assert.Equal("f_twice", f.Name);
                    Assert.Contains("x * 2", f.Body);
                    // mysql.proc keeps the return type as bytes
                    Assert.Contains("CREATE FUNCTION f_twice(x INT)\r\nRETURNS int", helper.GetScalarFunctionDDL(f, true, false, false, true, false));
                }
            }
            finally
            {
                // The database is dropped even when an assertion above failed.
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_TwoForeignKeysToOneTableKeepTheirOwnColumns()
        {
            const string dbName = "nm_my_twofk";
            // Both keys reference users(id) and differ only in name and column. Each key must
            // report only its own column: fk_created with created_by, not created_by,updated_by.
            Run(dbName,
                "CREATE TABLE users (id INT PRIMARY KEY)",
                "CREATE TABLE docs (id INT PRIMARY KEY, created_by INT, updated_by INT, " +
                    "CONSTRAINT fk_created FOREIGN KEY (created_by) REFERENCES users(id), " +
                    "CONSTRAINT fk_updated FOREIGN KEY (updated_by) REFERENCES users(id))");
            string cs = HelperCS(dbName);
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    var sizes = new Dictionary<long, decimal>();
                    DatabaseInfo db = helper.GetDatabases(dbName, true, ref sizes).Single();
                    DBObjectInfo docs = Find(helper, cs, db, NodeKind.Tables, NodeKind.Table, "docs");
                    // Sorting by name keeps the expected list independent of the order in which
                    // the helper returns keys.
                    var fks = helper.GetForeignKeysSingleTable(docs.ID, db.ID, helper.ServerVersion).OrderBy(k => k.FkName);
                    // FkFields is joined per key, so a key that picked up both columns would read
                    // fk_created:created_by,updated_by and fail.
                    Assert.Equal(new[] { "fk_created:created_by", "fk_updated:updated_by" },
                        fks.Select(k => k.FkName + ":" + string.Join(",", k.FkFields)));
                }
            }
            finally
            {
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_TableAndViewDDLRecreateTheObjects()
        {
            const string dbName = "nm_my_ddl";
            // t1 covers auto increment, a column default, a unique key, a two-column index and a
            // foreign key to t0; the view filters t1's rows.
            Run(dbName,
                "CREATE TABLE t0 (id INT NOT NULL AUTO_INCREMENT PRIMARY KEY)",
                "CREATE TABLE t1 (id INT NOT NULL AUTO_INCREMENT, t0_id INT, name VARCHAR(40) NOT NULL DEFAULT 'x', PRIMARY KEY (id), CONSTRAINT uq_name UNIQUE (name), " +
                    "INDEX ix_t0 (t0_id, name), CONSTRAINT fk_t0 FOREIGN KEY (t0_id) REFERENCES t0 (id))",
                "CREATE VIEW v1 AS SELECT id, name FROM t1 WHERE id > 1");
            string cs = HelperCS(dbName);
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    VersionInfo ver = helper.ServerVersion;
                    DatabaseInfo db = helper.GetDatabases(dbName).Single();
                    DBObjectInfo v1 = Find(helper, cs, db, NodeKind.Views, NodeKind.View, "v1");
                    // each table's script as the analyzer asks for it, with its keys and indexes
                    string tableDDL = string.Concat(new[] { "t0", "t1" }.Select(name =>
                    {
                        // Names are taken in the order t0, t1, so the joined script creates t0
                        // before t1's foreign key refers to it.
                        DBObjectInfo t = Find(helper, cs, db, NodeKind.Tables, NodeKind.Table, name);
                        long id = t.ID;
                        // The columns, keys and indexes passed to GetTableDDL come from the same
                        // browse calls the first test checks.
                        return helper.GetTableDDL(t, helper.GetColumnsSingleTable(ref id, string.Empty, name, ver, NodeKind.Table),
                            helper.GetPrimaryKeyColumnsSingleTable(t.ID, db.ID, name, ver), helper.GetForeignKeysSingleTable(t.ID, db.ID, ver),
                            helper.GetUniqueKeyColumnsSingleTable(t.ID, db.ID, ver), helper.GetIndexesSingleTable(t.ID, db.ID, ver), null, null, true, false, false, true, false);
                    }));
                    bool big;
                    string viewDDL = helper.GetViewDDL(v1, helper.GetViewDefinition(v1.ID, db.ID, out big), null, null, true, false, false, true, false);
                    // The script must open with t0's CREATE, which confirms the order above.
                    Assert.StartsWith("CREATE TABLE t0", tableDDL);
                    // CREATE OR REPLACE lets the view script run whether or not v1 exists.
                    Assert.StartsWith("CREATE OR REPLACE VIEW v1 AS", viewDDL);

                    // on an empty database
                    helper.DataProvider.ExecuteNonQuery("DROP VIEW v1; DROP TABLE t1; DROP TABLE t0;", CommandType.Text);
                    // The generated scripts run as one batch, so each statement in them must end
                    // with its own terminator.
                    helper.DataProvider.ExecuteNonQuery(tableDDL + viewDDL, CommandType.Text);
                    // The first t1 insert takes the default name 'x' and the second gives 'y',
                    // which keeps the unique key satisfied. Auto increment gives them ids 1 and 2,
                    // and only id 2 passes the view's id > 1, so the view returns y.
                    helper.DataProvider.ExecuteNonQuery("INSERT INTO t0 VALUES (); INSERT INTO t1 (t0_id) VALUES (1); INSERT INTO t1 (t0_id, name) VALUES (1, 'y');", CommandType.Text);
                    Assert.Equal("y", helper.DataProvider.ExecuteScalar("SELECT name FROM v1", CommandType.Text));
                    // group_concat sorted by type gives one string, so all three kinds of
                    // constraint on t1 must have been recreated.
                    var keys = helper.DataProvider.ExecuteScalar("SELECT group_concat(CONSTRAINT_TYPE ORDER BY CONSTRAINT_TYPE) FROM information_schema.TABLE_CONSTRAINTS " +
                        "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 't1'", CommandType.Text);
                    Assert.Equal("FOREIGN KEY,PRIMARY KEY,UNIQUE", keys);
                    // Ordering by SEQ_IN_INDEX checks that the recreated index kept its column
                    // order, t0_id then name.
                    Assert.Equal("t0_id,name", helper.DataProvider.ExecuteScalar("SELECT group_concat(COLUMN_NAME ORDER BY SEQ_IN_INDEX) FROM information_schema.STATISTICS " +
                        "WHERE TABLE_SCHEMA = DATABASE() AND INDEX_NAME = 'ix_t0'", CommandType.Text));
                }
            }
            finally
            {
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_ListsSessionsAndKillsOne()
        {
            const string dbName = "nm_my_sess";
            // No statements are passed, so the test starts from an empty database.
            Run(dbName);
            string cs = HelperCS(dbName);
            try
            {
                // other opens a second connection to the test database and stays idle, so the
                // session list reports it as sleeping.
                using (BaseDataProvider other = Utilities.CreateDataProvider(cs, Utilities.Log))
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    // ServerThread is the server's ID for that connection, the same value the
                    // session list gives in idCol.
                    var victim = (MySqlConnection)other.Connection;
                    string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
                    // The list is filtered to dbName and the Sleep status. The out parameters name
                    // the result's columns, and only idCol is read here.
                    DataTable sessions = helper.GetSessions(dbName, string.Empty, string.Empty, "Sleep", out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol).Tables[0];
                    long mine = helper.GetSessionID(helper.DataProvider);
                    long[] ids = sessions.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[idCol])).ToArray();
                    Assert.Contains((long)victim.ServerThread, ids);
                    Assert.DoesNotContain(mine, ids);   // the helper's own session is running the query, not sleeping

                    // The idle connection is killed by its server thread ID.
                    helper.KillSession(victim.ServerThread, false);
                    // This time no status is given, so the victim's absence shows the session is
                    // gone and not just no longer sleeping.
                    sessions = helper.GetSessions(dbName, string.Empty, string.Empty, string.Empty, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol).Tables[0];
                    Assert.DoesNotContain((long)victim.ServerThread, sessions.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r[idCol])));
                    // The client side sees the kill as well: a command on the killed connection
                    // throws.
                    Assert.ThrowsAny<Exception>(() => new MySqlCommand("SELECT 1", victim).ExecuteScalar());
                }
            }
            finally
            {
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_ImportsCsvStreamIntoNewTable()
        {
            const string dbName = "nm_my_imp";
            Run(dbName);
            string cs = HelperCS(dbName);
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    // These are the target columns of the new table; the third argument marks a
                    // column NOT NULL, as the alter test's output shows.
                    var columns = new List<ColumnInfo> {
                        new ColumnInfo("id", "INT", true, string.Empty, string.Empty, -1, 1, -1, false, -1, -1),
                        new ColumnInfo("name", "VARCHAR(20)", false, string.Empty, string.Empty, -1, -1, -1, false, -1, -1),
                        new ColumnInfo("price", "DECIMAL(10,2)", false, string.Empty, string.Empty, -1, -1, -1, false, -1, -1) };
                    // One primary key, on id, which is checked through information_schema after
                    // the import.
                    var pk = new List<PKColumnInfo> { new PKColumnInfo(0, 1, "pk_items", "id", string.Empty, string.Empty, 0, false, false) };
                    // schema gives the CSV reader the type each field is parsed to.
                    var schema = new DataTable();
                    schema.Columns.Add("id", typeof(long));
                    schema.Columns.Add("name", typeof(string));
                    schema.Columns.Add("price", typeof(decimal));
                    // The second row puts an apostrophe in the text and leaves price empty; the
                    // expected 2|…| row shows it stored with no price.
                    var csv = new MemoryStream(Encoding.UTF8.GetBytes("1,apple,1.50\r\n2,O'Brien's pear,\r\n3,plum,2.25\r\n"));
                    var rows = new CSVEnumerable(null, schema, 1, 1, int.MaxValue, ',', csv, -1, string.Empty);

                    // The rows reach ImportStream only through the callback, which wraps the CSV
                    // enumeration in an ImportDataReader for MySqlNative.
                    helper.ImportStream("items", new DBObjectInfo(0, string.Empty, dbName, "items", string.Empty), true, false, false, columns, null, pk, null, null, null, null, null, ',', string.Empty,
                        (sender, e) => e.SourceReader = new ImportDataReader(rows.GetEnumerator(), columns, DatabaseUtils.DataProviderType.MySqlNative),
                        Path.GetTempPath(), null);

                    var ds = new DataSet();
                    helper.DataProvider.FillDataset("SELECT id, name, price FROM items ORDER BY id", CommandType.Text, ds, -1);
                    DataRow[] got = ds.Tables[0].Rows.Cast<DataRow>().ToArray();
                    // The invariant culture keeps 1.50 from printing with a comma as the decimal
                    // separator on other locales.
                    Assert.Equal(new[] { "1|apple|1.50", "2|O'Brien's pear|", "3|plum|2.25" },
                        got.Select(r => string.Join("|", r.ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));
                    // The scalar takes the first row; with only a primary key defined, that row is
                    // PRIMARY KEY.
                    Assert.Equal("PRIMARY KEY", helper.DataProvider.ExecuteScalar("SELECT CONSTRAINT_TYPE FROM information_schema.TABLE_CONSTRAINTS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 'items'", CommandType.Text));
                }
            }
            finally
            {
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_ImportKeepsBackslashesInText()
        {
            const string dbName = "nm_my_imp_bs";
            Run(dbName);
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(HelperCS(dbName)))
                {
                    var columns = new List<ColumnInfo> {
                        new ColumnInfo("id", "INT", true, string.Empty, string.Empty, -1, 1, -1, false, -1, -1),
                        new ColumnInfo("path", "VARCHAR(40)", false, string.Empty, string.Empty, -1, -1, -1, false, -1, -1) };
                    var schema = new DataTable();
                    schema.Columns.Add("id", typeof(long));
                    schema.Columns.Add("path", typeof(string));
                    // The C# literal holds C:\new\table\ with a trailing backslash. In MySQL
                    // string literals a backslash starts an escape, so \n and \t would become a
                    // newline and a tab if passed through as they are.
                    var csv = new MemoryStream(Encoding.UTF8.GetBytes("1,C:\\new\\table\\\r\n"));
                    var rows = new CSVEnumerable(null, schema, 1, 1, int.MaxValue, ',', csv, -1, string.Empty);

                    helper.ImportStream("paths", new DBObjectInfo(0, string.Empty, dbName, "paths", string.Empty), true, false, false, columns, null, null, null, null, null, null, null, ',', string.Empty,
                        (sender, e) => e.SourceReader = new ImportDataReader(rows.GetEnumerator(), columns, DatabaseUtils.DataProviderType.MySqlNative),
                        Path.GetTempPath(), null);

                    // The value must come back exactly as written, trailing backslash included.
                    Assert.Equal("C:\\new\\table\\", helper.DataProvider.ExecuteScalar("SELECT path FROM paths WHERE id = 1", CommandType.Text));
                }
            }
            finally
            {
                Drop(dbName);
            }
        }

        [Fact]
        public void MySqlHelper_AlterScriptDropsAddsAndModifiesColumnsByName()
        {
            const string dbName = "nm_my_alter";
            // The table starts with id, name and old; the script below must turn it into id, name,
            // added.
            Run(dbName, "CREATE TABLE t (id INT NOT NULL, name VARCHAR(20), old INT)");
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(HelperCS(dbName)))
                {
                    // col(name, type, notNull) fills every other argument with the same defaults.
                    Func<string, string, bool, ColumnInfo> col = (n, t, nn) => new ColumnInfo(n, t, nn, string.Empty, string.Empty, -1, -1, -1, false, -1, -1);
                    var sb = new StringBuilder();
                    // The first object and column list describe the wanted table and the second
                    // the existing one. id is unchanged, name widens to 50 and becomes NOT NULL,
                    // old goes and added is new.
                    helper.GetAlterTableScript(sb, new DBObjectInfo(1, string.Empty, string.Empty, "t", string.Empty),
                        new List<ColumnInfo> { col("id", "INT", true), col("name", "VARCHAR(50)", true), col("added", "DATE", false) },
                        new DBObjectInfo(2, string.Empty, string.Empty, "t", string.Empty),
                        new List<ColumnInfo> { col("id", "INT", true), col("name", "VARCHAR(20)", false), col("old", "INT", false) }, false, false, false, true, false);
                    // Only changed columns appear, dropped ones first, then modified ones, then
                    // added ones; id is equal in both lists and is left out.
                    Assert.Equal("ALTER TABLE t\r\n\tDROP COLUMN old,\r\n\tMODIFY COLUMN name VARCHAR(50) NOT NULL,\r\n\tADD COLUMN added DATE;", sb.ToString().Trim());
                    // Running the script shows the server accepts it, not only that its text
                    // matches.
                    helper.DataProvider.ExecuteNonQuery(sb.ToString(), CommandType.Text);
                    // The final order is id, name, added, because ADD COLUMN without a position
                    // appends at the end.
                    Assert.Equal("id,name,added", helper.DataProvider.ExecuteScalar("SELECT group_concat(COLUMN_NAME ORDER BY ORDINAL_POSITION) FROM information_schema.COLUMNS " +
                        "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = 't'", CommandType.Text));
                }
            }
            finally
            {
                Drop(dbName);
            }
        }
    }
}
