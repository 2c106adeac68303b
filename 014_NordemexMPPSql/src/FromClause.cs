/*
 * Exposes a FROM clause's tables and joins as JoinClause objects, built on the first read of Joins
 * and cached after that.
 */
using System.Collections.Generic;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    public class FromClause : ClauseBase
    {
        public FromClause(List<ElementBase> elements, string content)
            : base(elements, content)
        {

        }

        private List<JoinClause> joinClauses;

        public List<JoinClause> Joins
        {
            get
            {
                if (joinClauses == null)
                {
                    joinClauses = new List<JoinClause>();

                    // Parts are taken from element 1 on, split at top-level commas and before each
                    // join phrase. So a, b LEFT JOIN c ON x gives the parts a, b and LEFT JOIN c
                    // ON x.
                    List<string> joins = SplitCommaDelimitedClause(Elements, JoinClause.JoinLiterals, 1);

                    if (joins != null)
                    {
                        foreach (string join in joins)
                        {
                            joinClauses.Add(new JoinClause(join));
                        }
                    }
                }

                return joinClauses;
            }
        }
    }
}
