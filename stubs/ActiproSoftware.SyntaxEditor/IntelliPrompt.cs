// Stand-in for the ActiproSoftware SyntaxEditor library: the IntelliPrompt member list, a list shown at
// the caret from which a chosen item's text replaces the word being typed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class IntelliPrompt
    {
        internal IntelliPrompt(SyntaxEditor editor) { MemberList = new IntelliPromptMemberList(editor); }

        public IntelliPromptMemberList MemberList { get; }
    }

    public class IntelliPromptMemberListItem
    {
        public IntelliPromptMemberListItem(string text, int imageIndex, string description, string autoCompletePreText, string autoCompletePostText)
        {
            Text = text;
            ImageIndex = imageIndex;
            Description = description;
            AutoCompletePreText = autoCompletePreText ?? text;
            AutoCompletePostText = autoCompletePostText ?? string.Empty;
        }

        public string Text { get; }
        public int ImageIndex { get; }
        public string Description { get; }
        public string AutoCompletePreText { get; }
        public string AutoCompletePostText { get; }
        public override string ToString() { return Text; }
    }

    public class IntelliPromptMemberList : List<IntelliPromptMemberListItem>
    {
        private readonly SyntaxEditor editor;
        private ListBox list;
        private int offset;

        internal IntelliPromptMemberList(SyntaxEditor editor) { this.editor = editor; }

        public ImageList ImageList { get; set; }
        public bool Visible { get { return list != null && list.Visible; } }

        /// <summary>Shows the items sorted under the caret; the typed word starts at offset.</summary>
        public void Show(int offset, int length)
        {
            if (Count == 0) return;
            // The length argument is ignored in this stub: Commit replaces from offset up to the
            // caret, unlike SyntaxEditor, where length gives the span of text that the chosen item
            // replaces.
            this.offset = offset;
            if (list == null)
            {
                list = new ListBox { DrawMode = DrawMode.OwnerDrawFixed, ItemHeight = 18, IntegralHeight = false, TabStop = false };
                list.DrawItem += DrawItem;
                list.DoubleClick += (s, e) => Commit();
                editor.Controls.Add(list);
            }
            Sort((a, b) => string.Compare(a.Text, b.Text, StringComparison.OrdinalIgnoreCase));
            list.Items.Clear();
            list.Items.AddRange(ToArray());
            Point p = editor.PointToClient(editor.CaretScreenPoint());
            list.SetBounds(Math.Max(0, Math.Min(p.X, editor.ClientSize.Width - 250)), p.Y + editor.Font.Height + 2, 250,
                Math.Min(list.ItemHeight * 10 + 4, list.ItemHeight * Count + 4));
            list.Visible = true;
            list.BringToFront();
            Filter();
        }

        public void Hide()
        {
            if (list != null) list.Visible = false;
        }

        /// <summary>
        /// Selects the first item that starts with the text typed since the list opened; a typed
        /// character that is no part of a name (space, quote, semicolon...) closes the list.
        /// </summary>
        internal void Filter()
        {
            int caret = editor.Caret.Offset;
            if (caret < offset) { Hide(); return; }
            string typed = editor.Document.Text.Substring(offset, caret - offset);
            if (typed.Any(c => !char.IsLetterOrDigit(c) && c != '_' && c != '$')) { Hide(); return; }
            int index = FindIndex(i => i.Text.StartsWith(typed, StringComparison.OrdinalIgnoreCase));
            if (index >= 0) list.SelectedIndex = index;
        }

        internal bool HandleKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up: list.SelectedIndex = Math.Max(0, list.SelectedIndex - 1); return true;
                case Keys.Down: list.SelectedIndex = Math.Min(list.Items.Count - 1, list.SelectedIndex + 1); return true;
                case Keys.Enter:
                case Keys.Tab: Commit(); return true;
                case Keys.Escape: Hide(); return true;
            }
            return false;
        }

        private void Commit()
        {
            IntelliPromptMemberListItem item = list.SelectedItem as IntelliPromptMemberListItem;
            Hide();
            if (item == null) return;
            int caret = editor.Caret.Offset;
            editor.Document.ReplaceText(DocumentModificationType.Other, new TextRange(offset, Math.Max(offset, caret)),
                item.AutoCompletePreText + item.AutoCompletePostText);
            editor.SelectedView.Selection.StartOffset = offset + item.AutoCompletePreText.Length;
            editor.Focus();
        }

        private void DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            IntelliPromptMemberListItem item = (IntelliPromptMemberListItem)list.Items[e.Index];
            ImageList images = ImageList ?? SyntaxEditor.ReflectionImageList;
            if (item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count)
                images.Draw(e.Graphics, e.Bounds.Left + 1, e.Bounds.Top + 1, item.ImageIndex);
            TextRenderer.DrawText(e.Graphics, item.Text, e.Font, new Point(e.Bounds.Left + 20, e.Bounds.Top + 2), e.ForeColor);
        }
    }
}
