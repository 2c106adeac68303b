/*
 * Shows the stl_query entries of the current database, newest first, for the current user or for
 * all users, switched by a checkable toolbar button. Each switch and each Refresh reruns the query
 * with the button's state bound to @all. Show plan, or a double-click on a row, opens frmShowPlan
 * for the selected query id in the same MDI parent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.ParAccel
{
	/// <summary>
	/// Query history: the queries stl_query logged, newest first, of the current user or of all
	/// users; the plan of the selected one opens in frmShowPlan.
	/// </summary>
	public class frmQueryHistory : Form
	{
		private readonly string connectionString;
		private readonly MyGrid gvHistory = new MyGrid();
		private readonly ToolStripButton btnAll = new ToolStripButton("All users") { CheckOnClick = true };

		internal const string HistorySql = @"
select q.query, trim(u.usename) as user_name, q.pid, q.xid, q.starttime, q.endtime,
       extract(epoch from q.endtime - q.starttime) as seconds, q.aborted, trim(q.querytxt) as query_text
  from pg_catalog.stl_query q
  left join pg_catalog.pg_user u on u.usesysid = q.userid
 where q.database = current_database() and (@all or u.usename = current_user)
 order by q.starttime desc";

		public frmQueryHistory(string connectionString, bool showAll)
		{
			this.connectionString = connectionString;
			Text = "Query History";
			ClientSize = new Size(800, 500);
			btnAll.Checked = showAll;
			btnAll.CheckedChanged += (s, e) => LoadHistory();
			ToolStrip ts = new ToolStrip();
			ts.Items.Add(new ToolStripButton("Refresh", null, (s, e) => LoadHistory()));
			ts.Items.Add(btnAll);
			ts.Items.Add(new ToolStripButton("Show plan", null, (s, e) => ShowPlan()));
			gvHistory.Dock = DockStyle.Fill;
			gvHistory.ReadOnly = true;
			gvHistory.AllowUserToAddRows = false;
			gvHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			gvHistory.CellDoubleClick += (s, e) => ShowPlan();
			Controls.Add(gvHistory);
			Controls.Add(ts);
			LoadHistory();
		}

		/// <summary>The queries listed.</summary>
		public DataTable History { get { return gvHistory.DataSource as DataTable; } }

		private void LoadHistory()
		{
			try
			{
				DataSet ds = new DataSet();
				using (BaseDataProvider db = Utilities.CreateDataProvider(connectionString))
				{
					// The boolean parameter takes the toggle button's current Checked state on
					// every load.
					IDataParameter all = db.CreateParameter("all", DbType.Boolean, false, ParameterDirection.Input, btnAll.Checked);
					db.FillDataset(HistorySql, CommandType.Text, ds, -1, all);
				}
				gvHistory.DataSource = ds.Tables[0];
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
		}

		private void ShowPlan()
		{
			// Without a current row, such as in an empty grid, nothing opens.
			if (gvHistory.CurrentRow == null)
				return;
			// The query id comes from the row's bound DataRowView and is converted to long for
			// frmShowPlan.
			frmShowPlan form = new frmShowPlan(connectionString, Convert.ToInt64(((DataRowView)gvHistory.CurrentRow.DataBoundItem)["query"]));
			form.MdiParent = MdiParent;
			form.Show();
		}
	}
}
