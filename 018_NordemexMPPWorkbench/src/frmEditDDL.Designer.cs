namespace Nordemex.MPP.Workbench {
    using Nordemex.MPP.Workbench.Properties;
    
    public partial class frmEditDDL {
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditDDL));
            System.Windows.Forms.TreeNode treeNode27 = new System.Windows.Forms.TreeNode("Tables");
            System.Windows.Forms.TreeNode treeNode28 = new System.Windows.Forms.TreeNode("Views");
            System.Windows.Forms.TreeNode treeNode29 = new System.Windows.Forms.TreeNode("Materialized Views");
            System.Windows.Forms.TreeNode treeNode30 = new System.Windows.Forms.TreeNode("External Tables");
            System.Windows.Forms.TreeNode treeNode31 = new System.Windows.Forms.TreeNode("Sequences");
            System.Windows.Forms.TreeNode treeNode32 = new System.Windows.Forms.TreeNode("Stored Procedures");
            System.Windows.Forms.TreeNode treeNode33 = new System.Windows.Forms.TreeNode("Dictionaries");
            System.Windows.Forms.TreeNode treeNode34 = new System.Windows.Forms.TreeNode("Synonyms");
            System.Windows.Forms.TreeNode treeNode35 = new System.Windows.Forms.TreeNode("Scalar Functions");
            System.Windows.Forms.TreeNode treeNode36 = new System.Windows.Forms.TreeNode("Table-valued Functions");
            System.Windows.Forms.TreeNode treeNode37 = new System.Windows.Forms.TreeNode("UDF");
            System.Windows.Forms.TreeNode treeNode38 = new System.Windows.Forms.TreeNode("Aggregate Functions");
            System.Windows.Forms.TreeNode treeNode39 = new System.Windows.Forms.TreeNode("Window Functions");
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFileModified = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGenerateSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGeneretaToQueryAnalyzer = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCompare = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuCompareWithDB = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuCompareWithNHS = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTable = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuTableCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableDistribution = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableOrganizeOn = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuTableDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnView = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuViewCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuViewDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMatView = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuMatViewCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuMatViewEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuMatViewEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuMatViewDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExtTable = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuExtTableCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuExtTableEditColumns = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuExtTableEditOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuExtTableDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSequence = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuSequenceCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSequenceEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSequenceEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSequenceDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSP = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuSPCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSPEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSPEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSPDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDictionary = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuDictionaryCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuDictionaryEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuDictionaryDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFK = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuFKCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuFKEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuFKDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnUK = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuUKCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuUKEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuUKDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSynonym = new System.Windows.Forms.ToolStripDropDownButton();
            this.pmnuSynonymCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSynonymEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSynonymEditDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSynonymDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.imlTree = new System.Windows.Forms.ImageList(this.components);
            this.dlgSaveSQL = new System.Windows.Forms.SaveFileDialog();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenerateSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSendEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileCompressAndSendEmail = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileGenerateAndSend = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileGenerateAndSendCompressed = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuCopyDDLToClipboard = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewQuotedIdentifiers = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewEntitySchema = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.trvObjects = new System.Windows.Forms.TreeView();
            this.gbxScript = new System.Windows.Forms.GroupBox();
            this.pmnuTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuTableCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableDistrib1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableOrganize1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuTableDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuViewCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuViewDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuViewDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuMatView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuMatViewCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuMatViewEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuTableEditDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuMatViewDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuExtTable = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuExtTableCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuExtTableEditColumns1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuExtTableEditOptions1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuExtTableDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSequence = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuSequenceCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSequenceEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSequenceEditDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSequenceDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSP = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuSPCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSPEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSPEditDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSPDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuDictionary = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuDictionaryCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuDictionaryEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuDictionaryDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuNewEntry = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuNewEntryCreate = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuFK = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuFKCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuFKEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuFKDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuUK = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuUKCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuUKEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuUKDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dlgOpenDDL = new System.Windows.Forms.OpenFileDialog();
            this.pmnuSynonym = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuSynonymCreate1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSynonymEdit1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuSynonymEditDescription1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuSynonymDelete1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.pmnuTable.SuspendLayout();
            this.pmnuView.SuspendLayout();
            this.pmnuMatView.SuspendLayout();
            this.pmnuExtTable.SuspendLayout();
            this.pmnuSequence.SuspendLayout();
            this.pmnuSP.SuspendLayout();
            this.pmnuDictionary.SuspendLayout();
            this.pmnuNewEntry.SuspendLayout();
            this.pmnuFK.SuspendLayout();
            this.pmnuUK.SuspendLayout();
            this.pmnuSynonym.SuspendLayout();
            this.SuspendLayout();
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.lblStatus,
                        this.lblFileModified,
                        this.lblFileName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 403);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(720, 22);
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            this.lblStatus.AutoSize = false;
            this.lblStatus.MergeIndex = 0;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblStatus.Size = new System.Drawing.Size(100, 17);
            this.lblStatus.Text = "Ready";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFileModified.AutoSize = false;
            this.lblFileModified.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblFileModified.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblFileModified.MergeIndex = 3;
            this.lblFileModified.Name = "lblFileModified";
            this.lblFileModified.Size = new System.Drawing.Size(13, 17);
            this.lblFileModified.Text = "*";
            this.lblFileName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblFileName.MergeIndex = 4;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(12, 17);
            this.lblFileName.Text = "_";
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.btnSave,
                        this.btnCompare,
                        this.btnTable,
                        this.btnView,
                        this.btnMatView,
                        this.btnExtTable,
                        this.btnSequence,
                        this.btnSP,
                        this.btnDictionary,
                        this.btnFK,
                        this.btnUK,
                        this.btnSynonym});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(720, 25);
            this.toolStrip1.TabIndex = 5;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSave,
                        this.pmnuSaveAs,
                        this.pmnuGenerateSQL,
                        this.mnuGeneretaToQueryAnalyzer});
            this.btnSave.Image = Resources.save;
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 22);
            this.btnSave.Text = "Save";
            this.btnSave.DropDownOpening += new System.EventHandler(this.btnSave_DropDownOpening);
            this.pmnuSave.Name = "pmnuSave";
            this.pmnuSave.Size = new System.Drawing.Size(259, 22);
            this.pmnuSave.Text = "Save DDL File";
            this.pmnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.pmnuSaveAs.Name = "pmnuSaveAs";
            this.pmnuSaveAs.Size = new System.Drawing.Size(259, 22);
            this.pmnuSaveAs.Text = "Save DDL File As...";
            this.pmnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            this.pmnuGenerateSQL.Name = "pmnuGenerateSQL";
            this.pmnuGenerateSQL.Size = new System.Drawing.Size(259, 22);
            this.pmnuGenerateSQL.Text = "Generate SQL File...";
            this.pmnuGenerateSQL.Click += new System.EventHandler(this.mnuGenerateSQL_Click);
            this.mnuGeneretaToQueryAnalyzer.Name = "mnuGeneretaToQueryAnalyzer";
            this.mnuGeneretaToQueryAnalyzer.Size = new System.Drawing.Size(259, 22);
            this.mnuGeneretaToQueryAnalyzer.Text = "To existing Query Analyzer window";
            this.btnCompare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuCompareWithDB,
                        this.pmnuCompareWithNHS});
            this.btnCompare.Image = Resources.Database;
            this.btnCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Size = new System.Drawing.Size(85, 22);
            this.btnCompare.Text = "Compare";
            this.pmnuCompareWithDB.Name = "pmnuCompareWithDB";
            this.pmnuCompareWithDB.Size = new System.Drawing.Size(246, 22);
            this.pmnuCompareWithDB.Text = "Compare with a database....";
            this.pmnuCompareWithDB.Click += new System.EventHandler(this.pmnuCompareWithDB_Click);
            this.pmnuCompareWithNHS.Name = "pmnuCompareWithNHS";
            this.pmnuCompareWithNHS.Size = new System.Drawing.Size(246, 22);
            this.pmnuCompareWithNHS.Text = "Compare with another DDL file...";
            this.pmnuCompareWithNHS.Click += new System.EventHandler(this.pmnuCompareWithNHS_Click);
            this.btnTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuTableCreate,
                        this.pmnuTableEdit,
                        this.pmnuTableDistribution,
                        this.pmnuTableOrganizeOn,
                        this.pmnuTableEditDescription,
                        this.toolStripSeparator1,
                        this.pmnuTableDelete});
            this.btnTable.Image = Resources.Table;
            this.btnTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(65, 22);
            this.btnTable.Text = "Table";
            this.pmnuTableCreate.Name = "pmnuTableCreate";
            this.pmnuTableCreate.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableCreate.Text = "Create new...";
            this.pmnuTableCreate.Click += new System.EventHandler(this.pmnuTableCreate_Click);
            this.pmnuTableEdit.Image = Resources.Table;
            this.pmnuTableEdit.Name = "pmnuTableEdit";
            this.pmnuTableEdit.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableEdit.Text = "Edit columns";
            this.pmnuTableEdit.Click += new System.EventHandler(this.pmnuTableEdit_Click);
            this.pmnuTableDistribution.Name = "pmnuTableDistribution";
            this.pmnuTableDistribution.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableDistribution.Text = "Change distribution";
            this.pmnuTableDistribution.Click += new System.EventHandler(this.pmnuTableDistribution_Click);
            this.pmnuTableOrganizeOn.Name = "pmnuTableOrganizeOn";
            this.pmnuTableOrganizeOn.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableOrganizeOn.Text = "Change Organize On";
            this.pmnuTableOrganizeOn.Click += new System.EventHandler(this.pmnuTableOrganzieOn_Click);
            this.pmnuTableEditDescription.Image = Resources.Info;
            this.pmnuTableEditDescription.Name = "pmnuTableEditDescription";
            this.pmnuTableEditDescription.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableEditDescription.Text = "Edit description";
            this.pmnuTableEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(181, 6);
            this.pmnuTableDelete.Image = Resources.Cut;
            this.pmnuTableDelete.Name = "pmnuTableDelete";
            this.pmnuTableDelete.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableDelete.Text = "Delete...";
            this.pmnuTableDelete.Click += new System.EventHandler(this.pmnuTableDelete_Click);
            this.btnView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuViewCreate,
                        this.pmnuViewEdit,
                        this.pmnuViewEditDescription,
                        this.toolStripSeparator2,
                        this.pmnuViewDelete});
            this.btnView.Image = Resources.Table;
            this.btnView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(61, 22);
            this.btnView.Text = "View";
            this.pmnuViewCreate.Name = "pmnuViewCreate";
            this.pmnuViewCreate.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewCreate.Text = "Create new...";
            this.pmnuViewCreate.Click += new System.EventHandler(this.pmnuViewCreate_Click);
            this.pmnuViewEdit.Image = Resources.Table;
            this.pmnuViewEdit.Name = "pmnuViewEdit";
            this.pmnuViewEdit.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewEdit.Text = "Edit";
            this.pmnuViewEdit.Click += new System.EventHandler(this.pmnuViewEdit_Click);
            this.pmnuViewEditDescription.Name = "pmnuViewEditDescription";
            this.pmnuViewEditDescription.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewEditDescription.Text = "Edit description";
            this.pmnuViewEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(153, 6);
            this.pmnuViewDelete.Image = Resources.Cut;
            this.pmnuViewDelete.Name = "pmnuViewDelete";
            this.pmnuViewDelete.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewDelete.Text = "Delete...";
            this.pmnuViewDelete.Click += new System.EventHandler(this.pmnuViewDelete_Click);
            this.btnMatView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuMatViewCreate,
                        this.pmnuMatViewEdit,
                        this.pmnuMatViewEditDescription,
                        this.toolStripSeparator3,
                        this.pmnuMatViewDelete});
            this.btnMatView.Image = Resources.Table;
            this.btnMatView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMatView.Name = "btnMatView";
            this.btnMatView.Size = new System.Drawing.Size(88, 22);
            this.btnMatView.Text = "Mat. View";
            this.pmnuMatViewCreate.Name = "pmnuMatViewCreate";
            this.pmnuMatViewCreate.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewCreate.Text = "Create new...";
            this.pmnuMatViewCreate.Click += new System.EventHandler(this.pmnuMatViewCreate_Click);
            this.pmnuMatViewEdit.Image = Resources.Table;
            this.pmnuMatViewEdit.Name = "pmnuMatViewEdit";
            this.pmnuMatViewEdit.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewEdit.Text = "Edit";
            this.pmnuMatViewEdit.Click += new System.EventHandler(this.pmnuMatViewEdit_Click);
            this.pmnuMatViewEditDescription.Name = "pmnuMatViewEditDescription";
            this.pmnuMatViewEditDescription.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewEditDescription.Text = "Edit description";
            this.pmnuMatViewEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(153, 6);
            this.pmnuMatViewDelete.Image = Resources.Cut;
            this.pmnuMatViewDelete.Name = "pmnuMatViewDelete";
            this.pmnuMatViewDelete.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewDelete.Text = "Delete...";
            this.pmnuMatViewDelete.Click += new System.EventHandler(this.pmnuMatViewDelete_Click);
            this.btnExtTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuExtTableCreate,
                        this.pmnuExtTableEditColumns,
                        this.pmnuExtTableEditOptions,
                        this.toolStripSeparator4,
                        this.pmnuExtTableDelete});
            this.btnExtTable.Image = Resources.Table;
            this.btnExtTable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExtTable.Name = "btnExtTable";
            this.btnExtTable.Size = new System.Drawing.Size(86, 22);
            this.btnExtTable.Text = "Ext. Table";
            this.pmnuExtTableCreate.Name = "pmnuExtTableCreate";
            this.pmnuExtTableCreate.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableCreate.Text = "Create new...";
            this.pmnuExtTableCreate.Click += new System.EventHandler(this.pmnuExtTableCreate_Click);
            this.pmnuExtTableEditColumns.Image = Resources.Table;
            this.pmnuExtTableEditColumns.Name = "pmnuExtTableEditColumns";
            this.pmnuExtTableEditColumns.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableEditColumns.Text = "Edit columns";
            this.pmnuExtTableEditColumns.Click += new System.EventHandler(this.pmnuExtTableEditColumns_Click);
            this.pmnuExtTableEditOptions.Name = "pmnuExtTableEditOptions";
            this.pmnuExtTableEditOptions.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableEditOptions.Text = "Edit options";
            this.pmnuExtTableEditOptions.Click += new System.EventHandler(this.pmnuExtTableEditOptions_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(140, 6);
            this.pmnuExtTableDelete.Image = Resources.Cut;
            this.pmnuExtTableDelete.Name = "pmnuExtTableDelete";
            this.pmnuExtTableDelete.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableDelete.Text = "Delete...";
            this.pmnuExtTableDelete.Click += new System.EventHandler(this.pmnuExtTableDelete_Click);
            this.btnSequence.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSequenceCreate,
                        this.pmnuSequenceEdit,
                        this.pmnuSequenceEditDescription,
                        this.toolStripSeparator5,
                        this.pmnuSequenceDelete});
            this.btnSequence.Image = Resources.Sequence;
            this.btnSequence.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSequence.Name = "btnSequence";
            this.btnSequence.Size = new System.Drawing.Size(87, 22);
            this.btnSequence.Text = "Sequence";
            this.pmnuSequenceCreate.Name = "pmnuSequenceCreate";
            this.pmnuSequenceCreate.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceCreate.Text = "Create new...";
            this.pmnuSequenceCreate.Click += new System.EventHandler(this.pmnuSequenceCreate_Click);
            this.pmnuSequenceEdit.Image = Resources.Sequence;
            this.pmnuSequenceEdit.Name = "pmnuSequenceEdit";
            this.pmnuSequenceEdit.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceEdit.Text = "Edit";
            this.pmnuSequenceEdit.Click += new System.EventHandler(this.pmnuSequenceEdit_Click);
            this.pmnuSequenceEditDescription.Name = "pmnuSequenceEditDescription";
            this.pmnuSequenceEditDescription.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceEditDescription.Text = "Edit description";
            this.pmnuSequenceEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(153, 6);
            this.pmnuSequenceDelete.Image = Resources.Cut;
            this.pmnuSequenceDelete.Name = "pmnuSequenceDelete";
            this.pmnuSequenceDelete.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceDelete.Text = "Delete...";
            this.pmnuSequenceDelete.Click += new System.EventHandler(this.pmnuSequenceDelete_Click);
            this.btnSP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSPCreate,
                        this.pmnuSPEdit,
                        this.pmnuSPEditDescription,
                        this.toolStripSeparator6,
                        this.pmnuSPDelete});
            this.btnSP.Image = Resources.SP;
            this.btnSP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSP.Name = "btnSP";
            this.btnSP.Size = new System.Drawing.Size(90, 22);
            this.btnSP.Text = "Procedure";
            this.pmnuSPCreate.Name = "pmnuSPCreate";
            this.pmnuSPCreate.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPCreate.Text = "Create new...";
            this.pmnuSPCreate.Click += new System.EventHandler(this.pmnuSPCreate_Click);
            this.pmnuSPEdit.Image = Resources.SP;
            this.pmnuSPEdit.Name = "pmnuSPEdit";
            this.pmnuSPEdit.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPEdit.Text = "Edit";
            this.pmnuSPEdit.Click += new System.EventHandler(this.pmnuSPEdit_Click);
            this.pmnuSPEditDescription.Name = "pmnuSPEditDescription";
            this.pmnuSPEditDescription.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPEditDescription.Text = "Edit description";
            this.pmnuSPEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(153, 6);
            this.pmnuSPDelete.Image = Resources.Cut;
            this.pmnuSPDelete.Name = "pmnuSPDelete";
            this.pmnuSPDelete.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPDelete.Text = "Delete...";
            this.pmnuSPDelete.Click += new System.EventHandler(this.pmnuSPDelete_Click);
            this.btnDictionary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuDictionaryCreate,
                        this.pmnuDictionaryEdit,
                        this.toolStripSeparator13,
                        this.pmnuDictionaryDelete});
            this.btnDictionary.Image = Resources.Table;
            this.btnDictionary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDictionary.Name = "btnDictionary";
            this.btnDictionary.Size = new System.Drawing.Size(90, 20);
            this.btnDictionary.Text = "Dictionary";
            this.pmnuDictionaryCreate.Name = "pmnuDictionaryCreate";
            this.pmnuDictionaryCreate.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryCreate.Text = "Create new...";
            this.pmnuDictionaryCreate.Click += new System.EventHandler(this.pmnuDictionaryCreate_Click);
            this.pmnuDictionaryEdit.Image = Resources.Table;
            this.pmnuDictionaryEdit.Name = "pmnuDictionaryEdit";
            this.pmnuDictionaryEdit.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryEdit.Text = "Edit";
            this.pmnuDictionaryEdit.Click += new System.EventHandler(this.pmnuDictionaryEdit_Click);
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(139, 6);
            this.pmnuDictionaryDelete.Image = Resources.Cut;
            this.pmnuDictionaryDelete.Name = "pmnuDictionaryDelete";
            this.pmnuDictionaryDelete.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryDelete.Text = "Delete...";
            this.pmnuDictionaryDelete.Click += new System.EventHandler(this.pmnuDictionaryDelete_Click);
            this.btnFK.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuFKCreate,
                        this.pmnuFKEdit,
                        this.toolStripSeparator15,
                        this.pmnuFKDelete});
            this.btnFK.Image = Resources.Table;
            this.btnFK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFK.Name = "btnFK";
            this.btnFK.Size = new System.Drawing.Size(98, 20);
            this.btnFK.Text = "Foreign Key";
            this.pmnuFKCreate.Name = "pmnuFKCreate";
            this.pmnuFKCreate.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKCreate.Text = "Create New...";
            this.pmnuFKCreate.Click += new System.EventHandler(this.pmnuFKCreate_Click);
            this.pmnuFKEdit.Image = Resources.Table;
            this.pmnuFKEdit.Name = "pmnuFKEdit";
            this.pmnuFKEdit.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKEdit.Text = "Edit";
            this.pmnuFKEdit.Click += new System.EventHandler(this.pmnuFKEdit_Click);
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(141, 6);
            this.pmnuFKDelete.Image = Resources.Cut;
            this.pmnuFKDelete.Name = "pmnuFKDelete";
            this.pmnuFKDelete.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKDelete.Text = "Delete...";
            this.pmnuFKDelete.Click += new System.EventHandler(this.pmnuFKDelete_Click);
            this.btnUK.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuUKCreate,
                        this.pmnuUKEdit,
                        this.toolStripSeparator16,
                        this.pmnuUKDelete});
            this.btnUK.Image = Resources.Table;
            this.btnUK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUK.Name = "btnUK";
            this.btnUK.Size = new System.Drawing.Size(96, 20);
            this.btnUK.Text = "Unique Key";
            this.pmnuUKCreate.Name = "pmnuUKCreate";
            this.pmnuUKCreate.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKCreate.Text = "Create New...";
            this.pmnuUKCreate.Click += new System.EventHandler(this.pmnuUKCreate_Click);
            this.pmnuUKEdit.Image = Resources.Table;
            this.pmnuUKEdit.Name = "pmnuUKEdit";
            this.pmnuUKEdit.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKEdit.Text = "Edit";
            this.pmnuUKEdit.Click += new System.EventHandler(this.pmnuUKEdit_Click);
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(141, 6);
            this.pmnuUKDelete.Image = Resources.Cut;
            this.pmnuUKDelete.Name = "pmnuUKDelete";
            this.pmnuUKDelete.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKDelete.Text = "Delete...";
            this.pmnuUKDelete.Click += new System.EventHandler(this.pmnuUKDelete_Click);
            this.btnSynonym.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSynonymCreate,
                        this.pmnuSynonymEdit,
                        this.pmnuSynonymEditDescription,
                        this.toolStripSeparator19,
                        this.pmnuSynonymDelete});
            this.btnSynonym.Image = Resources.Table;
            this.btnSynonym.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSynonym.Name = "btnSynonym";
            this.btnSynonym.Size = new System.Drawing.Size(86, 20);
            this.btnSynonym.Text = "Synonym";
            this.pmnuSynonymCreate.Name = "pmnuSynonymCreate";
            this.pmnuSynonymCreate.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymCreate.Text = "Create new...";
            this.pmnuSynonymCreate.Click += new System.EventHandler(this.pmnuSynonymCreate_Click);
            this.pmnuSynonymEdit.Image = Resources.Sequence;
            this.pmnuSynonymEdit.Name = "pmnuSynonymEdit";
            this.pmnuSynonymEdit.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymEdit.Text = "Edit";
            this.pmnuSynonymEdit.Click += new System.EventHandler(this.pmnuSynonymEdit_Click);
            this.pmnuSynonymEditDescription.Name = "pmnuSynonymEditDescription";
            this.pmnuSynonymEditDescription.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymEditDescription.Text = "Edit description";
            this.pmnuSynonymEditDescription.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(153, 6);
            this.pmnuSynonymDelete.Image = Resources.Cut;
            this.pmnuSynonymDelete.Name = "pmnuSynonymDelete";
            this.pmnuSynonymDelete.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymDelete.Text = "Delete...";
            this.pmnuSynonymDelete.Click += new System.EventHandler(this.pmnuSynonymDelete_Click);
            this.imlTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTree.ImageStream")));
            this.imlTree.TransparentColor = System.Drawing.Color.Magenta;
            this.imlTree.Images.SetKeyName(0, "Folder.png");
            this.imlTree.Images.SetKeyName(1, "Database.png");
            this.imlTree.Images.SetKeyName(2, "Table.png");
            this.imlTree.Images.SetKeyName(3, "Column.png");
            this.imlTree.Images.SetKeyName(4, "SP.png");
            this.imlTree.Images.SetKeyName(5, "Key.png");
            this.imlTree.Images.SetKeyName(6, "Sequence.png");
            this.imlTree.Images.SetKeyName(7, "User.png");
            this.imlTree.Images.SetKeyName(8, "Group.png");
            this.imlTree.Images.SetKeyName(9, "Databases.png");
            this.imlTree.Images.SetKeyName(10, "Info.png");
            this.imlTree.Images.SetKeyName(11, "Index.png");
            this.dlgSaveSQL.DefaultExt = "sql";
            this.dlgSaveSQL.Filter = "SQL Files|*.sql|All files|*.*";
            this.dlgSaveSQL.Title = "Save SQL Script...";
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.fileToolStripMenuItem,
                        this.toolStripMenuItem1,
                        this.viewToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(720, 24);
            this.mnuMain.TabIndex = 7;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuSave,
                        this.mnuSaveAs,
                        this.mnuGenerateSQL,
                        this.mnuFileSend});
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileToolStripMenuItem.MergeIndex = 1;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            this.mnuSave.Image = Resources.save;
            this.mnuSave.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuSave.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuSave.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuSave.MergeIndex = 8;
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(184, 22);
            this.mnuSave.Text = "&Save DDL File";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuSaveAs.Image = Resources.save;
            this.mnuSaveAs.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuSaveAs.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuSaveAs.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuSaveAs.MergeIndex = 9;
            this.mnuSaveAs.Name = "mnuSaveAs";
            this.mnuSaveAs.Size = new System.Drawing.Size(184, 22);
            this.mnuSaveAs.Text = "Save DDL File &As...";
            this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
            this.mnuGenerateSQL.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuGenerateSQL.MergeIndex = 10;
            this.mnuGenerateSQL.Name = "mnuGenerateSQL";
            this.mnuGenerateSQL.Size = new System.Drawing.Size(184, 22);
            this.mnuGenerateSQL.Text = "Generate SQL File...";
            this.mnuGenerateSQL.Click += new System.EventHandler(this.mnuGenerateSQL_Click);
            this.mnuFileSend.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.mnuFileSendEmail,
                        this.mnuFileCompressAndSendEmail,
                        this.mnuFileGenerateAndSend,
                        this.mnuFileGenerateAndSendCompressed});
            this.mnuFileSend.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileSend.MergeIndex = 22;
            this.mnuFileSend.Name = "mnuFileSend";
            this.mnuFileSend.Size = new System.Drawing.Size(184, 22);
            this.mnuFileSend.Text = "Send";
            this.mnuFileSendEmail.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.mnuFileSendEmail.MergeIndex = 7;
            this.mnuFileSendEmail.Name = "mnuFileSendEmail";
            this.mnuFileSendEmail.Size = new System.Drawing.Size(265, 22);
            this.mnuFileSendEmail.Text = "To a email recipient as attachment...";
            this.mnuFileSendEmail.Click += new System.EventHandler(this.mnuFileSendEmail_Click);
            this.mnuFileCompressAndSendEmail.Name = "mnuFileCompressAndSendEmail";
            this.mnuFileCompressAndSendEmail.Size = new System.Drawing.Size(265, 22);
            this.mnuFileCompressAndSendEmail.Text = "Compress and email...";
            this.mnuFileCompressAndSendEmail.Click += new System.EventHandler(this.mnuFileCompressAndSendEmail_Click);
            this.mnuFileGenerateAndSend.Name = "mnuFileGenerateAndSend";
            this.mnuFileGenerateAndSend.Size = new System.Drawing.Size(265, 22);
            this.mnuFileGenerateAndSend.Text = "Generate DDL and send...";
            this.mnuFileGenerateAndSend.Click += new System.EventHandler(this.mnuFileGenerateAndSend_Click);
            this.mnuFileGenerateAndSendCompressed.Name = "mnuFileGenerateAndSendCompressed";
            this.mnuFileGenerateAndSendCompressed.Size = new System.Drawing.Size(265, 22);
            this.mnuFileGenerateAndSendCompressed.Text = "Compress and send DDL...";
            this.mnuFileGenerateAndSendCompressed.Click += new System.EventHandler(this.mnuFileGenerateAndSendCompressed_Click);
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuCopyDDLToClipboard});
            this.toolStripMenuItem1.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.toolStripMenuItem1.MergeIndex = 2;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(39, 20);
            this.toolStripMenuItem1.Text = "&Edit";
            this.pmnuCopyDDLToClipboard.Name = "pmnuCopyDDLToClipboard";
            this.pmnuCopyDDLToClipboard.Size = new System.Drawing.Size(196, 22);
            this.pmnuCopyDDLToClipboard.Text = "Copy DDL to Clipboard";
            this.pmnuCopyDDLToClipboard.Click += new System.EventHandler(this.pmnuCopyDDLToClipboard_Click);
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuViewQuotedIdentifiers,
                        this.pmnuViewEntitySchema});
            this.viewToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.viewToolStripMenuItem.MergeIndex = 3;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            this.pmnuViewQuotedIdentifiers.Name = "pmnuViewQuotedIdentifiers";
            this.pmnuViewQuotedIdentifiers.Size = new System.Drawing.Size(169, 22);
            this.pmnuViewQuotedIdentifiers.Text = "&Quoted Identifiers";
            this.pmnuViewQuotedIdentifiers.Click += new System.EventHandler(this.pmnuViewQuotedIdentifiers_Click);
            this.pmnuViewEntitySchema.Name = "pmnuViewEntitySchema";
            this.pmnuViewEntitySchema.Size = new System.Drawing.Size(169, 22);
            this.pmnuViewEntitySchema.Text = "Entity &Schema";
            this.pmnuViewEntitySchema.Click += new System.EventHandler(this.pmnuViewEntitySchema_Click);
            this.dlgSave.DefaultExt = "nhs";
            this.dlgSave.FileName = "Noname";
            this.dlgSave.Filter = "Nordemex Workbench Scripts|*.nhs";
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel2.Controls.Add(this.gbxScript);
            this.splitContainer1.Size = new System.Drawing.Size(720, 403);
            this.splitContainer1.SplitterDistance = 236;
            this.splitContainer1.TabIndex = 8;
            this.groupBox1.Controls.Add(this.trvObjects);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 403);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Entities ";
            this.trvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvObjects.FullRowSelect = true;
            this.trvObjects.HideSelection = false;
            this.trvObjects.ImageIndex = 0;
            this.trvObjects.ImageList = this.imlTree;
            this.trvObjects.LabelEdit = true;
            this.trvObjects.Location = new System.Drawing.Point(3, 16);
            this.trvObjects.Name = "trvObjects";
            treeNode27.BackColor = System.Drawing.SystemColors.Window;
            treeNode27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode27.Name = "nodeTables";
            treeNode27.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode27.Text = "Tables";
            treeNode28.BackColor = System.Drawing.SystemColors.Window;
            treeNode28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode28.Name = "nodeViews";
            treeNode28.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode28.Text = "Views";
            treeNode29.BackColor = System.Drawing.SystemColors.Window;
            treeNode29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode29.Name = "nodeMatViews";
            treeNode29.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode29.Text = "Materialized Views";
            treeNode30.BackColor = System.Drawing.SystemColors.Window;
            treeNode30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode30.Name = "nodeExtTables";
            treeNode30.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode30.Text = "External Tables";
            treeNode31.BackColor = System.Drawing.SystemColors.Window;
            treeNode31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode31.Name = "nodeSequences";
            treeNode31.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode31.Text = "Sequences";
            treeNode32.BackColor = System.Drawing.SystemColors.Window;
            treeNode32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode32.Name = "nodeSPS";
            treeNode32.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode32.Text = "Stored Procedures";
            treeNode33.BackColor = System.Drawing.SystemColors.Window;
            treeNode33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode33.Name = "nodeDictionaries";
            treeNode33.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode33.Text = "Dictionaries";
            treeNode34.BackColor = System.Drawing.SystemColors.Window;
            treeNode34.Checked = true;
            treeNode34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode34.Name = "nodeSynonyms";
            treeNode34.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode34.Text = "Synonyms";
            treeNode35.BackColor = System.Drawing.SystemColors.Window;
            treeNode35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode35.Name = "nodeScalarFunctions";
            treeNode35.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode35.Text = "Scalar Functions";
            treeNode36.BackColor = System.Drawing.SystemColors.Window;
            treeNode36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode36.Name = "nodeTableFunctions";
            treeNode36.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode36.Text = "Table-valued Functions";
            treeNode37.BackColor = System.Drawing.SystemColors.Window;
            treeNode37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode37.Name = "nodeUDF";
            treeNode37.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode37.Text = "UDF";
            treeNode38.BackColor = System.Drawing.SystemColors.Window;
            treeNode38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode38.Name = "nodeUDA";
            treeNode38.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode38.Text = "Aggregate Functions";
            treeNode39.BackColor = System.Drawing.SystemColors.Window;
            treeNode39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode39.Name = "nodeWindowFunctions";
            treeNode39.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode39.Text = "Window Functions";
            this.trvObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                        treeNode27,
                        treeNode28,
                        treeNode29,
                        treeNode30,
                        treeNode31,
                        treeNode32,
                        treeNode33,
                        treeNode34,
                        treeNode35,
                        treeNode36,
                        treeNode37,
                        treeNode38,
                        treeNode39});
            this.trvObjects.SelectedImageIndex = 0;
            this.trvObjects.Size = new System.Drawing.Size(230, 384);
            this.trvObjects.TabIndex = 0;
            this.trvObjects.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvObjects_BeforeLabelEdit);
            this.trvObjects.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvObjects_AfterLabelEdit);
            this.trvObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvObjects_AfterSelect);
            this.trvObjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trvObjects_KeyDown);
            this.trvObjects.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvObjects_MouseDown);
            this.gbxScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxScript.Location = new System.Drawing.Point(0, 0);
            this.gbxScript.Name = "gbxScript";
            this.gbxScript.Size = new System.Drawing.Size(480, 403);
            this.gbxScript.TabIndex = 0;
            this.gbxScript.TabStop = false;
            this.gbxScript.Text = " Script ";
            this.pmnuTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuTableCreate1,
                        this.pmnuTableEdit1,
                        this.pmnuTableDistrib1,
                        this.pmnuTableOrganize1,
                        this.pmnuTableDescription1,
                        this.toolStripSeparator7,
                        this.pmnuTableDelete1});
            this.pmnuTable.Name = "pmnuTable";
            this.pmnuTable.Size = new System.Drawing.Size(185, 142);
            this.pmnuTableCreate1.Name = "pmnuTableCreate1";
            this.pmnuTableCreate1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableCreate1.Text = "Create new...";
            this.pmnuTableCreate1.Click += new System.EventHandler(this.pmnuTableCreate_Click);
            this.pmnuTableEdit1.Image =Resources.Table;
            this.pmnuTableEdit1.Name = "pmnuTableEdit1";
            this.pmnuTableEdit1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableEdit1.Text = "Edit columns";
            this.pmnuTableEdit1.Click += new System.EventHandler(this.pmnuTableEdit_Click);
            this.pmnuTableDistrib1.Name = "pmnuTableDistrib1";
            this.pmnuTableDistrib1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableDistrib1.Text = "Change distribution";
            this.pmnuTableDistrib1.Click += new System.EventHandler(this.pmnuTableDistribution_Click);
            this.pmnuTableOrganize1.Name = "pmnuTableOrganize1";
            this.pmnuTableOrganize1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableOrganize1.Text = "Change Organize On";
            this.pmnuTableOrganize1.Click += new System.EventHandler(this.pmnuTableOrganzieOn_Click);
            this.pmnuTableDescription1.Image =Resources.Info;
            this.pmnuTableDescription1.Name = "pmnuTableDescription1";
            this.pmnuTableDescription1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableDescription1.Text = "Edit description";
            this.pmnuTableDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(181, 6);
            this.pmnuTableDelete1.Image =Resources.Cut;
            this.pmnuTableDelete1.Name = "pmnuTableDelete1";
            this.pmnuTableDelete1.Size = new System.Drawing.Size(184, 22);
            this.pmnuTableDelete1.Text = "Delete...";
            this.pmnuTableDelete1.Click += new System.EventHandler(this.pmnuTableDelete_Click);
            this.pmnuView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuViewCreate1,
                        this.pmnuViewEdit1,
                        this.pmnuViewDescription1,
                        this.toolStripSeparator8,
                        this.pmnuViewDelete1});
            this.pmnuView.Name = "pmnuView";
            this.pmnuView.Size = new System.Drawing.Size(157, 98);
            this.pmnuViewCreate1.Name = "pmnuViewCreate1";
            this.pmnuViewCreate1.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewCreate1.Text = "Create new...";
            this.pmnuViewCreate1.Click += new System.EventHandler(this.pmnuViewCreate_Click);
            this.pmnuViewEdit1.Image =Resources.Table;
            this.pmnuViewEdit1.Name = "pmnuViewEdit1";
            this.pmnuViewEdit1.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewEdit1.Text = "Edit";
            this.pmnuViewEdit1.Click += new System.EventHandler(this.pmnuViewEdit_Click);
            this.pmnuViewDescription1.Name = "pmnuViewDescription1";
            this.pmnuViewDescription1.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewDescription1.Text = "Edit description";
            this.pmnuViewDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(153, 6);
            this.pmnuViewDelete1.Image =Resources.Cut;
            this.pmnuViewDelete1.Name = "pmnuViewDelete1";
            this.pmnuViewDelete1.Size = new System.Drawing.Size(156, 22);
            this.pmnuViewDelete1.Text = "Delete...";
            this.pmnuViewDelete1.Click += new System.EventHandler(this.pmnuViewDelete_Click);
            this.pmnuMatView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuMatViewCreate1,
                        this.pmnuMatViewEdit1,
                        this.pmnuTableEditDescription1,
                        this.toolStripSeparator9,
                        this.pmnuMatViewDelete1});
            this.pmnuMatView.Name = "pmnuMatView";
            this.pmnuMatView.Size = new System.Drawing.Size(157, 98);
            this.pmnuMatViewCreate1.Name = "pmnuMatViewCreate1";
            this.pmnuMatViewCreate1.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewCreate1.Text = "Create new...";
            this.pmnuMatViewCreate1.Click += new System.EventHandler(this.pmnuMatViewCreate_Click);
            this.pmnuMatViewEdit1.Image =Resources.Table;
            this.pmnuMatViewEdit1.Name = "pmnuMatViewEdit1";
            this.pmnuMatViewEdit1.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewEdit1.Text = "Edit";
            this.pmnuMatViewEdit1.Click += new System.EventHandler(this.pmnuMatViewEdit_Click);
            this.pmnuTableEditDescription1.Name = "pmnuTableEditDescription1";
            this.pmnuTableEditDescription1.Size = new System.Drawing.Size(156, 22);
            this.pmnuTableEditDescription1.Text = "Edit description";
            this.pmnuTableEditDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(153, 6);
            this.pmnuMatViewDelete1.Image =Resources.Cut;
            this.pmnuMatViewDelete1.Name = "pmnuMatViewDelete1";
            this.pmnuMatViewDelete1.Size = new System.Drawing.Size(156, 22);
            this.pmnuMatViewDelete1.Text = "Delete...";
            this.pmnuMatViewDelete1.Click += new System.EventHandler(this.pmnuMatViewDelete_Click);
            this.pmnuExtTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuExtTableCreate1,
                        this.pmnuExtTableEditColumns1,
                        this.pmnuExtTableEditOptions1,
                        this.toolStripSeparator10,
                        this.pmnuExtTableDelete1});
            this.pmnuExtTable.Name = "pmnuExtTable";
            this.pmnuExtTable.Size = new System.Drawing.Size(144, 98);
            this.pmnuExtTableCreate1.Name = "pmnuExtTableCreate1";
            this.pmnuExtTableCreate1.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableCreate1.Text = "Create new...";
            this.pmnuExtTableCreate1.Click += new System.EventHandler(this.pmnuExtTableCreate_Click);
            this.pmnuExtTableEditColumns1.Image =Resources.Table;
            this.pmnuExtTableEditColumns1.Name = "pmnuExtTableEditColumns1";
            this.pmnuExtTableEditColumns1.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableEditColumns1.Text = "Edit columns";
            this.pmnuExtTableEditColumns1.Click += new System.EventHandler(this.pmnuExtTableEditColumns_Click);
            this.pmnuExtTableEditOptions1.Name = "pmnuExtTableEditOptions1";
            this.pmnuExtTableEditOptions1.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableEditOptions1.Text = "Edit options";
            this.pmnuExtTableEditOptions1.Click += new System.EventHandler(this.pmnuExtTableEditOptions_Click);
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(140, 6);
            this.pmnuExtTableDelete1.Image =Resources.Cut;
            this.pmnuExtTableDelete1.Name = "pmnuExtTableDelete1";
            this.pmnuExtTableDelete1.Size = new System.Drawing.Size(143, 22);
            this.pmnuExtTableDelete1.Text = "Delete...";
            this.pmnuExtTableDelete1.Click += new System.EventHandler(this.pmnuExtTableDelete_Click);
            this.pmnuSequence.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSequenceCreate1,
                        this.pmnuSequenceEdit1,
                        this.pmnuSequenceEditDescription1,
                        this.toolStripSeparator11,
                        this.pmnuSequenceDelete1});
            this.pmnuSequence.Name = "pmnuSequence";
            this.pmnuSequence.Size = new System.Drawing.Size(157, 98);
            this.pmnuSequenceCreate1.Name = "pmnuSequenceCreate1";
            this.pmnuSequenceCreate1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceCreate1.Text = "Create new...";
            this.pmnuSequenceCreate1.Click += new System.EventHandler(this.pmnuSequenceCreate_Click);
            this.pmnuSequenceEdit1.Image =Resources.Sequence;
            this.pmnuSequenceEdit1.Name = "pmnuSequenceEdit1";
            this.pmnuSequenceEdit1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceEdit1.Text = "Edit";
            this.pmnuSequenceEdit1.Click += new System.EventHandler(this.pmnuSequenceEdit_Click);
            this.pmnuSequenceEditDescription1.Name = "pmnuSequenceEditDescription1";
            this.pmnuSequenceEditDescription1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceEditDescription1.Text = "Edit description";
            this.pmnuSequenceEditDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(153, 6);
            this.pmnuSequenceDelete1.Image =Resources.Cut;
            this.pmnuSequenceDelete1.Name = "pmnuSequenceDelete1";
            this.pmnuSequenceDelete1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSequenceDelete1.Text = "Delete...";
            this.pmnuSequenceDelete1.Click += new System.EventHandler(this.pmnuSequenceDelete_Click);
            this.pmnuSP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSPCreate1,
                        this.pmnuSPEdit1,
                        this.pmnuSPEditDescription1,
                        this.toolStripSeparator12,
                        this.pmnuSPDelete1});
            this.pmnuSP.Name = "pmnuSP";
            this.pmnuSP.Size = new System.Drawing.Size(157, 98);
            this.pmnuSPCreate1.Name = "pmnuSPCreate1";
            this.pmnuSPCreate1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPCreate1.Text = "Create new...";
            this.pmnuSPCreate1.Click += new System.EventHandler(this.pmnuSPCreate_Click);
            this.pmnuSPEdit1.Image =Resources.SP;
            this.pmnuSPEdit1.Name = "pmnuSPEdit1";
            this.pmnuSPEdit1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPEdit1.Text = "Edit";
            this.pmnuSPEdit1.Click += new System.EventHandler(this.pmnuSPEdit_Click);
            this.pmnuSPEditDescription1.Name = "pmnuSPEditDescription1";
            this.pmnuSPEditDescription1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPEditDescription1.Text = "Edit description";
            this.pmnuSPEditDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(153, 6);
            this.pmnuSPDelete1.Image =Resources.Cut;
            this.pmnuSPDelete1.Name = "pmnuSPDelete1";
            this.pmnuSPDelete1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSPDelete1.Text = "Delete...";
            this.pmnuSPDelete1.Click += new System.EventHandler(this.pmnuSPDelete_Click);
            this.pmnuDictionary.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuDictionaryCreate1,
                        this.pmnuDictionaryEdit1,
                        this.toolStripSeparator14,
                        this.pmnuDictionaryDelete1});
            this.pmnuDictionary.Name = "pmnuDictionary";
            this.pmnuDictionary.Size = new System.Drawing.Size(143, 76);
            this.pmnuDictionaryCreate1.Name = "pmnuDictionaryCreate1";
            this.pmnuDictionaryCreate1.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryCreate1.Text = "Create new...";
            this.pmnuDictionaryCreate1.Click += new System.EventHandler(this.pmnuDictionaryCreate_Click);
            this.pmnuDictionaryEdit1.Image =Resources.Table;
            this.pmnuDictionaryEdit1.Name = "pmnuDictionaryEdit1";
            this.pmnuDictionaryEdit1.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryEdit1.Text = "Edit";
            this.pmnuDictionaryEdit1.Click += new System.EventHandler(this.pmnuDictionaryEdit_Click);
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(139, 6);
            this.pmnuDictionaryDelete1.Name = "pmnuDictionaryDelete1";
            this.pmnuDictionaryDelete1.Size = new System.Drawing.Size(142, 22);
            this.pmnuDictionaryDelete1.Text = "Delete...";
            this.pmnuDictionaryDelete1.Click += new System.EventHandler(this.pmnuDictionaryDelete_Click);
            this.pmnuNewEntry.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuNewEntryCreate});
            this.pmnuNewEntry.Name = "pmnuNewEntry";
            this.pmnuNewEntry.Size = new System.Drawing.Size(143, 26);
            this.pmnuNewEntryCreate.Name = "pmnuNewEntryCreate";
            this.pmnuNewEntryCreate.Size = new System.Drawing.Size(142, 22);
            this.pmnuNewEntryCreate.Text = "Create new...";
            this.pmnuNewEntryCreate.Click += new System.EventHandler(this.pmnuNewEntryCreate_Click);
            this.pmnuFK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuFKCreate1,
                        this.pmnuFKEdit1,
                        this.toolStripSeparator17,
                        this.pmnuFKDelete1});
            this.pmnuFK.Name = "pmnuFK";
            this.pmnuFK.Size = new System.Drawing.Size(145, 76);
            this.pmnuFKCreate1.Name = "pmnuFKCreate1";
            this.pmnuFKCreate1.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKCreate1.Text = "Create New...";
            this.pmnuFKCreate1.Click += new System.EventHandler(this.pmnuFKCreate_Click);
            this.pmnuFKEdit1.Image =Resources.Table;
            this.pmnuFKEdit1.Name = "pmnuFKEdit1";
            this.pmnuFKEdit1.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKEdit1.Text = "Edit";
            this.pmnuFKEdit1.Click += new System.EventHandler(this.pmnuFKEdit_Click);
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(141, 6);
            this.pmnuFKDelete1.Image =Resources.Cut;
            this.pmnuFKDelete1.Name = "pmnuFKDelete1";
            this.pmnuFKDelete1.Size = new System.Drawing.Size(144, 22);
            this.pmnuFKDelete1.Text = "Delete...";
            this.pmnuFKDelete1.Click += new System.EventHandler(this.pmnuFKDelete_Click);
            this.pmnuUK.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuUKCreate1,
                        this.pmnuUKEdit1,
                        this.toolStripSeparator18,
                        this.pmnuUKDelete1});
            this.pmnuUK.Name = "pmnuFK";
            this.pmnuUK.Size = new System.Drawing.Size(145, 76);
            this.pmnuUKCreate1.Name = "pmnuUKCreate1";
            this.pmnuUKCreate1.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKCreate1.Text = "Create New...";
            this.pmnuUKCreate1.Click += new System.EventHandler(this.pmnuUKCreate_Click);
            this.pmnuUKEdit1.Image =Resources.Table;
            this.pmnuUKEdit1.Name = "pmnuUKEdit1";
            this.pmnuUKEdit1.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKEdit1.Text = "Edit";
            this.pmnuUKEdit1.Click += new System.EventHandler(this.pmnuUKEdit_Click);
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(141, 6);
            this.pmnuUKDelete1.Image =Resources.Cut;
            this.pmnuUKDelete1.Name = "pmnuUKDelete1";
            this.pmnuUKDelete1.Size = new System.Drawing.Size(144, 22);
            this.pmnuUKDelete1.Text = "Delete...";
            this.pmnuUKDelete1.Click += new System.EventHandler(this.pmnuUKDelete_Click);
            this.dlgOpenDDL.Filter = "Nordemex Workbench Scripts|*.nhs";
            this.dlgOpenDDL.Title = "Select DDL File";
            this.pmnuSynonym.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.pmnuSynonymCreate1,
                        this.pmnuSynonymEdit1,
                        this.pmnuSynonymEditDescription1,
                        this.toolStripSeparator20,
                        this.pmnuSynonymDelete1});
            this.pmnuSynonym.Name = "pmnuSynonym";
            this.pmnuSynonym.Size = new System.Drawing.Size(157, 98);
            this.pmnuSynonymCreate1.Name = "pmnuSynonymCreate1";
            this.pmnuSynonymCreate1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymCreate1.Text = "Create new...";
            this.pmnuSynonymCreate1.Click += new System.EventHandler(this.pmnuSynonymCreate_Click);
            this.pmnuSynonymEdit1.Image =Resources.Sequence;
            this.pmnuSynonymEdit1.Name = "pmnuSynonymEdit1";
            this.pmnuSynonymEdit1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymEdit1.Text = "Edit";
            this.pmnuSynonymEdit1.Click += new System.EventHandler(this.pmnuSynonymEdit_Click);
            this.pmnuSynonymEditDescription1.Name = "pmnuSynonymEditDescription1";
            this.pmnuSynonymEditDescription1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymEditDescription1.Text = "Edit description";
            this.pmnuSynonymEditDescription1.Click += new System.EventHandler(this.pmnuTableEditDescription_Click);
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(153, 6);
            this.pmnuSynonymDelete1.Image =Resources.Cut;
            this.pmnuSynonymDelete1.Name = "pmnuSynonymDelete1";
            this.pmnuSynonymDelete1.Size = new System.Drawing.Size(156, 22);
            this.pmnuSynonymDelete1.Text = "Delete...";
            this.pmnuSynonymDelete1.Click += new System.EventHandler(this.pmnuSynonymDelete_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 425);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "frmEditDDL";
            this.ShowInTaskbar = false;
            this.Text = "Edit DDL Script";
            this.Activated += new System.EventHandler(this.frmEditDDL_Activated);
            this.Deactivate += new System.EventHandler(this.frmEditDDL_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEditDDL_FormClosing);
            this.Load += new System.EventHandler(this.frmEditDDL_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.pmnuTable.ResumeLayout(false);
            this.pmnuView.ResumeLayout(false);
            this.pmnuMatView.ResumeLayout(false);
            this.pmnuExtTable.ResumeLayout(false);
            this.pmnuSequence.ResumeLayout(false);
            this.pmnuSP.ResumeLayout(false);
            this.pmnuDictionary.ResumeLayout(false);
            this.pmnuNewEntry.ResumeLayout(false);
            this.pmnuFK.ResumeLayout(false);
            this.pmnuUK.ResumeLayout(false);
            this.pmnuSynonym.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
