// Stand-in for the ActiproSoftware SyntaxEditor library: the document model (text kept with "\n" line
// ends, lines, undo/redo, indicators, files, outlining state).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;

namespace ActiproSoftware.SyntaxEditor
{
    /// <summary>One change of the text, as sent to the editors that show the document.</summary>
    internal class DocumentChange
    {
        public int Offset;
        public string Removed;
        public string Inserted;
        public object Source;
    }

    public class Document
    {
        private string text = string.Empty;
        private List<int> lineStarts = new List<int> { 0 };
        private SyntaxLanguage language;
        private bool readOnly;
        private List<Token> tokens;

        internal event EventHandler<EventArgs> PropertiesChanged;
        internal event Action<DocumentChange> Changed;

        public Document()
        {
            TabSize = 4;
            UndoRedo = new UndoRedoManager(this);
            FindReplace = new FindReplace(this);
            Lines = new DocumentLineCollection(this);
            LineIndicators = new LineIndicatorCollection(this, -1);
            SpanIndicatorLayers = new SpanIndicatorLayerCollection();
            SpanIndicatorLayers.Changed += (s, e) => OnPropertiesChanged();
            Outlining = new OutliningManager();
        }

        /// <summary>Setting the text replaces the whole document and starts a new undo history.</summary>
        public string Text
        {
            get { return text; }
            set
            {
                Modify(0, text.Length, value, null, false, false);
                UndoRedo.Clear();
            }
        }

        public int Length { get { return text.Length; } }
        public int TabSize { get; set; }
        public bool AutoConvertTabsToSpaces { get; set; }
        public bool AutoTrimTrailingWhitespaceOnPaste { get; set; }
        public bool Modified { get; set; }
        public OutliningManager Outlining { get; }
        public UndoRedoManager UndoRedo { get; }
        public FindReplace FindReplace { get; }
        public DocumentLineCollection Lines { get; }
        public LineIndicatorCollection LineIndicators { get; }
        public SpanIndicatorLayerCollection SpanIndicatorLayers { get; }

        public SyntaxLanguage Language
        {
            get { return language; }
            set { language = value; OnPropertiesChanged(); }
        }

