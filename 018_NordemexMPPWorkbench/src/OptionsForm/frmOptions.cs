/*
 * Builds an options dialog whose tree nodes carry IOptionsControl pages in their Tag. Every page
 * is added once to a single panel and hidden, and selecting a node makes only that page visible.
 * The pages list keeps them in insertion order, which OK walks twice: first for validity, then for
 * AcceptChanges on modified pages, stopping at the first failure and selecting that page.
 * Config.Cfg is saved and DialogResult set to OK only when both passes finish; any other close
 * makes OnFormClosed call RejectChanges on every page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
    /// <summary>
    /// The global options dialog: a tree of the option pages (IOptionsControl) beside the selected page.
    /// OK checks every page, lets each modified page take its changes and saves the configuration;
    /// Cancel rejects the changes of every page.
    /// </summary>
    public class frmOptions : Form
    {
        private readonly TreeView trvPages = new TreeView();
        private readonly Panel pnlPage = new Panel();
        private readonly Label lblCaption = new Label();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// Insertion order is the order in which OK validates and accepts pages, and the order that
        /// Pages returns.
        /// </summary>
        private readonly List<IOptionsControl> pages = new List<IOptionsControl>();

        public frmOptions()
        {
            Text = "Options";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(820, 560);

            Panel pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 40, Width = ClientSize.Width };
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            // Cancel closes the dialog through its DialogResult, with no click handler; OK has no
            // DialogResult, so the dialog stays open until btnOK_Click sets one.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // Positions come from the initial client width; the right anchor keeps both buttons at
            // the right edge when the dialog is resized.
            btnCancel.Location = new Point(ClientSize.Width - 90, 8);
            btnOK.Location = new Point(ClientSize.Width - 175, 8);
            btnOK.Click += btnOK_Click;
            pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            trvPages.Dock = DockStyle.Left;
            trvPages.Width = 200;
            trvPages.HideSelection = false;
            trvPages.AfterSelect += trvPages_AfterSelect;
            lblCaption.Dock = DockStyle.Top;
            lblCaption.Height = 24;
            lblCaption.Font = new Font(Font, FontStyle.Bold);
            lblCaption.TextAlign = ContentAlignment.MiddleLeft;
            pnlPage.Dock = DockStyle.Fill;
            pnlPage.Padding = new Padding(6);
            // Docked controls are laid out from the last one added to the first, so the button
            // panel takes the bottom and the tree the left side. The caption then takes the top to
            // the right of the tree, and the page panel fills what remains.
            Controls.Add(pnlPage);
            Controls.Add(lblCaption);
            Controls.Add(trvPages);
            Controls.Add(pnlButtons);

            TreeNode qa = trvPages.Nodes.Add("Query Analyzer");
            AddPage(qa, "General", new ctlQueryAnalyzerGeneral());
            AddPage(qa, "Object Browser", new ctlObjectBrowser());
            AddPage(qa, "Result Sets", new ctlResultSetOptions());
            AddPage(qa, "Premium Grid", new ctlPremiumGrid());
            AddPage(qa, "Excel Export", new ctlExcelExport());
            AddPage(qa, "Auto-Complete", new ctlAutoComplete());
            AddPage(qa, "Code Snippets", new ctlCodeSnippets());
            AddPage(qa, "Syntax Colors", new ctlSyntaxColors());
            AddPage(qa, "Database Highlighting", new ctlDBHiliteOptions());
            TreeNode compare = trvPages.Nodes.Add("Schema Compare");
            AddPage(compare, "General", new ctlCompareGeneral());
            AddPage(compare, "File Differences", new ctlFileDiff());
            AddPage(null, "File Associations", new ctlFileAssociations());
            AddPage(null, "Plug-ins", new ctlPlugins { Title = "Query Analyzer plug-ins", Extensions = Config.Cfg.Extensions.QAExtensions });
            // The second plug-in page exists only when generic extensions are configured, so the
            // number of pages can vary between runs.
            if (Config.Cfg.Extensions.GenericExtensions.Count > 0)
                AddPage(null, "Other Plug-ins", new ctlPlugins { IsGenericExtensionList = true, Title = "Plug-ins", Extensions = Config.Cfg.Extensions.GenericExtensions });
            trvPages.ExpandAll();
            trvPages.SelectedNode = qa.Nodes[0];
        }

        /// <summary>The pages in the order they are listed.</summary>
        public IList<IOptionsControl> Pages { get { return pages.AsReadOnly(); } }

        private void AddPage(TreeNode parent, string caption, IOptionsControl page)
        {
            // A null parent places the page at the top level of the tree.
            TreeNode node = parent == null ? trvPages.Nodes.Add(caption) : parent.Nodes.Add(caption);
            node.Tag = page;
            Control ctl = (Control)page;
            ctl.Dock = DockStyle.Fill;
            // Pages start hidden and ShowPage reveals one at a time, so every page control stays
            // alive, holding its edits, while another is shown.
            ctl.Visible = false;
            pnlPage.Controls.Add(ctl);
            pages.Add(page);
        }

        /// <summary>Shows the page of the node, or the first page under a group node.</summary>
        private void trvPages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // Group nodes have no Tag, so the loop descends through first children until it
            // reaches a page node. For example, selecting Schema Compare shows its General page
            // with the caption Schema Compare - General. A childless node without a page stops the
            // loop as it is.
            while (node.Tag == null && node.Nodes.Count > 0)
                node = node.Nodes[0];
            ShowPage(node);
        }

        private void ShowPage(TreeNode node)
        {
            foreach (IOptionsControl page in pages)
                ((Control)page).Visible = ReferenceEquals(page, node.Tag);
            // For example, File Differences under Schema Compare gives Schema Compare - File
            // Differences, while a top-level page such as Plug-ins shows only its own text.
            lblCaption.Text = node.Parent == null ? node.Text : node.Parent.Text + " - " + node.Text;
        }

        /// <summary>
        /// Searches the tree depth-first for the node tagged with the page and returns null when no
        /// node carries it.
        /// </summary>
        private TreeNode FindNode(TreeNodeCollection nodes, IOptionsControl page)
        {
            foreach (TreeNode node in nodes)
            {
                if (ReferenceEquals(node.Tag, page)) return node;
                TreeNode found = FindNode(node.Nodes, page);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// An invalid page is shown with its error and the dialog stays open; a page that refuses its
        /// changes also keeps it open. The configuration is saved once every modified page took its changes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Every page is validated before any page accepts its changes, so a single invalid
            // page stops OK before any change is taken.
            foreach (IOptionsControl page in pages)
            {
                if (!page.IsValid)
                {
                    trvPages.SelectedNode = FindNode(trvPages.Nodes, page);
                    page.ShowValidationError();
                    return;
                }
            }
            // Unmodified pages are skipped. When a page refuses its changes, the pages before it
            // in the list have already accepted theirs, and the configuration is not saved.
            foreach (IOptionsControl page in pages)
            {
                if (page.IsModified && !page.AcceptChanges())
                {
                    trvPages.SelectedNode = FindNode(trvPages.Nodes, page);
                    return;
                }
            }
            Config.Cfg.Save();
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Any close other than through OK, such as Cancel, Escape or the title bar, calls
            // RejectChanges on every page, modified or not.
            if (DialogResult != DialogResult.OK)
                foreach (IOptionsControl page in pages)
                    page.RejectChanges();
            base.OnFormClosed(e);
        }
    }
}
