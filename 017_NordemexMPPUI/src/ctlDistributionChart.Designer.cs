namespace Nordemex.MPP.UI
{
    partial class ctlDistributionChart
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
            this.SuspendLayout();
            // 
            // ctlDistributionChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "ctlDistributionChart";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlDistributionChart_Paint);
            this.SizeChanged += new System.EventHandler(this.ctlDistributionChart_SizeChanged);
            this.ResumeLayout(false);
        }
    }
}
