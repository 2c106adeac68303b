using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.ParAccel;
using Nordemex.MPP.ParAccel.QryPlan;
using Nordemex.MPP.PostgreSQL;
using Npgsql;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.ParAccel
{
	/// <summary>
	/// Needs the ParAccel stand-in of tests/services/start.sh: database pastandin on port 5439 (stubs/pacompat, with its
	/// sample tables sales and regions) and DISPLAY for the forms.
	/// </summary>
	public class ParAccelSchemaHelperTests
	{
		static readonly string CS = TestSettings.PaCs;

		// As the start registers them; a PostgreSQL connection turns into the ParAccel helper by its server version.
		static ParAccelSchemaHelper Helper()
		{
			TestSettings.Init();
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.PostgreSQLNative, typeof(PostgreSQLSchemaHelper));
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.ParAccelNative, typeof(ParAccelSchemaHelper));
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.ParAccelODBC, typeof(ParAccelSchemaHelper));
			Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.Redshift, typeof(ParAccelSchemaHelper));
			// IsType both checks and casts: the test fails unless the registrations and the server
			// lead CreateSchemaHelper to a ParAccelSchemaHelper.
			return Assert.IsType<ParAccelSchemaHelper>(Utilities.CreateSchemaHelper(CS));
		}

		static T Field<T>(object o, string name)
		{
			// Reads a private instance field by name. A misspelled name makes GetField return null
			// and the call throw NullReferenceException, and a wrong T throws
			// InvalidCastException.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static int RunLogged(NpgsqlConnection cn, string sql)
		{
			// The statement goes as a parameter to pacompat.run_logged. The int it returns is
			// matched against a session's plan column or passed to DownloadAndShowPlan, and a null
			// result would make the cast throw.
			using (var cmd = new NpgsqlCommand("select pacompat.run_logged(@sql)", cn))
			{
				cmd.Parameters.AddWithValue("sql", sql);
				return (int)cmd.ExecuteScalar();
			}
		}

		[Fact]
		public void Browse_TablesWithTheirDistribution()
		{
			using (var cn = new NpgsqlConnection(CS))
			{
				cn.Open();
				// Granting to public adds an entry with an empty grantee, which aclitem text
				// writes as "=r/", the string checked below.
				new NpgsqlCommand("grant select on regions to public", cn).ExecuteNonQuery();
			}
			using (var h = Helper())
			{
				var v = h.ServerVersion;
				Assert.True(v.IsParAccel);
				Assert.Equal("Distribution Key", h.DistributeOnName);
				var tables = h.GetTables(-1, "public", null, true, v);
				var sales = tables.Single(t => t.Name == "sales");
				var regions = tables.Single(t => t.Name == "regions");
				Assert.Contains("=r/", regions.AccessControlList);
				Assert.Null(sales.StorageParams);
				// sales has no storage parameters at all, while regions reports its distribution
				// style under the key DISTSTYLE.
				Assert.Equal("NONE", regions.StorageParams["DISTSTYLE"]);
				// Rows by slice: the region keys hash onto the two slices.
				bool deleted;
				// The distribution comes back keyed by slice; only the keys are checked, and they
				// are sorted because a dictionary's order is not fixed.
				var dist = h.GetTableDistribution(sales.ID, "sales", 30, v, out deleted);
				Assert.Equal(new long[] { 0, 1 }, dist.Keys.OrderBy(k => k).ToArray());
			}
		}

		[Fact]
		public void TableDDL_HasDistKeySortKeyAndEncoding()
		{
			using (var h = Helper())
			{
				var v = h.ServerVersion;
				var sales = h.GetTables(-1, "public", "sales", v).Single();
				var cols = h.GetColumns(sales.ID, v)[sales.ID];
				string ddl = h.GetTableDDL(sales, cols, null, null, null, null, null, null, true, false, false, true, false);
				Assert.Contains("CREATE TABLE public.sales", ddl);
				// Upper-casing the whole DDL and then restoring the column name makes the check
				// ignore the case of keywords and types while still matching region_id exactly.
				Assert.Contains("region_id INTEGER NOT NULL DISTKEY", ddl.ToUpper().Replace("REGION_ID", "region_id"));
				Assert.Contains("ENCODE bytedict", ddl);
				Assert.Matches(@"SORTKEY\s*\(\s*sold_on,\s*sale_id\s*\)", ddl);
				// A table with a DISTKEY column must get no DISTSTYLE clause, whereas regions,
				// checked next, must carry DISTSTYLE NONE.
				Assert.DoesNotContain("DISTSTYLE", ddl);
				var regions = h.GetTables(-1, "public", "regions", v).Single();
				Assert.Contains("DISTSTYLE NONE", h.GetTableDDL(regions, h.GetColumns(regions.ID, v)[regions.ID], null, null, null, null, null, null, true, false, false, true, false));
			}
		}

		[Fact]
		public void TableSizes_RowsBlocksAndSkew()
		{
			using (var h = Helper())
			using (var f = h.CreateTableSizesForm(CS, h.ServerVersion, true, false, null, "pastandin"))
			{
				// gvMain is the form's private grid; a DataSource that is not a DataTable would
				// leave rows null and the next line throw.
				var rows = Field<Nordemex.MPP.UI.MyGrid>(f, "gvMain").DataSource as DataTable;
				var sales = rows.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "sales");
				Assert.Equal(1000L, Convert.ToInt64(sales["Rows with deleted"]));
				Assert.True(Convert.ToInt64(sales["Total Blocks"]) >= 8);
				// Total Bytes must be exactly Total Blocks times 8192, so at the minimum of 8
				// blocks that is 65536 bytes.
				Assert.Equal(Convert.ToInt64(sales["Total Blocks"]) * 8192, Convert.ToInt64(sales["Total Bytes"]));
				// 750 rows on one slice, 250 on the other
				Assert.Equal(250L, Convert.ToInt64(sales["Min Rows"]));
				// 0.66667 is (750 - 250) / 750 = 0.666666... rounded to five places.
				Assert.Equal(0.66667m, Convert.ToDecimal(sales["Data Skew"]));
			}
		}

		[Fact]
		public void TableSizes_OfTheDatabasePickedInTheCombo()
		{
			using (var h = Helper())
			using (var f = h.CreateTableSizesForm(CS, h.ServerVersion, true, false, null, "pastandin"))
			{
				// Setting SelectedItem on the private combo must refill the grid before the setter
				// returns, since the rows are read right after with no wait.
				Field<ToolStripComboBox>(f, "cbxDatabases").SelectedItem = "nmtest";
				var rows = Field<Nordemex.MPP.UI.MyGrid>(f, "gvMain").DataSource as DataTable;
				Assert.Equal("nmtest", rows.Rows.Cast<DataRow>().Single(r => (string)r["Name"] == "sales")["db"]);
			}
		}

		[Fact]
		public void AlterTableScript_RebuildCastsToTheNewType()
		{
			using (var h = Helper())
			{
				// The table and both column lists exist only in memory; the single difference is
				// the flag column going from varchar(5) to boolean.
				var table = new DBObjectInfo(1, "public", "public", "flags", string.Empty);
				var existing = new List<ColumnInfo> { new ColumnInfo("id", "integer", true, string.Empty, string.Empty, -1, 1), new ColumnInfo("flag", "varchar(5)", false, string.Empty, string.Empty, -1, 2) };
				var wanted = new List<ColumnInfo> { existing[0], new ColumnInfo("flag", "boolean", false, string.Empty, string.Empty, -1, 2) };
				var sb = new StringBuilder();
				h.GetAlterTableScript(sb, table, wanted, table, existing, true, false, false, true, false);
				Assert.Contains("CAST(flag AS boolean)", sb.ToString());
			}
		}

		[Fact]
		public void Sessions_WithTheirLatestQuery()
		{
			using (var cn = new NpgsqlConnection(CS))
			using (var h = Helper())
			{
				cn.Open();
				int q = RunLogged(cn, "select count(*) from sales");
				string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
				// The out parameters name the columns of the returned table, so rows are read
				// through them rather than through fixed column names.
				var ds = h.GetSessions("pastandin", "nmtest", null, null, out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol);
				// cn.ProcessID is this connection's backend process id, which picks out exactly
				// this session's row.
				var mine = ds.Tables[0].Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r[idCol]) == cn.ProcessID);
				Assert.Equal(q, Convert.ToInt32(mine[planCol]));
				Assert.Equal("select count(*) from sales", mine[sqlCol]);
				// A query that finished without error shows false in the status column, the same
				// value the next test uses as its filter.
				Assert.Equal(false, mine[statusCol]);
			}
		}

		[Fact]
		public void Sessions_FilteredByTheStatusPicked()
		{
			using (var ok = new NpgsqlConnection(CS))
			using (var failed = new NpgsqlConnection(CS))
			using (var h = Helper())
			{
				ok.Open();
				failed.Open();
				RunLogged(ok, "select count(*) from sales");
				// count(*) - count(*) is zero, so this statement fails with a division by zero and
				// its session counts as aborted.
				RunLogged(failed, "select 1 / (count(*) - count(*)) from sales");
				string idCol, dbCol, userCol, hostCol, statusCol, sqlCol, planCol;
				foreach (bool aborted in new[] { false, true })
				{
					// The status filter is passed as text, "False" or "True" from bool.ToString,
					// and each pass expects only the matching session to be listed.
					var ds = h.GetSessions("pastandin", "nmtest", null, aborted.ToString(), out idCol, out dbCol, out userCol, out hostCol, out statusCol, out sqlCol, out planCol);
					var ids = ds.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[idCol])).ToList();
					Assert.Equal(!aborted, ids.Contains(ok.ProcessID));
					Assert.Equal(aborted, ids.Contains(failed.ProcessID));
				}
			}
		}

		[Fact]
		public void DiskUsage_PerNodeAndDisk()
		{
			using (var h = Helper())
			using (var f = h.GetShowDiskUsageForm(CS, h.ServerVersion, true, false))
			{
				var rows = (Field<Nordemex.MPP.UI.MyGrid>(f, "gvMain").DataSource as DataTable).Rows.Cast<DataRow>().ToList();
				Assert.Equal(new[] { 0, 1 }, rows.Select(r => Convert.ToInt32(r["disk"])).ToArray());
				Assert.All(rows, r => Assert.Equal(0, Convert.ToInt32(r["node"])));
				// 10737418240 bytes is 10 × 1073741824, that is 10 GiB per disk; used space must
				// be at least 1 byte and no more than the capacity.
				Assert.Equal(10737418240L, Convert.ToInt64(rows[0]["capacity"]));
				Assert.InRange(Convert.ToInt64(rows[0]["used"]), 1L, 10737418240L);
			}
		}

		[Fact]
		public void QueryPlan_FromStlExplainRows()
		{
			int q;
			using (var cn = new NpgsqlConnection(CS))
			{
				cn.Open();
				q = RunLogged(cn, "select r.name, sum(s.amount) from sales s join regions r on r.region_id = s.region_id where s.amount > 10 group by r.name");
			}
			using (var h = Helper())
			{
				// DownloadAndShowPlan opens a frmShowPlan; Single fails if none or more than one
				// is open, and the using block closes it afterwards.
				h.DownloadAndShowPlan(q);
				using (var f = Application.OpenForms.OfType<frmShowPlan>().Single())
				{
					// Plan 0 is read from the form's private explanation control. Its single root
					// has one child, the join, and the join's first child must be the scan of
					// sales with the amount filter.
					PlnFilePlan plan = Field<Nordemex.MPP.ParAccel.OutputControls.ctlQueryPlanExpanation>(f, "ctlQueryPlanExpanation1").Plans.GetPlan(0);
					var top = plan.Single();
					Assert.Equal(1, top.Count);
					var join = top[0];
					Assert.Equal(2, join.Count);
					Assert.Contains("Seq Scan on sales", join[0].Text);
					Assert.Contains("Filter: (amount > '10'::numeric)", join[0].Info);
				}
			}
		}
	}
}
