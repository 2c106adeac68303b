namespace Nordemex.MPP.Workbench.OptionsForm
{
    partial class ctlObjectBrowser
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkObtainEntityCounts = new System.Windows.Forms.CheckBox();
            this.chkObtainDBSizes = new System.Windows.Forms.CheckBox();
            this.chkGroupBySchema = new System.Windows.Forms.CheckBox();
            this.chkSortColsABC = new System.Windows.Forms.CheckBox();
            this.chkUseQuotedIDs = new System.Windows.Forms.CheckBox();
            this.chkShowSchema = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxOnEntityDblClick = new System.Windows.Forms.ComboBox();
            this.lblOnEntityDblClick = new System.Windows.Forms.Label();
            this.cbxOnEntityCurrentDblClick = new System.Windows.Forms.ComboBox();
            this.lblOnEntityCurrentDblClick = new System.Windows.Forms.Label();
            this.cbxOnColumnDblClick = new System.Windows.Forms.ComboBox();
            this.lblOnColumnDblClick = new System.Windows.Forms.Label();
            this.chkInsertDotAfterSchema = new System.Windows.Forms.CheckBox();
            this.chkInsertDotsAfterDB = new System.Windows.Forms.CheckBox();
            this.chkEnableDblClick = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkObtainEntityCounts);
            this.groupBox1.Controls.Add(this.chkObtainDBSizes);
            this.groupBox1.Controls.Add(this.chkGroupBySchema);
            this.groupBox1.Controls.Add(this.chkSortColsABC);
            this.groupBox1.Controls.Add(this.chkUseQuotedIDs);
            this.groupBox1.Controls.Add(this.chkShowSchema);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 97);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Object Browser Defaults ";
            // 
            // chkObtainEntityCounts
            // 
            this.chkObtainEntityCounts.AutoSize = true;
            this.chkObtainEntityCounts.Location = new System.Drawing.Point(223, 67);
            this.chkObtainEntityCounts.Name = "chkObtainEntityCounts";
            this.chkObtainEntityCounts.Size = new System.Drawing.Size(120, 17);
            this.chkObtainEntityCounts.TabIndex = 5;
            this.chkObtainEntityCounts.Text = "Obtain entity counts";
            this.chkObtainEntityCounts.UseVisualStyleBackColor = true;
            // 
            // chkObtainDBSizes
            // 
            this.chkObtainDBSizes.AutoSize = true;
            this.chkObtainDBSizes.Location = new System.Drawing.Point(7, 67);
            this.chkObtainDBSizes.Name = "chkObtainDBSizes";
            this.chkObtainDBSizes.Size = new System.Drawing.Size(130, 17);
            this.chkObtainDBSizes.TabIndex = 4;
            this.chkObtainDBSizes.Text = "Obtain database sizes";
            this.chkObtainDBSizes.UseVisualStyleBackColor = true;
            // 
            // chkGroupBySchema
            // 
            this.chkGroupBySchema.AutoSize = true;
            this.chkGroupBySchema.Location = new System.Drawing.Point(223, 44);
            this.chkGroupBySchema.Name = "chkGroupBySchema";
            this.chkGroupBySchema.Size = new System.Drawing.Size(145, 17);
            this.chkGroupBySchema.TabIndex = 3;
            this.chkGroupBySchema.Text = "&Group entities by schema";
            this.chkGroupBySchema.UseVisualStyleBackColor = true;
            // 
            // chkSortColsABC
            // 
            this.chkSortColsABC.AutoSize = true;
            this.chkSortColsABC.Location = new System.Drawing.Point(7, 44);
            this.chkSortColsABC.Name = "chkSortColsABC";
            this.chkSortColsABC.Size = new System.Drawing.Size(154, 17);
            this.chkSortColsABC.TabIndex = 2;
            this.chkSortColsABC.Text = "Sort columns alphabetically";
            this.chkSortColsABC.UseVisualStyleBackColor = true;
            // 
            // chkUseQuotedIDs
            // 
            this.chkUseQuotedIDs.AutoSize = true;
            this.chkUseQuotedIDs.Location = new System.Drawing.Point(223, 21);
            this.chkUseQuotedIDs.Name = "chkUseQuotedIDs";
            this.chkUseQuotedIDs.Size = new System.Drawing.Size(128, 17);
            this.chkUseQuotedIDs.TabIndex = 1;
            this.chkUseQuotedIDs.Text = "Use &quoted identifiers";
            this.chkUseQuotedIDs.UseVisualStyleBackColor = true;
            // 
            // chkShowSchema
            // 
            this.chkShowSchema.AutoSize = true;
            this.chkShowSchema.Location = new System.Drawing.Point(7, 21);
            this.chkShowSchema.Name = "chkShowSchema";
            this.chkShowSchema.Size = new System.Drawing.Size(93, 17);
            this.chkShowSchema.TabIndex = 0;
            this.chkShowSchema.Text = "Show &schema";
            this.chkShowSchema.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbxOnEntityDblClick);
            this.groupBox2.Controls.Add(this.lblOnEntityDblClick);
            this.groupBox2.Controls.Add(this.cbxOnEntityCurrentDblClick);
            this.groupBox2.Controls.Add(this.lblOnEntityCurrentDblClick);
            this.groupBox2.Controls.Add(this.cbxOnColumnDblClick);
            this.groupBox2.Controls.Add(this.lblOnColumnDblClick);
            this.groupBox2.Controls.Add(this.chkInsertDotAfterSchema);
            this.groupBox2.Controls.Add(this.chkInsertDotsAfterDB);
            this.groupBox2.Controls.Add(this.chkEnableDblClick);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 97);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(430, 166);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = " Double Click Behavior ";
            // 
            // cbxOnEntityDblClick
            // 
            this.cbxOnEntityDblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOnEntityDblClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOnEntityDblClick.FormattingEnabled = true;
            this.cbxOnEntityDblClick.Items.AddRange(new object[] {
            "Nothing",
            "Entity Name Only (ENTITY)",
            "Entity Schema and Name (SCHEMA.ENTITY)",
            "Entity DB, Schema and Name (DB.SCHEMA.ENTITY)",
            "Entity DB and Name (DB..ENTITY)"});
            this.cbxOnEntityDblClick.Location = new System.Drawing.Point(202, 139);
            this.cbxOnEntityDblClick.Name = "cbxOnEntityDblClick";
            this.cbxOnEntityDblClick.Size = new System.Drawing.Size(222, 21);
            this.cbxOnEntityDblClick.TabIndex = 8;
            // 
            // lblOnEntityDblClick
            // 
            this.lblOnEntityDblClick.AutoSize = true;
            this.lblOnEntityDblClick.Location = new System.Drawing.Point(26, 142);
            this.lblOnEntityDblClick.Name = "lblOnEntityDblClick";
            this.lblOnEntityDblClick.Size = new System.Drawing.Size(163, 13);
            this.lblOnEntityDblClick.TabIndex = 7;
            this.lblOnEntityDblClick.Text = "On entity double-click (other DB):";
            // 
            // cbxOnEntityCurrentDblClick
            // 
            this.cbxOnEntityCurrentDblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOnEntityCurrentDblClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOnEntityCurrentDblClick.DropDownWidth = 350;
            this.cbxOnEntityCurrentDblClick.FormattingEnabled = true;
            this.cbxOnEntityCurrentDblClick.Items.AddRange(new object[] {
            "Nothing",
            "Entity Name Only (ENTITY)",
            "Entity Schema and Name (SCHEMA.ENTITY)",
            "Entity DB, Schema and Name (DB.SCHEMA.ENTITY)",
            "Entity DB and Name (DB..ENTITY)"});
            this.cbxOnEntityCurrentDblClick.Location = new System.Drawing.Point(202, 113);
            this.cbxOnEntityCurrentDblClick.Name = "cbxOnEntityCurrentDblClick";
            this.cbxOnEntityCurrentDblClick.Size = new System.Drawing.Size(222, 21);
            this.cbxOnEntityCurrentDblClick.TabIndex = 6;
            // 
            // lblOnEntityCurrentDblClick
            // 
            this.lblOnEntityCurrentDblClick.AutoSize = true;
            this.lblOnEntityCurrentDblClick.Location = new System.Drawing.Point(26, 116);
            this.lblOnEntityCurrentDblClick.Name = "lblOnEntityCurrentDblClick";
            this.lblOnEntityCurrentDblClick.Size = new System.Drawing.Size(172, 13);
            this.lblOnEntityCurrentDblClick.TabIndex = 5;
            this.lblOnEntityCurrentDblClick.Text = "On entity double-click (current DB):";
            // 
            // cbxOnColumnDblClick
            // 
            this.cbxOnColumnDblClick.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxOnColumnDblClick.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxOnColumnDblClick.FormattingEnabled = true;
            this.cbxOnColumnDblClick.Items.AddRange(new object[] {
            "Nothing",
            "<newline><comma> <column>",
            "<comma> <column>",
            "<column>",
            "<column><comma>",
            "<column><comma><newline>"});
            this.cbxOnColumnDblClick.Location = new System.Drawing.Point(202, 87);
            this.cbxOnColumnDblClick.Name = "cbxOnColumnDblClick";
            this.cbxOnColumnDblClick.Size = new System.Drawing.Size(222, 21);
            this.cbxOnColumnDblClick.TabIndex = 4;
            // 
            // lblOnColumnDblClick
            // 
            this.lblOnColumnDblClick.AutoSize = true;
            this.lblOnColumnDblClick.Location = new System.Drawing.Point(26, 90);
            this.lblOnColumnDblClick.Name = "lblOnColumnDblClick";
            this.lblOnColumnDblClick.Size = new System.Drawing.Size(149, 13);
            this.lblOnColumnDblClick.TabIndex = 3;
            this.lblOnColumnDblClick.Text = "On column double-click insert:";
            // 
            // chkInsertDotAfterSchema
            // 
            this.chkInsertDotAfterSchema.AutoSize = true;
            this.chkInsertDotAfterSchema.Location = new System.Drawing.Point(26, 66);
            this.chkInsertDotAfterSchema.Name = "chkInsertDotAfterSchema";
            this.chkInsertDotAfterSchema.Size = new System.Drawing.Size(160, 17);
            this.chkInsertDotAfterSchema.TabIndex = 2;
            this.chkInsertDotAfterSchema.Text = "Insert . after a schema name";
            this.chkInsertDotAfterSchema.UseVisualStyleBackColor = true;
            // 
            // chkInsertDotsAfterDB
            // 
            this.chkInsertDotsAfterDB.AutoSize = true;
            this.chkInsertDotsAfterDB.Location = new System.Drawing.Point(26, 43);
            this.chkInsertDotsAfterDB.Name = "chkInsertDotsAfterDB";
            this.chkInsertDotsAfterDB.Size = new System.Drawing.Size(375, 17);
            this.chkInsertDotsAfterDB.TabIndex = 1;
            this.chkInsertDotsAfterDB.Text = "Insert . or .. after a DB name (depending on schema visibility on/off option)";
            this.chkInsertDotsAfterDB.UseVisualStyleBackColor = true;
            // 
            // chkEnableDblClick
            // 
            this.chkEnableDblClick.AutoSize = true;
            this.chkEnableDblClick.Location = new System.Drawing.Point(7, 19);
            this.chkEnableDblClick.Name = "chkEnableDblClick";
            this.chkEnableDblClick.Size = new System.Drawing.Size(268, 17);
            this.chkEnableDblClick.TabIndex = 0;
            this.chkEnableDblClick.Text = "Insert text to query editor on double click on a node";
            this.chkEnableDblClick.UseVisualStyleBackColor = true;
            this.chkEnableDblClick.CheckedChanged += new System.EventHandler(this.chkEnableDblClick_CheckedChanged);
            // 
            // ctlObjectBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ctlObjectBrowser";
            this.Size = new System.Drawing.Size(430, 333);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkGroupBySchema;
        private System.Windows.Forms.CheckBox chkSortColsABC;
        private System.Windows.Forms.CheckBox chkUseQuotedIDs;
        private System.Windows.Forms.CheckBox chkShowSchema;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkEnableDblClick;
        private System.Windows.Forms.CheckBox chkInsertDotsAfterDB;
        private System.Windows.Forms.CheckBox chkInsertDotAfterSchema;
        private System.Windows.Forms.ComboBox cbxOnColumnDblClick;
        private System.Windows.Forms.Label lblOnColumnDblClick;
        private System.Windows.Forms.CheckBox chkObtainEntityCounts;
        private System.Windows.Forms.CheckBox chkObtainDBSizes;
        private System.Windows.Forms.ComboBox cbxOnEntityCurrentDblClick;
        private System.Windows.Forms.Label lblOnEntityCurrentDblClick;
        private System.Windows.Forms.ComboBox cbxOnEntityDblClick;
        private System.Windows.Forms.Label lblOnEntityDblClick;

    }
}
