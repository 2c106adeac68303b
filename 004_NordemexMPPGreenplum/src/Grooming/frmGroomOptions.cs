/*
 * A fixed-size modal dialog whose three check boxes are read and set through VacuumFull, Verbose
 * and VacuumWithAnalyze; ANALYZE starts checked.
 */
using System;
using System.Windows.Forms;

namespace Nordemex.MPP.Greenplum.Grooming
{
	/// <summary>
	/// Options of one VACUUM statement: FULL, VERBOSE and ANALYZE.
	/// </summary>
	public class frmGroomOptions : Form
	{
		private CheckBox chkFull;
		private CheckBox chkVerbose;
		private CheckBox chkAnalyze;
		private Button btnOk;
		private Button btnCancel;

		public frmGroomOptions()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each property reads or writes its check box directly, so values set before the dialog is
		/// shown become its initial state.
		/// </summary>
		public bool VacuumFull { get { return chkFull.Checked; } set { chkFull.Checked = value; } }
		public bool Verbose { get { return chkVerbose.Checked; } set { chkVerbose.Checked = value; } }
		public bool VacuumWithAnalyze { get { return chkAnalyze.Checked; } set { chkAnalyze.Checked = value; } }

		private void InitializeComponent()
		{
			chkFull = new CheckBox { Text = "FULL (rewrite the table, takes an exclusive lock)", Left = 12, Top = 12, Width = 330 };
			chkVerbose = new CheckBox { Text = "VERBOSE (report the progress)", Left = 12, Top = 38, Width = 330 };
			chkAnalyze = new CheckBox { Text = "ANALYZE (update the statistics)", Left = 12, Top = 64, Width = 330, Checked = true };
			btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 186, Top = 100, Width = 75 };
			btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 267, Top = 100, Width = 75 };
			Controls.AddRange(new Control[] { chkFull, chkVerbose, chkAnalyze, btnOk, btnCancel });
			AcceptButton = btnOk;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(354, 135);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Vacuum Options";
		}
	}
}
