/*
 * Dialog that edits a CodeSnippetInfo in place: the constructor copies its trigger, text and caret
 * into a text box and a SQL editor. OK validates them and writes them back to the same object
 * before closing with DialogResult.OK, while Cancel and failed validation leave the object
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Edits one code snippet: its trigger word (which must be new, see forbiddenTriggers), its
    /// text, and where the caret goes after expansion (the caret position in the editor at OK).
    /// </summary>
    public class frmEditCodeSnippet : Form
    {
        private TextBox txtTrigger = new TextBox { Name = "txtTrigger", Location = new Point(70, 10), Width = 200 };
        private Panel pnlText = new Panel { Location = new Point(10, 40), Size = new Size(460, 250), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom, BorderStyle = BorderStyle.FixedSingle };
        private Button btnOK = new Button { Name = "btnOK", Text = "OK", Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(314, 300) };
        private Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Right | AnchorStyles.Bottom, Location = new Point(395, 300) };
        private Control edit;
        /// <summary>
        /// Triggers the edited one may not match, compared ignoring case; null means none.
        /// </summary>
        private List<string> forbiddenTriggers;

        public CodeSnippetInfo Snippet { get; private set; }

        public frmEditCodeSnippet(CodeSnippetInfo snippet, DatabaseUtils.DataProviderType providerType, List<string> forbiddenTriggers)
        {
            Snippet = snippet;
            this.forbiddenTriggers = forbiddenTriggers ?? new List<string>();
            Text = "Code Snippet";
            ClientSize = new Size(480, 330);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            Controls.Add(new Label { Text = "Trigger:", AutoSize = true, Location = new Point(10, 13) });
            Controls.AddRange(new Control[] { txtTrigger, pnlText, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Editor control created through SQLEditor for the given provider; the dialog reads
            // and writes it only through SQLEditor's static helpers.
            edit = SQLEditor.CreateSQLEditControl("edtSnippet", null, null, null, false, true, null, providerType);
            edit.Parent = pnlText;
            edit.Dock = DockStyle.Fill;
            txtTrigger.Text = snippet.Trigger ?? string.Empty;
            SQLEditor.SetText(edit, snippet.Text ?? string.Empty);
            // The stored caret is clamped to the text length, so a position past the end of the
            // text is not used.
            SQLEditor.SetSelectionStart(edit, Math.Min(snippet.CaretPosition, (snippet.Text ?? string.Empty).Length));
            btnOK.Click += btnOK_Click;
        }

        public Control Editor
        {
            get { return edit; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Trimmed before the checks, so surrounding spaces are allowed but inner ones are not.
            string trigger = txtTrigger.Text.Trim();
            string text = SQLEditor.GetSelectionOrText(edit, true);
            string error = null;
            // Checks run in order and only the first failure is shown: empty or spaced trigger,
            // taken trigger, then empty text.
            if (trigger.Length == 0 || trigger.Any(char.IsWhiteSpace))
                error = "Enter a trigger word without spaces.";
            else if (forbiddenTriggers.Any(t => string.Equals(t, trigger, StringComparison.OrdinalIgnoreCase)))
                error = string.Format("The trigger '{0}' is already used by another snippet.", trigger);
            else if (string.IsNullOrEmpty(text))
                error = "Enter the snippet text.";
            if (error != null)
            {
                // Returning without a DialogResult keeps the dialog open for correction.
                MessageBox.Show(this, error, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Snippet.Trigger = trigger;
            Snippet.Text = text;
            // The caret saved is the editor's selection start at the moment OK is pressed.
            Snippet.CaretPosition = SQLEditor.GetSelectionStart(edit);
            DialogResult = DialogResult.OK;
        }
    }
}
