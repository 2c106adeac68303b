/*
 * Splits a WHERE clause into its logical conditions on first access and caches the result. The
 * elements are split on the literals that LogicalConditionClause defines. A second pass rejoins
 * the AND that belongs to a BETWEEN, and each resulting string becomes a LogicalConditionClause.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using SqlUtils = Nordemex.MPP.Common.SqlUtils;

namespace Nordemex.MPP.Sql
{
    public class WhereClause : ClauseBase
    {
        private List<LogicalConditionClause> conditions;

        public WhereClause(List<ElementBase> elements, string content) : base(elements, content) { }

        public List<LogicalConditionClause> Conditions
        {
            get
            {
                // The list is built only once, so changes to Elements after the first read are not
                // reflected in it.
                if (conditions == null)
                {
                    conditions = new List<LogicalConditionClause>();
                    List<string> clauses =
                        SplitDelimitedClause(Elements, LogicalConditionClause.WhereLiterals, string.Empty);
                    if (clauses != null)
                    {
                        // 1 -- split by AND and do checks (if between -- followed by one too many AND)
                        for (int i = 1; i < clauses.Count; i++)
                        {
                            // Rejoins the pieces x BETWEEN 1 and AND 5 into x BETWEEN 1 AND 5. The
                            // text test needs at least one character before BETWEEN, and the
                            // re-read below confirms that BETWEEN is a standalone part.
                            if (clauses[i].StartsWith("AND ", StringComparison.InvariantCultureIgnoreCase) &&
                                clauses[i - 1].IndexOf(" BETWEEN ", StringComparison.InvariantCultureIgnoreCase) > 0)
                            {
                                // we have BETWEEN x AND ... --clauses[i-1] is not complete as such
                                int position = 0;
                                string token = string.Empty;
                                List<ElementBase> startingElements = null;
                                List<ElementBase> elements1 =
                                    Parser.ReadExpressions(clauses[i - 1], null, ref position, clauses[i - 1].Length,
                                        SelectStatement.GetGenericStopList(null), out token, out startingElements);

                                List<string> parts = SplitSpaceDelimitedClause(elements1);
                                foreach (string s in parts)
                                {
                                    if (String.Compare(s, "BETWEEN", true) == 0)
                                    {
                                        clauses[i - 1] = clauses[i - 1] + " " + clauses[i];
                                        // The index still advances after the removal, so the piece
                                        // that moves into slot i is never joined onto the merged
                                        // BETWEEN clause; for example, a following AND y = 2 stays
                                        // its own condition.
                                        clauses.RemoveAt(i);
                                        break;
                                    }
                                }
                            }
                        }
                        foreach (string clause in clauses)
                        {
                            conditions.Add(new LogicalConditionClause(clause));
                        }
                    }
                }
                return conditions;
            }

        }
    }
}
