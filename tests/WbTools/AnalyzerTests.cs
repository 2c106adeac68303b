/*
 * Runs the table data analysis against a real server and checks what it reports. The first test
 * fills a three-row table and starts frmQueryAnalyzer.AnalyzeDBData while a timer answers every
 * modal dialog. It then waits for the frmAnalyzeSchema child to finish and compares its check
 * messages with figures computed by SQL on the same table. The second test builds a foreign-key
 * check script offline from hand-made schema entities.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.Analyzers;
using Xunit;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>Table data analysis as the query analyzer runs it (confirmation, wizard, frmAnalyzeSchema), where a helper serves it.</summary>
    [Collection("Registry")]
    public class AnalyzerTests
    {
        // The Netezza stand-in (stubs/nzcompat); a table is named OWNER.TABLE there, as on an appliance before 7
        static readonly string NzCs = TestSettings.NzCs;

        static AnalyzerTests() { ToolsSetup.Init(); }

        [Fact]
        public void TableDataIsAnalyzedWhereTheHelperServesIt()
        {
            // A PostgreSQL helper must not offer the analyzer, while the NzCs helper below must.
            using (ISchemaHelper pg = Utilities.CreateSchemaHelper(TestSettings.PgCs))
                Assert.False(ToolEvaluator.Supports(pg, Tools.SchemaAnalyzer));
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(NzCs))
            {
                Assert.True(ToolEvaluator.Supports(sh, Tools.SchemaAnalyzer));
                // The row values are chosen for the assertions: note is NULL in rows 1 and 3 and
                // flag in row 3, and ' abc ' gives name different raw and trimmed maximum lengths
                // (5 and 3).
                foreach (string sql in new[] { "create schema if not exists nmtest", "drop table if exists nmtest.an_data",
                    "create table nmtest.an_data (id bigint not null, name varchar(200), note varchar(50), amount numeric(18,4), qty integer, flag smallint)",
                    "insert into nmtest.an_data values (1, 'ab', null, 12.34, 100, 1), (2, ' abc ', 'x', 100.5, 30000, 0), (3, 'a', null, -3.25, -5, null)" })
                    sh.DataProvider.ExecuteNonQuery(sql);
                try
                {
                    var table = sh.GetTables(-777, string.Empty, string.Empty, sh.ServerVersion).Single(t => t.Name == "an_data");
                    var main = new frmMain();
                    main.Show();
                    Application.DoEvents();
                    // The user confirms, goes through the wizard to Finish and closes any message
                    frmAnalyzeSchema frm;
                    // The 200 ms timer fires from the message loop that the modal dialogs run, so
                    // it can answer them while AnalyzeDBData shows them.
                    using (var timer = new Timer { Interval = 200 })
                    {
                        timer.Tick += delegate
                        {
                            Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                            // Each tick clicks Next once, so successive ticks walk the wizard
                            // through to Finish; any other modal form gets its Yes (ampersand
                            // stripped) or OK button clicked.
                            if (f is frmAnalyzeOptionsWizard) ((Button)ToolsSetup.Get(f, "btnNext")).PerformClick();
                            else if (f != null) f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes" || b.Text == "OK").PerformClick();
                        };
                        timer.Start();
                        frmQueryAnalyzer.AnalyzeDBData(main, main, NzCs, false, table.ID, sh.ServerVersion);
                        frm = main.MdiChildren.OfType<frmAnalyzeSchema>().Single();
                        // Pumps messages until the form's private isExecuting flag clears, giving
                        // up after 30 seconds so a stuck run ends in failing asserts rather than a
                        // hang.
                        for (var watch = Stopwatch.StartNew(); (bool)ToolsSetup.Get(frm, "isExecuting") && watch.ElapsedMilliseconds < 30000; )
                            Application.DoEvents();
                    }
                    var ds = (TableAnalyzeResultsDataSet)ToolsSetup.Get(frm, "ds");
                    // Keys join the check type and the unquoted column name, so check 2 on "name"
                    // becomes "2:name"; one key can hold several messages, in row order.
                    var found = ds.Checks.Rows.Cast<AnalyzerResultsDataSetBase.ChecksRow>().ToLookup(r => r.CheckTypeID + ":" + r.ColumnName.Trim('"'), r => r.DetailsMessage);
                    // name, amount and qty hold no NULLs; note does
                    Assert.Equal(new[] { "amount", "name", "qty" }, found.Where(g => g.Key.StartsWith("1:")).Select(g => g.Key.Substring(2)).OrderBy(n => n));
                    // the figures are the server's
                    using (var r = sh.DataProvider.ExecuteReader("select max(length(name)), max(length(trim(name))), max(length(note)), min(id), max(id), min(qty), max(qty), min(flag), max(flag)," +
                        " max(length(rtrim(amount::text, '0'))) - 1, max(length(rtrim(amount::text, '0')) - position('.' in rtrim(amount::text, '0'))) from nmtest.an_data"))
                    {
                        Assert.True(r.Read());
                        // name has two check-2 messages: the first must quote the raw maximum
                        // length (5, from ' abc '), the last the trimmed one (3).
                        Assert.Contains("column is " + r[0] + ".", found["2:name"].First());
                        Assert.Contains("column is " + r[1] + ".", found["2:name"].Last());
                        Assert.Contains("column is " + r[2] + ".", found["2:note"].Single());
                        // The ranges follow from the rows: id 1 to 3, qty -5 to 30000, and flag 0
                        // to 1, because min and max ignore its NULL.
                        Assert.Contains("(" + r[3] + " and " + r[4] + " respectively)", found["4:id"].Single());
                        Assert.Contains("(" + r[5] + " and " + r[6] + " respectively)", found["4:qty"].Single());
                        Assert.Contains("(" + r[7] + " and " + r[8] + " respectively)", found["4:flag"].Single());
                        Assert.Contains("type BYTEINT", found["4:id"].Single());
                        // Precision and scale come from the trimmed text: if amount prints with
                        // its four declared decimals, 12.3400 trims to 12.34, so length 5 less 1
                        // gives 4 and 5 less the point's position 3 gives 2; over the three rows
                        // this is NUMERIC(4,2).
                        Assert.Contains(string.Format("NUMERIC({0},{1})", r[9], r[10]), found["8:amount"].Single());
                    }
                    main.Dispose();
                }
                finally
                {
                    // Drops the whole schema even when an assertion fails, so the next run's
                    // create starts from nothing.
                    sh.DataProvider.ExecuteNonQuery("drop schema nmtest cascade");
                }
            }
        }

        [Fact]
        public void ForeignKeyCheckIsBuiltWhenTheColumnsAreNotKnown()
        {
            var table = new SchemaEntities.DBObjectInfo(1, "admin", "admin", "orders", null);
            var fk = new SchemaEntities.FKInfo("fk_cust", new List<string> { "cust_id" }, "shop", "admin", 2, "customers", new List<string> { "id" }, null, null, null, null, null, null, "shop", "admin", 1, "orders");
            // Called with null for its third and fourth arguments; the expected join pairs the
            // FK's parent column id with its child column cust_id.
            string sql = AnalyzeQueries.GetCheckFKScript(table, fk, null, null, true, false);
            Assert.Contains("PARENT.id = CHILD.cust_id", sql);
        }
    }
}
