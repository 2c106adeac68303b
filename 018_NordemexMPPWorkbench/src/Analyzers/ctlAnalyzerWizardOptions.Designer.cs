namespace Nordemex.MPP.Workbench.Analyzers
{
    partial class ctlAnalyzerWizardOptions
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
            this.lvxOptions = new System.Windows.Forms.ListView();
            this.colCheck = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.lblBadSkew = new System.Windows.Forms.Label();
            this.edtBadSkew = new System.Windows.Forms.NumericUpDown();
            this.lblMinSize = new System.Windows.Forms.Label();
            this.edtMinSize = new System.Windows.Forms.NumericUpDown();
            this.lblMinSizeMb = new System.Windows.Forms.Label();
            this.edtDeletedThreshold = new System.Windows.Forms.NumericUpDown();
            this.lblDeletedThreshold = new System.Windows.Forms.Label();
            this.lblDeletedThresholdPerCent = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.edtBadSkew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMinSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDeletedThreshold)).BeginInit();
            this.SuspendLayout();
            // 
            // lvxOptions
            // 
            this.lvxOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvxOptions.CheckBoxes = true;
            this.lvxOptions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colCheck,
            this.colDescription});
            this.lvxOptions.FullRowSelect = true;
            this.lvxOptions.HideSelection = false;
            this.lvxOptions.Location = new System.Drawing.Point(0, 0);
            this.lvxOptions.MultiSelect = false;
            this.lvxOptions.Name = "lvxOptions";
            this.lvxOptions.Size = new System.Drawing.Size(588, 247);
            this.lvxOptions.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvxOptions.TabIndex = 0;
            this.lvxOptions.UseCompatibleStateImageBehavior = false;
            this.lvxOptions.View = System.Windows.Forms.View.Details;
            this.lvxOptions.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvxOptions_ItemChecked);
            // 
            // colCheck
            // 
            this.colCheck.Text = "Check type";
            this.colCheck.Width = 300;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 500;
            // 
            // lblBadSkew
            // 
            this.lblBadSkew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblBadSkew.AutoSize = true;
            this.lblBadSkew.Location = new System.Drawing.Point(4, 266);
            this.lblBadSkew.Name = "lblBadSkew";
            this.lblBadSkew.Size = new System.Drawing.Size(103, 13);
            this.lblBadSkew.TabIndex = 1;
            this.lblBadSkew.Text = "Bad skew threshold:";
            // 
            // edtBadSkew
            // 
            this.edtBadSkew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edtBadSkew.DecimalPlaces = 2;
            this.edtBadSkew.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edtBadSkew.Location = new System.Drawing.Point(140, 264);
            this.edtBadSkew.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.edtBadSkew.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.edtBadSkew.Name = "edtBadSkew";
            this.edtBadSkew.Size = new System.Drawing.Size(75, 20);
            this.edtBadSkew.TabIndex = 2;
            this.edtBadSkew.Value = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.edtBadSkew.ValueChanged += new System.EventHandler(this.edtBadSkew_ValueChanged);
            // 
            // lblMinSize
            // 
            this.lblMinSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMinSize.AutoSize = true;
            this.lblMinSize.Location = new System.Drawing.Point(26, 292);
            this.lblMinSize.Name = "lblMinSize";
            this.lblMinSize.Size = new System.Drawing.Size(191, 13);
            this.lblMinSize.TabIndex = 3;
            this.lblMinSize.Text = "&Ignore bad skew for tables smaller than";
            // 
            // edtMinSize
            // 
            this.edtMinSize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edtMinSize.Location = new System.Drawing.Point(223, 290);
            this.edtMinSize.Name = "edtMinSize";
            this.edtMinSize.Size = new System.Drawing.Size(67, 20);
            this.edtMinSize.TabIndex = 4;
            this.edtMinSize.ValueChanged += new System.EventHandler(this.edtMinSize_ValueChanged);
            // 
            // lblMinSizeMb
            // 
            this.lblMinSizeMb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMinSizeMb.AutoSize = true;
            this.lblMinSizeMb.Location = new System.Drawing.Point(297, 292);
            this.lblMinSizeMb.Name = "lblMinSizeMb";
            this.lblMinSizeMb.Size = new System.Drawing.Size(22, 13);
            this.lblMinSizeMb.TabIndex = 5;
            this.lblMinSizeMb.Text = "Mb";
            // 
            // edtDeletedThreshold
            // 
            this.edtDeletedThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.edtDeletedThreshold.Location = new System.Drawing.Point(140, 316);
            this.edtDeletedThreshold.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.edtDeletedThreshold.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtDeletedThreshold.Name = "edtDeletedThreshold";
            this.edtDeletedThreshold.Size = new System.Drawing.Size(75, 20);
            this.edtDeletedThreshold.TabIndex = 7;
            this.edtDeletedThreshold.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtDeletedThreshold.ValueChanged += new System.EventHandler(this.edtDeletedThreshold_ValueChanged);
            // 
            // lblDeletedThreshold
            // 
            this.lblDeletedThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDeletedThreshold.AutoSize = true;
            this.lblDeletedThreshold.Location = new System.Drawing.Point(4, 318);
            this.lblDeletedThreshold.Name = "lblDeletedThreshold";
            this.lblDeletedThreshold.Size = new System.Drawing.Size(131, 13);
            this.lblDeletedThreshold.TabIndex = 6;
            this.lblDeletedThreshold.Text = "Deleted records threshold:";
            // 
            // lblDeletedThresholdPerCent
            // 
            this.lblDeletedThresholdPerCent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDeletedThresholdPerCent.AutoSize = true;
            this.lblDeletedThresholdPerCent.Location = new System.Drawing.Point(226, 318);
            this.lblDeletedThresholdPerCent.Name = "lblDeletedThresholdPerCent";
            this.lblDeletedThresholdPerCent.Size = new System.Drawing.Size(15, 13);
            this.lblDeletedThresholdPerCent.TabIndex = 8;
            this.lblDeletedThresholdPerCent.Text = "%";
            // 
            // ctlAnalyzerWizardOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDeletedThresholdPerCent);
            this.Controls.Add(this.edtDeletedThreshold);
            this.Controls.Add(this.lblDeletedThreshold);
            this.Controls.Add(this.lblMinSizeMb);
            this.Controls.Add(this.edtMinSize);
            this.Controls.Add(this.lblMinSize);
            this.Controls.Add(this.edtBadSkew);
            this.Controls.Add(this.lblBadSkew);
            this.Controls.Add(this.lvxOptions);
            this.Name = "ctlAnalyzerWizardOptions";
            this.Size = new System.Drawing.Size(588, 342);
            ((System.ComponentModel.ISupportInitialize)(this.edtBadSkew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtMinSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDeletedThreshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView lvxOptions;
        private System.Windows.Forms.Label lblBadSkew;
        private System.Windows.Forms.NumericUpDown edtBadSkew;
        private System.Windows.Forms.Label lblMinSize;
        private System.Windows.Forms.NumericUpDown edtMinSize;
        private System.Windows.Forms.Label lblMinSizeMb;
        private System.Windows.Forms.ColumnHeader colCheck;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.NumericUpDown edtDeletedThreshold;
        private System.Windows.Forms.Label lblDeletedThreshold;
        private System.Windows.Forms.Label lblDeletedThresholdPerCent;
    }
}
