namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlPremiumGrid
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
            this.chkUseExtGrid = new System.Windows.Forms.CheckBox();
            this.gbxExtProps = new System.Windows.Forms.GroupBox();
            this.chkAllowFiltering = new System.Windows.Forms.CheckBox();
            this.pnlAllowFiltering = new System.Windows.Forms.Panel();
            this.chkAllowGrouping = new System.Windows.Forms.CheckBox();
            this.chkAllowRowSummaries = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbxFilterAction = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxFilterType = new System.Windows.Forms.ComboBox();
            this.gbxExtProps.SuspendLayout();
            this.pnlAllowFiltering.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUseExtGrid
            // 
            this.chkUseExtGrid.AutoSize = true;
            this.chkUseExtGrid.Location = new System.Drawing.Point(9, 12);
            this.chkUseExtGrid.Name = "chkUseExtGrid";
            this.chkUseExtGrid.Size = new System.Drawing.Size(142, 17);
            this.chkUseExtGrid.TabIndex = 0;
            this.chkUseExtGrid.Text = "&Use premium grid control";
            this.chkUseExtGrid.UseVisualStyleBackColor = true;
            this.chkUseExtGrid.CheckedChanged += new System.EventHandler(this.chkUseExtGrid_CheckedChanged);
            // 
            // gbxExtProps
            // 
            this.gbxExtProps.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxExtProps.Controls.Add(this.chkAllowRowSummaries);
            this.gbxExtProps.Controls.Add(this.chkAllowGrouping);
            this.gbxExtProps.Controls.Add(this.pnlAllowFiltering);
            this.gbxExtProps.Controls.Add(this.chkAllowFiltering);
            this.gbxExtProps.Location = new System.Drawing.Point(0, 36);
            this.gbxExtProps.Name = "gbxExtProps";
            this.gbxExtProps.Size = new System.Drawing.Size(427, 297);
            this.gbxExtProps.TabIndex = 1;
            this.gbxExtProps.TabStop = false;
            this.gbxExtProps.Text = " Premium Grid Settings ";
            // 
            // chkAllowFiltering
            // 
            this.chkAllowFiltering.AutoSize = true;
            this.chkAllowFiltering.Location = new System.Drawing.Point(9, 20);
            this.chkAllowFiltering.Name = "chkAllowFiltering";
            this.chkAllowFiltering.Size = new System.Drawing.Size(87, 17);
            this.chkAllowFiltering.TabIndex = 0;
            this.chkAllowFiltering.Text = "Allow &filtering";
            this.chkAllowFiltering.UseVisualStyleBackColor = true;
            this.chkAllowFiltering.CheckedChanged += new System.EventHandler(this.chkAllowFiltering_CheckedChanged);
            // 
            // pnlAllowFiltering
            // 
            this.pnlAllowFiltering.Controls.Add(this.cbxFilterType);
            this.pnlAllowFiltering.Controls.Add(this.label2);
            this.pnlAllowFiltering.Controls.Add(this.cbxFilterAction);
            this.pnlAllowFiltering.Controls.Add(this.label1);
            this.pnlAllowFiltering.Location = new System.Drawing.Point(28, 44);
            this.pnlAllowFiltering.Name = "pnlAllowFiltering";
            this.pnlAllowFiltering.Size = new System.Drawing.Size(393, 58);
            this.pnlAllowFiltering.TabIndex = 1;
            // 
            // chkAllowGrouping
            // 
            this.chkAllowGrouping.AutoSize = true;
            this.chkAllowGrouping.Location = new System.Drawing.Point(9, 117);
            this.chkAllowGrouping.Name = "chkAllowGrouping";
            this.chkAllowGrouping.Size = new System.Drawing.Size(95, 17);
            this.chkAllowGrouping.TabIndex = 2;
            this.chkAllowGrouping.Text = "Allow &grouping";
            this.chkAllowGrouping.UseVisualStyleBackColor = true;
            this.chkAllowGrouping.CheckedChanged += new System.EventHandler(this.chkAllowGrouping_CheckedChanged);
            // 
            // chkAllowRowSummaries
            // 
            this.chkAllowRowSummaries.AutoSize = true;
            this.chkAllowRowSummaries.Location = new System.Drawing.Point(9, 141);
            this.chkAllowRowSummaries.Name = "chkAllowRowSummaries";
            this.chkAllowRowSummaries.Size = new System.Drawing.Size(123, 17);
            this.chkAllowRowSummaries.TabIndex = 3;
            this.chkAllowRowSummaries.Text = "Allow row &summaries";
            this.chkAllowRowSummaries.UseVisualStyleBackColor = true;
            this.chkAllowRowSummaries.CheckedChanged += new System.EventHandler(this.chkAllowRowSummaries_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Action:";
            // 
            // cbxFilterAction
            // 
            this.cbxFilterAction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFilterAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFilterAction.FormattingEnabled = true;
            this.cbxFilterAction.Items.AddRange(new object[] {
            "Hide filetered-out rows",
            "Disable filtered-out rows",
            "Change filtered-out rows appearance"});
            this.cbxFilterAction.Location = new System.Drawing.Point(67, 1);
            this.cbxFilterAction.Name = "cbxFilterAction";
            this.cbxFilterAction.Size = new System.Drawing.Size(323, 21);
            this.cbxFilterAction.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Filter type:";
            // 
            // cbxFilterType
            // 
            this.cbxFilterType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFilterType.FormattingEnabled = true;
            this.cbxFilterType.Items.AddRange(new object[] {
            "Show a separate row for filtering",
            "Show filtering buttons in column headers"});
            this.cbxFilterType.Location = new System.Drawing.Point(67, 28);
            this.cbxFilterType.Name = "cbxFilterType";
            this.cbxFilterType.Size = new System.Drawing.Size(323, 21);
            this.cbxFilterType.TabIndex = 3;
            // 
            // ctlPremiumGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxExtProps);
            this.Controls.Add(this.chkUseExtGrid);
            this.Name = "ctlPremiumGrid";
            this.Size = new System.Drawing.Size(430, 333);
            this.gbxExtProps.ResumeLayout(false);
            this.gbxExtProps.PerformLayout();
            this.pnlAllowFiltering.ResumeLayout(false);
            this.pnlAllowFiltering.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkUseExtGrid;
        private System.Windows.Forms.GroupBox gbxExtProps;
        private System.Windows.Forms.CheckBox chkAllowFiltering;
        private System.Windows.Forms.Panel pnlAllowFiltering;
        private System.Windows.Forms.CheckBox chkAllowGrouping;
        private System.Windows.Forms.CheckBox chkAllowRowSummaries;
        private System.Windows.Forms.ComboBox cbxFilterAction;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxFilterType;
        private System.Windows.Forms.Label label2;
    }
}