        /// <summary>Blocks editing by the user; code may still change the text.</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        internal void OnPropertiesChanged()
        {
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public string GetText(LineTerminator lineTerminator)
        {
            return Convert(text, lineTerminator);
        }

        public string GetSubstring(TextRange range)
        {
            return text.Substring(range.FirstOffset, range.Length);
        }

        public string GetSubstring(TextRange range, LineTerminator lineTerminator)
        {
            return Convert(GetSubstring(range), lineTerminator);
        }

        public string GetSubstring(int offset, int length, LineTerminator lineTerminator)
        {
            return Convert(text.Substring(offset, length), lineTerminator);
        }

        public TextStream GetTextStream(int offset)
        {
            return new TextStream(this, offset);
        }

        public void AppendText(string value)
        {
            Modify(text.Length, 0, value, null, false, true);
        }

        public void ReplaceText(DocumentModificationType type, TextRange range, string value)
        {
            Modify(range.FirstOffset, range.Length, value, null, false, true);
        }

        public void SaveFile(string path, LineTerminator lineTerminator)
        {
            File.WriteAllText(path, GetText(lineTerminator));
        }

        /// <summary>Writes the text as RTF in the given font, coloured by the language's styles.</summary>
        public void SaveFileAsRtf(string path, Font font, LineTerminator lineTerminator)
        {
            List<Color> colors = new List<Color>();
            StringBuilder body = new StringBuilder();
            int pos = 0;
            foreach (StyledSpan span in SyntaxLanguage.GetStyledSpans(language, text))
            {
                AppendRtf(body, text.Substring(pos, span.Start - pos), null, colors);
                AppendRtf(body, text.Substring(span.Start, span.Length), span.Style, colors);
                pos = span.Start + span.Length;
            }
            AppendRtf(body, text.Substring(pos), null, colors);

            StringBuilder rtf = new StringBuilder();
            rtf.Append(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern ").Append(font.Name).Append(@";}}{\colortbl ;");
            foreach (Color c in colors)
                rtf.AppendFormat(@"\red{0}\green{1}\blue{2};", c.R, c.G, c.B);
            rtf.Append(@"}\f0\fs").Append((int)Math.Round(font.SizeInPoints * 2)).Append(' ').Append(body).Append('}');
            File.WriteAllText(path, rtf.ToString(), Encoding.ASCII);
        }

        private static void AppendRtf(StringBuilder sb, string s, HighlightingStyle style, List<Color> colors)
        {
            if (s.Length == 0) return;
            if (style != null)
            {
                if (!style.ForeColor.IsEmpty)
                {
                    int i = colors.IndexOf(style.ForeColor);
                    if (i < 0) { colors.Add(style.ForeColor); i = colors.Count - 1; }
                    sb.Append(@"{\cf").Append(i + 1).Append(' ');
                }
                else sb.Append('{');
                if (style.Bold) sb.Append(@"\b ");
                if (style.Italic) sb.Append(@"\i ");
            }
            foreach (char ch in s)
            {
                if (ch == '\\' || ch == '{' || ch == '}') sb.Append('\\').Append(ch);
                else if (ch == '\n') sb.Append("\\par\r\n");
                else if (ch == '\t') sb.Append(@"\tab ");
                else if (ch > 127) sb.Append(@"\u").Append((int)(short)ch).Append('?');
                else sb.Append(ch);
            }
            if (style != null) sb.Append('}');
        }

        /// <summary>Loads a file as the new text; the document is then unmodified.</summary>
        public void LoadFile(string path)
        {
            Text = File.ReadAllText(path);
            Modified = false;
        }

        internal static string Normalize(string s)
        {
            return (s ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
        }

        private static string Convert(string s, LineTerminator lineTerminator)
        {
            return (lineTerminator == LineTerminator.CarriageReturnNewline) ? s.Replace("\n", "\r\n") : s;
        }

        internal int LineCount { get { return lineStarts.Count; } }

        internal int GetLineStart(int line) { return lineStarts[line]; }

        internal int GetLineEnd(int line)
        {
            return (line + 1 < lineStarts.Count) ? lineStarts[line + 1] - 1 : text.Length;
        }

        internal int GetLineIndex(int offset)
        {
            int i = lineStarts.BinarySearch(offset);
            return (i >= 0) ? i : ~i - 1;
        }

        /// <summary>Tokens of the whole text: words, numbers, blanks, line ends and operators.</summary>
        internal List<Token> Tokens
        {
            get
            {
                if (tokens == null)
                    tokens = Token.Split(text);
                return tokens;
            }
        }

        /// <summary>
        /// Every change goes through here: the text, line table, indicators, undo history and the
        /// editors showing the document are all updated.
        /// </summary>
        internal void Modify(int offset, int length, string value, object source, bool typing, bool record)
        {
            value = Normalize(value);
            if (offset < 0 || length < 0 || offset + length > text.Length)
                throw new ArgumentOutOfRangeException("offset");
            string removed = text.Substring(offset, length);
            if (removed.Length == 0 && value.Length == 0)
                return;

            int line = GetLineIndex(offset);
            int removedLines = Count(removed), addedLines = Count(value);
            text = text.Substring(0, offset) + value + text.Substring(offset + length);
            tokens = null;
            lineStarts = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
                if (text[i] == '\n') lineStarts.Add(i + 1);

            LineIndicators.Shift(line, removedLines, addedLines);
            foreach (SpanIndicatorLayer layer in SpanIndicatorLayers)
                layer.Shift(offset, removed.Length, value.Length);
            if (record)
                UndoRedo.Record(offset, removed, value, typing);
            Modified = true;
            Changed?.Invoke(new DocumentChange { Offset = offset, Removed = removed, Inserted = value, Source = source });
        }

        private static int Count(string s)
        {
            int n = 0;
            foreach (char c in s) if (c == '\n') n++;
            return n;
        }
    }

    public class DocumentLineCollection
    {
        private readonly Document document;

        internal DocumentLineCollection(Document document) { this.document = document; }

        public int Count { get { return document.LineCount; } }

        public DocumentLine this[int index] { get { return new DocumentLine(document, index); } }
    }

    public class DocumentLine
    {
        private readonly Document document;

        internal DocumentLine(Document document, int index)
        {
            if (index < 0 || index >= document.LineCount)
                throw new ArgumentOutOfRangeException("index");
            this.document = document;
            Index = index;
        }

        public int Index { get; }
        public int StartOffset { get { return document.GetLineStart(Index); } }
        public int EndOffset { get { return document.GetLineEnd(Index); } }
        public int Length { get { return EndOffset - StartOffset; } }
        public string Text { get { return document.Text.Substring(StartOffset, Length); } }
        public LineIndicatorCollection LineIndicators { get { return new LineIndicatorCollection(document, Index); } }
    }

    /// <summary>Undo and redo of document changes; typed characters in a row undo together.</summary>
    public class UndoRedoManager
    {
        private class Step
        {
            public int Offset;
            public string Removed;
            public string Inserted;
            public bool Typing;
        }

        private readonly Document document;
        private readonly List<Step> undo = new List<Step>();
        private readonly List<Step> redo = new List<Step>();

        internal UndoRedoManager(Document document) { this.document = document; }

        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }

        internal void Clear()
        {
            undo.Clear();
            redo.Clear();
        }

        internal void Record(int offset, string removed, string inserted, bool typing)
        {
            redo.Clear();
            Step last = (undo.Count > 0) ? undo[undo.Count - 1] : null;
            if (typing && last != null && last.Typing && removed.Length == 0 && inserted != "\n" &&
                last.Offset + last.Inserted.Length == offset)
            {
                last.Inserted += inserted;
                return;
            }
            undo.Add(new Step { Offset = offset, Removed = removed, Inserted = inserted, Typing = typing });
        }

        public void Undo()
        {
            if (!CanUndo) return;
            Step s = undo[undo.Count - 1];
            undo.RemoveAt(undo.Count - 1);
            document.Modify(s.Offset, s.Inserted.Length, s.Removed, null, false, false);
            redo.Add(s);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            Step s = redo[redo.Count - 1];
            redo.RemoveAt(redo.Count - 1);
            document.Modify(s.Offset, s.Removed.Length, s.Inserted, null, false, false);
            undo.Add(s);
        }
    }

