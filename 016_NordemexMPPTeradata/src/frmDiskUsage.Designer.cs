using System.Windows.Forms;

namespace Nordemex.MPP.Teradata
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
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDiskUsage));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
			this.tmrClose = new System.Windows.Forms.Timer( this.components );
			this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.dlgExportExcel = new System.Windows.Forms.SaveFileDialog();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.pmnuGridExport = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExportCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGrid = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.pmnuGridCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.pmnuGridShowDistribution = new System.Windows.Forms.ToolStripMenuItem();
			this.gvMain = new System.Windows.Forms.DataGridView();
			this.colAMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPeakPerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPeakTemp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSpool = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPeakSpool = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.dlgExportCSV = new System.Windows.Forms.SaveFileDialog();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabSummary = new System.Windows.Forms.TabPage();
			this.tabDetails = new System.Windows.Forms.TabPage();
			this.gvDetails = new System.Windows.Forms.DataGridView();
			this.colDAMP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDDB = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDTable = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDOwner = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDPerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDPeakPerm = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.cbxAMP = new System.Windows.Forms.ToolStripComboBox();
			this.sepDSID = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.cbxTopN = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.statusStrip1.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.pmnuGrid.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.gvMain ) ).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabSummary.SuspendLayout();
			this.tabDetails.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.gvDetails ) ).BeginInit();
			this.toolStrip2.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus} );
			this.statusStrip1.Location = new System.Drawing.Point( 0, 476 );
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size( 757, 22 );
			this.statusStrip1.TabIndex = 16;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size( 10, 17 );
			this.lblStatus.Text = ".";
			// 
			// tbtnRefresh
			// 
			this.tbtnRefresh.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Refresh;
			this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRefresh.Name = "tbtnRefresh";
			this.tbtnRefresh.Size = new System.Drawing.Size( 66, 22 );
			this.tbtnRefresh.Text = "Refresh";
			this.tbtnRefresh.Click += new System.EventHandler( this.tbtnRefresh_Click );
			// 
			// tmrClose
			// 
			this.tmrClose.Tick += new System.EventHandler( this.tmrClose_Tick );
			// 
			// mnuEditCopyNoHeaders
			// 
			this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
			this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
			this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size( 192, 22 );
			this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
			this.mnuEditCopyNoHeaders.Click += new System.EventHandler( this.pmnuGridCopy_Click );
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
			this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.Size = new System.Drawing.Size( 192, 22 );
			this.mnuEditCopy.Text = "Copy with &Headers";
			this.mnuEditCopy.Click += new System.EventHandler( this.pmnuGridWithHeaders_Click );
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopyNoHeaders,
            this.mnuEditCopy,
            this.mnuEditExport} );
			this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.editToolStripMenuItem.MergeIndex = 2;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size( 39, 20 );
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// mnuEditExport
			// 
			this.mnuEditExport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditExportExcel,
            this.mnuEditExportCSV} );
			this.mnuEditExport.Name = "mnuEditExport";
			this.mnuEditExport.Size = new System.Drawing.Size( 192, 22 );
			this.mnuEditExport.Text = "&Export";
			// 
			// mnuEditExportExcel
			// 
			this.mnuEditExportExcel.Name = "mnuEditExportExcel";
			this.mnuEditExportExcel.Size = new System.Drawing.Size( 214, 22 );
			this.mnuEditExportExcel.Text = "To &Excel-2003 XML Format";
			this.mnuEditExportExcel.Click += new System.EventHandler( this.pmnuGridExportExcel_Click );
			// 
			// mnuEditExportCSV
			// 
			this.mnuEditExportCSV.Name = "mnuEditExportCSV";
			this.mnuEditExportCSV.Size = new System.Drawing.Size( 214, 22 );
			this.mnuEditExportCSV.Text = "To &CSV";
			this.mnuEditExportCSV.Click += new System.EventHandler( this.pmnuGridExportCSV_Click );
			// 
			// dlgExportExcel
			// 
			this.dlgExportExcel.DefaultExt = "xls";
			this.dlgExportExcel.FileName = "Noname";
			this.dlgExportExcel.Filter = "MS Excel Files|*.xls|All Files|*.*";
			this.dlgExportExcel.Title = "Export to MS Excel XML format";
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem} );
			this.mnuMain.Location = new System.Drawing.Point( 0, 0 );
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size( 757, 24 );
			this.mnuMain.TabIndex = 17;
			this.mnuMain.Text = "menuStrip1";
			this.mnuMain.Visible = false;
			// 
			// pmnuGridExport
			// 
			this.pmnuGridExport.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridExportExcel,
            this.pmnuGridExportCSV} );
			this.pmnuGridExport.Name = "pmnuGridExport";
			this.pmnuGridExport.Size = new System.Drawing.Size( 192, 22 );
			this.pmnuGridExport.Text = "&Export";
			// 
			// pmnuGridExportExcel
			// 
			this.pmnuGridExportExcel.Name = "pmnuGridExportExcel";
			this.pmnuGridExportExcel.Size = new System.Drawing.Size( 214, 22 );
			this.pmnuGridExportExcel.Text = "To &Excel-2003 XML Format";
			this.pmnuGridExportExcel.Click += new System.EventHandler( this.pmnuGridExportExcel_Click );
			// 
			// pmnuGridExportCSV
			// 
			this.pmnuGridExportCSV.Name = "pmnuGridExportCSV";
			this.pmnuGridExportCSV.Size = new System.Drawing.Size( 214, 22 );
			this.pmnuGridExportCSV.Text = "To &CSV";
			this.pmnuGridExportCSV.Click += new System.EventHandler( this.pmnuGridExportCSV_Click );
			// 
			// pmnuGrid
			// 
			this.pmnuGrid.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridCopy,
            this.pmnuGridWithHeaders,
            this.pmnuGridExport,
            this.toolStripSeparator2,
            this.pmnuGridShowDistribution} );
			this.pmnuGrid.Name = "pmnuGrid";
			this.pmnuGrid.Size = new System.Drawing.Size( 193, 98 );
			// 
			// pmnuGridCopy
			// 
			this.pmnuGridCopy.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
			this.pmnuGridCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pmnuGridCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pmnuGridCopy.Name = "pmnuGridCopy";
			this.pmnuGridCopy.Size = new System.Drawing.Size( 192, 22 );
			this.pmnuGridCopy.Text = "&Copy without Headers";
			this.pmnuGridCopy.Click += new System.EventHandler( this.pmnuGridCopy_Click );
			// 
			// pmnuGridWithHeaders
			// 
			this.pmnuGridWithHeaders.Image = global::Nordemex.MPP.Teradata.Properties.Resources.Copy;
			this.pmnuGridWithHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pmnuGridWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pmnuGridWithHeaders.Name = "pmnuGridWithHeaders";
			this.pmnuGridWithHeaders.Size = new System.Drawing.Size( 192, 22 );
			this.pmnuGridWithHeaders.Text = "Copy with &Headers";
			this.pmnuGridWithHeaders.Click += new System.EventHandler( this.pmnuGridWithHeaders_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 189, 6 );
			// 
			// pmnuGridShowDistribution
			// 
			this.pmnuGridShowDistribution.Name = "pmnuGridShowDistribution";
			this.pmnuGridShowDistribution.Size = new System.Drawing.Size( 192, 22 );
			this.pmnuGridShowDistribution.Text = "Show &Distribution";
			this.pmnuGridShowDistribution.Click += new System.EventHandler( this.pmnuGridShowDistribution_Click );
			// 
			// gvMain
			// 
			this.gvMain.AllowUserToAddRows = false;
			this.gvMain.AllowUserToDeleteRows = false;
			this.gvMain.AllowUserToOrderColumns = true;
			this.gvMain.AllowUserToResizeRows = false;
			this.gvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gvMain.CausesValidation = false;
			this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvMain.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.colAMP,
            this.colPerm,
            this.colPeakPerm,
            this.colTemp,
            this.colPeakTemp,
            this.colSpool,
            this.colPeakSpool} );
			this.gvMain.ContextMenuStrip = this.pmnuGrid;
			this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gvMain.Location = new System.Drawing.Point( 3, 3 );
			this.gvMain.Name = "gvMain";
			this.gvMain.ReadOnly = true;
			this.gvMain.RowHeadersVisible = false;
			this.gvMain.RowHeadersWidth = 24;
			this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvMain.Size = new System.Drawing.Size( 743, 444 );
			this.gvMain.TabIndex = 0;
			this.gvMain.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler( this.gvMain_CellMouseDoubleClick );
			this.gvMain.SelectionChanged += new System.EventHandler( this.gvMain_SelectionChanged );
			// 
			// colAMP
			// 
			this.colAMP.DataPropertyName = "AMP";
			this.colAMP.HeaderText = "AMP";
			this.colAMP.Name = "colAMP";
			this.colAMP.ReadOnly = true;
			this.colAMP.Width = 55;
			// 
			// colPerm
			// 
			this.colPerm.DataPropertyName = "Perm. MB";
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle12.Format = "N2";
			dataGridViewCellStyle12.NullValue = "0";
			dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colPerm.DefaultCellStyle = dataGridViewCellStyle12;
			this.colPerm.HeaderText = "Perm. MB";
			this.colPerm.Name = "colPerm";
			this.colPerm.ReadOnly = true;
			this.colPerm.Width = 72;
			// 
			// colPeakPerm
			// 
			this.colPeakPerm.DataPropertyName = "Peak Perm. MB";
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle13.Format = "N2";
			dataGridViewCellStyle13.NullValue = "0";
			dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colPeakPerm.DefaultCellStyle = dataGridViewCellStyle13;
			this.colPeakPerm.HeaderText = "Peak Perm. MB";
			this.colPeakPerm.Name = "colPeakPerm";
			this.colPeakPerm.ReadOnly = true;
			this.colPeakPerm.Width = 83;
			// 
			// colTemp
			// 
			this.colTemp.DataPropertyName = "Temp. MB";
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle14.Format = "N2";
			dataGridViewCellStyle14.NullValue = "0";
			dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colTemp.DefaultCellStyle = dataGridViewCellStyle14;
			this.colTemp.HeaderText = "Temp. MB";
			this.colTemp.Name = "colTemp";
			this.colTemp.ReadOnly = true;
			this.colTemp.Width = 75;
			// 
			// colPeakTemp
			// 
			this.colPeakTemp.DataPropertyName = "Peak Temp. MB";
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle15.Format = "N2";
			dataGridViewCellStyle15.NullValue = "0";
			dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colPeakTemp.DefaultCellStyle = dataGridViewCellStyle15;
			this.colPeakTemp.HeaderText = "Peak Temp. MB";
			this.colPeakTemp.Name = "colPeakTemp";
			this.colPeakTemp.ReadOnly = true;
			this.colPeakTemp.Width = 86;
			// 
			// colSpool
			// 
			this.colSpool.DataPropertyName = "Spool MB";
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle16.Format = "N2";
			dataGridViewCellStyle16.NullValue = "0";
			dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colSpool.DefaultCellStyle = dataGridViewCellStyle16;
			this.colSpool.HeaderText = "Spool MB";
			this.colSpool.Name = "colSpool";
			this.colSpool.ReadOnly = true;
			this.colSpool.Width = 72;
			// 
			// colPeakSpool
			// 
			this.colPeakSpool.DataPropertyName = "Peak Spool MB";
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle17.Format = "N2";
			dataGridViewCellStyle17.NullValue = "0";
			dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colPeakSpool.DefaultCellStyle = dataGridViewCellStyle17;
			this.colPeakSpool.HeaderText = "Peak Spool MB";
			this.colPeakSpool.Name = "colPeakSpool";
			this.colPeakSpool.ReadOnly = true;
			this.colPeakSpool.Width = 83;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.toolStripSeparator1} );
			this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size( 757, 25 );
			this.toolStrip1.TabIndex = 14;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
			// 
			// dlgExportCSV
			// 
			this.dlgExportCSV.DefaultExt = "csv";
			this.dlgExportCSV.FileName = "Noname";
			this.dlgExportCSV.Filter = "Comma Separated Value Files|*.csv|All Files|*.*";
			this.dlgExportCSV.Title = "Export to CSV format";
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add( this.tabSummary );
			this.tabMain.Controls.Add( this.tabDetails );
			this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabMain.Location = new System.Drawing.Point( 0, 0 );
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size( 757, 476 );
			this.tabMain.TabIndex = 18;
			this.tabMain.SelectedIndexChanged += new System.EventHandler( this.tabMain_SelectedIndexChanged );
			// 
			// tabSummary
			// 
			this.tabSummary.Controls.Add( this.gvMain );
			this.tabSummary.Location = new System.Drawing.Point( 4, 22 );
			this.tabSummary.Name = "tabSummary";
			this.tabSummary.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabSummary.Size = new System.Drawing.Size( 749, 450 );
			this.tabSummary.TabIndex = 0;
			this.tabSummary.Text = "Summary";
			this.tabSummary.UseVisualStyleBackColor = true;
			// 
			// tabDetails
			// 
			this.tabDetails.Controls.Add( this.gvDetails );
			this.tabDetails.Controls.Add( this.toolStrip2 );
			this.tabDetails.Location = new System.Drawing.Point( 4, 22 );
			this.tabDetails.Name = "tabDetails";
			this.tabDetails.Padding = new System.Windows.Forms.Padding( 3 );
			this.tabDetails.Size = new System.Drawing.Size( 749, 450 );
			this.tabDetails.TabIndex = 1;
			this.tabDetails.Text = "Details by Hardware";
			this.tabDetails.UseVisualStyleBackColor = true;
			// 
			// gvDetails
			// 
			this.gvDetails.AllowUserToAddRows = false;
			this.gvDetails.AllowUserToDeleteRows = false;
			this.gvDetails.AllowUserToOrderColumns = true;
			this.gvDetails.AllowUserToResizeRows = false;
			this.gvDetails.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gvDetails.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gvDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gvDetails.CausesValidation = false;
			this.gvDetails.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvDetails.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.colDAMP,
            this.colDDB,
            this.colDTable,
            this.colDOwner,
            this.colDPerm,
            this.colDPeakPerm} );
			this.gvDetails.ContextMenuStrip = this.pmnuGrid;
			this.gvDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvDetails.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gvDetails.Location = new System.Drawing.Point( 3, 28 );
			this.gvDetails.Name = "gvDetails";
			this.gvDetails.ReadOnly = true;
			this.gvDetails.RowHeadersVisible = false;
			this.gvDetails.RowHeadersWidth = 24;
			this.gvDetails.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvDetails.Size = new System.Drawing.Size( 743, 419 );
			this.gvDetails.TabIndex = 3;
			this.gvDetails.SelectionChanged += new System.EventHandler( this.gvMain_SelectionChanged );
			// 
			// colDAMP
			// 
			this.colDAMP.DataPropertyName = "AMP";
			this.colDAMP.HeaderText = "AMP";
			this.colDAMP.Name = "colDAMP";
			this.colDAMP.ReadOnly = true;
			this.colDAMP.Width = 55;
			// 
			// colDDB
			// 
			this.colDDB.DataPropertyName = "DB";
			this.colDDB.HeaderText = "Database";
			this.colDDB.Name = "colDDB";
			this.colDDB.ReadOnly = true;
			this.colDDB.Width = 78;
			// 
			// colDTable
			// 
			this.colDTable.DataPropertyName = "Table";
			this.colDTable.HeaderText = "Table";
			this.colDTable.Name = "colDTable";
			this.colDTable.ReadOnly = true;
			this.colDTable.Width = 59;
			// 
			// colDOwner
			// 
			this.colDOwner.DataPropertyName = "Owner";
			this.colDOwner.HeaderText = "Owner";
			this.colDOwner.Name = "colDOwner";
			this.colDOwner.ReadOnly = true;
			this.colDOwner.Width = 63;
			// 
			// colDPerm
			// 
			this.colDPerm.DataPropertyName = "Perm. MB";
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle18.Format = "N2";
			dataGridViewCellStyle18.NullValue = "0";
			dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colDPerm.DefaultCellStyle = dataGridViewCellStyle18;
			this.colDPerm.HeaderText = "Perm. MB";
			this.colDPerm.Name = "colDPerm";
			this.colDPerm.ReadOnly = true;
			this.colDPerm.Width = 72;
			// 
			// colDPeakPerm
			// 
			this.colDPeakPerm.DataPropertyName = "Peak Perm. MB";
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			dataGridViewCellStyle19.Format = "N2";
			dataGridViewCellStyle19.NullValue = "0";
			dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colDPeakPerm.DefaultCellStyle = dataGridViewCellStyle19;
			this.colDPeakPerm.HeaderText = "Peak Perm. MB";
			this.colDPeakPerm.Name = "colDPeakPerm";
			this.colDPeakPerm.ReadOnly = true;
			this.colDPeakPerm.Width = 83;
			// 
			// toolStrip2
			// 
			this.toolStrip2.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cbxAMP,
            this.sepDSID,
            this.toolStripLabel3,
            this.cbxTopN,
            this.toolStripLabel4} );
			this.toolStrip2.Location = new System.Drawing.Point( 3, 3 );
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.Size = new System.Drawing.Size( 743, 25 );
			this.toolStrip2.TabIndex = 2;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size( 36, 22 );
			this.toolStripLabel2.Text = "AMP:";
			// 
			// cbxAMP
			// 
			this.cbxAMP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAMP.Name = "cbxAMP";
			this.cbxAMP.Size = new System.Drawing.Size( 121, 25 );
			this.cbxAMP.Sorted = true;
			this.cbxAMP.SelectedIndexChanged += new System.EventHandler( this.cbxHWID_SelectedIndexChanged );
			// 
			// sepDSID
			// 
			this.sepDSID.Name = "sepDSID";
			this.sepDSID.Size = new System.Drawing.Size( 6, 25 );
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size( 66, 22 );
			this.toolStripLabel3.Text = "Display top";
			// 
			// cbxTopN
			// 
			this.cbxTopN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxTopN.Items.AddRange( new object[] {
            "10",
            "100",
            "500"} );
			this.cbxTopN.Name = "cbxTopN";
			this.cbxTopN.Size = new System.Drawing.Size( 121, 25 );
			this.cbxTopN.SelectedIndexChanged += new System.EventHandler( this.cbxTopN_SelectedIndexChanged );
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size( 80, 22 );
			this.toolStripLabel4.Text = "biggest tables";
			// 
			// frmDiskUsage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 757, 498 );
			this.Controls.Add( this.tabMain );
			this.Controls.Add( this.statusStrip1 );
			this.Controls.Add( this.mnuMain );
			this.Controls.Add( this.toolStrip1 );
			this.Icon = ( (System.Drawing.Icon) ( resources.GetObject( "$this.Icon" ) ) );
			this.MinimumSize = new System.Drawing.Size( 200, 200 );
			this.Name = "frmDiskUsage";
			this.ShowInTaskbar = false;
			this.Text = "Disk Usage ({0})";
			this.Activated += new System.EventHandler( this.frmTablesSize_Activated );
			this.Deactivate += new System.EventHandler( this.frmTablesSize_Deactivate );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.frmDiskUsage_FormClosing );
			this.statusStrip1.ResumeLayout( false );
			this.statusStrip1.PerformLayout();
			this.mnuMain.ResumeLayout( false );
			this.mnuMain.PerformLayout();
			this.pmnuGrid.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize) ( this.gvMain ) ).EndInit();
			this.toolStrip1.ResumeLayout( false );
			this.toolStrip1.PerformLayout();
			this.tabMain.ResumeLayout( false );
			this.tabSummary.ResumeLayout( false );
			this.tabDetails.ResumeLayout( false );
			this.tabDetails.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.gvDetails ) ).EndInit();
			this.toolStrip2.ResumeLayout( false );
			this.toolStrip2.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStripButton tbtnRefresh;
		private System.Windows.Forms.Timer tmrClose;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog dlgExportExcel;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExport;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExportExcel;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExportCSV;
		private System.Windows.Forms.ContextMenuStrip pmnuGrid;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridCopy;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridWithHeaders;
		private System.Windows.Forms.DataGridView gvMain;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.SaveFileDialog dlgExportCSV;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabSummary;
        private System.Windows.Forms.TabPage tabDetails;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripComboBox cbxAMP;
		private System.Windows.Forms.ToolStripSeparator sepDSID;
		private System.Windows.Forms.DataGridView gvDetails;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripComboBox cbxTopN;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridShowDistribution;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAMP;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPerm;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPeakPerm;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTemp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPeakTemp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSpool;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPeakSpool;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDAMP;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDDB;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDTable;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDOwner;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDPerm;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDPeakPerm;
	}
}
