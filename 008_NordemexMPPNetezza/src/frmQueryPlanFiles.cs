/*
 * Lists the given files by name. Choosing one loads its text into the code editor, and a .pln file
 * is also parsed by PlnFilePlan.Parse into a tree of snippets and nodes, which is shown only for
 * plan files. Selecting a node lists its explanations and details and moves the editor to the
 * node's line. The constructor opens the first .pln file, or else the first file, and the files
 * are deleted when the window closes if deleteFilesOnClose is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Netezza.QryPlan;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Shows the files of a downloaded query plan: the plan file (.pln) as a tree of snippets and
    /// nodes with their explanations next to its text, the generated C++ and other files as
    /// text. Temporary downloads are deleted when the window closes.
    /// </summary>
    public class frmQueryPlanFiles : Form
    {
        private readonly List<string> files;
        private readonly bool deleteFilesOnClose;
        private readonly ListBox lstFiles = new ListBox { Dock = DockStyle.Left, Width = 180 };
        private readonly TreeView trvPlan = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
        private readonly ListBox lstExplanations = new ListBox { Dock = DockStyle.Bottom, Height = 110 };
        private readonly SplitContainer splitPlan = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 300 };
        private readonly Control edtText;

        public frmQueryPlanFiles(List<string> files, string host, long planID, bool deleteFilesOnClose, string connectionString)
        {
            // A null list becomes empty, and the window then opens with nothing selected.
            this.files = files ?? new List<string>();
            this.deleteFilesOnClose = deleteFilesOnClose;
            Text = string.Format("Query Plan {0} ({1})", planID, host);
            Size = new System.Drawing.Size(1000, 650);
            // The editor is a control created by SQLEditor, and it is only read and written
            // through SQLEditor's helpers.
            edtText = SQLEditor.CreateQueryCodeEditControl("edtText", null, null, null, true, null);
            edtText.Dock = DockStyle.Fill;
            splitPlan.Panel1.Controls.Add(trvPlan);
            // The list is added after the tree, so it docks first at the bottom with its 110-pixel
            // height, and the tree fills what is left.
            splitPlan.Panel1.Controls.Add(lstExplanations);
            splitPlan.Panel2.Controls.Add(edtText);
            Controls.Add(splitPlan);
            // The file list is added last, so it docks first on the left, and the split container
            // fills the rest.
            Controls.Add(lstFiles);
            foreach (string file in this.files)
                lstFiles.Items.Add(Path.GetFileName(file));
            // The handlers are wired before the initial selection below, so setting SelectedIndex
            // shows that file at once.
            lstFiles.SelectedIndexChanged += (s, e) => ShowFile(lstFiles.SelectedIndex);
            trvPlan.AfterSelect += trvPlan_AfterSelect;
            FormClosed += frmQueryPlanFiles_FormClosed;
            // The extension comparison ignores case, so ".PLN" also counts as a plan file.
            int pln = this.files.FindIndex(f => string.Compare(Path.GetExtension(f), ".pln", true) == 0);
            if (this.files.Count > 0)
                lstFiles.SelectedIndex = pln >= 0 ? pln : 0;
        }

        /// <summary>The parsed plan of the file shown, null for other files.</summary>
        public PlnFilePlan Plan { get; private set; }
        public TreeView PlanTree { get { return trvPlan; } }
        public string ShownText { get { return SQLEditor.GetSelectionOrText(edtText, true); } }

        private void ShowFile(int index)
        {
            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
                return;
            string file = files[index];
            string text = File.ReadAllText(file);
            SQLEditor.SetText(edtText, text);
            trvPlan.Nodes.Clear();
            lstExplanations.Items.Clear();
            // Clearing Plan first keeps it null for any file that is not a plan.
            Plan = null;
            bool isPlan = string.Compare(Path.GetExtension(file), ".pln", true) == 0;
            // The tree and explanation side is collapsed for other files, so only the text shows.
            splitPlan.Panel1Collapsed = !isPlan;
            if (!isPlan)
                return;
            Plan = PlnFilePlan.Parse(text);
            foreach (PlnFileSnippet snippet in Plan.Snippets)
            {
                // Snippet nodes have no Tag, so selecting one only clears the explanation list.
                TreeNode sn = trvPlan.Nodes.Add(snippet.ToString());
                foreach (PlnFileNode node in snippet.Nodes)
                    sn.Nodes.Add(new TreeNode(node.ToString()) { Tag = node });
            }
            trvPlan.ExpandAll();
        }

        private void trvPlan_AfterSelect(object sender, TreeViewEventArgs e)
        {
            lstExplanations.Items.Clear();
            PlnFileNode node = e.Node.Tag as PlnFileNode;
            if (node == null)
                return;
            foreach (PlnFileNode.NodeMessage message in node.Explanations)
                lstExplanations.Items.Add((message.Severity == PlnFileNode.MessageSeverity.Warning ? "! " : string.Empty) + message.Message);
            foreach (string detail in node.Details)
                lstExplanations.Items.Add("  " + detail);
            // Moves the editor to the node's line in the plan text that is currently shown.
            SQLEditor.GotoLine(edtText, node.LineNumber);
        }

        private void frmQueryPlanFiles_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The files are deleted only when the flag is set, through FileUtils.DeleteFileSilent,
            // one file at a time.
            if (deleteFilesOnClose)
                foreach (string file in files)
                    FileUtils.DeleteFileSilent(file);
        }
    }
}
