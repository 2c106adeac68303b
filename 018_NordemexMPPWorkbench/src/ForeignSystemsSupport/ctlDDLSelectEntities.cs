/*
 * Lists the source database's objects in a checkable tree for the user to pick which ones to
 * script, as a wizard page. The tree has five fixed category roots whose Tag holds a NodeKind.
 * Each child node's Tag holds the ObjectListEntity it shows. When the page's visibility changes
 * and the host's RefreshObjectList flag is set, Populate rebuilds the children from the generator.
 * The flag is cleared only when that rebuild succeeds. trvObjects_AfterCheck keeps the check
 * states of roots and children consistent. SelectedEntities, SelectedEntityTypes and AllEntities
 * rebuild their results from the tree on every read, so they always reflect the current check
 * states.
 */
using System;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using VALRILIN.Generators.Base;
using EntityDictionary=System.Collections.Generic.Dictionary<VALRILIN.Generators.Base.TargetObjectType, VALRILIN.Generators.Base.ObjectListEntityList>;

namespace Nordemex.MPP.Workbench.ForeignSystemsSupport
{
    public class ctlDDLSelectEntities : UserControl, IDDLGeneratorWizardPage
    {
        /// <summary>
        /// Wizard host; this page only reads and clears its RefreshObjectList flag.
        /// </summary>
        private IConversionWizard parent;
        private BaseDDLGenerator generator;
        private System.ComponentModel.IContainer components = null;
        private TreeView trvObjects;
        private CheckBox chkShowSchema;
        /// <summary>
        /// Re-entrancy guard. Setting Checked inside the AfterCheck handler raises AfterCheck
        /// again, and this flag makes those nested calls do nothing.
        /// </summary>
        private bool inCheckHandler;

        public ctlDDLSelectEntities(IConversionWizard parent, BaseDDLGenerator generator)
        {
            this.generator = generator;
            this.parent = parent;

            // The root nodes are created here, so this call must come before the Tag assignments
            // below.
            InitializeComponent();

            // These indexes follow the order in which InitializeComponent adds the roots. Tagging
            // each root with its kind lets later lookups find it even after DisplayObjects has
            // removed other roots.
            trvObjects.Nodes[0].Tag = NodeKind.Table;
            trvObjects.Nodes[1].Tag = NodeKind.View;
            trvObjects.Nodes[2].Tag = NodeKind.MaterializedView;
            trvObjects.Nodes[3].Tag = NodeKind.Sequence;
            trvObjects.Nodes[4].Tag = NodeKind.Synonym;
        }

        #region IDDLGeneratorWizardPage Members

