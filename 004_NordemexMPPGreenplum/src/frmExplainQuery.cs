using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Greenplum
{
	/// <summary>
	/// Visual explain: runs EXPLAIN (or EXPLAIN ANALYZE) for a query and shows the plan as a tree of
	/// steps (motions, scans, joins) beside the plain text the server returned.
	/// </summary>
	public class frmExplainQuery : Form
	{
		private readonly string connectionString;
		private readonly string sql;

		private TreeView trvPlan;
		private TextBox edtPlan;
		private CheckBox chkAnalyze;
		private Button btnExplain;

		public frmExplainQuery(string connectionString, string sql)
		{
			this.connectionString = connectionString;
			this.sql = sql;
			InitializeComponent();
			Text = string.Format(Text, DatabaseUtils.GetConnectionStringDBName(connectionString));
			WindowManager.AddWindow(this);
			FormClosing += (s, e) => WindowManager.RemoveWindow(this);
			Shown += (s, e) => Explain();
		}

		/// <summary>The plan lines as the server returned them.</summary>
		public List<string> PlanLines { get; private set; }

		public void Explain()
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				PlanLines = new List<string>();
				using (BaseDataProvider prov = Utilities.CreateDataProvider(connectionString, Utilities.Log))
				{
					prov.CommandTimeout = BaseConfig.Cfg.QueryTimeout;
					using (IDataReader r = prov.ExecuteReader((chkAnalyze.Checked ? "EXPLAIN ANALYZE " : "EXPLAIN ") + sql))
					{
						while (r.Read())
							PlanLines.Add(Convert.ToString(r.GetValue(0)));
					}
				}
				edtPlan.Text = string.Join("\r\n", PlanLines.ToArray());
				BuildTree(trvPlan.Nodes, PlanLines);
				trvPlan.ExpandAll();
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

		/// <summary>
		/// A step starts with "->" (the first line is the root); its depth is the column of the arrow.
		/// Indented lines without an arrow (filters, keys, slice statistics) are details of the step above.
		/// </summary>
		public static void BuildTree(TreeNodeCollection root, List<string> lines)
		{
			root.Clear();
			Stack<KeyValuePair<int, TreeNode>> parents = new Stack<KeyValuePair<int, TreeNode>>();
			TreeNode last = null;
			foreach (string line in lines)
			{
				string text = line.TrimStart();
				int indent = line.Length - text.Length;
				bool isStep = last == null || text.StartsWith("->");
				if (!isStep)
				{
					last.Nodes.Add(text).ForeColor = Color.Gray;
					continue;
				}
				if (text.StartsWith("->"))
					text = text.Substring(2).Trim();
				while (parents.Count > 0 && parents.Peek().Key >= indent)
					parents.Pop();
				last = new TreeNode(text);
				if (parents.Count == 0)
					root.Add(last);
				else
					parents.Peek().Value.Nodes.Add(last);
				parents.Push(new KeyValuePair<int, TreeNode>(indent, last));
			}
		}

		private void InitializeComponent()
		{
			Panel pnlTop = new Panel { Dock = DockStyle.Top, Height = 34 };
			chkAnalyze = new CheckBox { Text = "Analyze (runs the query)", Left = 8, Top = 8, Width = 180 };
			btnExplain = new Button { Text = "Explain", Left = 196, Top = 5, Width = 75 };
			btnExplain.Click += (s, e) => Explain();
			pnlTop.Controls.AddRange(new Control[] { chkAnalyze, btnExplain });
			SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, SplitterDistance = 260 };
			trvPlan = new TreeView { Dock = DockStyle.Fill, ShowNodeToolTips = true };
			edtPlan = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Font = new Font(FontFamily.GenericMonospace, 9f) };
			split.Panel1.Controls.Add(trvPlan);
			split.Panel2.Controls.Add(edtPlan);
			Controls.Add(split);
			Controls.Add(pnlTop);
			ClientSize = new Size(760, 520);
			Text = "Explain Query - {0}";
		}
	}
}
