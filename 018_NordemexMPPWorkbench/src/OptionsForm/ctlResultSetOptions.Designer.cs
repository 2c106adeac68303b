namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlResultSetOptions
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

        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblIntSample = new System.Windows.Forms.Label();
            this.btnIntFormatInfo = new System.Windows.Forms.Button();
            this.cbxIntFormats = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxAutoSizeRows = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lblDateTimeSample = new System.Windows.Forms.Label();
            this.btnDateFormatInfo = new System.Windows.Forms.Button();
            this.cbxAutoSize = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkShowRowNumbers = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.grdFontSample = new System.Windows.Forms.DataGridView();
            this.colSample = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnGridFont = new System.Windows.Forms.Button();
            this.chkWrapGridText = new System.Windows.Forms.CheckBox();
            this.chkInsertGridColumnName = new System.Windows.Forms.CheckBox();
            this.chkInsertGridCell = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbxDateFormats = new System.Windows.Forms.ComboBox();
            this.chkShowLimitNotification = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtResultSetLimit = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCopyWithHeaders = new System.Windows.Forms.CheckBox();
            this.dlgFont = new System.Windows.Forms.FontDialog();
            this.lblNumericSample = new System.Windows.Forms.Label();
            this.btnNumericFormatInfo = new System.Windows.Forms.Button();
            this.cbxNumericFormats = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFontSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResultSetLimit)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblNumericSample);
            this.groupBox3.Controls.Add(this.btnNumericFormatInfo);
            this.groupBox3.Controls.Add(this.cbxNumericFormats);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.lblIntSample);
            this.groupBox3.Controls.Add(this.btnIntFormatInfo);
            this.groupBox3.Controls.Add(this.cbxIntFormats);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.cbxAutoSizeRows);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.lblDateTimeSample);
            this.groupBox3.Controls.Add(this.btnDateFormatInfo);
            this.groupBox3.Controls.Add(this.cbxAutoSize);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.chkShowRowNumbers);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.grdFontSample);
            this.groupBox3.Controls.Add(this.btnGridFont);
            this.groupBox3.Controls.Add(this.chkWrapGridText);
            this.groupBox3.Controls.Add(this.chkInsertGridColumnName);
            this.groupBox3.Controls.Add(this.chkInsertGridCell);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.cbxDateFormats);
            this.groupBox3.Controls.Add(this.chkShowLimitNotification);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.edtResultSetLimit);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.chkCopyWithHeaders);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(430, 333);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " Results Set Defaults ";
            // 
            // lblIntSample
            // 
            this.lblIntSample.AutoSize = true;
            this.lblIntSample.Location = new System.Drawing.Point(258, 118);
            this.lblIntSample.Name = "lblIntSample";
            this.lblIntSample.Size = new System.Drawing.Size(15, 13);
            this.lblIntSample.TabIndex = 13;
            this.lblIntSample.Text = "N";
            // 
            // btnIntFormatInfo
            // 
            this.btnIntFormatInfo.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Info;
            this.btnIntFormatInfo.Location = new System.Drawing.Point(223, 113);
            this.btnIntFormatInfo.Name = "btnIntFormatInfo";
            this.btnIntFormatInfo.Size = new System.Drawing.Size(28, 23);
            this.btnIntFormatInfo.TabIndex = 12;
            this.btnIntFormatInfo.TabStop = false;
            this.btnIntFormatInfo.UseVisualStyleBackColor = true;
            this.btnIntFormatInfo.Click += new System.EventHandler(this.btnIntFormatInfo_Click);
            // 
            // cbxIntFormats
            // 
            this.cbxIntFormats.DropDownWidth = 300;
            this.cbxIntFormats.FormattingEnabled = true;
            this.cbxIntFormats.Location = new System.Drawing.Point(100, 115);
            this.cbxIntFormats.Name = "cbxIntFormats";
            this.cbxIntFormats.Size = new System.Drawing.Size(121, 21);
            this.cbxIntFormats.TabIndex = 11;
            this.cbxIntFormats.TextChanged += new System.EventHandler(this.cbxIntFormats_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 118);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Int Format:";
            // 
            // cbxAutoSizeRows
            // 
            this.cbxAutoSizeRows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAutoSizeRows.FormattingEnabled = true;
            this.cbxAutoSizeRows.Items.AddRange(new object[] {
            "No Auto Size",
            "All Cells",
            "Displayed Cells"});
            this.cbxAutoSizeRows.Location = new System.Drawing.Point(148, 311);
            this.cbxAutoSizeRows.Name = "cbxAutoSizeRows";
            this.cbxAutoSizeRows.Size = new System.Drawing.Size(249, 21);
            this.cbxAutoSizeRows.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 314);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(111, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Rows auto size mode:";
            // 
            // lblDateTimeSample
            // 
            this.lblDateTimeSample.AutoSize = true;
            this.lblDateTimeSample.Location = new System.Drawing.Point(258, 95);
            this.lblDateTimeSample.Name = "lblDateTimeSample";
            this.lblDateTimeSample.Size = new System.Drawing.Size(135, 13);
            this.lblDateTimeSample.TabIndex = 9;
            this.lblDateTimeSample.Text = "yyyy-MM-dd HH:mm:ss.ffffff";
            // 
            // btnDateFormatInfo
            // 
            this.btnDateFormatInfo.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Info;
            this.btnDateFormatInfo.Location = new System.Drawing.Point(223, 90);
            this.btnDateFormatInfo.Name = "btnDateFormatInfo";
            this.btnDateFormatInfo.Size = new System.Drawing.Size(28, 23);
            this.btnDateFormatInfo.TabIndex = 8;
            this.btnDateFormatInfo.TabStop = false;
            this.btnDateFormatInfo.UseVisualStyleBackColor = true;
            this.btnDateFormatInfo.Click += new System.EventHandler(this.btnDateFormatInfo_Click);
            // 
            // cbxAutoSize
            // 
            this.cbxAutoSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAutoSize.FormattingEnabled = true;
            this.cbxAutoSize.Items.AddRange(new object[] {
            "No Auto Size",
            "Column Header",
            "All Cells Except Header",
            "All Cells",
            "Displayed Cells Except Header",
            "Displayed Cells"});
            this.cbxAutoSize.Location = new System.Drawing.Point(148, 287);
            this.cbxAutoSize.Name = "cbxAutoSize";
            this.cbxAutoSize.Size = new System.Drawing.Size(249, 21);
            this.cbxAutoSize.TabIndex = 26;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 292);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 13);
            this.label5.TabIndex = 25;
            this.label5.Text = "Columns auto size mode:";
            // 
            // chkShowRowNumbers
            // 
            this.chkShowRowNumbers.AutoSize = true;
            this.chkShowRowNumbers.Location = new System.Drawing.Point(7, 268);
            this.chkShowRowNumbers.Name = "chkShowRowNumbers";
            this.chkShowRowNumbers.Size = new System.Drawing.Size(116, 17);
            this.chkShowRowNumbers.TabIndex = 24;
            this.chkShowRowNumbers.Text = "Show ro&w numbers";
            this.chkShowRowNumbers.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(100, 240);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 22;
            this.label4.Text = "Font sample:";
            // 
            // grdFontSample
            // 
            this.grdFontSample.AllowUserToAddRows = false;
            this.grdFontSample.AllowUserToDeleteRows = false;
            this.grdFontSample.AllowUserToResizeColumns = false;
            this.grdFontSample.AllowUserToResizeRows = false;
            this.grdFontSample.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            this.grdFontSample.CausesValidation = false;
            this.grdFontSample.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.grdFontSample.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdFontSample.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFontSample.ColumnHeadersVisible = false;
            this.grdFontSample.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSample});
            this.grdFontSample.Location = new System.Drawing.Point(177, 235);
            this.grdFontSample.Name = "grdFontSample";
            this.grdFontSample.ReadOnly = true;
            this.grdFontSample.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.grdFontSample.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdFontSample.Size = new System.Drawing.Size(186, 28);
            this.grdFontSample.TabIndex = 23;
            this.grdFontSample.TabStop = false;
            // 
            // colSample
            // 
            this.colSample.DataPropertyName = "Font Sample";
            this.colSample.HeaderText = "Column1";
            this.colSample.Name = "colSample";
            this.colSample.ReadOnly = true;
            // 
            // btnGridFont
            // 
            this.btnGridFont.Location = new System.Drawing.Point(7, 235);
            this.btnGridFont.Name = "btnGridFont";
            this.btnGridFont.Size = new System.Drawing.Size(75, 23);
            this.btnGridFont.TabIndex = 21;
            this.btnGridFont.Text = "Font...";
            this.btnGridFont.UseVisualStyleBackColor = true;
            this.btnGridFont.Click += new System.EventHandler(this.btnGridFont_Click);
            // 
            // chkWrapGridText
            // 
            this.chkWrapGridText.AutoSize = true;
            this.chkWrapGridText.Location = new System.Drawing.Point(7, 212);
            this.chkWrapGridText.Name = "chkWrapGridText";
            this.chkWrapGridText.Size = new System.Drawing.Size(156, 17);
            this.chkWrapGridText.TabIndex = 20;
            this.chkWrapGridText.Text = "Word wrap grid cell content";
            this.chkWrapGridText.UseVisualStyleBackColor = true;
            // 
            // chkInsertGridColumnName
            // 
            this.chkInsertGridColumnName.AutoSize = true;
            this.chkInsertGridColumnName.Location = new System.Drawing.Point(7, 190);
            this.chkInsertGridColumnName.Name = "chkInsertGridColumnName";
            this.chkInsertGridColumnName.Size = new System.Drawing.Size(396, 17);
            this.chkInsertGridColumnName.TabIndex = 19;
            this.chkInsertGridColumnName.Text = "Double-click on a column header inserts column name to the active SQL editor";
            this.chkInsertGridColumnName.UseVisualStyleBackColor = true;
            // 
            // chkInsertGridCell
            // 
            this.chkInsertGridCell.AutoSize = true;
            this.chkInsertGridCell.Location = new System.Drawing.Point(7, 167);
            this.chkInsertGridCell.Name = "chkInsertGridCell";
            this.chkInsertGridCell.Size = new System.Drawing.Size(309, 17);
            this.chkInsertGridCell.TabIndex = 18;
            this.chkInsertGridCell.Text = "Double-click on a cell inserts its text to the active SQL editor";
            this.chkInsertGridCell.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 94);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Date Format:";
            // 
            // cbxDateFormats
            // 
            this.cbxDateFormats.DropDownWidth = 300;
            this.cbxDateFormats.FormattingEnabled = true;
            this.cbxDateFormats.Location = new System.Drawing.Point(100, 91);
            this.cbxDateFormats.Name = "cbxDateFormats";
            this.cbxDateFormats.Size = new System.Drawing.Size(121, 21);
            this.cbxDateFormats.TabIndex = 7;
            this.cbxDateFormats.TextChanged += new System.EventHandler(this.comboDateFormats_TextChanged);
            // 
            // chkShowLimitNotification
            // 
            this.chkShowLimitNotification.AutoSize = true;
            this.chkShowLimitNotification.Location = new System.Drawing.Point(33, 68);
            this.chkShowLimitNotification.Name = "chkShowLimitNotification";
            this.chkShowLimitNotification.Size = new System.Drawing.Size(288, 17);
            this.chkShowLimitNotification.TabIndex = 4;
            this.chkShowLimitNotification.Text = "Show a notification message when the limit is exceeded";
            this.chkShowLimitNotification.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(319, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "(zero - no limit)";
            // 
            // edtResultSetLimit
            // 
            this.edtResultSetLimit.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edtResultSetLimit.Location = new System.Drawing.Point(241, 45);
            this.edtResultSetLimit.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.edtResultSetLimit.Name = "edtResultSetLimit";
            this.edtResultSetLimit.Size = new System.Drawing.Size(72, 20);
            this.edtResultSetLimit.TabIndex = 2;
            this.edtResultSetLimit.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edtResultSetLimit.ValueChanged += new System.EventHandler(this.edtResultSetLimit_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(229, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Limit the number of rows returned by a query by";
            // 
            // chkCopyWithHeaders
            // 
            this.chkCopyWithHeaders.AutoSize = true;
            this.chkCopyWithHeaders.Location = new System.Drawing.Point(7, 21);
            this.chkCopyWithHeaders.Name = "chkCopyWithHeaders";
            this.chkCopyWithHeaders.Size = new System.Drawing.Size(162, 17);
            this.chkCopyWithHeaders.TabIndex = 0;
            this.chkCopyWithHeaders.Text = "&Copy with headers by default";
            this.chkCopyWithHeaders.UseVisualStyleBackColor = true;
            // 
            // lblNumericSample
            // 
            this.lblNumericSample.AutoSize = true;
            this.lblNumericSample.Location = new System.Drawing.Point(258, 143);
            this.lblNumericSample.Name = "lblNumericSample";
            this.lblNumericSample.Size = new System.Drawing.Size(15, 13);
            this.lblNumericSample.TabIndex = 17;
            this.lblNumericSample.Text = "N";
            // 
            // btnNumericFormatInfo
            // 
            this.btnNumericFormatInfo.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Info;
            this.btnNumericFormatInfo.Location = new System.Drawing.Point(223, 138);
            this.btnNumericFormatInfo.Name = "btnNumericFormatInfo";
            this.btnNumericFormatInfo.Size = new System.Drawing.Size(28, 23);
            this.btnNumericFormatInfo.TabIndex = 16;
            this.btnNumericFormatInfo.TabStop = false;
            this.btnNumericFormatInfo.UseVisualStyleBackColor = true;
            this.btnNumericFormatInfo.Click += new System.EventHandler(this.btnNumericFormatInfo_Click);
            // 
            // cbxNumericFormats
            // 
            this.cbxNumericFormats.DropDownWidth = 300;
            this.cbxNumericFormats.FormattingEnabled = true;
            this.cbxNumericFormats.Location = new System.Drawing.Point(100, 140);
            this.cbxNumericFormats.Name = "cbxNumericFormats";
            this.cbxNumericFormats.Size = new System.Drawing.Size(121, 21);
            this.cbxNumericFormats.TabIndex = 15;
            this.cbxNumericFormats.TextChanged += new System.EventHandler(this.cbxNumericFormats_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 143);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(84, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "Numeric Format:";
            // 
            // ctlResultSetOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Name = "ctlResultSetOptions";
            this.Size = new System.Drawing.Size(430, 333);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFontSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtResultSetLimit)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chkWrapGridText;
        private System.Windows.Forms.CheckBox chkInsertGridColumnName;
        private System.Windows.Forms.CheckBox chkInsertGridCell;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbxDateFormats;
        private System.Windows.Forms.CheckBox chkShowLimitNotification;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown edtResultSetLimit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkCopyWithHeaders;
        private System.Windows.Forms.DataGridView grdFontSample;
        private System.Windows.Forms.Button btnGridFont;
        private System.Windows.Forms.FontDialog dlgFont;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSample;
        private System.Windows.Forms.CheckBox chkShowRowNumbers;
        private System.Windows.Forms.ComboBox cbxAutoSize;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblDateTimeSample;
        private System.Windows.Forms.Button btnDateFormatInfo;
        private System.Windows.Forms.ComboBox cbxAutoSizeRows;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblIntSample;
        private System.Windows.Forms.Button btnIntFormatInfo;
        private System.Windows.Forms.ComboBox cbxIntFormats;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblNumericSample;
        private System.Windows.Forms.Button btnNumericFormatInfo;
        private System.Windows.Forms.ComboBox cbxNumericFormats;
        private System.Windows.Forms.Label label10;
    }
}
