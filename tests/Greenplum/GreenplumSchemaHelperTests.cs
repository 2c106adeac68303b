/*
 * Integration tests drive the Greenplum schema helper over a live server, checking table browsing,
 * DDL, table sizes, sessions and CSV import and export. WithSchema runs each test in a throwaway
 * schema: it drops and recreates the schema, fills the schema name into each setup statement's
 * {0}, hands the test a helper with its server version, and drops the schema again even if the
 * test fails. Exec and Scalar open their own Npgsql connection on every call, so checks read
 * committed state apart from the helper's connections. Field and Call reach private form controls
 * and handlers by reflection, and RunCopy pumps window messages until an import or export job
 * ends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Greenplum;
using Nordemex.MPP.PostgreSQL;
using Npgsql;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.Greenplum
{
	/// <summary>
	/// Needs the Greenplum stand-in of tests/services/start.sh: database gpstandin on port 5433 with stubs/gpcompat
	/// (and DISPLAY for the forms). Each test works in its own schema and drops it.
	/// </summary>
	public class GreenplumSchemaHelperTests
	{
		/// <summary>
		/// Read once when the type initializes; every test, helper and direct connection uses this
		/// string.
		/// </summary>
		static readonly string CS = TestSettings.GpCs;

		// As the program's start registers them: a PostgreSQL connection whose server reports Greenplum gets the Greenplum helper.
		static ISchemaHelper Helper()
		{
			TestSettings.Init();
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.PostgreSQLNative, typeof(PostgreSQLSchemaHelper));
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.GreenplumNative, typeof(GreenplumSchemaHelper));
			// The helper type is picked here from what the server reports; WithSchema asserts a
			// GreenplumSchemaHelper came back, so a server not reporting Greenplum fails there
			// first.
			return Utilities.CreateSchemaHelper(CS);
		}

		static void Exec(params string[] sqls)
		{
			using (var cn = new NpgsqlConnection(CS))
			{
				// All statements run in order on this one connection with no transaction, so
				// statements before a failing one stay applied.
				cn.Open();
				foreach (var sql in sqls)
					using (var cmd = new NpgsqlCommand(sql, cn))
						cmd.ExecuteNonQuery();
			}
		}

		static object Scalar(string sql)
		{
			using (var cn = new NpgsqlConnection(CS))
			{
				cn.Open();
				// ExecuteScalar returns the first column of the first row boxed as the server's
				// type; count(*) comes back as a long, which is why the import test compares with
				// 0L.
				return new NpgsqlCommand(sql, cn).ExecuteScalar();
			}
		}

		static void WithSchema(string schema, Action<ISchemaHelper, VersionInfo> test, params string[] setup)
		{
			// Dropping first clears a schema left by an aborted run; for example "CREATE TABLE
			// {0}.orders ..." with schema nmt_gp_ddl becomes "CREATE TABLE nmt_gp_ddl.orders ...",
			// so a literal brace in setup SQL would need doubling.
			Exec(new[] { "DROP SCHEMA IF EXISTS " + schema + " CASCADE", "CREATE SCHEMA " + schema }.Concat(setup.Select(s => string.Format(s, schema))).ToArray());
			try
			{
				using (var h = Helper())
				{
					Assert.IsType<GreenplumSchemaHelper>(h);
					test(h, h.ServerVersion);
				}
			}
			finally { Exec("DROP SCHEMA IF EXISTS " + schema + " CASCADE"); }
		}

		static T Field<T>(object o, string name)
		{
			// Only fields declared on the object's own runtime class are found; a private field of
			// a base class is not, and a wrong name ends in a NullReferenceException from
			// GetValue.
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static void Call(object o, string name, params object[] args)
		{
			// Invoke wraps anything the method throws in a TargetInvocationException, which the
			// import test unwraps through InnerException.
			o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
		}

		/// <summary>
		/// Orders gets no explicit distribution, yet the tests expect it distributed by its key id;
		/// events is distributed by kind then n, and logs by NULL, which the DDL test expects as
		/// random distribution. The 500 rows and the ANALYZE give orders a nonzero size and a row
		/// estimate of 500.
		/// </summary>
		static readonly string[] Sales = {
			"CREATE TABLE {0}.orders (id int PRIMARY KEY, cust int, amount numeric(10,2))",
			"CREATE TABLE {0}.events (ts timestamp, kind text, n int)",
			"SELECT gpcompat.distributed_by('{0}.events', ARRAY['kind', 'n'])",
			"CREATE TABLE {0}.logs (line text)",
			"SELECT gpcompat.distributed_by('{0}.logs', NULL)",
			"INSERT INTO {0}.orders SELECT g, g % 7, g * 1.5 FROM generate_series(1, 500) g",
			"ANALYZE {0}.orders" };

		static DBObjectInfo Table(ISchemaHelper h, VersionInfo v, string schema, string name)
		{
			// Single fails the test unless the name filter matches exactly one table.
			return h.GetTables(-1, schema, name, true, v).Single();
		}

		[Fact]
		public void Browse_TablesWithTheirDistribution()
		{
			WithSchema("nmt_gp_browse", (h, v) =>
			{
				Assert.True(v.IsGreenplum);
				Assert.False(v.IsPostgreSQL);
				Assert.Equal(4, v.Major);
				Assert.Equal("Distributed By", h.DistributeOnName);
				var sizes = new Dictionary<long, decimal>();
				var db = h.GetDatabases("gpstandin", true, ref sizes).Single();
				Assert.True(sizes[db.ID] > 0);
				// Names are expected in alphabetical order, not in the order the setup created the
				// tables.
				Assert.Equal(new[] { "events", "logs", "orders" }, h.GetTables(-1, "nmt_gp_browse", null, v).Select(t => t.Name).ToArray());
				Assert.Equal(1, Table(h, v, "nmt_gp_browse", "orders").DistributeOnCount);
				var events = Table(h, v, "nmt_gp_browse", "events");
				Assert.Equal(2, events.DistributeOnCount);
				// DistribOnIndex gives a column's 1-based place in the distribution key, or -1
				// when the column is outside it: ts is not in the key, kind is first and n second.
				Assert.Equal(new[] { "ts:-1", "kind:1", "n:2" }, h.GetColumns(events.ID, v)[events.ID].Select(c => c.Name + ":" + c.DistribOnIndex).ToArray());
				// gp_toolkit may be listed, but only when it is flagged as a system schema.
				Assert.DoesNotContain(h.GetSchemas(-1), s => s.Name == "gp_toolkit" && !s.IsSystem);
			}, Sales);
		}

		static string Ddl(ISchemaHelper h, VersionInfo v, DBObjectInfo t)
		{
			// FirstOrDefault leaves the primary key null for the tables without one, events and
			// logs.
			return h.GetTableDDL(t, h.GetColumns(t.ID, v)[t.ID], h.GetPrimaryKeyColumns(t.ID, -1, v).Values.FirstOrDefault(), null, null,
				null, null, null, true, false, true, true, false);
		}

		[Fact]
		public void Ddl_WithDistributionKeys_AndRedistributeScript()
		{
			WithSchema("nmt_gp_ddl", (h, v) =>
			{
				var events = Table(h, v, "nmt_gp_ddl", "events");
				Assert.Contains("DISTRIBUTED BY (kind, n)", Ddl(h, v, events));
				Assert.Contains("DISTRIBUTED BY (id)", Ddl(h, v, Table(h, v, "nmt_gp_ddl", "orders")));
				var logs = Table(h, v, "nmt_gp_ddl", "logs");
				var logCols = h.GetColumns(logs.ID, v)[logs.ID];
				Assert.Contains("DISTRIBUTED RANDOMLY", Ddl(h, v, logs));
				string script = h.GetRedistributeTableScript(logs, logCols, null, null, null, null, null, null, null, true, false, true, true);
				// The script sets random distribution and then reorganizes, two statements in that
				// order; the platform newline is turned into CRLF so the comparison holds on any
				// system.
				Assert.Equal("ALTER TABLE nmt_gp_ddl.logs SET\r\nDISTRIBUTED RANDOMLY;\r\nALTER TABLE nmt_gp_ddl.logs SET\r\nWITH (REORGANIZE=true);\r\n",
					script.Replace(Environment.NewLine, "\r\n"));
			}, Sales);
		}

		/// <summary>The connection string the connection dialog makes for its Greenplum ODBC engine on the stand-in.</summary>
		static string DialogOdbcConnectionString()
		{
			Nordemex.MPP.Workbench.Engines.Register();
			using (var frm = new Nordemex.MPP.Workbench.frmEditConnection(Tools.Workbench))
			{
				frm.Engine = DatabaseUtils.DataProviderType.GreenplumODBC;
				frm.Server = "127.0.0.1"; frm.Port = 5433; frm.User = frm.Password = "nmtest"; frm.Database = "gpstandin";
				return frm.ConnectionString;
			}
		}

		/// <summary>The connection dialog's Greenplum ODBC engine ("PostgreSQL Unicode", the ODBC driver stand-in on a Greenplum
		/// server): a table's columns with their distribution, and its DDL.</summary>
		[Fact]
		public void OdbcEngineOfTheDialog_ColumnsDistributionAndDdl()
		{
			// The checks run through a second helper made from the dialog's ODBC string and expect
			// the same distribution results as the native helper; the native one is not used.
			WithSchema("nmt_gp_odbc", (native, nv) =>
			{
				using (var h = Utilities.CreateSchemaHelper(DialogOdbcConnectionString()))
				{
					var v = h.ServerVersion;
					var events = Table(h, v, "nmt_gp_odbc", "events");
					Assert.Equal(new[] { "ts:-1", "kind:1", "n:2" }, h.GetColumns(events.ID, v)[events.ID].Select(c => c.Name + ":" + c.DistribOnIndex).ToArray());
					Assert.Contains("DISTRIBUTED BY (kind, n)", Ddl(h, v, events));
				}
			}, Sales);
		}

		[Fact]
		public void TableSizes_SizesOptionsAndTreemapOfTheDatabase()
		{
			WithSchema("nmt_gp_size", (h, v) =>
			{
				// The storage tab lists the tables on the search path.
				using (var form = (Form)h.CreateTableSizesForm(CS + ";Search Path=nmt_gp_size,gpcompat,pg_catalog,pgcompat", v, true, false, null, "gpstandin"))
				{
					var sizes = (DataTable)Field<DataGridView>(form, "gvMain").DataSource;
					var orders = sizes.Select("Schema = 'nmt_gp_size' and Name = 'orders'").Single();
					// Compared as boxed objects, so the grid's value must match pg_relation_size
					// in type as well as in value.
					Assert.Equal(Scalar("select pg_relation_size('nmt_gp_size.orders')"), orders["Table Size"]);
					Assert.True(Convert.ToInt64(orders["Indexes Size"]) > 0);
					Assert.Equal(500.0, Convert.ToDouble(orders["Rows (est.)"]));
					Assert.Equal(0m, Convert.ToDecimal(orders["Data Skew"]));
					// Each tab loads as its refresh button is pressed.
					Field<TabControl>(form, "tabMain").SelectedIndex = 1;
					Call(form, "tbtnRefresh_Click", null, EventArgs.Empty);
					var options = (DataTable)Field<DataGridView>(form, "gvTableOptions").DataSource;
					Assert.Contains(options.Rows.Cast<DataRow>(), r => (string)r["Table Name"] == "orders" && (string)r["Storage Type"] == "heap");
					Field<TabControl>(form, "tabMain").SelectedIndex = 2;
					Call(form, "tbtnRefresh_Click", null, EventArgs.Empty);
					Assert.True(Field<Nordemex.MPP.UI.Charting.ctlTreeChart>(form, "ctlChart").HasDatasource);
				}
			}, Sales);
		}

		[Fact]
		public void TableSizes_OfTheDatabasePickedAfterASchema()
		{
			WithSchema("nmt_gp_size2", (h, v) =>
			{
				// No search path here, so the schema must be picked from the combo box before the
				// database.
				using (var form = (Form)h.CreateTableSizesForm(CS, v, true, false, null, "gpstandin"))
				{
					var schemas = Field<ToolStripComboBox>(form, "cbxSchema");
					schemas.SelectedItem = schemas.Items.Cast<object>().Single(i => i.ToString() == "nmt_gp_size2");
					// Picking a database after the schema must reload the grid, and every row must
					// then carry that database in its db column.
					Field<ToolStripComboBox>(form, "cbxDatabases").SelectedItem = "nmtest";
					var sizes = (DataTable)Field<DataGridView>(form, "gvMain").DataSource;
					Assert.NotEmpty(sizes.Rows);
					Assert.All(sizes.Rows.Cast<DataRow>(), r => Assert.Equal("nmtest", r["db"]));
				}
			}, Sales);
		}

		[Fact]
		public void Sessions_ListedWithTheirQueryAndOneKilled()
		{
			WithSchema("nmt_gp_sess", (h, v) =>
			{
				using (var other = new NpgsqlConnection(CS))
				{
					other.Open();
					// The server process id of the second connection, which is the session the
					// test lists and then kills.
					int pid = other.ProcessID;
					string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
					var ds = h.GetSessions("gpstandin", "nmtest", null, null, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol);
					var row = ds.Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt64(r[idCol]) == pid);
					// An idle connection shows empty query text.
					Assert.Equal("", row[sqlCol]);
					h.KillSession(pid, false);
					// Lists all sessions with no filters up to 50 times at 100 ms, about five
					// seconds, until the pid is gone; the loop ends either way, and the final
					// check is that the killed connection no longer works.
					for (int i = 0; i < 50 && h.GetSessions(null, null, null, null, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol)
						.Tables[0].Rows.Cast<DataRow>().Any(r => Convert.ToInt64(r[idCol]) == pid); i++)
						Thread.Sleep(100);
					Assert.ThrowsAny<Exception>(() => new NpgsqlCommand("select 1", other).ExecuteScalar());
				}
			});
		}

		// Runs the import/export dialog as its OK button does and waits for the job's end.
		static JobFinishedEventArgs RunCopy(Form form, string file, bool headers = true)
		{
			Field<TextBox>(form, "edtFile").Text = file;
			Field<ComboBox>(form, "cbxFormat").SelectedIndex = 1;
			Field<CheckBox>(form, "chkHasHeaders").Checked = headers;
			JobFinishedEventArgs result = null;
			// The job may end on another thread; the event lets the waiting loop see it.
			var done = new ManualResetEvent(false);
			((IJob)form).JobFinished += (s, e) => { result = e; done.Set(); };
			// The job monitor lives on the window thread, as the program's main window opens it.
			if (BaseConfig.Cfg.MainForm == null || BaseConfig.Cfg.MainForm.IsDisposed || !BaseConfig.Cfg.MainForm.IsHandleCreated || BaseConfig.Cfg.MainForm.InvokeRequired)
			{
				// A new MDI main window is made when the configured one is missing, disposed, has
				// no handle or belongs to another thread, so the monitor opens on this thread.
				BaseConfig.Cfg.MainForm = new Form { IsMdiContainer = true };
				BaseConfig.Cfg.MainForm.Show();
			}
			Nordemex.MPP.UI.frmJobMonitor.ShowMonitor();
			Call(form, "btnOk_Click", null, EventArgs.Empty);
			// The worker hands its calls to the form's thread, as to the program's message loop.
			for (int i = 0; i < 600 && !done.WaitOne(50); i++)
				Application.DoEvents();
			Assert.NotNull(result);
			return result;
		}

		[Fact]
		public void CopyImportAndExport_OfACsvFile()
		{
			WithSchema("nmt_gp_copy", (h, v) =>
			{
				var db = h.GetDatabases("gpstandin").Single();
				var table = Table(h, v, "nmt_gp_copy", "people");
				var columns = h.GetColumns(table.ID, v)[table.ID];
				string inFile = Path.GetTempFileName(), outFile = Path.GetTempFileName();
				// The data rows cover a quoted field holding a comma, an empty last field and a
				// non-ASCII letter.
				File.WriteAllText(inFile, "id,name,city\r\n1,Ann,Oslo\r\n2,\"Smith, Bob\",\r\n3,Zoë,Bergen\r\n");
				try
				{
					using (var form = h.GetDataImportForm(CS, db, table, true, false, columns))
					{
						var r = RunCopy(form, inFile);
						Assert.Null(r.Error);
						Assert.Contains("Rows Affected: 4", r.Message);
					}
					// The empty city field is stored as NULL, shown here as '-'.
					Assert.Equal("1|Ann|Oslo 2|Smith, Bob|- 3|Zoë|Bergen",
						Scalar("select string_agg(id || '|' || name || '|' || coalesce(city, '-'), ' ' order by id) from nmt_gp_copy.people"));
					using (var form = h.GetDataExportForm(CS, db, table, true, false, columns))
					{
						Field<TextBox>(form, "edtOrderBy").Text = "id";
						Assert.Null(RunCopy(form, outFile).Error);
					}
					// The export writes LF line ends, quotes only the field holding a comma and
					// leaves the NULL city empty.
					Assert.Equal("id,name,city\n1,Ann,Oslo\n2,\"Smith, Bob\",\n3,Zoë,Bergen\n", File.ReadAllText(outFile));
					using (var form = h.GetDataImportForm(CS, db, table, true, false, columns))
					{
						File.WriteAllText(inFile, "id,name,city\r\nx,Bad,Row\r\n");
						// An id of x fails the import with the server's integer parse error,
						// reported through Error rather than thrown.
						Assert.Contains("invalid input syntax for type integer", RunCopy(form, inFile).Error.Message);
					}
				}
				finally { File.Delete(inFile); File.Delete(outFile); }
			}, "CREATE TABLE {0}.people (id int PRIMARY KEY, name varchar(50) NOT NULL, city text)");
		}

		[Fact]
		public void CopyExport_OfNoRowsAndOfLongMultibyteRows()
		{
			WithSchema("h3_gp_export", (h, v) =>
			{
				var db = h.GetDatabases("gpstandin").Single();
				var table = Table(h, v, "h3_gp_export", "notes");
				var columns = h.GetColumns(table.ID, v)[table.ID];
				string outFile = Path.GetTempFileName();
				try
				{
					using (var form = h.GetDataExportForm(CS, db, table, true, false, columns))
						Assert.Null(RunCopy(form, outFile, false).Error);
					// With no rows and headers off, the export writes an empty file.
					Assert.Equal(string.Empty, File.ReadAllText(outFile));
					// Each body is x plus 3000 euro signs of three bytes each in UTF-8, about 9 KB
					// per row across 20 rows.
					Exec("INSERT INTO h3_gp_export.notes SELECT g, 'x' || repeat('€', 3000) FROM generate_series(1, 20) g");
					using (var form = h.GetDataExportForm(CS, db, table, true, false, columns))
					{
						Field<TextBox>(form, "edtOrderBy").Text = "id";
						Assert.Null(RunCopy(form, outFile, false).Error);
					}
					Assert.Equal(string.Concat(Enumerable.Range(1, 20).Select(i => i + ",x" + new string('€', 3000) + "\n")), File.ReadAllText(outFile));
				}
				finally { File.Delete(outFile); }
			}, "CREATE TABLE {0}.notes (id int, body text)");
		}

		[Fact]
		public void CopyImport_CsvWithBackslashEscapes_AndNothingKeptOnAReadError()
		{
			WithSchema("h3_gp_import", (h, v) =>
			{
				var db = h.GetDatabases("gpstandin").Single();
				var table = Table(h, v, "h3_gp_import", "people");
				var columns = h.GetColumns(table.ID, v)[table.ID];
				string inFile = Path.GetTempFileName();
				// The quoted name holds quotes escaped by backslashes, which load correctly only
				// once the escape character is set to a backslash.
				File.WriteAllText(inFile, "id,name\r\n1,\"Say \\\"hi\\\"\"\r\n");
				try
				{
					// The analyzer hands on the connection dialog's Greenplum ODBC connection string.
					using (var form = h.GetDataImportForm(DialogOdbcConnectionString(), db, table, true, false, columns))
					{
						Field<ComboBox>(form, "cbxEscape").Text = "\\";
						Assert.Null(RunCopy(form, inFile).Error);
					}
					Assert.Equal("Say \"hi\"", Scalar("select name from h3_gp_import.people"));
					Exec("TRUNCATE h3_gp_import.people");
					// The file fails to read after its first rows, as a dropped network share does.
					using (var form = h.GetDataImportForm(CS, db, table, true, false, columns))
					using (var cn = new NpgsqlConnection(CS))
					{
						cn.Open();
						// The statement the form builds for this table, read by reflection so
						// DoImport can be run directly on a stream that fails.
						var sql = (string)form.GetType().GetProperty("SQL", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
						// Two tab-separated rows, all returned by the first read; the next read
						// throws.
						var file = new FailingStream(System.Text.Encoding.UTF8.GetBytes("1\tAnn\n2\tBob\n"));
						// The arguments follow DoImport's parameter order: two encodings,
						// connection, command, stream and 0.
						var args = new object[] { System.Text.Encoding.UTF8, System.Text.Encoding.UTF8, cn, new NpgsqlCommand(sql, cn), file, 0 };
						var x = Assert.Throws<TargetInvocationException>(() => Call(form, "DoImport", args));
						Assert.IsType<IOException>(x.InnerException);
					}
					// A count of 0 shows that the rows read before the failure were not kept.
					Assert.Equal(0L, Scalar("select count(*) from h3_gp_import.people"));
				}
				finally { File.Delete(inFile); }
			}, "CREATE TABLE {0}.people (id int, name text)");
		}

		// Hands out its bytes on the first read and fails on the next.
		class FailingStream : MemoryStream
		{
			/// <summary>
			/// Set by the first Read; every later Read throws, even if bytes remain because the
			/// first call asked for fewer than the data holds.
			/// </summary>
			bool read;
			public FailingStream(byte[] data) : base(data) { }
			public override int Read(byte[] buffer, int offset, int count)
			{
				if (read)
					throw new IOException("The network path is no longer available.");
				read = true;
				return base.Read(buffer, offset, count);
			}
		}
	}
}
