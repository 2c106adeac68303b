/*
 * Loads one text column of a designer DataRow into a monospaced editor and titles the dialog with
 * the object's name, optionally schema-qualified and quoted. On closing with OK it writes the
 * edited text back into that same row, which the caller also holds, so the change is already in
 * place when ShowDialog returns. Cancel leaves the row as it was. Body lets the caller read the
 * text, or replace it before the dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Edits the text of a schema object held in a designer row: the Definition of a view, materialized
    /// view or check, or the Body of a procedure, function or trigger. OK writes the text back to the row.
    /// </summary>
    public class frmEditEntityBody : Form
    {
        private readonly DataRow row;
        private readonly string column;
        private readonly TextBox edtBody;

        public frmEditEntityBody(DataRow row, bool showSchema, bool useQuotedIdentifiers, DatabaseUtils.DataProviderType providerType, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            this.row = row;
            // A table with a Definition column is edited there; any other table must have a Body
            // column, or reading row[column] throws.
            column = row.Table.Columns.Contains("Definition") ? "Definition" : "Body";

            string name = row.Table.Columns.Contains("Name") && !row.IsNull("Name") ? row["Name"].ToString() : string.Empty;
            string schema = showSchema && row.Table.Columns.Contains("Schema") && !row.IsNull("Schema") ? row["Schema"].ToString() : string.Empty;
            // When schemas are shown but the row has no Schema value, Owner is used instead:
            // Schema null, Owner admin and Name v1 give the title "Edit Definition of admin.v1"
            // when quoting is off.
            if (string.IsNullOrEmpty(schema) && showSchema && row.Table.Columns.Contains("Owner") && !row.IsNull("Owner"))
                schema = row["Owner"].ToString();
            if (useQuotedIdentifiers)
            {
                name = SqlUtils.GetQuotedIdentifier(name, false, isLowerCaseSystem, isCaseSensitiveSystem);
                // An empty schema is not quoted, so the title keeps the bare name with no leading
                // dot.
                if (!string.IsNullOrEmpty(schema))
                    schema = SqlUtils.GetQuotedIdentifier(schema, false, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            Text = string.Format("Edit {0} of {1}", column, string.IsNullOrEmpty(schema) ? name : schema + "." + name);
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(700, 480);
            ShowInTaskbar = false;

            edtBody = new TextBox
            {
                Multiline = true, AcceptsReturn = true, AcceptsTab = true, WordWrap = false,
                ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9f),
                Text = row.IsNull(column) ? string.Empty : row[column].ToString()
            };
            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            btnOK.SetBounds(ClientSize.Width - 170, 6, 75, 24);
            btnCancel.SetBounds(ClientSize.Width - 88, 6, 75, 24);
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(edtBody);
            Controls.Add(buttons);
            CancelButton = btnCancel;
            FormClosing += delegate(object s, FormClosingEventArgs e)
            {
                // The cell is assigned only when it is null or its text differs from the editor,
                // so closing with OK on unchanged text does not touch the row.
                if (DialogResult == DialogResult.OK && (row.IsNull(column) || row[column].ToString() != edtBody.Text))
                    row[column] = edtBody.Text;
            };
        }

        /// <summary>The edited text.</summary>
        public string Body
        {
            get { return edtBody.Text; }
            set { edtBody.Text = value; }
        }
    }
}
