namespace Nordemex.MPP.Workbench
{
    partial class frmEditUDX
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditUDX));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Arguments");
			System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Returns");
			System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("State");
			this.dlgOpen = new System.Windows.Forms.OpenFileDialog();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQuerySave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSend = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileSendEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuFileCompressAndSendEmail = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditRedo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopyWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditFind = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditFindAgain = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditReplace = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuEditBookmarks = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuToggleBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoNextBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoPrevBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEnableBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuClearBookmark = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuBookmarksNumbered = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSetOrdeeredBookmark9 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuOrdeeredBookmarkSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.mnuGotoOrdeeredBookmark0 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark2 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark3 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark4 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark5 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark6 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark7 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark8 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuGotoOrdeeredBookmark9 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditOutliningExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditOutliningCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.queryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCompile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCompileRegAndRun = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUDXBuild = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUDXBuildDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuUDXBuildRelease = new System.Windows.Forms.ToolStripMenuItem();
			this.edtAdditionalCompilerArgs = new System.Windows.Forms.ToolStripTextBox();
			this.mnuUDXExplainTestQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuQueryGotoTree = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryGotoQuery = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuQueryGotoResults = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuQueryProps = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResults = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsClear = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGoto = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGotoStdOut = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGotoStdErr = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsGotoResults = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuResultsToggle = new System.Windows.Forms.ToolStripMenuItem();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnGo = new System.Windows.Forms.ToolStripSplitButton();
			this.tmnuCompile = new System.Windows.Forms.ToolStripMenuItem();
			this.tmnuCompileRegAndRun = new System.Windows.Forms.ToolStripMenuItem();
			this.tbtnProperties = new System.Windows.Forms.ToolStripButton();
			this.btnAbort = new System.Windows.Forms.ToolStripButton();
			this.lblDatabase = new System.Windows.Forms.ToolStripLabel();
			this.cbxDatabases = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cbxBuildConfig = new System.Windows.Forms.ToolStripComboBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblPos = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblUser = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFileModified = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblProgress = new System.Windows.Forms.ToolStripStatusLabel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pnlQueries = new System.Windows.Forms.Panel();
			this.imgExecuting = new System.Windows.Forms.PictureBox();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabCPP = new System.Windows.Forms.TabPage();
			this.tabTestSQL = new System.Windows.Forms.TabPage();
			this.tabResults = new System.Windows.Forms.TabControl();
			this.tabStdOut = new System.Windows.Forms.TabPage();
			this.edtStdOut = new System.Windows.Forms.RichTextBox();
			this.tabStdErr = new System.Windows.Forms.TabPage();
			this.edtStdErr = new System.Windows.Forms.RichTextBox();
			this.tabQueryResults = new System.Windows.Forms.TabPage();
			this.grdTestResult = new Nordemex.MPP.UI.MyGrid();
			this.trvParams = new System.Windows.Forms.TreeView();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.trvObjects = new System.Windows.Forms.TreeView();
			this.tmrExecTime = new System.Windows.Forms.Timer(this.components);
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.tmrFocus = new System.Windows.Forms.Timer(this.components);
			this.mnuMain.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.pnlQueries.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgExecuting)).BeginInit();
			this.tabMain.SuspendLayout();
			this.tabResults.SuspendLayout();
			this.tabStdOut.SuspendLayout();
			this.tabStdErr.SuspendLayout();
			this.tabQueryResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdTestResult)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dlgOpen
			// 
			this.dlgOpen.DefaultExt = "nwudx";
			this.dlgOpen.Filter = "UDX Files|*.nwudx|All files|*.*";
			this.dlgOpen.Title = "Open UDX File";
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.queryToolStripMenuItem,
            this.mnuResults});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(782, 24);
			this.mnuMain.TabIndex = 3;
			this.mnuMain.Text = "menuStrip1";
			this.mnuMain.Visible = false;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuQuerySaveAs,
            this.mnuQuerySave,
            this.mnuFilePrint,
            this.mnuFileSend});
			this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			this.fileToolStripMenuItem.MergeIndex = 1;
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// mnuQuerySaveAs
			// 
			this.mnuQuerySaveAs.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Save;
			this.mnuQuerySaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuQuerySaveAs.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuQuerySaveAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySaveAs.MergeIndex = 1;
			this.mnuQuerySaveAs.Name = "mnuQuerySaveAs";
			this.mnuQuerySaveAs.Size = new System.Drawing.Size(164, 22);
			this.mnuQuerySaveAs.Text = "Save UDX as...";
			this.mnuQuerySaveAs.Click += new System.EventHandler(this.mnuQuerySaveAs_Click);
			// 
			// mnuQuerySave
			// 
			this.mnuQuerySave.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Save;
			this.mnuQuerySave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuQuerySave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuQuerySave.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuQuerySave.MergeIndex = 2;
			this.mnuQuerySave.Name = "mnuQuerySave";
			this.mnuQuerySave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.mnuQuerySave.Size = new System.Drawing.Size(164, 22);
			this.mnuQuerySave.Text = "&Save UDX";
			this.mnuQuerySave.Click += new System.EventHandler(this.mnuQuerySave_Click);
			// 
			// mnuFilePrint
			// 
			this.mnuFilePrint.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFilePrint.MergeIndex = 3;
			this.mnuFilePrint.Name = "mnuFilePrint";
			this.mnuFilePrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.mnuFilePrint.Size = new System.Drawing.Size(164, 22);
			this.mnuFilePrint.Text = "Print...";
			this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
			// 
			// mnuFileSend
			// 
			this.mnuFileSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileSendEmail,
            this.mnuFileCompressAndSendEmail});
			this.mnuFileSend.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFileSend.MergeIndex = 4;
			this.mnuFileSend.Name = "mnuFileSend";
			this.mnuFileSend.Size = new System.Drawing.Size(164, 22);
			this.mnuFileSend.Text = "Send";
			// 
			// mnuFileSendEmail
			// 
			this.mnuFileSendEmail.MergeAction = System.Windows.Forms.MergeAction.Insert;
			this.mnuFileSendEmail.MergeIndex = 7;
			this.mnuFileSendEmail.Name = "mnuFileSendEmail";
			this.mnuFileSendEmail.Size = new System.Drawing.Size(265, 22);
			this.mnuFileSendEmail.Text = "To a email recipient as attachment...";
			this.mnuFileSendEmail.Click += new System.EventHandler(this.mnuFileSendEmail_Click);
			// 
			// mnuFileCompressAndSendEmail
			// 
			this.mnuFileCompressAndSendEmail.Name = "mnuFileCompressAndSendEmail";
			this.mnuFileCompressAndSendEmail.Size = new System.Drawing.Size(265, 22);
			this.mnuFileCompressAndSendEmail.Text = "Compress and email...";
			this.mnuFileCompressAndSendEmail.Click += new System.EventHandler(this.mnuFileCompressAndSendEmail_Click);
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditRedo,
            this.toolStripSeparator7,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditCopyWithHeaders,
            this.mnuEditPaste,
            this.toolStripSeparator3,
            this.mnuEditFind,
            this.mnuEditFindAgain,
            this.mnuEditReplace,
            this.toolStripSeparator4,
            this.mnuEditBookmarks,
            this.toolStripMenuItem1});
			this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.editToolStripMenuItem.MergeIndex = 2;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// mnuEditUndo
			// 
			this.mnuEditUndo.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Undo;
			this.mnuEditUndo.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditUndo.Name = "mnuEditUndo";
			this.mnuEditUndo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.mnuEditUndo.Size = new System.Drawing.Size(174, 22);
			this.mnuEditUndo.Text = "&Undo";
			this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
			// 
			// mnuEditRedo
			// 
			this.mnuEditRedo.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Redo;
			this.mnuEditRedo.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditRedo.Name = "mnuEditRedo";
			this.mnuEditRedo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.mnuEditRedo.Size = new System.Drawing.Size(174, 22);
			this.mnuEditRedo.Text = "Redo";
			this.mnuEditRedo.Click += new System.EventHandler(this.mnuEditRedo_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(171, 6);
			// 
			// mnuEditCut
			// 
			this.mnuEditCut.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Cut;
			this.mnuEditCut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCut.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCut.Name = "mnuEditCut";
			this.mnuEditCut.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.mnuEditCut.Size = new System.Drawing.Size(174, 22);
			this.mnuEditCut.Text = "C&ut";
			this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Copy;
			this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.mnuEditCopy.Size = new System.Drawing.Size(174, 22);
			this.mnuEditCopy.Text = "&Copy";
			this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
			// 
			// mnuEditCopyWithHeaders
			// 
			this.mnuEditCopyWithHeaders.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Copy;
			this.mnuEditCopyWithHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopyWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopyWithHeaders.Name = "mnuEditCopyWithHeaders";
			this.mnuEditCopyWithHeaders.Size = new System.Drawing.Size(174, 22);
			this.mnuEditCopyWithHeaders.Text = "Copy with &Headers";
			this.mnuEditCopyWithHeaders.Click += new System.EventHandler(this.mnuEditCopyWithHeaders_Click);
			// 
			// mnuEditPaste
			// 
			this.mnuEditPaste.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Paste;
			this.mnuEditPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditPaste.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditPaste.Name = "mnuEditPaste";
			this.mnuEditPaste.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.mnuEditPaste.Size = new System.Drawing.Size(174, 22);
			this.mnuEditPaste.Text = "&Paste";
			this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(171, 6);
			// 
			// mnuEditFind
			// 
			this.mnuEditFind.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Search;
			this.mnuEditFind.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditFind.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditFind.Name = "mnuEditFind";
			this.mnuEditFind.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.mnuEditFind.Size = new System.Drawing.Size(174, 22);
			this.mnuEditFind.Text = "&Find...";
			this.mnuEditFind.Click += new System.EventHandler(this.mnuEditFind_Click);
			// 
			// mnuEditFindAgain
			// 
			this.mnuEditFindAgain.Name = "mnuEditFindAgain";
			this.mnuEditFindAgain.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.mnuEditFindAgain.Size = new System.Drawing.Size(174, 22);
			this.mnuEditFindAgain.Text = "Find Again";
			this.mnuEditFindAgain.Click += new System.EventHandler(this.mnuEditFindAgain_Click);
			// 
			// mnuEditReplace
			// 
			this.mnuEditReplace.Name = "mnuEditReplace";
			this.mnuEditReplace.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
			this.mnuEditReplace.Size = new System.Drawing.Size(174, 22);
			this.mnuEditReplace.Text = "&Replace...";
			this.mnuEditReplace.Click += new System.EventHandler(this.mnuEditReplace_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(171, 6);
			// 
			// mnuEditBookmarks
			// 
			this.mnuEditBookmarks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuToggleBookmark,
            this.mnuGotoNextBookmark,
            this.mnuGotoPrevBookmark,
            this.mnuEnableBookmark,
            this.mnuClearBookmark,
            this.mnuBookmarksNumbered});
			this.mnuEditBookmarks.Name = "mnuEditBookmarks";
			this.mnuEditBookmarks.Size = new System.Drawing.Size(174, 22);
			this.mnuEditBookmarks.Text = "&Bookmarks";
			// 
			// mnuToggleBookmark
			// 
			this.mnuToggleBookmark.Name = "mnuToggleBookmark";
			this.mnuToggleBookmark.ShortcutKeys = System.Windows.Forms.Keys.F9;
			this.mnuToggleBookmark.Size = new System.Drawing.Size(282, 22);
			this.mnuToggleBookmark.Text = "&Toggle Bookmark";
			this.mnuToggleBookmark.Click += new System.EventHandler(this.mnuToggleBookmark_Click);
			// 
			// mnuGotoNextBookmark
			// 
			this.mnuGotoNextBookmark.Name = "mnuGotoNextBookmark";
			this.mnuGotoNextBookmark.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
						| System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoNextBookmark.Size = new System.Drawing.Size(282, 22);
			this.mnuGotoNextBookmark.Text = "Goto &Next Bookmark";
			this.mnuGotoNextBookmark.Click += new System.EventHandler(this.mnuGotoNextBookmark_Click);
			// 
			// mnuGotoPrevBookmark
			// 
			this.mnuGotoPrevBookmark.Name = "mnuGotoPrevBookmark";
			this.mnuGotoPrevBookmark.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoPrevBookmark.Size = new System.Drawing.Size(282, 22);
			this.mnuGotoPrevBookmark.Text = "Goto &Previous Bookmark";
			this.mnuGotoPrevBookmark.Click += new System.EventHandler(this.mnuGotoPrevBookmark_Click);
			// 
			// mnuEnableBookmark
			// 
			this.mnuEnableBookmark.Name = "mnuEnableBookmark";
			this.mnuEnableBookmark.Size = new System.Drawing.Size(282, 22);
			this.mnuEnableBookmark.Text = "Enable/Disable Bookmark";
			this.mnuEnableBookmark.Click += new System.EventHandler(this.mnuEnableBookmark_Click);
			// 
			// mnuClearBookmark
			// 
			this.mnuClearBookmark.Name = "mnuClearBookmark";
			this.mnuClearBookmark.Size = new System.Drawing.Size(282, 22);
			this.mnuClearBookmark.Text = "&Clear Bookmarks";
			this.mnuClearBookmark.Click += new System.EventHandler(this.mnuClearBookmark_Click);
			// 
			// mnuBookmarksNumbered
			// 
			this.mnuBookmarksNumbered.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSetOrdeeredBookmark0,
            this.mnuSetOrdeeredBookmark1,
            this.mnuSetOrdeeredBookmark2,
            this.mnuSetOrdeeredBookmark3,
            this.mnuSetOrdeeredBookmark4,
            this.mnuSetOrdeeredBookmark5,
            this.mnuSetOrdeeredBookmark6,
            this.mnuSetOrdeeredBookmark7,
            this.mnuSetOrdeeredBookmark8,
            this.mnuSetOrdeeredBookmark9,
            this.mnuOrdeeredBookmarkSeparator,
            this.mnuGotoOrdeeredBookmark0,
            this.mnuGotoOrdeeredBookmark1,
            this.mnuGotoOrdeeredBookmark2,
            this.mnuGotoOrdeeredBookmark3,
            this.mnuGotoOrdeeredBookmark4,
            this.mnuGotoOrdeeredBookmark5,
            this.mnuGotoOrdeeredBookmark6,
            this.mnuGotoOrdeeredBookmark7,
            this.mnuGotoOrdeeredBookmark8,
            this.mnuGotoOrdeeredBookmark9});
			this.mnuBookmarksNumbered.Name = "mnuBookmarksNumbered";
			this.mnuBookmarksNumbered.Size = new System.Drawing.Size(282, 22);
			this.mnuBookmarksNumbered.Text = "Numbered";
			// 
			// mnuSetOrdeeredBookmark0
			// 
			this.mnuSetOrdeeredBookmark0.Name = "mnuSetOrdeeredBookmark0";
			this.mnuSetOrdeeredBookmark0.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark0.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark0.Text = "Set bookmark 0";
			this.mnuSetOrdeeredBookmark0.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark1
			// 
			this.mnuSetOrdeeredBookmark1.Name = "mnuSetOrdeeredBookmark1";
			this.mnuSetOrdeeredBookmark1.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark1.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark1.Text = "Set bookmark 1";
			this.mnuSetOrdeeredBookmark1.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark2
			// 
			this.mnuSetOrdeeredBookmark2.Name = "mnuSetOrdeeredBookmark2";
			this.mnuSetOrdeeredBookmark2.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark2.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark2.Text = "Set bookmark 2";
			this.mnuSetOrdeeredBookmark2.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark3
			// 
			this.mnuSetOrdeeredBookmark3.Name = "mnuSetOrdeeredBookmark3";
			this.mnuSetOrdeeredBookmark3.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark3.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark3.Text = "Set bookmark 3";
			this.mnuSetOrdeeredBookmark3.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark4
			// 
			this.mnuSetOrdeeredBookmark4.Name = "mnuSetOrdeeredBookmark4";
			this.mnuSetOrdeeredBookmark4.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark4.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark4.Text = "Set bookmark 4";
			this.mnuSetOrdeeredBookmark4.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark5
			// 
			this.mnuSetOrdeeredBookmark5.Name = "mnuSetOrdeeredBookmark5";
			this.mnuSetOrdeeredBookmark5.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark5.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark5.Text = "Set bookmark 5";
			this.mnuSetOrdeeredBookmark5.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark6
			// 
			this.mnuSetOrdeeredBookmark6.Name = "mnuSetOrdeeredBookmark6";
			this.mnuSetOrdeeredBookmark6.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark6.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark6.Text = "Set bookmark 6";
			this.mnuSetOrdeeredBookmark6.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark7
			// 
			this.mnuSetOrdeeredBookmark7.Name = "mnuSetOrdeeredBookmark7";
			this.mnuSetOrdeeredBookmark7.ShortcutKeys = ((System.Windows.Forms.Keys)((((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
						| System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark7.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark7.Text = "Set bookmark 7";
			this.mnuSetOrdeeredBookmark7.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark8
			// 
			this.mnuSetOrdeeredBookmark8.Name = "mnuSetOrdeeredBookmark8";
			this.mnuSetOrdeeredBookmark8.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark8.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark8.Text = "Set bookmark 8";
			this.mnuSetOrdeeredBookmark8.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuSetOrdeeredBookmark9
			// 
			this.mnuSetOrdeeredBookmark9.Name = "mnuSetOrdeeredBookmark9";
			this.mnuSetOrdeeredBookmark9.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuSetOrdeeredBookmark9.Size = new System.Drawing.Size(251, 22);
			this.mnuSetOrdeeredBookmark9.Text = "Set bookmark 9";
			this.mnuSetOrdeeredBookmark9.Click += new System.EventHandler(this.mnuSetNumberedBookmark_Click);
			// 
			// mnuOrdeeredBookmarkSeparator
			// 
			this.mnuOrdeeredBookmarkSeparator.Name = "mnuOrdeeredBookmarkSeparator";
			this.mnuOrdeeredBookmarkSeparator.Size = new System.Drawing.Size(248, 6);
			// 
			// mnuGotoOrdeeredBookmark0
			// 
			this.mnuGotoOrdeeredBookmark0.Name = "mnuGotoOrdeeredBookmark0";
			this.mnuGotoOrdeeredBookmark0.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark0.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark0.Text = "Goto bookmark 0";
			this.mnuGotoOrdeeredBookmark0.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark1
			// 
			this.mnuGotoOrdeeredBookmark1.Name = "mnuGotoOrdeeredBookmark1";
			this.mnuGotoOrdeeredBookmark1.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark1.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark1.Text = "Goto bookmark 1";
			this.mnuGotoOrdeeredBookmark1.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark2
			// 
			this.mnuGotoOrdeeredBookmark2.Name = "mnuGotoOrdeeredBookmark2";
			this.mnuGotoOrdeeredBookmark2.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark2.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark2.Text = "Goto bookmark 2";
			this.mnuGotoOrdeeredBookmark2.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark3
			// 
			this.mnuGotoOrdeeredBookmark3.Name = "mnuGotoOrdeeredBookmark3";
			this.mnuGotoOrdeeredBookmark3.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark3.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark3.Text = "Goto bookmark 3";
			this.mnuGotoOrdeeredBookmark3.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark4
			// 
			this.mnuGotoOrdeeredBookmark4.Name = "mnuGotoOrdeeredBookmark4";
			this.mnuGotoOrdeeredBookmark4.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark4.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark4.Text = "Goto bookmark 4";
			this.mnuGotoOrdeeredBookmark4.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark5
			// 
			this.mnuGotoOrdeeredBookmark5.Name = "mnuGotoOrdeeredBookmark5";
			this.mnuGotoOrdeeredBookmark5.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark5.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark5.Text = "Goto bookmark 5";
			this.mnuGotoOrdeeredBookmark5.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark6
			// 
			this.mnuGotoOrdeeredBookmark6.Name = "mnuGotoOrdeeredBookmark6";
			this.mnuGotoOrdeeredBookmark6.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark6.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark6.Text = "Goto bookmark 6";
			this.mnuGotoOrdeeredBookmark6.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark7
			// 
			this.mnuGotoOrdeeredBookmark7.Name = "mnuGotoOrdeeredBookmark7";
			this.mnuGotoOrdeeredBookmark7.ShortcutKeys = ((System.Windows.Forms.Keys)(((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton)
						| System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark7.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark7.Text = "Goto bookmark 7";
			this.mnuGotoOrdeeredBookmark7.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark8
			// 
			this.mnuGotoOrdeeredBookmark8.Name = "mnuGotoOrdeeredBookmark8";
			this.mnuGotoOrdeeredBookmark8.ShortcutKeys = ((System.Windows.Forms.Keys)(((((System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark8.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark8.Text = "Goto bookmark 8";
			this.mnuGotoOrdeeredBookmark8.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// mnuGotoOrdeeredBookmark9
			// 
			this.mnuGotoOrdeeredBookmark9.Name = "mnuGotoOrdeeredBookmark9";
			this.mnuGotoOrdeeredBookmark9.ShortcutKeys = ((System.Windows.Forms.Keys)((((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.Back)
						| System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuGotoOrdeeredBookmark9.Size = new System.Drawing.Size(251, 22);
			this.mnuGotoOrdeeredBookmark9.Text = "Goto bookmark 9";
			this.mnuGotoOrdeeredBookmark9.Click += new System.EventHandler(this.mnuGotoNumberedBookmark_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditOutliningExpand,
            this.mnuEditOutliningCollapse});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(174, 22);
			this.toolStripMenuItem1.Text = "&Outlining";
			// 
			// mnuEditOutliningExpand
			// 
			this.mnuEditOutliningExpand.Name = "mnuEditOutliningExpand";
			this.mnuEditOutliningExpand.Size = new System.Drawing.Size(119, 22);
			this.mnuEditOutliningExpand.Text = "&Expand";
			this.mnuEditOutliningExpand.Click += new System.EventHandler(this.mnuEditOutliningExpand_Click);
			// 
			// mnuEditOutliningCollapse
			// 
			this.mnuEditOutliningCollapse.Name = "mnuEditOutliningCollapse";
			this.mnuEditOutliningCollapse.Size = new System.Drawing.Size(119, 22);
			this.mnuEditOutliningCollapse.Text = "&Collapse";
			this.mnuEditOutliningCollapse.Click += new System.EventHandler(this.mnuEditOutliningCollapse_Click);
			// 
			// queryToolStripMenuItem
			// 
			this.queryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCompile,
            this.mnuCompileRegAndRun,
            this.mnuUDXBuild,
            this.edtAdditionalCompilerArgs,
            this.mnuUDXExplainTestQuery,
            this.toolStripSeparator2,
            this.mnuQueryGotoTree,
            this.mnuQueryGotoQuery,
            this.mnuQueryGotoResults,
            this.toolStripSeparator1,
            this.mnuQueryProps});
			this.queryToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.queryToolStripMenuItem.MergeIndex = 4;
			this.queryToolStripMenuItem.Name = "queryToolStripMenuItem";
			this.queryToolStripMenuItem.Size = new System.Drawing.Size(42, 20);
			this.queryToolStripMenuItem.Text = "&UDX";
			// 
			// mnuCompile
			// 
			this.mnuCompile.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Execute;
			this.mnuCompile.Name = "mnuCompile";
			this.mnuCompile.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.mnuCompile.Size = new System.Drawing.Size(207, 22);
			this.mnuCompile.Text = "&Build && Create";
			this.mnuCompile.Click += new System.EventHandler(this.mnuCompile_Click);
			// 
			// mnuCompileRegAndRun
			// 
			this.mnuCompileRegAndRun.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Execute;
			this.mnuCompileRegAndRun.Name = "mnuCompileRegAndRun";
			this.mnuCompileRegAndRun.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuCompileRegAndRun.Size = new System.Drawing.Size(207, 22);
			this.mnuCompileRegAndRun.Text = "Build && Create && R&un";
			this.mnuCompileRegAndRun.Click += new System.EventHandler(this.mnuCompileRegAndRun_Click);
			// 
			// mnuUDXBuild
			// 
			this.mnuUDXBuild.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUDXBuildDebug,
            this.mnuUDXBuildRelease});
			this.mnuUDXBuild.Name = "mnuUDXBuild";
			this.mnuUDXBuild.Size = new System.Drawing.Size(207, 22);
			this.mnuUDXBuild.Text = "&Build Configuration";
			// 
			// mnuUDXBuildDebug
			// 
			this.mnuUDXBuildDebug.Name = "mnuUDXBuildDebug";
			this.mnuUDXBuildDebug.Size = new System.Drawing.Size(113, 22);
			this.mnuUDXBuildDebug.Text = "&Debug";
			this.mnuUDXBuildDebug.Click += new System.EventHandler(this.mnuUDXBuildDebug_Click);
			// 
			// mnuUDXBuildRelease
			// 
			this.mnuUDXBuildRelease.Checked = true;
			this.mnuUDXBuildRelease.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuUDXBuildRelease.Name = "mnuUDXBuildRelease";
			this.mnuUDXBuildRelease.Size = new System.Drawing.Size(113, 22);
			this.mnuUDXBuildRelease.Text = "&Release";
			this.mnuUDXBuildRelease.Click += new System.EventHandler(this.mnuUDXBuildRelease_Click);
			// 
			// edtAdditionalCompilerArgs
			// 
			this.edtAdditionalCompilerArgs.AutoSize = false;
			this.edtAdditionalCompilerArgs.MaxLength = 4096;
			this.edtAdditionalCompilerArgs.Name = "edtAdditionalCompilerArgs";
			this.edtAdditionalCompilerArgs.Size = new System.Drawing.Size(100, 21);
			this.edtAdditionalCompilerArgs.ToolTipText = resources.GetString("edtAdditionalCompilerArgs.ToolTipText");
			// 
			// mnuUDXExplainTestQuery
			// 
			this.mnuUDXExplainTestQuery.Name = "mnuUDXExplainTestQuery";
			this.mnuUDXExplainTestQuery.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.mnuUDXExplainTestQuery.Size = new System.Drawing.Size(207, 22);
			this.mnuUDXExplainTestQuery.Text = "E&xplain Test Query";
			this.mnuUDXExplainTestQuery.Click += new System.EventHandler(this.mnuUDXExplainTestQuery_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(204, 6);
			// 
			// mnuQueryGotoTree
			// 
			this.mnuQueryGotoTree.Name = "mnuQueryGotoTree";
			this.mnuQueryGotoTree.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt)));
			this.mnuQueryGotoTree.Size = new System.Drawing.Size(207, 22);
			this.mnuQueryGotoTree.Text = "Go to &tree";
			this.mnuQueryGotoTree.Click += new System.EventHandler(this.mnuQueryGotoTree_Click);
			// 
			// mnuQueryGotoQuery
			// 
			this.mnuQueryGotoQuery.Name = "mnuQueryGotoQuery";
			this.mnuQueryGotoQuery.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Q | System.Windows.Forms.Keys.Alt)));
			this.mnuQueryGotoQuery.Size = new System.Drawing.Size(207, 22);
			this.mnuQueryGotoQuery.Text = "Go to &query";
			this.mnuQueryGotoQuery.Click += new System.EventHandler(this.mnuQueryGotoQuery_Click);
			// 
			// mnuQueryGotoResults
			// 
			this.mnuQueryGotoResults.Name = "mnuQueryGotoResults";
			this.mnuQueryGotoResults.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
			this.mnuQueryGotoResults.Size = new System.Drawing.Size(207, 22);
			this.mnuQueryGotoResults.Text = "Go to &results";
			this.mnuQueryGotoResults.Click += new System.EventHandler(this.mnuQueryGotoResults_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
			// 
			// mnuQueryProps
			// 
			this.mnuQueryProps.Name = "mnuQueryProps";
			this.mnuQueryProps.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton)
						| System.Windows.Forms.Keys.Back)
						| System.Windows.Forms.Keys.Alt)));
			this.mnuQueryProps.Size = new System.Drawing.Size(207, 22);
			this.mnuQueryProps.Text = "&Properties...";
			this.mnuQueryProps.Click += new System.EventHandler(this.mnuQueryProps_Click);
			// 
			// mnuResults
			// 
			this.mnuResults.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResultsClear,
            this.mnuResultsGoto,
            this.mnuResultsToggle});
			this.mnuResults.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.mnuResults.MergeIndex = 5;
			this.mnuResults.Name = "mnuResults";
			this.mnuResults.Size = new System.Drawing.Size(56, 20);
			this.mnuResults.Text = "&Results";
			// 
			// mnuResultsClear
			// 
			this.mnuResultsClear.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Abort;
			this.mnuResultsClear.Name = "mnuResultsClear";
			this.mnuResultsClear.Size = new System.Drawing.Size(152, 22);
			this.mnuResultsClear.Text = "&Clear";
			this.mnuResultsClear.Click += new System.EventHandler(this.mnuResultsClear_Click);
			// 
			// mnuResultsGoto
			// 
			this.mnuResultsGoto.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuResultsGotoStdOut,
            this.mnuResultsGotoStdErr,
            this.mnuResultsGotoResults});
			this.mnuResultsGoto.Name = "mnuResultsGoto";
			this.mnuResultsGoto.Size = new System.Drawing.Size(152, 22);
			this.mnuResultsGoto.Text = "&Go to";
			// 
			// mnuResultsGotoStdOut
			// 
			this.mnuResultsGotoStdOut.Name = "mnuResultsGotoStdOut";
			this.mnuResultsGotoStdOut.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.ShiftKey | System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)));
			this.mnuResultsGotoStdOut.Size = new System.Drawing.Size(202, 22);
			this.mnuResultsGotoStdOut.Tag = "0";
			this.mnuResultsGotoStdOut.Text = "Standard &Output";
			this.mnuResultsGotoStdOut.Click += new System.EventHandler(this.mnuResultsGotoStdOut_Click);
			// 
			// mnuResultsGotoStdErr
			// 
			this.mnuResultsGotoStdErr.Name = "mnuResultsGotoStdErr";
			this.mnuResultsGotoStdErr.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)));
			this.mnuResultsGotoStdErr.Size = new System.Drawing.Size(202, 22);
			this.mnuResultsGotoStdErr.Tag = "1";
			this.mnuResultsGotoStdErr.Text = "Standard &Error";
			this.mnuResultsGotoStdErr.Click += new System.EventHandler(this.mnuResultsGotoStdErr_Click);
			// 
			// mnuResultsGotoResults
			// 
			this.mnuResultsGotoResults.Name = "mnuResultsGotoResults";
			this.mnuResultsGotoResults.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.ShiftKey)
						| System.Windows.Forms.Keys.Space)
						| System.Windows.Forms.Keys.Control)));
			this.mnuResultsGotoResults.Size = new System.Drawing.Size(202, 22);
			this.mnuResultsGotoResults.Tag = "2";
			this.mnuResultsGotoResults.Text = "Test &Result";
			this.mnuResultsGotoResults.Click += new System.EventHandler(this.mnuResultsGotoResults_Click);
			// 
			// mnuResultsToggle
			// 
			this.mnuResultsToggle.Name = "mnuResultsToggle";
			this.mnuResultsToggle.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Control)));
			this.mnuResultsToggle.Size = new System.Drawing.Size(152, 22);
			this.mnuResultsToggle.Text = "Toggle";
			this.mnuResultsToggle.Click += new System.EventHandler(this.mnuResultsToggle_Click);
			// 
			// dlgSave
			// 
			this.dlgSave.DefaultExt = "nwudx";
			this.dlgSave.FileName = "NoName.nwudx";
			this.dlgSave.Filter = "UDX Files|*.nwudx|All files|*.*";
			this.dlgSave.Title = "Save UDX As";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGo,
            this.tbtnProperties,
            this.btnAbort,
            this.lblDatabase,
            this.cbxDatabases,
            this.toolStripLabel1,
            this.cbxBuildConfig});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(782, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// btnGo
			// 
			this.btnGo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmnuCompile,
            this.tmnuCompileRegAndRun});
			this.btnGo.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Execute;
			this.btnGo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(54, 22);
			this.btnGo.Text = "Go";
			// 
			// tmnuCompile
			// 
			this.tmnuCompile.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Execute;
			this.tmnuCompile.Name = "tmnuCompile";
			this.tmnuCompile.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.tmnuCompile.Size = new System.Drawing.Size(207, 22);
			this.tmnuCompile.Text = "Build && Create";
			this.tmnuCompile.Click += new System.EventHandler(this.mnuCompile_Click);
			// 
			// tmnuCompileRegAndRun
			// 
			this.tmnuCompileRegAndRun.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Execute;
			this.tmnuCompileRegAndRun.Name = "tmnuCompileRegAndRun";
			this.tmnuCompileRegAndRun.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.tmnuCompileRegAndRun.Size = new System.Drawing.Size(207, 22);
			this.tmnuCompileRegAndRun.Text = "Build && Create && Run";
			this.tmnuCompileRegAndRun.Click += new System.EventHandler(this.mnuCompileRegAndRun_Click);
			// 
			// tbtnProperties
			// 
			this.tbtnProperties.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Info;
			this.tbtnProperties.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnProperties.Name = "tbtnProperties";
			this.tbtnProperties.Size = new System.Drawing.Size(80, 22);
			this.tbtnProperties.Text = "Properties";
			this.tbtnProperties.Click += new System.EventHandler(this.mnuQueryProps_Click);
			// 
			// btnAbort
			// 
			this.btnAbort.Enabled = false;
			this.btnAbort.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Abort;
			this.btnAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.Size = new System.Drawing.Size(57, 22);
			this.btnAbort.Text = "Abort";
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// lblDatabase
			// 
			this.lblDatabase.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Database;
			this.lblDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDatabase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblDatabase.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblDatabase.Size = new System.Drawing.Size(84, 22);
			this.lblDatabase.Text = "Database:";
			this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// cbxDatabases
			// 
			this.cbxDatabases.DropDownHeight = 400;
			this.cbxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDatabases.DropDownWidth = 300;
			this.cbxDatabases.Enabled = false;
			this.cbxDatabases.IntegralHeight = false;
			this.cbxDatabases.Name = "cbxDatabases";
			this.cbxDatabases.Size = new System.Drawing.Size(250, 25);
			this.cbxDatabases.Sorted = true;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(37, 22);
			this.toolStripLabel1.Text = "Build:";
			// 
			// cbxBuildConfig
			// 
			this.cbxBuildConfig.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxBuildConfig.Items.AddRange(new object[] {
            "Debug",
            "Release"});
			this.cbxBuildConfig.Name = "cbxBuildConfig";
			this.cbxBuildConfig.Size = new System.Drawing.Size(121, 25);
			this.cbxBuildConfig.ToolTipText = "Specifies the build configuration";
			this.cbxBuildConfig.SelectedIndexChanged += new System.EventHandler(this.cbxBuildConfig_SelectedIndexChanged);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblPos,
            this.lblUser,
            this.lblFileModified,
            this.lblFileName,
            this.lblProgress});
			this.statusStrip1.Location = new System.Drawing.Point(0, 467);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(782, 24);
			this.statusStrip1.TabIndex = 4;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = false;
			this.lblStatus.MergeIndex = 0;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.lblStatus.Size = new System.Drawing.Size(100, 19);
			this.lblStatus.Text = "Ready";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblPos
			// 
			this.lblPos.AutoSize = false;
			this.lblPos.MergeIndex = 1;
			this.lblPos.Name = "lblPos";
			this.lblPos.Size = new System.Drawing.Size(150, 19);
			this.lblPos.Text = "Pos: 0";
			// 
			// lblUser
			// 
			this.lblUser.AutoSize = false;
			this.lblUser.Image = global::Nordemex.MPP.Netezza.Properties.Resources.user;
			this.lblUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblUser.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.lblUser.MergeIndex = 2;
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(100, 19);
			this.lblUser.Text = "user";
			this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblFileModified
			// 
			this.lblFileModified.AutoSize = false;
			this.lblFileModified.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.lblFileModified.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblFileModified.MergeIndex = 3;
			this.lblFileModified.Name = "lblFileModified";
			this.lblFileModified.Size = new System.Drawing.Size(13, 19);
			this.lblFileModified.Text = "*";
			// 
			// lblFileName
			// 
			this.lblFileName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.lblFileName.MergeIndex = 4;
			this.lblFileName.Name = "lblFileName";
			this.lblFileName.Size = new System.Drawing.Size(12, 19);
			this.lblFileName.Text = "_";
			// 
			// lblProgress
			// 
			this.lblProgress.Image = global::Nordemex.MPP.Netezza.Properties.Resources.ProgressStatusBar;
			this.lblProgress.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProgress.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblProgress.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.lblProgress.Name = "lblProgress";
			this.lblProgress.Size = new System.Drawing.Size(392, 19);
			this.lblProgress.Spring = true;
			this.lblProgress.Text = "_";
			this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblProgress.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			this.lblProgress.ToolTipText = "Working, please wait...";
			this.lblProgress.Visible = false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.pnlQueries);
			this.splitContainer1.Panel1MinSize = 100;
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tabResults);
			this.splitContainer1.Panel2MinSize = 100;
			this.splitContainer1.Size = new System.Drawing.Size(584, 467);
			this.splitContainer1.SplitterDistance = 336;
			this.splitContainer1.TabIndex = 3;
			// 
			// pnlQueries
			// 
			this.pnlQueries.Controls.Add(this.imgExecuting);
			this.pnlQueries.Controls.Add(this.tabMain);
			this.pnlQueries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlQueries.Location = new System.Drawing.Point(0, 0);
			this.pnlQueries.Name = "pnlQueries";
			this.pnlQueries.Size = new System.Drawing.Size(584, 336);
			this.pnlQueries.TabIndex = 4;
			// 
			// imgExecuting
			// 
			this.imgExecuting.BackColor = System.Drawing.SystemColors.Window;
			this.imgExecuting.Image = global::Nordemex.MPP.Netezza.Properties.Resources.ProgressMain;
			this.imgExecuting.Location = new System.Drawing.Point(45, 63);
			this.imgExecuting.Margin = new System.Windows.Forms.Padding(0);
			this.imgExecuting.Name = "imgExecuting";
			this.imgExecuting.Size = new System.Drawing.Size(32, 32);
			this.imgExecuting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.imgExecuting.TabIndex = 0;
			this.imgExecuting.TabStop = false;
			this.imgExecuting.UseWaitCursor = true;
			this.imgExecuting.Visible = false;
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabCPP);
			this.tabMain.Controls.Add(this.tabTestSQL);
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(584, 336);
			this.tabMain.TabIndex = 0;
			this.tabMain.Tag = "1";
			this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
			this.tabMain.Resize += new System.EventHandler(this.tabMain_Resize);
			// 
			// tabCPP
			// 
			this.tabCPP.Location = new System.Drawing.Point(4, 22);
			this.tabCPP.Margin = new System.Windows.Forms.Padding(0);
			this.tabCPP.Name = "tabCPP";
			this.tabCPP.Size = new System.Drawing.Size(576, 310);
			this.tabCPP.TabIndex = 1;
			this.tabCPP.Text = "Source Code";
			// 
			// tabTestSQL
			// 
			this.tabTestSQL.Location = new System.Drawing.Point(4, 22);
			this.tabTestSQL.Name = "tabTestSQL";
			this.tabTestSQL.Padding = new System.Windows.Forms.Padding(3);
			this.tabTestSQL.Size = new System.Drawing.Size(576, 310);
			this.tabTestSQL.TabIndex = 2;
			this.tabTestSQL.Text = "Test Query";
			this.tabTestSQL.UseVisualStyleBackColor = true;
			// 
			// tabResults
			// 
			this.tabResults.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabResults.Controls.Add(this.tabStdOut);
			this.tabResults.Controls.Add(this.tabStdErr);
			this.tabResults.Controls.Add(this.tabQueryResults);
			this.tabResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabResults.Location = new System.Drawing.Point(0, 0);
			this.tabResults.Name = "tabResults";
			this.tabResults.SelectedIndex = 0;
			this.tabResults.Size = new System.Drawing.Size(584, 127);
			this.tabResults.TabIndex = 0;
			this.tabResults.SelectedIndexChanged += new System.EventHandler(this.tabResults_SelectedIndexChanged);
			// 
			// tabStdOut
			// 
			this.tabStdOut.Controls.Add(this.edtStdOut);
			this.tabStdOut.Location = new System.Drawing.Point(4, 4);
			this.tabStdOut.Name = "tabStdOut";
			this.tabStdOut.Padding = new System.Windows.Forms.Padding(3);
			this.tabStdOut.Size = new System.Drawing.Size(576, 101);
			this.tabStdOut.TabIndex = 0;
			this.tabStdOut.Text = "Output";
			this.tabStdOut.UseVisualStyleBackColor = true;
			// 
			// edtStdOut
			// 
			this.edtStdOut.BackColor = System.Drawing.SystemColors.Window;
			this.edtStdOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtStdOut.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.edtStdOut.HideSelection = false;
			this.edtStdOut.Location = new System.Drawing.Point(3, 3);
			this.edtStdOut.Name = "edtStdOut";
			this.edtStdOut.ReadOnly = true;
			this.edtStdOut.Size = new System.Drawing.Size(570, 95);
			this.edtStdOut.TabIndex = 0;
			this.edtStdOut.Text = "";
			// 
			// tabStdErr
			// 
			this.tabStdErr.Controls.Add(this.edtStdErr);
			this.tabStdErr.Location = new System.Drawing.Point(4, 4);
			this.tabStdErr.Name = "tabStdErr";
			this.tabStdErr.Padding = new System.Windows.Forms.Padding(3);
			this.tabStdErr.Size = new System.Drawing.Size(576, 101);
			this.tabStdErr.TabIndex = 1;
			this.tabStdErr.Text = "Errors";
			this.tabStdErr.UseVisualStyleBackColor = true;
			// 
			// edtStdErr
			// 
			this.edtStdErr.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			this.edtStdErr.BackColor = System.Drawing.SystemColors.Window;
			this.edtStdErr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtStdErr.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.edtStdErr.ForeColor = System.Drawing.Color.Maroon;
			this.edtStdErr.HideSelection = false;
			this.edtStdErr.Location = new System.Drawing.Point(3, 3);
			this.edtStdErr.Name = "edtStdErr";
			this.edtStdErr.ReadOnly = true;
			this.edtStdErr.Size = new System.Drawing.Size(570, 95);
			this.edtStdErr.TabIndex = 1;
			this.edtStdErr.Text = "";
			// 
			// tabQueryResults
			// 
			this.tabQueryResults.Controls.Add(this.grdTestResult);
			this.tabQueryResults.Location = new System.Drawing.Point(4, 4);
			this.tabQueryResults.Name = "tabQueryResults";
			this.tabQueryResults.Padding = new System.Windows.Forms.Padding(3);
			this.tabQueryResults.Size = new System.Drawing.Size(576, 101);
			this.tabQueryResults.TabIndex = 2;
			this.tabQueryResults.Text = "Test Results";
			this.tabQueryResults.UseVisualStyleBackColor = true;
			// 
			// grdTestResult
			// 
			this.grdTestResult.AllowUserToAddRows = false;
			this.grdTestResult.AllowUserToDeleteRows = false;
			this.grdTestResult.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
			this.grdTestResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			this.grdTestResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.grdTestResult.DefaultCellStyle = dataGridViewCellStyle1;
			this.grdTestResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdTestResult.HasRowNumbers = false;
			this.grdTestResult.Location = new System.Drawing.Point(3, 3);
			this.grdTestResult.Name = "grdTestResult";
			this.grdTestResult.ReadOnly = true;
			this.grdTestResult.Size = new System.Drawing.Size(570, 95);
			this.grdTestResult.TabIndex = 0;
			this.grdTestResult.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdTestResult_CellFormatting);
			this.grdTestResult.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.grdTestResult_DataBindingComplete);
			this.grdTestResult.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdTestResult_DataError);
			// 
			// trvParams
			// 
			this.trvParams.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvParams.FullRowSelect = true;
			this.trvParams.HideSelection = false;
			this.trvParams.Location = new System.Drawing.Point(3, 3);
			this.trvParams.Name = "trvParams";
			treeNode1.Name = "nodeArgs";
			treeNode1.Tag = "0";
			treeNode1.Text = "Arguments";
			treeNode2.Name = "nodeReturns";
			treeNode2.Tag = "1";
			treeNode2.Text = "Returns";
			treeNode3.Name = "nodeState";
			treeNode3.Tag = "2";
			treeNode3.Text = "State";
			this.trvParams.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3});
			this.trvParams.ShowNodeToolTips = true;
			this.trvParams.Size = new System.Drawing.Size(180, 435);
			this.trvParams.TabIndex = 0;
			this.trvParams.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvParams_NodeMouseDoubleClick);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.tabControl1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
			this.splitContainer2.Size = new System.Drawing.Size(782, 467);
			this.splitContainer2.SplitterDistance = 194;
			this.splitContainer2.TabIndex = 6;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(194, 467);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.trvParams);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(186, 441);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Parameters";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.trvObjects);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(186, 441);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Objects";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// trvObjects
			// 
			this.trvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvObjects.FullRowSelect = true;
			this.trvObjects.HideSelection = false;
			this.trvObjects.Location = new System.Drawing.Point(3, 3);
			this.trvObjects.Name = "trvObjects";
			this.trvObjects.ShowNodeToolTips = true;
			this.trvObjects.Size = new System.Drawing.Size(180, 435);
			this.trvObjects.TabIndex = 0;
			this.trvObjects.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trvObjects_NodeMouseDoubleClick);
			// 
			// tmrExecTime
			// 
			this.tmrExecTime.Interval = 250;
			this.tmrExecTime.Tick += new System.EventHandler(this.tmrExecTime_Tick);
			// 
			// printDialog
			// 
			this.printDialog.AllowSelection = true;
			this.printDialog.UseEXDialog = true;
			// 
			// tmrFocus
			// 
			this.tmrFocus.Tick += new System.EventHandler(this.tmrFocus_Tick);
			// 
			// frmEditUDX
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(782, 491);
			this.Controls.Add(this.splitContainer2);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(550, 400);
			this.Name = "frmEditUDX";
			this.ShowInTaskbar = false;
			this.Text = "Edit UDX";
			this.Activated += new System.EventHandler(this.frmEditUDX_Activated);
			this.Deactivate += new System.EventHandler(this.frmEditUDX_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditUDX_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmEditUDX_FormClosed);
			this.Load += new System.EventHandler(this.frmEditUDX_Load);
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.pnlQueries.ResumeLayout(false);
			this.pnlQueries.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgExecuting)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.tabResults.ResumeLayout(false);
			this.tabStdOut.ResumeLayout(false);
			this.tabStdErr.ResumeLayout(false);
			this.tabQueryResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdTestResult)).EndInit();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
