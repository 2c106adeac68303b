/*
 * Hosts a window that holds two schemas, DS1 on the left and DS2 on the right. Each one comes from
 * a file read as XML, from a database connection, or as a copy of a data set passed in. Both are
 * shown in two tree views whose nodes are paired through NodeTag.Partner. Setting either side
 * clears both trees and drops diff, so btnCompare_Click, which runs FillAllObjects, must run again
 * before the alter-script commands have anything to work from. Selection, expansion and scrolling
 * in one tree are copied to the other, with ignoreTreeEvents keeping each copied change from
 * echoing back. CheckControls works out again which commands are enabled after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// The schema compare window: two schemas (each from an .nhs file, a database or a designer) shown
    /// as two aligned trees; Compare fills them with the differences (FillAllObjects), the alter script
    /// turns one side into the other, File Diff opens the DDL of the selected object in the diff tool.
    /// </summary>
    public partial class frmCompareSchema : Form
    {
        // The texts of a side with no value, of an object missing on a side, of an option that does not apply
        private const string None = "<none>";
        private const string Missing = "<missing>";
        private const string NA = "N/A";

        #region controls
        /// <summary>
        /// Disposed together with the form in Dispose when it is set.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.StatusStrip sbrMain;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLeft;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLeftOpenFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLeftMRU;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLeftOpenDB;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLeftSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRight;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRightOpenFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRightMRU;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRightOpenDB;
        private System.Windows.Forms.ToolStripMenuItem mnuFileRightSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuFileGenerate;
        private System.Windows.Forms.ToolStripMenuItem mnuFileGenerateLtoR;
        private System.Windows.Forms.ToolStripMenuItem mnuFileGenerateRtoL;
        private System.Windows.Forms.ToolStripMenuItem mnuFileCompare;
        private System.Windows.Forms.ToolStripMenuItem mnuView;
        private System.Windows.Forms.ToolStripMenuItem mnuViewDiffOnly;
        private System.Windows.Forms.ToolStripMenuItem pmnuViewQuotedIdentifiers;
        private System.Windows.Forms.ToolStripMenuItem pmnuViewEntitySchema;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuIgnoreOwner;
        private System.Windows.Forms.ToolStripMenuItem mnuIgnoreSchema;
        private System.Windows.Forms.ToolStripMenuItem mnuIgnoreComments;
        private System.Windows.Forms.SplitContainer splitHorz;
        private System.Windows.Forms.SplitContainer splitTop;
        private System.Windows.Forms.GroupBox gbxTreeLeft;
        private Nordemex.MPP.UI.NHTreeView trv1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox edtSource1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton btnSelectSource1;
        private System.Windows.Forms.ToolStripMenuItem btnLoadFromFile1;
        private System.Windows.Forms.ToolStripMenuItem btnConnectDB1;
        private System.Windows.Forms.ToolStripMenuItem btnRecent1;
        private System.Windows.Forms.ToolStripButton btnSaveAs1;
        private System.Windows.Forms.Panel pnlMiddle;
        private System.Windows.Forms.Button btnCompareContent;
        private System.Windows.Forms.Button btnAlter2;
        private System.Windows.Forms.Button btnAlter1;
        private System.Windows.Forms.Button btnCompare;
        private System.Windows.Forms.GroupBox gbxTreeRight;
        private Nordemex.MPP.UI.NHTreeView trv2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox edtSource2;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripDropDownButton btnSelectSource2;
        private System.Windows.Forms.ToolStripMenuItem btnLoadFromFile2;
        private System.Windows.Forms.ToolStripMenuItem btnConnectDB2;
        private System.Windows.Forms.ToolStripMenuItem btnRecent2;
        private System.Windows.Forms.ToolStripButton btnSaveAs2;
        private System.Windows.Forms.SplitContainer splitBottom;
        private System.Windows.Forms.GroupBox gbxDDLLeft;
        private System.Windows.Forms.GroupBox gbxDDLRight;
        private System.Windows.Forms.OpenFileDialog dlgOpen;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.SaveFileDialog dlgSaveDiff;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripButton tbtnCompareSchemas;
        private System.Windows.Forms.ToolStripDropDownButton tbtnGenerateDelta;
        private System.Windows.Forms.ToolStripMenuItem tbtnGenerateLtoR;
        private System.Windows.Forms.ToolStripMenuItem tbtnGenerateRtoL;
        /// <summary>
        /// The two DDL panes are made in the constructor by SQLEditor, so they are typed only as
        /// Control and are read or written through SQLEditor's helpers.
        /// </summary>
        private Control edtDDL1;
        private Control edtDDL2;
        #endregion

        /// <summary>
        /// Set through DS1 and DS2 so that each change also resets the trees; only the FormClosed
        /// handler writes these fields directly.
        /// </summary>
        private DBSchemaDataSet ds1;
        private DBSchemaDataSet ds2;
        /// <summary>
        /// Null until a compare has run, and reset to null whenever a side changes; the alter
        /// commands stay disabled while it is null or empty.
        /// </summary>
        private DiffContainer diff;
        /// <summary>
        /// Where each side came from: a file load records the file name and blanks the connection
        /// string.
        /// </summary>
        private string connectionString1 = string.Empty;
        private string connectionString2 = string.Empty;
        private string fileName1 = string.Empty;
        private string fileName2 = string.Empty;
        /// <summary>
        /// Read by the resize and splitter handlers, which skip AdjustSplitters while it is set.
        /// </summary>
        private bool ignoreSplitterEvents;
        /// <summary>
        /// Set while one tree's change is copied to the other, so the event that the copy raises
        /// returns at once instead of copying back.
        /// </summary>
        private bool ignoreTreeEvents;
        private readonly MRUList ddlMRU;
        private readonly MRUList dbMRU;
        // what the window was opened with, loaded when it is first shown
        private readonly string existingDB, existingFile, newDB, newFile;
        /// <summary>
        /// Schemas handed in by the caller; the Shown handler loads copies of them into the right
        /// side.
        /// </summary>
        private readonly DBSchemaDataSet newDDLStream, newDBDataset;

        // the two trees: the database node and one node per kind of object, each paired with its twin
        private TreeNode DBNode1, DBNode2;
        private TreeNode TablesNode1, TablesNode2, ViewsNode1, ViewsNode2, MaterializedViewsNode1, MaterializedViewsNode2;
        private TreeNode ExtTablesNode1, ExtTablesNode2, SequencesNode1, SequencesNode2, SPSNode1, SPSNode2;
        private TreeNode DictionariesNode1, DictionariesNode2, SynonymsNode1, SynonymsNode2;
        private TreeNode ScalarFunctionsNode1, ScalarFunctionsNode2, TableFunctionsNode1, TableFunctionsNode2;
        private TreeNode FunctionsNode1, FunctionsNode2, AggregatesNode1, AggregatesNode2, WindowFunctionsNode1, WindowFunctionsNode2;

        /// <summary>The tag of a compare tree node: the twin node in the other tree and this side's row (null: none).</summary>
        private class NodeTag
        {
            public NodeTag(TreeNode partner, DataRow data)
            {
                Partner = partner;
                Data = data;
            }

            public TreeNode Partner { get; set; }
            public DataRow Data { get; set; }
        }

        public frmCompareSchema(string existingDB, string existingFile, MRUList existingDDLMru, MRUList existingDBMru,
            string newDB, string newFile, DBSchemaDataSet newDDLStream, DBSchemaDataSet newDBDataset)
        {
            InitializeComponent();
            this.existingDB = existingDB;
            this.existingFile = existingFile;
            this.newDB = newDB;
            this.newFile = newFile;
            this.newDDLStream = newDDLStream;
            this.newDBDataset = newDBDataset;
            // With no list given, file entries go to the configured recent list. dbMRU may stay
            // null, which leaves database entries out of the recent menus and stops new
            // connections from being recorded.
            ddlMRU = existingDDLMru ?? Config.Cfg.DDLMRUList;
            dbMRU = existingDBMru;

            // The view options start from the configuration.
            pmnuViewEntitySchema.Checked = Config.Cfg.DiffShowSchema;
            pmnuViewQuotedIdentifiers.Checked = Config.Cfg.DiffUseQuotedIDs;
            mnuViewDiffOnly.Checked = Config.Cfg.DiffDiffOnly;

            // Both panes are read-only; ShowDDL fills each one whole and ClearTreeChildren empties
            // it.
            edtDDL1 = SQLEditor.CreateSQLEditControl("edtDDL1", null, null, null, false, true, null, DatabaseUtils.DataProviderType.None);
            edtDDL2 = SQLEditor.CreateSQLEditControl("edtDDL2", null, null, null, false, true, null, DatabaseUtils.DataProviderType.None);
            foreach (Control edit in new[] { edtDDL1, edtDDL2 })
            {
                SQLEditor.SetReadOnly(edit, true);
                edit.Dock = DockStyle.Fill;
            }
            gbxDDLLeft.Controls.Add(edtDDL1);
            gbxDDLRight.Controls.Add(edtDDL2);

            // Each call adds one root to each tree and ties the two together, so both trees hold
            // the same roots in the same order.
            AddRootNodes("Database", out DBNode1, out DBNode2);
            AddRootNodes("Tables", out TablesNode1, out TablesNode2);
            AddRootNodes("Views", out ViewsNode1, out ViewsNode2);
            AddRootNodes("Materialized Views", out MaterializedViewsNode1, out MaterializedViewsNode2);
            AddRootNodes("External Tables", out ExtTablesNode1, out ExtTablesNode2);
            AddRootNodes("Sequences", out SequencesNode1, out SequencesNode2);
            AddRootNodes("Stored Procedures", out SPSNode1, out SPSNode2);
            AddRootNodes("Dictionaries", out DictionariesNode1, out DictionariesNode2);
            AddRootNodes("Synonyms", out SynonymsNode1, out SynonymsNode2);
            AddRootNodes("Scalar Functions", out ScalarFunctionsNode1, out ScalarFunctionsNode2);
            AddRootNodes("Table Functions", out TableFunctionsNode1, out TableFunctionsNode2);
            AddRootNodes("Functions", out FunctionsNode1, out FunctionsNode2);
            AddRootNodes("Aggregates", out AggregatesNode1, out AggregatesNode2);
            AddRootNodes("Window Functions", out WindowFunctionsNode1, out WindowFunctionsNode2);
            // The recent menus are filled first; CheckControls then disables the commands, since
            // neither side is loaded yet.
            FillRecentMenus();
            CheckControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region properties
        /// <summary>The left schema; setting it drops the comparison shown.</summary>
        public DBSchemaDataSet DS1
        {
            get { return ds1; }
            // Null may be assigned: the root shows "Database" again and the comparison is dropped.
            set { ds1 = value; SourceChanged(DBNode1, value); }
        }

        /// <summary>The right schema; setting it drops the comparison shown.</summary>
        public DBSchemaDataSet DS2
        {
            get { return ds2; }
            set { ds2 = value; SourceChanged(DBNode2, value); }
        }

        /// <summary>
        /// Setting this or the Ignore properties only changes the menu check; only the menu click
        /// handlers redo the comparison.
        /// </summary>
        public bool ShowDiffOnly
        {
            get { return mnuViewDiffOnly.Checked; }
            set { mnuViewDiffOnly.Checked = value; }
        }

        public bool IgnoreOwner
        {
            get { return mnuIgnoreOwner.Checked; }
            set { mnuIgnoreOwner.Checked = value; }
        }

        public bool IgnoreSchema
        {
            get { return mnuIgnoreSchema.Checked; }
            set { mnuIgnoreSchema.Checked = value; }
        }

        public bool IgnoreComments
        {
            get { return mnuIgnoreComments.Checked; }
            set { mnuIgnoreComments.Checked = value; }
        }

        public bool ShowSchema
        {
            get { return pmnuViewEntitySchema.Checked; }
        }

        public bool UseQuotedIdentifiers
        {
            get { return pmnuViewQuotedIdentifiers.Checked; }
        }

        /// <summary>
        /// Refresh paints the status bar at once, so the text shows even while the UI thread is
        /// still busy.
        /// </summary>
        private string Status
        {
            set
            {
                lblStatus.Text = value;
                sbrMain.Refresh();
            }
        }
        #endregion

        #region trees
        /// <summary>
        /// Neither tag carries a row, so GetNodeRow passes over the root nodes, and selecting one
        /// empties the DDL panes.
        /// </summary>
        private void AddRootNodes(string caption, out TreeNode node1, out TreeNode node2)
        {
            node1 = new TreeNode(caption);
            node2 = new TreeNode(caption);
            node1.Tag = new NodeTag(node2, null);
            node2.Tag = new NodeTag(node1, null);
            trv1.Nodes.Add(node1);
            trv2.Nodes.Add(node2);
        }

        private void SourceChanged(TreeNode dbNode, DBSchemaDataSet ds)
        {
            // The root caption shows the first database row's name, or "Database" when there is no
            // schema or no database row.
            dbNode.Text = ds != null && ds.Databases.Count > 0 ? ds.Databases[0].Name : "Database";
            // Both trees are emptied even when only one side changed, because every child node is
            // paired with one in the other tree.
            ClearTreeChildren();
            diff = null;
            CheckControls();
        }

        /// <summary>Empties both trees below their root nodes and clears the DDL views.</summary>
        private void ClearTreeChildren()
        {
            foreach (TreeView tree in new TreeView[] { trv1, trv2 })
                foreach (TreeNode root in tree.Nodes)
                {
                    // Passing false keeps the root's own tag, since the roots and their pairing
                    // stay for the next compare.
                    DereferenceNodes(root, false);
                    root.Nodes.Clear();
                    // Resets the colour and font that the compare put on the roots.
                    root.ForeColor = Color.Empty;
                    root.NodeFont = null;
                }
            SQLEditor.SetText(edtDDL1, string.Empty);
            SQLEditor.SetText(edtDDL2, string.Empty);
        }

        /// <summary>Drops the links of the node's children (and of the node itself when asked) to their twins and rows.</summary>
        private void DereferenceNodes(TreeNode node, bool includeNode)
        {
            // The children are cleared before the node itself, so no tag in the removed branch
            // keeps its partner node or its data row referenced.
            foreach (TreeNode child in node.Nodes)
                DereferenceNodes(child, true);
            if (includeNode)
                node.Tag = null;
        }

        /// <summary>
        /// Marks a pair of nodes: differing (red) or, for an object on one side only, present (blue)
        /// against missing (gray).
        /// </summary>
        private void SetupNodesAppearance(TreeNode node1, TreeNode node2, bool differ)
        {
            // Example: for an object only on the left, the left tag holds a row and turns blue
            // while the right one holds none and turns gray; with differ set, both turn red.
            foreach (TreeNode node in new[] { node1, node2 })
            {
                NodeTag tag = node.Tag as NodeTag;
                node.ForeColor = differ ? Color.Red : (tag != null && tag.Data != null ? Color.Blue : Color.Gray);
            }
        }

        /// <summary>
        /// Adds one attribute node under each of the two nodes: "label: value" (the value alone for no
        /// label). Values that differ (ignoring case when asked) set differ and are marked.
        /// </summary>
        private void AddAttributeNodes(string value1, string value2, DataRow row1, DataRow row2, TreeNode node1, TreeNode node2,
            string label, bool ignoreCase, ref bool differ)
        {
            TreeNode attr1, attr2;
            // With no label the node text is the value alone; otherwise it is "label: value", e.g.
            // "Type: int".
            AddTreeNodes(node1, node2, string.IsNullOrEmpty(label) ? value1 : string.Format("{0}: {1}", label, value1),
                string.IsNullOrEmpty(label) ? value2 : string.Format("{0}: {1}", label, value2), row1, row2, out attr1, out attr2);
            // Nulls count as empty text, and with ignoreCase "int" and "INT" match, so nothing is
            // marked. differ is only ever set to true here, which lets one flag gather the result
            // of many attributes.
            if (string.Compare(value1 ?? string.Empty, value2 ?? string.Empty, ignoreCase) != 0)
            {
                differ = true;
                SetupNodesAppearance(attr1, attr2, true);
            }
        }

        /// <summary>The attribute nodes of a column of the two rows, labelled with the column name when no label is given.</summary>
        private void AddAttributeNodes(string columnName, DataRow row1, DataRow row2, TreeNode node1, TreeNode node2,
            string label, bool ignoreCase, ref bool differ)
        {
            AddAttributeNodes(row1 == null ? None : DatabaseUtils.GetString(row1, columnName, string.Empty),
                row2 == null ? None : DatabaseUtils.GetString(row2, columnName, string.Empty),
                row1, row2, node1, node2, string.IsNullOrEmpty(label) ? columnName : label, ignoreCase, ref differ);
        }

        /// <summary>As AddAttributeNodes for a column, but nothing is added when the column is empty on both sides.</summary>
        private void AddAttributeNodesIfNotEmpty(string columnName, DataRow row1, DataRow row2, TreeNode node1, TreeNode node2,
            string label, string emptyValue, bool ignoreCase, ref bool differ)
        {
            // The emptiness test reads a missing row as empty, while the display uses emptyValue
            // for it. Example: with row1 null and row2 holding "abc", emptyValue is added against
            // "abc" and both are marked. Two rows with empty columns add nothing and leave differ
            // alone.
            string value1 = row1 == null ? string.Empty : DatabaseUtils.GetString(row1, columnName, string.Empty);
            string value2 = row2 == null ? string.Empty : DatabaseUtils.GetString(row2, columnName, string.Empty);
            if (!string.IsNullOrEmpty(value1) || !string.IsNullOrEmpty(value2))
            {
                AddAttributeNodes(row1 == null ? emptyValue : value1, row2 == null ? emptyValue : value2,
                    row1, row2, node1, node2, string.IsNullOrEmpty(label) ? columnName : label, ignoreCase, ref differ);
            }
        }

        /// <summary>The nearest node (itself or above) that stands for a row of a side.</summary>
        private static DataRow GetNodeRow(TreeNode node)
        {
            // Walks from the node up through its parents, so an attribute node yields the row of
            // the object it belongs to. Database rows are passed over, so the database node and
            // the category roots give null.
            for (; node != null; node = node.Parent)
            {
                NodeTag tag = node.Tag as NodeTag;
                if (tag != null && tag.Data != null && !(tag.Data is DBSchemaDataSet.DatabasesRow))
                    return tag.Data;
            }
            return null;
        }

        private void TreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            // The guard also stops the AfterSelect that setting the other tree's SelectedNode
            // raises.
            if (ignoreTreeEvents)
                return;
            ignoreTreeEvents = true;
            try
            {
                NodeTag tag = e.Node.Tag as NodeTag;
                // The node of the clicked tree is taken as it is, and the other side's node is its
                // partner. A node with no tag has no partner, so that side's DDL pane is cleared.
                TreeNode node1 = sender == trv1 ? e.Node : tag == null ? null : tag.Partner;
                TreeNode node2 = sender == trv2 ? e.Node : tag == null ? null : tag.Partner;
                if (sender == trv1 && node2 != null) trv2.SelectedNode = node2;
                if (sender == trv2 && node1 != null) trv1.SelectedNode = node1;
                // Both panes are rebuilt on every selection, even when the selected node has no
                // twin.
                ShowDDL(ds1, GetNodeRow(node1), edtDDL1);
                ShowDDL(ds2, GetNodeRow(node2), edtDDL2);
            }
            finally
            {
                ignoreTreeEvents = false;
                // Placed in finally so the flag is always cleared; the commands are then enabled
                // again for the new selection.
                CheckControls();
            }
        }

        private void ShowDDL(DBSchemaDataSet ds, DataRow row, Control edit)
        {
            string text = string.Empty;
            try
            {
                // A side with no schema, or a node with no row, leaves the pane empty.
                if (ds != null && row != null)
                    text = ds.GenerateDDLFromRow(row, ShowSchema, UseQuotedIdentifiers, null);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                // The failure is logged and shown as an SQL comment in the pane rather than in a
                // message box, so moving through the tree is not interrupted.
                text = string.Format("-- The DDL cannot be made: {0}", ex.Message);
            }
            SQLEditor.SetText(edit, text);
        }

        private void TreeAfterExpand(object sender, TreeViewEventArgs e)
        {
            NodeTag tag = e.Node.Tag as NodeTag;
            // Serves expand and collapse alike: the partner is put into whatever state the node
            // now has.
            if (ignoreTreeEvents || tag == null || tag.Partner == null)
                return;
            ignoreTreeEvents = true;
            try
            {
                if (e.Node.IsExpanded) tag.Partner.Expand(); else tag.Partner.Collapse();
            }
            finally
            {
                ignoreTreeEvents = false;
            }
        }

        private void TreeScrolled(object sender, ScrollEventArgs e)
        {
            TreeView tree = sender as TreeView;
            TreeView other = tree == trv1 ? (TreeView)trv2 : trv1;
            NodeTag tag = tree.TopNode == null ? null : tree.TopNode.Tag as NodeTag;
            // Acts only when the other tree's top node is not already the partner, and the flag
            // keeps any scroll raised by setting TopNode from copying back.
            if (!ignoreTreeEvents && tag != null && tag.Partner != null && other.TopNode != tag.Partner)
            {
                ignoreTreeEvents = true;
                try
                {
                    other.TopNode = tag.Partner;
                }
                finally
                {
                    ignoreTreeEvents = false;
                }
            }
        }
        #endregion

        #region loading and saving
        private bool IsLeft(object sender)
        {
            // The side comes from the sender: it is left for the left menu items and buttons, or
            // for a recent entry whose owner is a left recent menu. Any other sender, such as
            // btnLoadFromFile2, means the right side.
            return sender == mnuFileLeftOpenFile || sender == mnuFileLeftOpenDB || sender == mnuFileLeftSaveAs ||
                sender == btnLoadFromFile1 || sender == btnConnectDB1 || sender == btnSaveAs1 ||
                (sender is ToolStripItem && ((ToolStripItem)sender).OwnerItem != null &&
                    (((ToolStripItem)sender).OwnerItem == mnuFileLeftMRU || ((ToolStripItem)sender).OwnerItem == btnRecent1));
        }

        /// <summary>Loads a side from an .nhs file.</summary>
        internal void LoadFromFile(bool isLeftPane, string fileName)
        {
            try
            {
                DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance();
                ds.ReadXml(fileName);
                // Marks the loaded rows as unchanged, so the schema starts with no pending
                // changes.
                ds.AcceptChanges();
                // A file with no database row is refused; the exception goes to the catch below,
                // and the side keeps what it had.
                if (ds.Databases.Count == 0)
                    throw new ApplicationException("The data file does not contain a database definition.");
                string source = string.Format("Source: File\r\n{0}", fileName);
                if (isLeftPane)
                {
                    // Assigning through DS1 or DS2 clears both trees and the comparison before the
                    // source fields are updated.
                    DS1 = ds;
                    fileName1 = fileName;
                    connectionString1 = string.Empty;
                    edtSource1.Text = source;
                }
                else
                {
                    DS2 = ds;
                    fileName2 = fileName;
                    connectionString2 = string.Empty;
                    edtSource2.Text = source;
                }
                // The file reaches the recent list only after it has loaded, and the menus are
                // rebuilt to show it.
                if (ddlMRU != null)
                    ddlMRU.Add(fileName);
                FillRecentMenus();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                // The error is logged and shown in a message box; nothing is thrown to the caller.
                MessageBox.Show(MdiParent, string.Format("Error loading the schema file {0}.\r\n\r\nError message: {1}", fileName, ex.Message),
                    "Error Loading File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>Loads a side from a schema held elsewhere (a designer or a database read before); the window works on a copy.</summary>
        internal void LoadFromDataSet(bool isLeftPane, DBSchemaDataSet ds, string source)
        {
            // Copy takes both the structure and the data, so this window's changes never reach the
            // caller's data set.
            DBSchemaDataSet copy = (DBSchemaDataSet)ds.Copy();
            if (isLeftPane)
            {
                DS1 = copy;
                edtSource1.Text = source;
            }
            else
            {
                DS2 = copy;
                edtSource2.Text = source;
            }
        }

        private void FillRecentMenus()
        {
            // All four recent menus get the same entries; which side an entry loads into is
            // decided at click time, by IsLeft through the entry's owner menu.
            foreach (ToolStripMenuItem menu in new[] { mnuFileLeftMRU, btnRecent1, mnuFileRightMRU, btnRecent2 })
            {
                menu.DropDownItems.Clear();
                if (ddlMRU != null)
                    foreach (string file in ddlMRU.ToArray())
                        menu.DropDownItems.Add(file, null, RecentFileClicked);
                if (dbMRU != null)
                    foreach (string cs in dbMRU.ToArray())
                        menu.DropDownItems.Add(new ToolStripMenuItem(string.Format("{0} on {1}", DatabaseUtils.GetConnectionStringDBName(cs),
                            DatabaseUtils.GetConnectionStringHost(cs)), null, RecentDBClicked) { Tag = cs });
                // A menu with no entries is disabled.
                menu.Enabled = menu.DropDownItems.Count > 0;
            }
        }

        private void RecentFileClicked(object sender, EventArgs e)
        {
            LoadFromFile(IsLeft(sender), ((ToolStripItem)sender).Text);
        }

        private void RecentDBClicked(object sender, EventArgs e)
        {
            DoLoadFromDB(IsLeft(sender), (string)((ToolStripItem)sender).Tag);
        }

        private void LoadFileClicked(object sender, EventArgs e)
        {
            if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                LoadFromFile(IsLeft(sender), dlgOpen.FileName);
        }

        private void LoadDBClicked(object sender, EventArgs e)
        {
            using (frmEditConnection form = new frmEditConnection(Tools.CompareSchema))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    // The connection is recorded in the recent list once DoLoadFromDB returns, and
                    // the menus are then rebuilt.
                    DoLoadFromDB(IsLeft(sender), form.ConnectionString);
                    if (dbMRU != null)
                    {
                        dbMRU.Add(form.ConnectionString);
                        FillRecentMenus();
                    }
                }
            }
        }

        private void SaveAsClicked(object sender, EventArgs e)
        {
            // Nothing happens for a side that is not loaded yet.
            DBSchemaDataSet ds = IsLeft(sender) ? ds1 : ds2;
            if (ds == null || dlgSave.ShowDialog(this) != DialogResult.OK)
                return;
            try
            {
                // FilterIndex counts from 1: the second filter writes the data set as XML, and any
                // other filter writes the whole schema's DDL as text.
                if (dlgSave.FilterIndex == 2)
                    ds.WriteXml(dlgSave.FileName);
                else
                    File.WriteAllText(dlgSave.FileName, GetSchemaDDL(ds));
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(MdiParent, string.Format("Error saving {0}.\r\n\r\nError message: {1}", dlgSave.FileName, ex.Message),
                    "Error Saving", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>The DDL of a whole schema: the database, then each of its objects.</summary>
        private string GetSchemaDDL(DBSchemaDataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            // Takes the Databases table and each table whose first parent relation leads to it (&&
            // binds before ||), in the order of ds.Tables; CurrentRows leaves out deleted rows.
            foreach (DataTable table in ds.Tables)
                if (table == ds.Databases || table.ParentRelations.Count > 0 && table.ParentRelations[0].ParentTable == ds.Databases)
                    foreach (DataRow row in table.Select(string.Empty, string.Empty, DataViewRowState.CurrentRows))
                        sb.AppendLine(ds.GenerateDDLFromRow(row, ShowSchema, UseQuotedIdentifiers, null));
            return sb.ToString();
        }
        #endregion

        #region compare and alter
        private void btnCompare_Click(object sender, EventArgs e)
        {
            // With either side missing it returns at once.
            if (ds1 == null || ds2 == null)
                return;
            try
            {
                FillAllObjects();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(MdiParent, string.Format("Error comparing the schemas.\r\n\r\nError message: {0}", ex.Message),
                    "Compare Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs after success or failure alike, so the alter commands follow whatever diff now
            // holds.
            CheckControls();
        }

        /// <summary>
        /// The script that changes one side into the other: left to right (firstToSecond) alters the
        /// right schema into the left one, made by the schema helper of the side it alters.
        /// </summary>
        internal string GetAlterScript(bool firstToSecond)
        {
            // Example: left to right gives ds2 as the target, so a helper for the right side's
            // provider writes the script, using the right side's case rules.
            DBSchemaDataSet target = firstToSecond ? ds2 : ds1;
            // The helper is disposed once the script is made; the target side must be loaded.
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(target.ProviderType))
            {
                return helper.CreateAlterScript(diff, firstToSecond, ShowSchema, UseQuotedIdentifiers, false,
                    target.IsLowerCaseSystem, target.IsCaseSensitiveSystem);
            }
        }

        private void GenerateAlterScript(bool firstToSecond)
        {
            // With no differences it returns without a message.
            if (diff == null || diff.IsEmpty)
                return;
            try
            {
                // The script is built before the save dialog opens, so a failure shows before any
                // file is chosen, and cancelling the dialog discards the script.
                string script = GetAlterScript(firstToSecond);
                if (dlgSaveDiff.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllText(dlgSaveDiff.FileName, script);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(MdiParent, string.Format("Error generating the alter script.\r\n\r\nError message: {0}", ex.Message),
                    "Alter Script Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAlter_Click(object sender, EventArgs e)
        {
            // btnAlter1 and mnuFileGenerateLtoR go left to right; any other sender, such as
            // btnAlter2, goes right to left.
            GenerateAlterScript(sender == btnAlter1 || sender == mnuFileGenerateLtoR);
        }

        private void tbtnGenerateLtoR_Click(object sender, EventArgs e)
        {
            GenerateAlterScript(true);
        }

        private void tbtnGenerateRtoL_Click(object sender, EventArgs e)
        {
            GenerateAlterScript(false);
        }

        /// <summary>Opens the DDL of the selected object of both sides in the file diff tool of the options.</summary>
        private void btnCompareContent_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Config.Cfg.FileDiffExe))
            {
                MessageBox.Show(MdiParent, "No file diff tool is set up. Choose one in the options (File Diff).", "File Diff",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                // Each pane goes to its own temporary file with a fresh GUID in its name, so
                // repeated diffs do not overwrite each other.
                string file1 = Path.Combine(Path.GetTempPath(), string.Format("left_{0}.sql", Guid.NewGuid().ToString("N")));
                string file2 = Path.Combine(Path.GetTempPath(), string.Format("right_{0}.sql", Guid.NewGuid().ToString("N")));
                // A selection in a pane limits the file to that selection; otherwise the whole
                // pane is written.
                File.WriteAllText(file1, SQLEditor.GetSelectionOrText(edtDDL1, true));
                File.WriteAllText(file2, SQLEditor.GetSelectionOrText(edtDDL2, true));
                // Without configured arguments, the two file paths are passed in quotes. The
                // source titles go in first, with their line break turned into a space, so a %1 or
                // %2 inside a title is then replaced as well. Example: -title "%t1" %1 becomes
                // -title "Source: File x.nhs" followed by the left temporary path.
                string args = (string.IsNullOrEmpty(Config.Cfg.FileDiffArgs) ? "\"%1\" \"%2\"" : Config.Cfg.FileDiffArgs)
                    .Replace("%t1", edtSource1.Text.Replace("\r\n", " ")).Replace("%t2", edtSource2.Text.Replace("\r\n", " "))
                    .Replace("%1", file1).Replace("%2", file2);
                Process.Start(Config.Cfg.FileDiffExe, args);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(MdiParent, string.Format("Error starting the file diff tool.\r\n\r\nError message: {0}", ex.Message),
                    "File Diff", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CheckControls()
        {
            // Compare needs both sides, the alter commands need a non-empty diff, each Save As
            // needs its own side, and File Diff needs both sides plus a node selected on the left.
            bool both = ds1 != null && ds2 != null;
            bool hasDiff = diff != null && !diff.IsEmpty;
            btnCompare.Enabled = mnuFileCompare.Enabled = tbtnCompareSchemas.Enabled = both;
            btnAlter1.Enabled = btnAlter2.Enabled = mnuFileGenerate.Enabled = tbtnGenerateDelta.Enabled = hasDiff;
            mnuFileLeftSaveAs.Enabled = btnSaveAs1.Enabled = ds1 != null;
            mnuFileRightSaveAs.Enabled = btnSaveAs2.Enabled = ds2 != null;
            btnCompareContent.Enabled = both && trv1.SelectedNode != null;
        }
        #endregion

        #region options
        /// <summary>
        /// An option change re-runs the compare only while one is shown; otherwise the new setting
        /// waits for the next Compare.
        /// </summary>
        private void Recompare()
        {
            if (diff != null)
                btnCompare_Click(this, EventArgs.Empty);
        }

        private void mnuViewDiffOnly_Click(object sender, EventArgs e)
        {
            // The handler flips the check itself before recomparing.
            mnuViewDiffOnly.Checked = !mnuViewDiffOnly.Checked;
            Recompare();
        }

        private void mnuIgnoreOwner_Click(object sender, EventArgs e)
        {
            mnuIgnoreOwner.Checked = !mnuIgnoreOwner.Checked;
            Recompare();
        }

        private void mnuIgnoreSchema_Click(object sender, EventArgs e)
        {
            mnuIgnoreSchema.Checked = !mnuIgnoreSchema.Checked;
            Recompare();
        }

        private void mnuIgnoreComments_Click(object sender, EventArgs e)
        {
            mnuIgnoreComments.Checked = !mnuIgnoreComments.Checked;
            Recompare();
        }

        private void pmnuViewEntitySchema_Click(object sender, EventArgs e)
        {
            pmnuViewEntitySchema.Checked = !pmnuViewEntitySchema.Checked;
            // The schema and quoted-identifier options change only how DDL is written, so the
            // panes are rebuilt without a new compare; the alter script reads both options when it
            // is made.
            ShowDDL(ds1, GetNodeRow(trv1.SelectedNode), edtDDL1);
            ShowDDL(ds2, GetNodeRow(trv2.SelectedNode), edtDDL2);
        }

        private void pmnuViewQuotedIdentifiers_Click(object sender, EventArgs e)
        {
            pmnuViewQuotedIdentifiers.Checked = !pmnuViewQuotedIdentifiers.Checked;
            ShowDDL(ds1, GetNodeRow(trv1.SelectedNode), edtDDL1);
            ShowDDL(ds2, GetNodeRow(trv2.SelectedNode), edtDDL2);
        }
        #endregion

        #region form
        private void frmCompareSchema_Load(object sender, EventArgs e)
        {
            AdjustSplitters(null);
        }

        /// <summary>Loads the sources the window was opened with, then compares them when both are there.</summary>
        private void frmCompareSchema_Shown(object sender, EventArgs e)
        {
            // Paints the window before the loads, which may take a while.
            Refresh();
            // The left side loads from a database, then from a file. The right side loads from a
            // database, a file, a designer schema and then a database schema. A later load on a
            // side replaces an earlier one, so a designer schema, for instance, wins over a file
            // on the right.
            if (!string.IsNullOrEmpty(existingDB)) DoLoadFromDB(true, existingDB);
            if (!string.IsNullOrEmpty(existingFile)) LoadFromFile(true, existingFile);
            if (!string.IsNullOrEmpty(newDB)) DoLoadFromDB(false, newDB);
            if (!string.IsNullOrEmpty(newFile)) LoadFromFile(false, newFile);
            if (newDDLStream != null) LoadFromDataSet(false, newDDLStream, "Source: Schema designer");
            if (newDBDataset != null) LoadFromDataSet(false, newDBDataset, "Source: Database");
            // The compare runs last and does nothing unless both sides have loaded.
            btnCompare_Click(this, EventArgs.Empty);
        }

        private void frmCompareSchema_Activated(object sender, EventArgs e)
        {
            // Merges this window's toolbar into the main window's strip while this window is
            // active; Deactivate and FormClosing undo the merge.
            ToolStripManager.Merge(toolStrip3, "toolStripApplicationMain");
        }

        private void frmCompareSchema_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        private void frmCompareSchema_FormClosing(object sender, FormClosingEventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
            // Reverted here, so the Deactivate the close raises has nothing to revert (Mono's RevertMerge then throws).
            Deactivate -= frmCompareSchema_Deactivate;
        }

        private void frmCompareSchema_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Drops the node tags and the DDL text, then the schemas and the comparison, so the
            // window holds no data after it closes.
            ClearTreeChildren();
            ds1 = ds2 = null;
            diff = null;
        }

        private void frmCompareSchema_Resize(object sender, EventArgs e)
        {
            if (!ignoreSplitterEvents)
                AdjustSplitters(null);
        }

        private void splitHorz_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!ignoreSplitterEvents)
                AdjustSplitters(null);
        }

        private void splitBottom_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // Only the bottom splitter passes itself on to AdjustSplitters; the other handlers
            // pass null.
            if (!ignoreSplitterEvents)
                AdjustSplitters(sender);
        }

        private void Panel_DragOver(object sender, DragEventArgs e)
        {
            // Only file drops are accepted, and they are shown as a copy.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>An .nhs file dropped on a side loads there.</summary>
        private void Panel_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            // Only the first of several dropped files loads. Dropping on the top split's left
            // panel loads the left side, and any other panel loads the right; LoadFromFile reports
            // a file that cannot be read.
            if (files != null && files.Length > 0)
                LoadFromFile(sender == splitTop.Panel1, files[0]);
        }
        #endregion
    }
}
