namespace Nordemex.MPP.Workbench
{
	partial class frmQueryOptions
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown edtQueryTimeout;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkEnableSyntaxHilite;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cbxQueryKind;
		private System.Windows.Forms.CheckBox chkEnableParams;
		private System.Windows.Forms.CheckBox chkEnableAutocompletion;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkOverrideRowLimit;
		private System.Windows.Forms.Label lblRowLimit;
		private System.Windows.Forms.Label lblNoLimit;
		private System.Windows.Forms.NumericUpDown edtResultSetLimit;
		private System.Windows.Forms.GroupBox gbxPreExecute;
		private System.Windows.Forms.Button btnPreExecuteMRU;
		private System.Windows.Forms.Panel pnlPreExecute;
		private System.Windows.Forms.ContextMenuStrip pmnuPreExecute;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmQueryOptions));
			this.label1 = new System.Windows.Forms.Label();
			this.edtQueryTimeout = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkEnableSyntaxHilite = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxQueryKind = new System.Windows.Forms.ComboBox();
			this.chkEnableParams = new System.Windows.Forms.CheckBox();
			this.chkEnableAutocompletion = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkOverrideRowLimit = new System.Windows.Forms.CheckBox();
			this.lblRowLimit = new System.Windows.Forms.Label();
			this.lblNoLimit = new System.Windows.Forms.Label();
			this.edtResultSetLimit = new System.Windows.Forms.NumericUpDown();
			this.gbxPreExecute = new System.Windows.Forms.GroupBox();
			this.btnPreExecuteMRU = new System.Windows.Forms.Button();
			this.pnlPreExecute = new System.Windows.Forms.Panel();
			this.pmnuPreExecute = new System.Windows.Forms.ContextMenuStrip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.edtQueryTimeout)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtResultSetLimit)).BeginInit();
			this.gbxPreExecute.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Query &timeout:";
			// 
			// edtQueryTimeout
			// 
			this.edtQueryTimeout.Increment = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.edtQueryTimeout.Location = new System.Drawing.Point(94, 11);
			this.edtQueryTimeout.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			0});
			this.edtQueryTimeout.Name = "edtQueryTimeout";
			this.edtQueryTimeout.Size = new System.Drawing.Size(88, 20);
			this.edtQueryTimeout.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(188, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(27, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "sec.";
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(203, 380);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 20;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(284, 380);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 21;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// chkEnableSyntaxHilite
			// 
			this.chkEnableSyntaxHilite.AutoSize = true;
			this.chkEnableSyntaxHilite.Checked = true;
			this.chkEnableSyntaxHilite.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnableSyntaxHilite.Location = new System.Drawing.Point(16, 130);
			this.chkEnableSyntaxHilite.Name = "chkEnableSyntaxHilite";
			this.chkEnableSyntaxHilite.Size = new System.Drawing.Size(124, 17);
			this.chkEnableSyntaxHilite.TabIndex = 6;
			this.chkEnableSyntaxHilite.Text = "Use Syntax Highlight";
			this.chkEnableSyntaxHilite.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 45);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Query &kind:";
			// 
			// cbxQueryKind
			// 
			this.cbxQueryKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxQueryKind.FormattingEnabled = true;
			this.cbxQueryKind.Items.AddRange(new object[] {
			"Ordinary SQL",
			"SP/Function",
			"View"});
			this.cbxQueryKind.Location = new System.Drawing.Point(94, 42);
			this.cbxQueryKind.Name = "cbxQueryKind";
			this.cbxQueryKind.Size = new System.Drawing.Size(192, 21);
			this.cbxQueryKind.TabIndex = 4;
			this.cbxQueryKind.SelectedIndexChanged += new System.EventHandler(this.cbxQueryKind_SelectedIndexChanged);
			// 
			// chkEnableParams
			// 
			this.chkEnableParams.AutoSize = true;
			this.chkEnableParams.Checked = true;
			this.chkEnableParams.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnableParams.Location = new System.Drawing.Point(16, 79);
			this.chkEnableParams.Name = "chkEnableParams";
			this.chkEnableParams.Size = new System.Drawing.Size(165, 17);
			this.chkEnableParams.TabIndex = 5;
			this.chkEnableParams.Text = "Enable &parameterized queries";
			this.chkEnableParams.UseVisualStyleBackColor = true;
			// 
			// chkEnableAutocompletion
			// 
			this.chkEnableAutocompletion.AutoSize = true;
			this.chkEnableAutocompletion.Checked = true;
			this.chkEnableAutocompletion.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkEnableAutocompletion.Location = new System.Drawing.Point(16, 153);
			this.chkEnableAutocompletion.Name = "chkEnableAutocompletion";
			this.chkEnableAutocompletion.Size = new System.Drawing.Size(161, 17);
			this.chkEnableAutocompletion.TabIndex = 7;
			this.chkEnableAutocompletion.Text = "Enable code &autocompletion";
			this.chkEnableAutocompletion.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Location = new System.Drawing.Point(37, 103);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(322, 29);
			this.label4.TabIndex = 12;
			this.label4.Text = "(parameters are specified as $PARAM_NAME)";
			// 
			// chkOverrideRowLimit
			// 
			this.chkOverrideRowLimit.AutoSize = true;
			this.chkOverrideRowLimit.Location = new System.Drawing.Point(16, 177);
			this.chkOverrideRowLimit.Name = "chkOverrideRowLimit";
			this.chkOverrideRowLimit.Size = new System.Drawing.Size(183, 17);
			this.chkOverrideRowLimit.TabIndex = 13;
			this.chkOverrideRowLimit.Text = "Override default resultset row limit";
			this.chkOverrideRowLimit.UseVisualStyleBackColor = true;
			this.chkOverrideRowLimit.CheckedChanged += new System.EventHandler(this.chkOverrideRowLimit_CheckedChanged);
			// 
			// lblRowLimit
			// 
			this.lblRowLimit.AutoSize = true;
			this.lblRowLimit.Enabled = false;
			this.lblRowLimit.Location = new System.Drawing.Point(37, 197);
			this.lblRowLimit.Name = "lblRowLimit";
			this.lblRowLimit.Size = new System.Drawing.Size(52, 13);
			this.lblRowLimit.TabIndex = 14;
			this.lblRowLimit.Text = "Row limit:";
			// 
			// lblNoLimit
			// 
			this.lblNoLimit.AutoSize = true;
			this.lblNoLimit.Enabled = false;
			this.lblNoLimit.Location = new System.Drawing.Point(183, 197);
			this.lblNoLimit.Name = "lblNoLimit";
			this.lblNoLimit.Size = new System.Drawing.Size(74, 13);
			this.lblNoLimit.TabIndex = 16;
			this.lblNoLimit.Text = "(zero - no limit)";
			// 
			// edtResultSetLimit
			// 
			this.edtResultSetLimit.Enabled = false;
			this.edtResultSetLimit.Increment = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.edtResultSetLimit.Location = new System.Drawing.Point(105, 195);
			this.edtResultSetLimit.Maximum = new decimal(new int[] {
			100000,
			0,
			0,
			0});
			this.edtResultSetLimit.Name = "edtResultSetLimit";
			this.edtResultSetLimit.Size = new System.Drawing.Size(72, 20);
			this.edtResultSetLimit.TabIndex = 15;
			this.edtResultSetLimit.Value = new decimal(new int[] {
			100,
			0,
			0,
			0});
			// 
			// gbxPreExecute
			// 
			this.gbxPreExecute.Controls.Add(this.btnPreExecuteMRU);
			this.gbxPreExecute.Controls.Add(this.pnlPreExecute);
			this.gbxPreExecute.Location = new System.Drawing.Point(3, 233);
			this.gbxPreExecute.Name = "gbxPreExecute";
			this.gbxPreExecute.Size = new System.Drawing.Size(356, 141);
			this.gbxPreExecute.TabIndex = 17;
			this.gbxPreExecute.TabStop = false;
			this.gbxPreExecute.Text = " Pre-Execute Script ";
			// 
			// btnPreExecuteMRU
			// 
			this.btnPreExecuteMRU.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPreExecuteMRU.Location = new System.Drawing.Point(6, 112);
			this.btnPreExecuteMRU.Name = "btnPreExecuteMRU";
			this.btnPreExecuteMRU.Size = new System.Drawing.Size(75, 23);
			this.btnPreExecuteMRU.TabIndex = 1;
			this.btnPreExecuteMRU.Text = "Recent...";
			this.btnPreExecuteMRU.UseVisualStyleBackColor = true;
			this.btnPreExecuteMRU.Click += new System.EventHandler(this.btnPreExecuteMRU_Click);
			// 
			// pnlPreExecute
			// 
			this.pnlPreExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPreExecute.Location = new System.Drawing.Point(6, 20);
			this.pnlPreExecute.Name = "pnlPreExecute";
			this.pnlPreExecute.Size = new System.Drawing.Size(346, 87);
			this.pnlPreExecute.TabIndex = 0;
			// 
			// pmnuPreExecute
			// 
			this.pmnuPreExecute.Name = "pmnuPreExecute";
			this.pmnuPreExecute.Size = new System.Drawing.Size(61, 4);
			// 
			// frmQueryOptions
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(367, 415);
			this.Controls.Add(this.gbxPreExecute);
			this.Controls.Add(this.lblNoLimit);
			this.Controls.Add(this.edtResultSetLimit);
			this.Controls.Add(this.lblRowLimit);
			this.Controls.Add(this.chkOverrideRowLimit);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.chkEnableAutocompletion);
			this.Controls.Add(this.chkEnableParams);
			this.Controls.Add(this.cbxQueryKind);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.chkEnableSyntaxHilite);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.edtQueryTimeout);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQueryOptions";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Query Options";
			((System.ComponentModel.ISupportInitialize)(this.edtQueryTimeout)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtResultSetLimit)).EndInit();
			this.gbxPreExecute.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
