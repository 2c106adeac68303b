// Stand-in for the ActiproSoftware SyntaxEditor library: line indicators (bookmarks) drawn in the
// indicator margin, and span indicators that recolour ranges of text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public abstract class Indicator
    {
        protected Indicator(string name) { Name = name; }

        public string Name { get; }
        public object Tag { get; set; }
        public virtual bool HasGlyph { get { return false; } }

        /// <summary>Draws the indicator's mark in the indicator margin.</summary>
        public virtual void DrawGlyph(PaintEventArgs e, Rectangle bounds)
        {
        }
    }

    public abstract class LineIndicator : Indicator
    {
        protected LineIndicator(string name) : base(name) { }

        public int DocumentLineIndex { get; internal set; }
    }

    public class BookmarkLineIndicator : LineIndicator
    {
        public const string DefaultName = "Bookmark";

        public BookmarkLineIndicator() : base(DefaultName) { }

        /// <summary>A bookmark that can't be navigated to is skipped and drawn hollow.</summary>
        public bool CanNavigateTo { get; set; } = true;

        public override bool HasGlyph { get { return true; } }

        public override void DrawGlyph(PaintEventArgs e, Rectangle bounds)
        {
            Rectangle r = Rectangle.Inflate(bounds, -2, -2);
            if (CanNavigateTo)
            {
                using (Brush b = new LinearGradientBrush(r, Color.White, Color.SteelBlue, LinearGradientMode.ForwardDiagonal))
                    e.Graphics.FillRectangle(b, r);
            }
            e.Graphics.DrawRectangle(Pens.DarkSlateBlue, r);
        }
    }

    /// <summary>The line indicators of a document, or of one of its lines.</summary>
    public class LineIndicatorCollection : IEnumerable<LineIndicator>
    {
        private readonly Document document;
        private readonly int line;
        private readonly List<LineIndicator> all;

        internal LineIndicatorCollection(Document document, int line)
        {
            this.document = document;
            this.line = line;
            all = (line < 0) ? new List<LineIndicator>() : document.LineIndicators.all;
        }

        private List<LineIndicator> Items
        {
            get { return (line < 0) ? all : all.FindAll(i => i.DocumentLineIndex == line); }
        }

        public int Count { get { return Items.Count; } }
        public LineIndicator this[int index] { get { return Items[index]; } }

        public void Add(LineIndicator indicator, int lineIndex)
        {
            indicator.DocumentLineIndex = lineIndex;
            all.Add(indicator);
            document.OnPropertiesChanged();
        }

        public void Clear(string name)
        {
            all.RemoveAll(i => i.Name == name && (line < 0 || i.DocumentLineIndex == line));
            document.OnPropertiesChanged();
        }

        public bool Contains(string name) { return IndexOf(name) >= 0; }

        public int IndexOf(string name) { return Items.FindIndex(i => i.Name == name); }

        /// <summary>Follows a change at line: removed lines lose their indicators, later ones move.</summary>
        internal void Shift(int atLine, int removedLines, int addedLines)
        {
            all.RemoveAll(i => i.DocumentLineIndex > atLine && i.DocumentLineIndex <= atLine + removedLines);
            foreach (LineIndicator i in all)
                if (i.DocumentLineIndex > atLine + removedLines)
                    i.DocumentLineIndex += addedLines - removedLines;
        }

        public IEnumerator<LineIndicator> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The colours and border a span indicator gives its text.</summary>
    public class HighlightingStyleResolver
    {
        public Color ForeColor { get; private set; }
        public Color BackColor { get; private set; }
        public Color BorderColor { get; private set; }

        public void SetForeColor(Color color) { ForeColor = color; }
        public void SetBackColor(Color color) { BackColor = color; }

        public void ApplyBorder(Color color, HighlightingStyleLineStyle lineStyle, HighlightingStyleBorderCornerStyle cornerStyle)
        {
            // Only the colour is kept in this stub; the line style and corner style are dropped,
            // unlike SyntaxEditor, which uses them to shape the border it draws.
            BorderColor = color;
        }
    }

    public class SpanIndicator : Indicator
    {
        public SpanIndicator(string name) : base(name) { }

        public TextRange TextRange { get; internal set; }
        public virtual bool HasFontChange { get { return false; } }

        protected virtual void ApplyHighlightingStyleColors(HighlightingStyleResolver resolver) { }
        protected virtual void ApplyHighlightingStyleFont(HighlightingStyleResolver resolver) { }
        protected virtual void ApplyHighlightingStyleAdornments(HighlightingStyleResolver resolver) { }

        internal HighlightingStyleResolver Resolve()
        {
            HighlightingStyleResolver r = new HighlightingStyleResolver();
            ApplyHighlightingStyleColors(r);
            if (HasFontChange) ApplyHighlightingStyleFont(r);
            ApplyHighlightingStyleAdornments(r);
            return r;
        }
    }

    public class SpanIndicatorLayer : IEnumerable<SpanIndicator>
    {
        private readonly List<SpanIndicator> indicators = new List<SpanIndicator>();

        internal event EventHandler Changed;

        public SpanIndicatorLayer(string key, int displayPriority)
        {
            Key = key;
            DisplayPriority = displayPriority;
        }

        public string Key { get; }
        public int DisplayPriority { get; }

        public void Add(SpanIndicator indicator, TextRange range)
        {
            indicator.TextRange = new TextRange(range.FirstOffset, range.LastOffset);
            indicators.Add(indicator);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Clear()
        {
            indicators.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Follows a text change: ranges after it move, ranges inside it are dropped.</summary>
        internal void Shift(int offset, int removed, int added)
        {
            indicators.RemoveAll(i => i.TextRange.StartOffset >= offset && i.TextRange.EndOffset <= offset + removed && removed > 0);
            foreach (SpanIndicator i in indicators)
            {
                int s = i.TextRange.StartOffset, e = i.TextRange.EndOffset;
                if (s >= offset + removed) i.TextRange = new TextRange(s + added - removed, e + added - removed);
                else if (e > offset) i.TextRange = new TextRange(Math.Min(s, offset), Math.Max(offset + added, e + added - removed));
            }
        }

        public IEnumerator<SpanIndicator> GetEnumerator() { return indicators.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SpanIndicatorLayerCollection : IEnumerable<SpanIndicatorLayer>
    {
        private readonly List<SpanIndicatorLayer> layers = new List<SpanIndicatorLayer>();

        internal event EventHandler Changed;

        public SpanIndicatorLayer this[string key] { get { return layers.Find(l => l.Key == key); } }
        public int Count { get { return layers.Count; } }

        public void Add(SpanIndicatorLayer layer)
        {
            layers.Add(layer);
            layers.Sort((a, b) => a.DisplayPriority.CompareTo(b.DisplayPriority));
            layer.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerator<SpanIndicatorLayer> GetEnumerator() { return layers.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
