namespace Nordemex.MPP.Workbench.OptionsForm
{
  partial class ctlDBHiliteOptions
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
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.btnDelete = new System.Windows.Forms.Button();
      this.edtSelectorColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
      this.chkUseSelectorColor = new System.Windows.Forms.CheckBox();
      this.edtQueryColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
      this.chkUseQueryColor = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lbxDBs = new System.Windows.Forms.ListBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnAdd = new System.Windows.Forms.Button();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtSelectorColor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtQueryColor)).BeginInit();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btnAdd);
      this.groupBox1.Controls.Add(this.btnDelete);
      this.groupBox1.Controls.Add(this.edtSelectorColor);
      this.groupBox1.Controls.Add(this.chkUseSelectorColor);
      this.groupBox1.Controls.Add(this.edtQueryColor);
      this.groupBox1.Controls.Add(this.chkUseQueryColor);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.lbxDBs);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(430, 333);
      this.groupBox1.TabIndex = 5;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = " DB Visual Appearance Customization  ";
      // 
      // btnDelete
      // 
      this.btnDelete.Location = new System.Drawing.Point(314, 304);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Size = new System.Drawing.Size(75, 23);
      this.btnDelete.TabIndex = 8;
      this.btnDelete.Text = "Delete...";
      this.btnDelete.UseVisualStyleBackColor = true;
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // edtSelectorColor
      // 
      this.edtSelectorColor.Location = new System.Drawing.Point(253, 158);
      this.edtSelectorColor.Name = "edtSelectorColor";
      this.edtSelectorColor.Size = new System.Drawing.Size(170, 21);
      this.edtSelectorColor.TabIndex = 5;
      this.edtSelectorColor.Text = "Control";
      this.edtSelectorColor.ColorChanged += new System.EventHandler(this.edtSelectorColor_ColorChanged);
      // 
      // chkUseSelectorColor
      // 
      this.chkUseSelectorColor.AutoSize = true;
      this.chkUseSelectorColor.Location = new System.Drawing.Point(233, 134);
      this.chkUseSelectorColor.Name = "chkUseSelectorColor";
      this.chkUseSelectorColor.Size = new System.Drawing.Size(163, 17);
      this.chkUseSelectorColor.TabIndex = 4;
      this.chkUseSelectorColor.Text = "DB selector item background";
      this.chkUseSelectorColor.UseVisualStyleBackColor = true;
      this.chkUseSelectorColor.CheckedChanged += new System.EventHandler(this.chkUseSelectorColor_CheckedChanged);
      // 
      // edtQueryColor
      // 
      this.edtQueryColor.Location = new System.Drawing.Point(253, 106);
      this.edtQueryColor.Name = "edtQueryColor";
      this.edtQueryColor.Size = new System.Drawing.Size(170, 21);
      this.edtQueryColor.TabIndex = 3;
      this.edtQueryColor.Text = "Control";
      this.edtQueryColor.ColorChanged += new System.EventHandler(this.edtQueryColor_ColorChanged);
      // 
      // chkUseQueryColor
      // 
      this.chkUseQueryColor.AutoSize = true;
      this.chkUseQueryColor.Location = new System.Drawing.Point(233, 83);
      this.chkUseQueryColor.Name = "chkUseQueryColor";
      this.chkUseQueryColor.Size = new System.Drawing.Size(143, 17);
      this.chkUseQueryColor.TabIndex = 2;
      this.chkUseQueryColor.Text = "Query editor background";
      this.chkUseQueryColor.UseVisualStyleBackColor = true;
      this.chkUseQueryColor.CheckedChanged += new System.EventHandler(this.chkUseQueryColor_CheckedChanged);
      // 
      // label1
      // 
      this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.label1.Location = new System.Drawing.Point(6, 21);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(417, 46);
      this.label1.TabIndex = 1;
      this.label1.Text = "The application can modify visual appearance of SQL editor window based on a selected database. The settings can be specified below.";
      // 
      // lbxDBs
      // 
      this.lbxDBs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
      this.lbxDBs.FormattingEnabled = true;
      this.lbxDBs.IntegralHeight = false;
      this.lbxDBs.Location = new System.Drawing.Point(6, 83);
      this.lbxDBs.Name = "lbxDBs";
      this.lbxDBs.Size = new System.Drawing.Size(220, 244);
      this.lbxDBs.TabIndex = 1;
      this.lbxDBs.SelectedIndexChanged += new System.EventHandler(this.lbxDBs_SelectedIndexChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(7, 67);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(56, 13);
      this.label2.TabIndex = 0;
      this.label2.Text = "DB Name:";
      // 
      // btnAdd
      // 
      this.btnAdd.Location = new System.Drawing.Point(233, 304);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(75, 23);
      this.btnAdd.TabIndex = 7;
      this.btnAdd.Text = "Add...";
      this.btnAdd.UseVisualStyleBackColor = true;
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // ctlDBHiliteOptions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox1);
      this.Name = "ctlDBHiliteOptions";
      this.Size = new System.Drawing.Size(430, 333);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.edtSelectorColor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.edtQueryColor)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox lbxDBs;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnDelete;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker edtSelectorColor;
    private System.Windows.Forms.CheckBox chkUseSelectorColor;
    private Infragistics.Win.UltraWinEditors.UltraColorPicker edtQueryColor;
    private System.Windows.Forms.CheckBox chkUseQueryColor;
    private System.Windows.Forms.Button btnAdd;
  }
}
