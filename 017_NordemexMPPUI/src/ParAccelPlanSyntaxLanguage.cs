/*
 * Supplies ParAccel plan word lists to the PlanSyntaxLanguage base through overrides of its
 * protected properties. Attributes and warnings come straight from static arrays split once on
 * whitespace. Reserved words are rebuilt on each read by joining the single words with a fixed set
 * of multi-word phrases.
 */
using System;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using ActiproSoftware.SyntaxEditor;

namespace Nordemex.MPP.UI
{
    public class ParAccelPlanSyntaxLanguage : PlanSyntaxLanguage
    {
        public ParAccelPlanSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {
        }

        public ParAccelPlanSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {
        }

        protected override string[] ReservedWords
        {
            get
            {
                // Copying PAReservedWords into a new list leaves the static array untouched and
                // gives each caller its own array; the 14 single words plus 11 phrases give 25
                // entries.
                List<string> list = new List<string>(PAReservedWords);
                // These phrases contain spaces, so they could not be placed in the
                // whitespace-split literal below; one of them carries literal double quotes around
                // IN_subquery.
                list.AddRange(new string[]
                {
                    "Merge Join",
                    "Nested Loop",
                    "Hash Join",
                    "Hash Intersect",
                    "Hash IN join",
                    "Group Aggregate",
                        "Seq Scan",
                     "SetOp Except",
                     "Subquery Scan \"IN_subquery\"",
                     "Subquery Scan",
                    "Table Function"
                });
                return list.ToArray();
            }
        }

        protected override string[] Attributes
        {
            get { return PAAttributes; }
        }

        /// <summary>
        /// Like Attributes, this returns the shared static array rather than a fresh copy.
        /// </summary>
        protected override string[] Warnings
        {
            get { return PAWarnings; }
        }

        #region Words
        public static readonly string[] PAReservedWords =
						@"Aggregate Append Group HashAggregate Hash Limit Materialize Merge Network Result Sort
Subplan Unique Window".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] PAAttributes =
						@"Cost Rows Width".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] PAWarnings =
						@"DS_BCAST_INNER DS_DIST_INNER DS_DIST_OUTER DS_DIST_BOTH".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        #endregion
    }
}
