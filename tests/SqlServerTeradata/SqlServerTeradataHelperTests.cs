/*
 * Creates the SQL Server and Teradata schema helpers from connection strings built by
 * ConnectionInfo and checks the DDL and ALTER scripts they generate. The static constructor
 * registers both helper types by provider before any test runs, which lets CreateSchemaHelper map
 * a connection string to the right class. The ALTER tests compare a target column list (src) with
 * the current one (dst). The asserts show a change that can be made in place producing
 * column-level ALTER statements, while an identity or Teradata type change rebuilds the table
 * through a copy, a drop and a rename.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using Nordemex.MPP.SqlServer.Utility;
using Nordemex.MPP.Teradata;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.SqlServerTeradata
{
    /// <summary>
    /// The SQL Server and Teradata helpers as the program makes them (registered, then
    /// Utilities.CreateSchemaHelper on a connection string); no server can be had, so only their
    /// script generation is run.
    /// </summary>
    public class SqlServerTeradataHelperTests
    {
        /// <summary>
        /// Runs once, before the class is first used; TestSettings.Init comes first so that
        /// BaseConfig is set up before the helpers are registered.
        /// </summary>
        static SqlServerTeradataHelperTests()
        {
            TestSettings.Init();
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.SqlServerNative, typeof(MSSQLSchemaHelper));
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.TeradataNative, typeof(TeradataSchemaHelper));
        }

        /// <summary>
        /// Only the name, type, NOT NULL, distribution position and identity vary; the other
        /// ColumnInfo arguments are the same for every column.
        /// </summary>
        static ColumnInfo Col(string name, string type, bool notNull, int distribOn = -1, bool identity = false)
        {
            return new ColumnInfo(name, type, notNull, string.Empty, string.Empty, distribOn, 0, -1, identity, 1, 1);
        }

        [Fact]
        public void SqlServerHelper_AltersColumnsInPlace_RebuildsWhenIdentityChanges()
        {
            StringBuilder cs = new StringBuilder();
            ConnectionInfo.CreateConnectionStringMSSQL(cs, "127.0.0.1", ConnectionInfo.DefaultSqlServerPort, false, "sa", "secret", "sales");
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs.ToString()))
            {
                Assert.IsType<MSSQLSchemaHelper>(helper);
                DBObjectInfo table = new DBObjectInfo(1, "dbo", "dbo", "orders", string.Empty);
                // In the current table, gone exists but is not in src, and note is varchar(10)
                // NULL.
                List<ColumnInfo> dst = new List<ColumnInfo> { Col("id", "int", true), Col("note", "varchar(10)", false), Col("gone", "int", false) };
                // In the target, note is widened and made NOT NULL and added is new, so the
                // expected script drops one column, alters one and adds one.
                List<ColumnInfo> src = new List<ColumnInfo> { Col("id", "int", true), Col("note", "varchar(50)", true), Col("added", "date", false) };
                StringBuilder sb = new StringBuilder();
                helper.GetAlterTableScript(sb, table, src, table, dst, true, false, false, true, false);
                string script = sb.ToString();
                Assert.Contains("ALTER TABLE dbo.orders DROP COLUMN gone;", script);
                Assert.Contains("ALTER TABLE dbo.orders ALTER COLUMN note varchar(50) NOT NULL;", script);
                Assert.Contains("ALTER TABLE dbo.orders ADD added date NULL;", script);
                // No rename is needed while every change can be made in place.
                Assert.DoesNotContain("sp_rename", script);

                // Making id an identity column cannot be done in place, so the table is rebuilt
                // instead.
                src[0] = Col("id", "int", true, identity: true);
                sb.Clear();
                helper.GetAlterTableScript(sb, table, src, table, dst, true, false, false, true, false);
                script = sb.ToString();
                // IDENTITY_INSERT lets the existing id values be copied into the identity column.
                Assert.Contains("SET IDENTITY_INSERT", script);
                // Only the columns in both lists are copied: id and note, but not gone or added.
                Assert.Contains("SELECT id, note\r\n  FROM dbo.orders;", script);
                Assert.Contains("DROP TABLE dbo.orders;", script);
                Assert.Contains("EXEC sp_rename", script);
            }
        }

        [Fact]
        public void SqlServerHelper_IndexWithIncludedColumnLast()
        {
            StringBuilder cs = new StringBuilder();
            ConnectionInfo.CreateConnectionStringMSSQL(cs, "127.0.0.1", ConnectionInfo.DefaultSqlServerPort, false, "sa", "secret", "sales");
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs.ToString()))
            {
                DBObjectInfo table = new DBObjectInfo(1, "dbo", "dbo", "orders", string.Empty);
                List<ColumnInfo> columns = new List<ColumnInfo> { Col("id", "int", true), Col("note", "varchar(10)", false) };
                IndexInfo ix = new IndexInfo(2, "ix_note", false, false, string.Empty, string.Empty, string.Empty, string.Empty);
                ix.Columns.Add(new PKColumnInfo(1, 1, "ix_note", "note", string.Empty, string.Empty, 2));
                // The second column is passed with the extra flags that the expected DDL puts into
                // INCLUDE, after the key column note.
                ix.Columns.Add(new PKColumnInfo(1, 2, "ix_note", "id", string.Empty, string.Empty, 2, false, true));
                string ddl = helper.GetTableDDL(table, columns, null, null, null, new List<IndexInfo> { ix }, null, null, true, false, false, true, false);
                // \s+ allows line breaks and indentation between the parts of the statement.
                Assert.Matches(@"ON dbo\.orders\s+\(note\)\s+INCLUDE \(id\);", ddl);
            }
        }

        [Fact]
        public void TeradataHelper_PrimaryIndexFromDistributionOrder_RebuildsOnTypeChange()
        {
            StringBuilder cs = new StringBuilder();
            ConnectionInfo.CreateConnectionStringTeradata(cs, "127.0.0.1", ConnectionInfo.DefaultTeradataPort, false, "dbc", "dbc", "sales");
            // The Teradata edition tells a Teradata connection string apart (TestSettings sets another one).
            TargetApplication target = BaseConfig.TargetApp;
            BaseConfig.TargetApp = TargetApplication.ATWB;
            ISchemaHelper helper;
            // The finally block restores the target even if creating the helper throws.
            try { helper = Utilities.CreateSchemaHelper(cs.ToString()); }
            finally { BaseConfig.TargetApp = target; }
            using (helper)
            {
                Assert.IsType<TeradataSchemaHelper>(helper);
                DBObjectInfo table = new DBObjectInfo(7, "sales", "sales", "orders", "Order lines");
                // The distribution positions are region 1 and id 2, so the primary index lists
                // region before id, whatever the column order.
                List<ColumnInfo> dst = new List<ColumnInfo> { Col("id", "INTEGER", true, 2), Col("region", "CHAR(2)", true, 1), Col("amount", "DECIMAL(10,2)", false) };
                string ddl = helper.GetTableDDL(table, dst, null, null, null, null, null, null, true, false, true, true, false);
                Assert.Contains("PRIMARY INDEX (region, id);", ddl);
                // The table's description becomes a COMMENT ON TABLE statement.
                Assert.Contains("COMMENT ON TABLE sales.orders IS 'Order lines';", ddl);

                // Only amount changes, from DECIMAL(10,2) to DECIMAL(18,2); id and region are the
                // same objects as in dst.
                List<ColumnInfo> src = new List<ColumnInfo> { dst[0], dst[1], Col("amount", "DECIMAL(18,2)", false) };
                StringBuilder sb = new StringBuilder();
                helper.GetAlterTableScript(sb, table, src, table, dst, true, false, false, true, false);
                string script = sb.ToString();
                Assert.Contains("amount DECIMAL(18,2)", script);
                // All three columns exist in both lists, so all three are copied into the rebuilt
                // table.
                Assert.Contains("SELECT id, region, amount\r\n  FROM sales.orders;", script);
                Assert.Contains("DROP TABLE sales.orders;", script);
                // The new table is renamed to the original name.
                Assert.Contains(" TO sales.orders;", script);
            }
        }
    }
}
