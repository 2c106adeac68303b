using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits the comment of a database object. Given a schema helper (the query analyzer), OK also
    /// stores it on the server (COMMENT ON, or ALTER TABLE ... COMMENT on MySQL; the name is the
    /// formatted name the caller shows); without one (the DDL editor) the caller stores it.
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

        /// <summary>The statement that sets the comment.</summary>
        public static string GetCommentSQL(DatabaseUtils.DataProviderType provider, CommentableObjects kind, string name, string description)
        {
            string text = string.IsNullOrEmpty(description) ? "NULL" : "'" + SqlUtils.DoubleStringQuotes(description) + "'";
            if (provider == DatabaseUtils.DataProviderType.MySqlNative && (kind & (CommentableObjects.Table | CommentableObjects.TempTable)) != 0)
                return string.Format("ALTER TABLE {0} COMMENT = {1}", name, string.IsNullOrEmpty(description) ? "''" : text);
            return string.Format("COMMENT ON {0} {1} IS {2}", KindKeyword(kind), name, text);
        }

        private static string KindKeyword(CommentableObjects kind)
        {
            switch (kind)
            {
                case CommentableObjects.Table: case CommentableObjects.TempTable: case CommentableObjects.GlobalTempTable:
                case CommentableObjects.ExternalTable: case CommentableObjects.ExternalWebTable: return "TABLE";
                case CommentableObjects.View: case CommentableObjects.ViewNotMaterialized: return "VIEW";
                case CommentableObjects.MaterializedView: return "MATERIALIZED VIEW";
                case CommentableObjects.Function: case CommentableObjects.ScalarFunction: case CommentableObjects.LibFunction: case CommentableObjects.BlobFunction: return "FUNCTION";
                case CommentableObjects.StoredProcedure: return "PROCEDURE";
                case CommentableObjects.Column: case CommentableObjects.ViewColumn: case CommentableObjects.ExternalTableColumn: return "COLUMN";
                case CommentableObjects.Constraint: case CommentableObjects.Constraint_CHECK: case CommentableObjects.Constraint_FOREIGNKEY:
                case CommentableObjects.Constraint_PRIMARYKEY: case CommentableObjects.Constraint_UNIQUE: return "CONSTRAINT";
                case CommentableObjects.ViewIndex: return "INDEX";
                case CommentableObjects.ViewTrigger: return "TRIGGER";
            }
            return kind.ToString().ToUpper();
        }

        private void frmEditDescription_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK || schemaHelper == null)
                return;
            try
            {
                schemaHelper.DataProvider.ExecuteNonQuery(GetCommentSQL(schemaHelper.DataProvider.ProviderType, kind, name, Description));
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
