using System.Windows.Forms;
namespace Nordemex.MPP.Workbench
{
	partial class frmEditFK
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{ components.Dispose(); }
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditFK));
            groupBox1 = new GroupBox();
            cbxDeferred = new ComboBox();
            label8 = new Label();
            cbxDeferrable = new ComboBox();
            label7 = new Label();
            cbxOnDelete = new ComboBox();
            label6 = new Label();
            cbxOnUpdate = new ComboBox();
            label5 = new Label();
            cbxMatchType = new ComboBox();
            label4 = new Label();
            cbxParentTable = new ComboBox();
            label3 = new Label();
            edtTable = new TextBox();
            label2 = new Label();
            edtName = new TextBox();
            label1 = new Label();
            panel1 = new Panel();
            btnCancel = new Button();
            btnOk = new Button();
            grdMain = new DataGridView();
            colChild = new DataGridViewComboBoxColumn();
            colParentColumn = new DataGridViewComboBoxColumn();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(grdMain)).BeginInit();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(grdMain);
            groupBox1.Controls.Add(cbxDeferred);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(cbxDeferrable);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(cbxOnDelete);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(cbxOnUpdate);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(cbxMatchType);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cbxParentTable);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(edtTable);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(edtName);
            groupBox1.Controls.Add(label1);
            groupBox1.Dock = DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(5, 5);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(599, 285);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = " Foreign Key Definition ";
            // 
            // cbxDeferred
            // 
            cbxDeferred.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            cbxDeferred.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDeferred.FormattingEnabled = true;
            cbxDeferred.Items.AddRange(new object[] {
            "INITIALLY DEFERRED",
            "INITIALLY IMMEDIATE"});
            cbxDeferred.Location = new System.Drawing.Point(380, 257);
            cbxDeferred.Name = "cbxDeferred";
            cbxDeferred.Size = new System.Drawing.Size(213, 21);
            cbxDeferred.TabIndex = 17;
            // 
            // label8
            // 
            label8.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(317, 260);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(51, 13);
            label8.TabIndex = 16;
            label8.Text = "Deferred:";
            // 
            // cbxDeferrable
            // 
            cbxDeferrable.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            cbxDeferrable.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDeferrable.FormattingEnabled = true;
            cbxDeferrable.Items.AddRange(new object[] {
            "DEFERRABLE",
            "NOT DEFERRABLE"});
            cbxDeferrable.Location = new System.Drawing.Point(81, 257);
            cbxDeferrable.Name = "cbxDeferrable";
            cbxDeferrable.Size = new System.Drawing.Size(222, 21);
            cbxDeferrable.TabIndex = 15;
            // 
            // label7
            // 
            label7.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(7, 260);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(59, 13);
            label7.TabIndex = 14;
            label7.Text = "Deferrable:";
            // 
            // cbxOnDelete
            // 
            cbxOnDelete.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            cbxOnDelete.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxOnDelete.FormattingEnabled = true;
            cbxOnDelete.Items.AddRange(new object[] {
            "NO ACTION",
            "CASCADE",
            "RESTRICT",
            "SET NULL",
            "SET DEFAULT"});
            cbxOnDelete.Location = new System.Drawing.Point(380, 230);
            cbxOnDelete.Name = "cbxOnDelete";
            cbxOnDelete.Size = new System.Drawing.Size(213, 21);
            cbxOnDelete.TabIndex = 13;
            // 
            // label6
            // 
            label6.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(317, 233);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(58, 13);
            label6.TabIndex = 12;
            label6.Text = "On D&elete:";
            // 
            // cbxOnUpdate
            // 
            cbxOnUpdate.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            cbxOnUpdate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxOnUpdate.FormattingEnabled = true;
            cbxOnUpdate.Items.AddRange(new object[] {
            "NO ACTION",
            "CASCADE",
            "RESTRICT",
            "SET NULL",
            "SET DEFAULT"});
            cbxOnUpdate.Location = new System.Drawing.Point(81, 230);
            cbxOnUpdate.Name = "cbxOnUpdate";
            cbxOnUpdate.Size = new System.Drawing.Size(222, 21);
            cbxOnUpdate.TabIndex = 11;
            // 
            // label5
            // 
            label5.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(7, 233);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(62, 13);
            label5.TabIndex = 10;
            label5.Text = "On &Update:";
            // 
            // cbxMatchType
            // 
            cbxMatchType.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            cbxMatchType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxMatchType.FormattingEnabled = true;
            cbxMatchType.Items.AddRange(new object[] {
            "UNSPECIFIED",
            "FULL",
            "PARTIAL"});
            cbxMatchType.Location = new System.Drawing.Point(81, 203);
            cbxMatchType.Name = "cbxMatchType";
            cbxMatchType.Size = new System.Drawing.Size(222, 21);
            cbxMatchType.TabIndex = 9;
            // 
            // label4
            // 
            label4.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(7, 206);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(67, 13);
            label4.TabIndex = 8;
            label4.Text = "&Match Type:";
            // 
            // cbxParentTable
            // 
            cbxParentTable.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            cbxParentTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxParentTable.FormattingEnabled = true;
            cbxParentTable.Location = new System.Drawing.Point(380, 53);
            cbxParentTable.Name = "cbxParentTable";
            cbxParentTable.Size = new System.Drawing.Size(213, 21);
            cbxParentTable.TabIndex = 6;
            cbxParentTable.SelectedIndexChanged += new System.EventHandler(cbxParentTable_SelectedIndexChanged);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(317, 57);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(41, 13);
            label3.TabIndex = 5;
            label3.Text = "&Parent:";
            // 
            // edtTable
            // 
            edtTable.Location = new System.Drawing.Point(81, 54);
            edtTable.Name = "edtTable";
            edtTable.ReadOnly = true;
            edtTable.Size = new System.Drawing.Size(222, 20);
            edtTable.TabIndex = 3;
            edtTable.TabStop = false;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(7, 57);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(33, 13);
            label2.TabIndex = 2;
            label2.Text = "C&hild:";
            // 
            // edtName
            // 
            edtName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            edtName.Location = new System.Drawing.Point(81, 24);
            edtName.Name = "edtName";
            edtName.Size = new System.Drawing.Size(512, 20);
            edtName.TabIndex = 1;
            edtName.TextChanged += new System.EventHandler(edtName_TextChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(38, 13);
            label1.TabIndex = 0;
            label1.Text = "&Name:";
            // 
            // panel1
            // 
            panel1.Controls.Add(btnCancel);
            panel1.Controls.Add(btnOk);
            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(5, 290);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(599, 32);
            panel1.TabIndex = 2;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnCancel.CausesValidation = false;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(521, 6);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            btnOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            btnOk.Location = new System.Drawing.Point(440, 6);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(75, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // grdMain
            // 
            grdMain.AllowUserToResizeRows = false;
            grdMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            grdMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdMain.Columns.AddRange(new DataGridViewColumn[] {
            this.colChild,
            this.colParentColumn});
            grdMain.Location = new System.Drawing.Point(10, 85);
            grdMain.Name = "grdMain";
            grdMain.Size = new System.Drawing.Size(583, 112);
            grdMain.TabIndex = 18;
            // 
            // colChild
            // 
            this.colChild.DataPropertyName = "ChildCol";
            this.colChild.HeaderText = "Child Column";
            this.colChild.Name = "colChild";
            this.colChild.Width = 250;
            // 
            // colParentColumn
            // 
            this.colParentColumn.DataPropertyName = "ParentCol";
            this.colParentColumn.HeaderText = "Parent Column";
            this.colParentColumn.Name = "colParentColumn";
            this.colParentColumn.Width = 250;
            // 
            // frmEditFK
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(609, 327);
            Controls.Add(groupBox1);
            Controls.Add(panel1);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEditFK";
            Padding = new System.Windows.Forms.Padding(5);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Foreign Key Properties";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(grdMain)).EndInit();
            ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components = null;
		private GroupBox groupBox1;
		private Label label1;
		private Panel panel1;
		private Button btnCancel;
		private Button btnOk;
		private Label label2;
		private TextBox edtName;
		private Label label3;
		private TextBox edtTable;
		private Label label4;
		private ComboBox cbxParentTable;
		private ComboBox cbxOnDelete;
		private Label label6;
		private ComboBox cbxOnUpdate;
		private Label label5;
		private ComboBox cbxMatchType;
		private ComboBox cbxDeferred;
		private Label label8;
        private ComboBox cbxDeferrable;
		private Label label7;
        private DataGridView grdMain;
        private DataGridViewComboBoxColumn colChild;
        private DataGridViewComboBoxColumn colParentColumn;
	}
}
