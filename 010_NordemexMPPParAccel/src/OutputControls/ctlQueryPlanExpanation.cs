using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.ParAccel.QryPlan;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.ParAccel.OutputControls
{
    /// <summary>
    /// Control to visualize query plan explanation
    /// </summary>
    public partial class ctlQueryPlanExpanation : UserControl
    {
        /// <summary>
        /// Assigned through Plans, which also rebuilds the tree.
        /// </summary>
        private PlnFilePlans plans;
        /// <summary>
        /// Null until Plans is first assigned, then created once and reused.
        /// </summary>
        private Control edtExplain;

        /// <summary>
        /// Occurs when [edit selection changed].
        /// </summary>
        public EventHandler EditSelectionChanged;

        /// <summary>
        /// Gets or sets the connection string.
        /// </summary>
        /// <value>
        /// The connection string.
        /// </value>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ctlQueryPlanExpanation"/> class.
        /// </summary>
        public ctlQueryPlanExpanation()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the ctlQueryPlanExpanation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ctlQueryPlanExpanation_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Creates the explain control.
        /// </summary>
        private void CreateExplainControl()
        {
            // Created once. Later calls keep the same editor and its handlers.
            if (edtExplain == null)
            {
                // The Enter/Leave handlers point the find dialog at this editor. Selection changes
                // are passed on through EditSelectionChanged.
                edtExplain = SQLEditor.CreateQueryPlanExplainControl("edtExplain", new EventHandler(edtQuery_Enter), new EventHandler(edtQuery_Leave), imlExplainImages, new EventHandler(edtQuery_SelectionChanged), DatabaseUtils.DataProviderType.ParAccelNative);
                edtExplain.Parent = splitContainer1.Panel2;
                edtExplain.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// Gets the edt explain.
        /// </summary>
        /// <value>The edt explain.</value>
        public Control EdtExplain
        {
            // Null until Plans has been assigned at least once.
            get
            {
                return edtExplain;
            }
        }

        /// <summary>
        /// Gets or sets the plans.
        /// </summary>
        /// <value>The plans.</value>
        public PlnFilePlans Plans
        {
            get { return plans; }
            set
            {
                // A null value clears the tree and the text.
                plans = value;
                PopulateHumanDescription(plans);
            }
        }

        /// <summary>
        /// Sets the plan.
        /// </summary>
        /// <param name="plans">The plans.</param>
        private void SetPlan(PlnFilePlans plans)
        {
            // Relies on edtExplain existing. The only caller creates it first.
            trvPlan.Nodes.Clear();
            SQLEditor.SetText(edtExplain, string.Empty);

            if (plans != null)
            {
                TreeNode nodePlans = null;
                // With more than one plan, a root "Execution Plans" node groups them. With one
                // plan, the plan node itself is the root. Either way Nodes[0] covers every plan.
                if (plans.PlanCount > 1)
                {
                    nodePlans = new TreeNode("Execution Plans");
                    nodePlans.ImageIndex = 0;
                    nodePlans.SelectedImageIndex = nodePlans.ImageIndex;
                    trvPlan.Nodes.Add(nodePlans);
                }

                for (int i = 0; i < plans.PlanCount; i++)
                {
                    PlnFilePlan plan = plans.GetPlan(i);
                    TreeNode node = new TreeNode(string.Format("{0} (query id {1})", string.IsNullOrEmpty(plan.Name) ? "Plan" : plan.Name, plan.QueryID));
                    node.ImageIndex = 0;
                    node.SelectedImageIndex = node.ImageIndex;
                    if (nodePlans == null)
                        trvPlan.Nodes.Add(node);
                    else
                        nodePlans.Nodes.Add(node);

                    // Each node's Tag is the message list that PopulateExplanations prints. The
                    // node's own title comes first as a note, then the plan comments.
                    node.Tag = new List<PlnFileNode.NodeMessage>();
                    (node.Tag as List<PlnFileNode.NodeMessage>).Add(new PlnFileNode.NodeMessage(PlnFileNode.MessageSeverity.Note, node.Text));
                    if (plan.Comments != null)
                        (node.Tag as List<PlnFileNode.NodeMessage>).AddRange(plan.Comments);

                    // Any warning in the list colours the node.
                    if ((node.Tag as List<PlnFileNode.NodeMessage>).FirstOrDefault(m => m.Severity == PlnFileNode.MessageSeverity.Warning) != null)
                    {
                        node.BackColor = Color.Tomato;
                    }

                    PopulateNodes(node, plan);
                }

                // Stays false when PlanCount is 0, so nothing is selected or shown.
                if (trvPlan.Nodes.Count > 0)
                {
                    trvPlan.ExpandAll();
                    trvPlan.SelectedNode = trvPlan.Nodes[0];
                    trvPlan.TopNode = trvPlan.Nodes[0];
                    // show plan
                    SQLEditor.SetText(edtExplain, string.Empty);
                    PopulateExplanations(trvPlan.Nodes[0], edtExplain);
                    // Scrolls back to the top after appending the text for every plan.
                    SQLEditor.ScrollToTop(edtExplain);
                }
            }
        }

        /// <summary>
        /// Populates the nodes.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="planNodes">The plan nodes.</param>
        private void PopulateNodes(TreeNode parentNode, List<PlnFileNode> planNodes)
        {
            TreeNode stepNode;
            // Walks the nodes recursively, so the tree depth follows the plan depth. A node
            // without children ends the recursion.
            foreach (PlnFileNode explanation in planNodes)
            {
                // Info becomes a tooltip only when it is non-empty.
                stepNode = new TreeNode(explanation.Text.Trim());
                if (!string.IsNullOrEmpty(explanation.Info))
                {
                    stepNode.ToolTipText = explanation.Info;
                }
                stepNode.ImageIndex = stepNode.SelectedImageIndex = 0;

                // A "Step N" note comes first, followed by that step's explanations.
                stepNode.Tag = new List<PlnFileNode.NodeMessage>();
                (stepNode.Tag as List<PlnFileNode.NodeMessage>).Add(new PlnFileNode.NodeMessage(PlnFileNode.MessageSeverity.Note, string.Format("Step {0}", explanation.StepNumber)));
                (stepNode.Tag as List<PlnFileNode.NodeMessage>).AddRange(explanation.Explanations);

                parentNode.Nodes.Add(stepNode);

                // Only a node's own warnings colour it. Parents are not coloured for warnings in
                // their children.
                if ((stepNode.Tag as List<PlnFileNode.NodeMessage>).FirstOrDefault(m => m.Severity == PlnFileNode.MessageSeverity.Warning) != null)
                {
                    stepNode.BackColor = Color.Tomato;
                }

                // add child displays
                PopulateNodes(stepNode, explanation);
            }
        }

        /// <summary>
        /// Populates the human description.
        /// </summary>
        private void PopulateHumanDescription(PlnFilePlans plans)
        {
            try
            {
                trvPlan.Nodes.Clear();
                // The editor must exist before SetPlan writes to it.
                CreateExplainControl();
                SQLEditor.SetText(edtExplain, string.Empty);
                SetPlan(plans);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                // In the designer the error is only logged, with no dialog.
                if(! DesignMode)
                    Utilities.ShowErrorDefault(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Enter event of the edtQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void edtQuery_Enter(object sender, EventArgs e)
        {
            // Points the find dialog at the editor that has focus. Leave clears it again.
            frmFind.TheEdit = sender as Control;
        }

        /// <summary>
        /// Handles the Leave event of the edtQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void edtQuery_Leave(object sender, EventArgs e)
        {
            frmFind.TheEdit = null;
        }

        /// <summary>
        /// Handles the SelectionChanged event of the edtQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void edtQuery_SelectionChanged(object sender, EventArgs e)
        {
            // Always passes edtExplain as sender, whatever raised the event.
            if (EditSelectionChanged != null)
                EditSelectionChanged(edtExplain, e);
        }

        /// <summary>
        /// Handles the AfterSelect event of the trvPlan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs"/> instance containing the event data.</param>
        private void trvPlan_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SQLEditor.SetText(edtExplain, string.Empty);
            // Updating is switched on again in the finally block, even if populating throws.
            SQLEditor.EnableUpdating(edtExplain, false);
            try
            {
                PopulateExplanations(e.Node, edtExplain);
                SQLEditor.ScrollToTop(edtExplain);
            }
            catch (Exception ex)
            {
                // Errors here are only logged, with no dialog.
                Utilities.Log.error(ex);
            }
            finally
            {
                SQLEditor.SetSelectionStart(edtExplain, 0);
                SQLEditor.SetSelectionLength(edtExplain, 0);
                SQLEditor.EnableUpdating(edtExplain, true);
            }
        }

        /// <summary>
        /// Populates the explanations.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="edit">The edit.</param>
        private void PopulateExplanations(TreeNode node, Control edit)
        {
            // Nodes without a message list add no text, but their children are still visited.
            // Output is in pre-order, node before children.
            if (node.Tag != null && node.Tag is List<PlnFileNode.NodeMessage>)
            {
                foreach (PlnFileNode.NodeMessage explanation in (node.Tag as List<PlnFileNode.NodeMessage>))
                {
                    SQLEditor.AppendText(edit, explanation.Notice + "\n", explanation.Severity == PlnFileNode.MessageSeverity.Note, explanation.Severity == PlnFileNode.MessageSeverity.Warning);
                }
            }

            // Selecting a node shows its own messages and those of all its descendants.
            foreach (TreeNode childNode in node.Nodes)
            {
                PopulateExplanations(childNode, edit);
            }
        }

        /// <summary>
        /// Saves the text.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SaveText(string fileName)
        {
            // Uses a separate editor so the saved text covers the whole tree, whatever is
            // selected. An empty tree makes Nodes[0] throw.
            Control edit = SQLEditor.CreateQueryPlanExplainControl("edtNewEdit", null, null, imlExplainImages, null, DatabaseUtils.DataProviderType.ParAccelNative);
            PopulateExplanations(trvPlan.Nodes[0], edit);
            SQLEditor.SaveText(edit, fileName);
        }

        /// <summary>
        /// Handles the BeforeCollapse event of the trvPlan control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeViewCancelEventArgs"/> instance containing the event data.</param>
        private void trvPlan_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // Collapse is always cancelled, so the tree stays fully expanded after ExpandAll.
            e.Cancel = true;
        }
    }
}
