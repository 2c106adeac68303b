/*
 * Reads query records from the gpperfmon database on the same host, through a copy of the
 * connection string whose database is set to gpperfmon. RefreshHistory fills the grid with the
 * records submitted in the last edtDays days, newest first. The records are limited to the
 * connection's login unless showAll is set. Moving the grid selection copies the row's hidden SQL
 * column into the text box. A double click or Plan Steps passes the row's session, time and
 * command numbers, with its text, to ctlIterators.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Greenplum
{
	/// <summary>
	/// Query history of the Greenplum performance monitor (database gpperfmon, table queries_history):
	/// the queries of the connection's login, or of everybody with showAll. Selecting a query shows
	/// its text and, through ctlQueryIterators, the steps of its plan.
	/// </summary>
	public class frmQueryHistory : Form
	{
		private readonly string connectionString;
		private readonly string perfmonConnectionString;
		private readonly bool showAll;

		private MyGrid gvQueries;
		private TextBox edtSQL;
		private NumericUpDown edtDays;
		private ctlQueryIterators ctlIterators;

		public frmQueryHistory(string connectionString, bool showAll)
		{
			this.connectionString = connectionString;
			this.showAll = showAll;
			perfmonConnectionString = DatabaseUtils.ReplaceConnectionStringDB(connectionString, "gpperfmon");
			InitializeComponent();
			Text = string.Format(Text, showAll ? "all users" : DatabaseUtils.GetConnectionStringUserID(connectionString),
				DatabaseUtils.GetConnectionStringHost(connectionString));
			WindowManager.AddWindow(this);
			FormClosing += (s, e) => WindowManager.RemoveWindow(this);
			Shown += (s, e) => RefreshHistory();
		}

		private const string HistorySQL = @"
select q.ssid as ""Session ID"",
       q.tmid as ""Time ID"",
       q.ccnt as ""Command No"",
       q.username as ""Login"",
       q.db as ""Database"",
       q.status as ""Status"",
       q.tsubmit as ""Submitted"",
       q.tstart as ""Started"",
       q.tfinish as ""Finished"",
       q.tfinish - q.tstart as ""Duration"",
       q.rows_out as ""Rows"",
       q.cpu_elapsed as ""CPU"",
       q.skew_cpu as ""CPU Skew"",
       q.skew_rows as ""Rows Skew"",
       q.cost as ""Cost"",
       q.query_text as ""SQL""
  from public.queries_history q
 where q.tsubmit >= now() - @days * interval '1 day'
   and (@all or q.username = @login)
 order by q.tsubmit desc";

		public void RefreshHistory()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				using (BaseDataProvider prov = Utilities.CreateDataProvider(perfmonConnectionString, Utilities.Log))
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
					DataSet ds = new DataSet();
					prov.FillDataset(HistorySQL, CommandType.Text, ds, -1,
						prov.CreateParameter("days", DbType.Int32, false, ParameterDirection.Input, (int)edtDays.Value),
						prov.CreateParameter("all", DbType.Boolean, false, ParameterDirection.Input, showAll),
						prov.CreateParameter("login", DbType.String, false, ParameterDirection.Input, DatabaseUtils.GetConnectionStringUserID(connectionString)));
					gvQueries.DataSource = ds.Tables[0];
					// The full text stays in the bound table for the selection handler and
					// ShowIterators but is kept out of the grid.
					if (gvQueries.Columns.Contains("SQL"))
						gvQueries.Columns["SQL"].Visible = false;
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

		private void gvQueries_SelectionChanged(object sender, EventArgs e)
		{
			// CurrentRow is null when the grid is empty; in that case, or when the bound item is
			// not a DataRowView, the text box is cleared.
			DataRowView row = gvQueries.CurrentRow != null ? gvQueries.CurrentRow.DataBoundItem as DataRowView : null;
			edtSQL.Text = row != null ? Convert.ToString(row["SQL"]) : string.Empty;
		}

		private void ShowIterators()
		{
			// Does nothing without a current row; the three numbers are converted to Int64
			// whatever numeric type the provider returned.
			DataRowView row = gvQueries.CurrentRow != null ? gvQueries.CurrentRow.DataBoundItem as DataRowView : null;
			if (row != null)
				ctlIterators.ShowIterators(Convert.ToInt64(row["Session ID"]), Convert.ToInt64(row["Time ID"]),
					Convert.ToInt64(row["Command No"]), Convert.ToString(row["SQL"]));
		}

		/// <summary>
		/// edtDays allows 1 to 3650 and starts at 1, so the first load covers a single day;
		/// ctlIterators gets the original connection string, not the gpperfmon one.
		/// </summary>
		private void InitializeComponent()
		{
			ToolStrip toolStrip = new ToolStrip();
			edtDays = new NumericUpDown { Minimum = 1, Maximum = 3650, Value = 1, Width = 60 };
			toolStrip.Items.Add(new ToolStripLabel("Days:"));
			toolStrip.Items.Add(new ToolStripControlHost(edtDays));
			toolStrip.Items.Add(new ToolStripButton("Refresh", Properties.Resources.Refresh, (s, e) => RefreshHistory()));
			toolStrip.Items.Add(new ToolStripButton("Plan Steps", null, (s, e) => ShowIterators()));
			gvQueries = new MyGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
			gvQueries.SetDefaultContextMenu();
			gvQueries.SelectionChanged += gvQueries_SelectionChanged;
			gvQueries.CellDoubleClick += (s, e) => ShowIterators();
			edtSQL = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
			ctlIterators = new ctlQueryIterators(connectionString) { Dock = DockStyle.Fill };
			SplitContainer split1 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			SplitContainer split2 = new SplitContainer { Dock = DockStyle.Fill };
			split2.Panel1.Controls.Add(gvQueries);
			split2.Panel2.Controls.Add(edtSQL);
			split1.Panel1.Controls.Add(split2);
			split1.Panel2.Controls.Add(ctlIterators);
			Controls.Add(split1);
			Controls.Add(toolStrip);
			ClientSize = new Size(900, 600);
			Text = "Query History - {0} on {1}";
		}
	}
}
