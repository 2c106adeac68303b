namespace Nordemex.MPP.UI.Controls
{
    partial class ctlEnterEmail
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
            this.lblPrompt = new System.Windows.Forms.Label();
            this.edtEmail = new System.Windows.Forms.TextBox();
            this.lblHint = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(4, 4);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(51, 13);
            this.lblPrompt.TabIndex = 0;
            this.lblPrompt.Text = "<prompt>";
            // 
            // edtEmail
            // 
            this.edtEmail.AcceptsReturn = true;
            this.edtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtEmail.Location = new System.Drawing.Point(66, 1);
            this.edtEmail.Name = "edtEmail";
            this.edtEmail.Size = new System.Drawing.Size(365, 20);
            this.edtEmail.TabIndex = 1;
            this.edtEmail.TextChanged += new System.EventHandler(this.edtEmail_TextChanged);
            // 
            // lblHint
            // 
            this.lblHint.Location = new System.Drawing.Point(0, 24);
            this.lblHint.Name = "lblHint";
            this.lblHint.Size = new System.Drawing.Size(58, 31);
            this.lblHint.TabIndex = 2;
            this.lblHint.Text = "(one email per line)";
            this.lblHint.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHint.Visible = false;
            // 
            // ctlEnterEmail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHint);
            this.Controls.Add(this.edtEmail);
            this.Controls.Add(this.lblPrompt);
            this.Name = "ctlEnterEmail";
            this.Size = new System.Drawing.Size(434, 55);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.TextBox edtEmail;
        private System.Windows.Forms.Label lblHint;
    }
}
