// Stand-in for the ActiproSoftware SyntaxEditor library: the view of a document in an editor (selection,
// caret, line commands, clipboard, navigation).
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>StartOffset is the anchor and EndOffset the caret; setting StartOffset collapses the selection.</summary>
    public class Selection
    {
        private readonly SyntaxEditor editor;
        private int start, end;

        internal Selection(SyntaxEditor editor) { this.editor = editor; }

        public int StartOffset
        {
            get { return start; }
            set { Set(value, value); }
        }

        public int EndOffset
        {
            get { return end; }
            set { Set(start, value); }
        }

        public int Length { get { return Math.Abs(end - start); } }
        public TextRange TextRange { get { return new TextRange(Math.Min(start, end), Math.Max(start, end)); } }

        internal void Set(int anchor, int caret)
        {
            int max = editor.Document.Length;
            start = Math.Max(0, Math.Min(anchor, max));
            end = Math.Max(0, Math.Min(caret, max));
            editor.ShowSelection();
        }

        /// <summary>Takes the selection made in the text box, keeping the direction where it still fits.</summary>
        internal bool Take(int first, int last)
        {
            // Mono's text box counts a line end after the last line when all is selected
            last = Math.Min(last, editor.Document.Length);
            if (first == Math.Min(start, end) && last == Math.Max(start, end)) return false;
            start = first;
            end = last;
            return true;
        }
    }

    public class Caret
    {
        private readonly SyntaxEditor editor;

        internal Caret(SyntaxEditor editor) { this.editor = editor; }

        public int Offset
        {
            get { return editor.SelectedView.Selection.EndOffset; }
            set { editor.SelectedView.Selection.StartOffset = value; }
        }

        public EditPosition DocumentPosition { get { return editor.SelectedView.OffsetToPosition(Offset); } }
    }

    public class EditorView
    {
        private readonly SyntaxEditor editor;

        internal EditorView(SyntaxEditor editor)
        {
            this.editor = editor;
            Selection = new Selection(editor);
        }

        private Document Doc { get { return editor.Document; } }

        public Selection Selection { get; }
        public string SelectedText { get { return Doc.GetSubstring(Selection.TextRange); } }
        public DocumentLine CurrentDocumentLine { get { return Doc.Lines[Doc.GetLineIndex(Selection.EndOffset)]; } }

        public EditPosition OffsetToPosition(int offset)
        {
            int line = Doc.GetLineIndex(Math.Max(0, Math.Min(offset, Doc.Length)));
            return new EditPosition(line, offset - Doc.GetLineStart(line));
        }

        /// <summary>The offset nearest to a point given in the editor's client coordinates.</summary>
        public int LocationToOffset(Point location, LocationToPositionAlgorithm algorithm)
        {
            // The algorithm argument is ignored in this stub, so every point maps through the
            // editor's own hit test, unlike SyntaxEditor, where the LocationToPositionAlgorithm
            // chooses how a point between characters is resolved.
            return editor.OffsetAt(location);
        }

        /// <summary>Start of the run of non-blank characters at the caret.</summary>
        public int FindCurrentWordStart()
        {
            string s = Doc.Text;
            int p = Selection.EndOffset;
            while (p > 0 && !char.IsWhiteSpace(s[p - 1])) p--;
            return p;
        }

        public int FindCurrentWordEnd()
        {
            string s = Doc.Text;
            int p = Selection.EndOffset;
            while (p < s.Length && !char.IsWhiteSpace(s[p])) p++;
            return p;
        }

        /// <summary>Replaces the selection; the caret then stands after the new text.</summary>
        public void ReplaceSelectedText(DocumentModificationType type, string text)
        {
            TextRange r = Selection.TextRange;
            Doc.Modify(r.StartOffset, r.Length, text, null, false, true);
        }

        public void CopyToClipboard()
        {
            if (Selection.Length > 0)
                Clipboard.SetText(Doc.GetSubstring(Selection.TextRange, LineTerminator.CarriageReturnNewline));
        }

        public void CutToClipboard()
        {
            if (Doc.ReadOnly || Selection.Length == 0) return;
            CopyToClipboard();
            ReplaceSelectedText(DocumentModificationType.Other, string.Empty);
        }

        public void PasteFromClipboard()
        {
            if (Doc.ReadOnly || !Clipboard.ContainsText()) return;
            string text = Document.Normalize(Clipboard.GetText());
            if (Doc.AutoTrimTrailingWhitespaceOnPaste)
                text = string.Join("\n", text.Split('\n').Select(l => l.TrimEnd(' ', '\t')));
            ReplaceSelectedText(DocumentModificationType.Other, text);
        }

        public void CommentLines()
        {
            string delimiter = (Doc.Language != null) ? Doc.Language.LineCommentDelimiter : null;
            if (!string.IsNullOrEmpty(delimiter))
                ChangeLines(l => delimiter + l);
        }

        public void UncommentLines()
        {
            string delimiter = (Doc.Language != null) ? Doc.Language.LineCommentDelimiter : null;
            if (string.IsNullOrEmpty(delimiter)) return;
            ChangeLines(l =>
            {
                int i = l.Length - l.TrimStart(' ', '\t').Length;
                return (string.CompareOrdinal(l, i, delimiter, 0, delimiter.Length) == 0) ? l.Remove(i, delimiter.Length) : l;
            });
        }

        /// <summary>Leading spaces become tabs (TabSize columns each).</summary>
        public void TabifySelectedLines()
        {
            ChangeLines(l =>
            {
                string lead = l.Substring(0, l.Length - l.TrimStart(' ', '\t').Length);
                int cols = Columns(lead);
                return new string('\t', cols / Doc.TabSize) + new string(' ', cols % Doc.TabSize) + l.Substring(lead.Length);
            });
        }

        public void UntabifySelectedLines()
        {
            ChangeLines(l =>
            {
                string lead = l.Substring(0, l.Length - l.TrimStart(' ', '\t').Length);
                return new string(' ', Columns(lead)) + l.Substring(lead.Length);
            });
        }

        private int Columns(string lead)
        {
            int col = 0;
            foreach (char c in lead)
                col = (c == '\t') ? (col / Doc.TabSize + 1) * Doc.TabSize : col + 1;
            return col;
        }

        public void ChangeCharacterCasing(CharacterCasing casing)
        {
            if (Selection.Length == 0 || casing == CharacterCasing.Normal) return;
            int s = Selection.StartOffset, e = Selection.EndOffset;
            string text = SelectedText;
            ReplaceSelectedText(DocumentModificationType.Other, (casing == CharacterCasing.Upper) ? text.ToUpper() : text.ToLower());
            Selection.Set(s, e);
        }

        /// <summary>Rewrites every line the selection touches as one change, then selects those lines.</summary>
        private void ChangeLines(Func<string, string> change)
        {
            if (Doc.ReadOnly) return;
            TextRange r = Selection.TextRange;
            int first = Doc.GetLineIndex(r.StartOffset), last = Doc.GetLineIndex(r.EndOffset);
            if (last > first && r.EndOffset == Doc.GetLineStart(last)) last--;
            int start = Doc.GetLineStart(first), end = Doc.GetLineEnd(last);
            string[] lines = Doc.Text.Substring(start, end - start).Split('\n');
            string text = string.Join("\n", lines.Select(change));
            Doc.Modify(start, end - start, text, null, false, true);
            Selection.Set(start, start + text.Length);
        }

        public void EnsureVisible(int offset, bool center)
        {
            // The center flag is ignored in this stub, which only scrolls the offset into view,
            // unlike SyntaxEditor, which centres the offset in the view when center is true.
            editor.ScrollTo(offset);
        }

        public void ScrollToDocumentStart()
        {
            Selection.StartOffset = 0;
            editor.ScrollTo(0);
        }

        public void GoToLine(int line)
        {
            int offset = Doc.GetLineStart(Math.Max(0, Math.Min(line, Doc.LineCount - 1)));
            Selection.StartOffset = offset;
            editor.ScrollTo(offset);
        }

        public void GotoNextLineIndicator(string name)
        {
            GotoLineIndicator(name, 1);
        }

        public void GotoPreviousLineIndicator(string name)
        {
            GotoLineIndicator(name, -1);
        }

        /// <summary>Goes to the nearest indicator line after (before) the caret line, wrapping round.</summary>
        private void GotoLineIndicator(string name, int direction)
        {
            int current = CurrentDocumentLine.Index;
            var lines = Doc.LineIndicators
                .Where(i => i.Name == name && !(i is BookmarkLineIndicator && !((BookmarkLineIndicator)i).CanNavigateTo))
                .Select(i => i.DocumentLineIndex * direction).Distinct().OrderBy(l => l).ToList();
            if (lines.Count == 0) return;
            int target = lines.FirstOrDefault(l => l > current * direction, lines[0]);
            GoToLine(target * direction);
        }
    }

    internal static class EnumerableExtensions
    {
        public static int FirstOrDefault(this System.Collections.Generic.IEnumerable<int> list, Func<int, bool> test, int fallback)
        {
            foreach (int i in list) if (test(i)) return i;
            return fallback;
        }
    }
}
