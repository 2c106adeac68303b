namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlPlugins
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
            this.gbxMain = new System.Windows.Forms.GroupBox();
            this.btnToolbar = new System.Windows.Forms.Button();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnInfo = new System.Windows.Forms.Button();
            this.edtFileName = new System.Windows.Forms.TextBox();
            this.edtCopyright = new System.Windows.Forms.RichTextBox();
            this.edtDescription = new System.Windows.Forms.RichTextBox();
            this.lbxPlugins = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMain
            // 
            this.gbxMain.Controls.Add(this.btnToolbar);
            this.gbxMain.Controls.Add(this.btnSettings);
            this.gbxMain.Controls.Add(this.btnInfo);
            this.gbxMain.Controls.Add(this.edtFileName);
            this.gbxMain.Controls.Add(this.edtCopyright);
            this.gbxMain.Controls.Add(this.edtDescription);
            this.gbxMain.Controls.Add(this.lbxPlugins);
            this.gbxMain.Controls.Add(this.label1);
            this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxMain.Location = new System.Drawing.Point(0, 0);
            this.gbxMain.Name = "gbxMain";
            this.gbxMain.Size = new System.Drawing.Size(430, 370);
            this.gbxMain.TabIndex = 5;
            this.gbxMain.TabStop = false;
            this.gbxMain.Text = " Workbench Plug-ins ";
            // 
            // btnToolbar
            // 
            this.btnToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToolbar.Location = new System.Drawing.Point(285, 203);
            this.btnToolbar.Name = "btnToolbar";
            this.btnToolbar.Size = new System.Drawing.Size(139, 23);
            this.btnToolbar.TabIndex = 9;
            this.btnToolbar.Text = "Customize &Toolbar...";
            this.btnToolbar.UseVisualStyleBackColor = true;
            this.btnToolbar.Click += new System.EventHandler(this.btnToolbar_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Location = new System.Drawing.Point(201, 203);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(78, 23);
            this.btnSettings.TabIndex = 8;
            this.btnSettings.Text = "&Settings...";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInfo.Enabled = false;
            this.btnInfo.Location = new System.Drawing.Point(120, 203);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(75, 23);
            this.btnInfo.TabIndex = 7;
            this.btnInfo.Text = "&Info";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // edtFileName
            // 
            this.edtFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtFileName.Location = new System.Drawing.Point(10, 352);
            this.edtFileName.Name = "edtFileName";
            this.edtFileName.ReadOnly = true;
            this.edtFileName.Size = new System.Drawing.Size(414, 13);
            this.edtFileName.TabIndex = 6;
            // 
            // edtCopyright
            // 
            this.edtCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtCopyright.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtCopyright.Location = new System.Drawing.Point(10, 311);
            this.edtCopyright.Name = "edtCopyright";
            this.edtCopyright.ReadOnly = true;
            this.edtCopyright.Size = new System.Drawing.Size(414, 34);
            this.edtCopyright.TabIndex = 5;
            this.edtCopyright.Text = "";
            // 
            // edtDescription
            // 
            this.edtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtDescription.Location = new System.Drawing.Point(10, 232);
            this.edtDescription.Name = "edtDescription";
            this.edtDescription.ReadOnly = true;
            this.edtDescription.Size = new System.Drawing.Size(414, 74);
            this.edtDescription.TabIndex = 4;
            this.edtDescription.Text = "";
            // 
            // lbxPlugins
            // 
            this.lbxPlugins.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbxPlugins.FormattingEnabled = true;
            this.lbxPlugins.IntegralHeight = false;
            this.lbxPlugins.Location = new System.Drawing.Point(10, 53);
            this.lbxPlugins.Name = "lbxPlugins";
            this.lbxPlugins.Size = new System.Drawing.Size(414, 144);
            this.lbxPlugins.Sorted = true;
            this.lbxPlugins.TabIndex = 2;
            this.lbxPlugins.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbxPlugins_ItemCheck);
            this.lbxPlugins.SelectedIndexChanged += new System.EventHandler(this.lbxPlugins_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(417, 29);
            this.label1.TabIndex = 1;
            this.label1.Text = "Put a check mark next to the plugin name to enable it. Clear the check to disable.";
            // 
            // ctlPlugins
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxMain);
            this.Name = "ctlPlugins";
            this.Size = new System.Drawing.Size(430, 370);
            this.gbxMain.ResumeLayout(false);
            this.gbxMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbxMain;
        private System.Windows.Forms.CheckedListBox lbxPlugins;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox edtCopyright;
        private System.Windows.Forms.RichTextBox edtDescription;
        private System.Windows.Forms.TextBox edtFileName;
        private System.Windows.Forms.Button btnInfo;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnToolbar;
    }
}
