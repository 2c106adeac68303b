namespace Nordemex.MPP.Workbench.ImportWizard
{
    partial class ctlPhysical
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ctlEditColumns1 = new Nordemex.MPP.Data.ctlEditColumns();
            this.lblPartialRead = new System.Windows.Forms.Label();
            this.chkAllVarchars = new System.Windows.Forms.CheckBox();
            this.lblOverride = new System.Windows.Forms.Label();
            this.edtOverride = new System.Windows.Forms.NumericUpDown();
            this.btnOverride = new System.Windows.Forms.Button();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopyDDL = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSetNullable = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.edtOverride)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlEditColumns1
            // 
            this.ctlEditColumns1.AllowAddRows = false;
            this.ctlEditColumns1.AllowDeleteRows = false;
            this.ctlEditColumns1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlEditColumns1.Columns = null;
            this.ctlEditColumns1.ContextMenuStrip = this.contextMenuStrip1;
            this.ctlEditColumns1.EnableAnyLength = false;
            this.ctlEditColumns1.IsTable = true;
            this.ctlEditColumns1.Location = new System.Drawing.Point(3, 33);
            this.ctlEditColumns1.Name = "ctlEditColumns1";
            this.ctlEditColumns1.ShowColumnComments = false;
            this.ctlEditColumns1.ShowControlsPanel = false;
            this.ctlEditColumns1.ShowDefault = false;
            this.ctlEditColumns1.ShowIsNullable = true;
            this.ctlEditColumns1.ShowPK = false;
            this.ctlEditColumns1.Size = new System.Drawing.Size(415, 230);
            this.ctlEditColumns1.TabIndex = 11;
            // 
            // lblPartialRead
            // 
            this.lblPartialRead.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPartialRead.ForeColor = System.Drawing.Color.Maroon;
            this.lblPartialRead.Location = new System.Drawing.Point(4, 265);
            this.lblPartialRead.Name = "lblPartialRead";
            this.lblPartialRead.Size = new System.Drawing.Size(415, 41);
            this.lblPartialRead.TabIndex = 19;
            this.lblPartialRead.Text = "The file is large and the data types and columns length have NOT been analyzed in" +
    " full.\r\n{0} rows of the file were read and analyzed.";
            this.lblPartialRead.Visible = false;
            // 
            // chkAllVarchars
            // 
            this.chkAllVarchars.AutoSize = true;
            this.chkAllVarchars.Location = new System.Drawing.Point(4, 12);
            this.chkAllVarchars.Name = "chkAllVarchars";
            this.chkAllVarchars.Size = new System.Drawing.Size(159, 17);
            this.chkAllVarchars.TabIndex = 20;
            this.chkAllVarchars.Text = "Treat all columns as varchar";
            this.chkAllVarchars.UseVisualStyleBackColor = true;
            this.chkAllVarchars.CheckedChanged += new System.EventHandler(this.chkAllVarchars_CheckedChanged);
            // 
            // lblOverride
            // 
            this.lblOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOverride.AutoSize = true;
            this.lblOverride.Location = new System.Drawing.Point(191, 13);
            this.lblOverride.Name = "lblOverride";
            this.lblOverride.Size = new System.Drawing.Size(109, 13);
            this.lblOverride.TabIndex = 21;
            this.lblOverride.Text = "Override length to be:";
            // 
            // edtOverride
            // 
            this.edtOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.edtOverride.Location = new System.Drawing.Point(306, 9);
            this.edtOverride.Maximum = new decimal(new int[] {
            16000,
            0,
            0,
            0});
            this.edtOverride.Name = "edtOverride";
            this.edtOverride.Size = new System.Drawing.Size(53, 20);
            this.edtOverride.TabIndex = 22;
            this.edtOverride.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // btnOverride
            // 
            this.btnOverride.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOverride.Location = new System.Drawing.Point(365, 8);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new System.Drawing.Size(53, 23);
            this.btnOverride.TabIndex = 23;
            this.btnOverride.Text = "Set";
            this.btnOverride.UseVisualStyleBackColor = true;
            this.btnOverride.Click += new System.EventHandler(this.btnOverride_Click);
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAnalyze.Location = new System.Drawing.Point(343, 281);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(75, 23);
            this.btnAnalyze.TabIndex = 24;
            this.btnAnalyze.Text = "Analyze all";
            this.btnAnalyze.UseVisualStyleBackColor = true;
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopyDDL,
            this.mnuSetNullable});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(224, 70);
            // 
            // mnuCopyDDL
            // 
            this.mnuCopyDDL.Name = "mnuCopyDDL";
            this.mnuCopyDDL.Size = new System.Drawing.Size(223, 22);
            this.mnuCopyDDL.Text = "Copy table DDL to clipboard";
            this.mnuCopyDDL.Click += new System.EventHandler(this.mnuCopyDDL_Click);
            // 
            // mnuSetNullable
            // 
            this.mnuSetNullable.Name = "mnuSetNullable";
            this.mnuSetNullable.Size = new System.Drawing.Size(223, 22);
            this.mnuSetNullable.Text = "Set all NULLable";
            this.mnuSetNullable.Click += new System.EventHandler(this.mnuSetNullable_Click);
            // 
            // ctlPhysical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAnalyze);
            this.Controls.Add(this.btnOverride);
            this.Controls.Add(this.edtOverride);
            this.Controls.Add(this.lblOverride);
            this.Controls.Add(this.chkAllVarchars);
            this.Controls.Add(this.lblPartialRead);
            this.Controls.Add(this.ctlEditColumns1);
            this.Name = "ctlPhysical";
            this.Size = new System.Drawing.Size(421, 307);
            this.Load += new System.EventHandler(this.ctlPhysical_Load);
            this.VisibleChanged += new System.EventHandler(this.ctlPhysical_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.edtOverride)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Nordemex.MPP.Data.ctlEditColumns ctlEditColumns1;
        private System.Windows.Forms.Label lblPartialRead;
        private System.Windows.Forms.CheckBox chkAllVarchars;
        private System.Windows.Forms.Label lblOverride;
        private System.Windows.Forms.NumericUpDown edtOverride;
        private System.Windows.Forms.Button btnOverride;
        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyDDL;
        private System.Windows.Forms.ToolStripMenuItem mnuSetNullable;
    }
}
