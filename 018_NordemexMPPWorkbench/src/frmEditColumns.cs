/*
 * A modal dialog puts a column-editing grid control over a strip with OK and Cancel buttons. OK
 * closes the form only after the grid's ValidateData check passes, while Cancel closes it at once.
 * Callers read IsModified afterwards to learn whether the grid reported changes.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The schema designer's column editor: the column grid of 003 (ctlEditColumns) over a ColumnsDataSet,
    /// edited in place; OK only when the columns are valid.
    /// </summary>
    public class frmEditColumns : Form
    {
        private readonly ctlEditColumns ctlColumns;

        public frmEditColumns(ColumnsDataSet columns)
        {
            Text = "Edit Columns";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(720, 420);
            ShowInTaskbar = false;
            ctlColumns = new ctlEditColumns(columns, false, true) { Dock = DockStyle.Fill };
            // DialogResult None keeps a click from closing the form, so the Click handler below
            // decides whether to close.
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.None, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            // Positions are measured from the right edge: 720 - 170 = 550 for OK and 720 - 88 =
            // 632 for Cancel, each 75 wide.
            btnOK.SetBounds(ClientSize.Width - 170, 6, 75, 24);
            btnCancel.SetBounds(ClientSize.Width - 88, 6, 75, 24);
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            btnOK.Click += delegate
            {
                // If validation fails, nothing is set and the dialog stays open for correction.
                if (ctlColumns.ValidateData())
                {
                    DialogResult = DialogResult.OK;
                }
            };
            // Docking lays out later-added controls first, so the bottom panel claims its strip
            // before the grid fills the rest.
            Controls.Add(ctlColumns);
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>True when the columns were changed in the dialog.</summary>
        public bool IsModified
        {
            // Forwards the grid control's own flag.
            get { return ctlColumns.IsModified; }
        }
    }
}
