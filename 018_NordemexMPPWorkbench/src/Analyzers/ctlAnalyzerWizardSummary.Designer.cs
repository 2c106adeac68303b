namespace Nordemex.MPP.Workbench.Analyzers
{
    partial class ctlAnalyzerWizardSummary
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

        private void InitializeComponent()
        {
            this.edtSummary = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // edtSummary
            // 
            this.edtSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtSummary.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edtSummary.Location = new System.Drawing.Point(0, 0);
            this.edtSummary.Name = "edtSummary";
            this.edtSummary.ReadOnly = true;
            this.edtSummary.Size = new System.Drawing.Size(588, 342);
            this.edtSummary.TabIndex = 0;
            this.edtSummary.Text = "";
            // 
            // ctlAnalyzerWizardSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edtSummary);
            this.Name = "ctlAnalyzerWizardSummary";
            this.Size = new System.Drawing.Size(588, 342);
            this.VisibleChanged += new System.EventHandler(this.ctlAnalyzerWizardSummary_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox edtSummary;
    }
}
