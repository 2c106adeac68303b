// Stand-in for the ActiproSoftware SyntaxEditor library: a language made of highlighting styles, word
// lists, regular-expression patterns, a line comment delimiter and triggers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ActiproSoftware.SyntaxEditor
{
    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
        {
            Key = key;
            Name = name;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public string Key { get; }
        public string Name { get; set; }
        public Color ForeColor { get; set; }
        /// <summary>Color.Empty leaves the text area background.</summary>
        public Color BackColor { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public class HighlightingStyleCollection : List<HighlightingStyle>
    {
        public HighlightingStyle this[string key]
        {
            get { return this.FirstOrDefault(s => s.Key == key); }
        }
    }

    internal struct StyledSpan
    {
        public int Start;
        public int Length;
        public HighlightingStyle Style;
    }

    public class SyntaxLanguage
    {
        private const string WordChars = @"[\w$#@]";
        private readonly List<KeyValuePair<string, HighlightingStyle>> patterns = new List<KeyValuePair<string, HighlightingStyle>>();
        private readonly Dictionary<string, HighlightingStyle> words = new Dictionary<string, HighlightingStyle>(StringComparer.Ordinal);
        private readonly Dictionary<string, HighlightingStyle> wordsNoCase = new Dictionary<string, HighlightingStyle>(StringComparer.OrdinalIgnoreCase);
        private Regex lexer;

        public SyntaxLanguage() : this("Default", false)
        {
        }

        public SyntaxLanguage(string key, bool secure)
        {
            Key = key;
            HighlightingStyles = new HighlightingStyleCollection();
            Triggers = new List<Trigger>();
        }

        public string Key { get; }
        public HighlightingStyleCollection HighlightingStyles { get; }
        public List<Trigger> Triggers { get; }

        /// <summary>Colours of text that no pattern or word list claims (null: the editor's colours).</summary>
        public HighlightingStyle DefaultHighlightingStyle { get; set; }

        /// <summary>Put before each line by CommentLines and taken off by UncommentLines.</summary>
        public string LineCommentDelimiter { get; set; }

        public virtual bool IntelliPromptMemberListSupported { get { return false; } }

        /// <summary>Fills and shows editor.IntelliPrompt.MemberList; the base shows nothing.</summary>
        public virtual void ShowIntelliPromptMemberList(SyntaxEditor editor)
        {
        }

        /// <summary>
        /// Text matching the regular expression gets the style. Patterns are tried in the order
        /// added, before any word list, and the first that matches at a position wins.
        /// </summary>
        public void AddPattern(HighlightingStyle style, string pattern)
        {
            AddStyle(style);
            patterns.Add(new KeyValuePair<string, HighlightingStyle>(pattern, style));
            lexer = null;
        }

        /// <summary>
        /// Words get the style where they stand alone; a word already in an earlier list keeps its
        /// first style. Entries made of symbols or of several words are matched as written.
        /// </summary>
        public void AddWords(HighlightingStyle style, IEnumerable<string> list, bool caseSensitive)
        {
            AddStyle(style);
            Dictionary<string, HighlightingStyle> dict = caseSensitive ? words : wordsNoCase;
            List<string> others = new List<string>();
            foreach (string w in list)
            {
                if (string.IsNullOrEmpty(w)) continue;
                if (Regex.IsMatch(w, "^" + WordChars + "+$"))
                {
                    if (!words.ContainsKey(w) && !wordsNoCase.ContainsKey(w)) dict[w] = style;
                }
                else others.Add(w);
            }
            if (others.Count == 0) return;
            StringBuilder sb = new StringBuilder(caseSensitive ? "(?:" : "(?i:");
            foreach (string w in others.OrderByDescending(o => o.Length))
            {
                if (sb.Length > 4) sb.Append('|');
                if (Token.IsWordChar(w[0])) sb.Append("(?<!" + WordChars + ")");
                sb.Append(Regex.Escape(w));
                if (Token.IsWordChar(w[w.Length - 1])) sb.Append("(?!" + WordChars + ")");
            }
            AddPattern(style, sb.Append(')').ToString());
        }

        private void AddStyle(HighlightingStyle style)
        {
            if (!HighlightingStyles.Contains(style))
                HighlightingStyles.Add(style);
        }

        /// <summary>The styled pieces of the text, in order and not overlapping.</summary>
        internal static List<StyledSpan> GetStyledSpans(SyntaxLanguage language, string text)
        {
            List<StyledSpan> spans = new List<StyledSpan>();
            if (language == null)
                return spans;
            if (language.lexer == null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < language.patterns.Count; i++)
                    sb.Append("(?<e").Append(i).Append('>').Append(language.patterns[i].Key).Append(")|");
                sb.Append("(?<w>" + WordChars + "+)");
                language.lexer = new Regex(sb.ToString(), RegexOptions.Multiline | RegexOptions.CultureInvariant);
            }

            for (Match m = language.lexer.Match(text); m.Success; m = m.NextMatch())
            {
                HighlightingStyle style = null;
                if (m.Groups["w"].Success)
                {
                    if (!language.words.TryGetValue(m.Value, out style))
                        language.wordsNoCase.TryGetValue(m.Value, out style);
                }
                else
                {
                    for (int i = 0; i < language.patterns.Count && style == null; i++)
                        if (m.Groups["e" + i].Success) style = language.patterns[i].Value;
                }
                if (style != null && m.Length > 0)
                    spans.Add(new StyledSpan { Start = m.Index, Length = m.Length, Style = style });
            }
            return spans;
        }
    }
}
