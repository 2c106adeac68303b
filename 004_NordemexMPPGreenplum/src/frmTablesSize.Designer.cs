namespace Nordemex.MPP.Greenplum
{
	partial class frmTablesSize
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataSkewStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle processingSkewStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle tableSizeStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle uncompressedStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle indexesSizeStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle pagesStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle expectedPagesStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle tableSpaceStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle rowCountStyle = new System.Windows.Forms.DataGridViewCellStyle();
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
			this.colDataSkew = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colProcessingSkew = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colUncompressedTableSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIndexesSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colExpectedPages = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDiagnosticMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTableSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colRowCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colColumns = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblTotalTableSizeLbl = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblTotalTableSize = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblUncompressedLbl = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblUncompressed = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblIndexesSizeLbl = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblIndexesSize = new System.Windows.Forms.ToolStripStatusLabel();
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
			this.tabTableOptions = new System.Windows.Forms.TabPage();
			this.gvTableOptions = new Nordemex.MPP.UI.MyGrid();
			this.tabChart = new System.Windows.Forms.TabPage();
			this.ctlChart = new Nordemex.MPP.UI.Charting.ctlTreeChart();
			this.toolStrip1.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gvMain ) ).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabSizes.SuspendLayout();
			this.tabTableOptions.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gvTableOptions ) ).BeginInit();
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
			this.tbtnRefresh.Image = Properties.Resources.Refresh;
			this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRefresh.Name = "tbtnRefresh";
			this.tbtnRefresh.Size = new System.Drawing.Size(66, 22);
			this.tbtnRefresh.Text = "Refresh";
			this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
			// 
			// lblDatabase
			// 
			this.lblDatabase.Image = Properties.Resources.Database;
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
			this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colOBJID,
				this.colSchemaID,
				this.colName,
				this.colSchema,
				this.colOwner,
				this.colDataSkew,
				this.colProcessingSkew,
				this.colTableSize,
				this.colUncompressedTableSize,
				this.colIndexesSize,
				this.colPages,
				this.colExpectedPages,
				this.colDiagnosticMessage,
				this.colTableSpace,
				this.colRowCount,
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
			// colDataSkew
			// 
			this.colDataSkew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colDataSkew.DataPropertyName = "Data Skew";
			dataSkewStyle.Format = "N4";
			this.colDataSkew.DefaultCellStyle = dataSkewStyle;
			this.colDataSkew.HeaderText = "Data Skew";
			this.colDataSkew.Name = "colDataSkew";
			this.colDataSkew.ReadOnly = true;
			this.colDataSkew.Width = 79;
			// 
			// colProcessingSkew
			// 
			this.colProcessingSkew.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colProcessingSkew.DataPropertyName = "Processing Skew";
			processingSkewStyle.Format = "N4";
			this.colProcessingSkew.DefaultCellStyle = processingSkewStyle;
			this.colProcessingSkew.HeaderText = "Processing Skew";
			this.colProcessingSkew.Name = "colProcessingSkew";
			this.colProcessingSkew.ReadOnly = true;
			this.colProcessingSkew.Width = 105;
			// 
			// colTableSize
			// 
			this.colTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colTableSize.DataPropertyName = "Table Size";
			tableSizeStyle.Format = "N0";
			this.colTableSize.DefaultCellStyle = tableSizeStyle;
			this.colTableSize.HeaderText = "Table Size";
			this.colTableSize.Name = "colTableSize";
			this.colTableSize.ReadOnly = true;
			this.colTableSize.Width = 76;
			// 
			// colUncompressedTableSize
			// 
			this.colUncompressedTableSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colUncompressedTableSize.DataPropertyName = "Uncompressed Table Size";
			uncompressedStyle.Format = "N0";
			this.colUncompressedTableSize.DefaultCellStyle = uncompressedStyle;
			this.colUncompressedTableSize.HeaderText = "Uncompressed Table Size";
			this.colUncompressedTableSize.Name = "colUncompressedTableSize";
			this.colUncompressedTableSize.ReadOnly = true;
			this.colUncompressedTableSize.Width = 124;
			// 
			// colIndexesSize
			// 
			this.colIndexesSize.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colIndexesSize.DataPropertyName = "Indexes Size";
			indexesSizeStyle.Format = "N0";
			this.colIndexesSize.DefaultCellStyle = indexesSizeStyle;
			this.colIndexesSize.HeaderText = "Indexes Size";
			this.colIndexesSize.Name = "colIndexesSize";
			this.colIndexesSize.ReadOnly = true;
			this.colIndexesSize.Width = 85;
			// 
			// colPages
			// 
			this.colPages.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colPages.DataPropertyName = "Pages";
			pagesStyle.Format = "N0";
			this.colPages.DefaultCellStyle = pagesStyle;
			this.colPages.HeaderText = "Pages";
			this.colPages.Name = "colPages";
			this.colPages.ReadOnly = true;
			this.colPages.Width = 62;
			// 
			// colExpectedPages
			// 
			this.colExpectedPages.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colExpectedPages.DataPropertyName = "Expected Pages";
			expectedPagesStyle.Format = "N0";
			this.colExpectedPages.DefaultCellStyle = expectedPagesStyle;
			this.colExpectedPages.HeaderText = "Expected Pages";
			this.colExpectedPages.Name = "colExpectedPages";
			this.colExpectedPages.ReadOnly = true;
			this.colExpectedPages.Width = 101;
			// 
			// colDiagnosticMessage
			// 
			this.colDiagnosticMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colDiagnosticMessage.DataPropertyName = "Diagnostic Message";
			this.colDiagnosticMessage.HeaderText = "Diagnostic Message";
			this.colDiagnosticMessage.Name = "colDiagnosticMessage";
			this.colDiagnosticMessage.ReadOnly = true;
			this.colDiagnosticMessage.Width = 117;
			// 
			// colTableSpace
			// 
			this.colTableSpace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colTableSpace.DataPropertyName = "Table Space";
			tableSpaceStyle.Format = "N0";
			this.colTableSpace.DefaultCellStyle = tableSpaceStyle;
			this.colTableSpace.HeaderText = "Table Space";
			this.colTableSpace.Name = "colTableSpace";
			this.colTableSpace.ReadOnly = true;
			this.colTableSpace.Width = 86;
			// 
			// colRowCount
			// 
			this.colRowCount.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colRowCount.DataPropertyName = "Rows (est.)";
			rowCountStyle.Format = "N0";
			rowCountStyle.NullValue = null;
			this.colRowCount.DefaultCellStyle = rowCountStyle;
			this.colRowCount.HeaderText = "Row Count(est.)";
			this.colRowCount.Name = "colRowCount";
			this.colRowCount.ReadOnly = true;
			this.colRowCount.Width = 99;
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
				this.lblTotalTableSize,
				this.lblUncompressedLbl,
				this.lblUncompressed,
				this.lblIndexesSizeLbl,
				this.lblIndexesSize});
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
			// lblUncompressedLbl
			// 
			this.lblUncompressedLbl.Name = "lblUncompressedLbl";
			this.lblUncompressedLbl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblUncompressedLbl.Size = new System.Drawing.Size(99, 17);
			this.lblUncompressedLbl.Text = "Uncompressed:";
			this.lblUncompressedLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblUncompressed
			// 
			this.lblUncompressed.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblUncompressed.Name = "lblUncompressed";
			this.lblUncompressed.Size = new System.Drawing.Size(14, 17);
			this.lblUncompressed.Text = "0";
			// 
			// lblIndexesSizeLbl
			// 
			this.lblIndexesSizeLbl.Name = "lblIndexesSizeLbl";
			this.lblIndexesSizeLbl.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblIndexesSizeLbl.Size = new System.Drawing.Size(82, 17);
			this.lblIndexesSizeLbl.Text = "Indexes Size:";
			this.lblIndexesSizeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblIndexesSize
			// 
			this.lblIndexesSize.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lblIndexesSize.Name = "lblIndexesSize";
			this.lblIndexesSize.Size = new System.Drawing.Size(14, 17);
			this.lblIndexesSize.Text = "0";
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
			this.mnuEditCopyNoHeaders.Image = Properties.Resources.Copy;
			this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
			this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
			this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
			this.mnuEditCopyNoHeaders.Click += new System.EventHandler(this.pmnuGridCopy_Click);
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Image = Properties.Resources.Copy;
			this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
			this.mnuEditCopy.Text = "Copy with &Headers";
			this.mnuEditCopy.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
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
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabSizes);
			this.tabMain.Controls.Add(this.tabTableOptions);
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
			// tabTableOptions
			// 
			this.tabTableOptions.Controls.Add(this.gvTableOptions);
			this.tabTableOptions.Location = new System.Drawing.Point(4, 22);
			this.tabTableOptions.Name = "tabTableOptions";
			this.tabTableOptions.Padding = new System.Windows.Forms.Padding(3);
			this.tabTableOptions.Size = new System.Drawing.Size(684, 294);
			this.tabTableOptions.TabIndex = 2;
			this.tabTableOptions.Text = "Table Options";
			this.tabTableOptions.UseVisualStyleBackColor = true;
			// 
			// gvTableOptions
			// 
			this.gvTableOptions.AllowUserToAddRows = false;
			this.gvTableOptions.AllowUserToDeleteRows = false;
			this.gvTableOptions.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gvTableOptions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gvTableOptions.CausesValidation = false;
			this.gvTableOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvTableOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvTableOptions.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gvTableOptions.HasRowNumbers = false;
			this.gvTableOptions.Location = new System.Drawing.Point(3, 3);
			this.gvTableOptions.Name = "gvTableOptions";
			this.gvTableOptions.ReadOnly = true;
			this.gvTableOptions.RowHeadersWidth = 24;
			this.gvTableOptions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvTableOptions.ShowCellErrors = false;
			this.gvTableOptions.ShowRowErrors = false;
			this.gvTableOptions.Size = new System.Drawing.Size(678, 312);
			this.gvTableOptions.TabIndex = 3;
			this.gvTableOptions.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.gvTableOptions_DataBindingComplete);
			this.gvTableOptions.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
			// 
			// tabChart
			// 
			this.tabChart.Controls.Add(this.ctlChart);
			this.tabChart.Location = new System.Drawing.Point(4, 22);
			this.tabChart.Name = "tabChart";
			this.tabChart.Padding = new System.Windows.Forms.Padding(3);
			this.tabChart.Size = new System.Drawing.Size(684, 294);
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
			this.Icon = ( (System.Drawing.Icon)( resources.GetObject("$this.Icon") ) );
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "frmTablesSize";
			this.ShowInTaskbar = false;
			this.Text = "Table Space ({0})";
			this.Activated += new System.EventHandler(this.frmTablesSize_Activated);
			this.Deactivate += new System.EventHandler(this.frmTablesSize_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTablesSize_FormClosing);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			( (System.ComponentModel.ISupportInitialize)( this.gvMain ) ).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.tabMain.ResumeLayout(false);
			this.tabSizes.ResumeLayout(false);
			this.tabSizes.PerformLayout();
			this.tabTableOptions.ResumeLayout(false);
			( (System.ComponentModel.ISupportInitialize)( this.gvTableOptions ) ).EndInit();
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
		private System.Windows.Forms.ToolStripStatusLabel lblUncompressedLbl;
		private System.Windows.Forms.ToolStripStatusLabel lblUncompressed;
		private System.Windows.Forms.ToolStripStatusLabel lblIndexesSizeLbl;
		private System.Windows.Forms.ToolStripStatusLabel lblIndexesSize;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
		private System.Windows.Forms.TabControl tabMain;
		private System.Windows.Forms.TabPage tabSizes;
		private System.Windows.Forms.TabPage tabTableOptions;
		private Nordemex.MPP.UI.MyGrid gvTableOptions;
		private System.Windows.Forms.ToolStripLabel lblSchema;
		private System.Windows.Forms.ToolStripComboBox cbxSchema;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOBJID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchemaID;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSchema;
		private System.Windows.Forms.DataGridViewTextBoxColumn colOwner;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDataSkew;
		private System.Windows.Forms.DataGridViewTextBoxColumn colProcessingSkew;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTableSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn colUncompressedTableSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIndexesSize;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPages;
		private System.Windows.Forms.DataGridViewTextBoxColumn colExpectedPages;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDiagnosticMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTableSpace;
		private System.Windows.Forms.DataGridViewTextBoxColumn colRowCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colColumns;
		private System.Windows.Forms.TabPage tabChart;
		private Nordemex.MPP.UI.Charting.ctlTreeChart ctlChart;
		private System.Windows.Forms.Label lblTableSizeError;
	}
}
