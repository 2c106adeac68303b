/*
 * Shows a sequence's type, start, increment, bounds and cycle flag in text fields, and on OK
 * checks them, keeping the dialog open until they parse and agree. Read Sequence only after the
 * dialog returned OK: it parses the same fields again, and text that failed the checks would make
 * long.Parse or int.Parse throw. The data type box is editable, so a type outside the four listed
 * ones is accepted as typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits a sequence's data type, start, increment, bounds and cycling. The given object is left as it
    /// is; Sequence returns a new one with the edited values (identity, name and description copied).
    /// </summary>
    public class frmEditSequence : Form
    {
        private readonly SequenceInfo source;
        private readonly ComboBox cbxType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
        private readonly TextBox edtStart = new TextBox(), edtIncrement = new TextBox(), edtMin = new TextBox(), edtMax = new TextBox();
        private readonly CheckBox chkCycle = new CheckBox { Text = "Cycle" };

        public frmEditSequence(SequenceInfo sequence)
        {
            source = sequence;
            Text = string.Format("Sequence {0}", sequence.Name);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 230);
            cbxType.Items.AddRange(new object[] { "BYTEINT", "SMALLINT", "INTEGER", "BIGINT" });
            cbxType.Text = sequence.DataTypeName;
            edtStart.Text = sequence.StartWith.ToString();
            edtIncrement.Text = sequence.IncrementBy.ToString();
            edtMin.Text = sequence.MinValue.ToString();
            edtMax.Text = sequence.MaxValue.ToString();
            chkCycle.Checked = sequence.Cycle;
            string[] labels = { "Data type", "Start with", "Increment by", "Min value", "Max value" };
            Control[] edits = { cbxType, edtStart, edtIncrement, edtMin, edtMax };
            // Each row of label and editor sits 30 pixels below the one before, and the label
            // starts 3 pixels lower than its editor to line up the text: row 2 has its label at y
            // 75 and its editor at y 72.
            for (int i = 0; i < labels.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Bounds = new Rectangle(12, 15 + i * 30, 100, 20) });
                edits[i].Bounds = new Rectangle(120, 12 + i * 30, 185, 22);
                Controls.Add(edits[i]);
            }
            // 162 is the sixth row of the same grid (12 + 5 * 30), under Max value.
            chkCycle.Bounds = new Rectangle(120, 162, 185, 22);
            Controls.Add(chkCycle);
            // OK has no DialogResult, so Enter or a click runs btnOK_Click first, and only that
            // handler closes the dialog.
            Button btnOK = new Button { Text = "OK", Bounds = new Rectangle(149, 195, 75, 24) };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(230, 195, 75, 24) };
            btnOK.Click += btnOK_Click;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            long start, min, max;
            int increment;
            // The checks run in order and only the first failure is reported; type text made only
            // of whitespace counts as blank.
            if (cbxType.Text.Trim().Length == 0)
                MessageBox.Show(this, "The data type cannot be blank.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (!long.TryParse(edtStart.Text, out start) || !int.TryParse(edtIncrement.Text, out increment) ||
                !long.TryParse(edtMin.Text, out min) || !long.TryParse(edtMax.Text, out max))
                MessageBox.Show(this, "Start, increment, min and max values must be whole numbers.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (increment == 0)
                MessageBox.Show(this, "The increment cannot be 0.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else if (min > max && max != 0)
                MessageBox.Show(this, "The min value is greater than the max value.", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                DialogResult = DialogResult.OK;
        }

        /// <summary>The sequence with the values of the dialog.</summary>
        public SequenceInfo Sequence
        {
            get
            {
                // CacheCount is not shown in the dialog and is copied from the source unchanged,
                // like the identity values passed to the constructor.
                SequenceInfo result = new SequenceInfo(source.ID, source.Owner, source.Schema, source.Name, source.Description);
                result.CacheCount = source.CacheCount;
                result.DataTypeName = cbxType.Text.Trim();
                result.StartWith = long.Parse(edtStart.Text);
                result.IncrementBy = int.Parse(edtIncrement.Text);
                result.MinValue = long.Parse(edtMin.Text);
                result.MaxValue = long.Parse(edtMax.Text);
                result.Cycle = chkCycle.Checked;
                return result;
            }
        }
    }
}
