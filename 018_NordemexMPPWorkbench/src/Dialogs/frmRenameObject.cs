using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Asks the new name (and owner or schema where the server has them) of an object to script a
    /// rename for. OK is refused while the name is empty or nothing changed.
    /// </summary>
    public class frmRenameObject : Form
    {
        private readonly TextBox edtOwner = new TextBox(), edtSchema = new TextBox(), edtName = new TextBox();
        private readonly string oldOwner, oldSchema, oldName;

        public frmRenameObject(string name, string owner, string schema, bool showSchema, bool showOwner, bool allowNameChange, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            oldName = name ?? string.Empty; oldOwner = owner ?? string.Empty; oldSchema = schema ?? string.Empty;
            DialogLayout.Setup(this, "Rename " + name, 380, 150, DialogLayout.Fields("Owner:", edtOwner, "Schema:", edtSchema, "Name:", edtName));
            edtOwner.Text = oldOwner; edtSchema.Text = oldSchema; edtName.Text = oldName;
            edtOwner.Enabled = showOwner;
            edtSchema.Enabled = showSchema;
            edtName.Enabled = allowNameChange;
            FormClosing += (s, e) =>
            {
                if (DialogResult == DialogResult.OK && (NewName.Length == 0 || (NewName == oldName && NewOwner == oldOwner && NewSchema == oldSchema)))
                {
                    MessageBox.Show(this, "Enter a new name.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            };
        }

        public string NewOwner { get { return edtOwner.Text.Trim(); } }
        public string NewSchema { get { return edtSchema.Text.Trim(); } }
        public string NewName { get { return edtName.Text.Trim(); } }
    }
}
