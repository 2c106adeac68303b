/*
 * Builds two mirrored tree views that compare the database objects of two schemas, one tree per
 * side. FillObjects walks the two row arrays in pairs and adds one node per object to each tree
 * with AddTreeNodes. It then attaches child sections for owner, schema, columns and kind-specific
 * details, chosen by which category node parent1 is and by which server features either schema
 * helper supports. Each section reports back through a difference flag, which decides whether the
 * pair is styled, recorded in diff, or pruned. EntitiesDiffer supplies the row-level verdict by
 * row type, and AdjustSplitters keeps the top and bottom splitters and the middle panel aligned,
 * using ignoreSplitterEvents so its own moves do not re-enter through splitTop_SplitterMoved.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench.Utility;

namespace Nordemex.MPP.Workbench
{
    public partial class frmCompareSchema : Form
    {
        /// <summary>
        /// parent1 and parent2 must be the matching category nodes of the two trees, because
        /// parent1 is compared by reference against the category fields (TablesNode1, ViewsNode1
        /// and so on) to pick the detail sections; schemaHelper1 and schemaHelper2 describe the
        /// servers behind each side and gate the optional sections.
        /// </summary>
        private void FillObjects(DataRow[] objects1, DataRow[] objects2, TreeNode parent1, TreeNode parent2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2)
        {
            // Column subtrees are built only for tables and external tables; other kinds get their
            // detail from the per-kind branches further down.
            bool showColumns = (parent1 == TablesNode1 || parent1 == ExtTablesNode1);

            // Each step yields one pair of rows; the loop treats a null Row1 or Row2 as an object
            // that exists only on the other side.
            foreach (DoubleDataEnumerator.DataRows row in new DoubleDataEnumerable(objects1, objects2))
            {
                DataRow row1 = row.Row1;
                DataRow row2 = row.Row2;

                TreeNode node1 = null;
                TreeNode node2 = null;

                // A side with no row gets the Missing caption instead of a name, so both trees
                // still gain a node at the same position and stay line-for-line aligned; the rows
                // themselves (possibly null) go into the node tags.
                this.AddTreeNodes(parent1, parent2, row1 == null ? Missing : row.Name1, row2 == null ? Missing : row.Name2, row1, row2, out node1, out node2);

                bool difference = false;
                // AddTreeNodes has just set these tags to NodeTag instances, so the as-casts yield
                // non-null tags here; only tag.Data can be null, and it is null exactly when the
                // corresponding row was null.
                NodeTag tag1 = node1.Tag as NodeTag;
                NodeTag tag2 = node2.Tag as NodeTag;

                // An object present on one side only always counts as a difference; its node pair
                // is styled with false here, unlike the true used later for pairs present on both
                // sides.
                if (tag1.Data == null)
                {
                    difference = true;
                    this.SetupNodesAppearance(node1, node2, false);
                }
                else if (tag2.Data == null)
                {
                    difference = true;
                    this.SetupNodesAppearance(node1, node2, false);
                }
                else
                {
                    // Both rows exist, so the row-level comparison decides; child sections below
                    // can still set difference even when this returns false.
                    difference = this.EntitiesDiffer(row1, row2);
                }

                // When owners are not ignored, an Owner child pair is always added, and a missing
                // side shows None rather than an owner name.
                if (!this.IgnoreOwner)
                {
                    TreeNode nodeOwner1 = null;
                    TreeNode nodeOwner2 = null;
                    this.AddTreeNodes(node1, node2, "Owner", "Owner", null, null, out nodeOwner1, out nodeOwner2);

                    bool differenceOwner = false;
                    // AddAttributeNodes reports a mismatch through the ref flag; only then are the
                    // Owner nodes styled and the whole object marked as different.
                    this.AddAttributeNodes(tag1.Data == null ? None : (string)tag1.Data["Owner"], tag2.Data == null ? None : (string)tag2.Data["Owner"], row1, row2, nodeOwner1, nodeOwner2, string.Empty, false, ref differenceOwner);
                    if (differenceOwner)
                    {
                        difference = true;
                        this.SetupNodesAppearance(nodeOwner1, nodeOwner2, true);
                    }
                }

                // One server with schema support is enough to show the Schema section, so a mixed
                // comparison still lists it for both sides.
                if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Schemas) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Schemas))
                {
                    if (!this.IgnoreSchema)
                    {
                        TreeNode nodeSchema1 = null;
                        TreeNode nodeSchema2 = null;
                        this.AddTreeNodes(node1, node2, "Schema", "Schema", null, null, out nodeSchema1, out nodeSchema2);

                        bool differenceSchema = false;
                        // The schema value for each side is StringUtils.Coalesce over the Schema
                        // and Owner columns, with the Owner column given second; a missing side
                        // shows None.
                        this.AddAttributeNodes(tag1.Data == null ? None : StringUtils.Coalesce(tag1.Data["Schema"], tag1.Data["Owner"]).ToString(), tag2.Data == null ? None : StringUtils.Coalesce(tag2.Data["Schema"], tag2.Data["Owner"]).ToString(), row1, row2, nodeSchema1, nodeSchema2, string.Empty, false, ref differenceSchema);
                        if (differenceSchema)
                        {
                            difference = true;
                            this.SetupNodesAppearance(nodeSchema1, nodeSchema2, true);
                        }
                    }
                }

                // Column differences are merged with |= so an earlier difference is never cleared.
                if (showColumns)
                {
                    bool differenceColumns = false;
                    this.FillColumns(tag1.Data, tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceColumns);
                    difference |= differenceColumns;
                }

                // For tables every optional section follows the same pattern: it is added when
                // either server supports the feature, and its out flag is ORed into difference;
                // the sections run in this fixed order.
                if (parent1 == TablesNode1)
                {
                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Distribution) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Distribution))
                    {
                        bool differenceDistribColumns = false;
                        // Casting a null tag.Data to TablesRow yields null, so for a table present
                        // on one side only the helper receives null for the absent side.
                        this.FillDistribColumns((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceDistribColumns);
                        difference |= differenceDistribColumns;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Organization) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Organization))
                    {
                        bool differenceOrganizeOnColumns = false;
                        this.FillOrganizeOnColumns((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceOrganizeOnColumns);
                        difference |= differenceOrganizeOnColumns;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.PrimaryKeys) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.PrimaryKeys))
                    {
                        bool differencePKColumns = false;
                        this.FillPKColumns((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differencePKColumns);
                        difference |= differencePKColumns;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.ForeignKeys) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.ForeignKeys))
                    {
                        bool differenceFKs = false;
                        this.FillFKs((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceFKs);
                        difference |= differenceFKs;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.UniqueConstraints) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.UniqueConstraints))
                    {
                        bool differenceUKs = false;
                        this.FillUKs((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceUKs);
                        difference |= differenceUKs;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.CheckConstraints) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.CheckConstraints))
                    {
                        bool differenceCheckConstraints = false;
                        this.FillCheckConstraints((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceCheckConstraints);
                        difference |= differenceCheckConstraints;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Indexes) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Indexes))
                    {
                        bool differenceIndexes = false;
                        this.FillIndexes(tag1.Data, tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceIndexes);
                        difference |= differenceIndexes;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Triggers) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Triggers))
                    {
                        bool differenceTriggers = false;
                        this.FillTriggers(tag1.Data, tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceTriggers);
                        difference |= differenceTriggers;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Inheritance) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Inheritance))
                    {
                        bool differenceInheritance = false;
                        this.FillInheritance((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, out differenceInheritance);
                        difference |= differenceInheritance;
                    }

                    // Storage parameters are compared for every table with no feature check,
                    // unlike the surrounding sections.
                    bool differenceStorageParams = false;
                    this.FillStorageParams((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, out differenceStorageParams);
                    difference |= differenceStorageParams;

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.TableSpaces) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.TableSpaces))
                    {
                        bool differenceTableSpace = false;
                        this.FillTableSpace((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, out differenceTableSpace);
                        difference |= differenceTableSpace;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.Partitions) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.Partitions))
                    {
                        bool differencePartitions = false;
                        this.FillTablePartitions((DBSchemaDataSet.TablesRow)tag1.Data, (DBSchemaDataSet.TablesRow)tag2.Data, node1, node2, out differencePartitions);
                        difference |= differencePartitions;
                    }

                    // A side counts as row-secure only when it has a row, IsSecure is not null and
                    // IsSecure is true; so null and false are treated alike. For example, IsSecure
                    // null on side 1 and false on side 2 gives false and false, and no Row-Secure
                    // node is added.
                    bool isSecure1 = tag1.Data != null && !((DBSchemaDataSet.TablesRow)tag1.Data).IsIsSecureNull() && ((DBSchemaDataSet.TablesRow)tag1.Data).IsSecure;
                    bool isSecure2 = tag2.Data != null && !((DBSchemaDataSet.TablesRow)tag2.Data).IsIsSecureNull() && ((DBSchemaDataSet.TablesRow)tag2.Data).IsSecure;

                    // The Row-Secure pair is added only when the two flags disagree, unlike Owner
                    // and Schema, which appear whenever they are not ignored; e.g. true on side 1
                    // and a missing table on side 2 gives True against None.
                    if ((isSecure1 != isSecure2))
                    {
                        TreeNode nodeSecureAttr1 = null;
                        TreeNode nodeSecureAttr2 = null;
                        this.AddTreeNodes(node1, node2, "Row-Secure", "Row-Secure", null, null, out nodeSecureAttr1, out nodeSecureAttr2);

                        bool differenceSecureAttr = false;
                        this.AddAttributeNodes(tag1.Data == null ? None : isSecure1.ToString(), tag2.Data == null ? None : isSecure2.ToString(), row1, row2, nodeSecureAttr1, nodeSecureAttr2, string.Empty, false, ref differenceSecureAttr);
                        // The mismatch is already established by the inequality above, so
                        // difference is set directly and differenceSecureAttr is not consulted.
                        difference = true;
                        this.SetupNodesAppearance(nodeSecureAttr1, nodeSecureAttr2, true);
                    }
                }

                // Views compare their Definition text and then reuse the table index and trigger
                // builders, gated by the view-specific features ViewIndexes and ViewTriggers
                // instead of Indexes and Triggers.
                if (parent1 == ViewsNode1)
                {
                    // AddNodeAndAttribute adds the Definition node pair for the two rows and ORs
                    // its comparison result into difference through the ref argument.
                    this.AddNodeAndAttribute(node1, node2, row1, row2, "Definition", "Definition", string.Empty, None, true, false, true, ref difference);

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.ViewIndexes) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.ViewIndexes))
                    {
                        bool differenceIndexes = false;
                        this.FillIndexes(tag1.Data, tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceIndexes);
                        difference |= differenceIndexes;
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper1, ServerFeatures.ViewTriggers) || ServerFeatureEvaluator.Supports(schemaHelper2, ServerFeatures.ViewTriggers))
                    {
                        bool differenceTriggers = false;
                        this.FillTriggers(tag1.Data, tag2.Data, node1, node2, schemaHelper1, schemaHelper2, out differenceTriggers);
                        difference |= differenceTriggers;
                    }
                }

                // External table options are compared on the raw rows, and a reported mismatch
                // only ever raises difference, never clears it.
                if (parent1 == ExtTablesNode1)
                {
                    bool differenceExtFileDef = false;

                    this.FillExtTableOptions(row1, row2, node1, node2, schemaHelper1, schemaHelper2, ref differenceExtFileDef);
                    if (differenceExtFileDef)
                    {
                        difference = true;
                    }
                }

                // Sequence options follow the same ref-flag pattern as external tables.
                if (parent1 == SequencesNode1)
                {
                    bool differenceSeq = false;

                    this.FillSequenceOptions(row1, row2, node1, node2, schemaHelper1, schemaHelper2,  ref differenceSeq);
                    if (differenceSeq)
                    {
                        difference = true;
                    }
                }

                // The rows are cast to SPsRow; a null row stays null, so the helper also sees
                // one-sided procedures.
                if (parent1 == SPSNode1)
                {
                    bool differenceFuncSPDef = false;

                    this.FillSPOptions((DBSchemaDataSet.SPsRow)row1, (DBSchemaDataSet.SPsRow)row2, node1, node2, schemaHelper1, schemaHelper2, ref differenceFuncSPDef);
                    if (differenceFuncSPDef)
                    {
                        difference = true;
                    }
                }

                // Scalar, plain, window and table functions and aggregates each cast to their own
                // row type and merge their option differences with |=.
                if (parent1 == ScalarFunctionsNode1)
                {
                    bool differenceFuncSPDef = false;

                    this.FillScalarFunctionOptions((DBSchemaDataSet.ScalarFunctionsRow)row1, (DBSchemaDataSet.ScalarFunctionsRow)row2, node1, node2, schemaHelper1, schemaHelper2, ref differenceFuncSPDef);
                    difference |= differenceFuncSPDef;
                }

                if (parent1 == FunctionsNode1)
                {
                    var differenceFuncSPDef = false;
                    FillFunctionOptions((DBSchemaDataSet.FunctionsRow)row1, (DBSchemaDataSet.FunctionsRow)row2, node1, node2,
                                        schemaHelper1, schemaHelper2, ref differenceFuncSPDef);
                    difference |= differenceFuncSPDef;
                }

                if (parent1 == WindowFunctionsNode1)
                {
                    var differenceFuncSPDef = false;
                    FillWindowFunctionOptions((DBSchemaDataSet.WindowFunctionsRow)row1, (DBSchemaDataSet.WindowFunctionsRow)row2, node1, node2,
                                        schemaHelper1, schemaHelper2, ref differenceFuncSPDef);
                    difference |= differenceFuncSPDef;
                }

                if (parent1 == TableFunctionsNode1)
                {
                    var differenceFuncSPDef = false;
                    FillTableFunctionOptions((DBSchemaDataSet.TableFunctionsRow)row1, (DBSchemaDataSet.TableFunctionsRow)row2, node1, node2,
                                        schemaHelper1, schemaHelper2, ref differenceFuncSPDef);

                    difference |= differenceFuncSPDef;
                }

                if (parent1 == AggregatesNode1)
                {
                    bool differenceFuncSPDef = false;
                    FillAggregateOptions((DBSchemaDataSet.AggregatesRow)row1, (DBSchemaDataSet.AggregatesRow)row2, node1, node2,
                                        schemaHelper1, schemaHelper2, ref differenceFuncSPDef);

                    difference |= differenceFuncSPDef;
                }

                // Synonym options use the same ref-flag pattern as sequences and external tables.
                if (parent1 == SynonymsNode1)
                {
                    bool differenceSynonym = false;

                    this.FillSynonymsOptions(row1, row2, node1, node2, schemaHelper1, schemaHelper2, ref differenceSynonym);
                    if (differenceSynonym)
                    {
                        difference = true;
                    }
                }

                // Descriptions are compared only when comments are not ignored and at least one
                // server can comment on this object kind; all five function-like categories share
                // the Function kind.
                if (!this.IgnoreComments)
                {
                    bool checkComment = parent1 == TablesNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Table) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Table)) ||
                        parent1 == ViewsNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.View) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.View)) ||
                        parent1 == SequencesNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Sequence) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Sequence)) ||
                        parent1 == SPSNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.StoredProcedure) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.StoredProcedure)) ||
                        parent1 == SynonymsNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Synonym) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Synonym)) ||
                        parent1 == MaterializedViewsNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.MaterializedView) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.MaterializedView)) ||
                        parent1 == ExtTablesNode1 && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.ExternalTable) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.ExternalTable)) ||
                        (
                            (parent1 == FunctionsNode1 || parent1 == AggregatesNode1 || parent1 == ScalarFunctionsNode1 || parent1 == TableFunctionsNode1 || parent1 == WindowFunctionsNode1) && (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, CommentableObjects.Function) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, CommentableObjects.Function))
                        );

                    if (checkComment)
                    {
                        // The Description node pair is added through AddNodeAndAttribute, whose
                        // result is ORed into difference.
                        this.AddNodeAndAttribute(node1, node2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref difference);
                    }
                }

                // Only pairs present on both sides are restyled here; one-sided pairs were already
                // styled when the missing side was detected.
                if (row1 != null && row2 != null)
                {
                    if (difference)
                    {
                        this.SetupNodesAppearance(node1, node2, true);
                    }
                }

                // Any difference from the row comparison or from any child section records the
                // pair in diff.
                if (difference)
                {
                    diff.AddDiff(row1, row2);
                }
                else if (this.ShowDiffOnly)
                {
                    // An identical pair is dropped from both trees together when ShowDiffOnly is
                    // set, which keeps the trees aligned; DereferenceNodes is called on each node
                    // before it is removed.
                    this.DereferenceNodes(node1, true);
                    this.DereferenceNodes(node2, true);

                    parent1.Nodes.Remove(node1);
                    parent2.Nodes.Remove(node2);
                }
            }

            // Both category nodes are expanded after all pairs are processed, including when every
            // pair was pruned.
            parent1.Expand();
            parent2.Expand();
        }

        /// <summary>
        /// Creates one node per tree, each with its own caption, and tags each with a NodeTag
        /// holding the counterpart node from the other tree and its own row, so either node can
        /// reach its twin. Grouping nodes such as Owner and Schema pass null rows. Each node is
        /// appended to the end of its parent, so calling this for every pair keeps sibling order
        /// identical in both trees.
        /// </summary>
        private void AddTreeNodes(TreeNode parent1, TreeNode parent2, string caption1, string caption2, DataRow data1, DataRow data2, out TreeNode node1, out TreeNode node2)
        {
            node1 = new TreeNode(caption1);
            node2 = new TreeNode(caption2);

            NodeTag tag1 = new NodeTag(node2, data1);
            NodeTag tag2 = new NodeTag(node1, data2);

            node1.Tag = tag1;
            node2.Tag = tag2;

            parent1.Nodes.Add(node1);
            parent2.Nodes.Add(node2);
        }

        /// <summary>
        /// Returns true when either row is null; otherwise dispatches on the runtime type of row1
        /// to the matching DBSchemaDataSet comparer, casting row2 to the same type. Object-level
        /// comparers receive IgnoreOwner and IgnoreSchema, while the FK, unique-constraint,
        /// unique-column, check and partition comparers do not. A row type not listed here yields
        /// false, so for such rows only the child sections built by FillObjects can mark a
        /// difference.
        /// </summary>
        private bool EntitiesDiffer(DataRow row1, DataRow row2)
        {
            bool result = row1 == null || row2 == null;
            if (!result)
            {
                if (row1 is DBSchemaDataSet.TablesRow)
                {
                    result = DBSchemaDataSet.TablesDiffer(row1 as DBSchemaDataSet.TablesRow, row2 as DBSchemaDataSet.TablesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ViewsRow)
                {
                    result = DBSchemaDataSet.ViewsDiffer(row1 as DBSchemaDataSet.ViewsRow, row2 as DBSchemaDataSet.ViewsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ExtTablesRow)
                {
                    result = DBSchemaDataSet.ExtTablesDiffer(row1 as DBSchemaDataSet.ExtTablesRow, row2 as DBSchemaDataSet.ExtTablesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.SequencesRow)
                {
                    result = DBSchemaDataSet.SequencesDiffer(row1 as DBSchemaDataSet.SequencesRow, row2 as DBSchemaDataSet.SequencesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.FKsRow)
                {
                    result = DBSchemaDataSet.FKsDiffer(row1 as DBSchemaDataSet.FKsRow, row2 as DBSchemaDataSet.FKsRow);
                }
                else if (row1 is DBSchemaDataSet.DatabasesRow)
                {
                    result = DBSchemaDataSet.DatabasesDiffer(row1 as DBSchemaDataSet.DatabasesRow, row2 as DBSchemaDataSet.DatabasesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.DictionariesRow)
                {
                    result = DBSchemaDataSet.DictionariesDiffer(row1 as DBSchemaDataSet.DictionariesRow, row2 as DBSchemaDataSet.DictionariesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.UniqueConstraintsRow)
                {
                    result = DBSchemaDataSet.UKsDiffer(row1 as DBSchemaDataSet.UniqueConstraintsRow, row2 as DBSchemaDataSet.UniqueConstraintsRow);
                }
                else if (row1 is DBSchemaDataSet.UniqueConstraintColumnsRow)
                {
                    result = DBSchemaDataSet.UKColsDiffer(row1 as DBSchemaDataSet.UniqueConstraintColumnsRow, row2 as DBSchemaDataSet.UniqueConstraintColumnsRow);
                }
                else if (row1 is DBSchemaDataSet.MaterializedViewsRow)
                {
                    result = DBSchemaDataSet.MaterializedViewsDiffer(row1 as DBSchemaDataSet.MaterializedViewsRow, row2 as DBSchemaDataSet.MaterializedViewsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.SPsRow)
                {
                    result = DBSchemaDataSet.SPsDiffer(row1 as DBSchemaDataSet.SPsRow, row2 as DBSchemaDataSet.SPsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.SynonymsRow)
                {
                    result = DBSchemaDataSet.SynonymsDiffer(row1 as DBSchemaDataSet.SynonymsRow, row2 as DBSchemaDataSet.SynonymsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ChecksRow)
                {
                    result = DBSchemaDataSet.ChecksDiffer(row1 as DBSchemaDataSet.ChecksRow, row2 as DBSchemaDataSet.ChecksRow);
                }
                else if (row1 is DBSchemaDataSet.IndexesRow)
                {
                    result = DBSchemaDataSet.IndexesDiffer(row1 as DBSchemaDataSet.IndexesRow, row2 as DBSchemaDataSet.IndexesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ViewIndexesRow)
                {
                    result = DBSchemaDataSet.ViewIndexesDiffer(row1 as DBSchemaDataSet.ViewIndexesRow, row2 as DBSchemaDataSet.ViewIndexesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.TablePartitionsRow)
                {
                    result = DBSchemaDataSet.PartitionsDiffer(row1 as DBSchemaDataSet.TablePartitionsRow, row2 as DBSchemaDataSet.TablePartitionsRow);
                }
                else if (row1 is DBSchemaDataSet.TriggersRow)
                {
                    result = DBSchemaDataSet.TriggersDiffer(row1 as DBSchemaDataSet.TriggersRow, row2 as DBSchemaDataSet.TriggersRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ViewTriggersRow)
                {
                    result = DBSchemaDataSet.ViewTriggersDiffer(row1 as DBSchemaDataSet.ViewTriggersRow, row2 as DBSchemaDataSet.ViewTriggersRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.FunctionsRow)
                {
                    result = DBSchemaDataSet.FunctionsDiffer(row1 as DBSchemaDataSet.FunctionsRow, row2 as DBSchemaDataSet.FunctionsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.ScalarFunctionsRow)
                {
                    result = DBSchemaDataSet.ScalarFunctionsDiffer(row1 as DBSchemaDataSet.ScalarFunctionsRow, row2 as DBSchemaDataSet.ScalarFunctionsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.TableFunctionsRow)
                {
                    result = DBSchemaDataSet.TableFunctionsDiffer(row1 as DBSchemaDataSet.TableFunctionsRow, row2 as DBSchemaDataSet.TableFunctionsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.WindowFunctionsRow)
                {
                    result = DBSchemaDataSet.WindowFunctionsDiffer(row1 as DBSchemaDataSet.WindowFunctionsRow, row2 as DBSchemaDataSet.WindowFunctionsRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else if (row1 is DBSchemaDataSet.AggregatesRow)
                {
                    result = DBSchemaDataSet.AggregatesDiffer(row1 as DBSchemaDataSet.AggregatesRow, row2 as DBSchemaDataSet.AggregatesRow, this.IgnoreOwner, this.IgnoreSchema);
                }
                else
                    result = false;
            }
            // With the per-type branches, a pair of rows of the same unlisted type, such as a
            // column row, compares as equal at this level.
            return result;
        }

        /// <summary>
        /// Aligns the splitter that did not move with the one that did, correcting for their width
        /// difference, then repositions pnlMiddle. For example, with splitTop.SplitterWidth 6 and
        /// splitBottom.SplitterWidth 4 the offset is (6 - 4) / 2 = 1: moving the bottom to 300 sets
        /// the top to 299, and moving the top to 299 sets the bottom to 300. Integer division makes
        /// widths 5 and 4 give an offset of 0.
        /// </summary>
        private void AdjustSplitters(object sender)
        {
            // Setting SplitterDistance below can raise SplitterMoved again; the flag makes the
            // handler ignore those events so this method does not recurse, and the finally block
            // clears it even if an assignment throws.
            ignoreSplitterEvents = true;
            try
            {
                // When sender is neither splitter, both branches run: the top follows the bottom
                // first, then the bottom is recomputed from that new top, which gives back its
                // original distance.
                if (sender != splitTop)
                {
                    splitTop.SplitterDistance = splitBottom.SplitterDistance - (splitTop.SplitterWidth - splitBottom.SplitterWidth) / 2;
                }
                if (sender != splitBottom)
                {
                    splitBottom.SplitterDistance = splitTop.SplitterDistance + (splitTop.SplitterWidth - splitBottom.SplitterWidth) / 2;
                }
                // The middle panel sits 2 pixels right of the top splitter, and vertically it is
                // placed 2 pixels above the point given by splitTop.Height minus splitHorz.Top
                // minus its own height.
                pnlMiddle.Left = splitTop.SplitterDistance + 2;
                pnlMiddle.Top = splitTop.Height - splitHorz.Top - pnlMiddle.Height - 2;
            }
            finally
            {
                ignoreSplitterEvents = false;
            }
        }

        /// <summary>
        /// Forwards the sender so that AdjustSplitters leaves the splitter that moved alone and
        /// aligns the other one, skipping events raised while an adjustment is already running.
        /// </summary>
        private void splitTop_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!ignoreSplitterEvents)
            {
                AdjustSplitters(sender);
            }
        }
    }
}
