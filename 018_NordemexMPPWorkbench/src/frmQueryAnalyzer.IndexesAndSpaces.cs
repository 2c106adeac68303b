/*
 * Fills the child nodes of a schema-browser tree with database objects: indexes, check
 * constraints, triggers, file spaces, table spaces, resource queues, table partitions and zone
 * maps. Each Populate method guards against null nodes and shows the wait cursor. Most then open a
 * short-lived schema helper on a connection string, fetch a list, clear the target node and add
 * one child per item with a label, tag, image and optional tooltip. Errors are logged and shown in
 * a message box, and the cursor is restored in a finally block. File-space nodes get a placeholder
 * "Table Spaces" child that PopulateTableSpaces later fills, and partitions are built recursively
 * through AddPartitionsToTree and FormatPartition, which share one StringBuilder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Infragistics.Win.UltraWinTree;

using Nordemex.MPP.Composite;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ICSharpCode.SharpZipLib.Zip;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Primary interface window that allows users to query and examine the contents of their datawarehouse system
    /// </summary>
    public partial class frmQueryAnalyzer : System.Windows.Forms.Form
    {
        #region Internal Methods

        /// <summary>
        /// Populates table indexes
        /// </summary>
        private bool PopulateIndexes(TreeNode indexesNode, TreeNode tableNode)
        {
            // Stays false when either node is null or the fetch throws; it is set to true right
            // after the list is read, so an exception while building nodes is reported but still
            // returns true.
            bool res = false;
            if (indexesNode != null && tableNode != null)
            {
                // The outer finally restores the default cursor on every path, including when an
                // exception escapes the inner catch.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    // The database node supplies both the database name for the connection string
                    // and the database id for the query.
                    TreeNode dbNode = GetDbNode(tableNode);
                    // The name is resolved with quoting off and with the server's lower-case and
                    // case-sensitivity flags, so it matches what GetConnectionString expects for
                    // that database.
                    string dbName = (dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try
                    {
                        List<IndexInfo> list = null;
                        // A new schema helper is created for this one call and disposed as soon as
                        // the list is read, so no connection is held while the tree nodes are
                        // built.
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbName)))
                        {
                            // The table id and database id come from the tags of the table node
                            // and the database node; Version is passed through unchanged.
                            list = sh.GetIndexesSingleTable((tableNode.Tag as TableNodeTag).id, (dbNode.Tag as DBNodeTag).id, Version);
                        }
                        res = true;
                        // Children are cleared only after a successful fetch, so a failed read
                        // leaves whatever the node already showed, such as a placeholder.
                        indexesNode.Nodes.Clear();
                        // A null list leaves the node with no children but still counts as
                        // success.
                        if (list != null)
                            foreach (IndexInfo ii in list)
                            {
                                // The label is built as prefixes, name, column list, optional
                                // ORDER BY, flags, then optional BY list; for example, a hash,
                                // unique index ix on a and b descending, ordered by c, gives
                                // "(HASH) ix (a, b DESC) ORDER BY (c) UNIQUE".
                                StringBuilder sb = new StringBuilder();
                                if (ii.IsHash)
                                {
                                    sb.Append("(HASH) ");
                                }
                                if (ii.IsJoin)
                                {
                                    sb.Append("(JOIN) ");
                                }
                                sb.AppendFormat("{0} (", ii.Name);
                                // Each column is followed by ", " except the last, which closes
                                // the parenthesis; with an empty column list the loop does not run
                                // and the label keeps only the opening parenthesis.
                                for (int i = 0; i < ii.Columns.Count; i++)
                                {
                                    PKColumnInfo pkci = ii.Columns[i];
                                    sb.AppendFormat("{0}{1}{2}", pkci.ColumnName, pkci.IsDescending ? " DESC" : String.Empty, i < ii.Columns.Count - 1 ? ", " : ")");
                                }
                                if (ii.OrderByColumns != null && ii.OrderByColumns.Count > 0)
                                {
                                    // The placeholders are used out of order: {1} puts the
                                    // optional " HASH" marker right after ORDER BY, and {0} places
                                    // the joined column list in the parentheses.
                                    sb.AppendFormat(" ORDER BY{1} ({0})", String.Join(", ", ii.OrderByColumns.ToArray()), ii.IsHashOrdered ? " HASH" : String.Empty);
                                }
                                if (ii.IsUnique) { sb.Append(" UNIQUE"); }
                                if (ii.IsClustered) { sb.Append(" CLUSTERED"); }
                                if (ii.HasALL) { sb.Append(" ALL"); }
                                if (ii.HashBy != null && ii.HashBy.Count > 0)
                                {
                                    sb.AppendFormat(" BY ({0})", String.Join(", ", ii.HashBy.ToArray()));
                                }
                                TreeNode tn = new TreeNode(sb.ToString());
                                // The tag keeps the index name, columns and description so later
                                // handlers can work with the selected index.
                                tn.Tag = new IndexNodeTag(ii.Name, ii.Columns, ii.Description);
                                // Image 11 is shared by index, check constraint, trigger and zone
                                // map nodes.
                                tn.ImageIndex = 11;
                                tn.SelectedImageIndex = tn.ImageIndex;
                                indexesNode.Nodes.Add(tn);
                                if (!string.IsNullOrEmpty(ii.Description))
                                {
                                    tn.ToolTipText = ii.Description;
                                }

                                // Any table node whose kind is not Table is treated as a view when
                                // choosing which comment permission to check.
                                CommentableObjects kind = (tableNode.Tag as TableNodeTag).kind == NodeKind.Table ? CommentableObjects.TableKeysIndexes : CommentableObjects.ViewKeysIndexes;
                                // The comment menu is attached only when the server allows
                                // comments on this object kind; the check uses the form-level
                                // internalSchemaHelper, not the disposed per-call helper, and runs
                                // once per item.
                                if (ServerFeatureEvaluator.CanCommentOn(internalSchemaHelper, kind))
                                {
                                    tn.ContextMenu = pmnuComment;
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        // The error is logged and shown with the MDI parent as owner; res keeps
                        // whatever value it had when the exception occurred.
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading index list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Populates table check constraints
        /// </summary>
        private bool PopulateCheckConstraints(TreeNode checksNode, TreeNode tableNode)
        {
            // Follows the same guard, cursor, fetch and rebuild pattern as PopulateIndexes.
            bool res = false;
            if (checksNode != null && tableNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    TreeNode dbNode = GetDbNode(tableNode);
                    string dbName = (dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try
                    {
                        List<CheckConstraintInfo> list = null;
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbName)))
                        {
                            // Same table id, database id and Version inputs as the index query.
                            list = sh.GetCheckConstraintsSingleTable((tableNode.Tag as TableNodeTag).id, (dbNode.Tag as DBNodeTag).id, Version);
                        }
                        res = true;
                        checksNode.Nodes.Clear();
                        if (list != null)
                            foreach (CheckConstraintInfo cci in list)
                            {
                                // A constraint without a column name is labelled "multi-column";
                                // otherwise the label reads, for example, "chk_qty (Column: qty)".
                                string label = string.Format("{0} ({1})", cci.Name,
                                    string.IsNullOrEmpty(cci.ColumnName) ? "multi-column" : "Column: " + cci.ColumnName);
                                TreeNode tn = new TreeNode(label);
                                // A tooltip is always set: the description, a CRLF and
                                // "Definition: " plus the definition when a description exists, or
                                // just the definition otherwise.
                                if (!string.IsNullOrEmpty(cci.Description))
                                {
                                    tn.ToolTipText = string.Format("{0}\r\nDefinition: {1}", cci.Description, cci.Definition);
                                }
                                else
                                    tn.ToolTipText = cci.Definition;
                                // The owner and schema come from the parent table's tag, not from
                                // the constraint record.
                                tn.Tag = new NodeTag(NodeKind.CheckConstraint, (tableNode.Tag as TableNodeTag).Owner,
                                    (tableNode.Tag as TableNodeTag).Schema, cci.Name, cci.Description);
                                tn.ImageIndex = 11;
                                tn.SelectedImageIndex = tn.ImageIndex;
                                checksNode.Nodes.Add(tn);

                                // Unlike indexes and triggers, the permission checked does not
                                // depend on whether the parent is a table or a view.
                                if (ServerFeatureEvaluator.CanCommentOn(internalSchemaHelper, CommentableObjects.CheckConstraint))
                                {
                                    tn.ContextMenu = pmnuComment;
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading check constraints list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Populates table triggers
        /// </summary>
        private bool PopulateTriggers(TreeNode triggersNode, TreeNode tableNode)
        {
            // Follows the same guard, cursor, fetch and rebuild pattern as PopulateIndexes.
            bool res = false;
            if (triggersNode != null && tableNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    TreeNode dbNode = GetDbNode(tableNode);
                    string dbName = (dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try
                    {
                        List<TriggerInfo> list = null;
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbName)))
                        {
                            // The false flag is passed straight to the helper along with the table
                            // id, database id and Version.
                            list = sh.GetTriggersSingleTable((tableNode.Tag as TableNodeTag).id, (dbNode.Tag as DBNodeTag).id, false, Version);
                        }
                        res = true;
                        triggersNode.Nodes.Clear();
                        if (list != null)
                            foreach (TriggerInfo cci in list)
                            {
                                // For When "W", actions A and B, row-level and disabled, the label
                                // is "name (W A, B FOR EACH ROW) - disabled"; an enabled
                                // statement-level trigger drops both suffixes.
                                string label = string.Format("{0} ({1} {2}{3}){4}", GetDisplayLabel(cci),
                                    cci.When, String.Join(", ", cci.Actions.ToArray()), cci.ForEachRow ? " FOR EACH ROW" : String.Empty, cci.IsEnabled ? String.Empty : " - disabled");
                                TreeNode tn = new TreeNode(label);
                                // Unlike check constraints, the tag uses the trigger's own id,
                                // owner and schema.
                                tn.Tag = new TriggerNodeTag(cci.ID, cci.Owner, cci.Schema, cci.Name, cci.Description);
                                tn.ImageIndex = 11;
                                tn.SelectedImageIndex = tn.ImageIndex;
                                triggersNode.Nodes.Add(tn);
                                if (!string.IsNullOrEmpty(cci.Description))
                                {
                                    tn.ToolTipText = cci.Description;
                                }

                                // Table versus view picks which trigger comment permission is
                                // checked, as for indexes.
                                CommentableObjects kind = (tableNode.Tag as TableNodeTag).kind == NodeKind.Table ? CommentableObjects.TableTrigger : CommentableObjects.ViewTrigger;
                                if (ServerFeatureEvaluator.CanCommentOn(internalSchemaHelper, kind))
                                {
                                    tn.ContextMenu = pmnuComment;
                                }
                            }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading trigger list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Populates the file spaces
        /// </summary>
        private bool PopulateFileSpaces(TreeNode fileSpacesNode)
        {
            // Works on the whole server rather than one database, so it needs no database node.
            bool res = false;
            if (fileSpacesNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        List<FileSpaceInfo> list = null;
                        bool supportsTableSpaces = false;
                        // Uses the form's ConnectionString rather than a per-database one.
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(ConnectionString))
                        {
                            list = sh.GetFileSpaces();
                            // The whole build runs inside the using block, because the helper is
                            // still needed for the feature check and for the case flags used in
                            // each name.
                            supportsTableSpaces = ServerFeatureEvaluator.Supports(sh, ServerFeatures.TableSpaces);
                            res = true;
                            fileSpacesNode.Nodes.Clear();
                            if (list != null)
                                foreach (FileSpaceInfo fsi in list)
                                {
                                    // The display name honours UseQuotedIdentifiers and the server
                                    // case flags, which are queried from the helper once per item.
                                    string name = fsi.GetName(UseQuotedIdentifiers, sh.IsLowerCaseServer(), sh.IsCaseSensitiveServer());
                                    TreeNode tn = new TreeNode(name);
                                    tn.Tag = new FileSpaceNodeTag(fsi.ID, fsi.Owner, fsi.Schema, fsi.Name, fsi.Description);
                                    tn.ImageIndex = 2;
                                    tn.SelectedImageIndex = tn.ImageIndex;
                                    fileSpacesNode.Nodes.Add(tn);
                                    if (!string.IsNullOrEmpty(fsi.Description))
                                    {
                                        tn.ToolTipText = fsi.Description;
                                    }

                                    // When table spaces are supported, each file space gets a
                                    // "Table Spaces" child, so the node can be expanded and filled
                                    // later by PopulateTableSpaces.
                                    if (supportsTableSpaces)
                                    {
                                        string info = "Table Spaces";
                                        TreeNode tn2 = tn.Nodes.Add(info);
                                        tn2.Tag = new NodeTag(NodeKind.TableSpaces, String.Empty);
                                        // A single placeholder child captioned
                                        // ObtainingInfoCaption makes the node expandable before
                                        // its real contents are read.
                                        tn2.Nodes.Add(ObtainingInfoCaption);
                                    }
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading filespace list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Populates the table spaces
        /// </summary>
        private bool PopulateTableSpaces(TreeNode tableSpacesNode)
        {
            bool res = false;
            if (tableSpacesNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        // The file-space id is read from the parent node's tag, so this node must
                        // sit directly under a file-space node; otherwise the null reference lands
                        // in the catch below and is reported.
                        FileSpaceNodeTag fsTag = tableSpacesNode.Parent.Tag as FileSpaceNodeTag;
                        List<TableSpaceInfo> list = null;
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(ConnectionString))
                        {
                            // Only the table spaces of that one file space are requested.
                            list = sh.GetTableSpaces(fsTag.id);
                            res = true;
                            tableSpacesNode.Nodes.Clear();
                            if (list != null)
                                foreach (TableSpaceInfo fsi in list)
                                {
                                    string name = fsi.GetName(UseQuotedIdentifiers, sh.IsLowerCaseServer(), sh.IsCaseSensitiveServer());
                                    TreeNode tn = new TreeNode(name);
                                    tn.Tag = new NodeTag(NodeKind.TableSpace, fsi.Owner, fsi.Schema, fsi.Name, fsi.Description);
                                    // Table spaces that report locations get image 0 and all
                                    // others get image 2.
                                    tn.ImageIndex = fsi.Locations != null ? 0 : 2;
                                    tn.SelectedImageIndex = tn.ImageIndex;
                                    tableSpacesNode.Nodes.Add(tn);
                                    if (!string.IsNullOrEmpty(fsi.Description))
                                    {
                                        tn.ToolTipText = fsi.Description;
                                    }
                                    // Each location becomes a child labelled "segment - directory
                                    // @ host (role)", built from the four location fields.
                                    if (fsi.Locations != null)
                                    {
                                        foreach (TableSpaceLocation location in fsi.Locations)
                                        {
                                            string info = string.Format("{0} - {1} @ {2} ({3})",
                                                location.SegmentID, location.Directory, location.Host, location.Role);
                                            TreeNode tn2 = tn.Nodes.Add(info);
                                            tn2.Tag = new NodeTag(NodeKind.TableSpaceLocation, string.Empty);
                                            tn2.ImageIndex = tn2.SelectedImageIndex = 2;
                                        }
                                    }
                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading tablespace list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Populates the resource queues
        /// </summary>
        private bool PopulateResourceQueues(TreeNode queuesNode)
        {
            // Server-wide like file spaces: it uses the form's connection string and keeps the
            // helper open while building.
            bool res = false;
            if (queuesNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        List<ResourceQueueInfo> list = null;
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(ConnectionString))
                        {
                            list = sh.GetResourceQueues();
                            res = true;
                            queuesNode.Nodes.Clear();
                            if (list != null)
                                foreach (ResourceQueueInfo fsi in list)
                                {
                                    // The label is the raw queue name, with no quoting or case
                                    // handling.
                                    TreeNode tn = new TreeNode(fsi.Name);
                                    tn.Tag = new ResourceQueueNodeTag(fsi.ID, fsi.Owner, fsi.Schema, fsi.Name, fsi.Description);
                                    tn.ImageIndex = 0;
                                    tn.SelectedImageIndex = tn.ImageIndex;
                                    queuesNode.Nodes.Add(tn);
                                    if (!string.IsNullOrEmpty(fsi.Description))
                                    {
                                        tn.ToolTipText = fsi.Description;
                                    }
                                    // The active statements, max cost and min cost children are
                                    // each added only when the value is greater than zero, so zero
                                    // or negative limits show nothing.
                                    if (fsi.ActiveStatements > 0)
                                    {
                                        TreeNode tn2 = new TreeNode(string.Format("Active Statements: {0}", fsi.ActiveStatements));
                                        tn2.Tag = new NodeTag(NodeKind.ResourceQueueInfo, string.Empty);
                                        tn2.ImageIndex = 2;
                                        tn2.SelectedImageIndex = tn2.ImageIndex;
                                        tn.Nodes.Add(tn2);
                                    }
                                    if (fsi.MaxCost > 0)
                                    {
                                        // The "E" format gives scientific notation with six
                                        // decimals, so a max cost of 1500 without overcommit reads
                                        // "Max Cost: 1.500000E+003 (no overcommit)".
                                        TreeNode tn2 = new TreeNode(string.Format("Max Cost: {0} ({1}overcommit)", fsi.MaxCost.ToString("E"), fsi.CostOvercommit ? String.Empty : "no "));
                                        tn2.Tag = new NodeTag(NodeKind.ResourceQueueInfo, string.Empty);
                                        tn2.ImageIndex = 2;
                                        tn2.SelectedImageIndex = tn2.ImageIndex;
                                        tn.Nodes.Add(tn2);
                                    }
                                    if (fsi.MinCost > 0)
                                    {
                                        TreeNode tn2 = new TreeNode(string.Format("Min Cost: {0}", fsi.MinCost.ToString("E")));
                                        tn2.Tag = new NodeTag(NodeKind.ResourceQueueInfo, string.Empty);
                                        tn2.ImageIndex = 2;
                                        tn2.SelectedImageIndex = tn2.ImageIndex;
                                        tn.Nodes.Add(tn2);
                                    }

                                    // The priority child is always added, whatever its value.
                                    TreeNode tn3 = new TreeNode(string.Format("Priority: {0}", fsi.Priority));
                                    tn3.Tag = new NodeTag(NodeKind.ResourceQueueInfo, string.Empty);
                                    tn3.ImageIndex = 2;
                                    tn3.SelectedImageIndex = tn3.ImageIndex;
                                    tn.Nodes.Add(tn3);

                                }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading resource queues list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }

        /// <summary>
        /// Formats a partition display string
        /// </summary>
        private void FormatPartition(TablePartition partition, StringBuilder sb, PartitionRule rule)
        {
            // The builder is shared across a whole partition walk, including recursion, so it is
            // emptied first to stop labels from accumulating.
            sb.Remove(0, sb.Length);
            // Opens the label as "<type> partition <name>(".
            sb.AppendFormat("{0} partition {1}(", rule.Type, rule.PartitionName);
            // Default and template rules show those words instead of bounds: "default",
            // "template", or "default, template" when both flags are set.
            if (rule.IsTemplate || rule.IsDefault)
            {
                if (rule.IsDefault)
                {
                    sb.Append("default");
                }
                if (rule.IsTemplate)
                {
                    sb.AppendFormat("{0}template", rule.IsDefault ? ", " : string.Empty);
                }
            }
            else
            {
                // Only Range and List rules add bounds; any other type leaves the parentheses
                // empty apart from the suffix.
                switch (rule.Type)
                {
                    case PartitionType.Range:
                        {
                            // The rule is cast to its subtype based on Type; "in." marks an
                            // inclusive bound and "ex." an exclusive one, so columns d, start 1
                            // included and end 10 excluded give "d from 1(in.) to 10(ex.)".
                            PartitionRange range = rule as PartitionRange;
                            sb.AppendFormat("{0} from {1}({2}) to {3}({4})",
                                String.Join(", ", partition.Columns.ToArray()), range.RangeStart, range.RangeStartIncluded ? "in." : "ex.", range.RangeEnd, range.RangeEndIncluded ? "in." : "ex.");
                            break;
                        }
                    case PartitionType.List:
                        {
                            PartitionList list = rule as PartitionList;
                            // List rules print the partition columns followed by the rule's Values
                            // as they stand.
                            sb.AppendFormat("{0} in {1}",
                                String.Join(", ", partition.Columns.ToArray()), list.Values);
                            break;
                        }
                }
            }
            // Closes with an optional " on <tablespace>" inside the parentheses, then the child
            // table name and estimated rows; the "0," custom format divides by 1000 and rounds, so
            // 1,234,567 prints as "1235".
            sb.AppendFormat("{0}) {2} - {1} rows (est.)", string.IsNullOrEmpty(rule.TableSpace) ? string.Empty : string.Format(" on {0}", rule.TableSpace), rule.EstimatedRows.ToString("0,"), rule.ChildTableName);
        }

        /// <summary>
        /// Add partitions to the tree
        /// </summary>
        private void AddPartitionsToTree(TreeNode parentNode, TablePartition partition, StringBuilder sb, PartitionRule rule)
        {
            // The label must be copied out with ToString before the recursive calls below, because
            // they clear and reuse the same builder.
            FormatPartition(partition, sb, rule);
            TreeNode tn = new TreeNode(sb.ToString());
            // The tag carries the child table name of the partition, with empty owner, schema and
            // description.
            tn.Tag = new NodeTag(NodeKind.Partition, string.Empty, string.Empty, rule.ChildTableName, string.Empty);
            // Uses the image registered for Tables when one exists, and 0 otherwise.
            tn.ImageIndex = tn.SelectedImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Tables) ? EntityImageIndexes[NodeKind.Tables] : 0;
            parentNode.Nodes.Add(tn);
            // Recursion follows the subpartition nesting: every rule of every subpartition becomes
            // a child of this node, and the subpartition is passed on so its own columns appear in
            // the labels.
            foreach (TablePartition tp in rule.SubPartitions)
            {
                foreach (PartitionRule pr in tp.Rules)
                {
                    AddPartitionsToTree(tn, tp, sb, pr);
                }
            }
        }

        /// <summary>
        /// Populates table partitions
        /// </summary>
        private bool PopulateTablePartitions(TreeNode partitionsNode, TreeNode dbNode)
        {
            // Unlike the other methods, it receives the database node directly instead of deriving
            // it from the table node.
            bool ret = false;
            if (partitionsNode != null && dbNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    string dbName = (dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    try
                    {
                        PartitionInfo partitionInfo = null;
                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbName)))
                        {
                            // The table id is read from the parent of the partitions node, so that
                            // node must sit directly under a table node; no database id is passed.
                            partitionInfo = sh.GetTablePartitionsSingleTable((partitionsNode.Parent.Tag as TableNodeTag).id, Version);
                        }
                        ret = true;
                        partitionsNode.Nodes.Clear();
                        if (partitionInfo != null)
                        {
                            // A non-empty PartitionString from the server is shown as a single
                            // node; otherwise the structured rule tree is walked.
                            if (!string.IsNullOrEmpty(partitionInfo.PartitionString))
                            {
                                TreeNode tn = new TreeNode(partitionInfo.PartitionString);
                                tn.Tag = new NodeTag(NodeKind.Partition, string.Empty, string.Empty, string.Empty, string.Empty);
                                tn.ImageIndex = tn.SelectedImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Tables) ? EntityImageIndexes[NodeKind.Tables] : 0;
                                partitionsNode.Nodes.Add(tn);
                            }
                            else
                            {
                                // One builder is shared by the whole walk; FormatPartition clears
                                // it before each label.
                                StringBuilder sb = new StringBuilder();
                                foreach (PartitionRule pr in partitionInfo.Partition.Rules)
                                {
                                    // Each top-level rule starts its own branch directly under the
                                    // partitions node.
                                    AddPartitionsToTree(partitionsNode, partitionInfo.Partition, sb, pr);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading table partitions", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return ret;
        }

        /// <summary>
        /// Populates zone maps
        /// </summary>
        private bool PopulateZoneMaps(TreeNode zoneMapsNode, TreeNode tableNode)
        {
            // Follows the same guard, cursor and rebuild pattern, but here the database-node
            // lookup sits inside the inner try, so errors from it are also logged and shown.
            bool res = false;
            if (zoneMapsNode != null && tableNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    try
                    {
                        TreeNode dbNode = GetDbNode(tableNode);
                        string dbName = (dbNode.Tag as DBNodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                        // Calls a static helper with a connection string instead of going through
                        // a disposable ISchemaHelper; it returns column names mapped to
                        // selectivity percentages.
                        Dictionary<string, decimal> list = Nordemex.MPP.Netezza.NetezzaSchemaHelper.GetZoneMaps(GetConnectionString(dbName), (tableNode.Tag as TableNodeTag).id, Version);
                        res = true;
                        zoneMapsNode.Nodes.Clear();
                        if (list != null)
                            foreach (string col in list.Keys)
                            {
                                // A column x with selectivity 12.5 is labelled "x (selectivity:
                                // 12.5%)"; the decimal is printed with its default formatting.
                                TreeNode tn = new TreeNode(string.Format("{0} (selectivity: {1}%)", col, list[col]));
                                // Zone-map nodes get a plain NodeTag and never receive the comment
                                // menu.
                                tn.Tag = new NodeTag(NodeKind.ZoneMap, string.Empty);
                                tn.ImageIndex = 11;
                                tn.SelectedImageIndex = tn.ImageIndex;
                                zoneMapsNode.Nodes.Add(tn);
                            }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error reading zone maps information", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }
        #endregion
    }
}
