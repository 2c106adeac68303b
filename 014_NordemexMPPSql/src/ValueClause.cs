/*
 * Splits the text of a single value into an expression and an optional alias. The constructor
 * reads the content into elements, tidies them with helper calls and splits the result into
 * space-delimited parts. It then picks the expression and alias from those parts, handling a
 * leading CASE specially so that its END stays in the expression. IsFunction and IsIdentifier
 * classify the chosen expression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nordemex.MPP.Common;
using SqlUtils = Nordemex.MPP.Common.SqlUtils;

namespace Nordemex.MPP.Sql
{
    public class ValueClause : ClauseBase
    {
        public string Expression { get; private set; }
        public string Alias { get; private set; }

        public ValueClause(string content) : base(null, content)
        {
            // Both start empty, so null or empty content, or content that yields no parts, leaves
            // an empty expression and alias.
            Expression = string.Empty;
            Alias = string.Empty;
            Parse();
        }

        private void Parse()
        {
            if (!string.IsNullOrEmpty(Content))
            {
                string content = this.Content;
                string token = string.Empty;
                List<ElementBase> startingElements = null;
                List<SqlUtils.TokenPositions> tokens =
                                    SqlUtils.GetTokenPositions(content, true, true);
                int position = 0;
                List<ElementBase> elements =
                    Parser.ReadExpressions(content, tokens, ref position, content.Length,
                        SelectStatement.GetGenericStopList(null), out token, out startingElements);
                if (elements != null && elements.Count > 0)
                {
                    if (startingElements != null && startingElements.Count > 0)
                    {
                        // Elements returned with the stop word are appended so they stay in
                        // Elements.
                        elements.AddRange(startingElements);
                    }

                    this.Elements = RemoveFunctionSpaces(elements);

                    if (Elements != null && Elements.Count > 0)
                    {
                        this.Elements = JoinOparatorDelimitedElements(Elements);
                        List<string> valueParts = SplitSpaceDelimitedClause(Elements);
                        if (valueParts != null && valueParts.Count > 0)
                        {
                            if (valueParts.Count == 1)
                            {
                                // A single part, such as price, becomes the expression and there
                                // is no alias.
                                Expression = valueParts[0];
                            }
                            else
                                // multiple parts : <expression> <alias> --  affirmative or bad case but we need to check for <expression> <alias>
                                // ex: CASE WHEN ... THEN ... ELSE ... END val  OR
                                //     x = CASE WHEN ... THEN ... ELSE ... END 
                            {
                                if (valueParts[0].StartsWith("CASE", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // The last part equal to END, ignoring case, marks the end of
                                    // the CASE. For example, CASE WHEN a THEN 1 END val puts END
                                    // at index 5, so Alias is val and Expression joins parts 0 to
                                    // 5.
                                    string last = valueParts.LastOrDefault(ss => string.Compare(ss, "END", true) == 0);
                                    if (last != null)
                                    {
                                        int pos = valueParts.LastIndexOf(last);
                                        if (pos > -1)
                                        {
                                            if (pos == valueParts.Count - 1)
                                            {
                                                // END as the final part means there is no alias, and
                                                // all parts form the expression.
                                                Expression = string.Join(" ", valueParts.ToArray());
                                            }
                                            else
                                            {
                                                // Only the final part is the alias; any parts
                                                // between END and it, such as AS, are dropped.
                                                Alias = valueParts[valueParts.Count - 1];
                                                Expression = string.Join(" ", valueParts.ToArray(), 0, pos + 1);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // we have CASE WHEN ..... THEN ... stuff left but something wrong -- happens sometimes with sub-qeuries
                                        Expression = string.Join(" ", valueParts.ToArray());
                                    }
                                }
                                else
                                {
                                    // Without CASE, the first part is the expression and the last
                                    // part is the alias; the parts between are dropped, so price
                                    // AS p gives Expression price and Alias p.
                                    Alias = valueParts[valueParts.Count - 1];
                                    Expression = valueParts[0];
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool IsFunction
        {
            // Any '(' counts, so a parenthesized expression with no function name also reports
            // true.
            get { return !String.IsNullOrEmpty(Expression) && Expression.Contains('('); }
        }

        public bool IsIdentifier
        {
            get { return !IsFunction && SqlUtils.IsValidIdentifier(Expression); }
        }
    }
}
