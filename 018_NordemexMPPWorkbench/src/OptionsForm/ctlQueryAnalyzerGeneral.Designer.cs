namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlQueryAnalyzerGeneral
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
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkEnableDragDrop = new System.Windows.Forms.CheckBox();
            this.chkLockEditOnExecute = new System.Windows.Forms.CheckBox();
            this.chkMonitorFileChanges = new System.Windows.Forms.CheckBox();
            this.chkWordWrap = new System.Windows.Forms.CheckBox();
            this.chkEnableHilite = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkRememberDBForTab = new System.Windows.Forms.CheckBox();
            this.chkBeep = new System.Windows.Forms.CheckBox();
            this.chkFlashWindow = new System.Windows.Forms.CheckBox();
            this.chkPromptToSaveSQL = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtHistorySize = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chkShowLineNumbers = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtHistorySize)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkShowLineNumbers);
            this.groupBox2.Controls.Add(this.chkEnableDragDrop);
            this.groupBox2.Controls.Add(this.chkLockEditOnExecute);
            this.groupBox2.Controls.Add(this.chkMonitorFileChanges);
            this.groupBox2.Controls.Add(this.chkWordWrap);
            this.groupBox2.Controls.Add(this.chkEnableHilite);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 95);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Query Editor Defaults ";
            // 
            // chkEnableDragDrop
            // 
            this.chkEnableDragDrop.AutoSize = true;
            this.chkEnableDragDrop.Location = new System.Drawing.Point(7, 70);
            this.chkEnableDragDrop.Name = "chkEnableDragDrop";
            this.chkEnableDragDrop.Size = new System.Drawing.Size(188, 17);
            this.chkEnableDragDrop.TabIndex = 4;
            this.chkEnableDragDrop.Text = "Enable text drag and drop in editor";
            this.chkEnableDragDrop.UseVisualStyleBackColor = true;
            // 
            // chkLockEditOnExecute
            // 
            this.chkLockEditOnExecute.AutoSize = true;
            this.chkLockEditOnExecute.Checked = true;
            this.chkLockEditOnExecute.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLockEditOnExecute.Location = new System.Drawing.Point(260, 47);
            this.chkLockEditOnExecute.Name = "chkLockEditOnExecute";
            this.chkLockEditOnExecute.Size = new System.Drawing.Size(135, 17);
            this.chkLockEditOnExecute.TabIndex = 3;
            this.chkLockEditOnExecute.Text = "Lock editor on execute";
            this.chkLockEditOnExecute.UseVisualStyleBackColor = true;
            // 
            // chkMonitorFileChanges
            // 
            this.chkMonitorFileChanges.AutoSize = true;
            this.chkMonitorFileChanges.Location = new System.Drawing.Point(7, 47);
            this.chkMonitorFileChanges.Name = "chkMonitorFileChanges";
            this.chkMonitorFileChanges.Size = new System.Drawing.Size(250, 17);
            this.chkMonitorFileChanges.TabIndex = 2;
            this.chkMonitorFileChanges.Text = "Check if the opened files are modified externally";
            this.chkMonitorFileChanges.UseVisualStyleBackColor = true;
            // 
            // chkWordWrap
            // 
            this.chkWordWrap.AutoSize = true;
            this.chkWordWrap.Location = new System.Drawing.Point(260, 23);
            this.chkWordWrap.Name = "chkWordWrap";
            this.chkWordWrap.Size = new System.Drawing.Size(78, 17);
            this.chkWordWrap.TabIndex = 1;
            this.chkWordWrap.Text = "&Word wrap";
            this.chkWordWrap.UseVisualStyleBackColor = true;
            // 
            // chkEnableHilite
            // 
            this.chkEnableHilite.AutoSize = true;
            this.chkEnableHilite.Location = new System.Drawing.Point(7, 23);
            this.chkEnableHilite.Name = "chkEnableHilite";
            this.chkEnableHilite.Size = new System.Drawing.Size(148, 17);
            this.chkEnableHilite.TabIndex = 0;
            this.chkEnableHilite.Text = "Enable s&yntax highlighting";
            this.chkEnableHilite.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkRememberDBForTab);
            this.groupBox4.Controls.Add(this.chkBeep);
            this.groupBox4.Controls.Add(this.chkFlashWindow);
            this.groupBox4.Controls.Add(this.chkPromptToSaveSQL);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 95);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(430, 123);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = " Miscellaneous ";
            // 
            // chkRememberDBForTab
            // 
            this.chkRememberDBForTab.AutoSize = true;
            this.chkRememberDBForTab.Location = new System.Drawing.Point(7, 93);
            this.chkRememberDBForTab.Name = "chkRememberDBForTab";
            this.chkRememberDBForTab.Size = new System.Drawing.Size(256, 17);
            this.chkRememberDBForTab.TabIndex = 7;
            this.chkRememberDBForTab.Text = "Remember selected database for each query tab";
            this.chkRememberDBForTab.UseVisualStyleBackColor = true;
            // 
            // chkBeep
            // 
            this.chkBeep.AutoSize = true;
            this.chkBeep.Location = new System.Drawing.Point(7, 69);
            this.chkBeep.Name = "chkBeep";
            this.chkBeep.Size = new System.Drawing.Size(339, 17);
            this.chkBeep.TabIndex = 6;
            this.chkBeep.Text = "Beep when the execution is finished and the application is inactive";
            this.chkBeep.UseVisualStyleBackColor = true;
            // 
            // chkFlashWindow
            // 
            this.chkFlashWindow.AutoSize = true;
            this.chkFlashWindow.Location = new System.Drawing.Point(7, 46);
            this.chkFlashWindow.Name = "chkFlashWindow";
            this.chkFlashWindow.Size = new System.Drawing.Size(391, 17);
            this.chkFlashWindow.TabIndex = 5;
            this.chkFlashWindow.Text = "Flash in task bar when the execution is finished and the application is inactive";
            this.chkFlashWindow.UseVisualStyleBackColor = true;
            // 
            // chkPromptToSaveSQL
            // 
            this.chkPromptToSaveSQL.AutoSize = true;
            this.chkPromptToSaveSQL.Location = new System.Drawing.Point(7, 23);
            this.chkPromptToSaveSQL.Name = "chkPromptToSaveSQL";
            this.chkPromptToSaveSQL.Size = new System.Drawing.Size(176, 17);
            this.chkPromptToSaveSQL.TabIndex = 4;
            this.chkPromptToSaveSQL.Text = "&Prompt to save modified queries";
            this.chkPromptToSaveSQL.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.edtHistorySize);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 218);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(430, 61);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = " User Query History Options ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(113, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "user queries in history";
            // 
            // edtHistorySize
            // 
            this.edtHistorySize.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.edtHistorySize.Location = new System.Drawing.Point(45, 27);
            this.edtHistorySize.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.edtHistorySize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtHistorySize.Name = "edtHistorySize";
            this.edtHistorySize.Size = new System.Drawing.Size(62, 20);
            this.edtHistorySize.TabIndex = 1;
            this.edtHistorySize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Keep";
            // 
            // chkShowLineNumbers
            // 
            this.chkShowLineNumbers.AutoSize = true;
            this.chkShowLineNumbers.Location = new System.Drawing.Point(260, 70);
            this.chkShowLineNumbers.Name = "chkShowLineNumbers";
            this.chkShowLineNumbers.Size = new System.Drawing.Size(115, 17);
            this.chkShowLineNumbers.TabIndex = 5;
            this.chkShowLineNumbers.Text = "Show &line numbers";
            this.chkShowLineNumbers.UseVisualStyleBackColor = true;
            // 
            // ctlQueryAnalyzerGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Name = "ctlQueryAnalyzerGeneral";
            this.Size = new System.Drawing.Size(430, 333);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtHistorySize)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkWordWrap;
        private System.Windows.Forms.CheckBox chkEnableHilite;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox chkPromptToSaveSQL;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown edtHistorySize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkFlashWindow;
        private System.Windows.Forms.CheckBox chkBeep;
        private System.Windows.Forms.CheckBox chkMonitorFileChanges;
        private System.Windows.Forms.CheckBox chkRememberDBForTab;
        private System.Windows.Forms.CheckBox chkLockEditOnExecute;
        private System.Windows.Forms.CheckBox chkEnableDragDrop;
        private System.Windows.Forms.CheckBox chkShowLineNumbers;
    }
}