    /// <summary>Outlining state. The stand-in folds nothing on screen; it keeps each node's state.</summary>
    public class OutliningManager
    {
        private readonly OutliningNode root = new OutliningNode();

        public OutliningMode Mode { get; set; }

        public OutliningNode RootNode { get { return (Mode == OutliningMode.None) ? null : root; } }
    }

    public class OutliningNode
    {
        public bool Expanded { get; set; } = true;
        public List<OutliningNode> Children { get; } = new List<OutliningNode>();

        public void ExpandDescendants()
        {
            foreach (OutliningNode n in Children) { n.Expanded = true; n.ExpandDescendants(); }
        }

        public void CollapseDescendants()
        {
            foreach (OutliningNode n in Children) { n.Expanded = false; n.CollapseDescendants(); }
        }
    }

    /// <summary>A token of the text (see Document.Tokens).</summary>
    public class Token
    {
        private static readonly string[] Pairs = { "/*", "*/", "--", "//", "<=", ">=", "<>", "!=", "||", "::", ":=", "**" };

        internal Token(int start, int end) { TextRange = new TextRange(start, end); }

        public TextRange TextRange { get; }
        public int StartOffset { get { return TextRange.StartOffset; } }
        public int EndOffset { get { return TextRange.EndOffset; } }

        internal static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '#' || c == '@';
        }

        internal static List<Token> Split(string s)
        {
            List<Token> list = new List<Token>();
            int i = 0;
            while (i < s.Length)
            {
                int j = i + 1;
                char c = s[i];
                if (IsWordChar(c))
                    while (j < s.Length && IsWordChar(s[j])) j++;
                else if (c == ' ' || c == '\t')
                    while (j < s.Length && (s[j] == ' ' || s[j] == '\t')) j++;
                else if (j < s.Length && Array.IndexOf(Pairs, s.Substring(i, 2)) >= 0)
                    j++;
                list.Add(new Token(i, j));
                i = j;
            }
            return list;
        }
    }

    /// <summary>A position in the document that moves over its tokens.</summary>
    public class TextStream
    {
        private readonly Document document;

        internal TextStream(Document document, int offset)
        {
            this.document = document;
            Offset = Math.Max(0, Math.Min(offset, document.Length));
        }

        public int Offset { get; private set; }
        public bool IsAtDocumentStart { get { return Offset == 0; } }
        public bool IsAtDocumentLineStart { get { return Offset == 0 || document.Text[Offset - 1] == '\n'; } }

        /// <summary>The token at the offset; at the document end its range is TextRange.Deleted.</summary>
        public Token Token
        {
            get
            {
                int i = TokenIndex();
                return (i < document.Tokens.Count) ? document.Tokens[i] : new Token(-1, -1);
            }
        }

        private int TokenIndex()
        {
            List<Token> t = document.Tokens;
            int lo = 0, hi = t.Count - 1;
            while (lo <= hi)
            {
                int mid = (lo + hi) / 2;
                if (t[mid].EndOffset <= Offset) lo = mid + 1;
                else if (t[mid].StartOffset > Offset) hi = mid - 1;
                else return mid;
            }
            return t.Count;
        }

        public bool GoToPreviousToken()
        {
            int i = TokenIndex();
            if (i == 0) return false;
            Offset = document.Tokens[i - 1].StartOffset;
            return true;
        }

        /// <summary>Moves to the start of the word at, or just before, the offset.</summary>
        public bool GoToCurrentWordStart()
        {
            string s = document.Text;
            int p = Offset;
            if (p > 0 && (p == s.Length || !Token.IsWordChar(s[p])) && Token.IsWordChar(s[p - 1]))
                p--;
            if (p >= s.Length || !Token.IsWordChar(s[p]))
                return false;
            while (p > 0 && Token.IsWordChar(s[p - 1])) p--;
            Offset = p;
            return true;
        }

        public char PeekCharacterReverse()
        {
            return (Offset > 0) ? document.Text[Offset - 1] : '\0';
        }
    }
}
