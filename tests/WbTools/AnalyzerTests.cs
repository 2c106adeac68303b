using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Analyzers;
using Xunit;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>Table data analysis: the wizard picks a table, frmAnalyzeSchema analyzes its data (PostgreSQL).</summary>
    [Collection("Registry")]
    public class AnalyzerTests
    {
        static readonly string Cs = DatabaseUtils.ReplaceConnectionStringToken(TestSettings.PgCs, "Database", "nmtools_an");

        static AnalyzerTests() { ToolsSetup.Init(); }

        [Fact]
        public void TableDataIsAnalyzed()
        {
            using (BaseDataProvider p = Utilities.CreateDataProvider(TestSettings.PgCs, Utilities.Log, DatabaseUtils.DataProviderType.PostgreSQLNative))
                if (p.ExecuteScalar("select count(*) from pg_database where datname = 'nmtools_an'", System.Data.CommandType.Text).ToString() == "0")
                    p.ExecuteNonQuery("create database nmtools_an", System.Data.CommandType.Text);
            using (BaseDataProvider p = Utilities.CreateDataProvider(Cs, Utilities.Log, DatabaseUtils.DataProviderType.PostgreSQLNative))
                // The script is written for Netezza, whose NVL2 PostgreSQL lacks: the fixture gives it one
                p.ExecuteNonQuery("create or replace function nvl2(anyelement, int, int) returns int language sql as 'select case when $1 is null then $3 else $2 end';" +
                    "drop table if exists an_data; create table an_data (id bigint not null, name varchar(200) null, note varchar(50) null);" +
                    "insert into an_data values (1, 'ab', null), (2, ' abc ', 'x'), (3, 'a', null)", System.Data.CommandType.Text);
            var toolStrip = new ToolStrip { Name = "toolStripApplicationMain" };
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(Cs))
            {
                var tables = sh.GetTables(-777, string.Empty, string.Empty, sh.ServerVersion).Where(t => t.Name == "an_data").ToList();
                var table = tables.Single();
                var options = new AnalyzerOptions(false, tables);
                using (var wizard = new frmAnalyzeOptionsWizard(tables, table.ID, false, Cs, options, 1, AnalyzerCheckKind.DataAnalysis, sh.IsLowerCaseServer(), sh.IsCaseSensitiveServer()))
                {
                    wizard.Show();
                    Assert.Equal(1, wizard.PageIndex);
                    Assert.Equal(new[] { table.ID }, options.TablesToCheck.Select(t => t.ID));
                    Assert.Equal(TableColumnsCheckKind.All, options.ColumnChecks);
                }
                // The numeric check's TRIM(TRAILING '0' FROM numeric) is Netezza's; PostgreSQL has no such form
                options.ColumnChecks &= ~TableColumnsCheckKind.NumericData;
                using (var frm = new frmAnalyzeSchema(Cs, tables, options, false))
                {
                    frm.Show();
                    var watch = Stopwatch.StartNew();
                    while (((bool)ToolsSetup.Get(frm, "isExecuting")) && watch.ElapsedMilliseconds < 30000)
                        Application.DoEvents();
                    var ds = (TableAnalyzeResultsDataSet)ToolsSetup.Get(frm, "ds");
                    var found = ds.Checks.Rows.Cast<AnalyzerResultsDataSetBase.ChecksRow>().Select(r => r.CheckTypeID + ":" + r.ColumnName.Trim('"')).ToList();
                    // name holds no NULLs, is declared far longer than its data and has surrounding spaces;
                    // id fits a smaller integer; note holds NULLs
                    Assert.Contains("1:name", found);
                    Assert.Equal(2, found.Count(f => f == "2:name"));
                    Assert.Contains("4:id", found);
                    Assert.DoesNotContain("1:note", found);
                }
            }
            GC.KeepAlive(toolStrip);
        }
    }
}
