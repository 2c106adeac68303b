namespace Nordemex.MPP.Workbench
{
    partial class frmScriptDB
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Tables");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Views");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Materialized Views");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("External Tables");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Sequences");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Stored Procedures");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Data Dictionaries");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Synonyms");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Scalar Functions");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Table-valued Functions");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Functions");
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Aggregate Functions");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Window Functions");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriptDB));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnExecute = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnExecuteSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.btnExecuteWB = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGeneretaToQueryAnalyzer = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAbort = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.trvObjects = new System.Windows.Forms.TreeView();
            this.imlTree = new System.Windows.Forms.ImageList(this.components);
            this.gbxOptions = new System.Windows.Forms.GroupBox();
            this.chkScriptDB = new System.Windows.Forms.CheckBox();
            this.chkScriptOwner = new System.Windows.Forms.CheckBox();
            this.chkUseQuotedIdentifiers = new System.Windows.Forms.CheckBox();
            this.edtDB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtHost = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.dlgSave = new System.Windows.Forms.SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExecute,
            this.btnAbort});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(736, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.Visible = false;
            // 
            // btnExecute
            // 
            this.btnExecute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExecuteSQL,
            this.btnExecuteWB,
            this.mnuGeneretaToQueryAnalyzer});
            this.btnExecute.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Execute;
            this.btnExecute.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(83, 22);
            this.btnExecute.Text = "Generate";
            this.btnExecute.ToolTipText = "Create script file";
            this.btnExecute.DropDownOpening += new System.EventHandler(this.btnExecute_DropDownOpening);
            // 
            // btnExecuteSQL
            // 
            this.btnExecuteSQL.Name = "btnExecuteSQL";
            this.btnExecuteSQL.Size = new System.Drawing.Size(259, 22);
            this.btnExecuteSQL.Text = "SQL File";
            this.btnExecuteSQL.Click += new System.EventHandler(this.btnExecuteSQL_Click);
            // 
            // btnExecuteWB
            // 
            this.btnExecuteWB.Name = "btnExecuteWB";
            this.btnExecuteWB.Size = new System.Drawing.Size(259, 22);
            this.btnExecuteWB.Text = "Workbench File";
            this.btnExecuteWB.Click += new System.EventHandler(this.btnExecuteWB_Click);
            // 
            // mnuGeneretaToQueryAnalyzer
            // 
            this.mnuGeneretaToQueryAnalyzer.Name = "mnuGeneretaToQueryAnalyzer";
            this.mnuGeneretaToQueryAnalyzer.Size = new System.Drawing.Size(259, 22);
            this.mnuGeneretaToQueryAnalyzer.Text = "To existing Query Analyzer window";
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblFileName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 470);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(736, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = false;
            this.lblStatus.MergeIndex = 0;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblStatus.Size = new System.Drawing.Size(100, 17);
            this.lblStatus.Text = "Ready";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblFileName
            // 
            this.lblFileName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.lblFileName.MergeIndex = 4;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(0, 17);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.trvObjects);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(475, 470);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Entities to Script ";
            // 
            // trvObjects
            // 
            this.trvObjects.CheckBoxes = true;
            this.trvObjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvObjects.FullRowSelect = true;
            this.trvObjects.ImageIndex = 0;
            this.trvObjects.ImageList = this.imlTree;
            this.trvObjects.Location = new System.Drawing.Point(3, 16);
            this.trvObjects.Name = "trvObjects";
            treeNode1.BackColor = System.Drawing.SystemColors.Window;
            treeNode1.Checked = true;
            treeNode1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode1.Name = "nodeTables";
            treeNode1.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode1.Text = "Tables";
            treeNode2.Checked = true;
            treeNode2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode2.Name = "nodeViews";
            treeNode2.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode2.Text = "Views";
            treeNode3.BackColor = System.Drawing.SystemColors.Window;
            treeNode3.Checked = true;
            treeNode3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode3.Name = "nodeMatViews";
            treeNode3.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode3.Text = "Materialized Views";
            treeNode4.Checked = true;
            treeNode4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode4.Name = "nodeExtTables";
            treeNode4.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode4.Text = "External Tables";
            treeNode5.BackColor = System.Drawing.SystemColors.Window;
            treeNode5.Checked = true;
            treeNode5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode5.Name = "nodeSequences";
            treeNode5.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            treeNode5.Text = "Sequences";
            treeNode6.BackColor = System.Drawing.SystemColors.Window;
            treeNode6.Checked = true;
            treeNode6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode6.Name = "nodeSPS";
            treeNode6.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode6.Text = "Stored Procedures";
            treeNode7.BackColor = System.Drawing.SystemColors.Window;
            treeNode7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode7.Name = "nodeDictionaries";
            treeNode7.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode7.Text = "Data Dictionaries";
            treeNode7.ToolTipText = "Includes INSERT statements to the script for populating selected tables with data";
            treeNode8.BackColor = System.Drawing.SystemColors.Window;
            treeNode8.Checked = true;
            treeNode8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode8.Name = "nodeSynonyms";
            treeNode8.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode8.Text = "Synonyms";
            treeNode9.Checked = true;
            treeNode9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode9.Name = "nodeScalarFunctions";
            treeNode9.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode9.Text = "Scalar Functions";
            treeNode10.Checked = true;
            treeNode10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode10.Name = "nodeTableValuedFunctions";
            treeNode10.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode10.Text = "Table-valued Functions";
            treeNode11.Checked = true;
            treeNode11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode11.Name = "nodeUDFs";
            treeNode11.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode11.Text = "Functions";
            treeNode12.Checked = true;
            treeNode12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode12.Name = "nodeAggregates";
            treeNode12.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode12.Text = "Aggregate Functions";
            treeNode13.Checked = true;
            treeNode13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            treeNode13.Name = "nodeWindowFunctions";
            treeNode13.NodeFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeNode13.Text = "Window Functions";
            this.trvObjects.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7,
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11,
            treeNode12,
            treeNode13});
            this.trvObjects.SelectedImageIndex = 0;
            this.trvObjects.Size = new System.Drawing.Size(469, 451);
            this.trvObjects.TabIndex = 0;
            this.trvObjects.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvObjects_AfterCheck);
            // 
            // imlTree
            // 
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
            // 
            // gbxOptions
            // 
            this.gbxOptions.Controls.Add(this.chkScriptDB);
            this.gbxOptions.Controls.Add(this.chkScriptOwner);
            this.gbxOptions.Controls.Add(this.chkUseQuotedIdentifiers);
            this.gbxOptions.Controls.Add(this.edtDB);
            this.gbxOptions.Controls.Add(this.label2);
            this.gbxOptions.Controls.Add(this.edtHost);
            this.gbxOptions.Controls.Add(this.label1);
            this.gbxOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbxOptions.Location = new System.Drawing.Point(475, 0);
            this.gbxOptions.Name = "gbxOptions";
            this.gbxOptions.Size = new System.Drawing.Size(261, 470);
            this.gbxOptions.TabIndex = 6;
            this.gbxOptions.TabStop = false;
            this.gbxOptions.Text = " Info and Options ";
            // 
            // chkScriptDB
            // 
            this.chkScriptDB.AutoSize = true;
            this.chkScriptDB.Location = new System.Drawing.Point(10, 126);
            this.chkScriptDB.Name = "chkScriptDB";
            this.chkScriptDB.Size = new System.Drawing.Size(100, 17);
            this.chkScriptDB.TabIndex = 6;
            this.chkScriptDB.Text = "Script &database";
            this.chkScriptDB.UseVisualStyleBackColor = true;
            this.chkScriptDB.CheckedChanged += new System.EventHandler(this.chkScriptDB_CheckedChanged);
            // 
            // chkScriptOwner
            // 
            this.chkScriptOwner.AutoSize = true;
            this.chkScriptOwner.Location = new System.Drawing.Point(10, 102);
            this.chkScriptOwner.Name = "chkScriptOwner";
            this.chkScriptOwner.Size = new System.Drawing.Size(125, 17);
            this.chkScriptOwner.TabIndex = 5;
            this.chkScriptOwner.Text = "Script object &schema";
            this.chkScriptOwner.UseVisualStyleBackColor = true;
            this.chkScriptOwner.CheckedChanged += new System.EventHandler(this.chkScriptOwner_CheckedChanged);
            // 
            // chkUseQuotedIdentifiers
            // 
            this.chkUseQuotedIdentifiers.AutoSize = true;
            this.chkUseQuotedIdentifiers.Location = new System.Drawing.Point(10, 78);
            this.chkUseQuotedIdentifiers.Name = "chkUseQuotedIdentifiers";
            this.chkUseQuotedIdentifiers.Size = new System.Drawing.Size(128, 17);
            this.chkUseQuotedIdentifiers.TabIndex = 4;
            this.chkUseQuotedIdentifiers.Text = "Use &quoted identifiers";
            this.chkUseQuotedIdentifiers.UseVisualStyleBackColor = true;
            this.chkUseQuotedIdentifiers.CheckedChanged += new System.EventHandler(this.chkUseQuotedIdentifiers_CheckedChanged);
            // 
            // edtDB
            // 
            this.edtDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtDB.Location = new System.Drawing.Point(56, 46);
            this.edtDB.Name = "edtDB";
            this.edtDB.ReadOnly = true;
            this.edtDB.Size = new System.Drawing.Size(199, 13);
            this.edtDB.TabIndex = 3;
            this.edtDB.Text = ".";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(25, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "DB:";
            // 
            // edtHost
            // 
            this.edtHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtHost.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtHost.Location = new System.Drawing.Point(56, 19);
            this.edtHost.Name = "edtHost";
            this.edtHost.ReadOnly = true;
            this.edtHost.Size = new System.Drawing.Size(199, 13);
            this.edtHost.TabIndex = 1;
            this.edtHost.Text = ".";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Host:";
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // dlgSave
            // 
            this.dlgSave.FileName = "Noname";
            this.dlgSave.Filter = "SQL Files|*.sql|Nordemex Workbench Scripts|*.nhs";
            // 
            // frmScriptDB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(736, 492);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxOptions);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 300);
            this.Name = "frmScriptDB";
            this.ShowInTaskbar = false;
            this.Text = "Database Script";
            this.Activated += new System.EventHandler(this.frmScriptDB_Activated);
            this.Deactivate += new System.EventHandler(this.frmScriptDB_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmScriptDB_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.gbxOptions.ResumeLayout(false);
            this.gbxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAbort;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblFileName;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox gbxOptions;
        private System.Windows.Forms.TreeView trvObjects;
        private System.Windows.Forms.Timer tmrClose;
        private System.Windows.Forms.TextBox edtDB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtHost;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.SaveFileDialog dlgSave;
        private System.Windows.Forms.CheckBox chkUseQuotedIdentifiers;
        private System.Windows.Forms.CheckBox chkScriptOwner;
        private System.Windows.Forms.CheckBox chkScriptDB;
        private System.Windows.Forms.ImageList imlTree;
        private System.Windows.Forms.ToolStripDropDownButton btnExecute;
        private System.Windows.Forms.ToolStripMenuItem btnExecuteSQL;
        private System.Windows.Forms.ToolStripMenuItem btnExecuteWB;
        private System.Windows.Forms.ToolStripMenuItem mnuGeneretaToQueryAnalyzer;
    }
}
