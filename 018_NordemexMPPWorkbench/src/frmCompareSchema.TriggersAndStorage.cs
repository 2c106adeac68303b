/*
 * Builds the side-by-side comparison subtrees for a table's or view's triggers, inheritance list,
 * storage options, tablespace and partitions, plus a helper that formats a unique constraint's
 * column list. Each Fill method reads matching rows or strings from the two schema datasets, adds
 * a labelled frame under both parent nodes through AddTreeNodes, then adds one paired child per
 * item and styles pairs through SetupNodesAppearance when the sides differ. Every Fill method
 * reports through an out or ref flag whether anything beneath it differed, so the caller can style
 * its own node in turn. Storage option comparison is shared by tables and partition rules, and
 * partition details recurse once per subpartition level.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using Nordemex.MPP;
using Nordemex.MPP.Data;
using Nordemex.MPP.Common;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.Utility;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

#endregion

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Display results of comparison of databases or schemas
    /// </summary>
    public partial class frmCompareSchema : Form
    {
        #region Methods

        #region FillTriggers
        /// <summary>
        /// Fills subtree of Triggers
        /// </summary>
        /// <param name="parent1">Parent row of first object to fill</param>
        /// <param name="parent2">Parent row of second object to fill</param>
        /// <param name="node1">Parent node of nodes to fill with first object's data</param>
        /// <param name="node2">Parent node of nodes to fill with second object's data</param>
        /// <param name="triggersDiffer">Indicates if trigger subnodes differ</param>
        private void FillTriggers(DataRow parent1, DataRow parent2, TreeNode node1, TreeNode node2, ISchemaHelper schemaHelper1, ISchemaHelper schemaHelper2, out bool triggersDiffer)
        {
            // The out flag must be assigned before any use; it becomes true once any trigger pair
            // or any trigger description differs.
            triggersDiffer = false;

            // Empty arrays are used when a side has no parent object, so the paired enumeration
            // still yields every trigger found on the other side.
            DataRow[] list1 = new DataRow[0];
            DataRow[] list2 = new DataRow[0];
            // If either side is a table row, both sides read the table trigger list and the
            // table-only attributes below are checked; only when neither is a table row are view
            // triggers read.
            bool isTable = (parent1 != null && parent1 is DBSchemaDataSet.TablesRow) || (parent2 != null && parent2 is DBSchemaDataSet.TablesRow);

            // Triggers are selected by the parent's ID and sorted by Name, the order the paired
            // enumeration below walks through.
            if (parent1 != null)
                list1 = isTable ? ((DBSchemaDataSet)parent1.Table.DataSet).Triggers.Select("ParentID=" + parent1["ID"], "Name") : ((DBSchemaDataSet)parent1.Table.DataSet).ViewTriggers.Select("ParentID=" + parent1["ID"], "Name");
            if (parent2 != null)
                list2 = isTable ? ((DBSchemaDataSet)parent2.Table.DataSet).Triggers.Select("ParentID=" + parent2["ID"], "Name") : ((DBSchemaDataSet)parent2.Table.DataSet).ViewTriggers.Select("ParentID=" + parent2["ID"], "Name");

            TreeNode triggerFrame1 = null;
            TreeNode triggerFrame2 = null;
            // The Triggers frame is added even when both lists are empty, unlike the inheritance,
            // storage, tablespace and partition frames, which are skipped when neither side has
            // entries.
            AddTreeNodes(node1, node2, "Triggers", "Triggers", null, null, out triggerFrame1, out triggerFrame2);

            // Double enumerator for comparing lists
            foreach (DoubleDataEnumerator.DataRows name in new DoubleDataEnumerable(list1, list2))
            {
                // One of the two rows is null when a trigger exists on only one side; that side's
                // node is then labelled with Missing instead of a name.
                DataRow row1 = name.Row1;
                DataRow row2 = name.Row2;

                TreeNode trigger1 = null;
                TreeNode trigger2 = null;
                AddTreeNodes(triggerFrame1, triggerFrame2,
                    row1 == null ? Missing : name.Name1, row2 == null ? Missing : name.Name2, row1, row2,
                    out trigger1, out trigger2);

                bool props_differ = false;
                // A null column and a missing row both collapse to an empty string or false, so
                // the values alone cannot tell them apart; the None label chosen from the row
                // being null is what marks the missing side.
                string when1 = row1 == null || row1.IsNull("When") ? string.Empty : (string)row1["When"];
                string when2 = row2 == null || row2.IsNull("When") ? string.Empty : (string)row2["When"];
                bool notforrepl1 = row1 != null && !row1.IsNull("IsNotForReplication") && (bool)row1["IsNotForReplication"];
                bool notforrepl2 = row2 != null && !row2.IsNull("IsNotForReplication") && (bool)row2["IsNotForReplication"];
                string body1 = row1 == null || row1.IsNull("Body") ? string.Empty : (string)row1["Body"];
                string body2 = row2 == null || row2.IsNull("Body") ? string.Empty : (string)row2["Body"];
                string actions1 = row1 == null || row1.IsNull("Actions") ? string.Empty : (string)row1["Actions"];
                string actions2 = row2 == null || row2.IsNull("Actions") ? string.Empty : (string)row2["Actions"];

                // When and Actions are compared ignoring case and shown together as one "When"
                // attribute; for example when "BEFORE" with actions "INSERT" displays as "BEFORE
                // INSERT".
                if (string.Compare(when1, when2, true) != 0 || string.Compare(actions1, actions2, true) != 0)
                {
                    AddAttributeNodes(
                        row1 == null ? None : string.Format("{0} {1}", when1, actions1),
                        row2 == null ? None : string.Format("{0} {1}", when2, actions2),
                        row1, row2, trigger1, trigger2, "When", true, ref props_differ);
                }
                // A missing row or a null column both read as false here, so a one-sided trigger
                // with this flag unset adds no attribute node.
                if (notforrepl1 != notforrepl2)
                {
                    AddAttributeNodes(
                        row1 == null ? None : notforrepl1.ToString(),
                        row2 == null ? None : notforrepl2.ToString(),
                        row1, row2, trigger1, trigger2, "Not for replication", true, ref props_differ);
                }
                // The body is compared case-sensitively, unlike the other text attributes of a
                // trigger, so a change only in letter case shows as a difference.
                if (string.Compare(body1, body2, false) != 0)
                {
                    AddAttributeNodes(
                        row1 == null ? None : body1,
                        row2 == null ? None : body2,
                        row1, row2, trigger1, trigger2, "Body", true, ref props_differ);

                    // The tooltip goes on the last child of each trigger node, relying on the Body
                    // attribute node just added being the newest child; it lets the full body be
                    // read on hover.
                    if (row1 != null)
                        trigger1.Nodes[trigger1.Nodes.Count - 1].ToolTipText = body1;
                    if (row2 != null)
                        trigger2.Nodes[trigger2.Nodes.Count - 1].ToolTipText = body2;
                }
                // Disabled, for-each-row and function name exist only for table triggers, so view
                // triggers skip these checks entirely.
                if (isTable)
                {
                    bool disabled1 = row1 != null && !row1.IsNull("IsDisabled") && (bool)row1["IsDisabled"];
                    bool disabled2 = row2 != null && !row2.IsNull("IsDisabled") && (bool)row2["IsDisabled"];
                    bool foreach1 = row1 != null && !row1.IsNull("IsForEachRow") && (bool)row1["IsForEachRow"];
                    bool foreach2 = row2 != null && !row2.IsNull("IsForEachRow") && (bool)row2["IsForEachRow"];
                    string fun1 = row1 == null || row1.IsNull("FunctionName") ? string.Empty : (string)row1["FunctionName"];
                    string fun2 = row2 == null || row2.IsNull("FunctionName") ? string.Empty : (string)row2["FunctionName"];

                    // The function name is compared ignoring case, so differing only in letter
                    // case is not reported.
                    if (string.Compare(fun1, fun2, true) != 0)
                    {
                        AddAttributeNodes(
                            row1 == null ? None : fun1,
                            row2 == null ? None : fun2,
                            row1, row2, trigger1, trigger2, "Function", true, ref props_differ);
                    }
                    if (foreach1 != foreach2)
                    {
                        AddAttributeNodes(
                            row1 == null ? None : foreach1.ToString(),
                            row2 == null ? None : foreach2.ToString(),
                            row1, row2, trigger1, trigger2, "For each row", true, ref props_differ);
                    }

                    if (disabled1 != disabled2)
                    {
                        AddAttributeNodes(
                            row1 == null ? None : disabled1.ToString(),
                            row2 == null ? None : disabled2.ToString(),
                            row1, row2, trigger1, trigger2, "Disabled", true, ref props_differ);
                    }
                }

                // Any differences in trigger params?
                if (row1 == null)
                {
                    // Trigger is missing on the left side
                    props_differ = true;
                    // A one-sided trigger counts as different without any further comparison; the
                    // appearance call passes false here, whereas the both-sides case below passes
                    // true.
                    SetupNodesAppearance(trigger1, trigger2, false);
                }
                else if (row2 == null)
                {
                    // Trigger is missing on the right side
                    props_differ = true;
                    SetupNodesAppearance(trigger1, trigger2, false);
                }
                else
                {
                    // Trigger is found on both sides. Check if there are any differences in actions
                    props_differ |= EntitiesDiffer(row1, row2);
                    // EntitiesDiffer's verdict on the two rows is added to the attribute checks
                    // above, so the trigger node is styled if either reports a difference.
                    if (props_differ)
                        SetupNodesAppearance(trigger1, trigger2, true);
                }

                // Indicator of comments/description for object in sub-tree
                triggersDiffer |= props_differ;
                // The kind of commentable object follows the same table-or-view choice made for
                // the trigger list.
                var cmntObj = isTable ? CommentableObjects.TRIGGER : CommentableObjects.VIEWTRIGGER;
                // A description node is added when either server supports comments on this kind;
                // its result goes straight into triggersDiffer, so a description difference marks
                // the Triggers frame but not the trigger node, which was already styled above.
                if (ServerFeatureEvaluator.CanCommentOn(schemaHelper1, cmntObj) || ServerFeatureEvaluator.CanCommentOn(schemaHelper2, cmntObj))
                {
                    if (!IgnoreComments) AddNodeAndAttribute(trigger1, trigger2, row1, row2, "Description", "Description", string.Empty, None, false, false, true, ref triggersDiffer);
                }
            }

            // The frame is styled once, after every trigger pair has been compared.
            if (triggersDiffer)
                SetupNodesAppearance(triggerFrame1, triggerFrame2, true);
        }
        #endregion FillTriggers

        #region FillInheritance
        /// <summary>
        /// Fills subtree of Inherited From
        /// </summary>
        /// <param name="node1"></param>
        /// <param name="node2"></param>
        /// <param name="inheritanceDiffer"></param>
        private void FillInheritance(
            DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2,
            TreeNode node1, TreeNode node2,
            out bool inheritanceDiffer)
        {
            // Set first because the out parameter must be assigned even when neither table
            // inherits anything.
            inheritanceDiffer = false;

            // Convert inheritance lists to dictionaries
            Dictionary<string, string> inherits1 = parent1 == null ? new Dictionary<string, string>() : ((string)parent1.InheritsFrom).StringToDictionary();
            // A missing parent gives an empty dictionary; StringToDictionary may still return
            // null, which the next lines turn into an empty dictionary so Count can be read
            // safely.
            Dictionary<string, string> inherits2 = parent2 == null ? new Dictionary<string, string>() : ((string)parent2.InheritsFrom).StringToDictionary();
            if (inherits1 == null)
                inherits1 = new Dictionary<string, string>();
            if (inherits2 == null)
                inherits2 = new Dictionary<string, string>();

            // Only bother to fill subtree if there are some settings from at least one list
            if (inherits1.Count > 0 || inherits2.Count > 0)
            {
                TreeNode inheritFrame1 = null;
                TreeNode inheritFrame2 = null;
                AddTreeNodes(node1, node2, "Inherited From", "Inherited From", null, null, out inheritFrame1, out inheritFrame2);
                TreeNode inheritNode1 = null;
                TreeNode inheritNode2 = null;

                // We'll just loop through bigger list and check for right side items from smaller list
                for (int i = 0; i < Math.Max(inherits1.Count, inherits2.Count); i++)
                {
                    string item1 = i < inherits1.Count ? inherits1.Keys.ElementAtOrDefault(i) : string.Empty;
                    string item2 = i < inherits2.Count ? inherits2.Keys.ElementAtOrDefault(i) : string.Empty;

                    // Each key is converted to its display name through its own side's dataset,
                    // honouring ShowSchema, and the comparison below uses this converted text.
                    item1 = ds1.SplitTableInheritanceItem(item1, ShowSchema);
                    item2 = ds2.SplitTableInheritanceItem(item2, ShowSchema);

                    // Add empty tree nodes without values so we can check both parents for inherited tables
                    AddTreeNodes(inheritFrame1, inheritFrame2,
                        string.IsNullOrEmpty(item1) ? None : item1,
                        string.IsNullOrEmpty(item2) ? None : item2,
                        null, null, out inheritNode1, out inheritNode2);

                    // Any differences in options?
                    if (string.IsNullOrEmpty(item1))
                    {
                        // A pair with one side empty is one-sided, flagged as different without
                        // comparing text and styled with false.
                        SetupNodesAppearance(inheritNode1, inheritNode2, false);
                        inheritanceDiffer = true;
                    }
                    else if (string.IsNullOrEmpty(item2))
                    {
                        SetupNodesAppearance(inheritNode1, inheritNode2, false);
                        inheritanceDiffer = true;
                    }
                    else
                    {
                        bool diff = false;
                        // Display names are compared ignoring case, so names differing only in
                        // letter case count as equal.
                        diff = string.Compare(item1, item2, true) != 0;
                        inheritanceDiffer = inheritanceDiffer || diff;
                        if (diff)
                            SetupNodesAppearance(inheritNode1, inheritNode2, true);
                    }
                }

                // Any differences in options?
                if (inheritanceDiffer)
                    SetupNodesAppearance(inheritFrame1, inheritFrame2, true);
            }
        }
        #endregion FillInheritance

        #region FillStorageParams
        /// <summary>
        /// Fills subtree of Storage Params
        /// </summary>
        /// <param name="parent1">Parent row of first object to fill</param>
        /// <param name="parent2">Parent row of second object to fill</param>
        /// <param name="node1">Parent node of nodes to fill with first object's data</param>
        /// <param name="node2">Parent node of nodes to fill with second object's data</param>
        /// <param name="storageDiffer">Indicates if Storage Params subnodes differ</param>
        private void FillStorageParams(
            DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2,
            TreeNode node1, TreeNode node2,
            out bool storageDiffer)
        {
            // Assigned here as the out rule requires; the delegated overload assigns it again with
            // the real result.
            storageDiffer = false;

            // Convert storage params to dictionaries
            Dictionary<string, string> options1 = parent1 == null ? new Dictionary<string, string>() : ((string)parent1.StorageParams).StringToDictionary();
            Dictionary<string, string> options2 = parent2 == null ? new Dictionary<string, string>() : ((string)parent2.StorageParams).StringToDictionary();
            // The table's StorageParams text is parsed on each side and handed to the overload
            // that both tables and partition rules use.
            FillStorageParams(node1, node2, options1, options2, out storageDiffer);
        }

        /// <summary>
        /// Renders each storage option as "key: value" under a Storage Options frame and pairs
        /// entries by position; either dictionary may be null and is treated as empty.
        /// </summary>
        private void FillStorageParams(
            TreeNode node1, TreeNode node2,
            Dictionary<string, string> options1, Dictionary<string, string> options2,
            out bool storageDiffer)
        {
            storageDiffer = false;
            // Null dictionaries come from a missing parent or from text that did not parse;
            // treating them as empty lets the other side's options still be listed.
            if (options1 == null) options1 = new Dictionary<string, string>();
            if (options2 == null) options2 = new Dictionary<string, string>();

            // Only bother to fill subtree if there are some settings from at least one list
            if (options1.Count > 0 || options2.Count > 0)
            {
                TreeNode storageFrame1 = null;
                TreeNode storageFrame2 = null;
                AddTreeNodes(node1, node2, "Storage Options", "Storage Options", null, null, out storageFrame1, out storageFrame2);
                TreeNode storageNode1 = null;
                TreeNode storageNode2 = null;

                // We'll just loop through bigger list and check for right side items from smaller list
                for (int i = 0; i < Math.Max(options1.Count, options2.Count); i++)
                {
                    // Keys are taken by index from each dictionary; past the end of the shorter
                    // one the key is an empty string, which the next lines turn into an empty
                    // item.
                    string key1 = i < options1.Count ? options1.Keys.ElementAtOrDefault(i) : string.Empty;
                    string key2 = i < options2.Count ? options2.Keys.ElementAtOrDefault(i) : string.Empty;
                    // For key "k" with value "v" the item is "k: v"; comparing the whole string
                    // means a changed key or a changed value both count as a difference.
                    string item1 = key1.Length > 0 ? string.Format("{0}: {1}", key1, options1[key1]) : string.Empty;
                    string item2 = key2.Length > 0 ? string.Format("{0}: {1}", key2, options2[key2]) : string.Empty;

                    // Add empty tree nodes without values so we can check both parents for storage params
                    AddTreeNodes(storageFrame1, storageFrame2,
                        string.IsNullOrEmpty(item1) ? None : item1,
                        string.IsNullOrEmpty(item2) ? None : item2,
                        null, null, out storageNode1, out storageNode2);

                    // Any differences in options?
                    if (string.IsNullOrEmpty(item1))
                    {
                        // An option present on only one side is flagged without comparing text and
                        // styled with false.
                        SetupNodesAppearance(storageNode1, storageNode2, false);
                        storageDiffer = true;
                    }
                    else if (string.IsNullOrEmpty(item2))
                    {
                        SetupNodesAppearance(storageNode1, storageNode2, false);
                        storageDiffer = true;
                    }
                    else
                    {
                        bool diff = false;
                        // Items are compared ignoring case, so "k: V" and "K: v" count as equal.
                        diff = string.Compare(item1, item2, true) != 0;
                        storageDiffer = storageDiffer || diff;
                        if (diff)
                            SetupNodesAppearance(storageNode1, storageNode2, true);
                    }
                }

                // Any differences in options?
                if (storageDiffer)
                    SetupNodesAppearance(storageFrame1, storageFrame2, true);
            }
        }
        #endregion FillStorageParams

        #region FillTableSpace
        /// <summary>
        /// Fills subtree of TableSpace setting
        /// </summary>
        /// <param name="parent1">Parent row of first object to fill</param>
        /// <param name="parent2">Parent row of second object to fill</param>
        /// <param name="node1">Parent node of nodes to fill with first object's data</param>
        /// <param name="node2">Parent node of nodes to fill with second object's data</param>
        /// <param name="tsDiffer">Indicates if TableSpace subnodes differ</param>
        private void FillTableSpace(
            DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2,
            TreeNode node1, TreeNode node2,
            out bool tsDiffer)
        {
            // Set first as the out rule requires; the inner overload assigns the real result.
            tsDiffer = false;

            // A missing parent reads as an empty tablespace, the same as a table with no
            // tablespace set.
            string ts1 = parent1 == null ? string.Empty : parent1.TableSpace;
            string ts2 = parent2 == null ? string.Empty : parent2.TableSpace;
            FillTableSpace(node1, node2, ts1, ts2, out tsDiffer);
        }

        /// <summary>
        /// Shows a Tablespace frame with a single paired child, comparing ignoring case; nothing is
        /// added when both sides are empty.
        /// </summary>
        private void FillTableSpace(
            TreeNode node1, TreeNode node2,
            string ts1, string ts2,
            out bool tsDiffer)
        {
            tsDiffer = false;

            // With both names empty there is nothing to show, so no frame is added and the flag
            // stays false.
            if (!string.IsNullOrEmpty(ts1) || !string.IsNullOrEmpty(ts2))
            {
                TreeNode tablespaceFrame1 = null;
                TreeNode tablespaceFrame2 = null;
                AddTreeNodes(node1, node2, "Tablespace", "Tablespace", null, null, out tablespaceFrame1, out tablespaceFrame2);
                TreeNode tablespaceNode1 = null;
                TreeNode tablespaceNode2 = null;

                AddTreeNodes(tablespaceFrame1, tablespaceFrame2,
                    string.IsNullOrEmpty(ts1) ? None : ts1,
                    string.IsNullOrEmpty(ts2) ? None : ts2,
                    null, null, out tablespaceNode1, out tablespaceNode2);

                // A tablespace set on only one side is flagged without comparing and styled with
                // false.
                if (string.IsNullOrEmpty(ts1))
                {
                    SetupNodesAppearance(tablespaceNode1, tablespaceNode2, false);
                    tsDiffer = true;
                }
                else if (string.IsNullOrEmpty(ts2))
                {
                    SetupNodesAppearance(tablespaceNode1, tablespaceNode2, false);
                    tsDiffer = true;
                }
                else
                {
                    bool diff = false;
                    // Names are compared ignoring case, so "Users" and "USERS" count as equal.
                    diff = string.Compare(ts1, ts2, true) != 0;
                    tsDiffer = tsDiffer || diff;
                    if (diff)
                        SetupNodesAppearance(tablespaceNode1, tablespaceNode2, true);
                }

                if (tsDiffer)
                    SetupNodesAppearance(tablespaceFrame1, tablespaceFrame2, true);
            }
        }
        #endregion FillTableSpace

        #region FillTablePartitions
        /// <summary>
        /// Fills subtree of table partitions
        /// </summary>
        /// <param name="parent1">Parent row of first object to fill</param>
        /// <param name="parent2">Parent row of second object to fill</param>
        /// <param name="node1">Parent node of nodes to fill with first object's data</param>
        /// <param name="node2">Parent node of nodes to fill with second object's data</param>
        /// <param name="partitionsDiffer">Indicates if fields subnodes differ</param>
        private void FillTablePartitions(
            DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2,
            TreeNode node1, TreeNode node2,
            out bool partitionsDiffer)
        {
            // This flag is passed by ref into the recursive detail fill, so differences at any
            // subpartition level end up here.
            partitionsDiffer = false;
            DataRow[] partitions1 = new DataRow[0];
            DataRow[] partitions2 = new DataRow[0];
            // Only top-level partitions, those with no ParentPartitionID, are selected, sorted by
            // Level; subpartitions are fetched later level by level.
            if (parent1 != null)
                partitions1 = ((DBSchemaDataSet)parent1.Table.DataSet).TablePartitions.Select("ParentID=" + parent1.ID + " and ParentPartitionID is null", "Level");
            if (parent2 != null)
                partitions2 = ((DBSchemaDataSet)parent2.Table.DataSet).TablePartitions.Select("ParentID=" + parent2.ID + " and ParentPartitionID is null", "Level");

            // No Partitions frame is added when neither table has a top-level partition.
            if (partitions1.Length > 0 || partitions2.Length > 0)
            {
                TreeNode partitionFrame1 = null;
                TreeNode partitionFrame2 = null;
                AddTreeNodes(node1, node2, "Partitions", "Partitions", null, null, out partitionFrame1, out partitionFrame2);

                // Recursion starts here with the frame nodes as parents for the first partition
                // level.
                FillPartitionDetails(parent1, parent2, partitions1, partitions2, partitionFrame1, partitionFrame2, ref partitionsDiffer);

                if (partitionsDiffer)
                    SetupNodesAppearance(partitionFrame1, partitionFrame2, true);
            }
        }

        /// <summary>
        /// Fills one partition level: uses the first row of each side's list, shows its type and
        /// columns, lists its rules, then selects rows whose ParentPartitionID is that partition's
        /// ID and recurses with this level's nodes as parents. ptNodesDiffer is local to the level,
        /// while partitionsDiffer collects differences across all levels.
        /// </summary>
        private void FillPartitionDetails(
            DBSchemaDataSet.TablesRow parent1, DBSchemaDataSet.TablesRow parent2,
            DataRow[] partitions1, DataRow[] partitions2,
            TreeNode parentNode1, TreeNode parentNode2,
            ref bool partitionsDiffer)
        {
            if (partitions1.Length > 0 || partitions2.Length > 0)
            {
                // Only the first row of each list is used at each level; a side with an empty list
                // gets null and is shown as missing.
                DBSchemaDataSet.TablePartitionsRow partition1 = partitions1.Length > 0 ? partitions1[0] as DBSchemaDataSet.TablePartitionsRow : null;
                DBSchemaDataSet.TablePartitionsRow partition2 = partitions2.Length > 0 ? partitions2[0] as DBSchemaDataSet.TablePartitionsRow : null;

                // The stored column list is parsed into a list and joined back with commas for the
                // label.
                List<string> columns1 = partition1 == null ? new List<string>() : ((string)partition1.Columns).StringToList();
                List<string> columns2 = partition2 == null ? new List<string>() : ((string)partition2.Columns).StringToList();

                // For a Range partition over columns a and b the label is "Range partition by
                // (a,b)"; at a subpartition level, where ParentPartitionID is set, it becomes
                // "Range subpartition by (a,b)".
                string pType1 = partition1 == null ? string.Empty : string.Format("{0} {2}partition by ({1})",
                    (SchemaEntities.PartitionType)partition1.PartitionType,
                    string.Join(",", columns1.ToArray()),
                    partition1.IsParentPartitionIDNull() ? string.Empty : "sub");

                string pType2 = partition2 == null ? string.Empty : string.Format("{0} {2}partition by ({1})",
                    (SchemaEntities.PartitionType)partition2.PartitionType,
                    string.Join(",", columns2.ToArray()),
                    partition2.IsParentPartitionIDNull() ? string.Empty : "sub");

                TreeNode left = null;
                TreeNode right = null;
                // A side with no partition at this level gets an empty label, shown as None.
                AddTreeNodes(parentNode1, parentNode2,
                    string.IsNullOrEmpty(pType1) ? None : pType1,
                    string.IsNullOrEmpty(pType2) ? None : pType2,
                    null, null, out left, out right);

                bool ptNodesDiffer = false;
                DBSchemaDataSet.PartitionRulesRow[] rules1 = new DBSchemaDataSet.PartitionRulesRow[0];
                DBSchemaDataSet.PartitionRulesRow[] rules2 = new DBSchemaDataSet.PartitionRulesRow[0];
                // Each side's rules are selected by the partition's ID and sorted, then paired by
                // index in the loop below.
                if (partition1 != null) rules1 = (DBSchemaDataSet.PartitionRulesRow[])((DBSchemaDataSet)parent1.Table.DataSet).PartitionRules.Select("ParentID=" + partition1.ID, "RangeStart, Values, IsDefault");
                if (partition2 != null) rules2 = (DBSchemaDataSet.PartitionRulesRow[])((DBSchemaDataSet)parent2.Table.DataSet).PartitionRules.Select("ParentID=" + partition2.ID, "RangeStart, Values");

                // Rules are paired by position; past the end of the shorter list that side's rule
                // is null.
                for (int i = 0; i < Math.Max(rules1.Length, rules2.Length); i++)
                {
                    DBSchemaDataSet.PartitionRulesRow rule1 = i < rules1.Length ? rules1[i] : null;
                    DBSchemaDataSet.PartitionRulesRow rule2 = i < rules2.Length ? rules2[i] : null;

                    // Starts true only when exactly one side has a rule at this index.
                    bool rulesDiffer = !((rule1 == null) == (rule2 == null));
                    // A null IsDefault column is read as not default.
                    bool def1 = rule1 != null && !rule1.IsIsDefaultNull() && rule1.IsDefault;
                    bool def2 = rule2 != null && !rule2.IsIsDefaultNull() && rule2.IsDefault;

                    TreeNode ruleNode1 = null;
                    TreeNode ruleNode2 = null;
                    // Each rule is labelled with its name, or "<unnamed>" when the name is empty,
                    // plus " (default)" for default rules; a default rule named p1 shows as "p1
                    // (default)".
                    AddTreeNodes(left, right,
                        rule1 == null ? None : string.Format("{0}{1}", rule1.PartitionName.Length == 0 ? "<unnamed>" : rule1.PartitionName, def1 ? " (default)" : string.Empty),
                        rule2 == null ? None : string.Format("{0}{1}", rule2.PartitionName.Length == 0 ? "<unnamed>" : rule2.PartitionName, def2 ? " (default)" : string.Empty),
                        null, null, out ruleNode1, out ruleNode2
                    );

                    // Values
                    string vals1 = string.Empty;
                    string vals2 = string.Empty;
                    if (rule1 != null)
                    {
                        // Default rules show "DEFAULT", range partitions show bounds, and any
                        // other type shows its values. With RangeStart 1, start inclusion null,
                        // RangeEnd 100, end inclusion false and Interval 10 the text is "FROM
                        // 1(in.) TO 100(ex. INTERVAL 10)"; a null inclusion flag reads as
                        // included.
                        if (def1)
                            vals1 = "DEFAULT";
                        else if (partition1.PartitionType == (int)SchemaEntities.PartitionType.Range)
                            vals1 = string.Format("FROM {0}({1}) TO {2}({3} INTERVAL {4})",
                                rule1.RangeStart,
                                rule1.IsRangeStartIncludedNull() || rule1.RangeStartIncluded ? "in." : "ex.",
                                rule1.RangeEnd,
                                rule1.IsRangeEndIncludedNull() || rule1.RangeEndIncluded ? "in." : "ex.",
                                rule1.Interval);
                        else
                            vals1 = string.Format("VALUES {0}", rule1.Values);
                    }
                    // The same formatting is applied to the right-hand rule, using the right-hand
                    // partition's type.
                    if (rule2 != null)
                    {
                        if (def2)
                            vals2 = "DEFAULT";
                        else if (partition2.PartitionType == (int)SchemaEntities.PartitionType.Range)
                            vals2 = string.Format("FROM {0}({1}) TO {2}({3} INTERVAL {4})",
                                rule2.RangeStart,
                                rule2.IsRangeStartIncludedNull() || rule2.RangeStartIncluded ? "in." : "ex.",
                                rule2.RangeEnd,
                                rule2.IsRangeEndIncludedNull() || rule2.RangeEndIncluded ? "in." : "ex.",
                                rule2.Interval);
                        else
                            vals2 = string.Format("VALUES {0}", rule2.Values);
                    }

                    // If both partitions are default, or one is default and the other is missing,
                    // avoid comparing values as the difference is already counted as missing
                    if ((def1 && def2) || (def1 && rule2 == null) || (def2 && rule1 == null))
                    {
                        // Values are not compared for default rules: two default rules give false,
                        // while a default rule facing a missing one gives true, the one-sided
                        // case.
                        rulesDiffer = rule1 == null || rule2 == null;
                    }
                    else
                    {
                        // AddAttributeNodes receives rulesDiffer by ref and may set it when the
                        // rule values differ.
                        AddAttributeNodes(
                            rule1 == null ? None : vals1,
                            rule2 == null ? None : vals2,
                            rule1, rule2, ruleNode1, ruleNode2, "Rule", true, ref rulesDiffer);
                    }

                    // Compare tablespaces
                    string ts1 = rule1 == null ? string.Empty : rule1.TableSpace;
                    string ts2 = rule2 == null ? string.Empty : rule2.TableSpace;

                    // Partition tablespaces are compared ignoring case and shown only when they
                    // differ; a missing rule reads as an empty tablespace.
                    if (string.Compare(ts1, ts2, true) != 0)
                    {
                        AddAttributeNodes(
                            rule1 == null ? None : ts1,
                            rule2 == null ? None : ts2,
                            rule1, rule2, ruleNode1, ruleNode2, "Tablespace", true, ref rulesDiffer);
                    }

                    string params1 = rule1 == null ? string.Empty : rule1.StorageOptions;
                    string params2 = rule2 == null ? string.Empty : rule2.StorageOptions;
                    // Storage options are first compared as raw text ignoring case; only when they
                    // differ are they parsed and expanded under the rule nodes through the shared
                    // storage overload.
                    if (string.Compare(params1, params2, true) != 0)
                    {
                        bool diff = false;
                        FillStorageParams(ruleNode1, ruleNode2,
                            ((string)params1).StringToDictionary(),
                            ((string)params2).StringToDictionary(),
                            out diff);
                        // A difference among the rule's storage options marks the rule as
                        // different.
                        rulesDiffer |= diff;
                    }

                    // The rule node pair is styled once after values, tablespace and storage
                    // options are all checked.
                    if (rulesDiffer)
                        SetupNodesAppearance(ruleNode1, ruleNode2, true);

                    // Any differences in partition rules?
                    ptNodesDiffer |= rulesDiffer;
                }

                // Any differences in partition params?
                if (string.IsNullOrEmpty(pType1))
                {
                    // Partition is missing on the left side
                    SetupNodesAppearance(left, right, false);
                    ptNodesDiffer = true;
                }
                else if (string.IsNullOrEmpty(pType2))
                {
                    // Partition is missing on the right side
                    SetupNodesAppearance(left, right, false);
                    ptNodesDiffer = true;
                }
                else
                {
                    // Partition is found on both sides. Check if there are any differences in params
                    var paramsDiffer = false;
                    // Both partitions exist, so EntitiesDiffer's verdict on the two rows decides
                    // whether the partition nodes are styled.
                    paramsDiffer = EntitiesDiffer(partition1, partition2);
                    ptNodesDiffer |= paramsDiffer;
                    if (paramsDiffer)
                        SetupNodesAppearance(left, right, true);
                }

                // Any subpartitions?
                partitionsDiffer = partitionsDiffer || ptNodesDiffer;

                // The arrays are reused for the next level: rows whose ParentPartitionID is this
                // level's partition ID, sorted by Level; a side with no partition at this level
                // keeps an empty array.
                partitions1 = new DataRow[0];
                partitions2 = new DataRow[0];
                if (parent1 != null && partition1 != null) partitions1 = ((DBSchemaDataSet)parent1.Table.DataSet).TablePartitions.Select("ParentID=" + parent1.ID + " and ParentPartitionID=" + partition1.ID, "Level");
                if (parent2 != null && partition2 != null) partitions2 = ((DBSchemaDataSet)parent2.Table.DataSet).TablePartitions.Select("ParentID=" + parent2.ID + " and ParentPartitionID=" + partition2.ID, "Level");
                if (partitions1.Length > 0 || partitions2.Length > 0)
                {
                    // The next level nests under this level's partition nodes; recursion stops
                    // once neither side has a subpartition.
                    FillPartitionDetails(parent1, parent2, partitions1, partitions2, left, right, ref partitionsDiffer);
                }

                // The parent nodes are styled from this level's own differences only; deeper
                // differences reach the caller through partitionsDiffer.
                if (ptNodesDiffer)
                    SetupNodesAppearance(parentNode1, parentNode2, true);
            }
        }
        #endregion FillTablePartitions
        #endregion Methods

        /// <summary>
        /// Gets string of field list for constraint
        /// </summary>
        /// <param name="row">Parent row</param>
        /// <returns>String of fields in constraint</returns>
        private static string GetUniqueConstraintFieldsString(DataRow row)
        {
            // The constraint's columns are selected by its ID and sorted by Sequence, so the list
            // follows the declared column order.
            DataRow[] fields1 = ((DBSchemaDataSet)row.Table.DataSet).UniqueConstraintColumns.Select("ParentID=" + row["ID"], "Sequence");
            StringBuilder str = new StringBuilder();

            // Each column name is followed by ", " except the last, which is followed by the
            // closing parenthesis; columns a and b give "(a, b)".
            str.AppendFormat("(");
            for (int i = 0; i < fields1.Length; i++)
            {
                // The cast to the typed row gives access to the column's Name property.
                DBSchemaDataSet.UniqueConstraintColumnsRow fldRow = fields1[i] as DBSchemaDataSet.UniqueConstraintColumnsRow;
                str.AppendFormat("{0}{1}", fldRow.Name, i < fields1.Length - 1 ? ", " : ")");
            }

            return str.ToString();
        }
    }
}
