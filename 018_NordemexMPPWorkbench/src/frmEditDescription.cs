using System;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Asks for the comment (description) of an object; the caller stores it.
    /// </summary>
    public class frmEditDescription : Form
    {
        private readonly TextBox edtDescription;

        public frmEditDescription(ISchemaHelper schemaHelper, CommentableObjects objectType, string objectName, string description)
        {
            Text = string.Format("Comment on {0} {1}", objectType, objectName);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 220);
            MinimizeBox = false;
            ShowInTaskbar = false;
            edtDescription = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = description ?? string.Empty };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            btnOK.SetBounds(ClientSize.Width - 170, 6, 75, 24);
            btnCancel.SetBounds(ClientSize.Width - 88, 6, 75, 24);
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(edtDescription);
            Controls.Add(buttons);
            CancelButton = btnCancel;
        }

        /// <summary>The comment as edited.</summary>
        public string Description
        {
            get { return edtDescription.Text; }
        }
    }
}
