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
        // MariaDB through unixODBC (driver "MariaDB Unicode", registered by tests/services/start.sh).
        static readonly string OdbcCs = Environment.GetEnvironmentVariable("ODBC_TEST_CS")
            ?? "Driver={MariaDB Unicode};Server=127.0.0.1;Port=3306;Database=nmtest;Uid=nmtest;Pwd=nmtest;";

        static OleDbODBCSchemaHelper OpenBrowser()
        {
            using (var cn = new OdbcConnection(OdbcCs))
            {
                cn.Open();
                foreach (var sql in new[] { "DROP TABLE IF EXISTS nm_dept", "CREATE TABLE nm_dept (id INT NOT NULL PRIMARY KEY, title VARCHAR(40), budget DECIMAL(10,2))" })
                    using (var cmd = new OdbcCommand(sql, cn)) cmd.ExecuteNonQuery();
            }
            return new OleDbODBCSchemaHelper { CommandTimeout = 30, ConnectionString = OdbcCs };
        }

        [Fact(Skip = "Mono's System.Data.Odbc has no metadata resource: OdbcConnection.GetSchema throws (ArgumentNullException xmlStream)")]
        public void OdbcBrowserListsTablesAndColumns()
        {
            using (var helper = OpenBrowser())
            {
                var dbs = new Dictionary<long, decimal>();
                DatabaseInfo db = helper.GetDatabases(null, false, ref dbs).Single();
                DBObjectInfo table = helper.GetTables(db.ID, null, null, false, null).Single(t => t.Name == "nm_dept");
                List<ColumnInfo> columns = helper.GetColumns(table.ID, null)[table.ID];
                Assert.Equal(new[] { "id", "title", "budget" }, columns.Select(c => c.Name).ToArray());
                Assert.True(columns[0].IsNotNull);
            }
        }

        [Fact(Skip = "Mono's System.Data.Odbc has no metadata resource: OdbcConnection.GetSchema throws (ArgumentNullException xmlStream)")]
        public void SchemaReadSavedAsNhsAndLoadedBackEqual()
        {
            DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.GenericODBC);
            using (var helper = OpenBrowser())
            {
                var dbs = new Dictionary<long, decimal>();
                DatabaseInfo db = helper.GetDatabases(null, false, ref dbs).Single();
                List<DBObjectInfo> tables = helper.GetTables(db.ID, null, null, false, null);
                var columns = new Dictionary<long, List<ColumnInfo>>();
                foreach (var t in tables) columns[t.ID] = helper.GetColumns(t.ID, null)[t.ID];
                var none = new Dictionary<long, List<PKColumnInfo>>();
                ds.AssignFromDataEntities(db, tables, null, null, null, null, null, null, null, null, null, null, null, null, columns,
                    none, new Dictionary<long, List<FKInfo>>(), null, null, null, new Dictionary<long, List<UKColumnsInfo>>(),
                    new Dictionary<long, List<IndexInfo>>(), new Dictionary<long, List<CheckConstraintInfo>>(), new Dictionary<long, List<TriggerInfo>>(),
                    null, null, null, null, null, null, true, false, new List<string>());
            }
            string file = Path.Combine(Path.GetTempPath(), "schema-test.nhs");
            ds.WriteXml(file);
            DBSchemaDataSet back = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.GenericODBC);
            back.ReadXml(file);

            Assert.Equal(ds.GetXml(), back.GetXml());
            DBSchemaDataSet.TablesRow dept = back._Tables.Single(t => t.Name == "nm_dept");
            Assert.Equal(3, dept.GetTableColumnsRows().Length);
            Assert.Equal(DatabaseUtils.DataProviderType.GenericODBC, back.ProviderType);
        }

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
            DBSchemaDataSet ds1 = Snapshot(("same", new[] { "a int" }), ("changed", new[] { "a int" }), ("removed", new[] { "a int" }));
            DBSchemaDataSet ds2 = Snapshot(("same", new[] { "a int" }), ("changed", new[] { "a bigint" }), ("added", new[] { "a int" }));
            var diff = new DiffContainer(ds1, ds2);
            foreach (var name in ds1._Tables.Select(t => t.Name).Union(ds2._Tables.Select(t => t.Name)))
            {
                var t1 = ds1._Tables.SingleOrDefault(t => t.Name == name);
                var t2 = ds2._Tables.SingleOrDefault(t => t.Name == name);
                bool differ = t1 == null || t2 == null || DBSchemaDataSet.TablesDiffer(t1, t2, false, false)
                    || t1.GetTableColumnsRows().Zip(t2.GetTableColumnsRows(), DBSchemaDataSet.TableColumnsDiffer).Any(d => d);
                if (differ) diff.AddDiff(t1, t2);
            }
            Assert.Equal(3, diff.TableCount);
            var pairs = Enumerable.Range(0, diff.TableCount).Select(i =>
            {
                diff.GetTables(i, false, out var r1, out var r2);
                return (r1?.Name ?? "-") + ">" + (r2?.Name ?? "-");
            }).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "-" + ">added", "changed>changed", "removed>-" }, pairs);
        }

        [Fact]
        public void EditColumnsGridValidatesNames()
        {
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            ColumnsDataSet cds = ColumnsDataSet.CreateWithDataTypes(DatabaseUtils.DataProviderType.GreenplumNative);
            int type = cds.DataTypes[0].DataTypeID;
            cds.Columns.AddColumnsRow(7, "id", cds.DataTypes.FindByDataTypeID(type), 0, 0, false, true, null, "");
            cds.Columns.AddColumnsRow(9, "title", cds.DataTypes.FindByDataTypeID(type), 0, 0, true, false, null, "");
            using (var form = new System.Windows.Forms.Form())
            using (var ctl = new ctlEditColumns(cds, false, true))
            {
                form.Controls.Add(ctl);
                form.Show();
                Assert.Equal(new[] { 1, 2 }, cds.Columns.Select(r => r.Sequence).ToArray());
                Assert.True(ctl.ValidateData(true));
                cds.Columns[1].Name = "ID";
                Assert.False(ctl.ValidateData(true));
            }
        }
    }
}
