// Stand-in for the ActiproSoftware SyntaxEditor library: find and replace over a document.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
    public class FindReplaceOptions
    {
        public FindReplaceSearchType SearchType { get; set; }
        public bool ChangeSelection { get; set; }
        public string FindText { get; set; }
        public string ReplaceText { get; set; }
        public bool MatchCase { get; set; }
        public bool MatchWholeWord { get; set; }
        public bool SearchHiddenText { get; set; }
        public bool SearchInSelection { get; set; }
        public bool SearchUp { get; set; }
    }

    public class FindReplaceResult
    {
        internal FindReplaceResult(int start, int end)
        {
            StartOffset = start;
            EndOffset = end;
        }

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length { get { return EndOffset - StartOffset; } }
    }

    /// <summary>Matches found; PastDocumentEnd tells that the search wrapped round the document.</summary>
    public class FindReplaceResultSet
    {
        private readonly List<FindReplaceResult> results = new List<FindReplaceResult>();

        internal FindReplaceResultSet(FindReplaceResult result, bool pastDocumentEnd)
        {
            if (result != null) results.Add(result);
            PastDocumentEnd = pastDocumentEnd;
        }

        public int Count { get { return results.Count; } }
        public FindReplaceResult this[int index] { get { return results[index]; } }
        public bool PastDocumentEnd { get; }
    }

    public class FindReplace
    {
        private readonly Document document;

        internal FindReplace(Document document) { this.document = document; }

        /// <summary>
        /// Finds the next match from startOffset (down), or the nearest match starting at or before
        /// it (up); when none, the search wraps round and PastDocumentEnd is set.
        /// </summary>
        public FindReplaceResultSet Find(FindReplaceOptions options, int startOffset)
        {
            if (string.IsNullOrEmpty(options.FindText))
                return new FindReplaceResultSet(null, false);
            // SearchType is never read in this stub, so FindText is always matched literally,
            // unlike SyntaxEditor, whose regular-expression and wildcard search types treat it as
            // a pattern; SearchInSelection is ignored too, so the whole document is searched.
            string pattern = Regex.Escape(Document.Normalize(options.FindText));
            if (options.MatchWholeWord)
                pattern = @"(?<![\w$#@])" + pattern + @"(?![\w$#@])";
            Regex regex = new Regex(pattern, options.MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            string text = document.Text;

            if (!options.SearchUp)
            {
                Match m = regex.Match(text, System.Math.Min(startOffset, text.Length));
                if (m.Success) return Result(m, false);
                m = regex.Match(text);
                return m.Success ? Result(m, true) : new FindReplaceResultSet(null, false);
            }

            Match before = null, last = null;
            for (Match m = regex.Match(text); m.Success; m = regex.Match(text, m.Index + 1))
            {
                if (m.Index <= startOffset) before = m;
                last = m;
            }
            if (before != null) return Result(before, false);
            return (last != null) ? Result(last, true) : new FindReplaceResultSet(null, false);
        }

        private static FindReplaceResultSet Result(Match m, bool wrapped)
        {
            return new FindReplaceResultSet(new FindReplaceResult(m.Index, m.Index + m.Length), wrapped);
        }
    }
}
