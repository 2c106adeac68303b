namespace Nordemex.MPP.Workbench.Forums {
	partial class frmForums {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmForums));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.UltraTreeColumnSet leftRootColumnSet = new Infragistics.Win.UltraWinTree.UltraTreeColumnSet();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeColumn1 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeColumn2 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeColumn3 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
			Infragistics.Win.UltraWinTree.UltraTreeNodeColumn ultraTreeColumn4 = new Infragistics.Win.UltraWinTree.UltraTreeNodeColumn();
			Infragistics.Win.UltraWinTree.Override uOverride1 = new Infragistics.Win.UltraWinTree.Override();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuLogout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuForgotPassword = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuForgotLogin = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuViewLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuViewLayoutVertical = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuViewLayoutHorizontal = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatusSearch = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblStatusForums = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cbxKeywords = new System.Windows.Forms.ToolStripComboBox();
			this.btnSearch = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnMatchType = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuAnyKeyword = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuAllKeywords = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuExactPhrase = new System.Windows.Forms.ToolStripMenuItem();
			this.btnWhere = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuSubjectAndTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubjectOnly = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTopicOnly = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tabLeft = new System.Windows.Forms.TabControl();
			this.pageForums = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.trvForums = new System.Windows.Forms.TreeView();
			this.imlTree = new System.Windows.Forms.ImageList(this.components);
			this.trvTopics = new Nordemex.MPP.Workbench.Forums.frmForums.MyUltraTree();
			this.toolStrip3 = new System.Windows.Forms.ToolStrip();
			this.btnSubscribeTopic = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuUnsubscribeTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubscribeImmediateTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDailyDigestTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWeeklyDigestTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.btnCreateTopic = new System.Windows.Forms.ToolStripButton();
			this.btnGotoForum = new System.Windows.Forms.ToolStripButton();
			this.btnRefresh = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuRefreshAll = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRefreshForum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRefreshTopic = new System.Windows.Forms.ToolStripMenuItem();
			this.btnSubscribeForum = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuUnsubscribeForum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSubscribeImmediateForum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDailyDigestForum = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuWeeklyDigestForum = new System.Windows.Forms.ToolStripMenuItem();
			this.pageSearchResults = new System.Windows.Forms.TabPage();
			this.gvSearch = new System.Windows.Forms.DataGridView();
			this.colSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDisplayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDateCreated = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colReplyCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colForumName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.splitPreview = new System.Windows.Forms.SplitContainer();
			this.browser = new System.Windows.Forms.WebBrowser();
			this.pnlTopic = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pbxTopicIcon = new System.Windows.Forms.PictureBox();
			this.lblCreatedDate = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblForumName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			this.tbrTopic = new System.Windows.Forms.ToolStrip();
			this.btnSyncTOC = new System.Windows.Forms.ToolStripButton();
			this.btnGotoTopic = new System.Windows.Forms.ToolStripButton();
			this.btnReply = new System.Windows.Forms.ToolStripDropDownButton();
			this.mnuReply = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuReplyQuote = new System.Windows.Forms.ToolStripMenuItem();
			this.btnEdit = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.ctlEditTopic1 = new Nordemex.MPP.Workbench.Forums.ctlEditTopic();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.trvTopics)).BeginInit();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabLeft.SuspendLayout();
			this.pageForums.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.toolStrip3.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.pageSearchResults.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvSearch)).BeginInit();
			this.splitPreview.Panel1.SuspendLayout();
			this.splitPreview.Panel2.SuspendLayout();
			this.splitPreview.SuspendLayout();
			this.pnlTopic.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxTopicIcon)).BeginInit();
			this.tbrTopic.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuView});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(774, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// mnuFile
			// 
			this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLogout,
            this.mnuForgotPassword,
            this.mnuForgotLogin,
            this.toolStripSeparator2,
            this.mnuFileClose});
			this.mnuFile.Name = "mnuFile";
			this.mnuFile.Size = new System.Drawing.Size(59, 20);
			this.mnuFile.Text = "&Forums";
			// 
			// mnuLogout
			// 
			this.mnuLogout.Name = "mnuLogout";
			this.mnuLogout.Size = new System.Drawing.Size(162, 22);
			this.mnuLogout.Text = "Log Out";
			this.mnuLogout.Click += new System.EventHandler(this.mnuLogout_Click);
			// 
			// mnuForgotPassword
			// 
			this.mnuForgotPassword.Name = "mnuForgotPassword";
			this.mnuForgotPassword.Size = new System.Drawing.Size(162, 22);
			this.mnuForgotPassword.Text = "Forgot Password";
			this.mnuForgotPassword.ToolTipText = "Use this menu for emailing your password\r\nto the email address used when applying" +
				" \r\nfor a Workbench license";
			this.mnuForgotPassword.Click += new System.EventHandler(this.mnuForgotPassword_Click);
			// 
			// mnuForgotLogin
			// 
			this.mnuForgotLogin.Name = "mnuForgotLogin";
			this.mnuForgotLogin.Size = new System.Drawing.Size(162, 22);
			this.mnuForgotLogin.Text = "Forgot User Id";
			this.mnuForgotLogin.ToolTipText = "Attempts to retrieve your User Id \r\ngiven the email address you provided \r\nwhen r" +
				"egistering this instance of the \r\nWorkbench application";
			this.mnuForgotLogin.Click += new System.EventHandler(this.mnuForgotLogin_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(159, 6);
			// 
			// mnuFileClose
			// 
			this.mnuFileClose.Name = "mnuFileClose";
			this.mnuFileClose.Size = new System.Drawing.Size(162, 22);
			this.mnuFileClose.Text = "&Close";
			this.mnuFileClose.Click += new System.EventHandler(this.mnuFileClose_Click);
			// 
			// mnuView
			// 
			this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewLayout});
			this.mnuView.Name = "mnuView";
			this.mnuView.Size = new System.Drawing.Size(44, 20);
			this.mnuView.Text = "&View";
			// 
			// mnuViewLayout
			// 
			this.mnuViewLayout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewLayoutVertical,
            this.mnuViewLayoutHorizontal});
			this.mnuViewLayout.Name = "mnuViewLayout";
			this.mnuViewLayout.Size = new System.Drawing.Size(110, 22);
			this.mnuViewLayout.Text = "&Layout";
			// 
			// mnuViewLayoutVertical
			// 
			this.mnuViewLayoutVertical.Checked = true;
			this.mnuViewLayoutVertical.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuViewLayoutVertical.Name = "mnuViewLayoutVertical";
			this.mnuViewLayoutVertical.Size = new System.Drawing.Size(129, 22);
			this.mnuViewLayoutVertical.Text = "&Vertical";
			this.mnuViewLayoutVertical.Click += new System.EventHandler(this.mnuViewLayoutVertical_Click);
			// 
			// mnuViewLayoutHorizontal
			// 
			this.mnuViewLayoutHorizontal.Name = "mnuViewLayoutHorizontal";
			this.mnuViewLayoutHorizontal.Size = new System.Drawing.Size(129, 22);
			this.mnuViewLayoutHorizontal.Text = "&Horizontal";
			this.mnuViewLayoutHorizontal.Click += new System.EventHandler(this.mnuViewLayoutHorizontal_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatusSearch,
            this.lblStatusForums});
			this.statusStrip1.Location = new System.Drawing.Point(0, 475);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(774, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatusSearch
			// 
			this.lblStatusSearch.Name = "lblStatusSearch";
			this.lblStatusSearch.Size = new System.Drawing.Size(99, 17);
			this.lblStatusSearch.Text = "0 matches found.";
			// 
			// lblStatusForums
			// 
			this.lblStatusForums.Name = "lblStatusForums";
			this.lblStatusForums.Size = new System.Drawing.Size(60, 17);
			this.lblStatusForums.Text = "Forum list";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbxKeywords,
            this.btnSearch,
            this.toolStripSeparator1,
            this.btnMatchType,
            this.btnWhere});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(774, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(99, 22);
			this.toolStripLabel1.Text = "Search Keywords:";
			// 
			// cbxKeywords
			// 
			this.cbxKeywords.MaxLength = 200;
			this.cbxKeywords.Name = "cbxKeywords";
			this.cbxKeywords.Size = new System.Drawing.Size(300, 25);
			this.cbxKeywords.ToolTipText = "Enter your search criteria here";
			this.cbxKeywords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtKeywords_KeyDown);
			this.cbxKeywords.TextChanged += new System.EventHandler(this.edtKeywords_TextChanged);
			// 
			// btnSearch
			// 
			this.btnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnSearch.Enabled = false;
			this.btnSearch.Image = global::Nordemex.MPP.Workbench.Properties.Resources.search_forum;
			this.btnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(23, 22);
			this.btnSearch.Text = "Start Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// btnMatchType
			// 
			this.btnMatchType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAnyKeyword,
            this.mnuAllKeywords,
            this.mnuExactPhrase});
			this.btnMatchType.Image = global::Nordemex.MPP.Workbench.Properties.Resources.search_keyword_forum;
			this.btnMatchType.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnMatchType.Name = "btnMatchType";
			this.btnMatchType.Size = new System.Drawing.Size(92, 22);
			this.btnMatchType.Text = "Search for ";
			this.btnMatchType.ToolTipText = "Keyword Processing Options";
			// 
			// mnuAnyKeyword
			// 
			this.mnuAnyKeyword.Name = "mnuAnyKeyword";
			this.mnuAnyKeyword.Size = new System.Drawing.Size(144, 22);
			this.mnuAnyKeyword.Text = "Any Keyword";
			this.mnuAnyKeyword.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// mnuAllKeywords
			// 
			this.mnuAllKeywords.Name = "mnuAllKeywords";
			this.mnuAllKeywords.Size = new System.Drawing.Size(144, 22);
			this.mnuAllKeywords.Text = "All Keywords";
			this.mnuAllKeywords.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// mnuExactPhrase
			// 
			this.mnuExactPhrase.Name = "mnuExactPhrase";
			this.mnuExactPhrase.Size = new System.Drawing.Size(144, 22);
			this.mnuExactPhrase.Text = "Exact Phrase";
			this.mnuExactPhrase.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// btnWhere
			// 
			this.btnWhere.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSubjectAndTopic,
            this.mnuSubjectOnly,
            this.mnuTopicOnly});
			this.btnWhere.Image = global::Nordemex.MPP.Workbench.Properties.Resources.LookAt;
			this.btnWhere.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnWhere.Name = "btnWhere";
			this.btnWhere.Size = new System.Drawing.Size(87, 22);
			this.btnWhere.Text = "Search in ";
			this.btnWhere.ToolTipText = "Fields to be used for search";
			// 
			// mnuSubjectAndTopic
			// 
			this.mnuSubjectAndTopic.Name = "mnuSubjectAndTopic";
			this.mnuSubjectAndTopic.Size = new System.Drawing.Size(159, 22);
			this.mnuSubjectAndTopic.Text = "Subject && Topic";
			this.mnuSubjectAndTopic.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// mnuSubjectOnly
			// 
			this.mnuSubjectOnly.Name = "mnuSubjectOnly";
			this.mnuSubjectOnly.Size = new System.Drawing.Size(159, 22);
			this.mnuSubjectOnly.Text = "Subject Only";
			this.mnuSubjectOnly.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// mnuTopicOnly
			// 
			this.mnuTopicOnly.Name = "mnuTopicOnly";
			this.mnuTopicOnly.Size = new System.Drawing.Size(159, 22);
			this.mnuTopicOnly.Text = "Topic Only";
			this.mnuTopicOnly.Click += new System.EventHandler(this.mnuSearchOption_Clicked);
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 49);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tabLeft);
			this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitPreview);
			this.splitContainer1.Panel2.Padding = new System.Windows.Forms.Padding(2);
			this.splitContainer1.Size = new System.Drawing.Size(774, 426);
			this.splitContainer1.SplitterDistance = 338;
			this.splitContainer1.SplitterWidth = 6;
			this.splitContainer1.TabIndex = 3;
			// 
			// tabLeft
			// 
			this.tabLeft.Controls.Add(this.pageForums);
			this.tabLeft.Controls.Add(this.pageSearchResults);
			this.tabLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabLeft.Location = new System.Drawing.Point(2, 2);
			this.tabLeft.Name = "tabLeft";
			this.tabLeft.SelectedIndex = 0;
			this.tabLeft.Size = new System.Drawing.Size(334, 422);
			this.tabLeft.TabIndex = 1;
			this.tabLeft.SelectedIndexChanged += new System.EventHandler(this.tabLeft_SelectedIndexChanged);
			// 
			// pageForums
			// 
			this.pageForums.Controls.Add(this.splitContainer2);
			this.pageForums.Controls.Add(this.toolStrip2);
			this.pageForums.Location = new System.Drawing.Point(4, 22);
			this.pageForums.Name = "pageForums";
			this.pageForums.Padding = new System.Windows.Forms.Padding(3);
			this.pageForums.Size = new System.Drawing.Size(326, 396);
			this.pageForums.TabIndex = 0;
			this.pageForums.Text = "Forums";
			this.pageForums.UseVisualStyleBackColor = true;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(3, 28);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.trvForums);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.trvTopics);
			this.splitContainer2.Panel2.Controls.Add(this.toolStrip3);
			this.splitContainer2.Size = new System.Drawing.Size(320, 365);
			this.splitContainer2.SplitterDistance = 125;
			this.splitContainer2.TabIndex = 2;
			// 
			// trvForums
			// 
			this.trvForums.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvForums.FullRowSelect = true;
			this.trvForums.HideSelection = false;
			this.trvForums.ImageIndex = 0;
			this.trvForums.ImageList = this.imlTree;
			this.trvForums.Location = new System.Drawing.Point(0, 0);
			this.trvForums.Name = "trvForums";
			this.trvForums.SelectedImageIndex = 0;
			this.trvForums.ShowNodeToolTips = true;
			this.trvForums.Size = new System.Drawing.Size(320, 125);
			this.trvForums.TabIndex = 0;
			this.trvForums.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvForums_BeforeExpand);
			this.trvForums.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvForums_BeforeSelect);
			this.trvForums.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvForums_AfterSelect);
			// 
			// imlTree
			// 
			this.imlTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTree.ImageStream")));
			this.imlTree.TransparentColor = System.Drawing.Color.Magenta;
			this.imlTree.Images.SetKeyName(0, "None.bmp");
			this.imlTree.Images.SetKeyName(1, "folder.bmp");
			this.imlTree.Images.SetKeyName(2, "Table.bmp");
			this.imlTree.Images.SetKeyName(3, "UnCommentSelection.png");
			this.imlTree.Images.SetKeyName(4, "topic_pinned.bmp");
			this.imlTree.Images.SetKeyName(5, "topic_locked.bmp");
			// 
			// trvTopics
			// 
			appearance1.Cursor = System.Windows.Forms.Cursors.Default;
			this.trvTopics.Appearance = appearance1;
			appearance3.Cursor = System.Windows.Forms.Cursors.Default;
			this.trvTopics.ColumnSettings.ActiveCellAppearance = appearance3;
			this.trvTopics.ColumnSettings.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			this.trvTopics.ColumnSettings.AllowColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.AllowSpanSizing;
			this.trvTopics.ColumnSettings.AllowSorting = Infragistics.Win.DefaultableBoolean.True;
			this.trvTopics.ColumnSettings.AutoGenerateColumnSets = false;
			appearance4.Cursor = System.Windows.Forms.Cursors.Default;
			this.trvTopics.ColumnSettings.CellAppearance = appearance4;
			this.trvTopics.ColumnSettings.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.VisibleNodes;
			appearance2.Cursor = System.Windows.Forms.Cursors.Default;
			this.trvTopics.ColumnSettings.ColumnHeaderAppearance = appearance2;
			appearance12.Cursor = System.Windows.Forms.Cursors.Default;
			leftRootColumnSet.ActiveCellAppearance = appearance12;
			leftRootColumnSet.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			leftRootColumnSet.AllowCellSizing = Infragistics.Win.UltraWinTree.LayoutSizing.VisibleNodes;
			leftRootColumnSet.AllowColMoving = Infragistics.Win.Layout.GridBagLayoutAllowMoving.AllowSpanSizing;
			leftRootColumnSet.AllowSorting = Infragistics.Win.DefaultableBoolean.True;
			appearance13.Cursor = System.Windows.Forms.Cursors.Default;
			leftRootColumnSet.CellAppearance = appearance13;
			leftRootColumnSet.ColumnAutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.VisibleNodes;
			appearance7.TextHAlignAsString = "Left";
			leftRootColumnSet.ColumnHeaderAppearance = appearance7;
			ultraTreeColumn1.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			ultraTreeColumn1.AllowSorting = Infragistics.Win.DefaultableBoolean.True;
			ultraTreeColumn1.AutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.VisibleNodes;
			ultraTreeColumn1.CanShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.True;
			ultraTreeColumn1.DataType = typeof(string);
			ultraTreeColumn1.Key = "Subject";
			ultraTreeColumn1.LayoutInfo.PreferredCellSize = new System.Drawing.Size(246, 16);
			ultraTreeColumn1.LayoutInfo.PreferredLabelSize = new System.Drawing.Size(246, 0);
			ultraTreeColumn1.LayoutInfo.SpanX = 2;
			ultraTreeColumn1.LayoutInfo.SpanY = 2;
			ultraTreeColumn1.MapToColumn = "Subject";
			ultraTreeColumn1.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.True;
			ultraTreeColumn2.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			ultraTreeColumn2.AllowSorting = Infragistics.Win.DefaultableBoolean.True;
			ultraTreeColumn2.AutoSizeMode = Infragistics.Win.UltraWinTree.ColumnAutoSizeMode.VisibleNodes;
			ultraTreeColumn2.CanShowExpansionIndicator = Infragistics.Win.DefaultableBoolean.False;
			ultraTreeColumn2.DataType = typeof(string);
			ultraTreeColumn2.Key = "Author";
			ultraTreeColumn2.LayoutInfo.PreferredCellSize = new System.Drawing.Size(103, 16);
			ultraTreeColumn2.LayoutInfo.PreferredLabelSize = new System.Drawing.Size(103, 0);
			ultraTreeColumn2.LayoutInfo.SpanX = 2;
			ultraTreeColumn2.LayoutInfo.SpanY = 2;
			ultraTreeColumn2.MapToColumn = "Author";
			ultraTreeColumn2.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.True;
			ultraTreeColumn3.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			ultraTreeColumn3.DataType = typeof(System.DateTime);
			ultraTreeColumn3.Key = "DateCreated";
			ultraTreeColumn3.LayoutInfo.PreferredCellSize = new System.Drawing.Size(152, 16);
			ultraTreeColumn3.LayoutInfo.PreferredLabelSize = new System.Drawing.Size(152, 0);
			ultraTreeColumn3.LayoutInfo.SpanX = 2;
			ultraTreeColumn3.LayoutInfo.SpanY = 2;
			ultraTreeColumn3.MapToColumn = "DateCreated";
			ultraTreeColumn3.Text = "Created";
			ultraTreeColumn4.AllowCellEdit = Infragistics.Win.UltraWinTree.AllowCellEdit.ReadOnly;
			ultraTreeColumn4.IsChaptered = true;
			ultraTreeColumn4.Key = "TopicReplies";
			ultraTreeColumn4.LayoutInfo.SpanX = 2;
			ultraTreeColumn4.LayoutInfo.SpanY = 2;
			leftRootColumnSet.Columns.Add(ultraTreeColumn1);
			leftRootColumnSet.Columns.Add(ultraTreeColumn2);
			leftRootColumnSet.Columns.Add(ultraTreeColumn3);
			leftRootColumnSet.Columns.Add(ultraTreeColumn4);
			leftRootColumnSet.Key = "ForumTopics";
			leftRootColumnSet.LabelPosition = Infragistics.Win.UltraWinTree.NodeLayoutLabelPosition.Header;
			this.trvTopics.ColumnSettings.RootColumnSet = leftRootColumnSet;
			this.trvTopics.ColumnSettings.ShowSortIndicators = Infragistics.Win.DefaultableBoolean.True;
			this.trvTopics.ColumnSettings.TabNavigation = Infragistics.Win.UltraWinTree.TabNavigation.Cell;
			this.trvTopics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.trvTopics.FullRowSelect = true;
			this.trvTopics.HideSelection = false;
			this.trvTopics.ImageList = this.imlTree;
			this.trvTopics.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.trvTopics.Location = new System.Drawing.Point(0, 25);
			this.trvTopics.Name = "trvTopics";
			this.trvTopics.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			uOverride1.AllowCut = Infragistics.Win.DefaultableBoolean.False;
			uOverride1.AllowPaste = Infragistics.Win.DefaultableBoolean.False;
			this.trvTopics.Override = uOverride1;
			this.trvTopics.Size = new System.Drawing.Size(320, 211);
			this.trvTopics.TabIndex = 1;
			this.trvTopics.UpdateMode = Infragistics.Win.UltraWinTree.UpdateMode.OnCellChange;
			this.trvTopics.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
			this.trvTopics.ViewStyle = Infragistics.Win.UltraWinTree.ViewStyle.VisualStudio;
			this.trvTopics.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.trvTopics_AfterSelect);
			this.trvTopics.BeforeExpand += new Infragistics.Win.UltraWinTree.BeforeNodeChangedEventHandler(this.trvTopics_BeforeExpand);
			this.trvTopics.AfterDataNodesCollectionPopulated += new Infragistics.Win.UltraWinTree.AfterDataNodesCollectionPopulatedEventHandler(this.trvTopics_AfterDataNodesCollectionPopulated);
			// 
			// toolStrip3
			// 
			this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSubscribeTopic});
			this.toolStrip3.Location = new System.Drawing.Point(0, 0);
			this.toolStrip3.Name = "toolStrip3";
			this.toolStrip3.Size = new System.Drawing.Size(320, 25);
			this.toolStrip3.TabIndex = 2;
			this.toolStrip3.Text = "toolStrip3";
			// 
			// btnSubscribeTopic
			// 
			this.btnSubscribeTopic.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUnsubscribeTopic,
            this.mnuSubscribeImmediateTopic,
            this.mnuDailyDigestTopic,
            this.mnuWeeklyDigestTopic});
			this.btnSubscribeTopic.Image = global::Nordemex.MPP.Workbench.Properties.Resources.subscribe_to_forum_yellow;
			this.btnSubscribeTopic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSubscribeTopic.Name = "btnSubscribeTopic";
			this.btnSubscribeTopic.Size = new System.Drawing.Size(87, 22);
			this.btnSubscribeTopic.Text = "Subscribe";
			this.btnSubscribeTopic.ToolTipText = "Topic subscription options";
			this.btnSubscribeTopic.DropDownOpening += new System.EventHandler(this.btnSubscribeTopic_DropDownOpening);
			// 
			// mnuUnsubscribeTopic
			// 
			this.mnuUnsubscribeTopic.Image = global::Nordemex.MPP.Workbench.Properties.Resources.unsubscribe_forum_yellow;
			this.mnuUnsubscribeTopic.Name = "mnuUnsubscribeTopic";
			this.mnuUnsubscribeTopic.Size = new System.Drawing.Size(197, 22);
			this.mnuUnsubscribeTopic.Text = "Unsubscribe";
			this.mnuUnsubscribeTopic.Click += new System.EventHandler(this.mnuTopicSubscription_Click);
			// 
			// mnuSubscribeImmediateTopic
			// 
			this.mnuSubscribeImmediateTopic.Image = ((System.Drawing.Image)(resources.GetObject("mnuSubscribeImmediateTopic.Image")));
			this.mnuSubscribeImmediateTopic.Name = "mnuSubscribeImmediateTopic";
			this.mnuSubscribeImmediateTopic.Size = new System.Drawing.Size(197, 22);
			this.mnuSubscribeImmediateTopic.Text = "Immediate Notification";
			this.mnuSubscribeImmediateTopic.Click += new System.EventHandler(this.mnuTopicSubscription_Click);
			// 
			// mnuDailyDigestTopic
			// 
			this.mnuDailyDigestTopic.Image = ((System.Drawing.Image)(resources.GetObject("mnuDailyDigestTopic.Image")));
			this.mnuDailyDigestTopic.Name = "mnuDailyDigestTopic";
			this.mnuDailyDigestTopic.Size = new System.Drawing.Size(197, 22);
			this.mnuDailyDigestTopic.Text = "Daily Digest";
			this.mnuDailyDigestTopic.Click += new System.EventHandler(this.mnuTopicSubscription_Click);
			// 
			// mnuWeeklyDigestTopic
			// 
			this.mnuWeeklyDigestTopic.Image = ((System.Drawing.Image)(resources.GetObject("mnuWeeklyDigestTopic.Image")));
			this.mnuWeeklyDigestTopic.Name = "mnuWeeklyDigestTopic";
			this.mnuWeeklyDigestTopic.Size = new System.Drawing.Size(197, 22);
			this.mnuWeeklyDigestTopic.Text = "Weekly Digest";
			this.mnuWeeklyDigestTopic.Click += new System.EventHandler(this.mnuTopicSubscription_Click);
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCreateTopic,
            this.btnGotoForum,
            this.btnRefresh,
            this.btnSubscribeForum});
			this.toolStrip2.Location = new System.Drawing.Point(3, 3);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size(320, 25);
			this.toolStrip2.TabIndex = 1;
			this.toolStrip2.Text = "Forum";
			// 
			// btnCreateTopic
			// 
			this.btnCreateTopic.Image = global::Nordemex.MPP.Workbench.Properties.Resources.create_topic;
			this.btnCreateTopic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnCreateTopic.Name = "btnCreateTopic";
			this.btnCreateTopic.Size = new System.Drawing.Size(91, 22);
			this.btnCreateTopic.Text = "Create topic";
			this.btnCreateTopic.ToolTipText = "Create new topic in selected forum";
			this.btnCreateTopic.Click += new System.EventHandler(this.btnCreateTopic_Click);
			// 
			// btnGotoForum
			// 
			this.btnGotoForum.Image = global::Nordemex.MPP.Workbench.Properties.Resources.go_to_forum;
			this.btnGotoForum.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGotoForum.Name = "btnGotoForum";
			this.btnGotoForum.Size = new System.Drawing.Size(92, 22);
			this.btnGotoForum.Text = "Go to forum";
			this.btnGotoForum.ToolTipText = "Open forum in browser";
			this.btnGotoForum.Click += new System.EventHandler(this.btnGotoForum_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnRefresh.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRefreshAll,
            this.mnuRefreshForum,
            this.mnuRefreshTopic});
			this.btnRefresh.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Refresh;
			this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(29, 22);
			this.btnRefresh.Text = "Refresh";
			// 
			// mnuRefreshAll
			// 
			this.mnuRefreshAll.Name = "mnuRefreshAll";
			this.mnuRefreshAll.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.F5)));
			this.mnuRefreshAll.Size = new System.Drawing.Size(209, 22);
			this.mnuRefreshAll.Text = "All Forums";
			this.mnuRefreshAll.Click += new System.EventHandler(this.mnuRefreshAll_Click);
			// 
			// mnuRefreshForum
			// 
			this.mnuRefreshForum.Name = "mnuRefreshForum";
			this.mnuRefreshForum.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F5)));
			this.mnuRefreshForum.Size = new System.Drawing.Size(209, 22);
			this.mnuRefreshForum.Text = "Selected Forum";
			this.mnuRefreshForum.Click += new System.EventHandler(this.mnuRefreshForum_Click);
			// 
			// mnuRefreshTopic
			// 
			this.mnuRefreshTopic.Name = "mnuRefreshTopic";
			this.mnuRefreshTopic.ShortcutKeys = System.Windows.Forms.Keys.F5;
			this.mnuRefreshTopic.Size = new System.Drawing.Size(209, 22);
			this.mnuRefreshTopic.Text = "Selected Topic";
			this.mnuRefreshTopic.Click += new System.EventHandler(this.mnuRefreshTopic_Click);
			// 
			// btnSubscribeForum
			// 
			this.btnSubscribeForum.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUnsubscribeForum,
            this.mnuSubscribeImmediateForum,
            this.mnuDailyDigestForum,
            this.mnuWeeklyDigestForum});
			this.btnSubscribeForum.Image = global::Nordemex.MPP.Workbench.Properties.Resources.subscribe_to_forum_yellow;
			this.btnSubscribeForum.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSubscribeForum.Name = "btnSubscribeForum";
			this.btnSubscribeForum.Size = new System.Drawing.Size(87, 22);
			this.btnSubscribeForum.Text = "Subscribe";
			this.btnSubscribeForum.ToolTipText = "Forum subscription options";
			this.btnSubscribeForum.DropDownOpening += new System.EventHandler(this.btnSubscribeForum_DropDownOpening);
			// 
			// mnuUnsubscribeForum
			// 
			this.mnuUnsubscribeForum.Image = global::Nordemex.MPP.Workbench.Properties.Resources.unsubscribe_forum_yellow;
			this.mnuUnsubscribeForum.Name = "mnuUnsubscribeForum";
			this.mnuUnsubscribeForum.Size = new System.Drawing.Size(197, 22);
			this.mnuUnsubscribeForum.Text = "Unsubscribe";
			this.mnuUnsubscribeForum.Click += new System.EventHandler(this.mnuForumSubscription_Click);
			// 
			// mnuSubscribeImmediateForum
			// 
			this.mnuSubscribeImmediateForum.Image = ((System.Drawing.Image)(resources.GetObject("mnuSubscribeImmediateForum.Image")));
			this.mnuSubscribeImmediateForum.Name = "mnuSubscribeImmediateForum";
			this.mnuSubscribeImmediateForum.Size = new System.Drawing.Size(197, 22);
			this.mnuSubscribeImmediateForum.Text = "Immediate Notification";
			this.mnuSubscribeImmediateForum.Click += new System.EventHandler(this.mnuForumSubscription_Click);
			// 
			// mnuDailyDigestForum
			// 
			this.mnuDailyDigestForum.Image = ((System.Drawing.Image)(resources.GetObject("mnuDailyDigestForum.Image")));
			this.mnuDailyDigestForum.Name = "mnuDailyDigestForum";
			this.mnuDailyDigestForum.Size = new System.Drawing.Size(197, 22);
			this.mnuDailyDigestForum.Text = "Daily Digest";
			this.mnuDailyDigestForum.Click += new System.EventHandler(this.mnuForumSubscription_Click);
			// 
			// mnuWeeklyDigestForum
			// 
			this.mnuWeeklyDigestForum.Image = ((System.Drawing.Image)(resources.GetObject("mnuWeeklyDigestForum.Image")));
			this.mnuWeeklyDigestForum.Name = "mnuWeeklyDigestForum";
			this.mnuWeeklyDigestForum.Size = new System.Drawing.Size(197, 22);
			this.mnuWeeklyDigestForum.Text = "Weekly Digest";
			this.mnuWeeklyDigestForum.Click += new System.EventHandler(this.mnuForumSubscription_Click);
			// 
			// pageSearchResults
			// 
			this.pageSearchResults.Controls.Add(this.gvSearch);
			this.pageSearchResults.Location = new System.Drawing.Point(4, 22);
			this.pageSearchResults.Name = "pageSearchResults";
			this.pageSearchResults.Padding = new System.Windows.Forms.Padding(3);
			this.pageSearchResults.Size = new System.Drawing.Size(326, 396);
			this.pageSearchResults.TabIndex = 1;
			this.pageSearchResults.Text = "Search Results";
			this.pageSearchResults.UseVisualStyleBackColor = true;
			// 
			// gvSearch
			// 
			this.gvSearch.AllowUserToAddRows = false;
			this.gvSearch.AllowUserToDeleteRows = false;
			this.gvSearch.AllowUserToResizeRows = false;
			this.gvSearch.BackgroundColor = System.Drawing.SystemColors.Window;
			this.gvSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gvSearch.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.gvSearch.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			this.gvSearch.ColumnHeadersHeight = 18;
			this.gvSearch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSubject,
            this.colDisplayName,
            this.colDateCreated,
            this.colReplyCount,
            this.colForumName});
			this.gvSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvSearch.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gvSearch.Location = new System.Drawing.Point(3, 3);
			this.gvSearch.MultiSelect = false;
			this.gvSearch.Name = "gvSearch";
			this.gvSearch.ReadOnly = true;
			this.gvSearch.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
			this.gvSearch.RowHeadersVisible = false;
			this.gvSearch.RowTemplate.Height = 18;
			this.gvSearch.RowTemplate.ReadOnly = true;
			this.gvSearch.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvSearch.ShowCellErrors = false;
			this.gvSearch.ShowRowErrors = false;
			this.gvSearch.Size = new System.Drawing.Size(320, 390);
			this.gvSearch.StandardTab = true;
			this.gvSearch.TabIndex = 0;
			this.gvSearch.SelectionChanged += new System.EventHandler(this.gvSearch_SelectionChanged);
			// 
			// colSubject
			// 
			this.colSubject.DataPropertyName = "Subject";
			this.colSubject.HeaderText = "Subject";
			this.colSubject.Name = "colSubject";
			this.colSubject.ReadOnly = true;
			this.colSubject.Width = 200;
			// 
			// colDisplayName
			// 
			this.colDisplayName.DataPropertyName = "DisplayName";
			this.colDisplayName.HeaderText = "Author";
			this.colDisplayName.Name = "colDisplayName";
			this.colDisplayName.ReadOnly = true;
			// 
			// colDateCreated
			// 
			this.colDateCreated.DataPropertyName = "DateCreated";
			dataGridViewCellStyle1.Format = "d";
			dataGridViewCellStyle1.NullValue = null;
			this.colDateCreated.DefaultCellStyle = dataGridViewCellStyle1;
			this.colDateCreated.HeaderText = "Created";
			this.colDateCreated.Name = "colDateCreated";
			this.colDateCreated.ReadOnly = true;
			// 
			// colReplyCount
			// 
			this.colReplyCount.DataPropertyName = "ReplyCount";
			dataGridViewCellStyle2.Format = "N0";
			dataGridViewCellStyle2.NullValue = null;
			this.colReplyCount.DefaultCellStyle = dataGridViewCellStyle2;
			this.colReplyCount.HeaderText = "Replies";
			this.colReplyCount.Name = "colReplyCount";
			this.colReplyCount.ReadOnly = true;
			// 
			// colForumName
			// 
			this.colForumName.DataPropertyName = "ForumName";
			this.colForumName.HeaderText = "Forum Name";
			this.colForumName.Name = "colForumName";
			this.colForumName.ReadOnly = true;
			this.colForumName.Width = 250;
			// 
			// splitPreview
			// 
			this.splitPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitPreview.Location = new System.Drawing.Point(2, 2);
			this.splitPreview.Name = "splitPreview";
			this.splitPreview.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitPreview.Panel1
			// 
			this.splitPreview.Panel1.Controls.Add(this.browser);
			this.splitPreview.Panel1.Controls.Add(this.pnlTopic);
			this.splitPreview.Panel1.Controls.Add(this.tbrTopic);
			// 
			// splitPreview.Panel2
			// 
			this.splitPreview.Panel2.Controls.Add(this.ctlEditTopic1);
			this.splitPreview.Size = new System.Drawing.Size(426, 422);
			this.splitPreview.SplitterDistance = 212;
			this.splitPreview.SplitterWidth = 6;
			this.splitPreview.TabIndex = 3;
			// 
			// browser
			// 
			this.browser.AllowWebBrowserDrop = false;
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Location = new System.Drawing.Point(0, 93);
			this.browser.MinimumSize = new System.Drawing.Size(20, 20);
			this.browser.Name = "browser";
			this.browser.ScriptErrorsSuppressed = true;
			this.browser.Size = new System.Drawing.Size(426, 119);
			this.browser.TabIndex = 2;
			this.browser.WebBrowserShortcutsEnabled = false;
			// 
			// pnlTopic
			// 
			this.pnlTopic.Controls.Add(this.lblStatus);
			this.pnlTopic.Controls.Add(this.label2);
			this.pnlTopic.Controls.Add(this.pbxTopicIcon);
			this.pnlTopic.Controls.Add(this.lblCreatedDate);
			this.pnlTopic.Controls.Add(this.label4);
			this.pnlTopic.Controls.Add(this.lblForumName);
			this.pnlTopic.Controls.Add(this.label3);
			this.pnlTopic.Controls.Add(this.lblAuthor);
			this.pnlTopic.Controls.Add(this.label1);
			this.pnlTopic.Controls.Add(this.lblSubject);
			this.pnlTopic.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTopic.Location = new System.Drawing.Point(0, 25);
			this.pnlTopic.Name = "pnlTopic";
			this.pnlTopic.Size = new System.Drawing.Size(426, 68);
			this.pnlTopic.TabIndex = 0;
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(72, 43);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(35, 13);
			this.lblStatus.TabIndex = 9;
			this.lblStatus.Text = "status";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "Status:";
			// 
			// pbxTopicIcon
			// 
			this.pbxTopicIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pbxTopicIcon.Location = new System.Drawing.Point(381, 25);
			this.pbxTopicIcon.Name = "pbxTopicIcon";
			this.pbxTopicIcon.Size = new System.Drawing.Size(44, 40);
			this.pbxTopicIcon.TabIndex = 7;
			this.pbxTopicIcon.TabStop = false;
			// 
			// lblCreatedDate
			// 
			this.lblCreatedDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCreatedDate.Location = new System.Drawing.Point(282, 25);
			this.lblCreatedDate.Name = "lblCreatedDate";
			this.lblCreatedDate.Size = new System.Drawing.Size(97, 16);
			this.lblCreatedDate.TabIndex = 6;
			this.lblCreatedDate.Text = "date";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(227, 25);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 13);
			this.label4.TabIndex = 5;
			this.label4.Text = "Created:";
			// 
			// lblForumName
			// 
			this.lblForumName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblForumName.Location = new System.Drawing.Point(228, 43);
			this.lblForumName.Name = "lblForumName";
			this.lblForumName.Size = new System.Drawing.Size(151, 16);
			this.lblForumName.TabIndex = 4;
			this.lblForumName.Text = "forum";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(163, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(39, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Forum:";
			// 
			// lblAuthor
			// 
			this.lblAuthor.Location = new System.Drawing.Point(72, 25);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(151, 16);
			this.lblAuthor.TabIndex = 2;
			this.lblAuthor.Text = "author";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Author:";
			// 
			// lblSubject
			// 
			this.lblSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblSubject.AutoEllipsis = true;
			this.lblSubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSubject.Location = new System.Drawing.Point(4, 4);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(419, 21);
			this.lblSubject.TabIndex = 0;
			this.lblSubject.Text = "Subject";
			// 
			// tbrTopic
			// 
			this.tbrTopic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSyncTOC,
            this.btnGotoTopic,
            this.btnReply,
            this.btnEdit,
            this.btnDelete});
			this.tbrTopic.Location = new System.Drawing.Point(0, 0);
			this.tbrTopic.Name = "tbrTopic";
			this.tbrTopic.Size = new System.Drawing.Size(426, 25);
			this.tbrTopic.TabIndex = 1;
			this.tbrTopic.Text = "Topic";
			// 
			// btnSyncTOC
			// 
			this.btnSyncTOC.Image = global::Nordemex.MPP.Workbench.Properties.Resources.sync_to_list;
			this.btnSyncTOC.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSyncTOC.Name = "btnSyncTOC";
			this.btnSyncTOC.Size = new System.Drawing.Size(87, 22);
			this.btnSyncTOC.Text = "Sync to List";
			this.btnSyncTOC.ToolTipText = "Find the topic in forums list tree";
			this.btnSyncTOC.Click += new System.EventHandler(this.btnSyncTOC_Click);
			// 
			// btnGotoTopic
			// 
			this.btnGotoTopic.Image = global::Nordemex.MPP.Workbench.Properties.Resources.go_to_topic;
			this.btnGotoTopic.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGotoTopic.Name = "btnGotoTopic";
			this.btnGotoTopic.Size = new System.Drawing.Size(86, 22);
			this.btnGotoTopic.Text = "Go to topic";
			this.btnGotoTopic.ToolTipText = "Open topic in browser";
			this.btnGotoTopic.Click += new System.EventHandler(this.btnGotoTopic_Click);
			// 
			// btnReply
			// 
			this.btnReply.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReply,
            this.mnuReplyQuote});
			this.btnReply.Image = global::Nordemex.MPP.Workbench.Properties.Resources.reply_to_topic;
			this.btnReply.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnReply.Name = "btnReply";
			this.btnReply.Size = new System.Drawing.Size(65, 22);
			this.btnReply.Text = "Reply";
			this.btnReply.ToolTipText = "Reply to forums";
			// 
			// mnuReply
			// 
			this.mnuReply.Name = "mnuReply";
			this.mnuReply.Size = new System.Drawing.Size(194, 22);
			this.mnuReply.Text = "Start with a blank reply";
			this.mnuReply.Click += new System.EventHandler(this.mnuReply_Click);
			// 
			// mnuReplyQuote
			// 
			this.mnuReplyQuote.Name = "mnuReplyQuote";
			this.mnuReplyQuote.Size = new System.Drawing.Size(194, 22);
			this.mnuReplyQuote.Text = "Reply with quotation";
			this.mnuReplyQuote.Click += new System.EventHandler(this.mnuReplyQuote_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Redo;
			this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(47, 22);
			this.btnEdit.Text = "Edit";
			this.btnEdit.ToolTipText = "Edit your post";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Failed;
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(60, 22);
			this.btnDelete.Text = "Delete";
			this.btnDelete.ToolTipText = "Delete your post";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// ctlEditTopic1
			// 
			this.ctlEditTopic1.Body = "";
			this.ctlEditTopic1.CancelVisible = true;
			this.ctlEditTopic1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlEditTopic1.EmoticonsPath = null;
			this.ctlEditTopic1.IsTopic = true;
			this.ctlEditTopic1.Location = new System.Drawing.Point(0, 0);
			this.ctlEditTopic1.Name = "ctlEditTopic1";
			this.ctlEditTopic1.PostButtonText = "&Post";
			this.ctlEditTopic1.PostEnabled = true;
			this.ctlEditTopic1.ReplyStatus = Nordemex.MPP.Workbench.Forums.ForumUtils.ReplyStatus.None;
			this.ctlEditTopic1.Size = new System.Drawing.Size(426, 204);
			this.ctlEditTopic1.Status = -1;
			this.ctlEditTopic1.Subject = "";
			this.ctlEditTopic1.TabIndex = 0;
			this.ctlEditTopic1.TopicIcon = "None";
			this.ctlEditTopic1.TopicStatus = Nordemex.MPP.Workbench.Forums.ForumUtils.TopicStatus.None;
			this.ctlEditTopic1.VerticalLayout = false;
			this.ctlEditTopic1.BodyModfied += new System.EventHandler(this.ReplyBody_Modified);
			this.ctlEditTopic1.Post += new System.EventHandler(this.PostReply_Click);
			this.ctlEditTopic1.Cancel += new System.EventHandler(this.ctlEditTopic1_Cancel);
			// 
			// frmForums
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(774, 497);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(200, 100);
			this.Name = "frmForums";
			this.Text = "Nordemex Workbench Forums";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmForums_FormClosing);
			this.Shown += new System.EventHandler(this.frmForums_Shown);
			((System.ComponentModel.ISupportInitialize)(this.trvTopics)).EndInit();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabLeft.ResumeLayout(false);
			this.pageForums.ResumeLayout(false);
			this.pageForums.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.toolStrip3.ResumeLayout(false);
			this.toolStrip3.PerformLayout();
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.pageSearchResults.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvSearch)).EndInit();
			this.splitPreview.Panel1.ResumeLayout(false);
			this.splitPreview.Panel1.PerformLayout();
			this.splitPreview.Panel2.ResumeLayout(false);
			this.splitPreview.ResumeLayout(false);
			this.pnlTopic.ResumeLayout(false);
			this.pnlTopic.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxTopicIcon)).EndInit();
			this.tbrTopic.ResumeLayout(false);
			this.tbrTopic.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem mnuFile;
		private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripButton btnSearch;
		private System.Windows.Forms.ToolStripDropDownButton btnMatchType;
		private System.Windows.Forms.ToolStripMenuItem mnuAnyKeyword;
		private System.Windows.Forms.ToolStripMenuItem mnuAllKeywords;
		private System.Windows.Forms.ToolStripMenuItem mnuExactPhrase;
		private System.Windows.Forms.ToolStripDropDownButton btnWhere;
		private System.Windows.Forms.ToolStripMenuItem mnuSubjectAndTopic;
		private System.Windows.Forms.ToolStripMenuItem mnuSubjectOnly;
		private System.Windows.Forms.ToolStripMenuItem mnuTopicOnly;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.DataGridView gvSearch;
		private System.Windows.Forms.ToolStripMenuItem mnuView;
		private System.Windows.Forms.ToolStripMenuItem mnuViewLayout;
		private System.Windows.Forms.ToolStripMenuItem mnuViewLayoutVertical;
		private System.Windows.Forms.ToolStripMenuItem mnuViewLayoutHorizontal;
		private System.Windows.Forms.ToolStripStatusLabel lblStatusSearch;
		private System.Windows.Forms.ToolStripComboBox cbxKeywords;
		private System.Windows.Forms.Panel pnlTopic;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSubject;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDisplayName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDateCreated;
		private System.Windows.Forms.DataGridViewTextBoxColumn colReplyCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colForumName;
		private System.Windows.Forms.Label lblForumName;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblCreatedDate;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.WebBrowser browser;
		private System.Windows.Forms.ToolStrip tbrTopic;
		private System.Windows.Forms.ToolStripButton btnGotoTopic;
		private System.Windows.Forms.TabControl tabLeft;
		private System.Windows.Forms.TabPage pageForums;
		private System.Windows.Forms.TabPage pageSearchResults;
		private System.Windows.Forms.ToolStripStatusLabel lblStatusForums;
		private System.Windows.Forms.TreeView trvForums;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton btnGotoForum;
		private System.Windows.Forms.ToolStripButton btnSyncTOC;
		private System.Windows.Forms.ToolStripDropDownButton btnRefresh;
		private System.Windows.Forms.ToolStripMenuItem mnuRefreshAll;
		private System.Windows.Forms.ToolStripMenuItem mnuRefreshForum;
		private System.Windows.Forms.ToolStripMenuItem mnuRefreshTopic;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.SplitContainer splitPreview;
		private System.Windows.Forms.ToolStripMenuItem mnuLogout;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripDropDownButton btnReply;
		private System.Windows.Forms.ToolStripMenuItem mnuReply;
		private System.Windows.Forms.ToolStripMenuItem mnuReplyQuote;
		private System.Windows.Forms.ToolStripButton btnCreateTopic;
		private ctlEditTopic ctlEditTopic1;
		private System.Windows.Forms.ImageList imlTree;
		private System.Windows.Forms.ToolStripMenuItem mnuForgotPassword;
		private System.Windows.Forms.ToolStripButton btnEdit;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private MyUltraTree trvTopics;
		private System.Windows.Forms.ToolStripMenuItem mnuForgotLogin;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pbxTopicIcon;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripDropDownButton btnSubscribeForum;
		private System.Windows.Forms.ToolStripMenuItem mnuUnsubscribeForum;
		private System.Windows.Forms.ToolStripMenuItem mnuSubscribeImmediateForum;
		private System.Windows.Forms.ToolStripMenuItem mnuDailyDigestForum;
		private System.Windows.Forms.ToolStripMenuItem mnuWeeklyDigestForum;
		private System.Windows.Forms.ToolStrip toolStrip3;
		private System.Windows.Forms.ToolStripDropDownButton btnSubscribeTopic;
		private System.Windows.Forms.ToolStripMenuItem mnuUnsubscribeTopic;
		private System.Windows.Forms.ToolStripMenuItem mnuSubscribeImmediateTopic;
		private System.Windows.Forms.ToolStripMenuItem mnuDailyDigestTopic;
		private System.Windows.Forms.ToolStripMenuItem mnuWeeklyDigestTopic;
	}
}
