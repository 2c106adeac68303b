/*
 * Runs the program's import, transfer, DDL-conversion and recode jobs end to end under xUnit. Each
 * test writes its source files into a temp folder of its own, starts a job through its entry point
 * or a Tools menu item, and lets a Dialogs timer answer each modal form by its type. RunJob then
 * polls the job monitor's DataTable, reached by reflection, until a new row with the job's name
 * has a Finished value, and fails if that row holds an exception. Results are read back from
 * PostgreSQL or MariaDB as '|'-joined strings, and the tables a test creates are recorded in
 * pgTables or myTables so Dispose drops them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench;
using Nordemex.MPP.Workbench.ForeignSystemsSupport;
using Nordemex.MPP.Workbench.ImportWizard;
using Npgsql;
using OfficeOpenXml;
using Xunit;
using FileKind = Nordemex.MPP.Common.Import.ImportHelperBase.FileKind;

namespace Nordemex.MPP.Tests.Import
{
    /// <summary>
    /// The import jobs as the menu starts them: the program's dialogs are answered as a user would
    /// (fields filled, buttons clicked), then the job's row in the job monitor is awaited.
    /// </summary>
    public class ImportJobTests : IDisposable
    {
        /// <summary>
        /// One temp folder per test instance; the GUID in its name keeps repeated or parallel runs
        /// apart, and Dispose deletes it with everything in it.
        /// </summary>
        readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmij" + Guid.NewGuid().ToString("N"))).FullName;
        /// <summary>
        /// Six hex characters added to every table name, so tables made by different runs on the
        /// same servers do not collide.
        /// </summary>
        readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        /// <summary>
        /// PostgreSQL tables for Dispose to drop; PgTable adds to this list, and tests that build a
        /// name themselves add it directly.
        /// </summary>
        readonly List<string> pgTables = new List<string>();
        readonly List<string> myTables = new List<string>();

        /// <summary>
        /// Runs once before any test of the class: it ensures there is an X display, loads the test
        /// settings and registers the engines.
        /// </summary>
        static ImportJobTests()
        {
            // WinForms on Mono needs an X display; ':99' is used only when DISPLAY is unset, so a
            // display that is already set is kept.
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            TestSettings.Init();
            // The jobs read the program's own settings (Config.Cfg), as in the program.
            if (!(BaseConfig.Cfg is Config))
            {
                // Clearing the private static cfg field makes the next read of Config.Cfg build
                // the program's own Config; the assert checks that the read gave a non-null value.
                typeof(BaseConfig).GetField("cfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Assert.NotNull(Config.Cfg);
            }
            Engines.Register();
        }

        /// <summary>
        /// Drops each recorded table on both servers with IF EXISTS, so a test that failed before
        /// creating its table does not also fail here; then removes the temp folder recursively.
        /// </summary>
        public void Dispose()
        {
            using (var cn = new NpgsqlConnection(TestSettings.PgCs))
            {
                cn.Open();
                foreach (string t in pgTables)
                    new NpgsqlCommand("DROP TABLE IF EXISTS " + t, cn).ExecuteNonQuery();
            }
            // MyCs rather than TestSettings.MySqlCs, because MySqlConnection needs the key names
            // MyCs rewrites to.
            using (var cn = new MySqlConnection(MyCs))
            {
                cn.Open();
                foreach (string t in myTables)
                    new MySqlCommand("DROP TABLE IF EXISTS " + t, cn).ExecuteNonQuery();
            }
            Directory.Delete(dir, true);
        }

        /// <summary>Answers each modal form of a listed type once it shows; any other one fails the test.</summary>
        sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Form type mapped to the action that answers it; a form whose exact type is not a key
            /// is logged to Unexpected and closed.
            /// </summary>
            readonly Dictionary<Type, Action<Form>> steps;
            /// <summary>
            /// Forms already handled, so a form that stays open over several ticks is answered
            /// once; HashSet.Add returns false for a form seen before.
            /// </summary>
            readonly HashSet<Form> seen = new HashSet<Form>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread, so it fires whenever that thread pumps
            /// messages, whether in a modal form's own loop or in RunJob's DoEvents.
            /// </summary>
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            public readonly List<string> Unexpected = new List<string>();

            public Dialogs(Dictionary<Type, Action<Form>> steps)
            {
                this.steps = steps;
                timer.Tick += (s, e) =>
                {
                    // ToList copies OpenForms first, because forms that open or close during the
                    // loop would change the collection being enumerated.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.Visible && f.Modal && seen.Add(f))
                        {
                            Action<Form> step;
                            // Looked up by the form's exact runtime type. BeginInvoke posts the
                            // step to run after this tick returns, so a step that opens its own
                            // modal form does not block the timer handler.
                            if (steps.TryGetValue(f.GetType(), out step))
                                f.BeginInvoke(step, f);
                            else
                            {
                                // A message box keeps its text in the private msgbox_text field;
                                // for any other form the type name is recorded instead, so the
                                // failure message says what appeared.
                                var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                                Unexpected.Add(f.Text + ": " + (text != null ? text.GetValue(f) : f.GetType().Name));
                                // Closing the unexpected form lets the job go on or end, so the
                                // test reports that form instead of polling until RunJob gives up.
                                f.BeginInvoke(new Action(f.Close));
                            }
                        }
                };
                timer.Start();
            }

            /// <summary>
            /// The timer is stopped before the assert, so nothing more is answered; any unexpected
            /// form fails the test here, with all their texts one per line.
            /// </summary>
            public void Dispose()
            {
                timer.Dispose();
                Assert.True(Unexpected.Count == 0, string.Join("\n", Unexpected));
            }
        }

        /// <summary>
        /// Searches the whole control tree below parent; Single throws when the name matches no
        /// control or more than one, so a renamed control fails at once.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Invokes the protected OnClick directly, raising Click without the visible-and-enabled
        /// check that PerformClick makes.
        /// </summary>
        static void Click(Button button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Shows the job monitor, then takes its private JobsTable from the static instance field;
        /// RunJob keeps this reference and watches it for rows added by later jobs.
        /// </summary>
        static DataTable Jobs()
        {
            frmJobMonitor.ShowMonitor();
            object monitor = typeof(frmJobMonitor).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return (DataTable)typeof(frmJobMonitor).GetField("JobsTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);
        }

        /// <summary>Runs start with the dialogs answered, then waits for the named job (started after it) to finish well.</summary>
        static void RunJob(string jobName, Action start, Dictionary<Type, Action<Form>> steps)
        {
            DataTable jobs = Jobs();
            // Rows already present belong to earlier jobs; counting them first lets the poll skip
            // them, so a finished job of the same name from another test is not taken.
            int before = jobs.Rows.Count;
            using (var dialogs = new Dialogs(steps))
            {
                start();
                DataRow row = null;
                // At most 1200 polls with a 50 ms sleep each, about a minute plus the time
                // DoEvents takes, before the assertion below fails.
                for (int i = 0; i < 1200 && row == null; i++)
                {
                    // DoEvents pumps this thread's message queue, so the Dialogs timer ticks and
                    // its posted steps run; without it no dialog would be answered.
                    Application.DoEvents();
                    Thread.Sleep(50);
                    // A row counts only once its Finished column is set, so a running job is
                    // waited for; Skip(before) relies on new rows being added at the end of the
                    // table.
                    row = jobs.Rows.Cast<DataRow>().Skip(before).FirstOrDefault(r => (string)r["Name"] == jobName && !r.IsNull("Finished"));
                }
                // With no finished row, the message lists any unexpected dialogs, to show what
                // appeared instead of the job.
                Assert.True(row != null, "no job; dialogs: " + string.Join("\n", dialogs.Unexpected));
                // A non-null Exception marks a failed job; its Status text becomes the failure
                // message.
                Assert.True(row.IsNull("Exception"), Convert.ToString(row["Status"]));
            }
        }

        /// <summary>
        /// cs defaults to the test database; Rows disposes the connection, so each call opens a
        /// fresh one.
        /// </summary>
        static List<string> PgRows(string sql, string cs = null)
        {
            return Rows(new NpgsqlConnection(cs ?? TestSettings.PgCs), sql);
        }

        /// <summary>The rows, each as its values joined by '|' (a fixed-width field's padding trimmed).</summary>
        static List<string> Rows(System.Data.Common.DbConnection connection, string sql)
        {
            var result = new List<string>();
            // The using takes ownership of the connection passed in, so callers pass a new,
            // unopened connection and do not reuse it.
            using (var cn = connection)
            {
                cn.Open();
                var cmd = cn.CreateCommand();
                cmd.CommandText = sql;
                // Values are formatted with the invariant culture, so a decimal gives '1.50' and a
                // date '02/29/2024 00:00:00' on any machine; DBNull gives an empty string, as in
                // '2||-3.25||False'.
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read())
                        result.Add(string.Join("|", Enumerable.Range(0, rd.FieldCount).Select(i => Convert.ToString(rd.GetValue(i), System.Globalization.CultureInfo.InvariantCulture).TrimEnd())));
            }
            // A statement without a result set, such as CREATE or DROP, yields an empty list,
            // which is why the tests run DDL through this method too.
            return result;
        }

        /// <summary>MYSQL_TEST_CS in MySql.Data's own key names.</summary>
        static string MyCs
        {
            get
            {
                // Reads the test's MySQL string with a generic builder and takes each value under
                // the first key when present, else the second; such builders compare keys without
                // case, so 'Server' also matches 'server'.
                var src = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = TestSettings.MySqlCs };
                Func<string, string, string> get = (a, b) => Convert.ToString(src.ContainsKey(a) ? src[a] : src[b]);
                return string.Format("Server={0};Port={1};Database={2};Uid={3};Pwd={4}", get("address", "server"), get("port", "port"),
                    get("database", "database"), get("user id", "uid"), get("password", "pwd"));
            }
        }

        /// <summary>Fills the connection dialog for the engine from the test's connection string and connects.</summary>
        static Action<Form> Connect(DatabaseUtils.DataProviderType engine, string cs)
        {
            return f =>
            {
                // The same first-key-else-second lookup as MyCs, with 'host' and 'username' tried
                // first, as Npgsql names them.
                var b = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = cs };
                Func<string, string, string> get = (a, c) => Convert.ToString(b.ContainsKey(a) ? b[a] : b[c]);
                var frm = (frmEditConnection)f;
                frm.Engine = engine;
                frm.Server = get("host", "server");
                frm.Database = get("database", "database");
                frm.User = get("username", "uid");
                // The form's AcceptButton, clicked with PerformClick, then submits the filled
                // fields.
                frm.Password = get("password", "pwd");
                ((Button)frm.AcceptButton).PerformClick();
            };
        }

        /// <summary>The foreign-system steps: MySQL picked as the source, the test's MariaDB connected, and only this table of it checked in the wizard.</summary>
        static Dictionary<Type, Action<Form>> MariaDBTablePicked(string table)
        {
            return new Dictionary<Type, Action<Form>> {
                { typeof(frmSelectDBType), f =>
                {
                    // Picks the one list item that is a MySqlDDLGenerator; setting DialogResult on
                    // a modal form closes it with that result.
                    var types = (ListBox)typeof(frmSelectDBType).GetField("lstTypes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    types.SelectedItem = types.Items.Cast<object>().Single(g => g is VALRILIN.Generators.MySql.MySqlDDLGenerator);
                    f.DialogResult = DialogResult.OK;
                } },
                { typeof(frmConnect), f =>
                {
                    // Each text box edtServer, edtPort and so on gets the value of the same-named
                    // key of MyCs, read back through MySqlConnectionStringBuilder.
                    foreach (string key in new[] { "Server", "Port", "Database", "Uid", "Pwd" })
                        Find<TextBox>(f, "edt" + key).Text = new MySqlConnectionStringBuilder(MyCs)[key].ToString();
                    // The Connect button is looked up by its text among the buttons of the form's
                    // flow panels, as it is not found by name.
                    Click(f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Connect"));
                } },
                { typeof(frmForeignDDLWizard), f =>
                {
                    // Each group node is unchecked and each child is checked only when its text
                    // ends with the table name, so any text before the name still matches.
                    foreach (TreeNode group in Find<TreeView>(f, "trvObjects").Nodes)
                    {
                        group.Checked = false;
                        foreach (TreeNode node in group.Nodes)
                            node.Checked = node.Text.EndsWith(table);
                    }
                    // Next and then Finish close the wizard with only that table selected.
                    Click(Find<Button>(f, "btnNext"));
                    Click(Find<Button>(f, "btnFinish"));
                } } };
        }

        /// <summary>The main window's Tools menu item, clicked.</summary>
        static void Menu(frmMain main, string item)
        {
            // Finds the top menu by its text '&Tools', the ampersand marking the access key, and
            // the item by its Name; Find with false searches only that menu's own items.
            main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single(i => i.Text == "&Tools").DropDownItems.Find(item, false).Single().PerformClick();
        }

        /// <summary>
        /// Private nested form types that Mono's WinForms uses for file dialogs and message boxes;
        /// they serve as step keys because these dialogs have no public form type.
        /// </summary>
        static readonly Type FileDialogForm = typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic);
        static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);

        /// <summary>
        /// Builds nmt_&lt;name&gt;_&lt;tag&gt;, e.g. 'nmt_exists_1a2b3c' for name 'exists' and that
        /// tag, and records it for Dispose to drop.
        /// </summary>
        string PgTable(string name)
        {
            string t = "nmt_" + name + "_" + tag;
            pgTables.Add(t);
            return t;
        }

        /// <summary>The import wizard: Next through delimiter (CSV only), range and columns to the target page, the new table's name typed there, and Next.</summary>
        static void NameTable(Form wizard, string table)
        {
            // Clicks Next at most five times until the page with edtTable shows, so CSV, which has
            // a delimiter page, and kinds without one share this code.
            for (int i = 0; i < 5 && wizard.Controls.Find("edtTable", true).Length == 0; i++)
                Click(Find<Button>(wizard, "btnNext"));
            Find<TextBox>(wizard, "edtTable").Text = table;
            // Next from the target page; the wizard may refuse the name and stay on this page,
            // which the test of an existing table relies on.
            Click(Find<Button>(wizard, "btnNext"));
        }

        /// <summary>Names the new table in the wizard and accepts the types.</summary>
        static void ImportThroughWizard(string file, FileKind kind, string table, string cs = null)
        {
            // Importer.ImportFile starts the job; only the wizard is answered, so any other dialog
            // fails the test through Dialogs. cs defaults to the PostgreSQL test database.
            RunJob("Data import job", () => Importer.ImportFile(cs ?? TestSettings.PgCs, file, kind),
                new Dictionary<Type, Action<Form>> { { typeof(frmImportWizard), f => { NameTable(f, table); Click(Find<Button>(f, "btnFinish")); } } });
        }

        /// <summary>A loader that reads its data as a file, from the pipe it is given by name (as ParAccel's and Netezza's do).</summary>
        public class PipeReadingHelper : Nordemex.MPP.PostgreSQL.PostgreSQLSchemaHelper
        {
            /// <summary>
            /// Holds the whole text read from the pipe, for the test to check once the job has
            /// ended.
            /// </summary>
            public static string Read;

            public override void ImportStream(string streamName, SchemaEntities.DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable,
                List<SchemaEntities.ColumnInfo> columns, Dictionary<string, string> columnMapping, List<SchemaEntities.PKColumnInfo> pKeys,
                List<SchemaEntities.FKInfo> fKeys, List<SchemaEntities.UKColumnsInfo> uKeys, List<SchemaEntities.IndexInfo> indexes,
                List<SchemaEntities.CheckConstraintInfo> checks, List<SchemaEntities.TriggerInfo> triggers, char fieldDelimiter, string nullValue,
                DataImportStreamRequiredDelegate onStreamRequired, string logDir, Nordemex.MPP.Common.Jobs.JobProgressDelegate jobProgress)
            {
                // The '|', "NULL" and "\n" passed here appear in the expected text '1|Ann\n2|NULL'
                // as field separator, null marker and line break.
                onStreamRequired(this, new DataImportStreamRequiredEventArgs('|', "NULL", "\n", '\\', true, false, false, null, null));
                // Only the file-name part of streamName is the pipe name on the local machine '.';
                // Connect throws if no server end appears within 3000 ms.
                using (var pipe = new System.IO.Pipes.NamedPipeClientStream(".", Path.GetFileName(streamName), System.IO.Pipes.PipeDirection.In))
                {
                    pipe.Connect(3000);
                    // ReadToEnd returns once the writer closes its end, so Read holds every row.
                    Read = new StreamReader(pipe).ReadToEnd();
                }
            }
        }

        [Fact]
        public void ALoaderReadingAFileGetsTheRowsThroughANamedPipe()
        {
            string csv = Path.Combine(dir, "pipe.csv");
            // The second row's empty name is expected back as NULL, and the header row is not
            // sent.
            File.WriteAllText(csv, "id,name\n1,Ann\n2,\n");
            // Swaps the type registered for native PostgreSQL in Utilities' private static map, so
            // the import uses PipeReadingHelper; finally restores it even when the job fails,
            // since later tests use the same map.
            var helpers = (Dictionary<DatabaseUtils.DataProviderType, Type>)typeof(Utilities).GetField("stdSchemaHelpers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Type pg = helpers[DatabaseUtils.DataProviderType.PostgreSQLNative];
            helpers[DatabaseUtils.DataProviderType.PostgreSQLNative] = typeof(PipeReadingHelper);
            try
            {
                // The name is not recorded with PgTable, as PipeReadingHelper only reads the data
                // and creates no table.
                ImportThroughWizard(csv, FileKind.CSV, "nmt_pipe_" + tag);
            }
            finally
            {
                helpers[DatabaseUtils.DataProviderType.PostgreSQLNative] = pg;
            }
            // The expected text has no line break after the last row.
            Assert.Equal("1|Ann\n2|NULL", PipeReadingHelper.Read);
        }

        [Fact]
        public void CsvAndXlsxFilesImportIntoNewPostgreSQLTablesThroughTheWizard()
        {
            string csv = Path.Combine(dir, "people.csv");
            File.WriteAllText(csv, "id,name,price\n1,Ann,1.5\n2,\"Smith, Bob\",22.25\n");
            string xlsx = Path.Combine(dir, "people.xlsx");
            // EPPlus writes the same header and two rows into the sheet, with numbers stored as
            // numbers.
            using (var p = new ExcelPackage(new FileInfo(xlsx)))
            {
                p.Workbook.Worksheets.Add("Data").Cells["A1"].LoadFromArrays(new[] {
                    new object[] { "id", "name", "price" }, new object[] { 1, "Ann", 1.5 }, new object[] { 2, "Smith, Bob", 22.25 } });
                p.Save();
            }
            foreach (var source in new[] { Tuple.Create(csv, FileKind.CSV), Tuple.Create(xlsx, FileKind.Excel) })
            {
                // Each source gets its own table, nmt_imp_csv_<tag> or nmt_imp_excel_<tag>, from
                // the FileKind name in lower case.
                string table = PgTable("imp_" + source.Item2.ToString().ToLower());
                // Next through delimiter (CSV only), range and columns; name the new table; accept the types.
                ImportThroughWizard(source.Item1, source.Item2, table);
                // 1.5 in both sources is read back as '1.50'.
                Assert.Equal(new[] { "1|Ann|1.50", "2|Smith, Bob|22.25" }, PgRows("select id, name, price from " + table + " order by id"));
            }
        }

        [Fact]
        public void CsvWithADateImportsIntoANewMariaDBTable()
        {
            string csv = Path.Combine(dir, "days.csv"), table = "nmt_days_" + tag;
            File.WriteAllText(csv, "id,day\n1,2024-01-02\n2,2023-12-31\n");
            // Recorded directly, since PgTable records only PostgreSQL tables.
            myTables.Add(table);
            // The program gets the raw TestSettings.MySqlCs as the user's connection; MyCs is
            // needed only for the test's own MySqlConnection.
            ImportThroughWizard(csv, FileKind.CSV, table, TestSettings.MySqlCs);
            // date_format yields plain yyyy-mm-dd text, so the check does not depend on how the
            // reader formats a DATE.
            Assert.Equal(new[] { "1|2024-01-02", "2|2023-12-31" }, Rows(new MySqlConnection(MyCs), "select id, date_format(day, '%Y-%m-%d') from " + table + " order by id"));
        }

        [Fact]
        public void ImportFileTargetPageRefusesATableThatExists()
        {
            string csv = Path.Combine(dir, "exists.csv"), table = PgTable("exists"), other = PgTable("exists_not");
            File.WriteAllText(csv, "id\n1\n");
            // The table exists beforehand so the target page has a name to refuse.
            PgRows("create table " + table + " (id int)");
            string refused = null;
            RunJob("Data import job", () => Importer.ImportFile(TestSettings.PgCs, csv, FileKind.CSV), new Dictionary<Type, Action<Form>> {
                { MessageBoxForm, f => { refused = (string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f); f.Close(); } },
                { typeof(frmImportWizard), f =>
                {
                    NameTable(f, table); // refused, the page stays
                    // The refusal's message box is modal inside the Next click, and the Dialogs
                    // timer answers it in that box's message loop, so refused is already set when
                    // NameTable returns; if no box came, the wizard is closed and the assert on
                    // refused fails.
                    if (refused == null) { f.Close(); return; }
                    NameTable(f, other);
                    Click(Find<Button>(f, "btnFinish"));
                } } });
            Assert.Contains("already exists", refused);
            Assert.Equal(new[] { "1" }, PgRows("select id from " + other));
        }

        [Fact]
        public void SeveralCsvFilesImportAtOnceIntoTablesNamedAfterThem()
        {
            var files = new[] { "north", "south" }.Select(n => Path.Combine(dir, n + ".csv")).ToList();
            File.WriteAllText(files[0], "code,city\nN1,Oslo\nN2,Tromsø\n");
            File.WriteAllText(files[1], "code,city\nS1,Rome\n");
            // With the prefix and suffix set below, the file names north and south give exactly
            // these two names.
            string north = PgTable("multi_north"), south = PgTable("multi_south");
            RunJob("Multi-file data import", () => ImporterMulti.ImportFiles(TestSettings.PgCs),
                new Dictionary<Type, Action<Form>> { { typeof(frmImportMany), f =>
                {
                    // The files as the open-file dialog adds them; tables are nmt_<file>_<tag>.
                    foreach (string file in files)
                        typeof(frmImportMany).GetMethod("AddEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new FileInfo(file) });
                    // Prefix and suffix wrap each file name to form its table name.
                    Find<TextBox>(f, "edtPrefix").Text = "nmt_multi";
                    Find<TextBox>(f, "edtSuffix").Text = tag;
                    // Makes 'code,city' the column names rather than a row of data.
                    Find<CheckBox>(f, "chkFirstRowHeaders").Checked = true;
                    Click(Find<Button>(f, "btnOK"));
                } } });
            // 'Tromsø' checks that non-ASCII text survives the import.
            Assert.Equal(new[] { "N1|Oslo", "N2|Tromsø" }, PgRows("select code, city from " + north + " order by code"));
            Assert.Equal(new[] { "S1|Rome" }, PgRows("select code, city from " + south));
            // Every column is a VARCHAR of the default length.
            Assert.Equal(new[] { "character varying|100", "character varying|100" },
                PgRows("select data_type, character_maximum_length from information_schema.columns where table_name = '" + north + "'"));
        }

        /// <summary>Tools > Import File into a new table on PostgreSQL or MariaDB, as the user answers it; gives the table's rows.</summary>
        List<string> ImportFileFromMenu(frmMain main, bool my, string file, string table)
        {
            // The main window's own file dialog, reached by reflection, is pointed at the temp
            // folder before the menu shows it.
            var dlg = (FileDialog)typeof(frmMain).GetField("dlgConvert", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            dlg.InitialDirectory = dir;
            dlg.FilterIndex = 4; // All files (*.*)
            (my ? myTables : pgTables).Add(table);
            // The steps answer the connection dialog for the chosen engine, the file dialog, the
            // file-kind choice for a .txt file and the import wizard; a step a file does not need,
            // such as frmSelectValue for CSV, simply never runs.
            RunJob("Data import job", () => Menu(main, "mnuImportFile"), new Dictionary<Type, Action<Form>> {
                { typeof(frmEditConnection), my ? Connect(DatabaseUtils.DataProviderType.MySqlNative, MyCs) : Connect(DatabaseUtils.DataProviderType.PostgreSQLNative, TestSettings.PgCs) },
                // The file's name typed once the dialog has listed its folder, then Open.
                { FileDialogForm, f =>
                {
                    // Reads Mono's private FileDialog fields from dlg, the dialog object that
                    // showed this form.
                    Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                    // A second timer polls every 200 ms, because the file list fills only after
                    // the form shows; the step itself returns at once.
                    var timer = new System.Windows.Forms.Timer { Interval = 200 };
                    timer.Tick += (s, e) =>
                    {
                        // Once the form is hidden the timer disposes itself; while the list is
                        // filled, the selection is cleared so the typed name, not a listed file,
                        // is what Open takes.
                        if (!f.Visible) timer.Dispose();
                        else if (((ListView)field("mwfFileView")).Items.Count > 0)
                        {
                            ((ListView)field("mwfFileView")).SelectedItems.Clear();
                            ((ComboBox)field("fileNameComboBox")).Text = file;
                            Click((Button)field("openSaveButton"));
                        }
                    };
                    timer.Start();
                } },
                // A .txt file: its fields are of fixed width.
                { typeof(frmSelectValue), f =>
                {
                    // Picks the fixed-width choice by its text in the form's one list box, then
                    // its one OK button.
                    f.Controls.OfType<ListBox>().Single().SelectedItem = "Fixed Width Columns File";
                    Click(f.Controls.OfType<Button>().Single(b => b.Text == "OK"));
                } },
                { typeof(frmImportWizard), f => { NameTable(f, table); Click(Find<Button>(f, "btnFinish")); } } });
            // order by 1 sorts by the first column, the id, whatever name it got in the new table.
            string sql = "select * from " + table + " order by 1";
            return my ? Rows(new MySqlConnection(MyCs), sql) : PgRows(sql);
        }

        [Fact]
        public void ImportFileMenuLoadsCsvFixedWidthExcelAndZippedFilesIntoNewTablesOnPostgreSQLAndMariaDB()
        {
            var files = new[] { "people.csv", "people.txt", "people.xlsx", "people.zip" }.Select(n => Path.Combine(dir, n)).ToList();
            File.WriteAllText(files[0], "id,name,price\n1,Ann,1.5\n2,\"Smith, Bob\",22.25\n");
            // The fixed-width form of the same rows, its columns aligned with spaces.
            File.WriteAllText(files[1], "ID  NAME       PRICE\n1   Ann        1.50\n2   Smith, Bob 22.25\n");
            using (var p = new ExcelPackage(new FileInfo(files[2])))
            {
                p.Workbook.Worksheets.Add("Data").Cells["A1"].LoadFromArrays(new[] {
                    new object[] { "id", "name", "price" }, new object[] { 1, "Ann", 1.5 }, new object[] { 2, "Smith, Bob", 22.25 } });
                p.Save();
            }
            // The zip holds only the CSV, so it is expected to give the same rows.
            new FileArchiver().CreateZIP(files[3], new List<string> { files[0] }, null, false);
            // One main window serves all eight imports, the four files on PostgreSQL and then on
            // MariaDB; the extension keeps names apart, e.g. nmt_file_zip_<tag>.
            using (var main = new frmMain())
                foreach (bool my in new[] { false, true })
                    foreach (string file in files)
                        Assert.Equal(new[] { "1|Ann|1.50", "2|Smith, Bob|22.25" }, ImportFileFromMenu(main, my, file, "nmt_file_" + Path.GetExtension(file).Substring(1) + "_" + tag));
        }

        [Fact]
        public void ImportFileMenuLoadsAnExcelDateColumnAsDatesAndLargeNumbersAsIntegersOnPostgreSQLAndMariaDB()
        {
            // A date format of the file's own (as openpyxl writes yyyy-mm-dd), not one of Excel's built-in ones
            string xlsx = Path.Combine(dir, "dates.xlsx");
            using (var p = new ExcelPackage(new FileInfo(xlsx)))
            {
                var sheet = p.Workbook.Worksheets.Add("Data");
                // The n column holds 40000 and 2, both expected back as plain integers.
                sheet.Cells["A1"].LoadFromArrays(new[] { new object[] { "n", "day" }, new object[] { 40000, new DateTime(2024, 1, 2) }, new object[] { 2, new DateTime(2024, 2, 29) } });
                // Only the two data cells get the custom format; the header row stays text.
                sheet.Cells["B2:B3"].Style.Numberformat.Format = "yyyy-mm-dd";
                p.Save();
            }
            using (var main = new frmMain())
                foreach (bool my in new[] { false, true })
                    Assert.Equal(new[] { "2|02/29/2024 00:00:00", "40000|01/02/2024 00:00:00" }, ImportFileFromMenu(main, my, xlsx, "nmt_dates_" + tag));
        }

        [Fact]
        public void ImportFilesMenuLoadsIntoTheDatabasePickedAndRefusesATableThatExistsThere()
        {
            // A database for this run, with pooling off so no pooled connection stays open to it
            // when it is dropped.
            string db = "nmt_many_" + tag, dbCs = new NpgsqlConnectionStringBuilder(TestSettings.PgCs) { Database = db, Pooling = false }.ToString();
            PgRows("create database " + db);
            var files = new[] { "north", "south" }.Select(n => Path.Combine(dir, n + ".csv")).ToList();
            File.WriteAllText(files[0], "code,city\nN1,Oslo\nN2,Tromsø\n");
            File.WriteAllText(files[1], "code,city\nS1,Rome\n");
            // All four names are recorded though they live in db; Dispose's DROP IF EXISTS on the
            // default database finds none of them, and dropping db removes them.
            string north = PgTable("many_north"), south = PgTable("many_south"), north2 = PgTable("many2_north"), south2 = PgTable("many2_south");
            var boxes = new List<string>();
            try
            {
                // Only north exists in db, so the first OK must fail validation.
                PgRows("create table " + north + " (x int)", dbCs);
                // The server's databases as a fresh start lists them (another test may have cached them before this one was made).
                ObjectCacheManager.GetObjectCache(TestSettings.PgCs).Clear();
                using (var main = new frmMain())
                    RunJob("Multi-file data import", () => Menu(main, "mnuImportFiles"), new Dictionary<Type, Action<Form>> {
                        { typeof(frmEditConnection), Connect(DatabaseUtils.DataProviderType.PostgreSQLNative, TestSettings.PgCs) },
                        { MessageBoxForm, f => { boxes.Add((string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)); f.Close(); } },
                        { typeof(frmImportMany), f =>
                        {
                            foreach (string file in files)
                                typeof(frmImportMany).GetMethod("AddEntry", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { new FileInfo(file) });
                            // Choosing db sends the import there rather than to the connection's
                            // own database.
                            Find<ComboBox>(f, "cbxDB").SelectedItem = db;
                            Find<TextBox>(f, "edtPrefix").Text = "nmt_many";
                            Find<TextBox>(f, "edtSuffix").Text = tag;
                            Find<CheckBox>(f, "chkFirstRowHeaders").Checked = true;
                            // The first OK shows the validation box, which the MessageBoxForm step
                            // closes, and the form stays open for the second try.
                            Click(Find<Button>(f, "btnOK"));
                            // Refused: the first table exists in the database picked.
                            Find<TextBox>(f, "edtPrefix").Text = "nmt_many2";
                            // The nmt_many2 names are free in db, so this OK starts the job.
                            Click(Find<Button>(f, "btnOK"));
                        } } });
                // Exactly one box appeared, so the second OK passed validation.
                Assert.Equal(new[] { "There were one or more validation errors:\r\n\r\nTable `" + north + "` exists in target database." }, boxes);
                Assert.Equal(new[] { "N1|Oslo", "N2|Tromsø" }, PgRows("select code, city from " + north2 + " order by code", dbCs));
                Assert.Equal(new[] { "S1|Rome" }, PgRows("select code, city from " + south2, dbCs));
            }
            finally
            {
                // WITH (FORCE) drops the database even while sessions are still connected to it.
                PgRows("drop database " + db + " with (force)");
            }
        }

        [Fact]
        public void TableTransfersFromMariaDBToPostgreSQL()
        {
            string table = PgTable("xfer");
            // The source table has a key, text, a decimal, a date and a TINYINT(1), plus a row of
            // NULLs and zeros.
            using (var cn = new MySqlConnection(MyCs))
            {
                cn.Open();
                foreach (string sql in new[] { "DROP TABLE IF EXISTS " + table,
                    "CREATE TABLE " + table + " (id INT PRIMARY KEY, name VARCHAR(20), amount DECIMAL(8,2), created DATE, active TINYINT(1))",
                    "INSERT INTO " + table + " VALUES (1, 'Ann', 10.5, '2024-02-29', 1), (2, NULL, -3.25, NULL, 0)" })
                    new MySqlCommand(sql, cn).ExecuteNonQuery();
            }
            try
            {
                var steps = MariaDBTablePicked(table);
                // The transfer shows one more form, accepted with its defaults.
                steps.Add(typeof(frmTransferTables), f => Click(Find<Button>(f, "btnOK")));
                RunJob("Database transfer", () => ImporterDB.Import(TestSettings.PgCs), steps);
                // TINYINT(1) arrives as boolean ('True'/'False'), NULLs as empty strings and the
                // decimal with two places.
                Assert.Equal(new[] { "1|Ann|10.50|02/29/2024 00:00:00|True", "2||-3.25||False" }, PgRows("select id, name, amount, created, active from " + table + " order by id"));
                // CHECK constraints are left out, so the primary key must be the only other
                // constraint on the copy.
                Assert.Equal(new[] { "PRIMARY KEY" }, PgRows("select constraint_type from information_schema.table_constraints where constraint_type <> 'CHECK' and table_name = '" + table + "'"));
            }
            finally
            {
                // The MariaDB source is dropped here; Dispose drops the PostgreSQL copy that
                // PgTable recorded.
                using (var cn = new MySqlConnection(MyCs))
                {
                    cn.Open();
                    new MySqlCommand("DROP TABLE IF EXISTS " + table, cn).ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void ConvertDDLMenuShowsAMariaDBTableAsPostgreSQLDDLInTheDDLEditor()
        {
            string table = "nmt_ddl_" + tag;
            myTables.Add(table);
            // Rows runs the DDL on MariaDB and returns no rows.
            Rows(new MySqlConnection(MyCs), "CREATE TABLE " + table + " (id INT PRIMARY KEY, active TINYINT(1) NOT NULL DEFAULT 1, name VARCHAR(20))");
            using (var main = new frmMain())
            {
                var steps = MariaDBTablePicked(table);
                // The conversion's target is PostgreSQL, connected like an import's.
                steps.Add(typeof(frmEditConnection), Connect(DatabaseUtils.DataProviderType.PostgreSQLNative, TestSettings.PgCs));
                // No job is awaited: the Dialogs object is disposed once the menu click returns,
                // which asserts that no unexpected dialog showed.
                using (new Dialogs(steps))
                    Menu(main, "mnuConvertDDLfromAnotherDatabase");
                // Exactly one DDL editor must be open as a child of the main window.
                var editor = main.MdiChildren.OfType<frmEditDDL>().Single();
                var tree = (TreeView)typeof(frmEditDDL).GetField("trvObjects", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                // The table's node is one level below the group nodes; it is selected before the
                // script is read.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == table);
                string ddl = SQLEditor.GetSelectionOrText((Control)typeof(frmEditDDL).GetField("edtScript", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor), true);
                Assert.Matches(@"(?s)CREATE TABLE " + table + @".*id\s+INTEGER NOT NULL.*active\s+BOOLEAN.*name\s+VARCHAR\(20\)", ddl);
                // Recorded before the DDL runs, so Dispose drops the table even if a later assert
                // fails.
                pgTables.Add(table);
                PgRows(ddl); // runs on PostgreSQL, the default a boolean
                // TINYINT(1) DEFAULT 1 became a boolean whose default reads 'true'.
                Assert.Equal(new[] { "true" }, PgRows("select column_default from information_schema.columns where column_name = 'active' and table_name = '" + table + "'"));
                // The editor's schema data set is of the target engine, PostgreSQL, not the
                // source's.
                Assert.Equal(DatabaseUtils.DataProviderType.PostgreSQLNative, ((Nordemex.MPP.Data.DBSchemaDataSet)typeof(frmEditDDL).GetField("ds", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).ProviderType);
            }
        }

        [Fact]
        public void TextFileRecodesToAnotherEncodingAndLineEndings()
        {
            string source = Path.Combine(dir, "latin1.txt"), target = Path.Combine(dir, "utf8.txt");
            // ISO-8859-1 stores ë and Å in one byte each and the lines end in CRLF, so the UTF-8
            // output differs in both its bytes and its line endings.
            File.WriteAllBytes(source, Encoding.GetEncoding("iso-8859-1").GetBytes("Zoë\r\nÅse\r\n"));
            RunJob("File re-code job", () => FileRecoder.RecodeFile(), new Dictionary<Type, Action<Form>> { { typeof(frmTextFileConvertor), f =>
            {
                Find<TextBox>(f, "edtSource").Text = source;
                Find<TextBox>(f, "edtDestination").Text = target;
                Find<EncodingsComboBox>(f, "cbxSourceEncoding").Selected = "iso-8859-1";
                Find<EncodingsComboBox>(f, "cbxDestinationEncoding").Selected = "utf-8";
                // The combo lists the text LineEndingToString gives, so the item is chosen by that
                // text.
                Find<ComboBox>(f, "cbxLineEndings").SelectedItem = FileUtils.LineEndingToString(FileUtils.LineEnding.Unix);
                // The expected output begins with the three UTF-8 BOM bytes this box asks for.
                Find<CheckBox>(f, "chkWriteBOM").Checked = true;
                Click(Find<Button>(f, "btnOK"));
            } } });
            // The separator goes between lines only.
            Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }.Concat(Encoding.UTF8.GetBytes("Zoë\nÅse")), File.ReadAllBytes(target));
        }
    }
}
