/*
 * Options page for code autocomplete: the invocation mode plus three auto-closing toggles.
 * RejectChanges copies BaseConfig.Cfg into the controls, AcceptChanges writes them back, and
 * IsModified compares the two. The constructor calls RejectChanges so the page opens showing the
 * saved settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.OptionsForm
{
	public class ctlAutoComplete : UserControl, IOptionsControl
	{
		private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private ComboBox cbxInvocation;
        private Label label1;
        private CheckBox chkCompleteComments;
        private CheckBox chkCompleteLiterals;
        private CheckBox chkCompleteBraces;

		public ctlAutoComplete()
		{
			InitializeComponent();
			RejectChanges();
		}
		
		public bool AcceptChanges()
		{
			BaseConfig.Cfg.AutoComplete = Mode;
			BaseConfig.Cfg.ACAutoAddBrackets = chkCompleteBraces.Checked;
			BaseConfig.Cfg.ACAutoAddQuotes = chkCompleteLiterals.Checked;
			BaseConfig.Cfg.ACAutoAddCommentEnd = chkCompleteComments.Checked;

			return true;
		}

		/// <summary>
		/// The combo index maps to the enum value minus one (index 0 is value 1). The setter clamps
		/// the index into range: for example, value 0 gives index -1, which is clamped to 0, and
		/// the getter then reads back 1, so IsModified reports a change.
		/// </summary>
		private BaseConfig.AutoCompleteMode Mode 
		{
			get {
				return (BaseConfig.AutoCompleteMode)(cbxInvocation.SelectedIndex + 1);
			}
			set {
				int index = (int)value - 1;
				cbxInvocation.SelectedIndex = Math.Max(0, Math.Min(index, cbxInvocation.Items.Count - 1));
			}
		}

		public void RejectChanges()
		{
			Mode = BaseConfig.Cfg.AutoComplete;
			this.chkCompleteBraces.Checked = BaseConfig.Cfg.ACAutoAddBrackets;
			this.chkCompleteLiterals.Checked = BaseConfig.Cfg.ACAutoAddQuotes;
			this.chkCompleteComments.Checked = BaseConfig.Cfg.ACAutoAddCommentEnd;
		}

		public bool IsModified
		{
			get {
                return Mode != BaseConfig.Cfg.AutoComplete ||
                    chkCompleteBraces.Checked != BaseConfig.Cfg.ACAutoAddBrackets ||
                    chkCompleteLiterals.Checked != BaseConfig.Cfg.ACAutoAddQuotes ||
                    chkCompleteComments.Checked != BaseConfig.Cfg.ACAutoAddCommentEnd;
			}
		}

		/// <summary>
		/// Every combination of settings is accepted, which is why ShowValidationError has nothing
		/// to show.
		/// </summary>
		public bool IsValid
		{
			get {
				return true;
			}
		}
		
		public void ShowValidationError()
		{
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
        /// <summary>
        /// The order of the cbxInvocation items fixes which setting each index maps to in Mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkCompleteComments = new System.Windows.Forms.CheckBox();
            this.chkCompleteLiterals = new System.Windows.Forms.CheckBox();
            this.chkCompleteBraces = new System.Windows.Forms.CheckBox();
            this.cbxInvocation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkCompleteComments);
            this.groupBox1.Controls.Add(this.chkCompleteLiterals);
            this.groupBox1.Controls.Add(this.chkCompleteBraces);
            this.groupBox1.Controls.Add(this.cbxInvocation);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 149);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Code Autocomplete Options ";
            // 
            // chkCompleteComments
            // 
            this.chkCompleteComments.AutoSize = true;
            this.chkCompleteComments.Location = new System.Drawing.Point(10, 112);
            this.chkCompleteComments.Name = "chkCompleteComments";
            this.chkCompleteComments.Size = new System.Drawing.Size(250, 17);
            this.chkCompleteComments.TabIndex = 4;
            this.chkCompleteComments.Text = "Automatically add closing comment chars (/* */)";
            this.chkCompleteComments.UseVisualStyleBackColor = true;
            // 
            // chkCompleteLiterals
            // 
            this.chkCompleteLiterals.AutoSize = true;
            this.chkCompleteLiterals.Location = new System.Drawing.Point(10, 88);
            this.chkCompleteLiterals.Name = "chkCompleteLiterals";
            this.chkCompleteLiterals.Size = new System.Drawing.Size(387, 17);
            this.chkCompleteLiterals.TabIndex = 3;
            this.chkCompleteLiterals.Text = "Automatically add a closing quote when a an opening quote is typed (\' and \")";
            this.chkCompleteLiterals.UseVisualStyleBackColor = true;
            // 
            // chkCompleteBraces
            // 
            this.chkCompleteBraces.AutoSize = true;
            this.chkCompleteBraces.Location = new System.Drawing.Point(10, 64);
            this.chkCompleteBraces.Name = "chkCompleteBraces";
            this.chkCompleteBraces.Size = new System.Drawing.Size(410, 17);
            this.chkCompleteBraces.TabIndex = 2;
            this.chkCompleteBraces.Text = "Automatically add a closing bracket when a an opening bracket is typed ([] and (" +
                "))";
            this.chkCompleteBraces.UseVisualStyleBackColor = true;
            // 
            // cbxInvocation
            // 
            this.cbxInvocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInvocation.FormattingEnabled = true;
            this.cbxInvocation.Items.AddRange(new object[] {
            "Automatic (after a dot is typed)",
            "Manual (Ctlr+Space only)",
            "Disabled"});
            this.cbxInvocation.Location = new System.Drawing.Point(92, 28);
            this.cbxInvocation.Name = "cbxInvocation";
            this.cbxInvocation.Size = new System.Drawing.Size(332, 21);
            this.cbxInvocation.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Invocation:";
            // 
            // ctlAutoComplete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ctlAutoComplete";
            this.Size = new System.Drawing.Size(430, 333);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
