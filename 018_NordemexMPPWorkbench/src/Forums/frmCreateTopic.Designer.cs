namespace Nordemex.MPP.Workbench.Forums
{
    partial class frmCreateTopic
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreateTopic));
            this.label1 = new System.Windows.Forms.Label();
            this.lblForum = new System.Windows.Forms.Label();
            this.ctlEditTopic1 = new Nordemex.MPP.Workbench.Forums.ctlEditTopic();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Forum:";
            // 
            // lblForum
            // 
            this.lblForum.AutoSize = true;
            this.lblForum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblForum.Location = new System.Drawing.Point(80, 18);
            this.lblForum.Name = "lblForum";
            this.lblForum.Size = new System.Drawing.Size(86, 13);
            this.lblForum.TabIndex = 1;
            this.lblForum.Text = "<forum name>";
            // 
            // ctlEditTopic1
            // 
            this.ctlEditTopic1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlEditTopic1.Body = "";
            this.ctlEditTopic1.CancelVisible = true;
            this.ctlEditTopic1.EmoticonsPath = null;
            this.ctlEditTopic1.Location = new System.Drawing.Point(11, 38);
            this.ctlEditTopic1.Name = "ctlEditTopic1";
            this.ctlEditTopic1.PostButtonText = "C&reate";
            this.ctlEditTopic1.PostEnabled = true;
            this.ctlEditTopic1.Size = new System.Drawing.Size(565, 307);
            this.ctlEditTopic1.Subject = "";
            this.ctlEditTopic1.TabIndex = 2;
            this.ctlEditTopic1.VerticalLayout = true;
            this.ctlEditTopic1.SubjectModfied += new System.EventHandler(this.ctlEditTopic1_SubjectModfied);
            this.ctlEditTopic1.BodyModfied += new System.EventHandler(this.ctlEditTopic1_BodyModfied);
            this.ctlEditTopic1.Post += new System.EventHandler(this.ctlEditTopic1_Post);
            // 
            // frmCreateTopic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 343);
            this.Controls.Add(this.ctlEditTopic1);
            this.Controls.Add(this.lblForum);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmCreateTopic";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create New Topic";
            this.Shown += new System.EventHandler(this.frmCreateTopic_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblForum;
        private ctlEditTopic ctlEditTopic1;
    }
}
