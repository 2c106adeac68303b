using System;
using System.Windows.Forms;

namespace Nordemex.MPP.Netezza.UDXProperties
{
    partial class ctlUdxRegister
    {
        #region Visual Studio generated code

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">Whether being disposed from managed or unmanaged code.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private GroupBox gbxLogMask;
        private CheckBox chkLogDebug;
        private CheckBox chkLogTrace;
        private GroupBox gbxBehavior;
        private ComboBox cbxMemory;
        private CheckBox chkRetNullOnNullInput;
        private CheckBox chkDeterministic;
        private Label label1;
        private GroupBox gbxUDTF;
        private ComboBox cbxLastCall;
        private Label label2;
        private CheckBox chkParallelEnabled;
        private GroupBox gbxLib;
        private CheckBox chkAutomaticLoad;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxLogMask = new System.Windows.Forms.GroupBox();
            this.chkLogTrace = new System.Windows.Forms.CheckBox();
            this.chkLogDebug = new System.Windows.Forms.CheckBox();
            this.gbxBehavior = new System.Windows.Forms.GroupBox();
            this.chkRetNullOnNullInput = new System.Windows.Forms.CheckBox();
            this.chkDeterministic = new System.Windows.Forms.CheckBox();
            this.cbxMemory = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxUDTF = new System.Windows.Forms.GroupBox();
            this.chkParallelEnabled = new System.Windows.Forms.CheckBox();
            this.cbxLastCall = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbxLib = new System.Windows.Forms.GroupBox();
            this.chkAutomaticLoad = new System.Windows.Forms.CheckBox();
            this.gbxLogMask.SuspendLayout();
            this.gbxBehavior.SuspendLayout();
            this.gbxUDTF.SuspendLayout();
            this.gbxLib.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxLogMask
            // 
            this.gbxLogMask.Controls.Add(this.chkLogTrace);
            this.gbxLogMask.Controls.Add(this.chkLogDebug);
            this.gbxLogMask.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxLogMask.Location = new System.Drawing.Point(0, 0);
            this.gbxLogMask.Name = "gbxLogMask";
            this.gbxLogMask.Size = new System.Drawing.Size(402, 52);
            this.gbxLogMask.TabIndex = 0;
            this.gbxLogMask.TabStop = false;
            this.gbxLogMask.Text = " Log Mask ";
            // 
            // chkLogTrace
            // 
            this.chkLogTrace.AutoSize = true;
            this.chkLogTrace.Location = new System.Drawing.Point(101, 23);
            this.chkLogTrace.Name = "chkLogTrace";
            this.chkLogTrace.Size = new System.Drawing.Size(62, 17);
            this.chkLogTrace.TabIndex = 1;
            this.chkLogTrace.Text = "&TRACE";
            this.chkLogTrace.UseVisualStyleBackColor = true;
            // 
            // chkLogDebug
            // 
            this.chkLogDebug.AutoSize = true;
            this.chkLogDebug.Location = new System.Drawing.Point(6, 23);
            this.chkLogDebug.Name = "chkLogDebug";
            this.chkLogDebug.Size = new System.Drawing.Size(64, 17);
            this.chkLogDebug.TabIndex = 0;
            this.chkLogDebug.Text = "&DEBUG";
            this.chkLogDebug.UseVisualStyleBackColor = true;
            // 
            // gbxBehavior
            // 
            this.gbxBehavior.Controls.Add(this.chkRetNullOnNullInput);
            this.gbxBehavior.Controls.Add(this.chkDeterministic);
            this.gbxBehavior.Controls.Add(this.cbxMemory);
            this.gbxBehavior.Controls.Add(this.label1);
            this.gbxBehavior.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxBehavior.Location = new System.Drawing.Point(0, 52);
            this.gbxBehavior.Name = "gbxBehavior";
            this.gbxBehavior.Size = new System.Drawing.Size(402, 105);
            this.gbxBehavior.TabIndex = 1;
            this.gbxBehavior.TabStop = false;
            this.gbxBehavior.Text = " Behavior ";
            // 
            // chkRetNullOnNullInput
            // 
            this.chkRetNullOnNullInput.AutoSize = true;
            this.chkRetNullOnNullInput.Location = new System.Drawing.Point(6, 76);
            this.chkRetNullOnNullInput.Name = "chkRetNullOnNullInput";
            this.chkRetNullOnNullInput.Size = new System.Drawing.Size(166, 17);
            this.chkRetNullOnNullInput.TabIndex = 3;
            this.chkRetNullOnNullInput.Text = "Returns &NULL on NULL input";
            this.chkRetNullOnNullInput.UseVisualStyleBackColor = true;
            // 
            // chkDeterministic
            // 
            this.chkDeterministic.AutoSize = true;
            this.chkDeterministic.Location = new System.Drawing.Point(6, 52);
            this.chkDeterministic.Name = "chkDeterministic";
            this.chkDeterministic.Size = new System.Drawing.Size(86, 17);
            this.chkDeterministic.TabIndex = 2;
            this.chkDeterministic.Text = "&Deterministic";
            this.chkDeterministic.UseVisualStyleBackColor = true;
            // 
            // cbxMemory
            // 
            this.cbxMemory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMemory.FormattingEnabled = true;
            this.cbxMemory.Items.AddRange(new object[] {
            "Auto",
            "0",
            "100",
            "1k",
            "10k",
            "100k",
            "1m",
            "10m"});
            this.cbxMemory.Location = new System.Drawing.Point(117, 20);
            this.cbxMemory.Name = "cbxMemory";
            this.cbxMemory.Size = new System.Drawing.Size(157, 21);
            this.cbxMemory.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Memory usage:";
            // 
            // gbxUDTF
            // 
            this.gbxUDTF.Controls.Add(this.chkParallelEnabled);
            this.gbxUDTF.Controls.Add(this.cbxLastCall);
            this.gbxUDTF.Controls.Add(this.label2);
            this.gbxUDTF.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxUDTF.Location = new System.Drawing.Point(0, 157);
            this.gbxUDTF.Name = "gbxUDTF";
            this.gbxUDTF.Size = new System.Drawing.Size(402, 78);
            this.gbxUDTF.TabIndex = 2;
            this.gbxUDTF.TabStop = false;
            this.gbxUDTF.Text = " Table Function Options ";
            // 
            // chkParallelEnabled
            // 
            this.chkParallelEnabled.AutoSize = true;
            this.chkParallelEnabled.Location = new System.Drawing.Point(9, 55);
            this.chkParallelEnabled.Name = "chkParallelEnabled";
            this.chkParallelEnabled.Size = new System.Drawing.Size(100, 17);
            this.chkParallelEnabled.TabIndex = 2;
            this.chkParallelEnabled.Text = "Parallel Allowed";
            this.chkParallelEnabled.UseVisualStyleBackColor = true;
            // 
            // cbxLastCall
            // 
            this.cbxLastCall.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLastCall.FormattingEnabled = true;
            this.cbxLastCall.Items.AddRange(new object[] {
            "TABLE, TABLE FINAL",
            "TABLE",
            "TABLE FINAL"});
            this.cbxLastCall.Location = new System.Drawing.Point(117, 23);
            this.cbxLastCall.Name = "cbxLastCall";
            this.cbxLastCall.Size = new System.Drawing.Size(157, 21);
            this.cbxLastCall.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Allowed Last Call:";
            // 
            // gbxLib
            // 
            this.gbxLib.Controls.Add(this.chkAutomaticLoad);
            this.gbxLib.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxLib.Location = new System.Drawing.Point(0, 235);
            this.gbxLib.Name = "gbxLib";
            this.gbxLib.Size = new System.Drawing.Size(402, 49);
            this.gbxLib.TabIndex = 3;
            this.gbxLib.TabStop = false;
            this.gbxLib.Text = " Library ";
            // 
            // chkAutomaticLoad
            // 
            this.chkAutomaticLoad.AutoSize = true;
            this.chkAutomaticLoad.Location = new System.Drawing.Point(9, 19);
            this.chkAutomaticLoad.Name = "chkAutomaticLoad";
            this.chkAutomaticLoad.Size = new System.Drawing.Size(100, 17);
            this.chkAutomaticLoad.TabIndex = 16;
            this.chkAutomaticLoad.Text = "A&utomatic Load";
            this.chkAutomaticLoad.UseVisualStyleBackColor = true;
            // 
            // ctlUdxRegister
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxLib);
            this.Controls.Add(this.gbxUDTF);
            this.Controls.Add(this.gbxBehavior);
            this.Controls.Add(this.gbxLogMask);
            this.Name = "ctlUdxRegister";
            this.Size = new System.Drawing.Size(402, 297);
            this.gbxLogMask.ResumeLayout(false);
            this.gbxLogMask.PerformLayout();
            this.gbxBehavior.ResumeLayout(false);
            this.gbxBehavior.PerformLayout();
            this.gbxUDTF.ResumeLayout(false);
            this.gbxUDTF.PerformLayout();
            this.gbxLib.ResumeLayout(false);
            this.gbxLib.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

         #endregion
    }
}
