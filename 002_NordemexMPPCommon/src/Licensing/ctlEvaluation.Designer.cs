namespace Nordemex.MPP.Common.Licensing {
    partial class ctlEvaluation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlEvaluation));
            this.lblHeader = new System.Windows.Forms.Label();
            this.rbtnRequestCE = new System.Windows.Forms.RadioButton();
            this.rbtnContinueEval = new System.Windows.Forms.RadioButton();
            this.rbtnEnterCode = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeader.Location = new System.Drawing.Point(4, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(613, 77);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = resources.GetString("lblHeader.Text");
            // 
            // rbtnRequestCE
            // 
            this.rbtnRequestCE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtnRequestCE.Checked = true;
            this.rbtnRequestCE.Location = new System.Drawing.Point(7, 84);
            this.rbtnRequestCE.Name = "rbtnRequestCE";
            this.rbtnRequestCE.Size = new System.Drawing.Size(610, 37);
            this.rbtnRequestCE.TabIndex = 1;
            this.rbtnRequestCE.TabStop = true;
            this.rbtnRequestCE.Text = "I would like to register my copy of {0} Community Edition (free version) by providing required registration information";
            this.rbtnRequestCE.UseVisualStyleBackColor = true;
            // 
            // rbtnContinueEval
            // 
            this.rbtnContinueEval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtnContinueEval.Location = new System.Drawing.Point(7, 217);
            this.rbtnContinueEval.Name = "rbtnContinueEval";
            this.rbtnContinueEval.Size = new System.Drawing.Size(610, 37);
            this.rbtnContinueEval.TabIndex = 3;
            this.rbtnContinueEval.Text = "I would like to continue the evaluation";
            this.rbtnContinueEval.UseVisualStyleBackColor = true;
            // 
            // rbtnEnterCode
            // 
            this.rbtnEnterCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbtnEnterCode.Location = new System.Drawing.Point(7, 148);
            this.rbtnEnterCode.Name = "rbtnEnterCode";
            this.rbtnEnterCode.Size = new System.Drawing.Size(610, 37);
            this.rbtnEnterCode.TabIndex = 2;
            this.rbtnEnterCode.Text = "I have received my license code and would like to apply it";
            this.rbtnEnterCode.UseVisualStyleBackColor = true;
            // 
            // ctlEvaluation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbtnEnterCode);
            this.Controls.Add(this.rbtnContinueEval);
            this.Controls.Add(this.rbtnRequestCE);
            this.Controls.Add(this.lblHeader);
            this.Name = "ctlEvaluation";
            this.Size = new System.Drawing.Size(620, 350);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.RadioButton rbtnRequestCE;
        private System.Windows.Forms.RadioButton rbtnContinueEval;
        private System.Windows.Forms.RadioButton rbtnEnterCode;

    }
}
