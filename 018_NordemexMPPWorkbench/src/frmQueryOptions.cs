/*
 * Query options dialog backed by designer controls; its properties read and write those controls
 * directly. The query kind and row-limit checkbox drive CheckControls, which enables or disables
 * dependent controls. The pre-execute script editor is created at runtime inside pnlPreExecute.
 * Its recent-scripts menu is filled from Config.Cfg.QAExecPrologMRU, and OK adds the current
 * script to that list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;
using Nordemex.MPP.Sql;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
	public partial class frmQueryOptions : System.Windows.Forms.Form
	{
		private Control edtPreExecute;

		public frmQueryOptions(DataProviderType providerType)
		{
			// Must run first, since every following line uses designer controls.
			InitializeComponent();

			// Selects index 0 and runs CheckControls, so parameters start enabled.
			QueryKind = ScriptType.SQL;
			edtQueryTimeout.Value = Config.Cfg.QueryTimeout;

			edtPreExecute = SQLEditor.CreateSQLEditControl("edtPreExecute", null, null, null, false, true, null, providerType);
			edtPreExecute.Parent = pnlPreExecute;
			edtPreExecute.Dock = DockStyle.Fill;

			pmnuPreExecute.Items.Clear();
			for (int i = 0; i < Config.Cfg.QAExecPrologMRU.Count; i++)
			{
				string s = Config.Cfg.QAExecPrologMRU[i];
				s = SqlUtils.NormalizeStatement(s);
				// Menu text is capped: a 200-character statement shows its first 150 characters
				// plus " ...", 154 in all. Tag and tooltip keep the full text, and clicking loads
				// that full text.
				if (s.Length > 150)
					s = s.Remove(150) + " ...";
				var tsmi = new ToolStripMenuItem(s);
				tsmi.Tag = Config.Cfg.QAExecPrologMRU[i];
				tsmi.ToolTipText = Config.Cfg.QAExecPrologMRU[i];
				tsmi.Click += delegate(object sender, EventArgs e)
				{
					SQLEditor.SetText(edtPreExecute, ((ToolStripItem)sender).Tag as string);
				};
				pmnuPreExecute.Items.Add(tsmi);
			}
			btnPreExecuteMRU.Enabled = pmnuPreExecute.Items.Count > 0;
		}

		/// <summary>
		/// The spinner steps by 60 and its maximum is 999999; a setter value outside its range
		/// makes NumericUpDown throw.
		/// </summary>
		public int QueryTimeout {
			get { return Convert.ToInt32(edtQueryTimeout.Value); }
			set { edtQueryTimeout.Value = value; }
		}

		public string PreExecuteSQL {
			get { return SQLEditor.GetSelectionOrText(edtPreExecute, true); }
            // Null is stored as an empty string.
            set { SQLEditor.SetText(edtPreExecute, value == null ? string.Empty : value); }
		}

		public bool EnableSyntaxHilite {
			get { return chkEnableSyntaxHilite.Checked; }
			set { chkEnableSyntaxHilite.Checked = value; }
		}

		public bool EnableParameters {
			get { return chkEnableParams.Checked; }
			set 
			{ 
				// CheckControls runs after the assignment and unchecks the box again unless the
				// query kind is SQL, so parameters cannot stay enabled for SP or View.
				chkEnableParams.Checked = value;
				CheckControls();
			}
		}

        public bool EnableAutocomplete
        {
            get { return chkEnableAutocompletion.Checked; }
            set { chkEnableAutocompletion.Checked = value; }
        }

		/// <summary>
		/// Values match the combo item order: 0 "Ordinary SQL", 1 "SP/Function", 2 "View".
		/// </summary>
		public enum ScriptType
		{
			SQL = 0, 
			SP,
			View
		}

		public ScriptType QueryKind {
			get { return (ScriptType)cbxQueryKind.SelectedIndex; }
			set {
				cbxQueryKind.SelectedIndex = (int)value;
				CheckControls();
			}
		}

		public bool OverrideRowLimit
		{
			get { return chkOverrideRowLimit.Checked; }
			// The CheckedChanged handler, not this setter, updates the row-limit controls, and
			// only when the value actually changes.
			set { chkOverrideRowLimit.Checked = value; }
		}

		public int RowLimit
		{
			get { return Convert.ToInt32(edtResultSetLimit.Value); }
			set { edtResultSetLimit.Value = value; }
		}

		private void CheckControls()
		{
			chkEnableParams.Enabled = cbxQueryKind.SelectedIndex == 0;
			if (!chkEnableParams.Enabled)
				chkEnableParams.Checked = false;
			
			lblRowLimit.Enabled = 
				lblNoLimit.Enabled =
				edtResultSetLimit.Enabled = OverrideRowLimit;
		}

		private void cbxQueryKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			CheckControls();
		}

		private void chkOverrideRowLimit_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckControls();
		}

		private void btnPreExecuteMRU_Click(object sender, System.EventArgs e)
		{
			if (pmnuPreExecute.Items.Count > 0)
			{
				Point location = new Point(((Control)sender).Width, ((Control)sender).Height);
				// Opens the menu from the button's bottom-right corner, growing upward and right.
				pmnuPreExecute.Show((Control)sender, location, ToolStripDropDownDirection.AboveRight);
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Whatever PreExecuteSQL returns is trimmed and appended to the MRU list; an empty
			// result adds nothing.
			string s = PreExecuteSQL;
			if (!string.IsNullOrEmpty(s))
				Config.Cfg.QAExecPrologMRU.Add(s.Trim());
		}
	}
}
