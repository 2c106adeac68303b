namespace Nordemex.MPP.Workbench.ImportWizard
{
    partial class ctlTargetTable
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbxDB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtTable = new System.Windows.Forms.TextBox();
            this.chkOutputIgnoreEmpty = new System.Windows.Forms.CheckBox();
            this.lblDistribution = new System.Windows.Forms.Label();
            this.cbxDistribution = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Database:";
            // 
            // cbxDB
            // 
            this.cbxDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDB.FormattingEnabled = true;
            this.cbxDB.Location = new System.Drawing.Point(83, 13);
            this.cbxDB.Name = "cbxDB";
            this.cbxDB.Size = new System.Drawing.Size(327, 21);
            this.cbxDB.Sorted = true;
            this.cbxDB.TabIndex = 1;
            this.cbxDB.DropDown += new System.EventHandler(this.cbxDB_DropDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "T&able:";
            // 
            // edtTable
            // 
            this.edtTable.Location = new System.Drawing.Point(83, 45);
            this.edtTable.Name = "edtTable";
            this.edtTable.Size = new System.Drawing.Size(327, 20);
            this.edtTable.TabIndex = 3;
            // 
            // chkOutputIgnoreEmpty
            // 
            this.chkOutputIgnoreEmpty.AutoSize = true;
            this.chkOutputIgnoreEmpty.Location = new System.Drawing.Point(83, 110);
            this.chkOutputIgnoreEmpty.Name = "chkOutputIgnoreEmpty";
            this.chkOutputIgnoreEmpty.Size = new System.Drawing.Size(166, 17);
            this.chkOutputIgnoreEmpty.TabIndex = 13;
            this.chkOutputIgnoreEmpty.Text = "Ignore empty lines (all NULLs)";
            this.chkOutputIgnoreEmpty.UseVisualStyleBackColor = true;
            // 
            // lblDistribution
            // 
            this.lblDistribution.AutoSize = true;
            this.lblDistribution.Location = new System.Drawing.Point(4, 77);
            this.lblDistribution.Name = "lblDistribution";
            this.lblDistribution.Size = new System.Drawing.Size(62, 13);
            this.lblDistribution.TabIndex = 11;
            this.lblDistribution.Text = "D&istribution:";
            // 
            // cbxDistribution
            // 
            this.cbxDistribution.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDistribution.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDistribution.FormattingEnabled = true;
            this.cbxDistribution.Location = new System.Drawing.Point(83, 74);
            this.cbxDistribution.Name = "cbxDistribution";
            this.cbxDistribution.Size = new System.Drawing.Size(327, 21);
            this.cbxDistribution.TabIndex = 12;
            // 
            // ctlTargetTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbxDistribution);
            this.Controls.Add(this.lblDistribution);
            this.Controls.Add(this.chkOutputIgnoreEmpty);
            this.Controls.Add(this.edtTable);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxDB);
            this.Controls.Add(this.label1);
            this.Name = "ctlTargetTable";
            this.Size = new System.Drawing.Size(413, 272);
            this.VisibleChanged += new System.EventHandler(this.ctlTargetTable_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxDB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox edtTable;
        private System.Windows.Forms.CheckBox chkOutputIgnoreEmpty;
        private System.Windows.Forms.Label lblDistribution;
        private System.Windows.Forms.ComboBox cbxDistribution;
    }
}
