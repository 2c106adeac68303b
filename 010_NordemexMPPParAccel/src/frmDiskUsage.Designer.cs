namespace Nordemex.MPP.ParAccel
{
    partial class frmDiskUsage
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
            this.dlgExportExcel = new System.Windows.Forms.SaveFileDialog();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.pmnuGridExport = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuGridCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.pmnuGridWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.gvMain = new Nordemex.MPP.UI.MyGrid();
            this.colNode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDisk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPctUsed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFragmentation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalHR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUsedHR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.dlgExportCSV = new System.Windows.Forms.SaveFileDialog();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabSummary = new System.Windows.Forms.TabPage();
            this.statusStrip1.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.pmnuGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabSummary.SuspendLayout();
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
            this.tbtnRefresh.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Refresh;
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
            // 
            // mnuEditExportCSV
            // 
            this.mnuEditExportCSV.Name = "mnuEditExportCSV";
            this.mnuEditExportCSV.Size = new System.Drawing.Size(214, 22);
            this.mnuEditExportCSV.Text = "To &CSV";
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
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(757, 24);
            this.mnuMain.TabIndex = 17;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            // 
            // pmnuGridExport
            // 
            this.pmnuGridExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridExportExcel,
            this.pmnuGridExportCSV});
            this.pmnuGridExport.Name = "pmnuGridExport";
            this.pmnuGridExport.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridExport.Text = "&Export";
            // 
            // pmnuGridExportExcel
            // 
            this.pmnuGridExportExcel.Name = "pmnuGridExportExcel";
            this.pmnuGridExportExcel.Size = new System.Drawing.Size(214, 22);
            this.pmnuGridExportExcel.Text = "To &Excel-2003 XML Format";
            this.pmnuGridExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
            // 
            // pmnuGridExportCSV
            // 
            this.pmnuGridExportCSV.Name = "pmnuGridExportCSV";
            this.pmnuGridExportCSV.Size = new System.Drawing.Size(214, 22);
            this.pmnuGridExportCSV.Text = "To &CSV";
            this.pmnuGridExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
            // 
            // pmnuGrid
            // 
            this.pmnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridCopy,
            this.pmnuGridWithHeaders,
            this.pmnuGridExport});
            this.pmnuGrid.Name = "pmnuGrid";
            this.pmnuGrid.Size = new System.Drawing.Size(193, 70);
            // 
            // pmnuGridCopy
            // 
            this.pmnuGridCopy.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Copy;
            this.pmnuGridCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pmnuGridCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pmnuGridCopy.Name = "pmnuGridCopy";
            this.pmnuGridCopy.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridCopy.Text = "&Copy without Headers";
            this.pmnuGridCopy.Click += new System.EventHandler(this.pmnuGridCopy_Click);
            // 
            // pmnuGridWithHeaders
            // 
            this.pmnuGridWithHeaders.Image = global::Nordemex.MPP.ParAccel.Properties.Resources.Copy;
            this.pmnuGridWithHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.pmnuGridWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.pmnuGridWithHeaders.Name = "pmnuGridWithHeaders";
            this.pmnuGridWithHeaders.Size = new System.Drawing.Size(192, 22);
            this.pmnuGridWithHeaders.Text = "Copy with &Headers";
            this.pmnuGridWithHeaders.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
            // 
            // gvMain
            // 
            this.gvMain.AllowUserToAddRows = false;
            this.gvMain.AllowUserToDeleteRows = false;
            this.gvMain.AllowUserToResizeRows = false;
            this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gvMain.CausesValidation = false;
            this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNode,
            this.colIP,
            this.colDisk,
            this.colTotal,
            this.colUsed,
            this.colPctUsed,
            this.colFragmentation,
            this.colTotalHR,
            this.colUsedHR});
            this.gvMain.ContextMenuStrip = this.pmnuGrid;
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
            this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
            // 
            // colNode
            // 
            this.colNode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colNode.DataPropertyName = "node";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colNode.DefaultCellStyle = dataGridViewCellStyle1;
            this.colNode.Frozen = true;
            this.colNode.HeaderText = "Node";
            this.colNode.MinimumWidth = 110;
            this.colNode.Name = "colNode";
            this.colNode.ReadOnly = true;
            this.colNode.Width = 110;
            // 
            // colIP
            // 
            this.colIP.DataPropertyName = "ip";
            this.colIP.HeaderText = "IP";
            this.colIP.Name = "colIP";
            this.colIP.ReadOnly = true;
            // 
            // colDisk
            // 
            this.colDisk.DataPropertyName = "disk";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colDisk.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDisk.HeaderText = "Disk";
            this.colDisk.MinimumWidth = 150;
            this.colDisk.Name = "colDisk";
            this.colDisk.ReadOnly = true;
            this.colDisk.Width = 150;
            // 
            // colTotal
            // 
            this.colTotal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colTotal.DataPropertyName = "capacity";
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colTotal.DefaultCellStyle = dataGridViewCellStyle3;
            this.colTotal.HeaderText = "Total bytes";
            this.colTotal.MinimumWidth = 100;
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            // 
            // colUsed
            // 
            this.colUsed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colUsed.DataPropertyName = "used";
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colUsed.DefaultCellStyle = dataGridViewCellStyle4;
            this.colUsed.HeaderText = "Used bytes";
            this.colUsed.MinimumWidth = 100;
            this.colUsed.Name = "colUsed";
            this.colUsed.ReadOnly = true;
            // 
            // colPctUsed
            // 
            this.colPctUsed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colPctUsed.DataPropertyName = "pctused";
            dataGridViewCellStyle5.Format = "N2";
            dataGridViewCellStyle5.NullValue = null;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.colPctUsed.DefaultCellStyle = dataGridViewCellStyle5;
            this.colPctUsed.HeaderText = "Disk Usage %";
            this.colPctUsed.MinimumWidth = 150;
            this.colPctUsed.Name = "colPctUsed";
            this.colPctUsed.ReadOnly = true;
            this.colPctUsed.Width = 150;
            // 
            // colFragmentation
            // 
            this.colFragmentation.DataPropertyName = "pctfragmentation";
            this.colFragmentation.HeaderText = "Fragmentation %";
            this.colFragmentation.Name = "colFragmentation";
            this.colFragmentation.ReadOnly = true;
            // 
            // colTotalHR
            // 
            this.colTotalHR.DataPropertyName = "capacity_hr";
            this.colTotalHR.HeaderText = "Total Capacity";
            this.colTotalHR.Name = "colTotalHR";
            this.colTotalHR.ReadOnly = true;
            // 
            // colUsedHR
            // 
            this.colUsedHR.DataPropertyName = "used_hr";
            this.colUsedHR.HeaderText = "Used";
            this.colUsedHR.Name = "colUsedHR";
            this.colUsedHR.ReadOnly = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.toolStripSeparator1});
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
            // dlgExportCSV
            // 
            this.dlgExportCSV.DefaultExt = "csv";
            this.dlgExportCSV.FileName = "Noname";
            this.dlgExportCSV.Filter = "Comma Separated Value Files|*.csv|All Files|*.*";
            this.dlgExportCSV.Title = "Export to CSV format";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabSummary);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(757, 476);
            this.tabMain.TabIndex = 18;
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
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.pmnuGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabSummary.ResumeLayout(false);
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
        private System.Windows.Forms.SaveFileDialog dlgExportExcel;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridExport;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridExportExcel;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridExportCSV;
        private System.Windows.Forms.ContextMenuStrip pmnuGrid;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridCopy;
        private System.Windows.Forms.ToolStripMenuItem pmnuGridWithHeaders;
        private Nordemex.MPP.UI.MyGrid gvMain;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.SaveFileDialog dlgExportCSV;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabSummary;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDisk;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotal;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPctUsed;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFragmentation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTotalHR;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUsedHR;
    }
}