        /// <summary>
        /// The page is valid as soon as any entity node is checked; the check state of a root alone
        /// does not count. An empty tree is invalid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                foreach (TreeNode node in trvObjects.Nodes)
                {
                    foreach (TreeNode entityNode in node.Nodes)
                    {
                        if (entityNode.Checked)
                            return true;
                    }
                }
                return false;
            }
        }

        public void ShowValidationError()
        {
            MessageBox.Show(TopLevelControl, "Please select at least one entity to be included into DDL script.", "Nothing to do",
                MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public string Caption
        {
            get { return " Select Entities to Script "; }
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Linear search over the roots by their NodeKind tag. It returns null when the root was
        /// removed by DisplayObjects.
        /// </summary>
        private TreeNode GetNodeByKind(NodeKind kind)
        {
            foreach (TreeNode node in trvObjects.Nodes)
                if (node.Tag != null && node.Tag is NodeKind && (NodeKind)node.Tag == kind)
                    return node;

            return null;
        }

        /// <summary>
        /// These accessors can return null; GetCheckedEntities and GetAllEntities treat a null root
        /// as an empty category.
        /// </summary>
        private TreeNode TablesNode
        {
            get { return GetNodeByKind(NodeKind.Table); }
        }

        private TreeNode ViewsNode
        {
            get { return GetNodeByKind(NodeKind.View); }
        }

        private TreeNode MatViewsNode
        {
            get { return GetNodeByKind(NodeKind.MaterializedView); }
        }

        private TreeNode SequencesNode
        {
            get { return GetNodeByKind(NodeKind.Sequence); }
        }

        private TreeNode SynonymsNode
        {
            get { return GetNodeByKind(NodeKind.Synonym); }
        }
    
        #endregion

        private void trvObjects_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!inCheckHandler)
            {
                inCheckHandler = true;
                try
                {
                    // Toggling a root sets every child to the same state. The AfterCheck events
                    // those changes raise are ignored because of the guard.
                    if (e.Node.Level == 0)
                    {
                        foreach (TreeNode node in e.Node.Nodes)
                            node.Checked = e.Node.Checked;
                    }
                    else
                    {
                        // For a child, the parent is unchecked at the first sibling whose state
                        // differs. checkedCounter reaches the sibling count only if none differ.
                        // For example, with three children and two already checked, checking the
                        // third gives 3 and checks the parent. Unchecking one of three checked
                        // children hits a mismatch on a checked sibling and unchecks the parent.
                        int checkedCounter = 0;
                        foreach (TreeNode node in e.Node.Parent.Nodes)
                        {
                            if (e.Node.Checked != node.Checked)
                            {
                                e.Node.Parent.Checked = false;
                                break;
                            }
                            checkedCounter++;
                        }
                        if (e.Node.Checked && checkedCounter == e.Node.Parent.Nodes.Count)
                            e.Node.Parent.Checked = true;
                    }
                }
                finally
                {
                    inCheckHandler = false;
                }
            }
        }

        /// <summary>
        /// Entity nodes get their Tag in Populate, so the cast yields the entity that the node
        /// shows.
        /// </summary>
        private ObjectListEntityList GetCheckedEntities(TreeNode parentNode)
        {
            var result = new ObjectListEntityList();
            if (parentNode != null)
            {
                foreach (TreeNode node in parentNode.Nodes)
                { 
                    if (node.Checked)
                        result.Add(node.Tag as ObjectListEntity);
                }
            }
            return result;
        }

        private ObjectListEntityList GetAllEntities(TreeNode parentNode)
        {
            var result = new ObjectListEntityList();
            if (parentNode != null)
            {
                foreach (TreeNode node in parentNode.Nodes)
                {
                    result.Add(node.Tag as ObjectListEntity);
                }
            }
            return result;
        }

        /// <summary>
        /// A key is present only for kinds that have at least one checked entity. A new dictionary
        /// is built on each read.
        /// </summary>
        public EntityDictionary SelectedEntities
        {
            get
            {
                EntityDictionary result = new EntityDictionary();
                ObjectListEntityList entities = GetCheckedEntities(TablesNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Table] = entities;

                entities = GetCheckedEntities(ViewsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.View] = entities;

                entities = GetCheckedEntities(MatViewsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.MaterializedView] = entities;

                entities = GetCheckedEntities(SequencesNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Sequence] = entities;

                entities = GetCheckedEntities(SynonymsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Synonym] = entities;

                return result;
            }
        }

        /// <summary>
        /// Returns the same kinds as the keys of SelectedEntities, always in the order Table, View,
        /// MaterializedView, Sequence, Synonym.
        /// </summary>
        public System.Collections.Generic.List<TargetObjectType> SelectedEntityTypes
        {
            get
            {
                System.Collections.Generic.List<TargetObjectType> result = new System.Collections.Generic.List<TargetObjectType>();
                ObjectListEntityList entities = GetCheckedEntities(TablesNode);
                if (entities.Count > 0)
                    result.Add(TargetObjectType.Table);

                entities = GetCheckedEntities(ViewsNode);
                if (entities.Count > 0)
                    result.Add(TargetObjectType.View);

                entities = GetCheckedEntities(MatViewsNode);
                if (entities.Count > 0)
                    result.Add(TargetObjectType.MaterializedView);

                entities = GetCheckedEntities(SequencesNode);
                if (entities.Count > 0)
                    result.Add(TargetObjectType.Sequence);

                entities = GetCheckedEntities(SynonymsNode);
                if (entities.Count > 0)
                    result.Add(TargetObjectType.Synonym);

                return result;
            }
        }

        /// <summary>
        /// Same shape as SelectedEntities, but every entity node is included whatever its check
        /// state.
        /// </summary>
        public EntityDictionary AllEntities
        {
            get
            {
                EntityDictionary result = new EntityDictionary();
                ObjectListEntityList entities = GetAllEntities(TablesNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Table] = entities;

                entities = GetAllEntities(ViewsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.View] = entities;

                entities = GetAllEntities(MatViewsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.MaterializedView] = entities;

                entities = GetAllEntities(SequencesNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Sequence] = entities;

                entities = GetAllEntities(SynonymsNode);
                if (entities.Count > 0)
                    result[TargetObjectType.Synonym] = entities;

                return result;
            }
        }

        /// <summary>
        /// Removes only the entity nodes; the category roots stay in place.
        /// </summary>
        private void Clear()
        {
            foreach (TreeNode node in trvObjects.Nodes)
                node.Nodes.Clear();
        }

        private void ctlDDLSelectEntities_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the entity nodes from generator.GetObjectLists and returns true on success. Any
        /// exception is shown to the user and false is returned, which leaves the refresh flag set.
        /// </summary>
        private bool Populate()
        {
            bool populated = false;
            Clear();
            try
            {
                EntityDictionary allEntityList = generator.GetObjectLists();
                if (allEntityList != null)
                {
                    // These defaults stay in effect when the schema helper cannot be created or
                    // queried, because such failures are swallowed.
                    bool lowerCaseServer = false;
                    bool caseSensitive = true;

                    try
                    {
                        using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(generator.ConnectionString))
                        {
                            lowerCaseServer = schemaHelper.IsLowerCaseServer();
                            caseSensitive = schemaHelper.IsCaseSensitiveServer();
                        }
                    }
                    catch
                    {
                    }

                    // Types that are not in the switch, or whose root was removed, find no parent
                    // node and are skipped.
                    foreach (TargetObjectType type in allEntityList.Keys)
                    {
                        ObjectListEntityList entities = allEntityList[type];
                        if (entities != null)
                        {
                            TreeNode parentNode = null;
                            switch (type)
                            {
                                case TargetObjectType.Table:
                                    parentNode = TablesNode;
                                    break;
                                case TargetObjectType.View:
                                    parentNode = ViewsNode;
                                    break;
                                case TargetObjectType.MaterializedView:
                                    parentNode = MatViewsNode;
                                    break;
                                case TargetObjectType.Sequence:
                                    parentNode = SequencesNode;
                                    break;
                                case TargetObjectType.Synonym:
                                    parentNode = SynonymsNode;
                                    break;
                            }

                            if (parentNode != null)
                            {
                                string dbName=DatabaseUtils.GetConnectionStringDBName(generator.ConnectionString);
                                foreach (ObjectListEntity entity in entities)
                                {
                                    // Nodes are labelled with the database name and schema, which
                                    // matches the initially checked Show Schema box.
                                    TreeNode node = new TreeNode(generator.FormatName(dbName, entity.Schema, entity.Name, false, lowerCaseServer, caseSensitive));
                                    node.Tag = entity;
                                    // Every entity starts out selected.
                                    node.Checked = true;
                                    parentNode.Nodes.Add(node);
                                }
                                // Sorts the children through the native tree and node handles, so
                                // the order shown does not depend on the order the generator
                                // returned.
                                Nordemex.MPP.Common.Utilities.Tree_SortChildren(trvObjects.Handle, parentNode.Handle, false, null);
                            }
                        }
                    }
                }

                // A category with no entities is unchecked, so it does not look selected.
                trvObjects.ExpandAll();
                foreach (TreeNode node in trvObjects.Nodes)
                { 
                    if (node.Nodes.Count == 0)
                        node.Checked = false;
                }
                populated = true;
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.ShowError("Error reading object list", ex.Message);
            }
            return populated;
        }

        /// <summary>
        /// VisibleChanged fires on both show and hide. Because the flag stays set after a failure,
        /// the next visibility change tries Populate again.
        /// </summary>
        private void ctlDDLSelectEntities_VisibleChanged(object sender, EventArgs e)
        {
            if (parent.RefreshObjectList)
                parent.RefreshObjectList = !Populate();
        }

        internal void DisplayObjects(System.Collections.Generic.List<NodeKind> nodeKinds)
        { 
            if (nodeKinds != null)
            {
                // Iterates backwards so that RemoveAt does not shift the indexes still to be
                // visited. A null list keeps every root.
                for (int i=trvObjects.Nodes.Count - 1; i >= 0; i--)
                {
                    // The cast relies on the NodeKind tags set in the constructor.
                    NodeKind kind=(NodeKind)trvObjects.Nodes[i].Tag;
                    if (!nodeKinds.Contains(kind))
                    { 
                        trvObjects.Nodes.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Relabels every entity node with or without the database name and schema, depending on
        /// the box, then re-sorts each category because the new labels can change the order.
        /// </summary>
        private void chkShowSchema_CheckedChanged(object sender, EventArgs e)
        {
            string dbName = DatabaseUtils.GetConnectionStringDBName(generator.ConnectionString);

            // Same fallback defaults and swallowed failures as in Populate.
            bool lowerCaseServer = false;
            bool caseSensitive = true;
            try
            {
                using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(generator.ConnectionString))
                {
                    lowerCaseServer = schemaHelper.IsLowerCaseServer();
                    caseSensitive = schemaHelper.IsCaseSensitiveServer();
                }
            }
            catch
            {
            }

            foreach (TreeNode node in trvObjects.Nodes)
            {
                foreach (TreeNode entityNode in node.Nodes)
                {
                    var entity = (entityNode.Tag as ObjectListEntity);
                    entityNode.Text = generator.FormatName(
                        chkShowSchema.Checked ? dbName : String.Empty,
                        chkShowSchema.Checked ? entity.Schema : String.Empty,
                        entity.Name, false, lowerCaseServer, caseSensitive);
                }
                Nordemex.MPP.Common.Utilities.Tree_SortChildren(trvObjects.Handle, node.Handle, false, null);
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-owned components when disposing.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The roots are added in the order Tables, Views, Materialized Views, Sequences, Synonyms,
        /// and the constructor's index-based tagging depends on that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode nodeTables = new System.Windows.Forms.TreeNode("Tables");
            System.Windows.Forms.TreeNode nodeViews = new System.Windows.Forms.TreeNode("Views");
            System.Windows.Forms.TreeNode nodeMatViews = new System.Windows.Forms.TreeNode("Materialized Views");
            System.Windows.Forms.TreeNode nodeSequences = new System.Windows.Forms.TreeNode("Sequences");
            System.Windows.Forms.TreeNode nodeSynonyms = new System.Windows.Forms.TreeNode("Synonyms");
            this.trvObjects = new System.Windows.Forms.TreeView();
            this.chkShowSchema = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // trvObjects
            // 
            this.trvObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.trvObjects.CheckBoxes = true;
            this.trvObjects.FullRowSelect = true;
            this.trvObjects.Location = new System.Drawing.Point(0, 0);
            this.trvObjects.Name = "trvObjects";
            nodeTables.BackColor = System.Drawing.SystemColors.Window;
            nodeTables.Checked = true;
            nodeTables.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            nodeTables.Name = "nodeTables";
            nodeTables.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            nodeTables.Text = "Tables";
            nodeViews.Checked = true;
            nodeViews.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            nodeViews.Name = "nodeViews";
            nodeViews.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            nodeViews.Text = "Views";
            nodeMatViews.BackColor = System.Drawing.SystemColors.Window;
            nodeMatViews.Checked = true;
            nodeMatViews.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            nodeMatViews.Name = "nodeMatViews";
            nodeMatViews.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            nodeMatViews.Text = "Materialized Views";
            nodeSequences.BackColor = System.Drawing.SystemColors.Window;
            nodeSequences.Checked = true;
            nodeSequences.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            nodeSequences.Name = "nodeSequences";
            nodeSequences.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            nodeSequences.Text = "Sequences";
            nodeSynonyms.BackColor = System.Drawing.SystemColors.Window;
            nodeSynonyms.Checked = true;
            nodeSynonyms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            nodeSynonyms.Name = "nodeSynonyms";
            nodeSynonyms.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            nodeSynonyms.Text = "Synonyms";
            this.trvObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            nodeTables,
            nodeViews,
            nodeMatViews,
            nodeSequences,
            nodeSynonyms});
            this.trvObjects.Size = new System.Drawing.Size(588, 312);
            this.trvObjects.TabIndex = 1;
            this.trvObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvObjects_AfterCheck);
            // 
            // chkShowSchema
            // 
            this.chkShowSchema.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowSchema.AutoSize = true;
            this.chkShowSchema.Checked = true;
            this.chkShowSchema.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowSchema.Location = new System.Drawing.Point(0, 318);
            this.chkShowSchema.Name = "chkShowSchema";
            this.chkShowSchema.Size = new System.Drawing.Size(95, 17);
            this.chkShowSchema.TabIndex = 2;
            this.chkShowSchema.Text = "&Show Schema";
            this.chkShowSchema.UseVisualStyleBackColor = true;
            this.chkShowSchema.CheckedChanged += new System.EventHandler(this.chkShowSchema_CheckedChanged);
            // 
            // ctlDDLSelectEntities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkShowSchema);
            this.Controls.Add(this.trvObjects);
            this.Name = "ctlDDLSelectEntities";
            this.Size = new System.Drawing.Size(588, 342);
            this.Load += new System.EventHandler(this.ctlDDLSelectEntities_Load);
            this.VisibleChanged += new System.EventHandler(this.ctlDDLSelectEntities_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
