/*
 * Parses one part of a FROM clause into a join type, a NATURAL flag, a table name or sub-select,
 * an alias, and ON or USING text. The constructor resets every property and calls Parse. Parse
 * first strips leading join keywords with ParseJoinType, then tokenizes the rest with SqlUtils and
 * reads it into elements with Parser.ReadExpressions. ParseJoin splits those elements on
 * whitespace and reads the parts by position: the source, an optional AS, an alias, then ON or
 * USING followed by its condition. Properties have private setters and are set only during
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    public class JoinClause : ClauseBase
    {
        public SqlUtils.JoinType Type { get; private set; }

        public bool Natural { get; private set; }

        public string Alias { get; private set; }

        public string TableName { get; private set; }

        public string On { get; private set; }

        public string Using { get; private set; }

        public StatementBase SubSelect { get; private set; }

        /// <summary>
        /// FromClause uses these phrases to cut parts, and SplitDelimitedClause takes the first
        /// phrase that matches. Each phrase is listed before every shorter phrase it ends with,
        /// such as LEFT OUTER JOIN before OUTER JOIN and JOIN. This ordering makes the longest join
        /// phrase open the part.
        /// </summary>
        internal static readonly List<string> JoinLiterals = new List<string>
        {
            "NATURAL LEFT INNER JOIN",
            "LEFT INNER JOIN",
            "LEFT OUTER JOIN",
            "LEFT JOIN",
            "NATURAL RIGHT INNER JOIN",
            "RIGHT INNER JOIN",
            "RIGHT OUTER JOIN",
            "RIGHT JOIN",
            "NATURAL FULL INNER JOIN",
            "FULL INNER JOIN",
            "FULL OUTER JOIN",
            "FULL JOIN",
            "NATURAL OUTER JOIN",
            "OUTER JOIN",
            "NATURAL INNER JOIN",
            "INNER JOIN",
            "CROSS JOIN",
            "NATURAL JOIN",
            "JOIN",
        };
        /// <summary>
        /// Single words that ParseJoinType accepts at the front of the text; JOIN ends the scan.
        /// </summary>
        private static readonly List<string> JoinTokens = new List<string> { "NATURAL", "LEFT", "RIGHT", "FULL", "INNER", "OUTER", "CROSS", "JOIN" };

        public JoinClause(string content)
            : base(null, content)
        {
            Type = SqlUtils.JoinType.None;
            Natural = false;
            Alias = string.Empty;
            TableName = string.Empty;
            On = string.Empty;
            Using = string.Empty;
            SubSelect = null;

            // A part with no leading join words, such as the first table after FROM, keeps Type
            // None.
            Parse();
        }

        private void Parse()
        {
            if (!string.IsNullOrEmpty(Content))
            {
                string s = Content;

                // s is passed by ref, so the join words are removed before tokenizing and token
                // positions refer to the shortened text.
                ParseJoinType(ref s);

                List<SqlUtils.TokenPositions> tokens = SqlUtils.GetTokenPositions(s, true, true);

                ParseJoin(s, tokens);
            }
        }

        private void ParseJoin(string s, List<SqlUtils.TokenPositions> tokens)
        {
            int position = 0;
            List<ElementBase> elements = new List<ElementBase>();
            string stoppedOn = string.Empty;
            List<ElementBase> extractExpressions = null;

            // Elements read after a stop word come back in extractExpressions and are appended
            // below, so the whitespace split still sees them.
            List<ElementBase> lstExp = Parser.ReadExpressions(s, tokens, ref position, s.Length, SelectStatement.GetGenericStopList(null), out stoppedOn, out extractExpressions);

            if (lstExp != null)
            {
                elements.AddRange(lstExp);
            }
            if (extractExpressions != null)
            {
                elements.AddRange(extractExpressions);
            }

            if (elements != null && elements.Count > 0)
            {
                // Elements is replaced only when something was read; otherwise it stays the empty
                // list set by the base constructor.
                Elements = elements;

                List<string> whitespaceSplit = SplitSpaceDelimitedClause(elements, null, 0);

                bool isSubExpression = elements[0].Content.StartsWith("(");

                if (whitespaceSplit != null && whitespaceSplit.Count > 0)
                {

                    // A name followed by a bracket group, as in dbo.fn (1) f, is merged into the
                    // single source part dbo.fn(1) before the alias is looked for.
                    if (!isSubExpression && whitespaceSplit.Count > 1 && whitespaceSplit[1].StartsWith("("))
                    {
                        whitespaceSplit[0] = whitespaceSplit[0] + whitespaceSplit[1];
                        whitespaceSplit.RemoveAt(1);
                    }

                    if (whitespaceSplit.Count > 1)
                    {
                        // AS is dropped when it is the second part, so t2 AS x and t2 x give the
                        // same parts.
                        if (string.Compare("AS", whitespaceSplit[1], true) == 0)
                        {
                            whitespaceSplit.RemoveAt(1);
                        }

                        // Example: t2 x ON t1.id = t2.id splits into t2, x, ON, t1.id, =, t2.id.
                        // The second part is not ON or USING, so x becomes Alias and is removed,
                        // and the second call then builds On from the words after ON.
                        if (whitespaceSplit.Count > 1 && !ProcessOnAndUsing(whitespaceSplit))
                        {
                            Alias = whitespaceSplit[1];
                            whitespaceSplit.RemoveAt(1);
                            ProcessOnAndUsing(whitespaceSplit);
                        }
                    }

                    if (isSubExpression)
                    {
                        // For a bracketed source, the text between the first char and the last ')'
                        // is parsed as a statement, so (SELECT a FROM b) passes SELECT a FROM b to
                        // StatementBase.Parse. With no ')', the first and last chars are both
                        // dropped.
                        if (whitespaceSplit[0].Length > 2)
                        {
                            int endBracket = whitespaceSplit[0].LastIndexOf(')');
                            if (endBracket < 0)
                            {
                                endBracket = whitespaceSplit[0].Length - 1;
                            }
                            if (endBracket > 0)
                            {
                                string subExpression = whitespaceSplit[0].Substring(1, endBracket-1);

                                int endIndex; //Ignored

                                SubSelect = StatementBase.Parse(subExpression, 0, subExpression.Length, out endIndex);
                            }
                        }
                    }
                    else
                    {
                        // Otherwise the first part is the table name as written, including any
                        // prefix before a dot or merged call brackets.
                        TableName = whitespaceSplit[0];
                    }
                }
            }
        }

        /// <summary>
        /// Only t[1] is examined. When it is ON or USING in any case and more words follow, the
        /// words from index 2 on go through StringUtils.JoinString into On or Using and the method
        /// returns true. Otherwise nothing changes and it returns false.
        /// </summary>
        private bool ProcessOnAndUsing(List<string> t)
        {
            bool processed = false;

            if (t.Count > 2)
            {
                bool usingClause = string.Compare(t[1], "USING", true) == 0;
                bool onClause = string.Compare(t[1], "ON", true) == 0;

                if (usingClause)
                {
                    Using = StringUtils.JoinString(" ", t.ToArray(), false, 2, t.Count);
                }
                else if (onClause)
                {
                    On = StringUtils.JoinString(" ", t.ToArray(), false, 2, t.Count);
                }

                processed = usingClause || onClause;

            }

            return processed;
        }

        /// <summary>
        /// Reads the first whitespace-delimited word of s. While that word is one of JoinTokens in
        /// any case, it is removed and s is trimmed. LEFT, RIGHT, FULL, INNER and CROSS set Type,
        /// each replacing the last; NATURAL sets Natural; JOIN stops the scan. Example: LEFT OUTER
        /// JOIN t2 leaves Left and t2, and NATURAL JOIN t2 gives Natural with Inner.
        /// </summary>
        private void ParseJoinType(ref string s)
        {
            bool isJoinToken = true;

            while (isJoinToken)
            {
                int readPosition = 0;

                string word = Parser.ReadWord(s, null, ref readPosition, s.Length);

                isJoinToken = !string.IsNullOrEmpty(word);
                string found = null;

                if (isJoinToken)
                {
                    found = JoinTokens.FirstOrDefault(w => string.Compare(w, word, true) == 0);
                    isJoinToken = found != null;
                }

                if (isJoinToken)
                {
                    // found has the same length as the word, because the match ignores only case.
                    s = s.Remove(0, found.Length).Trim();

                    switch (found)
                    {
                        case "NATURAL":
                            Natural = true;
                            break;
                        case "LEFT":
                            Type = SqlUtils.JoinType.Left;
                            break;
                        case "RIGHT":
                            Type = SqlUtils.JoinType.Right;
                            break;
                        case "FULL":
                            Type = SqlUtils.JoinType.Full;
                            break;
                        case "INNER":
                            Type = SqlUtils.JoinType.Inner;
                            break;
                        case "CROSS":
                            Type = SqlUtils.JoinType.Cross;
                            break;
                        case "OUTER":
                            // OUTER changes Type only when it is Inner or Cross, turning it into
                            // Left. After LEFT, RIGHT or FULL, or with no type yet, it leaves Type
                            // as it is, so OUTER JOIN alone ends as Inner.
                            if (Type == SqlUtils.JoinType.Inner || Type == SqlUtils.JoinType.Cross)
                            {
                                Type = SqlUtils.JoinType.Left;
                            }
                            break;
                        default:
                            // JOIN supplies Inner only when no type word came before it, so CROSS
                            // JOIN stays Cross.
                            if (Type == SqlUtils.JoinType.None)
                            {
                                Type = SqlUtils.JoinType.Inner;
                            }
                            isJoinToken = false;
                            break;
                    }
                }
            }

        }
    }
}
