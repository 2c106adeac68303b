// Stand-in for the ActiproSoftware SyntaxEditor library: the editor control. It shows its Document in a
// private RichTextBox (kept in step both ways), colours the visible text from the language, and draws
// line numbers and indicator glyphs in a margin at its left.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public partial class SyntaxEditor : UserControl
    {
        private static ImageList reflectionImageList;
        private readonly TextArea box;
        private readonly Margin margin;
        private readonly Timer timer;
        private Document document;
        private VisualStudio2005SyntaxEditorRenderer renderer;
        private bool lineNumbers, allowDrag, syncing, dirty = true;
        private int suspended, coloredFirst = -1, coloredLast = -1;
        private WordWrapType wordWrap;
        private readonly Dictionary<FontStyle, Font> fonts = new Dictionary<FontStyle, Font>();
        private ScrollBarType scrollBarType = ScrollBarType.Both;

        public event SelectionEventHandler SelectionChanged;
        public event TriggerEventHandler TriggerActivated;

        public SyntaxEditor()
        {
            box = new TextArea(this) { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None, HideSelection = false,
                DetectUrls = false, WordWrap = false, AcceptsTab = true, ScrollBars = RichTextBoxScrollBars.Both };
            margin = new Margin(this) { Dock = DockStyle.Left };
            Controls.Add(box);
            Controls.Add(margin);
            BorderStyle = BorderStyle.Fixed3D;
            SelectedView = new EditorView(this);
            Caret = new Caret(this);
            PrintSettings = new PrintSettings();
            IntelliPrompt = new IntelliPrompt(this);
            Renderer = new VisualStudio2005SyntaxEditorRenderer();
            Document = new Document();
            box.SelectionChanged += (s, e) => OnBoxSelectionChanged();
            box.TextChanged += (s, e) => OnBoxTextChanged();
            box.VScroll += (s, e) => margin.Invalidate();
            timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) => ColorVisibleText(false);
            timer.Start();
            UpdateMargin();
        }

        /// <summary>Blank placeholder images, indexed by member list items.</summary>
        public static ImageList ReflectionImageList
        {
            get
            {
                if (reflectionImageList == null)
                {
                    // Each of the 64 bitmaps is a new blank 16x16 image, whereas SyntaxEditor's
                    // list holds an icon for each kind of reflection member, so member list items
                    // show no picture here.
                    reflectionImageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit, ImageSize = new Size(16, 16) };
                    for (int i = 0; i < 64; i++)
                        reflectionImageList.Images.Add(new Bitmap(16, 16));
                }
                return reflectionImageList;
            }
        }

        public EditorView SelectedView { get; }
        public Caret Caret { get; }
        public PrintSettings PrintSettings { get; }
        public IntelliPrompt IntelliPrompt { get; }
        /// <summary>
        /// The stub only stores the split type and always shows one view, while SyntaxEditor splits
        /// its editing area into several views by this setting.
        /// </summary>
        public SyntaxEditorSplitType SplitType { get; set; }
        /// <summary>
        /// Both bracket settings are only stored and no bracket is ever highlighted here, unlike
        /// SyntaxEditor, which highlights the bracket matching the one at the caret while
        /// BracketHighlightingVisible is true.
        /// </summary>
        public bool BracketHighlightingInclusive { get; set; }
        public bool BracketHighlightingVisible { get; set; }

        public Document Document
        {
            get { return document; }
            set
            {
                if (document != null)
                {
                    document.Changed -= OnDocumentChanged;
                    document.PropertiesChanged -= OnDocumentPropertiesChanged;
                }
                document = value ?? new Document();
                document.Changed += OnDocumentChanged;
                document.PropertiesChanged += OnDocumentPropertiesChanged;
                Push(() => box.Text = document.Text);
                SelectedView.Selection.Set(0, 0);
                OnDocumentPropertiesChanged(this, EventArgs.Empty);
            }
        }

        public VisualStudio2005SyntaxEditorRenderer Renderer
        {
            get { return renderer; }
            set
            {
                if (renderer != null) renderer.Changed -= OnDocumentPropertiesChanged;
                renderer = value ?? new VisualStudio2005SyntaxEditorRenderer();
                renderer.Changed += OnDocumentPropertiesChanged;
                OnDocumentPropertiesChanged(this, EventArgs.Empty);
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return (document != null) ? document.Text : string.Empty; }
            set { document.Text = value; }
        }

        public WordWrapType WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; box.WordWrap = (value != WordWrapType.None); Invalidate(true); }
        }

        public ScrollBarType ScrollBarType
        {
            get { return scrollBarType; }
            set { scrollBarType = value; box.ScrollBars = (value == ScrollBarType.Both) ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None; }
        }

        public bool LineNumberMarginVisible
        {
            get { return lineNumbers; }
            set { lineNumbers = value; UpdateMargin(); }
        }

        public bool AcceptsTab
        {
            get { return box.AcceptsTab; }
            set { box.AcceptsTab = value; }
        }

        public bool HideSelection
        {
            get { return box.HideSelection; }
            set { box.HideSelection = value; }
        }

        /// <summary>Lets the selected text be dragged out of the editor.</summary>
        public bool AllowDrag
        {
            get { return allowDrag; }
            set { allowDrag = value; }
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; box.AllowDrop = value; }
        }

        public void SuspendPainting()
        {
            suspended++;
        }

        public void ResumePainting()
        {
            if (suspended > 0 && --suspended == 0)
            {
                dirty = true;
                ColorVisibleText(true);
                Invalidate(true);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            box.Font = Font;
            dirty = true;
            UpdateMargin();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }

        /// <summary>The control's text area is part of it: the control has focus while the text area has it.</summary>
        public override bool Focused
        {
            get { return base.Focused || box.Focused; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            dirty = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
                if (document != null)
                {
                    document.Changed -= OnDocumentChanged;
                    document.PropertiesChanged -= OnDocumentPropertiesChanged;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>Runs a change of the text box that must not be read back into the document.</summary>
        private void Push(Action action)
        {
            bool was = syncing;
            syncing = true;
            try { action(); }
            finally { syncing = was; }
        }

        internal void ShowSelection()
        {
            TextRange r = SelectedView.Selection.TextRange;
            Push(() => box.Select(r.StartOffset, r.Length));
            RaiseSelectionChanged();
        }

        internal void ScrollTo(int offset)
        {
            Push(() => { box.Select(offset, 0); box.ScrollToCaret(); });
            ShowSelection();
        }

        internal Point CaretScreenPoint()
        {
            return box.PointToScreen(box.GetPositionFromCharIndex(Caret.Offset));
        }

        internal int OffsetAt(Point location)
        {
            return box.GetCharIndexFromPosition(new Point(location.X - box.Left, location.Y - box.Top));
        }

        private void RaiseSelectionChanged()
        {
            margin.Invalidate();
            SelectionChanged?.Invoke(this, new SelectionEventArgs(SelectedView.Selection));
        }

        private void OnBoxSelectionChanged()
        {
            if (syncing) return;
            if (SelectedView.Selection.Take(box.SelectionStart, box.SelectionStart + box.SelectionLength))
                RaiseSelectionChanged();
        }

        /// <summary>Reads a change made in the text box (deleting, cutting, ...) into the document.</summary>
        private void OnBoxTextChanged()
        {
            if (syncing) return;
            string now = Document.Normalize(box.Text), old = document.Text;
            int p = 0, max = Math.Min(now.Length, old.Length);
            while (p < max && now[p] == old[p]) p++;
            int s = 0;
            while (s < max - p && now[now.Length - 1 - s] == old[old.Length - 1 - s]) s++;
            document.Modify(p, old.Length - p - s, now.Substring(p, now.Length - p - s), box, false, true);
            OnBoxSelectionChanged();
        }

        private void OnDocumentChanged(DocumentChange change)
        {
            if (change.Source != box)
            {
                Push(() =>
                {
                    box.Select(change.Offset, change.Removed.Length);
                    box.SelectedText = change.Inserted;
                    if (box.TextLength != document.Length)
                        box.Text = document.Text;
                });
                SelectedView.Selection.Set(change.Offset + change.Inserted.Length, change.Offset + change.Inserted.Length);
            }
            dirty = true;
            UpdateMargin();
            OnTextChanged(EventArgs.Empty);
        }

        private void OnDocumentPropertiesChanged(object sender, EventArgs e)
        {
            if (document == null) return;
            box.ReadOnly = document.ReadOnly;
            box.BackColor = VisualStudio2005SyntaxEditorRenderer.ColorOf(
                document.ReadOnly ? renderer.TextAreaDisabledBackgroundFill ?? renderer.TextAreaBackgroundFill : renderer.TextAreaBackgroundFill,
                SystemColors.Window);
            margin.BackColor = VisualStudio2005SyntaxEditorRenderer.ColorOf(renderer.SelectionMarginBackgroundFill, SystemColors.Control);
            dirty = true;
            margin.Invalidate();
        }

        /// <summary>Typing goes through the document (one undo step per run of characters) and fires triggers.</summary>
        private void OnBoxKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (document.ReadOnly || (c < ' ' && c != '\r') || c == 127)
                return;
            e.Handled = true;
            Type(c);
        }

        private void Type(char c)
        {
            TextRange r = SelectedView.Selection.TextRange;
            string text = c.ToString();
            if (c == '\r')
            {
                string line = document.Lines[document.GetLineIndex(r.StartOffset)].Text;
                text = "\n" + line.Substring(0, line.Length - line.TrimStart(' ', '\t').Length);
            }
            else if (c == '\t' && document.AutoConvertTabsToSpaces)
            {
                int column = r.StartOffset - document.GetLineStart(document.GetLineIndex(r.StartOffset));
                text = new string(' ', document.TabSize - column % document.TabSize);
            }
            document.Modify(r.StartOffset, r.Length, text, null, true, true);
            if (IntelliPrompt.MemberList.Visible) IntelliPrompt.MemberList.Filter();
            if (document.Language == null) return;
            string before = document.Text.Substring(0, Caret.Offset);
            foreach (Trigger t in document.Language.Triggers.ToArray())
                if (!string.IsNullOrEmpty(t.Text) && t.Text[t.Text.Length - 1] == c && before.EndsWith(t.Text, StringComparison.Ordinal))
                    TriggerActivated?.Invoke(this, new TriggerEventArgs(t));
        }

        /// <summary>Editing keys the document handles itself instead of the text box.</summary>
        private bool OnBoxKeyDown(KeyEventArgs e)
        {
            if (IntelliPrompt.MemberList.Visible && IntelliPrompt.MemberList.HandleKey(e.KeyCode))
                return true;
            switch (e.KeyData)
            {
                case Keys.Tab:
                    if (!box.AcceptsTab || document.ReadOnly) return false;
                    Type('\t');
                    return true;
                case Keys.Control | Keys.Z: document.UndoRedo.Undo(); return true;
                case Keys.Control | Keys.Y: document.UndoRedo.Redo(); return true;
                case Keys.Control | Keys.V:
                case Keys.Shift | Keys.Insert: SelectedView.PasteFromClipboard(); return true;
                case Keys.Control | Keys.X:
                case Keys.Shift | Keys.Delete: SelectedView.CutToClipboard(); return true;
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.Insert: SelectedView.CopyToClipboard(); return true;
            }
            return false;
        }

        private void OnBoxDragDrop(DragEventArgs e)
        {
            if (document.ReadOnly || !e.Data.GetDataPresent(DataFormats.UnicodeText)) return;
            Point p = box.PointToClient(new Point(e.X, e.Y));
            int offset = box.GetCharIndexFromPosition(p);
            string text = (string)e.Data.GetData(DataFormats.UnicodeText);
            document.Modify(offset, 0, text, null, false, true);
            SelectedView.Selection.Set(offset, offset + Document.Normalize(text).Length);
            box.Focus();
        }

        private void UpdateMargin()
        {
            int width = 18;
            if (lineNumbers)
                width += TextRenderer.MeasureText(new string('8', Math.Max(3, document.LineCount.ToString().Length)), Font).Width + 4;
            if (margin.Width != width) margin.Width = width;
            margin.Invalidate();
        }

        private int FirstVisibleLine()
        {
            return document.GetLineIndex(Math.Min(box.GetCharIndexFromPosition(new Point(1, 1)), document.Length));
        }

        /// <summary>
        /// Colours the lines in view (all of a short text) from the language's styles and the span
        /// indicators, when the text, styles or scroll position changed since the last pass.
        /// </summary>
        internal void ColorVisibleText(bool force)
        {
            if (suspended > 0 || !box.IsHandleCreated) return;
            int firstLine = FirstVisibleLine(), first = document.GetLineStart(firstLine);
            int last = document.GetLineEnd(document.GetLineIndex(Math.Min(document.Length,
                box.GetCharIndexFromPosition(new Point(box.ClientSize.Width - 1, box.ClientSize.Height - 1)))));
            if (document.Length < 3000) { first = 0; last = document.Length; }
            if (!force && !dirty && first == coloredFirst && last == coloredLast) return;
            dirty = false;
            coloredFirst = first;
            coloredLast = last;
            margin.Invalidate();

            SyntaxLanguage lang = document.Language;
            Color fore = (lang != null && lang.DefaultHighlightingStyle != null) ? lang.DefaultHighlightingStyle.ForeColor : ForeColor;
            Push(() =>
            {
                box.Select(first, last - first);
                box.SelectionColor = fore;
                box.SelectionBackColor = box.BackColor;
                box.SelectionFont = Font;
                foreach (StyledSpan span in SyntaxLanguage.GetStyledSpans(lang, document.Text))
                {
                    if (span.Start + span.Length < first) continue;
                    if (span.Start > last) break;
                    box.Select(span.Start, span.Length);
                    if (!span.Style.ForeColor.IsEmpty) box.SelectionColor = span.Style.ForeColor;
                    if (!span.Style.BackColor.IsEmpty) box.SelectionBackColor = span.Style.BackColor;
                    if (span.Style.Bold || span.Style.Italic)
                        box.SelectionFont = StyledFont((span.Style.Bold ? FontStyle.Bold : 0) | (span.Style.Italic ? FontStyle.Italic : 0));
                }
                foreach (SpanIndicatorLayer layer in document.SpanIndicatorLayers)
                    foreach (SpanIndicator indicator in layer)
                    {
                        TextRange r = indicator.TextRange;
                        if (r.EndOffset < first || r.StartOffset > last || r.EndOffset > document.Length) continue;
                        HighlightingStyleResolver style = indicator.Resolve();
                        box.Select(r.StartOffset, r.Length);
                        if (!style.ForeColor.IsEmpty) box.SelectionColor = style.ForeColor;
                        if (!style.BackColor.IsEmpty) box.SelectionBackColor = style.BackColor;
                        if (!style.BorderColor.IsEmpty) box.SelectionFont = StyledFont(FontStyle.Underline);
                    }
                TextRange sel = SelectedView.Selection.TextRange;
                box.Select(sel.StartOffset, sel.Length);
            });
        }

        private Font StyledFont(FontStyle style)
        {
            Font font;
            if (!fonts.TryGetValue(style, out font) || !font.FontFamily.Equals(Font.FontFamily) || font.Size != Font.Size)
                fonts[style] = font = new Font(Font, style);
            return font;
        }

        /// <summary>The private text box; its key, mouse and drag events are passed on as the editor's own.</summary>
        private class TextArea : RichTextBox
        {
            private readonly SyntaxEditor editor;
            private Point dragFrom = Point.Empty;

            public TextArea(SyntaxEditor editor) { this.editor = editor; }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                editor.OnKeyDown(e);
                if (!e.Handled && editor.OnBoxKeyDown(e))
                    e.Handled = e.SuppressKeyPress = true;
                if (!e.Handled) base.OnKeyDown(e);
            }

            protected override void OnKeyPress(KeyPressEventArgs e)
            {
                editor.OnKeyPress(e);
                if (!e.Handled) editor.OnBoxKeyPress(e);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                editor.OnKeyUp(e);
                base.OnKeyUp(e);
            }

            private MouseEventArgs Outer(MouseEventArgs e)
            {
                return new MouseEventArgs(e.Button, e.Clicks, e.X + Left, e.Y + Top, e.Delta);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                TextRange sel = editor.SelectedView.Selection.TextRange;
                int offset = GetCharIndexFromPosition(e.Location);
                dragFrom = (editor.allowDrag && e.Button == MouseButtons.Left && sel.Length > 0 &&
                    offset >= sel.StartOffset && offset < sel.EndOffset) ? e.Location : Point.Empty;
                if (editor.IntelliPrompt.MemberList.Visible) editor.IntelliPrompt.MemberList.Hide();
                base.OnMouseDown(e);
                editor.OnMouseDown(Outer(e));
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                editor.OnMouseMove(Outer(e));
                if (dragFrom != Point.Empty && e.Button == MouseButtons.Left &&
                    (Math.Abs(e.X - dragFrom.X) > SystemInformation.DragSize.Width || Math.Abs(e.Y - dragFrom.Y) > SystemInformation.DragSize.Height))
                {
                    dragFrom = Point.Empty;
                    DoDragDrop(editor.SelectedView.SelectedText, DragDropEffects.Copy);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                dragFrom = Point.Empty;
                base.OnMouseUp(e);
                editor.OnMouseUp(Outer(e));
            }

            protected override void OnMouseClick(MouseEventArgs e) { base.OnMouseClick(e); editor.OnMouseClick(Outer(e)); }
            protected override void OnMouseDoubleClick(MouseEventArgs e) { base.OnMouseDoubleClick(e); editor.OnMouseDoubleClick(Outer(e)); }
            protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); editor.OnDoubleClick(e); }
            protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); editor.margin.Invalidate(); }

            protected override void OnDragEnter(DragEventArgs e)
            {
                DragOver(e, true);
            }

            protected override void OnDragOver(DragEventArgs e)
            {
                DragOver(e, false);
            }

            private void DragOver(DragEventArgs e, bool enter)
            {
                if (e.Data.GetDataPresent(DataFormats.UnicodeText) && !editor.document.ReadOnly)
                    e.Effect = DragDropEffects.Copy;
                if (enter) editor.OnDragEnter(e); else editor.OnDragOver(e);
            }

            protected override void OnDragLeave(EventArgs e) { editor.OnDragLeave(e); }

            protected override void OnDragDrop(DragEventArgs e)
            {
                editor.OnDragDrop(e);
                editor.OnBoxDragDrop(e);
            }
        }

        /// <summary>The margin at the left: indicator glyphs and, when shown, line numbers.</summary>
        private class Margin : Control
        {
            private readonly SyntaxEditor editor;

            public Margin(SyntaxEditor editor)
            {
                this.editor = editor;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                SyntaxEditor ed = editor;
                Document doc = ed.document;
                if (doc == null || ed.suspended > 0 || !ed.box.IsHandleCreated) return;
                int height = ed.Font.Height;
                Dictionary<int, List<Indicator>> glyphs = new Dictionary<int, List<Indicator>>();
                foreach (LineIndicator i in doc.LineIndicators)
                    Add(glyphs, i.DocumentLineIndex, i);
                foreach (SpanIndicatorLayer layer in doc.SpanIndicatorLayers)
                    foreach (SpanIndicator i in layer)
                        if (i.TextRange.StartOffset <= doc.Length) Add(glyphs, doc.GetLineIndex(i.TextRange.StartOffset), i);

                int current = doc.GetLineIndex(ed.Caret.Offset);
                for (int line = ed.FirstVisibleLine(); line < doc.LineCount; line++)
                {
                    int y = ed.box.GetPositionFromCharIndex(doc.GetLineStart(line)).Y + ed.box.Top;
                    if (y > Height) break;
                    if (ed.lineNumbers)
                        TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), ed.Font, new Rectangle(18, y, Width - 20, height),
                            (line == current) ? SystemColors.ControlText : Color.Teal, TextFormatFlags.Right | TextFormatFlags.NoPadding);
                    List<Indicator> list;
                    if (glyphs.TryGetValue(line, out list))
                        foreach (Indicator i in list)
                            if (i.HasGlyph) i.DrawGlyph(e, new Rectangle(1, y + (height - 16) / 2, 16, 16));
                }
            }

            private static void Add(Dictionary<int, List<Indicator>> glyphs, int line, Indicator indicator)
            {
                List<Indicator> list;
                if (!glyphs.TryGetValue(line, out list)) glyphs[line] = list = new List<Indicator>();
                list.Add(indicator);
            }
        }
    }
}
