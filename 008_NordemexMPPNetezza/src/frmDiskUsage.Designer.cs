namespace Nordemex.MPP.Netezza
{
    partial class frmDiskUsage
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiskUsage));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.gvMain = new Nordemex.MPP.UI.MyGrid();
            this.HWID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDSID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalMB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUsedMB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DISKUSAGE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbxDetailsLevel = new System.Windows.Forms.ToolStripComboBox();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.tabDetails = new System.Windows.Forms.TabPage();
            this.gvDetails = new Nordemex.MPP.UI.MyGrid();
            this.colOBJID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsDataSlice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsHWID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsBlocksAlloc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsBlocksUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsBytesAlloc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsBytesUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsSortedBlocks = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsSortedBytes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cbxHWID = new System.Windows.Forms.ToolStripComboBox();
            this.sepDSID = new System.Windows.Forms.ToolStripSeparator();
            this.lblDSID = new System.Windows.Forms.ToolStripLabel();
            this.cbxDSID = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.cbxTopN = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip1.SuspendLayout();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabSummary.SuspendLayout();
            this.tabDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetails)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 476);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(757, 22);
            this.statusStrip1.TabIndex = 16;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(10, 17);
            this.lblStatus.Text = ".";
            // 
            // tbtnRefresh
            // 
            this.tbtnRefresh.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Refresh;
            this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnRefresh.Name = "tbtnRefresh";
            this.tbtnRefresh.Size = new System.Drawing.Size(66, 22);
            this.tbtnRefresh.Text = "Refresh";
            this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // mnuEditCopyNoHeaders
            // 
            this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Copy;
            this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
            this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
            this.mnuEditCopyNoHeaders.Click += new System.EventHandler(this.pmnuGridCopy_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = global::Nordemex.MPP.Netezza.Properties.Resources.Copy;
            this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopy.Text = "Copy with &Headers";
            this.mnuEditCopy.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopyNoHeaders,
            this.mnuEditCopy,
            this.mnuEditExport});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.MergeIndex = 2;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // mnuEditExport
            // 
            this.mnuEditExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditExportExcel,
            this.mnuEditExportCSV});
            this.mnuEditExport.Name = "mnuEditExport";
            this.mnuEditExport.Size = new System.Drawing.Size(192, 22);
            this.mnuEditExport.Text = "&Export";
            // 
            // mnuEditExportExcel
            // 
            this.mnuEditExportExcel.Name = "mnuEditExportExcel";
            this.mnuEditExportExcel.Size = new System.Drawing.Size(214, 22);
            this.mnuEditExportExcel.Text = "To &Excel-2003 XML Format";
            this.mnuEditExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
            // 
            // mnuEditExportCSV
            // 
            this.mnuEditExportCSV.Name = "mnuEditExportCSV";
            this.mnuEditExportCSV.Size = new System.Drawing.Size(214, 22);
            this.mnuEditExportCSV.Text = "To &CSV";
            this.mnuEditExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(757, 24);
            this.mnuMain.TabIndex = 17;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            // 
            // gvMain
            // 
            this.gvMain.AllowUserToAddRows = false;
            this.gvMain.AllowUserToDeleteRows = false;
            this.gvMain.AllowUserToResizeRows = false;
            this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvMain.CausesValidation = false;
            this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HWID,
            this.colDSID,
            this.colTotalMB,
            this.colUsedMB,
            this.DISKUSAGE});
            this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvMain.HasRowNumbers = false;
            this.gvMain.Location = new System.Drawing.Point(3, 3);
            this.gvMain.Name = "gvMain";
            this.gvMain.ReadOnly = true;
            this.gvMain.RowHeadersVisible = false;
            this.gvMain.RowHeadersWidth = 24;
            this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvMain.Size = new System.Drawing.Size(743, 444);
            this.gvMain.TabIndex = 0;
            this.gvMain.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvMain_CellMouseDoubleClick);
            this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
            // 
            // HWID
            // 
            this.HWID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.HWID.DataPropertyName = "Hardware ID";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.HWID.DefaultCellStyle = dataGridViewCellStyle3;
            this.HWID.Frozen = true;
            this.HWID.HeaderText = "SPU ID";
            this.HWID.MinimumWidth = 110;
            this.HWID.Name = "HWID";
            this.HWID.ReadOnly = true;
            this.HWID.Width = 110;
            // 
            // colDSID
            // 
            this.colDSID.DataPropertyName = "Data Slice ID";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colDSID.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDSID.HeaderText = "Data Slice ID";
            this.colDSID.MinimumWidth = 150;
            this.colDSID.Name = "colDSID";
            this.colDSID.ReadOnly = true;
            this.colDSID.Width = 150;
            // 
            // colTotalMB
            // 
            this.colTotalMB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTotalMB.DataPropertyName = "Total MB";
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colTotalMB.DefaultCellStyle = dataGridViewCellStyle6;
            this.colTotalMB.HeaderText = "Total MB";
            this.colTotalMB.MinimumWidth = 100;
            this.colTotalMB.Name = "colTotalMB";
            this.colTotalMB.ReadOnly = true;
            // 
            // colUsedMB
            // 
            this.colUsedMB.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUsedMB.DataPropertyName = "Used MB";
            dataGridViewCellStyle7.Format = "N0";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colUsedMB.DefaultCellStyle = dataGridViewCellStyle7;
            this.colUsedMB.HeaderText = "Used MB";
            this.colUsedMB.MinimumWidth = 100;
            this.colUsedMB.Name = "colUsedMB";
            this.colUsedMB.ReadOnly = true;
            // 
            // DISKUSAGE
            // 
            this.DISKUSAGE.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DISKUSAGE.DataPropertyName = "Used %";
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = null;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DISKUSAGE.DefaultCellStyle = dataGridViewCellStyle9;
            this.DISKUSAGE.HeaderText = "Disk Usage %";
            this.DISKUSAGE.MinimumWidth = 150;
            this.DISKUSAGE.Name = "DISKUSAGE";
            this.DISKUSAGE.ReadOnly = true;
            this.DISKUSAGE.Width = 150;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.cbxDetailsLevel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(757, 25);
            this.toolStrip1.TabIndex = 14;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(75, 22);
            this.toolStripLabel1.Text = "Details Level:";
            // 
            // cbxDetailsLevel
            // 
            this.cbxDetailsLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDetailsLevel.Items.AddRange(new object[] {
            "by SPU",
            "by Data Slice"});
            this.cbxDetailsLevel.Name = "cbxDetailsLevel";
            this.cbxDetailsLevel.Size = new System.Drawing.Size(121, 25);
            this.cbxDetailsLevel.SelectedIndexChanged += new System.EventHandler(this.cbxDetailsLevel_SelectedIndexChanged);
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabSummary);
            this.tabMain.Controls.Add(this.tabDetails);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(757, 476);
            this.tabMain.TabIndex = 18;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabSummary
            // 
            this.tabSummary.Controls.Add(this.gvMain);
            this.tabSummary.Location = new System.Drawing.Point(4, 22);
            this.tabSummary.Name = "tabSummary";
            this.tabSummary.Padding = new System.Windows.Forms.Padding(3);
            this.tabSummary.Size = new System.Drawing.Size(749, 450);
            this.tabSummary.TabIndex = 0;
            this.tabSummary.Text = "Summary";
            this.tabSummary.UseVisualStyleBackColor = true;
            // 
            // tabDetails
            // 
            this.tabDetails.Controls.Add(this.gvDetails);
            this.tabDetails.Controls.Add(this.toolStrip2);
            this.tabDetails.Location = new System.Drawing.Point(4, 22);
            this.tabDetails.Name = "tabDetails";
            this.tabDetails.Padding = new System.Windows.Forms.Padding(3);
            this.tabDetails.Size = new System.Drawing.Size(749, 426);
            this.tabDetails.TabIndex = 1;
            this.tabDetails.Text = "Details by Hardware";
            this.tabDetails.UseVisualStyleBackColor = true;
            // 
            // gvDetails
            // 
            this.gvDetails.AllowUserToAddRows = false;
            this.gvDetails.AllowUserToDeleteRows = false;
            this.gvDetails.AllowUserToResizeRows = false;
            this.gvDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvDetails.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gvDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvDetails.CausesValidation = false;
            this.gvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOBJID,
            this.colDetailsDB,
            this.colDetailsOwner,
            this.colDetailsTable,
            this.colDetailsDataSlice,
            this.colDetailsHWID,
            this.colDetailsBlocksAlloc,
            this.colDetailsBlocksUsed,
            this.colDetailsBytesAlloc,
            this.colDetailsBytesUsed,
            this.colDetailsSortedBlocks,
            this.colDetailsSortedBytes});
            this.gvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvDetails.HasRowNumbers = false;
            this.gvDetails.Location = new System.Drawing.Point(3, 28);
            this.gvDetails.Name = "gvDetails";
            this.gvDetails.ReadOnly = true;
            this.gvDetails.RowHeadersVisible = false;
            this.gvDetails.RowHeadersWidth = 24;
            this.gvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvDetails.Size = new System.Drawing.Size(743, 395);
            this.gvDetails.TabIndex = 3;
            this.gvDetails.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
            // 
            // colOBJID
            // 
            this.colOBJID.DataPropertyName = "OBJID";
            this.colOBJID.HeaderText = "OBJID";
            this.colOBJID.Name = "colOBJID";
            this.colOBJID.ReadOnly = true;
            this.colOBJID.Visible = false;
            this.colOBJID.Width = 44;
            // 
            // colDetailsDB
            // 
            this.colDetailsDB.DataPropertyName = "DBNAME";
            this.colDetailsDB.HeaderText = "Database";
            this.colDetailsDB.Name = "colDetailsDB";
            this.colDetailsDB.ReadOnly = true;
            this.colDetailsDB.Width = 78;
            // 
            // colDetailsOwner
            // 
            this.colDetailsOwner.DataPropertyName = "OWNER";
            this.colDetailsOwner.HeaderText = "Owner";
            this.colDetailsOwner.Name = "colDetailsOwner";
            this.colDetailsOwner.ReadOnly = true;
            this.colDetailsOwner.Width = 63;
            // 
            // colDetailsTable
            // 
            this.colDetailsTable.DataPropertyName = "TABLENAME";
            this.colDetailsTable.HeaderText = "Table Name";
            this.colDetailsTable.Name = "colDetailsTable";
            this.colDetailsTable.ReadOnly = true;
            this.colDetailsTable.Width = 90;
            // 
            // colDetailsDataSlice
            // 
            this.colDetailsDataSlice.DataPropertyName = "DSID";
            dataGridViewCellStyle10.Format = "N0";
            this.colDetailsDataSlice.DefaultCellStyle = dataGridViewCellStyle10;
            this.colDetailsDataSlice.HeaderText = "Data Slice";
            this.colDetailsDataSlice.Name = "colDetailsDataSlice";
            this.colDetailsDataSlice.ReadOnly = true;
            this.colDetailsDataSlice.Width = 81;
            // 
            // colDetailsHWID
            // 
            this.colDetailsHWID.DataPropertyName = "HWID";
            dataGridViewCellStyle11.Format = "N0";
            this.colDetailsHWID.DefaultCellStyle = dataGridViewCellStyle11;
            this.colDetailsHWID.HeaderText = "HW ID";
            this.colDetailsHWID.Name = "colDetailsHWID";
            this.colDetailsHWID.ReadOnly = true;
            this.colDetailsHWID.Width = 65;
            // 
            // colDetailsBlocksAlloc
            // 
            this.colDetailsBlocksAlloc.DataPropertyName = "ALLOCATED_BLOCKS";
            dataGridViewCellStyle12.Format = "N0";
            this.colDetailsBlocksAlloc.DefaultCellStyle = dataGridViewCellStyle12;
            this.colDetailsBlocksAlloc.HeaderText = "Blocks Alloc.";
            this.colDetailsBlocksAlloc.Name = "colDetailsBlocksAlloc";
            this.colDetailsBlocksAlloc.ReadOnly = true;
            this.colDetailsBlocksAlloc.Width = 93;
            // 
            // colDetailsBlocksUsed
            // 
            this.colDetailsBlocksUsed.DataPropertyName = "USED_BLOCKS";
            dataGridViewCellStyle13.Format = "N0";
            this.colDetailsBlocksUsed.DefaultCellStyle = dataGridViewCellStyle13;
            this.colDetailsBlocksUsed.HeaderText = "Blocks Used";
            this.colDetailsBlocksUsed.Name = "colDetailsBlocksUsed";
            this.colDetailsBlocksUsed.ReadOnly = true;
            this.colDetailsBlocksUsed.Width = 92;
            // 
            // colDetailsBytesAlloc
            // 
            this.colDetailsBytesAlloc.DataPropertyName = "ALLOCATED_BYTES";
            dataGridViewCellStyle15.Format = "N0";
            this.colDetailsBytesAlloc.DefaultCellStyle = dataGridViewCellStyle15;
            this.colDetailsBytesAlloc.HeaderText = "Bytes Alloc.";
            this.colDetailsBytesAlloc.Name = "colDetailsBytesAlloc";
            this.colDetailsBytesAlloc.ReadOnly = true;
            this.colDetailsBytesAlloc.Width = 87;
            // 
            // colDetailsBytesUsed
            // 
            this.colDetailsBytesUsed.DataPropertyName = "USED_BYTES";
            dataGridViewCellStyle16.Format = "N0";
            this.colDetailsBytesUsed.DefaultCellStyle = dataGridViewCellStyle16;
            this.colDetailsBytesUsed.HeaderText = "Bytes Used";
            this.colDetailsBytesUsed.Name = "colDetailsBytesUsed";
            this.colDetailsBytesUsed.ReadOnly = true;
            this.colDetailsBytesUsed.Width = 86;
            // 
            // colDetailsSortedBlocks
            // 
            this.colDetailsSortedBlocks.DataPropertyName = "SORTED_BLOCKS";
            dataGridViewCellStyle17.Format = "N0";
            this.colDetailsSortedBlocks.DefaultCellStyle = dataGridViewCellStyle17;
            this.colDetailsSortedBlocks.HeaderText = "Sorted Blocks";
            this.colDetailsSortedBlocks.Name = "colDetailsSortedBlocks";
            this.colDetailsSortedBlocks.ReadOnly = true;
            this.colDetailsSortedBlocks.Width = 98;
            // 
            // colDetailsSortedBytes
            // 
            this.colDetailsSortedBytes.DataPropertyName = "SORTED_BYTES";
            dataGridViewCellStyle18.Format = "N0";
            this.colDetailsSortedBytes.DefaultCellStyle = dataGridViewCellStyle18;
            this.colDetailsSortedBytes.HeaderText = "Sorted Bytes";
            this.colDetailsSortedBytes.Name = "colDetailsSortedBytes";
            this.colDetailsSortedBytes.ReadOnly = true;
            this.colDetailsSortedBytes.Width = 92;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cbxHWID,
            this.sepDSID,
            this.lblDSID,
            this.cbxDSID,
            this.toolStripSeparator3,
            this.toolStripLabel3,
            this.cbxTopN,
            this.toolStripLabel4});
            this.toolStrip2.Location = new System.Drawing.Point(3, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(743, 25);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(99, 22);
            this.toolStripLabel2.Text = "SPU Hardware ID:";
            // 
            // cbxHWID
            // 
            this.cbxHWID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHWID.Name = "cbxHWID";
            this.cbxHWID.Size = new System.Drawing.Size(121, 25);
            this.cbxHWID.Sorted = true;
            this.cbxHWID.SelectedIndexChanged += new System.EventHandler(this.cbxHWID_SelectedIndexChanged);
            // 
            // sepDSID
            // 
            this.sepDSID.Name = "sepDSID";
            this.sepDSID.Size = new System.Drawing.Size(6, 25);
            // 
            // lblDSID
            // 
            this.lblDSID.Name = "lblDSID";
            this.lblDSID.Size = new System.Drawing.Size(75, 22);
            this.lblDSID.Text = "Data Slice ID:";
            // 
            // cbxDSID
            // 
            this.cbxDSID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDSID.Name = "cbxDSID";
            this.cbxDSID.Size = new System.Drawing.Size(121, 25);
            this.cbxDSID.Sorted = true;
            this.cbxDSID.SelectedIndexChanged += new System.EventHandler(this.cbxDSID_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(66, 22);
            this.toolStripLabel3.Text = "Display top";
            // 
            // cbxTopN
            // 
            this.cbxTopN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTopN.Items.AddRange(new object[] {
            "10",
            "100",
            "500"});
            this.cbxTopN.Name = "cbxTopN";
            this.cbxTopN.Size = new System.Drawing.Size(121, 25);
            this.cbxTopN.SelectedIndexChanged += new System.EventHandler(this.cbxTopN_SelectedIndexChanged);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(80, 22);
            this.toolStripLabel4.Text = "biggest tables";
            // 
            // frmDiskUsage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 498);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuMain);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "frmDiskUsage";
            this.ShowInTaskbar = false;
            this.Text = "Disk Usage ({0})";
            this.Activated += new System.EventHandler(this.frmTablesSize_Activated);
            this.Deactivate += new System.EventHandler(this.frmTablesSize_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDiskUsage_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
            this.tabDetails.ResumeLayout(false);
            this.tabDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetails)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton tbtnRefresh;
        private System.Windows.Forms.Timer tmrClose;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.MenuStrip mnuMain;
        private Nordemex.MPP.UI.MyGrid gvMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn HWID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDSID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalMB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsedMB;
        private System.Windows.Forms.DataGridViewTextBoxColumn DISKUSAGE;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox cbxDetailsLevel;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabSummary;
        private System.Windows.Forms.TabPage tabDetails;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cbxHWID;
        private System.Windows.Forms.ToolStripSeparator sepDSID;
        private System.Windows.Forms.ToolStripLabel lblDSID;
        private System.Windows.Forms.ToolStripComboBox cbxDSID;
        private Nordemex.MPP.UI.MyGrid gvDetails;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox cbxTopN;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOBJID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsDB;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsOwner;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsDataSlice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsHWID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsBlocksAlloc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsBlocksUsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsBytesAlloc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsBytesUsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsSortedBlocks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsSortedBytes;
    }
}
