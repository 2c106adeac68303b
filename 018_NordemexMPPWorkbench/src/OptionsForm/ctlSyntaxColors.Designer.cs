namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlSyntaxColors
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
            this.grdProps = new System.Windows.Forms.PropertyGrid();
            this.gbxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMain
            // 
            this.gbxMain.Controls.Add(this.grdProps);
            this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxMain.Location = new System.Drawing.Point(0, 0);
            this.gbxMain.Name = "gbxMain";
            this.gbxMain.Size = new System.Drawing.Size(430, 333);
            this.gbxMain.TabIndex = 0;
            this.gbxMain.TabStop = false;
            this.gbxMain.Text = " Fonts and colors ";
            // 
            // grdProps
            // 
            this.grdProps.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdProps.Location = new System.Drawing.Point(3, 16);
            this.grdProps.Name = "grdProps";
            this.grdProps.Size = new System.Drawing.Size(424, 215);
            this.grdProps.TabIndex = 0;
            // 
            // ctlSyntaxColors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxMain);
            this.Name = "cltSyntaxColors";
            this.Size = new System.Drawing.Size(430, 333);
            this.gbxMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox gbxMain;
        private System.Windows.Forms.PropertyGrid grdProps;
    }
}
