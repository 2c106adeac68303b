/*
 * Builds the highlighting rules and IntelliPrompt behaviour for SQL editors and, in a second base
 * class, for query-plan text. Subclasses supply the word lists through abstract properties, which
 * the base constructors read, while colours come from SyntaxHiliteSettings. When the member list
 * is requested, the SQL class splits the text before the caret into database, schema, name and
 * remainder. It passes them with the trigger context to the IntellisenseActivated handlers and
 * lists the items they return, unless a handler cancels.
 */
using System;
using System.Linq;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Base of the per-dialect SQL languages: colours from SyntaxHiliteSettings (the configured ones
    /// when none are given), "--" and "/* */" comments, strings, numbers, parameters and the
    /// dialect's word lists. Typing "." or "$" (MemberList) or "," (ParamList) may open the member
    /// list; "/*" (CheckForComment) lets the editor close the comment. The member list is filled
    /// by the IntellisenseActivated handlers.
    /// </summary>
    public abstract class SQLSyntaxLanguage : SyntaxLanguage
    {
        /// <summary>
        /// Handlers fill TopItems and MergeableItems of the event arguments or set Cancel; with no
        /// handler attached no list is shown.
        /// </summary>
        public event IntellisenseActivatedEventHandler IntellisenseActivated;

        /// <summary>
        /// The base constructor reads these lists, so a subclass must return them without relying
        /// on its own constructor having run.
        /// </summary>
        protected abstract string[] ReservedWords { get; }
        protected abstract string[] Functions { get; }
        protected abstract string[] Operators { get; }
        protected abstract string[] OperatorsMore { get; }
        protected abstract string[] DataTypes { get; }

        /// <summary>Whether [bracketed names] are coloured as strings.</summary>
        protected virtual bool HiliteSquareStrings
        {
            get { return true; }
        }

        protected SQLSyntaxLanguage(SyntaxHiliteSettings settings)
            : this("SQL", false, settings)
        {
        }

        protected SQLSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure)
        {
            // A null settings argument falls back to the configured highlight settings, or to
            // defaults when no configuration is loaded.
            SyntaxHiliteSettings s = settings ?? (BaseConfig.Cfg != null ? BaseConfig.Cfg.HiliteSettings : new SyntaxHiliteSettings());
            LineCommentDelimiter = "--";
            DefaultHighlightingStyle = new HighlightingStyle("Text", "Text", s.Text, s.Background);
            // An unclosed block comment runs to the end of the text through the \z alternative;
            // line comments stop at the newline.
            AddPattern(new HighlightingStyle("Comment", "Comment", s.Comment, Color0), @"--[^\n]*|/\*[\s\S]*?(?:\*/|\z)");
            HighlightingStyle str = new HighlightingStyle("String", "String", s.String, Color0);
            // A doubled quote stays inside the string, so 'it''s' is one string; an unclosed
            // string, which may span lines, runs to the end of the text.
            AddPattern(str, @"'(?:[^']|'')*'?");
            // Unclosed bracketed names stop at the line end.
            if (HiliteSquareStrings)
                AddPattern(str, @"\[[^\]\n]*\]?");
            // Matches both $name and ${name}.
            AddPattern(new HighlightingStyle("WorkbenchParameter", "Workbench parameter", s.WorkbenchParameter, Color0), @"\$\{?[A-Za-z_]\w*\}?");
            // Matches @name when not after a word character or another @, so @@ROWCOUNT is not a
            // parameter, and :name when not after a colon, so the cast in x::int is not one
            // either; every bare ? also matches.
            AddPattern(new HighlightingStyle("Parameter", "Parameter", s.Parameter, Color0), @"(?<![\w@])@[A-Za-z_]\w*|(?<!:):[A-Za-z_]\w*|\?");
            // Digits count as a number only when not glued to a word or a leading dot: 1.5e3
            // matches, but t1 and the 5 of .5 do not.
            AddPattern(new HighlightingStyle("Number", "Number", s.Number, Color0), @"(?<![\w.])\d+(?:\.\d*)?(?:[eE][+-]?\d+)?(?![\w])");
            // Keywords are forced to plain weight.
            AddWords(new HighlightingStyle("Keyword", "Keyword", s.Keyword, Color0) { Bold = false }, ReservedWords, false);
            AddWords(new HighlightingStyle("Function", "Function", s.Function, Color0), Functions, false);
            AddWords(new HighlightingStyle("DataType", "Data type", s.DataType, Color0), DataTypes, false);
            // Both operator lists share one style.
            AddWords(new HighlightingStyle("Operator", "Operator", s.Operator, Color0), Operators.Concat(OperatorsMore), false);
            Triggers.Add(new Trigger("MemberList", "."));
            Triggers.Add(new Trigger("MemberList", "$"));
            Triggers.Add(new Trigger("ParamList", ","));
            Triggers.Add(new Trigger("CheckForComment", "/*"));
        }

        /// <summary>
        /// Empty colour given as background to every style except Text, which alone takes
        /// s.Background; as a static field it is set before any constructor runs.
        /// </summary>
        private static readonly System.Drawing.Color Color0 = System.Drawing.Color.Empty;

        public override bool IntelliPromptMemberListSupported
        {
            get { return true; }
        }

        /// <summary>
        /// Works out what stands before the caret (a dotted name, a comma, a "$"), asks the
        /// IntellisenseActivated handlers for items and shows them, the top items first.
        /// </summary>
        public override void ShowIntelliPromptMemberList(SyntaxEditor editor)
        {
            // Without subscribers there is nothing to list, so the text is not even scanned.
            if (IntellisenseActivated == null)
                return;
            string sql = editor.Document.Text;
            int pos = editor.Caret.Offset;
            int wordStart = pos;
            // Walks left over name characters to find where the word being typed begins.
            while (wordStart > 0 && IsNameChar(sql[wordStart - 1]))
                wordStart--;
            // The character just before that word decides the context: dot, dollar, or neither.
            char before = wordStart > 0 ? sql[wordStart - 1] : '\0';
            bool afterDot = before == '.', afterDollar = before == '$', afterComma = false;
            int chainStart = wordStart;
            // After a dot the chain also takes dots and double quotes, so "dbo"."Orders". is read
            // as one dotted name; it stops at a space.
            if (afterDot)
                while (chainStart > 0 && (IsNameChar(sql[chainStart - 1]) || sql[chainStart - 1] == '.' || sql[chainStart - 1] == '"'))
                    chainStart--;
            else
            {
                // A comma counts even with spaces or line breaks between it and the word, as in
                // "a,  b".
                int p = wordStart;
                while (p > 0 && char.IsWhiteSpace(sql[p - 1])) p--;
                afterComma = p > 0 && sql[p - 1] == ',';
            }
            // "d.s.t." gives db d, schema s and name t; anything further left is the remainder.
            string chain = afterDot ? sql.Substring(chainStart, wordStart - 1 - chainStart) : sql.Substring(wordStart, pos - wordStart);
            string[] parts = chain.Split('.').Select(x => x.Trim('"')).ToArray();
            // After a dot the name is the last part before it, the object whose members are
            // wanted: in "dbo.Or" with the caret at the end, name is dbo, schema is empty and the
            // typed "Or" is not part of the chain.
            string name = parts[parts.Length - 1];
            string schema = parts.Length > 1 ? parts[parts.Length - 2] : string.Empty;
            string db = parts.Length > 2 ? parts[parts.Length - 3] : string.Empty;
            // Parts beyond the third from the end are rejoined with dots, so a.b.c.d.e. gives
            // remainder "a.b".
            string remainder = parts.Length > 3 ? string.Join(".", parts.Take(parts.Length - 3)) : string.Empty;

            var args = new IntellisenseActivatedEventArgs(sql, pos, afterDot, afterComma, db, schema, name, remainder, afterDollar);
            IntellisenseActivated(this, args);
            // A handler stops the list from showing by setting Cancel.
            if (args.Cancel)
                return;
            IntelliPromptMemberList list = editor.IntelliPrompt.MemberList;
            list.Clear();
            // Top items come first; a mergeable item is added only when its key is not already
            // among the top items, so a top item wins on a shared key.
            foreach (IntellisenseItem i in args.TopItems.Values.Concat(args.MergeableItems.Where(m => !args.TopItems.ContainsKey(m.Key)).Select(m => m.Value)))
                list.Add(new IntelliPromptMemberListItem(i.Text, i.ImageIndex, i.Description, i.AutoCompletePreText, i.AutoCompletePostText));
            // An empty result shows nothing. Otherwise, after a dot or $ the list starts at the
            // caret with length 0, and elsewhere it spans the partly typed word: for "SELECT Or"
            // that is offset 7, length 2.
            if (list.Count > 0)
                list.Show(afterDot || afterDollar ? pos : wordStart, afterDot || afterDollar ? 0 : pos - wordStart);
        }

        private static bool IsNameChar(char c)
        {
            // Includes _ and #, so #temp names are read as one word.
            return char.IsLetterOrDigit(c) || c == '_' || c == '#';
        }
    }

    /// <summary>Base of the query-plan languages: plan node words, attributes and warnings.</summary>
    public abstract class PlanSyntaxLanguage : SyntaxLanguage
    {
        protected abstract string[] ReservedWords { get; }
        protected abstract string[] Attributes { get; }
        protected abstract string[] Warnings { get; }

        protected PlanSyntaxLanguage(SyntaxHiliteSettings settings)
            : this("Plan", false, settings)
        {
        }

        protected PlanSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure)
        {
            SyntaxHiliteSettings s = settings ?? (BaseConfig.Cfg != null ? BaseConfig.Cfg.HiliteSettings : new SyntaxHiliteSettings());
            System.Drawing.Color none = System.Drawing.Color.Empty;
            DefaultHighlightingStyle = new HighlightingStyle("Text", "Text", s.Text, s.Background);
            // Plan strings are either single-quoted with '' inside, or double-quoted up to the
            // line end.
            AddPattern(new HighlightingStyle("String", "String", s.String, none), @"'(?:[^']|'')*'?|""[^""\n]*""?");
            AddPattern(new HighlightingStyle("Number", "Number", s.Number, none), @"(?<![\w.])\d+(?:\.\d*)?(?:[eE][+-]?\d+)?(?![\w])");
            // Warnings are always red and bold, whatever the settings say.
            AddWords(new HighlightingStyle("Warning", "Warning", System.Drawing.Color.Red, none) { Bold = true }, Warnings, false);
            AddWords(new HighlightingStyle("Keyword", "Keyword", s.Keyword, none), ReservedWords, false);
            // Attributes borrow the data type colour.
            AddWords(new HighlightingStyle("Attribute", "Attribute", s.DataType, none), Attributes, false);
        }
    }
}
