namespace Nordemex.MPP.ParAccel.OutputControls
{
    partial class ctlQueryPlanExpanation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imlExplainImages;
        private System.Windows.Forms.TreeView trvPlan;
        private System.Windows.Forms.ImageList imlTree;
        private System.Windows.Forms.SplitContainer splitContainer1;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlQueryPlanExpanation));
            this.imlExplainImages = new System.Windows.Forms.ImageList(this.components);
            this.trvPlan = new System.Windows.Forms.TreeView();
            this.imlTree = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imlExplainImages
            // 
            this.imlExplainImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlExplainImages.ImageStream")));
            this.imlExplainImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlExplainImages.Images.SetKeyName(0, "Info.png");
            this.imlExplainImages.Images.SetKeyName(1, "Warning.PNG");
            // 
            // trvPlan
            // 
            this.trvPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvPlan.FullRowSelect = true;
            this.trvPlan.HideSelection = false;
            this.trvPlan.Indent = 12;
            this.trvPlan.Location = new System.Drawing.Point(0, 0);
            this.trvPlan.Name = "trvPlan";
            this.trvPlan.ShowPlusMinus = false;
            this.trvPlan.ShowRootLines = false;
            this.trvPlan.Size = new System.Drawing.Size(171, 367);
            this.trvPlan.TabIndex = 0;
            this.trvPlan.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvPlan_BeforeCollapse);
            this.trvPlan.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvPlan_AfterSelect);
            // 
            // imlTree
            // 
            this.imlTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTree.ImageStream")));
            this.imlTree.TransparentColor = System.Drawing.Color.Transparent;
            this.imlTree.Images.SetKeyName(0, "Folder.png");
            this.imlTree.Images.SetKeyName(1, "Host.png");
            this.imlTree.Images.SetKeyName(2, "SPUs.png");
            this.imlTree.Images.SetKeyName(3, "Warning.png");
            this.imlTree.Images.SetKeyName(4, "Info.png");
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.trvPlan);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Size = new System.Drawing.Size(515, 367);
            this.splitContainer1.SplitterDistance = 171;
            this.splitContainer1.TabIndex = 2;
            // 
            // ctlQueryPlanExpanation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ctlQueryPlanExpanation";
            this.Size = new System.Drawing.Size(515, 367);
            this.Load += new System.EventHandler(this.ctlQueryPlanExpanation_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
