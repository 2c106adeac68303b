namespace Nordemex.MPP.Netezza.UDXProperties
{
    partial class ctlUdxGeneral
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.lblFunctionType = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkFenced = new System.Windows.Forms.CheckBox();
            this.edtDependencies = new System.Windows.Forms.TextBox();
            this.lblDependencies = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxVersion = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbxAggType = new System.Windows.Forms.ComboBox();
            this.lblAggType = new System.Windows.Forms.Label();
            this.edtClassName = new System.Windows.Forms.TextBox();
            this.lblClassName = new System.Windows.Forms.Label();
            this.cbxLanguage = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.edtComment = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Function type:";
            // 
            // lblFunctionType
            // 
            this.lblFunctionType.AutoSize = true;
            this.lblFunctionType.Location = new System.Drawing.Point(86, 23);
            this.lblFunctionType.Name = "lblFunctionType";
            this.lblFunctionType.Size = new System.Drawing.Size(62, 13);
            this.lblFunctionType.TabIndex = 1;
            this.lblFunctionType.Text = "FUNCTION";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(62, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "SQL &Name:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkFenced);
            this.groupBox1.Controls.Add(this.edtDependencies);
            this.groupBox1.Controls.Add(this.lblDependencies);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.cbxVersion);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.cbxAggType);
            this.groupBox1.Controls.Add(this.lblAggType);
            this.groupBox1.Controls.Add(this.edtClassName);
            this.groupBox1.Controls.Add(this.lblClassName);
            this.groupBox1.Controls.Add(this.cbxLanguage);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.edtName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lblFunctionType);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(438, 175);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " General Information ";
            // 
            // chkFenced
            // 
            this.chkFenced.AutoSize = true;
            this.chkFenced.Location = new System.Drawing.Point(89, 147);
            this.chkFenced.Name = "chkFenced";
            this.chkFenced.Size = new System.Drawing.Size(62, 17);
            this.chkFenced.TabIndex = 15;
            this.chkFenced.Text = "&Fenced";
            this.chkFenced.UseVisualStyleBackColor = true;
            // 
            // edtDependencies
            // 
            this.edtDependencies.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDependencies.Location = new System.Drawing.Point(89, 121);
            this.edtDependencies.Name = "edtDependencies";
            this.edtDependencies.Size = new System.Drawing.Size(343, 20);
            this.edtDependencies.TabIndex = 14;
            this.toolTip1.SetToolTip(this.edtDependencies, "A comma-separated list of libraries");
            // 
            // lblDependencies
            // 
            this.lblDependencies.AutoSize = true;
            this.lblDependencies.Location = new System.Drawing.Point(6, 124);
            this.lblDependencies.Name = "lblDependencies";
            this.lblDependencies.Size = new System.Drawing.Size(79, 13);
            this.lblDependencies.TabIndex = 13;
            this.lblDependencies.Text = "&Dependencies:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(199, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(222, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "(version 2 is available for NPS 6.0 and newer)";
            // 
            // cbxVersion
            // 
            this.cbxVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVersion.FormattingEnabled = true;
            this.cbxVersion.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cbxVersion.Location = new System.Drawing.Point(89, 96);
            this.cbxVersion.Name = "cbxVersion";
            this.cbxVersion.Size = new System.Drawing.Size(90, 21);
            this.cbxVersion.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "&Version:";
            // 
            // cbxAggType
            // 
            this.cbxAggType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAggType.FormattingEnabled = true;
            this.cbxAggType.Items.AddRange(new object[] {
            "ANY",
            "ANALYTIC",
            "GROUPED"});
            this.cbxAggType.Location = new System.Drawing.Point(300, 20);
            this.cbxAggType.Name = "cbxAggType";
            this.cbxAggType.Size = new System.Drawing.Size(132, 21);
            this.cbxAggType.TabIndex = 9;
            // 
            // lblAggType
            // 
            this.lblAggType.AutoSize = true;
            this.lblAggType.Location = new System.Drawing.Point(212, 23);
            this.lblAggType.Name = "lblAggType";
            this.lblAggType.Size = new System.Drawing.Size(82, 13);
            this.lblAggType.TabIndex = 8;
            this.lblAggType.Text = "&Aggregate type:";
            // 
            // edtClassName
            // 
            this.edtClassName.Location = new System.Drawing.Point(269, 70);
            this.edtClassName.Name = "edtClassName";
            this.edtClassName.Size = new System.Drawing.Size(163, 20);
            this.edtClassName.TabIndex = 7;
            // 
            // lblClassName
            // 
            this.lblClassName.AutoSize = true;
            this.lblClassName.Location = new System.Drawing.Point(199, 73);
            this.lblClassName.Name = "lblClassName";
            this.lblClassName.Size = new System.Drawing.Size(64, 13);
            this.lblClassName.TabIndex = 6;
            this.lblClassName.Text = "Class na&me:";
            // 
            // cbxLanguage
            // 
            this.cbxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLanguage.FormattingEnabled = true;
            this.cbxLanguage.Items.AddRange(new object[] {
            "CPP"});
            this.cbxLanguage.Location = new System.Drawing.Point(89, 70);
            this.cbxLanguage.Name = "cbxLanguage";
            this.cbxLanguage.Size = new System.Drawing.Size(90, 21);
            this.cbxLanguage.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "&Language:";
            // 
            // edtName
            // 
            this.edtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorProvider1.SetIconAlignment(this.edtName, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.edtName.Location = new System.Drawing.Point(89, 46);
            this.edtName.MaxLength = 128;
            this.edtName.Name = "edtName";
            this.edtName.Size = new System.Drawing.Size(343, 20);
            this.edtName.TabIndex = 3;
            this.edtName.TextChanged += new System.EventHandler(this.edtName_TextChanged);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.edtComment);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 175);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(438, 142);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Comment ";
            // 
            // edtComment
            // 
            this.edtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtComment.Location = new System.Drawing.Point(3, 16);
            this.edtComment.Multiline = true;
            this.edtComment.Name = "edtComment";
            this.edtComment.Size = new System.Drawing.Size(432, 123);
            this.edtComment.TabIndex = 0;
            // 
            // ctlUdxGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ctlUdxGeneral";
            this.Size = new System.Drawing.Size(438, 317);
            this.Load += new System.EventHandler(this.ctlUdxGeneral_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblFunctionType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbxLanguage;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtName;
        private System.Windows.Forms.TextBox edtClassName;
        private System.Windows.Forms.Label lblClassName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox edtComment;
        private System.Windows.Forms.Label lblAggType;
        private System.Windows.Forms.ComboBox cbxAggType;
        private System.Windows.Forms.ComboBox cbxVersion;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblDependencies;
        private System.Windows.Forms.TextBox edtDependencies;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkFenced;
    }
}
