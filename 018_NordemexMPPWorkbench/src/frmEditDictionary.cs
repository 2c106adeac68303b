/*
 * Shows the first table of a DataSet in an editable grid, and edits go straight into that table.
 * OK commits the cell and then the row being edited, and closes only if both are accepted. Cancel
 * closes without any commit step.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits the rows of a data dictionary (the first table of the given DataSet) in a grid; the caller
    /// accepts or drops the changes.
    /// </summary>
    public class frmEditDictionary : Form
    {
        private readonly DataGridView grdData;

        public frmEditDictionary(DataSet data)
        {
            Text = "Data Dictionary";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(640, 400);
            ShowInTaskbar = false;
            grdData = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
            // With no tables the grid stays unbound and the title stays generic, so OK then looks
            // up the binding of the DataSet itself.
            if (data.Tables.Count > 0)
            {
                Text = string.Format("Data Dictionary {0}", data.Tables[0].TableName);
                grdData.DataSource = data.Tables[0];
            }
            // A value the column refuses is reported, and the cell stays in edit instead of the
            // grid raising its default error.
            grdData.DataError += delegate(object s, DataGridViewDataErrorEventArgs e)
            {
                MessageBox.Show(this, e.Exception.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            };
            // OK has no DialogResult of its own, so a click does not close the dialog; the Click
            // handler sets the result only after the commit succeeds.
            Button btnOK = new Button { Text = "OK", Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            // At a client width of 640 the buttons sit at x 470 and 552, leaving 13 pixels to the
            // right of Cancel, and the anchors keep that gap when the form is resized.
            btnOK.SetBounds(ClientSize.Width - 170, 6, 75, 24);
            btnCancel.SetBounds(ClientSize.Width - 88, 6, 75, 24);
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            btnOK.Click += delegate
            {
                // the row being edited is committed first; a value the table refuses keeps the dialog open
                if (grdData.EndEdit() && BindingContext[grdData.DataSource ?? data] is CurrencyManager cm)
                {
                    try
                    {
                        // Pushes the current row into the DataTable; a constraint the row breaks
                        // throws here, is reported, and the dialog stays open.
                        cm.EndCurrentEdit();
                        DialogResult = DialogResult.OK;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            };
            Controls.Add(grdData);
            Controls.Add(buttons);
            CancelButton = btnCancel;
        }
    }
}
