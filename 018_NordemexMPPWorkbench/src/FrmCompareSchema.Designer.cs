using System;

namespace Nordemex.MPP.Workbench
{
    partial class frmCompareSchema
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCompareSchema));
            this.sbrMain = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLeftOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLeftMRU = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLeftOpenDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLeftSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRight = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRightOpenFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRightMRU = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRightOpenDB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileRightSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileGenerate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileGenerateLtoR = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileGenerateRtoL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileCompare = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewDiffOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewQuotedIdentifiers = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewEntitySchema = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuIgnoreOwner = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIgnoreSchema = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIgnoreComments = new System.Windows.Forms.ToolStripMenuItem();
            this.splitHorz = new System.Windows.Forms.SplitContainer();
            this.splitTop = new System.Windows.Forms.SplitContainer();
            this.gbxTreeLeft = new System.Windows.Forms.GroupBox();
            this.trv1 = new Nordemex.MPP.UI.NHTreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.edtSource1 = new System.Windows.Forms.TextBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSelectSource1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnLoadFromFile1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConnectDB1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRecent1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveAs1 = new System.Windows.Forms.ToolStripButton();
            this.pnlMiddle = new System.Windows.Forms.Panel();
            this.btnCompareContent = new System.Windows.Forms.Button();
            this.btnAlter2 = new System.Windows.Forms.Button();
            this.btnAlter1 = new System.Windows.Forms.Button();
            this.btnCompare = new System.Windows.Forms.Button();
            this.gbxTreeRight = new System.Windows.Forms.GroupBox();
            this.trv2 = new Nordemex.MPP.UI.NHTreeView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.edtSource2 = new System.Windows.Forms.TextBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnSelectSource2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnLoadFromFile2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnConnectDB2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRecent2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveAs2 = new System.Windows.Forms.ToolStripButton();
            this.splitBottom = new System.Windows.Forms.SplitContainer();
            this.gbxDDLLeft = new System.Windows.Forms.GroupBox();
            this.gbxDDLRight = new System.Windows.Forms.GroupBox();
            this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.dlgSaveDiff = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tbtnCompareSchemas = new System.Windows.Forms.ToolStripButton();
            this.tbtnGenerateDelta = new System.Windows.Forms.ToolStripDropDownButton();
            this.tbtnGenerateLtoR = new System.Windows.Forms.ToolStripMenuItem();
            this.tbtnGenerateRtoL = new System.Windows.Forms.ToolStripMenuItem();
            this.sbrMain.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitHorz.Panel1.SuspendLayout();
            this.splitHorz.Panel2.SuspendLayout();
            this.splitHorz.SuspendLayout();
            this.splitTop.Panel1.SuspendLayout();
            this.splitTop.Panel2.SuspendLayout();
            this.splitTop.SuspendLayout();
            this.gbxTreeLeft.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.gbxTreeRight.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.splitBottom.Panel1.SuspendLayout();
            this.splitBottom.Panel2.SuspendLayout();
            this.splitBottom.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbrMain
            // 
            this.sbrMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.sbrMain.Location = new System.Drawing.Point(0, 532);
            this.sbrMain.Name = "sbrMain";
            this.sbrMain.Size = new System.Drawing.Size(793, 22);
            this.sbrMain.TabIndex = 0;
            this.sbrMain.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 17);
            this.lblStatus.Text = "Ready";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuView});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(793, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLeft,
            this.mnuFileRight,
            this.mnuFileGenerate,
            this.mnuFileCompare});
            this.mnuFile.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.mnuFile.MergeIndex = 1;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuFileLeft
            // 
            this.mnuFileLeft.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileLeftOpenFile,
            this.mnuFileLeftMRU,
            this.mnuFileLeftOpenDB,
            this.mnuFileLeftSaveAs});
            this.mnuFileLeft.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileLeft.MergeIndex = 2;
            this.mnuFileLeft.Name = "mnuFileLeft";
            this.mnuFileLeft.Size = new System.Drawing.Size(185, 22);
            this.mnuFileLeft.Text = "&Left pane";
            // 
            // mnuFileLeftOpenFile
            // 
            this.mnuFileLeftOpenFile.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.mnuFileLeftOpenFile.Name = "mnuFileLeftOpenFile";
            this.mnuFileLeftOpenFile.Size = new System.Drawing.Size(188, 22);
            this.mnuFileLeftOpenFile.Text = "&Open NHS file...";
            this.mnuFileLeftOpenFile.Click += new System.EventHandler(this.LoadFileClicked);
            // 
            // mnuFileLeftMRU
            // 
            this.mnuFileLeftMRU.Name = "mnuFileLeftMRU";
            this.mnuFileLeftMRU.Size = new System.Drawing.Size(188, 22);
            this.mnuFileLeftMRU.Text = "&Recent files";
            // 
            // mnuFileLeftOpenDB
            // 
            this.mnuFileLeftOpenDB.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Database;
            this.mnuFileLeftOpenDB.Name = "mnuFileLeftOpenDB";
            this.mnuFileLeftOpenDB.Size = new System.Drawing.Size(188, 22);
            this.mnuFileLeftOpenDB.Text = "Load from &database...";
            this.mnuFileLeftOpenDB.Click += new System.EventHandler(this.LoadDBClicked);
            // 
            // mnuFileLeftSaveAs
            // 
            this.mnuFileLeftSaveAs.Image = global::Nordemex.MPP.Workbench.Properties.Resources.save;
            this.mnuFileLeftSaveAs.Name = "mnuFileLeftSaveAs";
            this.mnuFileLeftSaveAs.Size = new System.Drawing.Size(188, 22);
            this.mnuFileLeftSaveAs.Text = "&Save as...";
            this.mnuFileLeftSaveAs.Click += new System.EventHandler(this.SaveAsClicked);
            // 
            // mnuFileRight
            // 
            this.mnuFileRight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileRightOpenFile,
            this.mnuFileRightMRU,
            this.mnuFileRightOpenDB,
            this.mnuFileRightSaveAs});
            this.mnuFileRight.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileRight.MergeIndex = 3;
            this.mnuFileRight.Name = "mnuFileRight";
            this.mnuFileRight.Size = new System.Drawing.Size(185, 22);
            this.mnuFileRight.Text = "&Right pane";
            // 
            // mnuFileRightOpenFile
            // 
            this.mnuFileRightOpenFile.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.mnuFileRightOpenFile.Name = "mnuFileRightOpenFile";
            this.mnuFileRightOpenFile.Size = new System.Drawing.Size(188, 22);
            this.mnuFileRightOpenFile.Text = "&Open NHS file...";
            this.mnuFileRightOpenFile.Click += new System.EventHandler(this.LoadFileClicked);
            // 
            // mnuFileRightMRU
            // 
            this.mnuFileRightMRU.Name = "mnuFileRightMRU";
            this.mnuFileRightMRU.Size = new System.Drawing.Size(188, 22);
            this.mnuFileRightMRU.Text = "&Recent files";
            // 
            // mnuFileRightOpenDB
            // 
            this.mnuFileRightOpenDB.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Database;
            this.mnuFileRightOpenDB.Name = "mnuFileRightOpenDB";
            this.mnuFileRightOpenDB.Size = new System.Drawing.Size(188, 22);
            this.mnuFileRightOpenDB.Text = "Load from &database...";
            this.mnuFileRightOpenDB.Click += new System.EventHandler(this.LoadDBClicked);
            // 
            // mnuFileRightSaveAs
            // 
            this.mnuFileRightSaveAs.Image = global::Nordemex.MPP.Workbench.Properties.Resources.save;
            this.mnuFileRightSaveAs.Name = "mnuFileRightSaveAs";
            this.mnuFileRightSaveAs.Size = new System.Drawing.Size(188, 22);
            this.mnuFileRightSaveAs.Text = "&Save as...";
            this.mnuFileRightSaveAs.Click += new System.EventHandler(this.SaveAsClicked);
            // 
            // mnuFileGenerate
            // 
            this.mnuFileGenerate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileGenerateLtoR,
            this.mnuFileGenerateRtoL});
            this.mnuFileGenerate.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileGenerate.MergeIndex = 4;
            this.mnuFileGenerate.Name = "mnuFileGenerate";
            this.mnuFileGenerate.Size = new System.Drawing.Size(185, 22);
            this.mnuFileGenerate.Text = "&Generage delta script";
            // 
            // mnuFileGenerateLtoR
            // 
            this.mnuFileGenerateLtoR.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Execute;
            this.mnuFileGenerateLtoR.Name = "mnuFileGenerateLtoR";
            this.mnuFileGenerateLtoR.Size = new System.Drawing.Size(141, 22);
            this.mnuFileGenerateLtoR.Text = "&Left -> Right";
            this.mnuFileGenerateLtoR.Click += new System.EventHandler(this.btnAlter_Click);
            // 
            // mnuFileGenerateRtoL
            // 
            this.mnuFileGenerateRtoL.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Execute;
            this.mnuFileGenerateRtoL.Name = "mnuFileGenerateRtoL";
            this.mnuFileGenerateRtoL.Size = new System.Drawing.Size(141, 22);
            this.mnuFileGenerateRtoL.Text = "&Right -> Left";
            this.mnuFileGenerateRtoL.Click += new System.EventHandler(this.btnAlter_Click);
            // 
            // mnuFileCompare
            // 
            this.mnuFileCompare.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileCompare.MergeIndex = 5;
            this.mnuFileCompare.Name = "mnuFileCompare";
            this.mnuFileCompare.Size = new System.Drawing.Size(185, 22);
            this.mnuFileCompare.Text = "&Compare";
            this.mnuFileCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewDiffOnly,
            this.pmnuViewQuotedIdentifiers,
            this.pmnuViewEntitySchema,
            this.toolStripSeparator1,
            this.mnuIgnoreOwner,
            this.mnuIgnoreSchema,
            this.mnuIgnoreComments});
            this.mnuView.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.mnuView.MergeIndex = 3;
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(44, 20);
            this.mnuView.Text = "&View";
            // 
            // mnuViewDiffOnly
            // 
            this.mnuViewDiffOnly.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuViewDiffOnly.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuViewDiffOnly.Name = "mnuViewDiffOnly";
            this.mnuViewDiffOnly.Size = new System.Drawing.Size(221, 22);
            this.mnuViewDiffOnly.Text = "View &entities that differ only";
            this.mnuViewDiffOnly.Click += new System.EventHandler(this.mnuViewDiffOnly_Click);
            // 
            // pmnuViewQuotedIdentifiers
            // 
            this.pmnuViewQuotedIdentifiers.Name = "pmnuViewQuotedIdentifiers";
            this.pmnuViewQuotedIdentifiers.Size = new System.Drawing.Size(221, 22);
            this.pmnuViewQuotedIdentifiers.Text = "Script Quoted Identifiers";
            this.pmnuViewQuotedIdentifiers.Click += new System.EventHandler(this.pmnuViewQuotedIdentifiers_Click);
            // 
            // pmnuViewEntitySchema
            // 
            this.pmnuViewEntitySchema.Checked = true;
            this.pmnuViewEntitySchema.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pmnuViewEntitySchema.Name = "pmnuViewEntitySchema";
            this.pmnuViewEntitySchema.Size = new System.Drawing.Size(221, 22);
            this.pmnuViewEntitySchema.Text = "Script Entity Schema";
            this.pmnuViewEntitySchema.Click += new System.EventHandler(this.pmnuViewEntitySchema_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(218, 6);
            // 
            // mnuIgnoreOwner
            // 
            this.mnuIgnoreOwner.Name = "mnuIgnoreOwner";
            this.mnuIgnoreOwner.Size = new System.Drawing.Size(221, 22);
            this.mnuIgnoreOwner.Text = "Ignore Object Owner";
            this.mnuIgnoreOwner.Click += new System.EventHandler(this.mnuIgnoreOwner_Click);
            // 
            // mnuIgnoreSchema
            // 
            this.mnuIgnoreSchema.Name = "mnuIgnoreSchema";
            this.mnuIgnoreSchema.Size = new System.Drawing.Size(221, 22);
            this.mnuIgnoreSchema.Text = "Ignore Object Schema";
            this.mnuIgnoreSchema.Click += new System.EventHandler(this.mnuIgnoreSchema_Click);
            // 
            // mnuIgnoreComments
            // 
            this.mnuIgnoreComments.Name = "mnuIgnoreComments";
            this.mnuIgnoreComments.Size = new System.Drawing.Size(221, 22);
            this.mnuIgnoreComments.Text = "Ignore Object Comment";
            this.mnuIgnoreComments.Click += new System.EventHandler(this.mnuIgnoreComments_Click);
            // 
            // splitHorz
            // 
            this.splitHorz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHorz.Location = new System.Drawing.Point(0, 0);
            this.splitHorz.Name = "splitHorz";
            this.splitHorz.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitHorz.Panel1
            // 
            this.splitHorz.Panel1.Controls.Add(this.splitTop);
            // 
            // splitHorz.Panel2
            // 
            this.splitHorz.Panel2.Controls.Add(this.splitBottom);
            this.splitHorz.Size = new System.Drawing.Size(793, 532);
            this.splitHorz.SplitterDistance = 411;
            this.splitHorz.TabIndex = 2;
            this.splitHorz.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitHorz_SplitterMoved);
            // 
            // splitTop
            // 
            this.splitTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitTop.Location = new System.Drawing.Point(0, 0);
            this.splitTop.Name = "splitTop";
            // 
            // splitTop.Panel1
            // 
            this.splitTop.Panel1.AllowDrop = true;
            this.splitTop.Panel1.Controls.Add(this.gbxTreeLeft);
            this.splitTop.Panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Panel_DragDrop);
            this.splitTop.Panel1.DragOver += new System.Windows.Forms.DragEventHandler(this.Panel_DragOver);
            // 
            // splitTop.Panel2
            // 
            this.splitTop.Panel2.AllowDrop = true;
            this.splitTop.Panel2.Controls.Add(this.pnlMiddle);
            this.splitTop.Panel2.Controls.Add(this.gbxTreeRight);
            this.splitTop.Panel2.DragDrop += new System.Windows.Forms.DragEventHandler(this.Panel_DragDrop);
            this.splitTop.Panel2.DragOver += new System.Windows.Forms.DragEventHandler(this.Panel_DragOver);
            this.splitTop.Size = new System.Drawing.Size(793, 411);
            this.splitTop.SplitterDistance = 366;
            this.splitTop.SplitterWidth = 87;
            this.splitTop.TabIndex = 0;
            this.splitTop.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitTop_SplitterMoved);
            // 
            // gbxTreeLeft
            // 
            this.gbxTreeLeft.Controls.Add(this.trv1);
            this.gbxTreeLeft.Controls.Add(this.panel1);
            this.gbxTreeLeft.Controls.Add(this.toolStrip1);
            this.gbxTreeLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxTreeLeft.Location = new System.Drawing.Point(0, 0);
            this.gbxTreeLeft.Name = "gbxTreeLeft";
            this.gbxTreeLeft.Size = new System.Drawing.Size(366, 411);
            this.gbxTreeLeft.TabIndex = 0;
            this.gbxTreeLeft.TabStop = false;
            this.gbxTreeLeft.Text = " Schema 1 ";
            // 
            // trv1
            // 
            this.trv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trv1.HideSelection = false;
            this.trv1.Location = new System.Drawing.Point(3, 91);
            this.trv1.Name = "trv1";
            this.trv1.ShowLines = false;
            this.trv1.ShowNodeToolTips = true;
            this.trv1.Size = new System.Drawing.Size(360, 317);
            this.trv1.TabIndex = 2;
            this.trv1.OnVScroll += new Nordemex.MPP.UI.NHTreeView.ScrollingEventHandler(this.TreeScrolled);
            this.trv1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterExpand);
            this.trv1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterExpand);
            this.trv1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.edtSource1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 50);
            this.panel1.TabIndex = 1;
            // 
            // edtSource1
            // 
            this.edtSource1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtSource1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtSource1.Location = new System.Drawing.Point(0, 0);
            this.edtSource1.Multiline = true;
            this.edtSource1.Name = "edtSource1";
            this.edtSource1.ReadOnly = true;
            this.edtSource1.Size = new System.Drawing.Size(360, 50);
            this.edtSource1.TabIndex = 0;
            this.edtSource1.Text = "No schema loaded";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectSource1,
            this.btnSaveAs1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 16);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(360, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnSelectSource1
            // 
            this.btnSelectSource1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoadFromFile1,
            this.btnConnectDB1,
            this.btnRecent1});
            this.btnSelectSource1.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.btnSelectSource1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectSource1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectSource1.Name = "btnSelectSource1";
            this.btnSelectSource1.Size = new System.Drawing.Size(65, 22);
            this.btnSelectSource1.Text = "Open";
            // 
            // btnLoadFromFile1
            // 
            this.btnLoadFromFile1.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.btnLoadFromFile1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadFromFile1.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.btnLoadFromFile1.Name = "btnLoadFromFile1";
            this.btnLoadFromFile1.Size = new System.Drawing.Size(134, 22);
            this.btnLoadFromFile1.Text = "NHS &File...";
            this.btnLoadFromFile1.Click += new System.EventHandler(this.LoadFileClicked);
            // 
            // btnConnectDB1
            // 
            this.btnConnectDB1.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Database;
            this.btnConnectDB1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnConnectDB1.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.btnConnectDB1.Name = "btnConnectDB1";
            this.btnConnectDB1.Size = new System.Drawing.Size(134, 22);
            this.btnConnectDB1.Text = "&Database...";
            this.btnConnectDB1.Click += new System.EventHandler(this.LoadDBClicked);
            // 
            // btnRecent1
            // 
            this.btnRecent1.Name = "btnRecent1";
            this.btnRecent1.Size = new System.Drawing.Size(134, 22);
            this.btnRecent1.Text = "&Recent files";
            // 
            // btnSaveAs1
            // 
            this.btnSaveAs1.Image = global::Nordemex.MPP.Workbench.Properties.Resources.save;
            this.btnSaveAs1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAs1.Name = "btnSaveAs1";
            this.btnSaveAs1.Size = new System.Drawing.Size(76, 22);
            this.btnSaveAs1.Text = "Save As...";
            this.btnSaveAs1.Click += new System.EventHandler(this.SaveAsClicked);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.Controls.Add(this.btnCompareContent);
            this.pnlMiddle.Controls.Add(this.btnAlter2);
            this.pnlMiddle.Controls.Add(this.btnAlter1);
            this.pnlMiddle.Controls.Add(this.btnCompare);
            this.pnlMiddle.Location = new System.Drawing.Point(106, 91);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new System.Drawing.Size(82, 173);
            this.pnlMiddle.TabIndex = 0;
            // 
            // btnCompareContent
            // 
            this.btnCompareContent.Location = new System.Drawing.Point(4, 6);
            this.btnCompareContent.Name = "btnCompareContent";
            this.btnCompareContent.Size = new System.Drawing.Size(75, 23);
            this.btnCompareContent.TabIndex = 1;
            this.btnCompareContent.Text = "File Diff";
            this.btnCompareContent.UseVisualStyleBackColor = true;
            this.btnCompareContent.Click += new System.EventHandler(this.btnCompareContent_Click);
            // 
            // btnAlter2
            // 
            this.btnAlter2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlter2.Enabled = false;
            this.btnAlter2.Location = new System.Drawing.Point(4, 123);
            this.btnAlter2.Name = "btnAlter2";
            this.btnAlter2.Size = new System.Drawing.Size(75, 45);
            this.btnAlter2.TabIndex = 7;
            this.btnAlter2.Text = "Alter Script <<-";
            this.btnAlter2.UseVisualStyleBackColor = true;
            this.btnAlter2.Click += new System.EventHandler(this.btnAlter_Click);
            // 
            // btnAlter1
            // 
            this.btnAlter1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAlter1.Enabled = false;
            this.btnAlter1.Location = new System.Drawing.Point(4, 72);
            this.btnAlter1.Name = "btnAlter1";
            this.btnAlter1.Size = new System.Drawing.Size(75, 45);
            this.btnAlter1.TabIndex = 5;
            this.btnAlter1.Text = "Alter Script ->>";
            this.btnAlter1.UseVisualStyleBackColor = true;
            this.btnAlter1.Click += new System.EventHandler(this.btnAlter_Click);
            // 
            // btnCompare
            // 
            this.btnCompare.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCompare.Enabled = false;
            this.btnCompare.Location = new System.Drawing.Point(4, 42);
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(75, 23);
            this.btnCompare.TabIndex = 3;
            this.btnCompare.Text = "Compare";
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // gbxTreeRight
            // 
            this.gbxTreeRight.Controls.Add(this.trv2);
            this.gbxTreeRight.Controls.Add(this.panel2);
            this.gbxTreeRight.Controls.Add(this.toolStrip2);
            this.gbxTreeRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxTreeRight.Location = new System.Drawing.Point(0, 0);
            this.gbxTreeRight.Name = "gbxTreeRight";
            this.gbxTreeRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gbxTreeRight.Size = new System.Drawing.Size(340, 411);
            this.gbxTreeRight.TabIndex = 1;
            this.gbxTreeRight.TabStop = false;
            this.gbxTreeRight.Text = " Schema 2 ";
            // 
            // trv2
            // 
            this.trv2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trv2.HideSelection = false;
            this.trv2.Location = new System.Drawing.Point(3, 91);
            this.trv2.Name = "trv2";
            this.trv2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.trv2.ShowLines = false;
            this.trv2.ShowNodeToolTips = true;
            this.trv2.Size = new System.Drawing.Size(334, 317);
            this.trv2.TabIndex = 2;
            this.trv2.OnVScroll += new Nordemex.MPP.UI.NHTreeView.ScrollingEventHandler(this.TreeScrolled);
            this.trv2.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterExpand);
            this.trv2.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterExpand);
            this.trv2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeAfterSelect);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.edtSource2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 41);
            this.panel2.Name = "panel2";
            this.panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.panel2.Size = new System.Drawing.Size(334, 50);
            this.panel2.TabIndex = 1;
            // 
            // edtSource2
            // 
            this.edtSource2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtSource2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtSource2.Location = new System.Drawing.Point(0, 0);
            this.edtSource2.Multiline = true;
            this.edtSource2.Name = "edtSource2";
            this.edtSource2.ReadOnly = true;
            this.edtSource2.Size = new System.Drawing.Size(334, 50);
            this.edtSource2.TabIndex = 1;
            this.edtSource2.Text = "No schema loaded";
            // 
            // toolStrip2
            // 
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSelectSource2,
            this.btnSaveAs2});
            this.toolStrip2.Location = new System.Drawing.Point(3, 16);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStrip2.Size = new System.Drawing.Size(334, 25);
            this.toolStrip2.TabIndex = 0;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnSelectSource2
            // 
            this.btnSelectSource2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLoadFromFile2,
            this.btnConnectDB2,
            this.btnRecent2});
            this.btnSelectSource2.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.btnSelectSource2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSelectSource2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelectSource2.Name = "btnSelectSource2";
            this.btnSelectSource2.Size = new System.Drawing.Size(65, 22);
            this.btnSelectSource2.Text = "Open";
            // 
            // btnLoadFromFile2
            // 
            this.btnLoadFromFile2.Image = global::Nordemex.MPP.Workbench.Properties.Resources.open;
            this.btnLoadFromFile2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadFromFile2.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.btnLoadFromFile2.Name = "btnLoadFromFile2";
            this.btnLoadFromFile2.Size = new System.Drawing.Size(134, 22);
            this.btnLoadFromFile2.Text = "NHS &File...";
            this.btnLoadFromFile2.Click += new System.EventHandler(this.LoadFileClicked);
            // 
            // btnConnectDB2
            // 
            this.btnConnectDB2.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Database;
            this.btnConnectDB2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnConnectDB2.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.btnConnectDB2.Name = "btnConnectDB2";
            this.btnConnectDB2.Size = new System.Drawing.Size(134, 22);
            this.btnConnectDB2.Text = "&Database...";
            this.btnConnectDB2.Click += new System.EventHandler(this.LoadDBClicked);
            // 
            // btnRecent2
            // 
            this.btnRecent2.Name = "btnRecent2";
            this.btnRecent2.Size = new System.Drawing.Size(134, 22);
            this.btnRecent2.Text = "&Recent files";
            // 
            // btnSaveAs2
            // 
            this.btnSaveAs2.Image = global::Nordemex.MPP.Workbench.Properties.Resources.save;
            this.btnSaveAs2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveAs2.Name = "btnSaveAs2";
            this.btnSaveAs2.Size = new System.Drawing.Size(76, 22);
            this.btnSaveAs2.Text = "Save As...";
            this.btnSaveAs2.Click += new System.EventHandler(this.SaveAsClicked);
            // 
            // splitBottom
            // 
            this.splitBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBottom.Location = new System.Drawing.Point(0, 0);
            this.splitBottom.Name = "splitBottom";
            // 
            // splitBottom.Panel1
            // 
            this.splitBottom.Panel1.Controls.Add(this.gbxDDLLeft);
            // 
            // splitBottom.Panel2
            // 
            this.splitBottom.Panel2.Controls.Add(this.gbxDDLRight);
            this.splitBottom.Size = new System.Drawing.Size(793, 117);
            this.splitBottom.SplitterDistance = 412;
            this.splitBottom.TabIndex = 0;
            this.splitBottom.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitBottom_SplitterMoved);
            // 
            // gbxDDLLeft
            // 
            this.gbxDDLLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxDDLLeft.Location = new System.Drawing.Point(0, 0);
            this.gbxDDLLeft.Name = "gbxDDLLeft";
            this.gbxDDLLeft.Size = new System.Drawing.Size(412, 117);
            this.gbxDDLLeft.TabIndex = 1;
            this.gbxDDLLeft.TabStop = false;
            this.gbxDDLLeft.Text = " Definition 1 ";
            // 
            // gbxDDLRight
            // 
            this.gbxDDLRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxDDLRight.Location = new System.Drawing.Point(0, 0);
            this.gbxDDLRight.Name = "gbxDDLRight";
            this.gbxDDLRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gbxDDLRight.Size = new System.Drawing.Size(377, 117);
            this.gbxDDLRight.TabIndex = 1;
            this.gbxDDLRight.TabStop = false;
            this.gbxDDLRight.Text = "Definition 2";
            // 
            // dlgOpen
            // 
            this.dlgOpen.DefaultExt = "nhs";
            this.dlgOpen.Filter = "Nordemex Workbench Scripts|*.nhs|All files|*.*";
            this.dlgOpen.Title = "Load DB Schema from a file...";
            // 
            // dlgSave
            // 
            this.dlgSave.FileName = "Noname";
            this.dlgSave.Filter = "SQL Files|*.sql|Nordemex Workbench Scripts|*.nhs";
            // 
            // dlgSaveDiff
            // 
            this.dlgSaveDiff.FileName = "AlterScript";
            this.dlgSaveDiff.Filter = "SQL Files|*.sql";
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnCompareSchemas,
            this.tbtnGenerateDelta});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(793, 25);
            this.toolStrip3.TabIndex = 3;
            this.toolStrip3.Text = "toolStrip3";
            this.toolStrip3.Visible = false;
            // 
            // tbtnCompareSchemas
            // 
            this.tbtnCompareSchemas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnCompareSchemas.Name = "tbtnCompareSchemas";
            this.tbtnCompareSchemas.Size = new System.Drawing.Size(110, 22);
            this.tbtnCompareSchemas.Text = "Compare Schemas";
            this.tbtnCompareSchemas.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // tbtnGenerateDelta
            // 
            this.tbtnGenerateDelta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnGenerateLtoR,
            this.tbtnGenerateRtoL});
            this.tbtnGenerateDelta.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnGenerateDelta.Name = "tbtnGenerateDelta";
            this.tbtnGenerateDelta.Size = new System.Drawing.Size(130, 22);
            this.tbtnGenerateDelta.Text = "Generate Delta Script";
            // 
            // tbtnGenerateLtoR
            // 
            this.tbtnGenerateLtoR.Name = "tbtnGenerateLtoR";
            this.tbtnGenerateLtoR.Size = new System.Drawing.Size(171, 22);
            this.tbtnGenerateLtoR.Text = "Left to Right script";
            this.tbtnGenerateLtoR.Click += new System.EventHandler(this.tbtnGenerateLtoR_Click);
            // 
            // tbtnGenerateRtoL
            // 
            this.tbtnGenerateRtoL.Name = "tbtnGenerateRtoL";
            this.tbtnGenerateRtoL.Size = new System.Drawing.Size(171, 22);
            this.tbtnGenerateRtoL.Text = "Right to Left script";
            this.tbtnGenerateRtoL.Click += new System.EventHandler(this.tbtnGenerateRtoL_Click);
            // 
            // frmCompareSchema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 554);
            this.Controls.Add(this.splitHorz);
            this.Controls.Add(this.sbrMain);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.toolStrip3);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(650, 470);
            this.Name = "frmCompareSchema";
            this.ShowInTaskbar = false;
            this.Text = "Compare Schemas";
            this.Activated += new System.EventHandler(this.frmCompareSchema_Activated);
            this.Deactivate += new System.EventHandler(this.frmCompareSchema_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmCompareSchema_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCompareSchema_FormClosed);
            this.Load += new System.EventHandler(this.frmCompareSchema_Load);
            this.Shown += new System.EventHandler(this.frmCompareSchema_Shown);
            this.Resize += new System.EventHandler(this.frmCompareSchema_Resize);
            this.sbrMain.ResumeLayout(false);
            this.sbrMain.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitHorz.Panel1.ResumeLayout(false);
            this.splitHorz.Panel2.ResumeLayout(false);
            this.splitHorz.ResumeLayout(false);
            this.splitTop.Panel1.ResumeLayout(false);
            this.splitTop.Panel2.ResumeLayout(false);
            this.splitTop.ResumeLayout(false);
            this.gbxTreeLeft.ResumeLayout(false);
            this.gbxTreeLeft.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.gbxTreeRight.ResumeLayout(false);
            this.gbxTreeRight.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitBottom.Panel1.ResumeLayout(false);
            this.splitBottom.Panel2.ResumeLayout(false);
            this.splitBottom.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
