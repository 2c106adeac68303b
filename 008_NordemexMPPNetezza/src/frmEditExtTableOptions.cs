/*
 * A dialog that shows a file name box above a ctlExtTableParams editor in load mode. It returns OK
 * only after the editor's ValidateInput passes and the trimmed file name is not empty; callers
 * then read FileName and LoadParams.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Edits an external table's data file name and its USING options (ctlExtTableParams);
    /// FileName and LoadParams hold the result after OK.
    /// </summary>
    public class frmEditExtTableOptions : Form
    {
        private readonly TextBox edtFileName = new TextBox { Dock = DockStyle.Top };
        private readonly ctlExtTableParams ctlParams = new ctlExtTableParams { Dock = DockStyle.Fill };

        public frmEditExtTableOptions(string fileName, LoadDataParams loadParams)
        {
            Text = "External Table Options";
            ClientSize = new System.Drawing.Size(640, 560);
            edtFileName.Text = fileName;
            ctlParams.ForLoad = true;
            ctlParams.LoadParams = loadParams;
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            Button btnOK = new Button { Text = "OK", Top = 6, Left = 470 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Top = 6, Left = 555 };
            btnOK.Click += btnOK_Click;
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            // Docking goes in reverse order of adding: the button panel takes the bottom, the
            // label and then the text box take the top, and the parameter editor fills the rest,
            // so this order sets the layout.
            Controls.Add(ctlParams);
            Controls.Add(edtFileName);
            Controls.Add(new Label { Text = "Data object (file name):", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(buttons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The name is trimmed, so a name made only of spaces fails the emptiness check in
        /// btnOK_Click.
        /// </summary>
        public string FileName { get { return edtFileName.Text.Trim(); } }
        public LoadDataParams LoadParams { get { return ctlParams.LoadParams; } }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // ValidateInput reports a problem by throwing. Its message is shown, and the
                // dialog stays open.
                ctlParams.ValidateInput();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Invalid option", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (FileName.Length == 0)
            {
                MessageBox.Show(this, "Please specify the data file name.", "Invalid option", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Setting DialogResult is what closes the modal dialog. The checks above return early
            // and leave it open.
            DialogResult = DialogResult.OK;
        }
    }
}
