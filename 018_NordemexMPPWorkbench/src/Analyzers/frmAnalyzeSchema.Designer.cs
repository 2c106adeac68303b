namespace Nordemex.MPP.Workbench.Analyzers
{
    partial class frmAnalyzeSchema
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAnalyzeSchema));
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tmrExecTime = new System.Windows.Forms.Timer(this.components);
            this.edtDetails = new System.Windows.Forms.RichTextBox();
            this.lblProgress = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAbort = new System.Windows.Forms.ToolStripButton();
            this.mnuEditCopySQL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.pbrSteps = new System.Windows.Forms.ProgressBar();
            this.lblSteps = new System.Windows.Forms.Label();
            this.imgExecuting = new System.Windows.Forms.PictureBox();
            this.grdMain = new Nordemex.MPP.UI.MyGrid();
            this.colCheckID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheckTypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCheckType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEntityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetailsMessage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imlResults = new System.Windows.Forms.ImageList(this.components);
            this.statusStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExecuting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 19);
            this.lblStatus.Text = "Ready";
            // 
            // tmrExecTime
            // 
            this.tmrExecTime.Enabled = true;
            this.tmrExecTime.Interval = 500;
            this.tmrExecTime.Tick += new System.EventHandler(this.tmrExecTime_Tick);
            // 
            // edtDetails
            // 
            this.edtDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtDetails.Location = new System.Drawing.Point(0, 0);
            this.edtDetails.Name = "edtDetails";
            this.edtDetails.ReadOnly = true;
            this.edtDetails.Size = new System.Drawing.Size(791, 155);
            this.edtDetails.TabIndex = 0;
            this.edtDetails.Text = "";
            // 
            // lblProgress
            // 
            this.lblProgress.Image = global::Nordemex.MPP.Workbench.Properties.Resources.ProgressStatusBar;
            this.lblProgress.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProgress.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.lblProgress.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(712, 19);
            this.lblProgress.Spring = true;
            this.lblProgress.Text = "_";
            this.lblProgress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblProgress.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.lblProgress.ToolTipText = "The query is being executed, please wait...";
            this.lblProgress.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblProgress});
            this.statusStrip1.Location = new System.Drawing.Point(0, 557);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(797, 24);
            this.statusStrip1.TabIndex = 18;
            this.statusStrip1.Text = "statusStrip1";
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
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAbort});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(797, 25);
            this.toolStrip1.TabIndex = 16;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // btnAbort
            // 
            this.btnAbort.Enabled = false;
            this.btnAbort.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Abort;
            this.btnAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(57, 22);
            this.btnAbort.Text = "Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // mnuEditCopySQL
            // 
            this.mnuEditCopySQL.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
            this.mnuEditCopySQL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopySQL.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopySQL.Name = "mnuEditCopySQL";
            this.mnuEditCopySQL.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopySQL.Text = "Copy S&QL Statement";
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
            this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopy.Name = "mnuEditCopy";
            this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopy.Text = "Copy with &Headers";
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(797, 24);
            this.mnuMain.TabIndex = 19;
            this.mnuMain.Text = "menuStrip1";
            this.mnuMain.Visible = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
            this.fileToolStripMenuItem.MergeIndex = 1;
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopyNoHeaders,
            this.mnuEditCopy,
            this.mnuEditCopySQL,
            this.mnuEditExport});
            this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
            this.editToolStripMenuItem.MergeIndex = 2;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // mnuEditCopyNoHeaders
            // 
            this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
            this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
            this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
            this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.splitContainer1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(797, 581);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Analysis Report ";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(3, 16);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.pnlProgress);
            this.splitContainer1.Panel1.Controls.Add(this.grdMain);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.edtDetails);
            this.splitContainer1.Size = new System.Drawing.Size(791, 562);
            this.splitContainer1.SplitterDistance = 403;
            this.splitContainer1.TabIndex = 0;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.pbrSteps);
            this.pnlProgress.Controls.Add(this.lblSteps);
            this.pnlProgress.Controls.Add(this.imgExecuting);
            this.pnlProgress.Location = new System.Drawing.Point(279, 155);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(281, 55);
            this.pnlProgress.TabIndex = 16;
            // 
            // pbrSteps
            // 
            this.pbrSteps.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbrSteps.Location = new System.Drawing.Point(48, 26);
            this.pbrSteps.Name = "pbrSteps";
            this.pbrSteps.Size = new System.Drawing.Size(221, 15);
            this.pbrSteps.TabIndex = 3;
            // 
            // lblSteps
            // 
            this.lblSteps.AutoSize = true;
            this.lblSteps.Location = new System.Drawing.Point(45, 10);
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.Size = new System.Drawing.Size(195, 13);
            this.lblSteps.TabIndex = 2;
            this.lblSteps.Text = "Determining the steps to be performed...";
            // 
            // imgExecuting
            // 
            this.imgExecuting.BackColor = System.Drawing.SystemColors.Control;
            this.imgExecuting.Image = global::Nordemex.MPP.Workbench.Properties.Resources.ProgressMain;
            this.imgExecuting.Location = new System.Drawing.Point(9, 10);
            this.imgExecuting.Margin = new System.Windows.Forms.Padding(0);
            this.imgExecuting.Name = "imgExecuting";
            this.imgExecuting.Size = new System.Drawing.Size(32, 32);
            this.imgExecuting.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgExecuting.TabIndex = 1;
            this.imgExecuting.TabStop = false;
            this.imgExecuting.UseWaitCursor = true;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToAddRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToResizeRows = false;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheckID,
            this.colCheckTypeID,
            this.colCheckType,
            this.colEntityName,
            this.colColumnName,
            this.colDetailsMessage});
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.grdMain.HasRowNumbers = false;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowHeadersVisible = false;
            this.grdMain.Size = new System.Drawing.Size(791, 403);
            this.grdMain.TabIndex = 0;
            this.grdMain.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_RowEnter);
            // 
            // colCheckID
            // 
            this.colCheckID.DataPropertyName = "CheckID";
            this.colCheckID.HeaderText = "CheckID";
            this.colCheckID.Name = "colCheckID";
            this.colCheckID.ReadOnly = true;
            this.colCheckID.Visible = false;
            // 
            // colCheckTypeID
            // 
            this.colCheckTypeID.DataPropertyName = "CheckTypeID";
            this.colCheckTypeID.HeaderText = "CheckTypeID";
            this.colCheckTypeID.Name = "colCheckTypeID";
            this.colCheckTypeID.ReadOnly = true;
            this.colCheckTypeID.Visible = false;
            // 
            // colCheckType
            // 
            this.colCheckType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colCheckType.DataPropertyName = "CheckType";
            this.colCheckType.HeaderText = "Validation Rule";
            this.colCheckType.MinimumWidth = 120;
            this.colCheckType.Name = "colCheckType";
            this.colCheckType.ReadOnly = true;
            this.colCheckType.Width = 120;
            // 
            // colEntityName
            // 
            this.colEntityName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colEntityName.DataPropertyName = "EntityName";
            this.colEntityName.HeaderText = "Entity Name";
            this.colEntityName.MinimumWidth = 120;
            this.colEntityName.Name = "colEntityName";
            this.colEntityName.ReadOnly = true;
            this.colEntityName.Width = 120;
            // 
            // colColumnName
            // 
            this.colColumnName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colColumnName.DataPropertyName = "ColumnName";
            this.colColumnName.HeaderText = "Column";
            this.colColumnName.MinimumWidth = 120;
            this.colColumnName.Name = "colColumnName";
            this.colColumnName.ReadOnly = true;
            this.colColumnName.Width = 120;
            // 
            // colDetailsMessage
            // 
            this.colDetailsMessage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDetailsMessage.DataPropertyName = "DetailsMessage";
            this.colDetailsMessage.HeaderText = "Details";
            this.colDetailsMessage.MinimumWidth = 120;
            this.colDetailsMessage.Name = "colDetailsMessage";
            this.colDetailsMessage.ReadOnly = true;
            this.colDetailsMessage.Width = 120;
            // 
            // imlResults
            // 
            this.imlResults.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlResults.ImageStream")));
            this.imlResults.TransparentColor = System.Drawing.Color.Transparent;
            this.imlResults.Images.SetKeyName(0, "Failed.png");
            this.imlResults.Images.SetKeyName(1, "Passed.png");
            // 
            // frmAnalyzeSchema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 581);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "frmAnalyzeSchema";
            this.ShowInTaskbar = false;
            this.Text = "Data Analysis ({0})";
            this.Activated += new System.EventHandler(this.frmAnalyzeSchema_Activated);
            this.Deactivate += new System.EventHandler(this.frmAnalyzeSchema_Deactivate);
            this.Load += new System.EventHandler(this.frmAnalyzeSchema_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgExecuting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Timer tmrExecTime;
        private System.Windows.Forms.RichTextBox edtDetails;
        private System.Windows.Forms.ToolStripStatusLabel lblProgress;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
        private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAbort;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopySQL;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.ProgressBar pbrSteps;
        private System.Windows.Forms.Label lblSteps;
        private System.Windows.Forms.PictureBox imgExecuting;
        private Nordemex.MPP.UI.MyGrid grdMain;
        private System.Windows.Forms.ImageList imlResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCheckID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCheckTypeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCheckType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEntityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDetailsMessage;
    }
}
