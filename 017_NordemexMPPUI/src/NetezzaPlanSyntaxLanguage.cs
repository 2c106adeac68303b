/*
 * Supplies three fixed word lists (reserved words, attributes and warnings) to the
 * PlanSyntaxLanguage base through overrides of its protected properties. Each list is built once,
 * when the type is first used, by splitting a verbatim string on spaces, carriage returns and line
 * feeds with empty entries dropped. Line breaks and repeated spaces therefore add no empty words.
 * The getters return the shared static arrays themselves, so every instance sees the same arrays.
 */
using System;
using Nordemex.MPP.Common;
using ActiproSoftware.SyntaxEditor;

namespace Nordemex.MPP.UI
{
    public class NetezzaPlanSyntaxLanguage : PlanSyntaxLanguage
    {
        public NetezzaPlanSyntaxLanguage(SyntaxHiliteSettings settings) : base(settings)
        {
        }

        public NetezzaPlanSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings) : base(key, secure, settings)
        {
        }

        protected override string[] ReservedWords
        {
            get { return NetezzaPlanSyntaxLanguage.NZReservedWords; }
        }

        protected override string[] Attributes
        {
            get { return NetezzaPlanSyntaxLanguage.NZAttributes; }
        }

        protected override string[] Warnings
        {
            get { return NetezzaPlanSyntaxLanguage.NZWarnings; }
        }

        #region Words

        /// <summary>
        /// Only whitespace separates entries, so each line break in the literal just starts a new
        /// word, and the final newline before the closing quote yields nothing.
        /// </summary>
        public static readonly string[] NZReservedWords =
						@"SQL dbosEvent dbs spu AggregateNode BlastJoinNode CreateTempTableNode CrossProductNode 
DeleteNode DoneNode DownloadTableNode DropTableNode ExistsJoinNode ExprJoinNode HashJoinNode 
HashNode HashHistNode HashPartNode InsertNode InsertStatsNode LimitNode MergeJoinNode 
ParserNode ProjectNode RestrictNode ReturnNode SaveTempNode ScanBlockCountNode ScanNode 
ScanPrepNode SortNode TableSizeNode UniqueNode UpdateNode WindowAggrNode StreamAppendNode
".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        /// <summary>
        /// Hyphenated tokens such as non-NULL stay whole because the hyphen is not one of the
        /// separator characters.
        /// </summary>
        public static readonly string[] NZAttributes =
						@"append cost cols Conf consolidating dsIdDist flags hash index inner joinQual joinType keepStore 
keys memoryMode non-NULL nParts NULL nullLo nullsLo nullHi nullsHi numDistKeys numHashCols numFields outer 
otherQual projectFlags Rows Size table temptable transient Width".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] NZWarnings =
						@"broadcast diskBased".Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        #endregion
    }
}
