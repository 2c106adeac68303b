using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.ParAccel.OutputControls;
using Nordemex.MPP.ParAccel.QryPlan;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.ParAccel
{
	/// <summary>
	/// Visual explain: runs EXPLAIN on the query and shows the plan as frmShowPlan shows a logged one.
	/// </summary>
	public class frmExplainQuery : Form
	{
		private readonly ctlQueryPlanExpanation ctlPlan = new ctlQueryPlanExpanation();

		public frmExplainQuery(string connectionString, string sql)
		{
			Text = "Explain Query";
			ClientSize = new Size(800, 560);
			ctlPlan.Dock = DockStyle.Fill;
			ctlPlan.ConnectionString = connectionString;
			Controls.Add(ctlPlan);
			try
			{
				List<string> lines = new List<string>();
				using (BaseDataProvider db = Utilities.CreateDataProvider(connectionString))
				using (IDataReader reader = db.ExecuteReader("EXPLAIN " + sql, CommandType.Text))
					while (reader.Read())
						lines.Add(reader.GetString(0));
				using (IDataReader rows = ToPlanRows(lines).CreateDataReader())
					ctlPlan.Plans = new PlnFilePlans(string.Empty, 0, rows, connectionString);
			}
			catch (Exception ex)
			{
				Utilities.Log.error(ex);
				Utilities.ShowErrorDefault(ex.Message);
			}
		}

		/// <summary>The plan shown.</summary>
		public PlnFilePlans Plans { get { return ctlPlan.Plans; } }

		/// <summary>
		/// Turns EXPLAIN's text into stl_explain's rows (nodeid, parentid, plannode, info): a line with a
		/// cost is a node, whose parent is the nearest node above it indented less; the lines between
		/// nodes (filters, conditions) are the info of the node above them.
		/// </summary>
		internal static DataTable ToPlanRows(IEnumerable<string> lines)
		{
			DataTable t = new DataTable();
			t.Columns.Add("nodeid", typeof(long));
			t.Columns.Add("parentid", typeof(long));
			t.Columns.Add("plannode", typeof(string));
			t.Columns.Add("info", typeof(string));
			List<KeyValuePair<int, DataRow>> open = new List<KeyValuePair<int, DataRow>>();
			foreach (string line in lines)
			{
				int indent = line.Length - line.TrimStart().Length;
				if (line.IndexOf("(cost", StringComparison.InvariantCultureIgnoreCase) > 0)
				{
					while (open.Count > 0 && open[open.Count - 1].Key >= indent)
						open.RemoveAt(open.Count - 1);
					long parent = open.Count > 0 ? (long)open[open.Count - 1].Value["nodeid"] : 0L;
					DataRow row = t.Rows.Add(t.Rows.Count + 1L, parent, line.Trim(), string.Empty);
					open.Add(new KeyValuePair<int, DataRow>(indent, row));
				}
				else if (open.Count > 0 && line.Trim().Length > 0)
				{
					DataRow row = open[open.Count - 1].Value;
					row["info"] = ((string)row["info"] + Environment.NewLine + line.Trim()).TrimStart();
				}
			}
			return t;
		}
	}
}
