/*
 * Builds the side-by-side option subtrees that the schema comparison form shows for external
 * tables, sequences, synonyms, procedures and functions. Each Fill method creates a pair of group
 * nodes with AddTreeNodes, then adds one attribute row per option with AddAttributeNodes, giving
 * it the two sides' values and a shared ref flag. After the rows are added, the group pair is
 * styled with SetupNodesAppearance whenever that flag is true. A side with no row shows None (NA
 * for Execute As), and the layout follows the form's ds1/ds2 provider types and case settings and
 * its IgnoreComments setting. Routine kinds are built in layers: FillBaseSPOptions supplies
 * arguments, return and body, FillFunctionOptions adds function attributes, and aggregates add
 * their own on top.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    public partial class frmCompareSchema : Form
    {
        /// <summary>
        /// Which set of columns is compared depends on the provider of either data set. Netezza is
        /// tested first, so a Netezza side paired with a Greenplum side takes the Netezza branch.
        /// If neither provider matches, only an empty Options pair is created. That pair is still
        /// styled if the flag passed in is already true.
        /// </summary>
        private void FillExtTableOptions(DataRow row1, DataRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool optionsDiffer)
        {
            TreeNode childNode1;
            TreeNode childNode2;

            // Every option row in this method hangs under this Options pair. childNode1 and
            // childNode2 are the targets for all the AddAttributeNodes calls below.
            AddTreeNodes(parentNode1, parentNode2, "Options", "Options", null, null, out childNode1, out childNode2);

            // This branch is chosen if either side is Netezza, over ODBC or OleDb. Its columns are
            // read by name from untyped rows, so a renamed column in the row schema fails only at
            // run time.
            if (
                ds1.ProviderType == DatabaseUtils.DataProviderType.NetezzaODBC 
                || ds1.ProviderType == DatabaseUtils.DataProviderType.NetezzaOleDb
                || ds2.ProviderType == DatabaseUtils.DataProviderType.NetezzaODBC 
                || ds2.ProviderType == DatabaseUtils.DataProviderType.NetezzaOleDb
                )
            {
                // Each option here follows the same pattern. A missing row shows None on its side.
                // Convert.ToString turns a DBNull column value into an empty string, so an empty
                // value and a missing object appear differently.
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["DataObject"]),
                    row2 == null ? None : Convert.ToString(row2["DataObject"]),
                    row1, row2, childNode1, childNode2, "Data Object", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["MaxErrors"]),
                    row2 == null ? None : Convert.ToString(row2["MaxErrors"]),
                    row1, row2, childNode1, childNode2, "Max Errors", false, ref optionsDiffer);

                // Unlike the other options, a missing row yields an empty string here rather than
                // None. This lets the empty check on the next call skip the literal conversion for
                // both a missing row and an empty delimiter.
                string delim1 = row1 == null ? string.Empty : Convert.ToString(row1["Delimiter"]);
                string delim2 = row2 == null ? string.Empty : Convert.ToString(row2["Delimiter"]);
                
                // Only non-empty delimiters are passed through
                // NetezzaSchemaHelper.DelimiterToLiteral (with false). Empty values are shown as
                // they are.
                AddAttributeNodes(
                    string.IsNullOrEmpty(delim1) ? delim1 : NetezzaSchemaHelper.DelimiterToLiteral(delim1, false),
                    string.IsNullOrEmpty(delim2) ? delim2 : NetezzaSchemaHelper.DelimiterToLiteral(delim2, false),
                    row1, row2, childNode1, childNode2, "Delimiter", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["RejectFile"]),
                    row2 == null ? None : Convert.ToString(row2["RejectFile"]),
                    row1, row2, childNode1, childNode2, "Reject File", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["DateStyle"]),
                    row2 == null ? None : Convert.ToString(row2["DateStyle"]),
                    row1, row2, childNode1, childNode2, "Date Style", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["CodeSet"]),
                    row2 == null ? None : Convert.ToString(row2["CodeSet"]),
                    row1, row2, childNode1, childNode2, "Code Set", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["QuotedValue"]),
                    row2 == null ? None : Convert.ToString(row2["QuotedValue"]),
                    row1, row2, childNode1, childNode2, "Quoted Value", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["NullValue"]),
                    row2 == null ? None : Convert.ToString(row2["NullValue"]),
                    row1, row2, childNode1, childNode2, "Null Value", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Escape"]),
                    row2 == null ? None : Convert.ToString(row2["Escape"]),
                    row1, row2, childNode1, childNode2, "Escape", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["CrInString"]),
                    row2 == null ? None : Convert.ToString(row2["CrInString"]),
                    row1, row2, childNode1, childNode2, "CR In String", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["TruncString"]),
                    row2 == null ? None : Convert.ToString(row2["TruncString"]),
                    row1, row2, childNode1, childNode2, "TruncString", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["DateDelim"]),
                    row2 == null ? None : Convert.ToString(row2["DateDelim"]),
                    row1, row2, childNode1, childNode2, "Date Delimiter", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["TimeStyle"]),
                    row2 == null ? None : Convert.ToString(row2["TimeStyle"]),
                    row1, row2, childNode1, childNode2, "Time Style", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["TimeDelim"]),
                    row2 == null ? None : Convert.ToString(row2["TimeDelim"]),
                    row1, row2, childNode1, childNode2, "Time Delimiter", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["BoolStyle"]),
                    row2 == null ? None : Convert.ToString(row2["BoolStyle"]),
                    row1, row2, childNode1, childNode2, "Bool Style", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["CtrlChars"]),
                    row2 == null ? None : Convert.ToString(row2["CtrlChars"]),
                    row1, row2, childNode1, childNode2, "Ctrl Chars Enabled", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["LogDir"]),
                    row2 == null ? None : Convert.ToString(row2["LogDir"]),
                    row1, row2, childNode1, childNode2, "Log Directory", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["MaxRows"]),
                    row2 == null ? None : Convert.ToString(row2["MaxRows"]),
                    row1, row2, childNode1, childNode2, "Max Rows", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["RequireQuotes"]),
                    row2 == null ? None : Convert.ToString(row2["RequireQuotes"]),
                    row1, row2, childNode1, childNode2, "Require Quotes", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["IgnoreZero"]),
                    row2 == null ? None : Convert.ToString(row2["IgnoreZero"]),
                    row1, row2, childNode1, childNode2, "Ignore Zero", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["TimeExtraZeros"]),
                    row2 == null ? None : Convert.ToString(row2["TimeExtraZeros"]),
                    row1, row2, childNode1, childNode2, "Time Extra Zeros", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Y2Base"]),
                    row2 == null ? None : Convert.ToString(row2["Y2Base"]),
                    row1, row2, childNode1, childNode2, "Y2K Base", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["FillRecord"]),
                    row2 == null ? None : Convert.ToString(row2["FillRecord"]),
                    row1, row2, childNode1, childNode2, "Fill Record", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Format"]),
                    row2 == null ? None : Convert.ToString(row2["Format"]),
                    row1, row2, childNode1, childNode2, "Format", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Compress"]),
                    row2 == null ? None : Convert.ToString(row2["Compress"]),
                    row1, row2, childNode1, childNode2, "Compress", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Encoding"]),
                    row2 == null ? None : Convert.ToString(row2["Encoding"]),
                    row1, row2, childNode1, childNode2, "Encoding", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["RemoteSource"]),
                    row2 == null ? None : Convert.ToString(row2["RemoteSource"]),
                    row1, row2, childNode1, childNode2, "Remote Source", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["SocketBufSize"]),
                    row2 == null ? None : Convert.ToString(row2["SocketBufSize"]),
                    row1, row2, childNode1, childNode2, "Socket Buffer Size", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["AdjustDistZeroInt"]),
                    row2 == null ? None : Convert.ToString(row2["AdjustDistZeroInt"]),
                    row1, row2, childNode1, childNode2, "Adjust Dist Zero Int", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["SkipRows"]),
                    row2 == null ? None : Convert.ToString(row2["SkipRows"]),
                    row1, row2, childNode1, childNode2, "Skip Rows", false, ref optionsDiffer);
                
            }
            else if (
                ds1.ProviderType == DatabaseUtils.DataProviderType.ParAccelNative
                || ds1.ProviderType == DatabaseUtils.DataProviderType.GreenplumNative
                || ds1.ProviderType == DatabaseUtils.DataProviderType.GreenplumODBC
                || ds2.ProviderType == DatabaseUtils.DataProviderType.ParAccelNative
                || ds2.ProviderType == DatabaseUtils.DataProviderType.GreenplumNative
                || ds2.ProviderType == DatabaseUtils.DataProviderType.GreenplumODBC)
            {
                // Casting a null DataRow yields null, so extRow1 or extRow2 is null exactly when
                // its row is missing. The row == null tests in each call below keep the typed
                // property getters from running on a missing side.
                DBSchemaDataSet.ExtTablesRow extRow1 = (DBSchemaDataSet.ExtTablesRow)row1;
                DBSchemaDataSet.ExtTablesRow extRow2 = (DBSchemaDataSet.ExtTablesRow)row2;

                AddAttributeNodes(
                    row1 == null ? None : extRow1.Format,
                    row2 == null ? None : extRow2.Format,
                    row1, row2, childNode1, childNode2, "Format", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : extRow1.Locations,
                    row2 == null ? None : extRow2.Locations,
                    row1, row2, childNode1, childNode2, "Locations", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : extRow1.FormatOptions,
                    row2 == null ? None : extRow2.FormatOptions,
                    row1, row2, childNode1, childNode2, "Format Options", false, ref optionsDiffer);
                // Command is the only option here that passes true as the sixth argument.
                AddAttributeNodes(
                    row1 == null ? None : extRow1.Command,
                    row2 == null ? None : extRow2.Command,
                    row1, row2, childNode1, childNode2, "Command", true, ref optionsDiffer);
                // This sets the tooltip on the last child of the Options node, so it depends on
                // the Command row being the most recently added node on each side. Inserting
                // another attribute between these calls would put the full command text on the
                // wrong node.
                if (row1 != null)
                    childNode1.Nodes[childNode1.Nodes.Count - 1].ToolTipText = extRow1.Command;
                if (row2 != null)
                    childNode2.Nodes[childNode2.Nodes.Count - 1].ToolTipText = extRow2.Command;
                // A missing row gives None. A null or negative RejectLimit gives "none". Otherwise
                // the value gets the suffix " rows" when RejectLimitInRows is null or true, and
                // "%" when it is false. For example, 10 with false shows "10%", 10 with null shows
                // "10 rows", and -1 shows "none".
                AddAttributeNodes(
                    row1 == null ? None : extRow1.IsRejectLimitNull() || extRow1.RejectLimit < 0 ? "none" :
                        String.Format("{0}{1}", extRow1.RejectLimit, 
                                          ((extRow1 == null || extRow1.IsRejectLimitInRowsNull() || extRow1.RejectLimitInRows) ?
                                           " rows" : "%")),
                    row2 == null ? None : extRow2.IsRejectLimitNull() || extRow2.RejectLimit < 0 ? "none" :
                        String.Format("{0}{1}", extRow2.RejectLimit,
                                          ((extRow2 == null || extRow2.IsRejectLimitInRowsNull() || extRow2.RejectLimitInRows) ?
                                           " rows" : "%")),
                    row1, row2, childNode1, childNode2, "Reject Limit", false, ref optionsDiffer);
                // Each side formats its own error-table schema and name with its own data set's
                // lower-case and case-sensitivity flags. Two systems with different case rules can
                // therefore show differently quoted names for the same table.
                AddAttributeNodes(
                    row1 == null ? None : SqlUtils.GetQualifiedName(extRow1.ErrTableSchema, extRow1.ErrTableName, false, ds1.IsLowerCaseSystem, ds1.IsCaseSensitiveSystem),
                    row2 == null ? None : SqlUtils.GetQualifiedName(extRow2.ErrTableSchema, extRow2.ErrTableName, false, ds2.IsLowerCaseSystem, ds2.IsCaseSensitiveSystem),
                    row1, row2, childNode1, childNode2, "Error table", false, ref optionsDiffer);
                AddAttributeNodes(
                    row1 == null ? None : extRow1.CharEncoding,
                    row2 == null ? None : extRow2.CharEncoding,
                    row1, row2, childNode1, childNode2, "Char Encoding", false, ref optionsDiffer);
                // A missing row or a null IsWritable column both give false. Only the missing row
                // shows None, because the display tests extRow for null. A present row with a null
                // value shows "False".
                bool isWritable1 = extRow1 != null && !extRow1.IsIsWritableNull() && extRow1.IsWritable;
                bool isWritable2 = extRow2 != null && !extRow2.IsIsWritableNull() && extRow2.IsWritable;
                AddAttributeNodes(
                    extRow1 == null ? None : isWritable1.ToString(),
                    extRow2 == null ? None : isWritable2.ToString(),
                    row1, row2, childNode1, childNode2, "Writable", false, ref optionsDiffer);
            }

            // optionsDiffer is passed by reference and never reset here, so a true value set by
            // the caller's earlier comparisons also highlights this Options pair.
            if (optionsDiffer)
            {
                SetupNodesAppearance(childNode1, childNode2, true);
            }
        }

        /// <summary>
        /// Compares sequence settings under a Parameters pair. Cache count and parent object are
        /// added only in some cases, and Description only when the server supports comments on
        /// sequences.
        /// </summary>
        private void FillSequenceOptions(DataRow row1, DataRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            TreeNode childNode1;
            TreeNode childNode2;

            AddTreeNodes(parentNode1, parentNode2, "Parameters", "Parameters", null, null, out childNode1, out childNode2);

            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["DataTypeName"]),
                    row2 == null ? None : Convert.ToString(row2["DataTypeName"]),
                    row1, row2, childNode1, childNode2, "Data Type", false, ref parametersDiffer);
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["StartWith"]),
                    row2 == null ? None : Convert.ToString(row2["StartWith"]),
                    row1, row2, childNode1, childNode2, "Start With", false, ref parametersDiffer);
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["IncrementBy"]),
                    row2 == null ? None : Convert.ToString(row2["IncrementBy"]),
                    row1, row2, childNode1, childNode2, "Increment By", false, ref parametersDiffer);
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["MinValue"]),
                    row2 == null ? None : Convert.ToString(row2["MinValue"]),
                    row1, row2, childNode1, childNode2, "Min Value", false, ref parametersDiffer);
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["MaxValue"]),
                    row2 == null ? None : Convert.ToString(row2["MaxValue"]),
                    row1, row2, childNode1, childNode2, "Max Value", false, ref parametersDiffer);
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Cycle"]),
                    row2 == null ? None : Convert.ToString(row2["Cycle"]),
                    row1, row2, childNode1, childNode2, "Cycle", false, ref parametersDiffer);

            // A missing row gives -1. For a present row, CacheCount is read with
            // DatabaseUtils.GetLong, passing 0 as the third argument.
            long cache1 = row1 == null ? -1 : DatabaseUtils.GetLong(row1, "CacheCount", 0);
            long cache2 = row2 == null ? -1 : DatabaseUtils.GetLong(row2, "CacheCount", 0);
            // The Cache Count row appears only when the two counts differ. With 20 on both sides
            // no node is added. With 20 versus a missing row (-1), the row shows "20" against
            // None. A matching cache count is therefore invisible rather than shown as equal.
            if (cache1 != cache2)
            {
                AddAttributeNodes(
                        row1 == null ? None : Convert.ToString(cache1),
                        row2 == null ? None : Convert.ToString(cache2),
                        row1, row2, childNode1, childNode2, "Cache Count", false, ref parametersDiffer);
            }

            // These stay empty for a missing row, and that empty value later maps to None.
            string parentObj1 = string.Empty;
            string parentObj2 = string.Empty;
            if (row1 != null)
            {
                // The parent is shown as the qualified dependent table, then a dot, then the
                // quoted dependent column. Each side uses its own system's case rules. The typed
                // getters require the row to be a SequencesRow.
                string parentSchema = 
                    SqlUtils.GetQualifiedName(((DBSchemaDataSet.SequencesRow)row1).DependsOnSchema, ((DBSchemaDataSet.SequencesRow)row1).DependsOnTable, false, ds1.IsLowerCaseSystem, ds1.IsCaseSensitiveSystem);
                parentObj1 = string.Format("{0}.{1}", 
                    parentSchema, 
                    SqlUtils.GetQuotedIdentifier(((DBSchemaDataSet.SequencesRow)row1).DependsOnColumn, false, ds1.IsLowerCaseSystem, ds1.IsCaseSensitiveSystem));
            }
            if (row2 != null)
            {
                string parentSchema =
                    SqlUtils.GetQualifiedName(((DBSchemaDataSet.SequencesRow)row2).DependsOnSchema, ((DBSchemaDataSet.SequencesRow)row2).DependsOnTable, false, ds2.IsLowerCaseSystem, ds2.IsCaseSensitiveSystem);
                parentObj2 = string.Format("{0}.{1}",
                    parentSchema,
                    SqlUtils.GetQuotedIdentifier(((DBSchemaDataSet.SequencesRow)row2).DependsOnColumn, false, ds2.IsLowerCaseSystem, ds2.IsCaseSensitiveSystem));
            }

            // Because the format string always inserts a dot, a present row always gives a
            // non-empty string. So this test passes whenever at least one sequence row exists.
            if (parentObj1.Length > 0 || parentObj2.Length > 0)
            {
                AddAttributeNodes(
                        string.IsNullOrEmpty(parentObj1) ? None : parentObj1,
                        string.IsNullOrEmpty(parentObj2) ? None : parentObj2,
                        row1, row2, childNode1, childNode2, "Parent Object", false, ref parametersDiffer);
            }
            // Description is compared only when at least one side's server can comment on
            // sequences and comments are not ignored. The arguments request no tooltip, skip the
            // node when both descriptions are empty, and use None for a missing row.
            if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Sequence) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Sequence))
            {
                if (!IgnoreComments)
                {
                    AddNodeAndAttribute(childNode1, childNode2, row1, row2,
                        "Description", "Description", string.Empty, None,
                        false, false, true, ref parametersDiffer);
                }
            }

            // The flag may already be true from the caller, or from any row above, so the
            // Parameters pair is highlighted in either case.
            if (parametersDiffer)
            {
                SetupNodesAppearance(childNode1, childNode2, true);
            }
        }

        /// <summary>
        /// For synonyms, a missing row shows an empty string rather than None. A synonym absent
        /// from one side therefore shows blank reference fields on that side.
        /// </summary>
        private void FillSynonymsOptions(DataRow row1, DataRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool synonymsDiffer)
        {
            TreeNode childNode1;
            TreeNode childNode2;

            AddTreeNodes(parentNode1, parentNode2, "Parameters", "Parameters", null, null, out childNode1, out childNode2);
            AddAttributeNodes(
                    row1 == null ? string.Empty : Convert.ToString(row1["RefDB"]),
                    row2 == null ? string.Empty : Convert.ToString(row2["RefDB"]),
                    row1, row2, childNode1, childNode2, "Ref. DB", false, ref synonymsDiffer);
            AddAttributeNodes(
                    row1 == null ? string.Empty : Convert.ToString(row1["RefOwner"]),
                    row2 == null ? string.Empty : Convert.ToString(row2["RefOwner"]),
                    row1, row2, childNode1, childNode2, "Ref. Owner", false, ref synonymsDiffer);
            AddAttributeNodes(
                    row1 == null ? string.Empty : Convert.ToString(row1["RefName"]),
                    row2 == null ? string.Empty : Convert.ToString(row2["RefName"]),
                    row1, row2, childNode1, childNode2, "Ref. Name", false, ref synonymsDiffer);

            // This follows the same gating as the sequence description: the server must support
            // comments on synonyms and comments must not be ignored.
            if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Synonym) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Synonym))
            {
                if (!IgnoreComments)
                {
                    AddNodeAndAttribute(childNode1, childNode2, row1, row2,
                        "Description", "Description", string.Empty, None,
                        false, false, true, ref synonymsDiffer);
                }
            }

            if (synonymsDiffer)
            {
                SetupNodesAppearance(childNode1, childNode2, true);
            }
        }

        /// <summary>
        /// Shared by procedures and all function kinds. It adds an Arguments pair, a Returns pair
        /// only when hasResult is true, and then a Body node directly under the parent. All three
        /// share one ref flag, so once any of them differs, every later group in this call is
        /// highlighted too.
        /// </summary>
        private void FillBaseSPOptions(DataRow row1, DataRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, bool hasResult, ref bool parametersDiffer)
        {
            TreeNode childNode1;
            TreeNode childNode2;

            AddTreeNodes(parentNode1, parentNode2, "Arguments", "Arguments", null, null, out childNode1, out childNode2);
            // The argument list is compared as one whole string with an empty label, not parameter
            // by parameter. Reordered or renamed arguments therefore count as a single change.
            AddAttributeNodes(
                    row1 == null ? None : Convert.ToString(row1["Arguments"]),
                    row2 == null ? None : Convert.ToString(row2["Arguments"]),
                    row1, row2, childNode1, childNode2, string.Empty, false, ref parametersDiffer);

            if (parametersDiffer)
            {
                SetupNodesAppearance(childNode1, childNode2, true);
            }

            if (hasResult)
            {
                // This reuses childNode1 and childNode2 for the Returns pair, so the check below
                // styles Returns, not Arguments.
                AddTreeNodes(parentNode1, parentNode2, "Returns", "Returns", null, null, out childNode1, out childNode2);
                AddAttributeNodes(
                        row1 == null ? None : Convert.ToString(row1["Result"]),
                        row2 == null ? None : Convert.ToString(row2["Result"]),
                        row1, row2, childNode1, childNode2, string.Empty, false, ref parametersDiffer);
                // This is true whenever Arguments already differed, not only when the result
                // differs, because the flag is shared.
                if (parametersDiffer)
                {
                    SetupNodesAppearance(childNode1, childNode2, true);
                }
            }

            // The Body node is created only when at least one side has non-empty text (addIfEmpty
            // false). Its group node's tooltip holds the full body. A missing row shows None.
            AddNodeAndAttribute(parentNode1, parentNode2, row1, row2,
                "Body", "Body", string.Empty, None,
                true, false, true, ref parametersDiffer);
        }

        /// <summary>
        /// Reads columnName from each row through DatabaseUtils.GetString, using an empty-string
        /// fallback, and adds a nodeName pair with one attribute row. emptyValue is substituted
        /// only for a missing row, so a present row with an empty value shows empty text. When
        /// addIfEmpty is false and both strings are empty, nothing is added and valuesDiffer is
        /// left unchanged.
        /// </summary>
        private void AddNodeAndAttribute(TreeNode parentNode1, TreeNode parentNode2, DataRow row1, DataRow row2, string columnName,
            string nodeName, string displayLabel, string emptyValue, bool setTooltop, bool addIfEmpty, bool addIfEqual, ref bool valuesDiffer)
        {
            string str1 = row1 == null ? string.Empty : DatabaseUtils.GetString(row1, columnName, string.Empty);
            string str2 = row2 == null ? string.Empty : DatabaseUtils.GetString(row2, columnName, string.Empty);
            if (addIfEmpty || !string.IsNullOrEmpty(str1) || !string.IsNullOrEmpty(str2))
            {
                TreeNode childNode1;
                TreeNode childNode2;
                
                AddTreeNodes(parentNode1, parentNode2, nodeName, nodeName, null, null, out childNode1, out childNode2);
                AddAttributeNodes(
                    row1 == null ? emptyValue : str1,
                    row2 == null ? emptyValue : str2,
                    row1, row2, childNode1, childNode2, displayLabel, false, ref valuesDiffer);

                // The tooltip is set on the group node itself, not on its attribute child, and
                // only for sides whose row exists.
                if (setTooltop)
                {
                    if (row1 != null)
                        childNode1.ToolTipText = str1;
                    if (row2 != null)
                        childNode2.ToolTipText = str2;
                }

                // valuesDiffer may have been true on entry, so the pair is highlighted whether the
                // difference came from this column or from an earlier comparison.
                if (valuesDiffer)
                {
                    SetupNodesAppearance(childNode1, childNode2, true);
                }
            }
        }

        /// <summary>
        /// Adds the shared routine nodes with a Returns group, then an Execute As pair.
        /// </summary>
        private void FillSPOptions(DBSchemaDataSet.SPsRow row1, DBSchemaDataSet.SPsRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillBaseSPOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, true, ref parametersDiffer);

            TreeNode childNode1;
            TreeNode childNode2;
            AddTreeNodes(parentNode1, parentNode2, "Execute As", "Execute As", null, null, out childNode1, out childNode2);
            // A true ExecAsOwner shows OWNER and false shows CALLER. A missing row shows NA. A
            // present row must hold a value Convert.ToBoolean accepts, because DBNull makes it
            // throw InvalidCastException.
            AddAttributeNodes(
                    row1 == null ? NA : Convert.ToBoolean(row1["ExecAsOwner"]) ? "OWNER" : "CALLER",
                    row2 == null ? NA : Convert.ToBoolean(row2["ExecAsOwner"]) ? "OWNER" : "CALLER",
                    row1, row2, childNode1, childNode2, string.Empty, false, ref parametersDiffer);
            // Like the other groups, this is highlighted if any earlier routine node already set
            // the shared flag.
            if (parametersDiffer)
            {
                SetupNodesAppearance(childNode1, childNode2, true);
            }
        }

        /// <summary>
        /// Scalar functions use only the shared routine nodes and include the Returns group.
        /// </summary>
        private void FillScalarFunctionOptions(DBSchemaDataSet.ScalarFunctionsRow row1, DBSchemaDataSet.ScalarFunctionsRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillBaseSPOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, true, ref parametersDiffer);
        }

        /// <summary>
        /// Table functions pass false for hasResult, so no Returns group is built. Their result
        /// shape is not compared here.
        /// </summary>
        private void FillTableFunctionOptions(DBSchemaDataSet.TableFunctionsRow row1, DBSchemaDataSet.TableFunctionsRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillBaseSPOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, false, ref parametersDiffer);
        }

        /// <summary>
        /// Adds the shared routine nodes with Returns, then optional attributes placed directly
        /// under the object's parent nodes, after Body. Each attribute gets its column name, a
        /// label, None for a missing side and a flag. The call order fixes the order these nodes
        /// appear in the tree.
        /// </summary>
        private void FillFunctionOptions(DataRow row1, DataRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillBaseSPOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, true, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("Language", row1, row2, parentNode1, parentNode2, "Language", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("ReturnsNullOnNullInput", row1, row2, parentNode1, parentNode2, "Null on Null input", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("Deterministic", row1, row2, parentNode1, parentNode2, "Deterministic", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("ExternalName", row1, row2, parentNode1, parentNode2, "External Name", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("ReturnsSet", row1, row2, parentNode1, parentNode2, "Returns Set", None, true, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("VolatileDefinition", row1, row2, parentNode1, parentNode2, "Volatility", None, true, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("Dependencies", row1, row2, parentNode1, parentNode2, "Dependencies", None, false, ref parametersDiffer);
        }

        /// <summary>
        /// Window functions are compared exactly like plain functions, with no extra attributes.
        /// </summary>
        private void FillWindowFunctionOptions(DBSchemaDataSet.WindowFunctionsRow row1, DBSchemaDataSet.WindowFunctionsRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillFunctionOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, ref parametersDiffer);
        }

        /// <summary>
        /// Aggregates get every function attribute first, then their own attribute columns,
        /// appended in this order under the parent nodes.
        /// </summary>
        private void FillAggregateOptions(DBSchemaDataSet.AggregatesRow row1, DBSchemaDataSet.AggregatesRow row2, TreeNode parentNode1, TreeNode parentNode2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, ref bool parametersDiffer)
        {
            FillFunctionOptions(row1, row2, parentNode1, parentNode2, schemaHelper1, schemaHelper2, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("SFunc", row1, row2, parentNode1, parentNode2, "SFunc", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("SType", row1, row2, parentNode1, parentNode2, "SType", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("PreFunc", row1, row2, parentNode1, parentNode2, "PreFunc", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("FinalFunc", row1, row2, parentNode1, parentNode2, "FinalFunc", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("InitCond", row1, row2, parentNode1, parentNode2, "Init. Cond.", None, true, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("SortOp", row1, row2, parentNode1, parentNode2, "Sort Operator", None, true, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("BaseType", row1, row2, parentNode1, parentNode2, "Base Type", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("AggrFunctionType", row1, row2, parentNode1, parentNode2, "Aggr. Function Type", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("TransType", row1, row2, parentNode1, parentNode2, "TransType", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("StateType", row1, row2, parentNode1, parentNode2, "State Type", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("AggType", row1, row2, parentNode1, parentNode2, "AggType", None, false, ref parametersDiffer);
            AddAttributeNodesIfNotEmpty("ReturnType", row1, row2, parentNode1, parentNode2, "Return Type", None, false, ref parametersDiffer);
        }

    }
}
