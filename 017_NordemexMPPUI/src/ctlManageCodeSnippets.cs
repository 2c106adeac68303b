/*
 * Lets the user browse, add, edit and delete code snippets while a read-only SQL editor shows the
 * selected snippet's text. The snippet collection and the sorted list box are kept in step by
 * hand: each handler changes the collection and then the list box. Selection changes drive
 * CheckControls, which enables Modify and Delete, and UpdatePreview, which fills the preview. The
 * preview editor is built by the ProviderType setter, and isInitialized keeps UpdatePreview idle
 * until the constructor has finished assigning properties. Editing goes through
 * frmEditCodeSnippet, which is given the triggers of the other snippets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    public partial class ctlManageCodeSnippets : UserControl
    {
        /// <summary>
        /// Created and replaced only by the ProviderType setter. It stays null if that setter never
        /// sees a changed value, and UpdatePreview then does nothing.
        /// </summary>
        private Control edit;
        private CodeSnippets snippets;
        private DatabaseUtils.DataProviderType providerType;
        /// <summary>
        /// False while the constructor is still assigning properties, so the setters' UpdatePreview
        /// calls are skipped until the explicit call at the end.
        /// </summary>
        private bool isInitialized;


        public ctlManageCodeSnippets()
        {
            InitializeComponent();
            isInitialized = true;

            CheckControls();
            UpdatePreview();
        }

        public ctlManageCodeSnippets(DatabaseUtils.DataProviderType providerType, CodeSnippets snippets)
        {
            InitializeComponent();
            ProviderType = providerType;
            Snippets = snippets;

            isInitialized = true;

            CheckControls();
            UpdatePreview();
        }


        public DatabaseUtils.DataProviderType ProviderType
        {
            get { return providerType; }
            set
            {
                if (providerType != value)
                {
                    providerType = value;

                    // The current text is read before the old editor is disposed so that it can be
                    // put into the replacement.
                    string sql = edit == null ? string.Empty : SQLEditor.GetSelectionOrText(edit, true);
                    int selectionStart = edit == null ? 0 : SQLEditor.GetSelectionStart(edit);
                    if (edit != null) edit.Dispose();
                    // A new editor is created for each provider type. It is docked into the
                    // preview panel, disabled and made read-only, so the preview cannot be edited.
                    edit = SQLEditor.CreateSQLEditControl("edtPreview", null, null, null, false, true, null, value);
                    edit.Parent = pnlPreview;
                    edit.Dock = DockStyle.Fill;
                    edit.Enabled = false;
                    SQLEditor.SetReadOnly(edit, true);
                    SQLEditor.SetText(edit, sql);

                    CheckControls();
                }
            }
        }

        public CodeSnippets Snippets
        {
            get { return this.snippets; }
            set
            {
                snippets = value;
                // The list box is Sorted, so it shows items ordered by their displayed text rather
                // than in collection order. Selecting the first item raises SelectedIndexChanged,
                // and the calls after the block cover a null or empty collection.
                lbxSnippets.Items.Clear();
                if (snippets != null)
                {
                    foreach(CodeSnippetInfo si in snippets)
                        lbxSnippets.Items.Add(si);
                    if (lbxSnippets.Items.Count > 0) lbxSnippets.SelectedIndex = 0;
                }

                UpdatePreview();
                CheckControls();
            }
        }

        private void lbxSnippets_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckControls();
            UpdatePreview();
        }

        private CodeSnippetInfo Selected
        {
            get { return lbxSnippets.SelectedIndex >= 0 ? lbxSnippets.Items[lbxSnippets.SelectedIndex] as CodeSnippetInfo : null; }
        }

        private void UpdatePreview()
        {
            if (isInitialized && edit != null)
            {
                CodeSnippetInfo si = Selected;
                if (si == null)
                {
                    SQLEditor.SetText(edit, string.Empty);
                }
                else
                {
                    SQLEditor.SetText(edit, si.Text);
                    // The caret position is clamped to the text length; for example, 50 on a
                    // 30-character text becomes 30.
                    SQLEditor.SetSelectionStart(edit, Math.Min(si.CaretPosition, si.Text.Length));
                    SQLEditor.ReplaceSelection(edit, "░"); // replace text selection with a "caret image"
                }
            }
        }

        private void CheckControls()
        {
            btnModify.Enabled = btnDelete.Enabled = lbxSnippets.SelectedIndex >= 0;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            var si = new CodeSnippetInfo();
            // Every existing trigger is forbidden for a new snippet. The dialog edits si in place,
            // and only on OK is it added to both the collection and the list box. Items.Add
            // returns the item's sorted position, which is then selected.
            var forbidden = new List<string>(snippets.Select(s => s.Trigger));
            using (var f = new frmEditCodeSnippet(si, ProviderType, forbidden))
            {
                if (DialogResult.OK == f.ShowDialog(BaseConfig.Cfg.MainForm))
                {
                    snippets.Add(si);
                    int index = lbxSnippets.Items.Add(si);
                    lbxSnippets.SelectedIndex = index;
                }
            }
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            var si = Selected;
            if (si != null)
            {
                
                // The snippet's own trigger is left out by reference, so keeping it unchanged is
                // allowed. The dialog gets a clone, so Cancel leaves the original untouched.
                var forbidden = new List<string>(snippets.Where(s => !ReferenceEquals(s, si)).Select(s => s.Trigger));
                using (var f = new frmEditCodeSnippet(si.Clone() as CodeSnippetInfo, ProviderType, forbidden))
                {
                    if (DialogResult.OK == f.ShowDialog(BaseConfig.Cfg.MainForm))
                    {
                        // Fields are copied back into the existing object rather than replacing
                        // it, so the collection keeps the same instance. The item is removed and
                        // reinserted to refresh its text. Because the list is sorted, its new
                        // index is looked up instead of being assumed to be i.
                        if (f.Snippet.CompareTo(si) != 0)
                        {
                            si.Trigger = f.Snippet.Trigger;
                            si.Text = f.Snippet.Text;
                            si.CaretPosition = f.Snippet.CaretPosition;
                            int i = lbxSnippets.SelectedIndex;
                            lbxSnippets.Items.RemoveAt(i);
                            lbxSnippets.Items.Insert(i, si);
                            lbxSnippets.SelectedIndex = lbxSnippets.Items.IndexOf(si);
                            UpdatePreview();
                        }
                    }
                }

                
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            CodeSnippetInfo si = Selected;
            // With YesNoCancel, only Yes deletes; No and Cancel both keep the snippet.
            if (si != null && MessageBox.Show(BaseConfig.Cfg.MainForm,
                "Are you sure want to remove the selected code snippet?", "Confirm Deletion",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                snippets.Remove(si);
                int i = lbxSnippets.SelectedIndex;
                lbxSnippets.Items.Remove(si);
                if (lbxSnippets.Items.Count>0)
                {
                    // Keeps the selection at the same index, or moves it to the new last item when
                    // the last one was removed: deleting index 2 of 3 selects index 1.
                    if (i > lbxSnippets.Items.Count - 1) i = lbxSnippets.Items.Count - 1;
                    lbxSnippets.SelectedIndex = i;
                }
                UpdatePreview();
            }
        }

        private void lbxSnippets_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Reuses the Modify handler, which does nothing without a selection.
            btnModify.PerformClick();
        }

        private void lbxSnippets_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                // The Insert and Delete keys map to the Add and Delete buttons, so the keyboard
                // runs the same handlers.
                case Keys.Insert:
                {
                    btnAdd.PerformClick();
                    break;
                }
                case Keys.Delete:
                {
                    btnDelete.PerformClick();
                    break;
                }
            }
        }

    }
}
