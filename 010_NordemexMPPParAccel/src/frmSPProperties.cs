/*
 * Edits a stored procedure's definition row and its argument table, both held in the SPDataSet it
 * is given. The constructor lays out labelled controls top-down through AddRow, fills the return
 * type list and the argument type column from ds.DataTypes, and loads the row's values, turning
 * nulls into empty text or 0. The argument grid is bound straight to ds.Args. OK runs Save, which
 * commits the grid edit and writes name, return type, precision, scale, body and comment into the
 * row before the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.ParAccel
{
	/// <summary>
	/// Properties of a stored procedure: name, return type, language, arguments, body and comment,
	/// edited in the definition row and the Args table of the data set; OK keeps the changes.
	/// </summary>
	public class frmSPProperties : Form
	{
		private readonly SPDataSet ds;
		private readonly SPDataSet.DefinitionRow row;
		private readonly TextBox txtName = new TextBox(), txtBody = new TextBox(), txtComment = new TextBox();
		private readonly ComboBox cbReturnType = new ComboBox(), cbLanguage = new ComboBox();
		/// <summary>
		/// Both spinners accept 0 to 65535; a null precision or scale in the row shows as 0.
		/// </summary>
		private readonly NumericUpDown numPrecision = new NumericUpDown { Maximum = 65535 }, numScale = new NumericUpDown { Maximum = 65535 };
		private readonly DataGridView gvArgs = new DataGridView();

		public frmSPProperties(SPDataSet ds, SPDataSet.DefinitionRow definitionRow, bool isNew)
		{
			this.ds = ds;
			this.row = definitionRow;
			Text = isNew ? "New Stored Procedure" : "Stored Procedure Properties";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 520);
			int y = 12;
			AddRow("Name:", txtName, ref y);
			AddRow("Returns:", cbReturnType, ref y);
			AddRow("Precision / scale:", numPrecision, ref y);
			// The scale spinner sits to the right of the precision one, on the row AddRow just
			// placed.
			numScale.SetBounds(250, numPrecision.Top, 100, 20);
			Controls.Add(numScale);
			AddRow("Language:", cbLanguage, ref y);
			cbReturnType.DropDownStyle = cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
			// The combo shows the type names and carries DataTypeID as its value, which Save
			// writes back.
			cbReturnType.DataSource = ds.DataTypes;
			cbReturnType.DisplayMember = ds.DataTypes.NameColumn.ColumnName;
			cbReturnType.ValueMember = ds.DataTypes.DataTypeIDColumn.ColumnName;
			cbLanguage.Items.AddRange(new object[] { "plpgsql", "sql" });
			gvArgs.SetBounds(12, y, 536, 140);
			gvArgs.AutoGenerateColumns = false;
			gvArgs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "#", DataPropertyName = "Sequence", Width = 40 });
			gvArgs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Argument", DataPropertyName = "Name", Width = 150 });
			gvArgs.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Type", DataPropertyName = "DataTypeID", Width = 150,
				DataSource = ds.DataTypes, DisplayMember = ds.DataTypes.NameColumn.ColumnName, ValueMember = ds.DataTypes.DataTypeIDColumn.ColumnName });
			gvArgs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Precision", DataPropertyName = "Precision", Width = 70 });
			gvArgs.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Scale", DataPropertyName = "Scale", Width = 70 });
			gvArgs.DataSource = ds.Args;
			Controls.Add(gvArgs);
			// Moves y past the 140-pixel grid plus an 8-pixel gap.
			y += 148;
			txtBody.Multiline = txtComment.Multiline = true;
			txtBody.ScrollBars = ScrollBars.Both;
			txtBody.Font = new Font(FontFamily.GenericMonospace, 9f);
			AddRow("Body:", txtBody, ref y);
			txtBody.Height = 150;
			// AddRow already added 28 for the body row; 130 more makes 158, the 150-pixel body
			// plus an 8-pixel gap.
			y += 130;
			AddRow("Comment:", txtComment, ref y);
			txtComment.Height = 40;
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(392, 488) };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(473, 488) };
			// Click runs Save before the OK DialogResult closes the form.
			btnOK.Click += (s, e) => Save();
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			txtName.Text = row.IsNameNull() ? string.Empty : row.Name;
			if (!row.IsReturnDataTypeIDNull()) cbReturnType.SelectedValue = row.ReturnDataTypeID;
			numPrecision.Value = row.IsReturnPrecisionNull() ? 0 : row.ReturnPrecision;
			numScale.Value = row.IsReturnScaleNull() ? 0 : row.ReturnScale;
			// The language always starts at the first entry; a caller picks another through
			// Language.
			cbLanguage.SelectedIndex = 0;
			txtBody.Text = row.IsBodyNull() ? string.Empty : row.Body;
			txtComment.Text = row.IsCommentNull() ? string.Empty : row.Comment;
		}

		/// <summary>The language of the body.</summary>
		public string Language
		{
			get { return (string)cbLanguage.SelectedItem; }
			set { cbLanguage.SelectedItem = value; }
		}

		private void AddRow(string label, Control c, ref int y)
		{
			Controls.Add(new Label { Text = label, Location = new Point(12, y + 3), AutoSize = true });
			// Spinners are 100 wide; every other control is 418 wide, so it ends at x 548.
			c.SetBounds(130, y, c is NumericUpDown ? 100 : 418, 20);
			Controls.Add(c);
			y += 28;
		}

		/// <summary>Writes the edited values into the definition row.</summary>
		private void Save()
		{
			// Commits a pending argument cell edit into ds.Args before the row is written.
			gvArgs.EndEdit();
			row.Name = txtName.Text.Trim();
			// The return type is kept unchanged when nothing is selected. Precision and scale are
			// always written, so a null in the row becomes 0.
			if (cbReturnType.SelectedValue != null) row.ReturnDataTypeID = Convert.ToInt32(cbReturnType.SelectedValue);
			row.ReturnPrecision = (int)numPrecision.Value;
			row.ReturnScale = (int)numScale.Value;
			row.Body = txtBody.Text;
			row.Comment = txtComment.Text;
		}
	}
}
