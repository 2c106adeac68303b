namespace Nordemex.MPP.Workbench.OptionsForm
{
  partial class ctlCompareGeneral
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
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.chkDrop = new System.Windows.Forms.CheckBox();
      this.chkCreate = new System.Windows.Forms.CheckBox();
      this.chkAlter = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.chkDiffOnly = new System.Windows.Forms.CheckBox();
      this.chkUseQuotedIDs = new System.Windows.Forms.CheckBox();
      this.chkShowSchema = new System.Windows.Forms.CheckBox();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.chkDrop);
      this.groupBox2.Controls.Add(this.chkCreate);
      this.groupBox2.Controls.Add(this.chkAlter);
      this.groupBox2.Controls.Add(this.label1);
      this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox2.Location = new System.Drawing.Point(0, 84);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(430, 74);
      this.groupBox2.TabIndex = 4;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = " Script Action Selection Defaults ";
      // 
      // chkDrop
      // 
      this.chkDrop.AutoSize = true;
      this.chkDrop.Location = new System.Drawing.Point(255, 37);
      this.chkDrop.Name = "chkDrop";
      this.chkDrop.Size = new System.Drawing.Size(81, 17);
      this.chkDrop.TabIndex = 5;
      this.chkDrop.Text = "&Drop object";
      this.chkDrop.UseVisualStyleBackColor = true;
      // 
      // chkCreate
      // 
      this.chkCreate.AutoSize = true;
      this.chkCreate.Location = new System.Drawing.Point(125, 37);
      this.chkCreate.Name = "chkCreate";
      this.chkCreate.Size = new System.Drawing.Size(89, 17);
      this.chkCreate.TabIndex = 3;
      this.chkCreate.Text = "C&reate object";
      this.chkCreate.UseVisualStyleBackColor = true;
      // 
      // chkAlter
      // 
      this.chkAlter.AutoSize = true;
      this.chkAlter.Location = new System.Drawing.Point(10, 37);
      this.chkAlter.Name = "chkAlter";
      this.chkAlter.Size = new System.Drawing.Size(79, 17);
      this.chkAlter.TabIndex = 1;
      this.chkAlter.Text = "&Alter object";
      this.chkAlter.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(7, 20);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(204, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Check the following actions automatically:";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.chkDiffOnly);
      this.groupBox1.Controls.Add(this.chkUseQuotedIDs);
      this.groupBox1.Controls.Add(this.chkShowSchema);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(430, 84);
      this.groupBox1.TabIndex = 3;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = " Script Defaults ";
      // 
      // chkDiffOnly
      // 
      this.chkDiffOnly.AutoSize = true;
      this.chkDiffOnly.Location = new System.Drawing.Point(187, 33);
      this.chkDiffOnly.Name = "chkDiffOnly";
      this.chkDiffOnly.Size = new System.Drawing.Size(158, 17);
      this.chkDiffOnly.TabIndex = 2;
      this.chkDiffOnly.Text = "Show &entities that differ only";
      this.chkDiffOnly.UseVisualStyleBackColor = true;
      // 
      // chkUseQuotedIDs
      // 
      this.chkUseQuotedIDs.AutoSize = true;
      this.chkUseQuotedIDs.Location = new System.Drawing.Point(7, 56);
      this.chkUseQuotedIDs.Name = "chkUseQuotedIDs";
      this.chkUseQuotedIDs.Size = new System.Drawing.Size(128, 17);
      this.chkUseQuotedIDs.TabIndex = 1;
      this.chkUseQuotedIDs.Text = "Use &quoted identifiers";
      this.chkUseQuotedIDs.UseVisualStyleBackColor = true;
      // 
      // chkShowSchema
      // 
      this.chkShowSchema.AutoSize = true;
      this.chkShowSchema.Location = new System.Drawing.Point(7, 33);
      this.chkShowSchema.Name = "chkShowSchema";
      this.chkShowSchema.Size = new System.Drawing.Size(93, 17);
      this.chkShowSchema.TabIndex = 0;
      this.chkShowSchema.Text = "Script &schema";
      this.chkShowSchema.UseVisualStyleBackColor = true;
      // 
      // ctlCompareGeneral
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.Name = "ctlCompareGeneral";
      this.Size = new System.Drawing.Size(430, 333);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.CheckBox chkDrop;
    private System.Windows.Forms.CheckBox chkCreate;
    private System.Windows.Forms.CheckBox chkAlter;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox chkDiffOnly;
    private System.Windows.Forms.CheckBox chkUseQuotedIDs;
    private System.Windows.Forms.CheckBox chkShowSchema;
  }
}
