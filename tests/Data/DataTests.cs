/*
 * Checks the schema layer against live databases and in-memory snapshots. Covered are the ODBC
 * object browser and metadata reader over PostgreSQL and MariaDB drivers, and reading a PostgreSQL
 * schema into a DBSchemaDataSet and round-tripping it through an .nhs XML file. Also covered are
 * comparing two snapshots through DiffContainer, the validation and renumbering of the
 * ctlEditColumns grid, and keeping window functions in a snapshot. The ODBC tests create their
 * objects through Run before the browser reads them, and register the database in the object cache
 * before listing its contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.Data
{
    public class DataTests
    {
        // PostgreSQL through unixODBC (Debian's odbc-postgresql). The generic browser takes a table's schema as
        // its database, as the Hive-style drivers it serves report them, so the table stands in a schema named
        // after the database.
        static readonly string OdbcCs = Environment.GetEnvironmentVariable("ODBC_TEST_CS")
            ?? "Driver={PostgreSQL Unicode};Server=127.0.0.1;Port=5432;Database=nmtest;Uid=nmtest;Pwd=nmtest;";

        /// <summary>
        /// Opens one connection and runs the statements in order, so each sees the effects of the
        /// ones before it; the first failure stops the rest.
        /// </summary>
        static void Run(string cs, params string[] sqls)
        {
            using (var cn = new OdbcConnection(cs))
            {
                cn.Open();
                foreach (var sql in sqls)
                    using (var cmd = new OdbcCommand(sql, cn)) cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void OdbcBrowserListsTables()
        {
            OdbcMetaData.OdbcMetaDataResource.Install(); // as the program's start does
            // The table is dropped and recreated so every run starts from the same definition.
            Run(OdbcCs, "CREATE SCHEMA IF NOT EXISTS nmtest", "DROP TABLE IF EXISTS nmtest.nm_dept",
                "CREATE TABLE nmtest.nm_dept (id INT NOT NULL PRIMARY KEY, title VARCHAR(40), budget DECIMAL(10,2))");
            using (var helper = new OleDbODBCSchemaHelper { CommandTimeout = 30, ConnectionString = OdbcCs })
            {
                var dbs = new Dictionary<long, decimal>();
                // Single requires the browser to report exactly one database, the one the
                // connection string names.
                DatabaseInfo db = helper.GetDatabases(null, false, ref dbs).Single();
                Assert.Equal("nmtest", db.Name);
                ObjectCacheManager.GetObjectCache(OdbcCs).AddDatabase(db, false); // as the object browser's cache holds it
                List<DBObjectInfo> tables = helper.GetTables(db.ID, null, null, false, null);
                Assert.Contains(tables, t => t.Name == "nm_dept" && t.Schema == "nmtest");
                // The table stands in schema nmtest, so nothing from the public schema may appear
                // in the listing.
                Assert.DoesNotContain(tables, t => t.Schema == "public");
            }
        }

        [Fact]
        public void OdbcBrowserGivesViewsIDsOfTheirOwn()
        {
            OdbcMetaData.OdbcMetaDataResource.Install();
            // The view is dropped before its table, since it depends on it.
            Run(OdbcCs, "CREATE SCHEMA IF NOT EXISTS nmtest", "DROP VIEW IF EXISTS nmtest.h4_dept_v", "DROP TABLE IF EXISTS nmtest.h4_dept",
                "CREATE TABLE nmtest.h4_dept (id INT)", "CREATE VIEW nmtest.h4_dept_v AS SELECT id FROM nmtest.h4_dept");
            try
            {
                using (var helper = new OleDbODBCSchemaHelper { CommandTimeout = 30, ConnectionString = OdbcCs })
                {
                    var dbs = new Dictionary<long, decimal>();
                    DatabaseInfo db = helper.GetDatabases(null, false, ref dbs).Single();
                    ObjectCacheManager.GetObjectCache(OdbcCs).AddDatabase(db, false);
                    var tableIDs = helper.GetTables(db.ID, null, null, false, null).Select(t => t.ID);
                    List<DBObjectInfo> views = helper.GetViews(db.ID, null, null, false, null);
                    Assert.Contains(views, v => v.Name == "h4_dept_v");
                    // Tables and views come from separate calls, yet their ID sets must not
                    // overlap.
                    Assert.Empty(views.Select(v => v.ID).Intersect(tableIDs));
                }
            }
            finally
            {
                // Dropped in finally so these objects don't remain after a failed assertion.
                Run(OdbcCs, "DROP VIEW IF EXISTS nmtest.h4_dept_v", "DROP TABLE IF EXISTS nmtest.h4_dept");
            }
        }

        [Fact]
        public void OdbcMetaDataGivesTablesTheirColumnsWhereTheDriverNamesNoSchema()
        {
            OdbcMetaData.OdbcMetaDataResource.Install();
            // MariaDB's driver reports a table's database as its catalog and no schema.
            string cs = "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=nmtest;Uid=nmtest;Pwd=nmtest;";
            Run(cs, "DROP TABLE IF EXISTS nm_meta", "CREATE TABLE nm_meta (id INT, title VARCHAR(40))");
            using (var cn = new OdbcConnection(cs))
            {
                cn.Open();
                // The name filter with Single fails if the table is missing or listed twice; its
                // columns must come back in declaration order.
                var table = (OleDbODBCTable)new OleDbODBCMetaData(cn).Tables.Single(t => t.Name == "nm_meta");
                Assert.Equal(new[] { "id", "title" }, table.Columns.Select(c => c.Name).ToArray());
            }
        }

        [Fact]
        public void SchemaReadSavedAsNhsAndLoadedBackEqual()
        {
            TestSettings.Init();
            var pg = TestSettings.PgCs;
            // Registers the PostgreSQL schema helper for the native provider type, so
            // CreateSchemaHelper can build one from the PostgreSQL connection string.
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.PostgreSQLNative, typeof(Nordemex.MPP.PostgreSQL.PostgreSQLSchemaHelper));
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(pg))
            {
                // DROP SCHEMA ... CASCADE first, so each run starts from an nm_nhs schema holding
                // only dept.
                using (var p = helper.DataProvider)
                    foreach (var sql in new[] { "DROP SCHEMA IF EXISTS nm_nhs CASCADE", "CREATE SCHEMA nm_nhs", "CREATE TABLE nm_nhs.dept (id INT PRIMARY KEY, title VARCHAR(40))" })
                        p.ExecuteNonQuery(sql);
                var dbs = new Dictionary<long, decimal>();
                // Database nmtest must appear exactly once; its tables are then narrowed to nm_nhs
                // so other schemas stay out of the snapshot.
                DatabaseInfo db = helper.GetDatabases("nmtest", false, ref dbs).Single();
                List<DBObjectInfo> tables = helper.GetTables(db.ID, null, null, false, null).Where(t => t.Schema == "nm_nhs").ToList();
                var columns = new Dictionary<long, List<ColumnInfo>>();
                // GetColumns returns a dictionary keyed by table ID, from which only this table's
                // list is taken.
                foreach (var t in tables) columns[t.ID] = helper.GetColumns(t.ID, null)[t.ID];
                // Only the database, tables and columns are filled; empty dictionaries stand for
                // the primary key, foreign key, unique, index, check and trigger lists, and the
                // remaining arguments are null.
                ds.AssignFromDataEntities(db, tables, null, null, null, null, null, null, null, null, null, null, null, null, columns,
                    new Dictionary<long, List<PKColumnInfo>>(), new Dictionary<long, List<FKInfo>>(), null, null, null, new Dictionary<long, List<UKColumnsInfo>>(),
                    new Dictionary<long, List<IndexInfo>>(), new Dictionary<long, List<CheckConstraintInfo>>(), new Dictionary<long, List<TriggerInfo>>(),
                    null, null, null, null, null, null, true, false, new List<string>());
            }
            string file = Path.Combine(Path.GetTempPath(), "schema-test.nhs");
            // Written out and read into a fresh instance; equal GetXml output shows nothing was
            // lost on the way.
            ds.WriteXml(file);
            DBSchemaDataSet back = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.PostgreSQLNative);
            back.ReadXml(file);

            Assert.Equal(ds.GetXml(), back.GetXml());
            DBSchemaDataSet.TablesRow dept = back._Tables.Single(t => t.Name == "dept");
            Assert.Equal(new[] { "id", "title" }, dept.GetTableColumnsRows().Select(c => c.Name).ToArray());
        }

        /// <summary>
        /// Builds a Greenplum snapshot in memory: one database row with ID 1, tables numbered from
        /// 10 upward in schema public, and columns numbered from 1, each name and type split at the
        /// space of a string such as "a int".
        /// </summary>
        static DBSchemaDataSet Snapshot(params (string table, string[] cols)[] tables)
        {
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.GreenplumNative);
            DBSchemaDataSet.DatabasesRow db = ds.Databases.AddDatabasesRow(1, "o", "db", "", "", "", (int)DatabaseUtils.DataProviderType.GreenplumNative, true, false);
            long id = 10;
            foreach (var t in tables)
            {
                var row = ds._Tables.AddTablesRow(id++, db, "o", t.table, "", "", "", "", "public", "", "", "", "", "", "", false);
                int n = 1;
                foreach (var c in t.cols)
                    ds.TableColumns.AddTableColumnsRow(row, n++, c.Split(' ')[0], c.Split(' ')[1], false, "", "", -1, -1, -1, false, -1, -1, "");
            }
            return ds;
        }

        [Fact]
        public void SnapshotSavedAsNhsLoadsBackEqual()
        {
            DBSchemaDataSet ds = Snapshot(("t1", new[] { "a int", "b text" }));
            // A fixed name in the temp directory, overwritten on each run.
            string file = Path.Combine(Path.GetTempPath(), "snapshot-test.nhs");
            ds.WriteXml(file);
            DBSchemaDataSet back = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.GreenplumNative);
            back.ReadXml(file);
            Assert.Equal(ds.GetXml(), back.GetXml());
            Assert.Equal(new[] { "a", "b" }, back._Tables[0].GetTableColumnsRows().Select(c => c.Name).ToArray());
        }

        [Fact]
        public void CompareNamesAddedRemovedAndChangedTables()
        {
            // Both snapshots share same; changed differs in its column type; removed exists only
            // in ds1 and added only in ds2.
            DBSchemaDataSet ds1 = Snapshot(("same", new[] { "a int" }), ("changed", new[] { "a int" }), ("removed", new[] { "a int" }));
            DBSchemaDataSet ds2 = Snapshot(("same", new[] { "a int" }), ("changed", new[] { "a bigint" }), ("added", new[] { "a int" }));
            var diff = new DiffContainer(ds1, ds2);
            // The union visits each name once; SingleOrDefault gives null on the side where the
            // table is missing.
            foreach (var name in ds1._Tables.Select(t => t.Name).Union(ds2._Tables.Select(t => t.Name)))
            {
                var t1 = ds1._Tables.SingleOrDefault(t => t.Name == name);
                var t2 = ds2._Tables.SingleOrDefault(t => t.Name == name);
                // A table differs when missing on either side, when its own properties differ, or
                // when any pair of columns taken by position differs.
                bool differ = t1 == null || t2 == null || DBSchemaDataSet.TablesDiffer(t1, t2, false, false)
                    || t1.GetTableColumnsRows().Zip(t2.GetTableColumnsRows(), DBSchemaDataSet.TableColumnsDiffer).Any(d => d);
                // Only differing pairs are added, so same is left out and three entries remain.
                if (differ) diff.AddDiff(t1, t2);
            }
            Assert.Equal(3, diff.TableCount);
            var pairs = Enumerable.Range(0, diff.TableCount).Select(i =>
            {
                // GetTables returns the pair at index i, and a missing side shows as -; sorting
                // makes the check independent of the order DiffContainer keeps.
                diff.GetTables(i, false, out var r1, out var r2);
                return (r1?.Name ?? "-") + ">" + (r2?.Name ?? "-");
            }).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "-" + ">added", "changed>changed", "removed>-" }, pairs);
        }

        [Fact]
        public void EditColumnsGridValidatesNamesAndTypes()
        {
            // Showing the form needs an X display, so :99 is used when none is set.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            ColumnsDataSet cds = ColumnsDataSet.CreateWithDataTypes(DatabaseUtils.DataProviderType.GreenplumNative);
            int type = cds.DataTypes[0].DataTypeID;
            // The first values 7 and 9 set the order, so once the grid is shown id gets sequence 1
            // and title 2.
            cds.Columns.AddColumnsRow(7, "id", cds.DataTypes.FindByDataTypeID(type), 0, 0, false, true, null, "");
            cds.Columns.AddColumnsRow(9, "title", cds.DataTypes.FindByDataTypeID(type), 0, 0, true, false, null, "");
            using (var form = new System.Windows.Forms.Form())
            using (var ctl = new ctlEditColumns(cds, false, true))
            {
                form.Controls.Add(ctl);
                form.Show();
                Assert.Equal(new[] { 1, 2 }, cds.Columns.Select(r => r.Sequence).ToArray());
                Assert.True(ctl.ValidateData(true));
                // Names differing only in case count as duplicates, so ID beside id fails
                // validation.
                cds.Columns[1].Name = "ID";
                Assert.False(ctl.ValidateData(true));
                cds.Columns[1].Name = "title";
                var untyped = cds.Columns.NewColumnsRow(); // a row the grid adds, its type not picked
                untyped.Name = "untyped";
                // A row whose data type was never chosen fails validation too.
                cds.Columns.AddColumnsRow(untyped);
                Assert.False(ctl.ValidateData(true));
            }
        }

        [Fact]
        public void EditColumnsGridRenumbersInSequenceOrder()
        {
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            ColumnsDataSet cds = ColumnsDataSet.CreateWithDataTypes(DatabaseUtils.DataProviderType.GreenplumNative);
            int type = cds.DataTypes[0].DataTypeID;
            // stored in table order id, title, but moved so that title comes first
            cds.Columns.AddColumnsRow(9, "id", cds.DataTypes.FindByDataTypeID(type), 0, 0, false, true, null, "");
            // Title's 7 comes before id's 9, so after the grid is shown title holds sequence 1.
            cds.Columns.AddColumnsRow(7, "title", cds.DataTypes.FindByDataTypeID(type), 0, 0, true, false, null, "");
            using (var form = new System.Windows.Forms.Form())
            using (var ctl = new ctlEditColumns(cds, false, true))
            {
                form.Controls.Add(ctl);
                form.Show();
                Assert.Equal(new[] { "title", "id" }, cds.Columns.OrderBy(r => r.Sequence).Select(r => r.Name).ToArray());
            }
        }

        [Fact]
        public void SnapshotKeepsWindowFunctionsFromTheirOwnDefinitions()
        {
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.GreenplumNative);
            // wf, with ID 5, is passed both in the function list and in the dictionary keyed by
            // its ID, and must end up listed under WindowFunctions by name.
            var wf = new UDFInfo(5, "o", "public", "wf", "", "bigint", 0, "", "wf()", false, true, false, "", "");
            ds.AssignFromDataEntities(new DatabaseInfo(1, "o", "public", "db", "", "", ""), null, null, null, null, null, null, null, null, null, null, null, null,
                new List<UDFInfo> { wf }, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                new Dictionary<long, UDFInfo> { { wf.ID, wf } }, true, false, new List<string>());
            Assert.Equal("wf", ds.WindowFunctions.Single().Name);
        }
    }
}
