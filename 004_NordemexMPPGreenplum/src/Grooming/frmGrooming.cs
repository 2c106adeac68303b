/*
 * Lists the ordinary user tables of one database in an editable grid, with their page counts and
 * gp_toolkit bloat diagnostics, and vacuums the rows the user ticks. RefreshTables loads the grid
 * when the form is first shown, when the bloated-only filter changes, on Refresh, and after each
 * run. btnRun_Click reads Statements, which builds one VACUUM per ticked row from the current
 * option check boxes. It then executes the statements one by one on a single provider and appends
 * each timing or error to the log box. The two server case flags are used only to quote the
 * schema-qualified names in Statements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Greenplum.Grooming
{
	/// <summary>
	/// Database grooming: lists the user tables of the connection's database with their pages and
	/// the bloat diagnostics of gp_toolkit, and runs VACUUM (with the chosen options) on the checked ones.
	/// </summary>
	public class frmGrooming : Form
	{
		private readonly string connectionString;
		private readonly bool isLowerCaseServer;
		private readonly bool isCaseSensitiveServer;

		private MyGrid gvTables;
		private CheckBox chkFull;
		private CheckBox chkVerbose;
		private CheckBox chkAnalyze;
		private CheckBox chkBloatedOnly;
		private Button btnRefresh;
		private Button btnRun;
		private TextBox edtLog;

		public frmGrooming(string connectionString, bool isLowerCaseServer, bool isCaseSensitiveServer)
		{
			this.connectionString = connectionString;
			this.isLowerCaseServer = isLowerCaseServer;
			this.isCaseSensitiveServer = isCaseSensitiveServer;
			InitializeComponent();
			// The caption template set in InitializeComponent holds {0} and {1}, so this must run
			// after it; database sales on host mdw gives "Grooming - sales on mdw".
			Text = string.Format(Text, DatabaseUtils.GetConnectionStringDBName(connectionString), DatabaseUtils.GetConnectionStringHost(connectionString));
			WindowManager.AddWindow(this);
			FormClosing += (s, e) => WindowManager.RemoveWindow(this);
			Shown += (s, e) => RefreshTables();
		}

		private const string TablesSQL = @"
select false as ""Vacuum"",
       n.nspname as ""Schema"",
       c.relname as ""Table"",
       c.relpages as ""Pages"",
       bd.bdiexppages as ""Expected Pages"",
       c.reltuples::bigint as ""Rows (est.)"",
       bd.bdidiag as ""Diagnostic Message""
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace n on n.oid = c.relnamespace
  left join gp_toolkit.gp_bloat_diag bd on bd.bdirelid = c.oid
 where c.relkind = 'r'
   and n.nspname not in ('pg_catalog', 'information_schema', 'gp_toolkit')
   and n.nspname not like 'pg_temp%'
   and (not @bloated or bd.bdirelid is not null)
 order by n.nspname, c.relname";

		private void RefreshTables()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				using (BaseDataProvider prov = Utilities.CreateDataProvider(connectionString, Utilities.Log))
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
					DataSet ds = new DataSet();
					prov.FillDataset(TablesSQL, CommandType.Text, ds, -1,
						prov.CreateParameter("bloated", DbType.Boolean, false, ParameterDirection.Input, chkBloatedOnly.Checked));
					gvTables.DataSource = ds.Tables[0];
					// Only the first column, Vacuum, stays editable; the flags are set again after
					// every bind.
					foreach (DataGridViewColumn col in gvTables.Columns)
						col.ReadOnly = col.Index > 0;
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>The VACUUM statements for the checked tables.</summary>
		public List<string> Statements
		{
			get
			{
				List<string> result = new List<string>();
				// Before the first successful load nothing is bound, and the list is empty.
				DataTable tbl = gvTables.DataSource as DataTable;
				if (tbl == null)
					return result;
				foreach (DataRow row in tbl.Rows)
				{
					// The value comes from the query's boolean column as edited through the grid's
					// check box; unticked rows are skipped.
					if (!(bool)row["Vacuum"])
						continue;
					// Only the schema and table name feed FormatName, which quotes them according
					// to the server's case flags.
					string name = new SchemaEntities.DBObjectInfo(-1, string.Empty, (string)row["Schema"], (string)row["Table"], string.Empty)
						.FormatName(true, false, isLowerCaseServer, isCaseSensitiveServer);
					// The options are read from the form's check boxes when this runs, in the
					// fixed order FULL, VERBOSE, ANALYZE; with FULL and ANALYZE ticked the
					// statement is "VACUUM FULL ANALYZE" followed by the formatted name.
					result.Add(string.Format("VACUUM{0}{1}{2} {3}", chkFull.Checked ? " FULL" : string.Empty,
						chkVerbose.Checked ? " VERBOSE" : string.Empty, chkAnalyze.Checked ? " ANALYZE" : string.Empty, name));
				}
				return result;
			}
		}

		private void btnRun_Click(object sender, EventArgs e)
		{
			// Commits a check box still in edit mode so its value reaches the bound table before
			// Statements reads it.
			gvTables.EndEdit();
			List<string> statements = Statements;
			if (statements.Count == 0)
			{
				MessageBox.Show(this, "Please check the tables to vacuum.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			btnRun.Enabled = false;
			try
			{
				using (BaseDataProvider prov = Utilities.CreateDataProvider(connectionString, Utilities.Log))
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
					// Each statement has its own try, so a failing table is logged and the loop
					// moves on to the next; only errors outside a statement, such as creating the
					// provider, reach the outer handler.
					foreach (string sql in statements)
					{
						DateTime start = DateTime.Now;
						try
						{
							prov.ExecuteNonQuery(sql);
							edtLog.AppendText(string.Format("{0}: done in {1:0.00} sec.\r\n", sql, (DateTime.Now - start).TotalSeconds));
						}
						catch (Exception ex)
						{
							Utilities.Log.error(ex);
							edtLog.AppendText(string.Format("{0}: {1}\r\n", sql, ex.Message));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
			finally
			{
				btnRun.Enabled = true;
				Cursor.Current = Cursors.Default;
			}
			// Runs even after errors, so the pages and diagnostics show the state after the
			// vacuum; the reload also clears every tick.
			RefreshTables();
		}

		private void InitializeComponent()
		{
			Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 34 };
			chkFull = new CheckBox { Text = "FULL", Left = 8, Top = 8, Width = 60 };
			chkVerbose = new CheckBox { Text = "VERBOSE", Left = 72, Top = 8, Width = 80 };
			chkAnalyze = new CheckBox { Text = "ANALYZE", Left = 156, Top = 8, Width = 80, Checked = true };
			chkBloatedOnly = new CheckBox { Text = "Bloated tables only", Left = 244, Top = 8, Width = 140 };
			chkBloatedOnly.CheckedChanged += (s, e) => RefreshTables();
			btnRefresh = new Button { Text = "Refresh", Left = 392, Top = 5, Width = 75 };
			btnRefresh.Click += (s, e) => RefreshTables();
			btnRun = new Button { Text = "Vacuum", Left = 473, Top = 5, Width = 75 };
			btnRun.Click += btnRun_Click;
			pnlTop.Controls.AddRange(new Control[] { chkFull, chkVerbose, chkAnalyze, chkBloatedOnly, btnRefresh, btnRun });
			gvTables = new MyGrid { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
			edtLog = new TextBox { Dock = DockStyle.Bottom, Height = 110, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
			Controls.Add(gvTables);
			Controls.Add(edtLog);
			Controls.Add(pnlTop);
			ClientSize = new Size(760, 480);
			Text = "Grooming - {0} on {1}";
		}
	}
}
