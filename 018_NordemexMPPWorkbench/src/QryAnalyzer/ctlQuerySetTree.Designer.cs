namespace Nordemex.MPP.Workbench.QryAnalyzer
{
    partial class ctlQuerySetTree
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlQuerySetTree));
            this.trvMain = new System.Windows.Forms.TreeView();
            this.pmnuQueryTabs = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuQueryTabsNewTab = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsCloseActive = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsCloseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsCloseAllNotRunningButActive = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsRename = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsSave = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsShell = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsShellCopyFileName = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsShellCopyFullName = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsShellCopyFullPath = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuQueryTabsShellCopyOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.imlTree = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkShowTabs = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnNewEntry = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.btnDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.bthSort = new System.Windows.Forms.ToolStripButton();
            this.btnSortReverse = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRemove = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuQueryTabs.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // trvMain
            // 
            this.trvMain.ContextMenuStrip = this.pmnuQueryTabs;
            this.trvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvMain.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.trvMain.FullRowSelect = true;
            this.trvMain.HideSelection = false;
            this.trvMain.ImageIndex = 0;
            this.trvMain.ImageList = this.imlTree;
            this.trvMain.Location = new System.Drawing.Point(0, 25);
            this.trvMain.Name = "trvMain";
            this.trvMain.SelectedImageIndex = 0;
            this.trvMain.ShowNodeToolTips = true;
            this.trvMain.ShowRootLines = false;
            this.trvMain.Size = new System.Drawing.Size(301, 385);
            this.trvMain.TabIndex = 0;
            this.trvMain.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.trvMain_DrawNode);
            this.trvMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvMain_AfterSelect);
            this.trvMain.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvMain_NodeMouseClick);
            this.trvMain.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvMain_NodeMouseDoubleClick);
            this.trvMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvMain_KeyDown);
            // 
            // pmnuQueryTabs
            // 
            this.pmnuQueryTabs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuQueryTabsNewTab,
            this.pmnuQueryTabsCloseActive,
            this.pmnuQueryTabsCloseAll,
            this.pmnuQueryTabsCloseAllNotRunningButActive,
            this.pmnuQueryTabsRename,
            this.pmnuQueryTabsSave,
            this.pmnuQueryTabsShell});
            this.pmnuQueryTabs.Name = "pmnuQueryTabs";
            this.pmnuQueryTabs.Size = new System.Drawing.Size(263, 158);
            this.pmnuQueryTabs.Opening += new System.ComponentModel.CancelEventHandler(this.pmnuQueryTabs_Opening);
            // 
            // pmnuQueryTabsNewTab
            // 
            this.pmnuQueryTabsNewTab.Image = global::Nordemex.MPP.Workbench.Properties.Resources._new;
            this.pmnuQueryTabsNewTab.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pmnuQueryTabsNewTab.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pmnuQueryTabsNewTab.Name = "pmnuQueryTabsNewTab";
            this.pmnuQueryTabsNewTab.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsNewTab.Text = "New Tab";
            this.pmnuQueryTabsNewTab.Click += new System.EventHandler(this.pmnuQueryTabsNewTab_Click);
            // 
            // pmnuQueryTabsCloseActive
            // 
            this.pmnuQueryTabsCloseActive.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Abort;
            this.pmnuQueryTabsCloseActive.Name = "pmnuQueryTabsCloseActive";
            this.pmnuQueryTabsCloseActive.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsCloseActive.Text = "Close Active";
            this.pmnuQueryTabsCloseActive.Click += new System.EventHandler(this.pmnuQueryTabsCloseActive_Click);
            // 
            // pmnuQueryTabsCloseAll
            // 
            this.pmnuQueryTabsCloseAll.Name = "pmnuQueryTabsCloseAll";
            this.pmnuQueryTabsCloseAll.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsCloseAll.Text = "Close All not Running";
            this.pmnuQueryTabsCloseAll.Click += new System.EventHandler(this.pmnuQueryTabsCloseAll_Click);
            // 
            // pmnuQueryTabsCloseAllNotRunningButActive
            // 
            this.pmnuQueryTabsCloseAllNotRunningButActive.Name = "pmnuQueryTabsCloseAllNotRunningButActive";
            this.pmnuQueryTabsCloseAllNotRunningButActive.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsCloseAllNotRunningButActive.Text = "Close All not Running Except Active";
            this.pmnuQueryTabsCloseAllNotRunningButActive.Click += new System.EventHandler(this.pmnuQueryTabsCloseAllNotRunningButActive_Click);
            // 
            // pmnuQueryTabsRename
            // 
            this.pmnuQueryTabsRename.Image = global::Nordemex.MPP.Workbench.Properties.Resources.RunToCursor;
            this.pmnuQueryTabsRename.Name = "pmnuQueryTabsRename";
            this.pmnuQueryTabsRename.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsRename.Text = "Rename";
            this.pmnuQueryTabsRename.Click += new System.EventHandler(this.pmnuQueryTabsRename_Click);
            // 
            // pmnuQueryTabsSave
            // 
            this.pmnuQueryTabsSave.Image = global::Nordemex.MPP.Workbench.Properties.Resources.save;
            this.pmnuQueryTabsSave.Name = "pmnuQueryTabsSave";
            this.pmnuQueryTabsSave.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsSave.Text = "Save SQL";
            this.pmnuQueryTabsSave.Click += new System.EventHandler(this.pmnuQueryTabsSave_Click);
            // 
            // pmnuQueryTabsShell
            // 
            this.pmnuQueryTabsShell.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuQueryTabsShellCopyFileName,
            this.pmnuQueryTabsShellCopyFullName,
            this.pmnuQueryTabsShellCopyFullPath,
            this.pmnuQueryTabsShellCopyOpenFolder});
            this.pmnuQueryTabsShell.Name = "pmnuQueryTabsShell";
            this.pmnuQueryTabsShell.Size = new System.Drawing.Size(262, 22);
            this.pmnuQueryTabsShell.Text = "Shell";
            // 
            // pmnuQueryTabsShellCopyFileName
            // 
            this.pmnuQueryTabsShellCopyFileName.Name = "pmnuQueryTabsShellCopyFileName";
            this.pmnuQueryTabsShellCopyFileName.Size = new System.Drawing.Size(201, 22);
            this.pmnuQueryTabsShellCopyFileName.Text = "Copy File Name";
            this.pmnuQueryTabsShellCopyFileName.Click += new System.EventHandler(this.pmnuQueryTabsShellCopyFileName_Click);
            // 
            // pmnuQueryTabsShellCopyFullName
            // 
            this.pmnuQueryTabsShellCopyFullName.Name = "pmnuQueryTabsShellCopyFullName";
            this.pmnuQueryTabsShellCopyFullName.Size = new System.Drawing.Size(201, 22);
            this.pmnuQueryTabsShellCopyFullName.Text = "Copy Full File Name";
            this.pmnuQueryTabsShellCopyFullName.Click += new System.EventHandler(this.pmnuQueryTabsShellCopyFullName_Click);
            // 
            // pmnuQueryTabsShellCopyFullPath
            // 
            this.pmnuQueryTabsShellCopyFullPath.Name = "pmnuQueryTabsShellCopyFullPath";
            this.pmnuQueryTabsShellCopyFullPath.Size = new System.Drawing.Size(201, 22);
            this.pmnuQueryTabsShellCopyFullPath.Text = "Copy Full File Path";
            this.pmnuQueryTabsShellCopyFullPath.Click += new System.EventHandler(this.pmnuQueryTabsShellCopyFullPath_Click);
            // 
            // pmnuQueryTabsShellCopyOpenFolder
            // 
            this.pmnuQueryTabsShellCopyOpenFolder.Name = "pmnuQueryTabsShellCopyOpenFolder";
            this.pmnuQueryTabsShellCopyOpenFolder.Size = new System.Drawing.Size(201, 22);
            this.pmnuQueryTabsShellCopyOpenFolder.Text = "Open Containing Folder";
            this.pmnuQueryTabsShellCopyOpenFolder.Click += new System.EventHandler(this.pmnuQueryTabsShellCopyOpenFolder_Click);
            // 
            // imlTree
            // 
            this.imlTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTree.ImageStream")));
            this.imlTree.TransparentColor = System.Drawing.Color.Magenta;
            this.imlTree.Images.SetKeyName(0, "Table.png");
            this.imlTree.Images.SetKeyName(1, "SP.png");
            this.imlTree.Images.SetKeyName(2, "Folder.png");
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkShowTabs);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 410);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(301, 40);
            this.panel1.TabIndex = 1;
            // 
            // chkShowTabs
            // 
            this.chkShowTabs.AutoSize = true;
            this.chkShowTabs.Checked = true;
            this.chkShowTabs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowTabs.Location = new System.Drawing.Point(4, 9);
            this.chkShowTabs.Name = "chkShowTabs";
            this.chkShowTabs.Size = new System.Drawing.Size(109, 17);
            this.chkShowTabs.TabIndex = 2;
            this.chkShowTabs.Text = "Query tabs visible";
            this.chkShowTabs.UseVisualStyleBackColor = true;
            this.chkShowTabs.CheckedChanged += new System.EventHandler(this.chkShowTabs_CheckedChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewEntry,
            this.toolStripSeparator2,
            this.btnUp,
            this.btnDown,
            this.toolStripSeparator3,
            this.bthSort,
            this.btnSortReverse,
            this.toolStripSeparator1,
            this.btnRemove});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(301, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNewEntry
            // 
            this.btnNewEntry.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewEntry.Image = global::Nordemex.MPP.Workbench.Properties.Resources._new;
            this.btnNewEntry.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewEntry.Name = "btnNewEntry";
            this.btnNewEntry.Size = new System.Drawing.Size(23, 22);
            this.btnNewEntry.Text = "Create new query tab";
            this.btnNewEntry.Click += new System.EventHandler(this.pmnuQueryTabsNewTab_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUp.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Upload;
            this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(23, 22);
            this.btnUp.Text = "Move query tab up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDown.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Download;
            this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(23, 22);
            this.btnDown.Text = "Move query tab down";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // bthSort
            // 
            this.bthSort.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bthSort.Image = global::Nordemex.MPP.Workbench.Properties.Resources.SortHS;
            this.bthSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.bthSort.Name = "bthSort";
            this.bthSort.Size = new System.Drawing.Size(23, 22);
            this.bthSort.Text = "Order query tabs alphabetically";
            this.bthSort.Click += new System.EventHandler(this.bthSort_Click);
            // 
            // btnSortReverse
            // 
            this.btnSortReverse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSortReverse.Image = global::Nordemex.MPP.Workbench.Properties.Resources.SortUpHS;
            this.btnSortReverse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSortReverse.Name = "btnSortReverse";
            this.btnSortReverse.Size = new System.Drawing.Size(23, 22);
            this.btnSortReverse.Text = "Order query tabs alphabetically (reversed order)";
            this.btnSortReverse.Click += new System.EventHandler(this.btnSortReverse_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnRemove
            // 
            this.btnRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRemove.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Remove;
            this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(29, 22);
            this.btnRemove.Text = "Close selected query tab";
            this.btnRemove.Click += new System.EventHandler(this.pmnuQueryTabsCloseActive_Click);
            // 
            // ctlQuerySetTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trvMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ctlQuerySetTree";
            this.Size = new System.Drawing.Size(301, 450);
            this.pmnuQueryTabs.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShell;
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShellCopyFileName;
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShellCopyFullName;
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShellCopyFullPath;
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsShellCopyOpenFolder;
        

        System.Windows.Forms.ToolStripButton btnSortReverse;
        System.Windows.Forms.ToolStripButton bthSort;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        System.Windows.Forms.ToolStripDropDownButton btnRemove;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        System.Windows.Forms.ToolStripButton btnDown;
        System.Windows.Forms.ToolStripButton btnUp;
        System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        System.Windows.Forms.ToolStripButton btnNewEntry;
        

        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsRename;
        System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsSave;
        #endregion

        private System.Windows.Forms.TreeView trvMain;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkShowTabs;
        private System.Windows.Forms.ContextMenuStrip pmnuQueryTabs;
        private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsNewTab;
        private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseActive;
        private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseAll;
        private System.Windows.Forms.ToolStripMenuItem pmnuQueryTabsCloseAllNotRunningButActive;
        private System.Windows.Forms.ImageList imlTree;
        private System.Windows.Forms.ToolStrip toolStrip1;
        }
}
