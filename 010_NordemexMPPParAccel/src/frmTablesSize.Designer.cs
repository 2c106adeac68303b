namespace Nordemex.MPP.ParAccel
{
  partial class frmTablesSize
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTablesSize));
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
      this.lblDatabase = new System.Windows.Forms.ToolStripLabel();
      this.cbxDatabases = new System.Windows.Forms.ToolStripComboBox();
      this.lblSchema = new System.Windows.Forms.ToolStripLabel();
      this.cbxSchema = new System.Windows.Forms.ToolStripComboBox();
      this.gvMain = new Nordemex.MPP.UI.MyGrid();
      this.colOBJID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colSchemaID = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colSchema = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRowCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colRowsWithDeleted = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colProcessingSkew = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTotalGB = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colUncompressedTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colDataSkew = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colIndexesSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colExpectedPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.colColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.tmrClose = new System.Windows.Forms.Timer(this.components);
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblTotalTableSizeLbl = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblTotalTableSize = new System.Windows.Forms.ToolStripStatusLabel();
      this.mnuMain = new System.Windows.Forms.MenuStrip();
      this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
      this.tabMain = new System.Windows.Forms.TabControl();
      this.tabSizes = new System.Windows.Forms.TabPage();
      this.lblTableSizeError = new System.Windows.Forms.Label();
      this.tabChart = new System.Windows.Forms.TabPage();
      this.ctlChart = new Nordemex.MPP.UI.Charting.ctlTreeChart();
      this.toolStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
      this.statusStrip1.SuspendLayout();
      this.mnuMain.SuspendLayout();
      this.tabMain.SuspendLayout();
      this.tabSizes.SuspendLayout();
      this.tabChart.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.lblDatabase,
            this.cbxDatabases,
            this.lblSchema,
            this.cbxSchema});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(692, 25);
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      this.toolStrip1.Visible = false;
      // 
      // tbtnRefresh
      // 
      this.tbtnRefresh.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Refresh;
      this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tbtnRefresh.Name = "tbtnRefresh";
      this.tbtnRefresh.Size = new System.Drawing.Size(66, 22);
      this.tbtnRefresh.Text = "Refresh";
      this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
      // 
      // lblDatabase
      // 
      this.lblDatabase.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Database;
      this.lblDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lblDatabase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.lblDatabase.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.lblDatabase.Margin = new System.Windows.Forms.Padding(30, 1, 0, 2);
      this.lblDatabase.Name = "lblDatabase";
      this.lblDatabase.Size = new System.Drawing.Size(41, 22);
      this.lblDatabase.Text = "DB:";
      this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.lblDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
      // 
      // cbxDatabases
      // 
      this.cbxDatabases.DropDownHeight = 400;
      this.cbxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxDatabases.DropDownWidth = 500;
      this.cbxDatabases.IntegralHeight = false;
      this.cbxDatabases.Name = "cbxDatabases";
      this.cbxDatabases.Size = new System.Drawing.Size(250, 25);
      this.cbxDatabases.Sorted = true;
      this.cbxDatabases.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
      // 
      // lblSchema
      // 
      this.lblSchema.Name = "lblSchema";
      this.lblSchema.Size = new System.Drawing.Size(61, 22);
      this.lblSchema.Text = "   Schema:";
      // 
      // cbxSchema
      // 
      this.cbxSchema.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxSchema.Name = "cbxSchema";
      this.cbxSchema.Size = new System.Drawing.Size(121, 25);
      this.cbxSchema.Sorted = true;
      this.cbxSchema.SelectedIndexChanged += new System.EventHandler(this.cbxSchema_SelectedIndexChanged);
      // 
      // gvMain
      // 
      this.gvMain.AllowUserToAddRows = false;
      this.gvMain.AllowUserToDeleteRows = false;
      this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
      this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.gvMain.CausesValidation = false;
      this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colOBJID,
            this.colSchemaID,
            this.colName,
            this.colSchema,
            this.colOwner,
            this.colRowCount,
            this.colRowsWithDeleted,
            this.colProcessingSkew,
            this.colTotalGB,
            this.colTableSize,
            this.colUncompressedTableSize,
            this.colDataSkew,
            this.colIndexesSize,
            this.colPages,
            this.colExpectedPages,
            this.colColumns});
      this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
      this.gvMain.HasRowNumbers = false;
      this.gvMain.Location = new System.Drawing.Point(3, 3);
      this.gvMain.Name = "gvMain";
      this.gvMain.ReadOnly = true;
      this.gvMain.RowHeadersWidth = 24;
      this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.gvMain.ShowCellErrors = false;
      this.gvMain.ShowRowErrors = false;
      this.gvMain.Size = new System.Drawing.Size(678, 312);
      this.gvMain.TabIndex = 0;
      this.gvMain.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gvMain_DataBindingComplete);
      this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
      // 
      // colOBJID
      // 
      this.colOBJID.DataPropertyName = "Table ID";
      this.colOBJID.HeaderText = "OBJID";
      this.colOBJID.Name = "colOBJID";
      this.colOBJID.ReadOnly = true;
      this.colOBJID.Visible = false;
      // 
      // colSchemaID
      // 
      this.colSchemaID.DataPropertyName = "Schema ID";
      this.colSchemaID.HeaderText = "Schema ID";
      this.colSchemaID.Name = "colSchemaID";
      this.colSchemaID.ReadOnly = true;
      this.colSchemaID.Visible = false;
      // 
      // colName
      // 
      this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colName.DataPropertyName = "Name";
      this.colName.HeaderText = "Name";
      this.colName.Name = "colName";
      this.colName.ReadOnly = true;
      this.colName.Width = 60;
      // 
      // colSchema
      // 
      this.colSchema.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colSchema.DataPropertyName = "Schema";
      this.colSchema.HeaderText = "Schema";
      this.colSchema.Name = "colSchema";
      this.colSchema.ReadOnly = true;
      this.colSchema.Width = 71;
      // 
      // colOwner
      // 
      this.colOwner.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colOwner.DataPropertyName = "Owner";
      this.colOwner.HeaderText = "Owner";
      this.colOwner.Name = "colOwner";
      this.colOwner.ReadOnly = true;
      this.colOwner.Width = 63;
      // 
      // colRowCount
      // 
      this.colRowCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colRowCount.DataPropertyName = "Rows";
      dataGridViewCellStyle1.Format = "N0";
      dataGridViewCellStyle1.NullValue = null;
      this.colRowCount.DefaultCellStyle = dataGridViewCellStyle1;
      this.colRowCount.HeaderText = "Rows (est.)";
      this.colRowCount.Name = "colRowCount";
      this.colRowCount.ReadOnly = true;
      this.colRowCount.Width = 85;
      // 
      // colRowsWithDeleted
      // 
      this.colRowsWithDeleted.DataPropertyName = "Rows with Deleted";
      dataGridViewCellStyle2.Format = "N0";
      dataGridViewCellStyle2.NullValue = null;
      this.colRowsWithDeleted.DefaultCellStyle = dataGridViewCellStyle2;
      this.colRowsWithDeleted.HeaderText = "Incl. deleted";
      this.colRowsWithDeleted.Name = "colRowsWithDeleted";
      this.colRowsWithDeleted.ReadOnly = true;
      // 
      // colProcessingSkew
      // 
      this.colProcessingSkew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colProcessingSkew.DataPropertyName = "Sorted Rows";
      dataGridViewCellStyle3.Format = "N0";
      this.colProcessingSkew.DefaultCellStyle = dataGridViewCellStyle3;
      this.colProcessingSkew.HeaderText = "Sorted Rows";
      this.colProcessingSkew.Name = "colProcessingSkew";
      this.colProcessingSkew.ReadOnly = true;
      this.colProcessingSkew.Width = 93;
      // 
      // colTotalGB
      // 
      this.colTotalGB.DataPropertyName = "Total GB";
      dataGridViewCellStyle4.Format = "N4";
      dataGridViewCellStyle4.NullValue = null;
      this.colTotalGB.DefaultCellStyle = dataGridViewCellStyle4;
      this.colTotalGB.HeaderText = "Total GB";
      this.colTotalGB.Name = "colTotalGB";
      this.colTotalGB.ReadOnly = true;
      // 
      // colTableSize
      // 
      this.colTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colTableSize.DataPropertyName = "Total Bytes";
      dataGridViewCellStyle5.Format = "N0";
      this.colTableSize.DefaultCellStyle = dataGridViewCellStyle5;
      this.colTableSize.HeaderText = "Total Bytes";
      this.colTableSize.Name = "colTableSize";
      this.colTableSize.ReadOnly = true;
      this.colTableSize.Width = 85;
      // 
      // colUncompressedTableSize
      // 
      this.colUncompressedTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colUncompressedTableSize.DataPropertyName = "Total Blocks";
      dataGridViewCellStyle6.Format = "N0";
      this.colUncompressedTableSize.DefaultCellStyle = dataGridViewCellStyle6;
      this.colUncompressedTableSize.HeaderText = "Total Blocks";
      this.colUncompressedTableSize.Name = "colUncompressedTableSize";
      this.colUncompressedTableSize.ReadOnly = true;
      this.colUncompressedTableSize.Width = 91;
      // 
      // colDataSkew
      // 
      this.colDataSkew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colDataSkew.DataPropertyName = "Data Skew";
      dataGridViewCellStyle7.Format = "N4";
      this.colDataSkew.DefaultCellStyle = dataGridViewCellStyle7;
      this.colDataSkew.HeaderText = "Data Skew";
      this.colDataSkew.Name = "colDataSkew";
      this.colDataSkew.ReadOnly = true;
      this.colDataSkew.Width = 85;
      // 
      // colIndexesSize
      // 
      this.colIndexesSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colIndexesSize.DataPropertyName = "Min Rows";
      dataGridViewCellStyle8.Format = "N0";
      this.colIndexesSize.DefaultCellStyle = dataGridViewCellStyle8;
      this.colIndexesSize.HeaderText = "Min rows/slice";
      this.colIndexesSize.Name = "colIndexesSize";
      this.colIndexesSize.ReadOnly = true;
      // 
      // colPages
      // 
      this.colPages.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colPages.DataPropertyName = "Max Rows";
      dataGridViewCellStyle9.Format = "N0";
      this.colPages.DefaultCellStyle = dataGridViewCellStyle9;
      this.colPages.HeaderText = "Max rows/slice";
      this.colPages.Name = "colPages";
      this.colPages.ReadOnly = true;
      this.colPages.Width = 103;
      // 
      // colExpectedPages
      // 
      this.colExpectedPages.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colExpectedPages.DataPropertyName = "Temp Space";
      dataGridViewCellStyle10.Format = "N0";
      this.colExpectedPages.DefaultCellStyle = dataGridViewCellStyle10;
      this.colExpectedPages.HeaderText = "Temp Space";
      this.colExpectedPages.Name = "colExpectedPages";
      this.colExpectedPages.ReadOnly = true;
      this.colExpectedPages.Width = 93;
      // 
      // colColumns
      // 
      this.colColumns.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
      this.colColumns.DataPropertyName = "Columns";
      this.colColumns.HeaderText = "#Columns";
      this.colColumns.Name = "colColumns";
      this.colColumns.ReadOnly = true;
      this.colColumns.Width = 79;
      // 
      // tmrClose
      // 
      this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblTotalTableSizeLbl,
            this.lblTotalTableSize});
      this.statusStrip1.Location = new System.Drawing.Point(0, 344);
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.Size = new System.Drawing.Size(692, 22);
      this.statusStrip1.TabIndex = 8;
      this.statusStrip1.Text = "statusStrip1";
      // 
      // lblStatus
      // 
      this.lblStatus.Name = "lblStatus";
      this.lblStatus.Size = new System.Drawing.Size(10, 17);
      this.lblStatus.Text = ".";
      this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblTotalTableSizeLbl
      // 
      this.lblTotalTableSizeLbl.Name = "lblTotalTableSizeLbl";
      this.lblTotalTableSizeLbl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
      this.lblTotalTableSizeLbl.Size = new System.Drawing.Size(70, 17);
      this.lblTotalTableSizeLbl.Text = "Total Size:";
      this.lblTotalTableSizeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblTotalTableSize
      // 
      this.lblTotalTableSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.lblTotalTableSize.Name = "lblTotalTableSize";
      this.lblTotalTableSize.Size = new System.Drawing.Size(14, 17);
      this.lblTotalTableSize.Text = "0";
      // 
      // mnuMain
      // 
      this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
      this.mnuMain.Location = new System.Drawing.Point(0, 0);
      this.mnuMain.Name = "mnuMain";
      this.mnuMain.Size = new System.Drawing.Size(692, 24);
      this.mnuMain.TabIndex = 13;
      this.mnuMain.Text = "menuStrip1";
      this.mnuMain.Visible = false;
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
      // mnuEditCopyNoHeaders
      // 
      this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Copy;
      this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
      this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
      this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
      // 
      // mnuEditCopy
      // 
      this.mnuEditCopy.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Copy;
      this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
      this.mnuEditCopy.Name = "mnuEditCopy";
      this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
      this.mnuEditCopy.Text = "Copy with &Headers";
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
      // 
      // mnuEditExportCSV
      // 
      this.mnuEditExportCSV.Name = "mnuEditExportCSV";
      this.mnuEditExportCSV.Size = new System.Drawing.Size(214, 22);
      this.mnuEditExportCSV.Text = "To &CSV";
      // 
      // tabMain
      // 
      this.tabMain.Controls.Add(this.tabSizes);
      this.tabMain.Controls.Add(this.tabChart);
      this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabMain.Location = new System.Drawing.Point(0, 0);
      this.tabMain.Name = "tabMain";
      this.tabMain.SelectedIndex = 0;
      this.tabMain.Size = new System.Drawing.Size(692, 344);
      this.tabMain.TabIndex = 14;
      this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
      // 
      // tabSizes
      // 
      this.tabSizes.Controls.Add(this.lblTableSizeError);
      this.tabSizes.Controls.Add(this.gvMain);
      this.tabSizes.Location = new System.Drawing.Point(4, 22);
      this.tabSizes.Name = "tabSizes";
      this.tabSizes.Padding = new System.Windows.Forms.Padding(3);
      this.tabSizes.Size = new System.Drawing.Size(684, 318);
      this.tabSizes.TabIndex = 0;
      this.tabSizes.Text = "Table Size";
      this.tabSizes.UseVisualStyleBackColor = true;
      // 
      // lblTableSizeError
      // 
      this.lblTableSizeError.AutoSize = true;
      this.lblTableSizeError.ForeColor = System.Drawing.Color.DarkRed;
      this.lblTableSizeError.Location = new System.Drawing.Point(27, 54);
      this.lblTableSizeError.Name = "lblTableSizeError";
      this.lblTableSizeError.Size = new System.Drawing.Size(35, 13);
      this.lblTableSizeError.TabIndex = 1;
      this.lblTableSizeError.Text = "label1";
      // 
      // tabChart
      // 
      this.tabChart.Controls.Add(this.ctlChart);
      this.tabChart.Location = new System.Drawing.Point(4, 22);
      this.tabChart.Name = "tabChart";
      this.tabChart.Padding = new System.Windows.Forms.Padding(3);
      this.tabChart.Size = new System.Drawing.Size(684, 318);
      this.tabChart.TabIndex = 3;
      this.tabChart.Text = "Chart";
      this.tabChart.UseVisualStyleBackColor = true;
      // 
      // ctlChart
      // 
      this.ctlChart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctlChart.Location = new System.Drawing.Point(3, 3);
      this.ctlChart.Name = "ctlChart";
      this.ctlChart.Size = new System.Drawing.Size(678, 312);
      this.ctlChart.TabIndex = 0;
      // 
      // frmTablesSize
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(692, 366);
      this.Controls.Add(this.tabMain);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.mnuMain);
      this.Controls.Add(this.toolStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MinimumSize = new System.Drawing.Size(200, 200);
      this.Name = "frmTablesSize";
      this.ShowInTaskbar = false;
      this.Text = "Table Space ({0})";
      this.Activated += new System.EventHandler(this.frmTablesSize_Activated);
      this.Deactivate += new System.EventHandler(this.frmTablesSize_Deactivate);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablesSize_FormClosing);
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.mnuMain.ResumeLayout(false);
      this.mnuMain.PerformLayout();
      this.tabMain.ResumeLayout(false);
      this.tabSizes.ResumeLayout(false);
      this.tabSizes.PerformLayout();
      this.tabChart.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.ToolStripButton tbtnRefresh;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripLabel lblDatabase;
    private System.Windows.Forms.ToolStripComboBox cbxDatabases;
    private Nordemex.MPP.UI.MyGrid gvMain;
    private System.Windows.Forms.Timer tmrClose;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    private System.Windows.Forms.ToolStripStatusLabel lblTotalTableSizeLbl;
    private System.Windows.Forms.ToolStripStatusLabel lblTotalTableSize;
    private System.Windows.Forms.MenuStrip mnuMain;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
    private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
    private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
    private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
    private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.TabPage tabSizes;
    private System.Windows.Forms.ToolStripLabel lblSchema;
    private System.Windows.Forms.ToolStripComboBox cbxSchema;
    private System.Windows.Forms.TabPage tabChart;
    private Nordemex.MPP.UI.Charting.ctlTreeChart ctlChart;
    private System.Windows.Forms.Label lblTableSizeError;
    private System.Windows.Forms.DataGridViewTextBoxColumn colOBJID;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSchemaID;
    private System.Windows.Forms.DataGridViewTextBoxColumn colName;
    private System.Windows.Forms.DataGridViewTextBoxColumn colSchema;
    private System.Windows.Forms.DataGridViewTextBoxColumn colOwner;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRowCount;
    private System.Windows.Forms.DataGridViewTextBoxColumn colRowsWithDeleted;
    private System.Windows.Forms.DataGridViewTextBoxColumn colProcessingSkew;
    private System.Windows.Forms.DataGridViewTextBoxColumn colTotalGB;
    private System.Windows.Forms.DataGridViewTextBoxColumn colTableSize;
    private System.Windows.Forms.DataGridViewTextBoxColumn colUncompressedTableSize;
    private System.Windows.Forms.DataGridViewTextBoxColumn colDataSkew;
    private System.Windows.Forms.DataGridViewTextBoxColumn colIndexesSize;
    private System.Windows.Forms.DataGridViewTextBoxColumn colPages;
    private System.Windows.Forms.DataGridViewTextBoxColumn colExpectedPages;
    private System.Windows.Forms.DataGridViewTextBoxColumn colColumns;
  }
}
