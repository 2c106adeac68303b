namespace Nordemex.MPP.Workbench.Analyzers
{
    partial class ctlAnalyzerWizardSelectEntities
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
            this.lvxEntities = new System.Windows.Forms.ListView();
            this.hrdEntity = new System.Windows.Forms.ColumnHeader();
            this.btnAll = new System.Windows.Forms.Button();
            this.btnNone = new System.Windows.Forms.Button();
            this.btnInvert = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvxEntities
            // 
            this.lvxEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvxEntities.CheckBoxes = true;
            this.lvxEntities.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.hrdEntity});
            this.lvxEntities.FullRowSelect = true;
            this.lvxEntities.HideSelection = false;
            this.lvxEntities.Location = new System.Drawing.Point(0, 0);
            this.lvxEntities.Name = "lvxEntities";
            this.lvxEntities.Size = new System.Drawing.Size(588, 310);
            this.lvxEntities.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvxEntities.TabIndex = 0;
            this.lvxEntities.UseCompatibleStateImageBehavior = false;
            this.lvxEntities.View = System.Windows.Forms.View.Details;
            this.lvxEntities.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvxEntities_ItemChecked);
            // 
            // hrdEntity
            // 
            this.hrdEntity.Text = "Entity";
            this.hrdEntity.Width = 400;
            // 
            // btnAll
            // 
            this.btnAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAll.Location = new System.Drawing.Point(0, 316);
            this.btnAll.Name = "btnAll";
            this.btnAll.Size = new System.Drawing.Size(75, 23);
            this.btnAll.TabIndex = 1;
            this.btnAll.Text = "&All";
            this.btnAll.UseVisualStyleBackColor = true;
            this.btnAll.Click += new System.EventHandler(this.btnAll_Click);
            // 
            // btnNone
            // 
            this.btnNone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNone.Location = new System.Drawing.Point(81, 316);
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(75, 23);
            this.btnNone.TabIndex = 2;
            this.btnNone.Text = "&None";
            this.btnNone.UseVisualStyleBackColor = true;
            this.btnNone.Click += new System.EventHandler(this.btnNone_Click);
            // 
            // btnInvert
            // 
            this.btnInvert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnInvert.Location = new System.Drawing.Point(162, 316);
            this.btnInvert.Name = "btnInvert";
            this.btnInvert.Size = new System.Drawing.Size(75, 23);
            this.btnInvert.TabIndex = 3;
            this.btnInvert.Text = "&Invert";
            this.btnInvert.UseVisualStyleBackColor = true;
            this.btnInvert.Click += new System.EventHandler(this.btnInvert_Click);
            // 
            // ctlAnalyzerWizardSelectEntities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnInvert);
            this.Controls.Add(this.btnNone);
            this.Controls.Add(this.btnAll);
            this.Controls.Add(this.lvxEntities);
            this.Name = "ctlAnalyzerWizardSelectEntities";
            this.Size = new System.Drawing.Size(588, 342);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvxEntities;
        private System.Windows.Forms.ColumnHeader hrdEntity;
        private System.Windows.Forms.Button btnAll;
        private System.Windows.Forms.Button btnNone;
        private System.Windows.Forms.Button btnInvert;
    }
}
