/*
 * Runs the PostgreSQL schema helper against a live server and checks what it reads, the scripts it
 * writes and the changes it makes. Most tests go through WithSchema, which recreates a schema,
 * runs setup SQL filled in by Setup and builds the helper through the program's provider
 * registration. It drops the schema afterwards even when the test fails. Generated DDL is proved
 * by executing it, often in a second schema reached by rewriting the schema prefix, and then
 * reading catalog values back through Exec and Scalar on separate connections. Schema compares
 * diff two Snapshot calls taken before and after a change, and the last test uses the Greenplum
 * helper instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Data;
using Nordemex.MPP.PostgreSQL;
using Npgsql;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.PostgreSQL
{
	/// <summary>
	/// Needs the PostgreSQL of tests/services/start.sh (PG_TEST_CS, a superuser; stubs/pgcompat loaded).
	/// Each test works in its own schema and drops it.
	/// </summary>
	public class PostgreSQLSchemaHelperTests
	{
		static string CS { get { return TestSettings.PgCs; } }

		// The helper as the program creates it: registered for its provider type at start-up, made from a connection string.
		static ISchemaHelper Helper(string cs = null)
		{
			TestSettings.Init();
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.PostgreSQLNative, typeof(PostgreSQLSchemaHelper));
			// A null cs falls back to the default connection string; callers pass their own to add
			// options such as a search path.
			return Utilities.CreateSchemaHelper(cs ?? CS);
		}

		static void Exec(params string[] sqls)
		{
			// All statements share one connection and run in order without a transaction, so a
			// failing one throws and leaves the earlier ones applied.
			using (var cn = new NpgsqlConnection(CS))
			{
				cn.Open();
				foreach (var sql in sqls)
					using (var cmd = new NpgsqlCommand(sql, cn))
						cmd.ExecuteNonQuery();
			}
		}

		static void WithSchema(string schema, string[] setup, Action<ISchemaHelper, VersionInfo> test, string cs = null)
		{
			// The drop comes first so that a schema left by an interrupted run cannot make CREATE
			// SCHEMA fail; the setup statements follow in order.
			Exec(new[] { "DROP SCHEMA IF EXISTS " + schema + " CASCADE", "CREATE SCHEMA " + schema }.Concat(setup).ToArray());
			try
			{
				using (var h = Helper(cs))
				{
					// The helper is disposed before the finally block drops the schema; IsType
					// fails the test if the registration produced another helper class.
					Assert.IsType<PostgreSQLSchemaHelper>(h);
					test(h, h.ServerVersion);
				}
			}
			finally { Exec("DROP SCHEMA IF EXISTS " + schema + " CASCADE"); }
		}

		/// <summary>
		/// Each {0} is the schema name, filled in by Setup. emp brings a primary key, a foreign
		/// key, a default, a check and an index, and the view, function and sequence give one
		/// object of each kind.
		/// </summary>
		static readonly string[] DeptEmp = {
			"CREATE TABLE {0}.dept (id int PRIMARY KEY, name varchar(40) NOT NULL)",
			"CREATE TABLE {0}.emp (id int PRIMARY KEY, dept_id int REFERENCES {0}.dept(id), name text, salary numeric(10,2) DEFAULT 0 CHECK (salary >= 0))",
			"CREATE INDEX emp_name_ix ON {0}.emp (name)",
			"CREATE VIEW {0}.emp_v AS SELECT e.name, d.name AS dept FROM {0}.emp e JOIN {0}.dept d ON d.id = e.dept_id",
			"CREATE FUNCTION {0}.twice(x int) RETURNS int LANGUAGE sql AS 'select 2 * x'",
			"CREATE SEQUENCE {0}.emp_seq INCREMENT 5 MINVALUE 10 CACHE 3" };

		static string[] Setup(string schema, params string[] sqls)
		{
			// string.Format is applied to every statement, so a literal brace in one would have to
			// be doubled.
			return sqls.Select(s => string.Format(s, schema)).ToArray();
		}

		static DBObjectInfo Table(ISchemaHelper h, VersionInfo v, string schema, string name)
		{
			// Single makes the test fail unless exactly one table matches the schema and name.
			return h.GetTables(-1, schema, name, v).Single();
		}

		[Fact]
		public void Browse_ListsTablesKeysIndexViewAndFunction()
		{
			WithSchema("nmt_pg_browse", Setup("nmt_pg_browse", DeptEmp.Concat(new[] { "GRANT SELECT ON {0}.dept TO PUBLIC" }).ToArray()), (h, v) =>
			{
				Assert.True(v.IsPostgreSQL);
				Assert.True(v.Major >= 9);
				Assert.Contains(h.GetDatabases("nmtest", true), d => d.Name == "nmtest");
				Assert.Contains(h.GetSchemas(-1), s => s.Name == "nmt_pg_browse");
				// Tables and columns are compared as ordered arrays, so the helper must list dept
				// before emp and columns in their defined order.
				Assert.Equal(new[] { "dept", "emp" }, h.GetTables(-1, "nmt_pg_browse", null, v).Select(t => t.Name).ToArray());
				var emp = Table(h, v, "nmt_pg_browse", "emp");
				// Privileges (aclitem[]) read as the server writes them
				Assert.Matches(@"^\{nmtest=arwdDxt/nmtest,=r/nmtest\}$", Table(h, v, "nmt_pg_browse", "dept").AccessControlList);
				Assert.Equal(new[] { "id", "dept_id", "name", "salary" }, h.GetColumns(emp.ID, v)[emp.ID].Select(c => c.Name).ToArray());
				Assert.Equal("id", h.GetPrimaryKeyColumns(emp.ID, -1, v)[emp.ID].Single().ColumnName);
				Assert.Contains(h.GetIndexes(emp.ID, -1, v)[emp.ID], i => i.Name == "emp_name_ix");
				Assert.Single(h.GetForeignKeys(emp.ID, -1, v)[emp.ID]);
				Assert.Contains("salary", h.GetCheckConstraints(emp.ID, -1, v)[emp.ID].Single().Definition);
				Assert.Equal("emp_v", h.GetViews(-1, "nmt_pg_browse", null, v).Single().Name);
				Assert.Contains(h.GetUDFsDefinitions(false, v), f => f.Name == "twice" && f.Schema == "nmt_pg_browse");
			});
		}

		[Fact]
		public void Ddl_OfTableAndView()
		{
			// The two added columns check how precision and time-zone types are spelled, such as
			// TIMESTAMP(3) WITH TIME ZONE below.
			WithSchema("nmt_pg_ddl", Setup("nmt_pg_ddl", DeptEmp.Concat(new[] { "ALTER TABLE {0}.emp ADD at timestamptz(3), ADD t timetz" }).ToArray()), (h, v) =>
			{
				var emp = Table(h, v, "nmt_pg_ddl", "emp");
				string ddl = h.GetTableDDL(emp, h.GetColumns(emp.ID, v)[emp.ID], h.GetPrimaryKeyColumns(emp.ID, -1, v)[emp.ID],
					h.GetForeignKeys(emp.ID, -1, v)[emp.ID], null, h.GetIndexes(emp.ID, -1, v)[emp.ID],
					h.GetCheckConstraints(emp.ID, -1, v)[emp.ID], null, true, false, true, true, false);
				Assert.Contains("CREATE TABLE nmt_pg_ddl.emp", ddl);
				Assert.Contains("salary NUMERIC(10, 2) DEFAULT 0", ddl);
				Assert.Contains("at TIMESTAMP(3) WITH TIME ZONE", ddl);
				Assert.Contains("PRIMARY KEY", ddl);
				Assert.Contains("REFERENCES nmt_pg_ddl.dept", ddl);
				Assert.Contains("emp_name_ix", ddl);
				// The script recreates the table elsewhere.
				Exec("CREATE SCHEMA nmt_pg_ddl2", "CREATE TABLE nmt_pg_ddl2.dept (id int PRIMARY KEY)");
				// Replace retargets every qualified name, REFERENCES included, to nmt_pg_ddl2,
				// whose own dept table gives the foreign key a target; any error in the script
				// fails the test, and the copy is dropped either way.
				try { Exec(ddl.Replace("nmt_pg_ddl.", "nmt_pg_ddl2.")); }
				finally { Exec("DROP SCHEMA nmt_pg_ddl2 CASCADE"); }

				var seqs = h.GetSequences(-1, v).Where(q => q.Schema == "nmt_pg_ddl").ToList();
				// GetSequenceDetails must return true and fill in the sequence before
				// GetSequenceDDL can write its increment.
				Assert.True(h.GetSequenceDetails(seqs, v));
				Assert.Contains("INCREMENT BY 5", h.GetSequenceDDL(seqs.Single(), true, false, false, true, false).ToUpper());

				var view = h.GetViews(-1, "nmt_pg_ddl", null, v).Single();
				// big starts null and is passed by ref; only the entry for this view's ID is used.
				Dictionary<long, ViewInfo> big = null;
				var vi = h.GetViewDefinitions(view.ID, -1, ref big)[view.ID];
				string vddl = h.GetViewDDL(view, vi, null, null, true, false, true, true, false);
				Assert.Contains("CREATE", vddl);
				Assert.Contains("VIEW nmt_pg_ddl.emp_v", vddl);
				Assert.Contains("JOIN nmt_pg_ddl.dept", vddl);
			});
		}

		[Fact]
		public void Ddl_OfTableWithTwoTriggersAndCommentedIndexRuns()
		{
			WithSchema("nmt_pg_trg", Setup("nmt_pg_trg",
				"CREATE TABLE {0}.t (id int, name text)",
				"CREATE INDEX t_name_ix ON {0}.t (name)",
				"COMMENT ON INDEX {0}.t_name_ix IS 'By name'",
				"CREATE TRIGGER t_a BEFORE UPDATE ON {0}.t FOR EACH ROW EXECUTE FUNCTION suppress_redundant_updates_trigger()",
				"CREATE TRIGGER t_b BEFORE UPDATE ON {0}.t FOR EACH ROW EXECUTE FUNCTION suppress_redundant_updates_trigger()",
				"COMMENT ON TRIGGER t_a ON {0}.t IS 'Skips no-op updates'"), (h, v) =>
			{
				var t = Table(h, v, "nmt_pg_trg", "t");
				string ddl = h.GetTableDDL(t, h.GetColumns(t.ID, v)[t.ID], null, null, null, h.GetIndexes(t.ID, -1, v)[t.ID],
					null, h.GetTriggers(t.ID, -1, true, v)[t.ID], true, false, true, true, false);
				// The drop and the generated script run in order on one connection, so both
				// comments read below exist again only if the script recreated the index, the
				// triggers and their comments.
				Exec("DROP TABLE nmt_pg_trg.t", ddl);
				Assert.Equal("By name", Scalar("select obj_description('nmt_pg_trg.t_name_ix'::regclass)"));
				Assert.Equal("Skips no-op updates", Scalar("select obj_description(oid, 'pg_trigger') from pg_trigger where tgname = 't_a'"));
			});
		}

		[Fact]
		public void Keys_OfTableWithDroppedFirstColumnAndTwoUniqueKeys()
		{
			WithSchema("nmt_pg_keys", Setup("nmt_pg_keys",
				"CREATE TABLE {0}.t1 (gone int, id int PRIMARY KEY, name text)",
				"ALTER TABLE {0}.t1 DROP COLUMN gone",
				"CREATE TABLE {0}.t2 (id int PRIMARY KEY, code varchar(10) UNIQUE, name varchar(40) UNIQUE)"), (h, v) =>
			{
				// Dropping the first column leaves id at attribute number 2 with a dropped
				// attribute at 1; the key must still resolve to id.
				var t1 = Table(h, v, "nmt_pg_keys", "t1");
				Assert.Equal("id", h.GetPrimaryKeyColumns(t1.ID, -1, v)[t1.ID].Single().ColumnName);
				var t2 = Table(h, v, "nmt_pg_keys", "t2");
				// Each unique key covers one column; the names are sorted so the order the helper
				// returns them in does not matter.
				Assert.Equal(new[] { "code", "name" },
					h.GetUniqueKeyColumns(t2.ID, -1, v)[t2.ID].Select(u => u.Columns.Single().ColumnName).OrderBy(n => n).ToArray());
			});
		}

		[Fact]
		public void Ddl_WithConstraintCommentsRuns()
		{
			WithSchema("nmt_pg_cmt", Setup("nmt_pg_cmt",
				"CREATE TABLE {0}.acc (id int CONSTRAINT acc_pk PRIMARY KEY, bal numeric CONSTRAINT acc_bal_ck CHECK (bal >= 0))",
				"COMMENT ON CONSTRAINT acc_pk ON {0}.acc IS 'Account number'",
				"COMMENT ON CONSTRAINT acc_bal_ck ON {0}.acc IS 'Never negative'"), (h, v) =>
			{
				var acc = Table(h, v, "nmt_pg_cmt", "acc");
				string ddl = h.GetTableDDL(acc, h.GetColumns(acc.ID, v)[acc.ID], h.GetPrimaryKeyColumns(acc.ID, -1, v)[acc.ID],
					null, null, null, h.GetCheckConstraints(acc.ID, -1, v)[acc.ID], null, true, false, true, true, false);
				Exec("CREATE SCHEMA nmt_pg_cmt2");
				try
				{
					// The table is recreated in nmt_pg_cmt2, and the check's comment is then
					// looked up by name in that schema, so only a script that carries constraint
					// comments passes.
					Exec(ddl.Replace("nmt_pg_cmt.", "nmt_pg_cmt2."));
					using (var cn = new NpgsqlConnection(CS))
					{
						cn.Open();
						Assert.Equal("Never negative", new NpgsqlCommand("select obj_description(oid, 'pg_constraint') from pg_constraint where conname = 'acc_bal_ck' and connamespace = 'nmt_pg_cmt2'::regnamespace", cn).ExecuteScalar());
					}
				}
				finally { Exec("DROP SCHEMA nmt_pg_cmt2 CASCADE"); }
			});
		}

		[Fact]
		public void FrequencyDistribution_SplitsRangeIntoIntervals()
		{
			WithSchema("nmt_pg_freq", Setup("nmt_pg_freq",
				"CREATE TABLE {0}.m (x int)",
				"INSERT INTO {0}.m SELECT generate_series(0, 100)"), (h, v) =>
			{
				// Values 0 to 100 make 101 rows; the expected buckets are 20 wide, listed from the
				// highest, and the top one, 80 to 100, holds 21 so the counts add up to 101.
				var ds = (FrequencyDistributionDataSet)h.GetFrequencyDistribution("nmt_pg_freq", "m", new ColumnInfo("x", "integer", false, null, null, -1, 1),
					false, 4, ChartNullHandling.None, 0);
				Assert.Equal(new[] { "80:21", "60:20", "40:20", "20:20", "0:20" },
					ds.Frequencies.Select(r => r.Value + ":" + r.Count).ToArray());
			});
		}

		[Fact]
		public void Sessions_ListedAndOneKilled()
		{
			WithSchema("nmt_pg_sess", new string[0], (h, v) =>
			{
				using (var other = new NpgsqlConnection(CS))
				{
					other.Open();
					int pid = other.ProcessID;
					string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
					// The other connection's backend id must show in the list, and the helper's
					// own session id must differ from it.
					var ds = h.GetSessions("nmtest", "nmtest", null, null, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol);
					Assert.Contains(ds.Tables[0].Rows.Cast<DataRow>(), r => Convert.ToInt64(r[idCol]) == pid);
					Assert.NotEqual(pid, h.GetSessionID(h.DataProvider));
					h.KillSession(pid, false);
					// The list is polled up to 50 times, 100 ms apart, about 5 seconds in all,
					// before the session must be gone.
					for (int i = 0; i < 50 && SessionExists(h, pid); i++)
						Thread.Sleep(100);
					Assert.False(SessionExists(h, pid));
					// The terminated backend leaves the still-open connection unusable, so any
					// command on it throws.
					Assert.ThrowsAny<Exception>(() => new NpgsqlCommand("select 1", other).ExecuteScalar());
				}
			});
		}

		static bool SessionExists(ISchemaHelper h, long pid)
		{
			string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
			// Passes null for every filter, unlike the listing in the test above, which names
			// nmtest.
			var ds = h.GetSessions(null, null, null, null, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol);
			return ds.Tables[0].Rows.Cast<DataRow>().Any(r => Convert.ToInt64(r[idCol]) == pid);
		}

		[Fact]
		public void ImportStream_LoadsCsvIntoNewTable()
		{
			WithSchema("nmt_pg_imp", new string[0], (h, v) =>
			{
				var table = new DBObjectInfo(-1, "nmt_pg_imp", "nmt_pg_imp", "people", string.Empty);
				var columns = new List<ColumnInfo> {
					new ColumnInfo("id", "integer", true, null, null, -1, 1),
					new ColumnInfo("name", "varchar(50)", false, null, null, -1, 2),
					new ColumnInfo("city", "text", false, null, null, -1, 3) };
				// The CSV covers a quoted field holding a comma, an empty last field that must
				// load as NULL, and a non-ASCII character in UTF-8.
				var csv = new MemoryStream(Encoding.UTF8.GetBytes("1,Ann,Oslo\n2,\"Smith, Bob\",\n3,Zoë,\"Bergen\"\n"));
				// The callback is the row source: the helper must set RequiresEnumerator, and the
				// test pushes each line, numbered from 1, through RowAvailableDelegate.
				h.ImportStream("people.csv", table, true, false, false, columns, null, new List<PKColumnInfo>(), null, null, null, null, null,
					',', string.Empty, (sender, e) =>
					{
						Assert.True(e.RequiresEnumerator);
						using (var reader = new CSVStreamReader(csv, Encoding.UTF8, false))
						{
							string line;
							for (long n = 1; (line = reader.ReadLine()) != null; n++)
								e.RowAvailableDelegate(this, new ImportHelperBase.EnumerateCSVEventArgs(line, null, n));
						}
					}, Path.GetTempPath(), null);
				var rows = new List<string>();
				using (var cn = new NpgsqlConnection(CS))
				{
					cn.Open();
					// coalesce turns NULL into the text <null>, so a missing city can be told
					// apart from an empty string in the expected rows.
					using (var r = new NpgsqlCommand("select id || '|' || name || '|' || coalesce(city, '<null>') from nmt_pg_imp.people order by id", cn).ExecuteReader())
						while (r.Read())
							rows.Add(r.GetString(0));
				}
				Assert.Equal(new[] { "1|Ann|Oslo", "2|Smith, Bob|<null>", "3|Zoë|Bergen" }, rows);
			});
		}

		[Fact]
		public void ImportStream_BadRowRollsBackCreatedTable()
		{
			WithSchema("nmt_pg_imp2", new string[0], (h, v) =>
			{
				var table = new DBObjectInfo(-1, "nmt_pg_imp2", "nmt_pg_imp2", "nums", string.Empty);
				var columns = new List<ColumnInfo> { new ColumnInfo("n", "integer", true, null, null, -1, 1) };
				// "x" cannot load into the integer column, so the import throws; the table it
				// created must be gone afterwards, leaving the schema empty.
				Assert.ThrowsAny<Exception>(() => h.ImportStream("nums.csv", table, true, false, false, columns, null, null, null, null, null, null, null,
					',', string.Empty, (sender, e) =>
					{
						foreach (var line in new[] { "1", "x" })
							e.RowAvailableDelegate(this, new ImportHelperBase.EnumerateCSVEventArgs(line, null, 1));
					}, Path.GetTempPath(), null));
				Assert.Empty(h.GetTables(-1, "nmt_pg_imp2", null, v));
			});
		}

		// One side of a schema compare, filled as the compare window fills it.
		static DBSchemaDataSet Snapshot(ISchemaHelper h, VersionInfo v, string schema)
		{
			var tables = h.GetTables(-1, schema, null, v);
			// Details are requested with the first table's ID, so the schema must hold at least
			// one table or ids[0] throws.
			var ids = tables.Select(t => t.ID).ToList();
			// The data set is created for the helper's provider type and filled with the database,
			// the tables and the first table's details; the kinds of object not compared are
			// passed as null.
			var ds = DBSchemaDataSet.CreateInstance(h.DataProvider.ProviderType);
			ds.AssignFromDataEntities(h.GetDatabases("nmtest").Single(), tables, null, null, null, null, null, null, null, null, null, null, null, null,
				h.GetColumns(ids[0], v), h.GetPrimaryKeyColumns(ids[0], -1, v), h.GetForeignKeys(ids[0], -1, v), null, null, null,
				h.GetUniqueKeyColumns(ids[0], -1, v), h.GetIndexes(ids[0], -1, v), h.GetCheckConstraints(ids[0], -1, v), h.GetTriggers(ids[0], -1, true, v),
				null, null, null, null, null, null, h.IsLowerCaseServer(), h.IsCaseSensitiveServer(), new List<string>());
			return ds;
		}

		[Fact]
		public void CommentOnTable_AndAlterScriptFromTwoSchemaCopies()
		{
			// COMMENT ON names the table alone, so it is found through the search path.
			WithSchema("nmt_pg_cmp", new[] { "CREATE TABLE nmt_pg_cmp.items (id int PRIMARY KEY, name varchar(40) NOT NULL, price numeric(8,2))",
				"INSERT INTO nmt_pg_cmp.items VALUES (1, 'pen', 2.5)" }, (h, v) =>
			{
				h.CommentOnObject("nmt_pg_cmp.items", CommentableObjects.Table, "Sold items");
				Assert.Equal("Sold items", Table(h, v, "nmt_pg_cmp", "items").Description);

				// The copy before and the copy after a change; the script turns the second back into the first.
				DBSchemaDataSet before = Snapshot(h, v, "nmt_pg_cmp");
				// Dropping price and narrowing name makes after differ from before by one removed
				// column and one changed type.
				Exec("ALTER TABLE nmt_pg_cmp.items DROP COLUMN price", "ALTER TABLE nmt_pg_cmp.items ALTER COLUMN name TYPE varchar(20)");
				DBSchemaDataSet after = Snapshot(h, v, "nmt_pg_cmp");
				var diff = new DiffContainer(before, after);
				// Only the first table of each snapshot is compared. The script turns after back
				// into before, so price must return last as NUMERIC(8, 2) and name must widen back
				// to 40.
				diff.AddDiff(before._Tables[0], after._Tables[0]);
				string script = h.CreateAlterScript(diff, true, true, false, false, true, false);
				Exec(script);
				var items = Table(h, v, "nmt_pg_cmp", "items");
				Assert.Equal(new[] { "id|INTEGER", "name|CHARACTER VARYING(40)", "price|NUMERIC(8, 2)" },
					h.GetColumns(items.ID, v)[items.ID].Select(c => c.Name + "|" + c.Type).ToArray());
				using (var cn = new NpgsqlConnection(CS))
				{
					cn.Open();
					// The existing row must still be there with its name after the script has run.
					Assert.Equal("pen", new NpgsqlCommand("select name from nmt_pg_cmp.items where id = 1", cn).ExecuteScalar());
				}
			}, CS + ";Search Path=nmt_pg_cmp,public,pgcompat");
		}

		/// <summary>
		/// The trigger function upper-cases name on every insert, so the case of a row shows
		/// whether it passed through the trigger.
		/// </summary>
		static readonly string[] StampTrigger = {
			"CREATE FUNCTION {0}.stamp() RETURNS trigger LANGUAGE plpgsql AS 'begin new.name := upper(new.name); return new; end'",
			"CREATE TRIGGER items_stamp BEFORE INSERT ON {0}.items FOR EACH ROW EXECUTE FUNCTION {0}.stamp()" };

		static string Scalar(string sql)
		{
			using (var cn = new NpgsqlConnection(CS))
			{
				cn.Open();
				// Convert.ToString gives an empty string for null or DBNull and "True" or "False"
				// for a boolean, which is why the checks below compare with "True".
				return Convert.ToString(new NpgsqlCommand(sql, cn).ExecuteScalar());
			}
		}

		[Fact]
		public void RepopulateTable_KeepsIndexesChecksAndTriggers()
		{
			// The insert runs before StampTrigger is added, so the existing row keeps 'pen' in
			// lower case.
			WithSchema("nmt_pg_h2rep", Setup("nmt_pg_h2rep", new[] {
				"CREATE TABLE {0}.items (id int PRIMARY KEY, name text, qty int CONSTRAINT items_qty_ck CHECK (qty >= 0))",
				"CREATE INDEX items_name_ix ON {0}.items (name)",
				"INSERT INTO {0}.items VALUES (1, 'pen', 3)" }.Concat(StampTrigger).ToArray()), (h, v) =>
			{
				var t = Table(h, v, "nmt_pg_h2rep", "items");
				Exec(h.GetRepopulateTableScript(t, h.GetColumns(t.ID, v)[t.ID], h.GetPrimaryKeyColumns(t.ID, -1, v)[t.ID], null, null,
					h.GetIndexes(t.ID, -1, v)[t.ID], h.GetCheckConstraints(t.ID, -1, v)[t.ID], h.GetTriggers(t.ID, -1, true, v)[t.ID],
					null, true, false, true, false));
				// Apart from the primary key's own index, exactly the named index must exist after
				// the script.
				Assert.Equal("items_name_ix", Scalar("select indexname from pg_indexes where schemaname = 'nmt_pg_h2rep' and indexname <> 'items_pkey'"));
				Assert.ThrowsAny<Exception>(() => Exec("INSERT INTO nmt_pg_h2rep.items VALUES (2, 'ink', -1)"));
				Exec("INSERT INTO nmt_pg_h2rep.items VALUES (2, 'ink', 1)");
				// 'pen' is still lower case, so the rows copied back did not fire the trigger,
				// while 'ink', inserted afterwards, became INK, so the trigger exists again.
				Assert.Equal("pen INK", Scalar("select string_agg(name, ' ' order by id) from nmt_pg_h2rep.items"));
			});
		}

		[Fact]
		public void AlterScript_MakesTriggersAgain()
		{
			WithSchema("nmt_pg_h2trg", Setup("nmt_pg_h2trg", new[] {
				"CREATE TABLE {0}.items (id int PRIMARY KEY, name text, price numeric(8,2))" }.Concat(StampTrigger).ToArray()), (h, v) =>
			{
				// before is taken once from the original table and stays the target of both
				// scripts.
				DBSchemaDataSet before = Snapshot(h, v, "nmt_pg_h2trg");
				// a table rebuilt for a dropped column, then one whose trigger was dropped
				foreach (string change in new[] { "ALTER TABLE nmt_pg_h2trg.items DROP COLUMN price", "DROP TRIGGER items_stamp ON nmt_pg_h2trg.items" })
				{
					Exec(change);
					DBSchemaDataSet after = Snapshot(h, v, "nmt_pg_h2trg");
					var diff = new DiffContainer(before, after);
					diff.AddDiff(before._Tables[0], after._Tables[0]);
					// Each pass diffs the changed table against before and runs the script, after
					// which items_stamp must be on the table again; the second pass starts from
					// the table the first script restored.
					Exec(h.CreateAlterScript(diff, true, true, false, false, true, false));
					Assert.Equal("items_stamp", Scalar("select tgname from pg_trigger where tgrelid = 'nmt_pg_h2trg.items'::regclass"));
				}
			});
		}

		static SequenceInfo Sequence(ISchemaHelper h, VersionInfo v, string schema)
		{
			// Keeps the sequences of one schema, fills in their details and fails unless exactly
			// one is found.
			var seqs = h.GetSequences(-1, v).Where(q => q.Schema == schema).ToList();
			Assert.True(h.GetSequenceDetails(seqs, v));
			return seqs.Single();
		}

		[Fact]
		public void AlterSequenceScript_MovesSchemaAndSetsBoundsAndComment()
		{
			// Neither schema is on the search path, and the target sequence sits in the other schema with default settings.
			WithSchema("h1_seq_a", Setup("h1_seq_a",
				"CREATE TABLE {0}.orders (id int)",
				"CREATE SEQUENCE {0}.order_no INCREMENT 5 MINVALUE 0 MAXVALUE 1000 CACHE 3 OWNED BY {0}.orders.id",
				"COMMENT ON SEQUENCE {0}.order_no IS 'Order numbers'"), (h, v) =>
			{
				SequenceInfo src = Sequence(h, v, "h1_seq_a");
				// src keeps the settings read before the drop; the target is a sequence with
				// default settings and the same name in h1_seq_b.
				Exec("DROP SEQUENCE h1_seq_a.order_no", "CREATE SCHEMA h1_seq_b", "CREATE SEQUENCE h1_seq_b.order_no");
				try
				{
					var sb = new StringBuilder();
					h.GetAlterSequenceScript(sb, src, Sequence(h, v, "h1_seq_b"), true, false, h.IsLowerCaseServer(), h.IsCaseSensitiveServer());
					// After the script, the sequence must be back in h1_seq_a with the source's
					// increment, bounds, cache, owning column and comment, as the joined string
					// checks.
					Exec(sb.ToString());
					SequenceInfo moved = Sequence(h, v, "h1_seq_a");
					Assert.Equal("5|0|1000|3|orders.id|Order numbers", string.Join("|", moved.IncrementBy, moved.MinValue, moved.MaxValue, moved.CacheCount,
						moved.DependsOnTable + "." + moved.DependsOnColumn, moved.Description));
				}
				finally { Exec("DROP SCHEMA h1_seq_b CASCADE"); }
			});
		}

		[Fact]
		public void FunctionAndAggregateDdl_CommentAndDropOffSearchPath()
		{
			WithSchema("h1_agg", Setup("h1_agg",
				"CREATE FUNCTION {0}.twice(x int) RETURNS int LANGUAGE sql AS 'select 2 * x'",
				"COMMENT ON FUNCTION {0}.twice(int) IS 'Doubles'",
				"CREATE AGGREGATE {0}.total(int) (SFUNC = int4pl, STYPE = int, INITCOND = '0')",
				"COMMENT ON AGGREGATE {0}.total(int) IS 'Sum'"), (h, v) =>
			{
				var stages = new List<ScriptGenerationStage>();
				// Every stage raised while scripts are generated is recorded; the aggregate DDL
				// must raise exactly Creation and then Completion.
				h.ScriptCreated += (sender, e) => stages.Add(e.Stage);
				var uda = h.GetAggregatesDefinitions(true, v).Single(a => a.Schema == "h1_agg");
				// Changing Description on the object read back makes the generated DDL carry the
				// new comment rather than the stored one.
				uda.Description = "Sum of all";
				string udaDdl = h.GetUDADDL(uda, true, false, true, true, false);
				Assert.Equal(new[] { ScriptGenerationStage.Creation, ScriptGenerationStage.Completion }, stages.ToArray());
				// The schema is off the search path: the drop, the create and the comment must still find the aggregate.
				Exec(h.GetDropUDADDL(uda, false, true, false));
				Assert.Equal("True", Scalar("select to_regprocedure('h1_agg.total(int)') is null"));
				Exec(udaDdl);
				Assert.Equal("Sum of all", Scalar("select obj_description('h1_agg.total(int)'::regprocedure)"));

				var udf = h.GetUDFsDefinitions(true, v).Single(f => f.Schema == "h1_agg");
				udf.Description = "Twice x";
				Exec(h.GetUDFDDL(udf, true, false, true, true, false));
				Assert.Equal("Twice x", Scalar("select obj_description('h1_agg.twice(int)'::regprocedure)"));
				Exec(h.GetDropUDFDDL(udf, false, true, false));
				Assert.Equal("True", Scalar("select to_regprocedure('h1_agg.twice(int)') is null"));
			});
		}

		[Fact]
		public void PartitionDdl_DefaultPartitionAloneOrAfterHash()
		{
			// The partition clause is written for Greenplum, so the helper is the one a Greenplum connection gets.
			TestSettings.Init();
			// The Greenplum provider type is registered, and the helper is made from the Greenplum
			// connection string.
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.GreenplumNative, typeof(Nordemex.MPP.Greenplum.GreenplumSchemaHelper));
			using (var h = Utilities.CreateSchemaHelper(TestSettings.GpCs))
			{
				var columns = new List<ColumnInfo> { new ColumnInfo("d", "date", false, null, null, -1, 1) };
				var byRange = new PartitionInfo(1, "h1", "h1", "sales", string.Empty, PartitionType.Range);
				// The range set holds one entry named other; the hash set holds p1 and then other.
				byRange.AddRange(1, 2, -1, new List<string> { "d" }, null, null, null, true, false, "other", true, false, null, null, null, 0, 0);
				var byHash = new PartitionInfo(1, "h1", "h1", "sales", string.Empty, PartitionType.Hash);
				byHash.AddHash(1, 2, -1, new List<string> { "d" }, "p1", false, false, null, null, null, 0, 0);
				byHash.AddHash(1, 3, -1, new List<string> { "d" }, "other", true, false, null, null, null, 0, 0);
				foreach (var partitions in new[] { byRange, byHash })
				{
					var table = new DBObjectInfo(-1, "h1", "h1", "sales", string.Empty) { Partitions = partitions };
					string ddl = h.GetTableDDL(table, columns, null, null, null, null, null, null, true, false, false, true, false);
					// In both cases the DDL must write other as the default partition,
					// tab-indented on its own line between Environment.NewLine breaks inside the
					// parentheses.
					Assert.Contains(string.Format("({0}\tDEFAULT PARTITION other{0})", Environment.NewLine), ddl);
				}
			}
		}
	}
}
