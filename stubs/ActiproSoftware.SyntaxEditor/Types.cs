// Stand-in for the ActiproSoftware SyntaxEditor library: enums, value types and event types.
using System;

namespace ActiproSoftware.SyntaxEditor
{
    public enum LineTerminator { CarriageReturnNewline, Newline }

    public enum DocumentModificationType { Other, Empty, Insert }

    public enum WordWrapType { None, WrapWords }

    public enum SyntaxEditorSplitType { None }

    /// <summary>
    /// Only None and Automatic are defined here, but the library's outlining mode also has Manual,
    /// for outlining nodes that code adds.
    /// </summary>
    public enum OutliningMode { None, Automatic }

    public enum LocationToPositionAlgorithm { ClosestCharacterBoundary }

    public enum FindReplaceSearchType { Normal }

    public enum ScrollBarType { None, Both }

    public enum HighlightingStyleLineStyle { Dot }

    public enum HighlightingStyleBorderCornerStyle { Sharp }

    /// <summary>A range of document offsets; Deleted marks a range that no longer exists.</summary>
    public struct TextRange
    {
        public static readonly TextRange Deleted = new TextRange(-1, -1);

        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length { get { return Math.Abs(EndOffset - StartOffset); } }
        public int FirstOffset { get { return Math.Min(StartOffset, EndOffset); } }
        public int LastOffset { get { return Math.Max(StartOffset, EndOffset); } }

        public static bool operator ==(TextRange a, TextRange b) { return a.StartOffset == b.StartOffset && a.EndOffset == b.EndOffset; }
        public static bool operator !=(TextRange a, TextRange b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is TextRange && (TextRange)obj == this; }
        public override int GetHashCode() { return StartOffset * 31 + EndOffset; }
        public override string ToString() { return StartOffset + "-" + EndOffset; }
    }

    /// <summary>A zero-based line and character position.</summary>
    public struct EditPosition
    {
        public EditPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public int Line { get; }
        public int Character { get; }
    }

    public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs(Selection selection) { Selection = selection; }
        public Selection Selection { get; }
    }

    public delegate void TriggerEventHandler(object sender, TriggerEventArgs e);

    public class TriggerEventArgs : EventArgs
    {
        public TriggerEventArgs(Trigger trigger) { Trigger = trigger; }
        public Trigger Trigger { get; }
    }

    /// <summary>Raised by the editor when the text typed before the caret ends with Text.</summary>
    public class Trigger
    {
        public Trigger(string key, string text)
        {
            Key = key;
            Text = text;
        }

        public string Key { get; }
        public string Text { get; }
    }
}
