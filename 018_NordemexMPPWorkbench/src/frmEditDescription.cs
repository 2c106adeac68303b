using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits the comment of a database object. Given a schema helper (the query analyzer), OK also
    /// stores it on the server through the helper; without one (the DDL editor) the caller stores it.
    /// </summary>
    public class frmEditDescription : Form
    {
        private readonly TextBox edtDescription = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
        private readonly ISchemaHelper schemaHelper;
        private readonly CommentableObjects kind;
        private readonly string name;

        public frmEditDescription(ISchemaHelper schemaHelper, CommentableObjects kind, string name, string description)
        {
            this.schemaHelper = schemaHelper;
            this.kind = kind;
            this.name = name;
            DialogLayout.Setup(this, "Edit Comment - " + name, 420, 200, edtDescription);
            edtDescription.Text = description ?? string.Empty;
            FormClosing += frmEditDescription_FormClosing;
        }

        public string Description { get { return edtDescription.Text; } }

        private void frmEditDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK || schemaHelper == null)
                return;
            try
            {
                schemaHelper.CommentOnObject(name, kind, Description);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(this, ex.Message, "Unable to set the comment", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
    }
}
