using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.ParAccel.Grooming
{
	/// <summary>
	/// Asks which VACUUM a table gets: the option text goes between VACUUM and the table name.
	/// </summary>
	public class frmGroomOptions : Form
	{
		/// <summary>The VACUUM options, the default (a full vacuum) first.</summary>
		internal static readonly string[] Options = { "FULL", "SORT ONLY", "DELETE ONLY", "REINDEX" };

		private readonly ComboBox cbOption = new ComboBox();

		public frmGroomOptions()
		{
			Text = "Vacuum Options";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new Size(300, 90);
			Label lbl = new Label { Text = "Vacuum:", Location = new Point(12, 15), AutoSize = true };
			cbOption.DropDownStyle = ComboBoxStyle.DropDownList;
			cbOption.Items.AddRange(Options);
			cbOption.SelectedIndex = 0;
			cbOption.SetBounds(80, 12, 208, 21);
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(132, 55) };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(213, 55) };
			Controls.AddRange(new Control[] { lbl, cbOption, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		/// <summary>The chosen option, e.g. "SORT ONLY".</summary>
		public string Option
		{
			get { return (string)cbOption.SelectedItem; }
			set { cbOption.SelectedItem = value; }
		}
	}
}
