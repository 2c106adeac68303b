/*
 * Gives a SELECT clause's columns as ValueClause objects, built on the first read of Columns and
 * cached; From and Where can be set only from within the assembly.
 */
using System.Collections.Generic;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Sql
{
    public class SelectClause : ClauseBase
    {
        public FromClause From { get; internal set; }

        public WhereClause Where { get; internal set; }

        public SelectClause(List<ElementBase> elements, string content)
            : base(elements, content)
        {
        }

        private List<ValueClause> columns;

        public List<ValueClause> Columns
        {
            get
            {
                if (columns == null)
                {
                    columns = new List<ValueClause>();

                    // Columns are the parts from element 1 on, split at commas outside brackets
                    // and with no keyword phrases. So elements reading a, f(b, c) AS d give a and
                    // f(b, c) AS d.
                    List<string> list = SplitCommaDelimitedClause(Elements, null, 1);

                    if (list != null)
                    {
                        foreach (string element in list)
                        {
                            columns.Add(new ValueClause(element));
                        }
                    }
                }
                return columns;
            }
        }

    }
}
