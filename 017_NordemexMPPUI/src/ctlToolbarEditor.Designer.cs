namespace Nordemex.MPP.UI
{
    partial class ctlToolbarEditor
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
            this.gbxHidden = new System.Windows.Forms.GroupBox();
            this.lbxHidden = new System.Windows.Forms.ListBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbxVisible = new System.Windows.Forms.GroupBox();
            this.lbxVisible = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxDisplay = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxHidden.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbxVisible.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxHidden
            // 
            this.gbxHidden.Controls.Add(this.lbxHidden);
            this.gbxHidden.Dock = System.Windows.Forms.DockStyle.Left;
            this.gbxHidden.Location = new System.Drawing.Point(0, 0);
            this.gbxHidden.Name = "gbxHidden";
            this.gbxHidden.Size = new System.Drawing.Size(196, 300);
            this.gbxHidden.TabIndex = 0;
            this.gbxHidden.TabStop = false;
            this.gbxHidden.Text = " Hidden Items ";
            // 
            // lbxHidden
            // 
            this.lbxHidden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxHidden.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbxHidden.FormattingEnabled = true;
            this.lbxHidden.IntegralHeight = false;
            this.lbxHidden.ItemHeight = 24;
            this.lbxHidden.Location = new System.Drawing.Point(3, 16);
            this.lbxHidden.Name = "lbxHidden";
            this.lbxHidden.Size = new System.Drawing.Size(190, 281);
            this.lbxHidden.TabIndex = 0;
            this.lbxHidden.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbxHidden_MouseDoubleClick);
            this.lbxHidden.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbxVisible_DrawItem);
            this.lbxHidden.SelectedIndexChanged += new System.EventHandler(this.lbxHidden_SelectedIndexChanged);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnDown);
            this.pnlButtons.Controls.Add(this.btnUp);
            this.pnlButtons.Controls.Add(this.btnRemove);
            this.pnlButtons.Controls.Add(this.btnAdd);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlButtons.Location = new System.Drawing.Point(196, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(68, 300);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDown.Location = new System.Drawing.Point(6, 270);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(55, 23);
            this.btnDown.TabIndex = 16;
            this.btnDown.Text = "&Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnUp.Location = new System.Drawing.Point(7, 241);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(55, 23);
            this.btnUp.TabIndex = 15;
            this.btnUp.Text = "&Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Location = new System.Drawing.Point(6, 198);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(55, 23);
            this.btnRemove.TabIndex = 14;
            this.btnRemove.Text = "<";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(6, 169);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(55, 23);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = ">";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // gbxVisible
            // 
            this.gbxVisible.Controls.Add(this.lbxVisible);
            this.gbxVisible.Controls.Add(this.panel1);
            this.gbxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxVisible.Location = new System.Drawing.Point(264, 0);
            this.gbxVisible.Name = "gbxVisible";
            this.gbxVisible.Size = new System.Drawing.Size(200, 300);
            this.gbxVisible.TabIndex = 2;
            this.gbxVisible.TabStop = false;
            this.gbxVisible.Text = " Visible Items ";
            // 
            // lbxVisible
            // 
            this.lbxVisible.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxVisible.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbxVisible.FormattingEnabled = true;
            this.lbxVisible.IntegralHeight = false;
            this.lbxVisible.ItemHeight = 24;
            this.lbxVisible.Location = new System.Drawing.Point(3, 16);
            this.lbxVisible.Name = "lbxVisible";
            this.lbxVisible.Size = new System.Drawing.Size(194, 254);
            this.lbxVisible.TabIndex = 0;
            this.lbxVisible.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbxVisible_MouseDoubleClick);
            this.lbxVisible.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbxVisible_DrawItem);
            this.lbxVisible.SelectedIndexChanged += new System.EventHandler(this.lbxVisible_SelectedIndexChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbxDisplay);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(3, 270);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(194, 27);
            this.panel1.TabIndex = 1;
            // 
            // cbxDisplay
            // 
            this.cbxDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDisplay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDisplay.FormattingEnabled = true;
            this.cbxDisplay.Items.AddRange(new object[] {
            "Image",
            "Image & Text",
            "Text"});
            this.cbxDisplay.Location = new System.Drawing.Point(53, 3);
            this.cbxDisplay.Name = "cbxDisplay";
            this.cbxDisplay.Size = new System.Drawing.Size(138, 21);
            this.cbxDisplay.TabIndex = 1;
            this.cbxDisplay.SelectedIndexChanged += new System.EventHandler(this.cbxDisplay_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Display:";
            // 
            // ctlToolbarEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxVisible);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.gbxHidden);
            this.Name = "ctlToolbarEditor";
            this.Size = new System.Drawing.Size(464, 300);
            this.Resize += new System.EventHandler(this.ctlToolbarEditor_Resize);
            this.gbxHidden.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.gbxVisible.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxHidden;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.GroupBox gbxVisible;
        private System.Windows.Forms.ListBox lbxHidden;
        private System.Windows.Forms.ListBox lbxVisible;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox cbxDisplay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
    }
}
