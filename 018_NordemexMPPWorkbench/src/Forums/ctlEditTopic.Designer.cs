namespace Nordemex.MPP.Workbench.Forums
{
    partial class ctlEditTopic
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlEditTopic));
            this.edtBody = new Nordemex.MPP.Workbench.Forums.ctlEditTopic.MyRichTextBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPostReply = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.edtSubject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbrReply = new System.Windows.Forms.ToolStrip();
            this.btnBold = new System.Windows.Forms.ToolStripButton();
            this.btnItalic = new System.Windows.Forms.ToolStripButton();
            this.btnUnderline = new System.Windows.Forms.ToolStripButton();
            this.btnQuote = new System.Windows.Forms.ToolStripButton();
            this.btnCode = new System.Windows.Forms.ToolStripButton();
            this.btnEmoticons = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuEmoticons = new Nordemex.MPP.Workbench.Forums.EmoticonsToolStrip();
            this.btnTopicIcon = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuTopicIconNone = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.cbxTopicStatus = new System.Windows.Forms.ToolStripComboBox();
            this.cbxReplyStatus = new System.Windows.Forms.ToolStripComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlButtons.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tbrReply.SuspendLayout();
            this.SuspendLayout();
            // 
            // edtBody
            // 
            this.edtBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtBody.Location = new System.Drawing.Point(0, 58);
            this.edtBody.MaxLength = 100000;
            this.edtBody.Name = "edtBody";
            this.edtBody.Size = new System.Drawing.Size(458, 159);
            this.edtBody.TabIndex = 6;
            this.edtBody.Text = "";
            this.edtBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.edtBody_KeyDown);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnPostReply);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButtons.Location = new System.Drawing.Point(458, 58);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(86, 159);
            this.pnlButtons.TabIndex = 7;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(6, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPostReply
            // 
            this.btnPostReply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPostReply.Location = new System.Drawing.Point(6, 104);
            this.btnPostReply.Name = "btnPostReply";
            this.btnPostReply.Size = new System.Drawing.Size(75, 23);
            this.btnPostReply.TabIndex = 0;
            this.btnPostReply.Text = "&Post";
            this.btnPostReply.UseVisualStyleBackColor = true;
            this.btnPostReply.Click += new System.EventHandler(this.btnPostReply_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.edtSubject);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 27);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(544, 31);
            this.panel2.TabIndex = 5;
            // 
            // edtSubject
            // 
            this.edtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edtSubject.Location = new System.Drawing.Point(59, 4);
            this.edtSubject.MaxLength = 255;
            this.edtSubject.Name = "edtSubject";
            this.edtSubject.Size = new System.Drawing.Size(480, 20);
            this.edtSubject.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "&Subject";
            // 
            // tbrReply
            // 
            this.tbrReply.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnBold,
            this.btnItalic,
            this.btnUnderline,
            this.btnQuote,
            this.btnCode,
            this.btnEmoticons,
            this.btnTopicIcon,
            this.lblStatus,
            this.cbxTopicStatus,
            this.cbxReplyStatus});
            this.tbrReply.Location = new System.Drawing.Point(0, 0);
            this.tbrReply.Name = "tbrReply";
            this.tbrReply.Size = new System.Drawing.Size(544, 27);
            this.tbrReply.TabIndex = 4;
            this.tbrReply.Text = "Reply";
            // 
            // btnBold
            // 
            this.btnBold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnBold.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.btnBold.Image = ((System.Drawing.Image)(resources.GetObject("btnBold.Image")));
            this.btnBold.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBold.Name = "btnBold";
            this.btnBold.Size = new System.Drawing.Size(23, 24);
            this.btnBold.Text = "B";
            this.btnBold.ToolTipText = "Insert code for bold text (Ctrl+B)";
            this.btnBold.Click += new System.EventHandler(this.btnBold_Click);
            // 
            // btnItalic
            // 
            this.btnItalic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnItalic.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.btnItalic.Image = ((System.Drawing.Image)(resources.GetObject("btnItalic.Image")));
            this.btnItalic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnItalic.Name = "btnItalic";
            this.btnItalic.Size = new System.Drawing.Size(23, 22);
            this.btnItalic.Text = "I";
            this.btnItalic.ToolTipText = "Insert code for italic text (Ctrl+I)";
            this.btnItalic.Click += new System.EventHandler(this.btnItalic_Click);
            // 
            // btnUnderline
            // 
            this.btnUnderline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnUnderline.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline);
            this.btnUnderline.Image = ((System.Drawing.Image)(resources.GetObject("btnUnderline.Image")));
            this.btnUnderline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUnderline.Name = "btnUnderline";
            this.btnUnderline.Size = new System.Drawing.Size(23, 22);
            this.btnUnderline.Text = "U";
            this.btnUnderline.ToolTipText = "Insert code for underlined text (Ctrl+U)";
            this.btnUnderline.Click += new System.EventHandler(this.btnUnderline_Click);
            // 
            // btnQuote
            // 
            this.btnQuote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnQuote.Image = ((System.Drawing.Image)(resources.GetObject("btnQuote.Image")));
            this.btnQuote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnQuote.Name = "btnQuote";
            this.btnQuote.Size = new System.Drawing.Size(44, 22);
            this.btnQuote.Text = "Quote";
            this.btnQuote.ToolTipText = "Insert code for quotation (Ctrl+Q)";
            this.btnQuote.Click += new System.EventHandler(this.btnQuote_Click);
            // 
            // btnCode
            // 
            this.btnCode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCode.Image = ((System.Drawing.Image)(resources.GetObject("btnCode.Image")));
            this.btnCode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCode.Name = "btnCode";
            this.btnCode.Size = new System.Drawing.Size(39, 22);
            this.btnCode.Text = "Code";
            this.btnCode.ToolTipText = "Insert code for fixed width font (Ctrl+O)";
            this.btnCode.Click += new System.EventHandler(this.btnCode_Click);
            // 
            // btnEmoticons
            // 
            this.btnEmoticons.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEmoticons});
            this.btnEmoticons.Image = global::Nordemex.MPP.Workbench.Properties.Resources.smile;
            this.btnEmoticons.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEmoticons.Name = "btnEmoticons";
            this.btnEmoticons.Size = new System.Drawing.Size(92, 24);
            this.btnEmoticons.Text = "Emoticons";
            this.btnEmoticons.ToolTipText = "Insert an emotion";
            this.btnEmoticons.Visible = false;
            // 
            // mnuEmoticons
            // 
            this.mnuEmoticons.Name = "mnuEmoticons";
            this.mnuEmoticons.Size = new System.Drawing.Size(375, 275);
            this.mnuEmoticons.Text = "emoticonsToolStrip1";
            // 
            // btnTopicIcon
            // 
            this.btnTopicIcon.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTopicIconNone});
            this.btnTopicIcon.Image = global::Nordemex.MPP.Workbench.Properties.Resources.None;
            this.btnTopicIcon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnTopicIcon.Name = "btnTopicIcon";
            this.btnTopicIcon.Size = new System.Drawing.Size(92, 22);
            this.btnTopicIcon.Text = "Topic Icon";
            this.btnTopicIcon.Visible = false;
            // 
            // mnuTopicIconNone
            // 
            this.mnuTopicIconNone.Checked = true;
            this.mnuTopicIconNone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mnuTopicIconNone.Name = "mnuTopicIconNone";
            this.mnuTopicIconNone.Size = new System.Drawing.Size(152, 22);
            this.mnuTopicIconNone.Text = "None";
            this.mnuTopicIconNone.Click += new System.EventHandler(this.mnuTopicIconNone_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(42, 22);
            this.lblStatus.Text = "Status:";
            this.lblStatus.Visible = false;
            // 
            // cbxTopicStatus
            // 
            this.cbxTopicStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTopicStatus.Items.AddRange(new object[] {
            "None",
            "Informative",
            "Not Resolved",
            "Resolved"});
            this.cbxTopicStatus.Name = "cbxTopicStatus";
            this.cbxTopicStatus.Size = new System.Drawing.Size(121, 25);
            this.cbxTopicStatus.Visible = false;
            // 
            // cbxReplyStatus
            // 
            this.cbxReplyStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReplyStatus.Items.AddRange(new object[] {
            "None",
            "Answered"});
            this.cbxReplyStatus.Name = "cbxReplyStatus";
            this.cbxReplyStatus.Size = new System.Drawing.Size(121, 25);
            this.cbxReplyStatus.Visible = false;
            // 
            // ctlEditTopic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.edtBody);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tbrReply);
            this.Name = "ctlEditTopic";
            this.Size = new System.Drawing.Size(544, 217);
            this.pnlButtons.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tbrReply.ResumeLayout(false);
            this.tbrReply.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ctlEditTopic.MyRichTextBox edtBody;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox edtSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStrip tbrReply;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Button btnPostReply;
        private System.Windows.Forms.ToolStripDropDownButton btnEmoticons;
        private EmoticonsToolStrip mnuEmoticons;
        private System.Windows.Forms.ToolStripButton btnBold;
        private System.Windows.Forms.ToolStripButton btnItalic;
        private System.Windows.Forms.ToolStripButton btnUnderline;
        private System.Windows.Forms.ToolStripButton btnQuote;
        private System.Windows.Forms.ToolStripButton btnCode;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripDropDownButton btnTopicIcon;
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.ToolStripComboBox cbxTopicStatus;
        private System.Windows.Forms.ToolStripMenuItem mnuTopicIconNone;
        private System.Windows.Forms.ToolStripComboBox cbxReplyStatus;
    }
}
