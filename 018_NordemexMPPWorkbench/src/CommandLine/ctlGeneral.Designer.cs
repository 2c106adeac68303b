namespace Nordemex.MPP.Workbench.CommandLine
{
    public partial class ctlGeneral : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkSendEmail;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageServer;
        private System.Windows.Forms.TabPage pageRecipients;
        private System.Windows.Forms.TabPage pageOptions;
        private Nordemex.MPP.UI.Controls.ctlEnterEmail ctlFrom;
        private Nordemex.MPP.UI.Controls.ctlEnterEmail ctlBcc;
        private Nordemex.MPP.UI.Controls.ctlEnterEmail ctlCC;
        private Nordemex.MPP.UI.Controls.ctlEnterEmail ctlTo;
        private System.Windows.Forms.TextBox edtSubject;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbxEvent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkAttachCompress;
        private System.Windows.Forms.CheckBox chkAttachSQL;
        private System.Windows.Forms.CheckBox chkAttachError;
        private System.Windows.Forms.CheckBox chkAttachOut;
        private Nordemex.MPP.UI.Controls.ctlSMTPConfig ctlSMTP;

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
            Nordemex.MPP.Common.MailServerConfig mailServerConfig1 = new Nordemex.MPP.Common.MailServerConfig();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlGeneral));
            this.chkSendEmail = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageServer = new System.Windows.Forms.TabPage();
            this.ctlSMTP = new Nordemex.MPP.UI.Controls.ctlSMTPConfig();
            this.pageRecipients = new System.Windows.Forms.TabPage();
            this.ctlBcc = new Nordemex.MPP.UI.Controls.ctlEnterEmail();
            this.ctlCC = new Nordemex.MPP.UI.Controls.ctlEnterEmail();
            this.ctlTo = new Nordemex.MPP.UI.Controls.ctlEnterEmail();
            this.ctlFrom = new Nordemex.MPP.UI.Controls.ctlEnterEmail();
            this.pageOptions = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkAttachCompress = new System.Windows.Forms.CheckBox();
            this.chkAttachSQL = new System.Windows.Forms.CheckBox();
            this.chkAttachError = new System.Windows.Forms.CheckBox();
            this.chkAttachOut = new System.Windows.Forms.CheckBox();
            this.cbxEvent = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.edtSubject = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.pageServer.SuspendLayout();
            this.pageRecipients.SuspendLayout();
            this.pageOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSendEmail
            // 
            this.chkSendEmail.AutoSize = true;
            this.chkSendEmail.Location = new System.Drawing.Point(4, 4);
            this.chkSendEmail.Name = "chkSendEmail";
            this.chkSendEmail.Size = new System.Drawing.Size(253, 17);
            this.chkSendEmail.TabIndex = 0;
            this.chkSendEmail.Text = "Send &email notification when the task completes";
            this.chkSendEmail.UseVisualStyleBackColor = true;
            this.chkSendEmail.CheckedChanged += new System.EventHandler(this.chkSendEmail_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.tabControl1);
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(483, 259);
            this.panel1.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.pageServer);
            this.tabControl1.Controls.Add(this.pageRecipients);
            this.tabControl1.Controls.Add(this.pageOptions);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Enabled = false;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(483, 259);
            this.tabControl1.TabIndex = 1;
            // 
            // pageServer
            // 
            this.pageServer.Controls.Add(this.ctlSMTP);
            this.pageServer.Location = new System.Drawing.Point(4, 22);
            this.pageServer.Name = "pageServer";
            this.pageServer.Padding = new System.Windows.Forms.Padding(3);
            this.pageServer.Size = new System.Drawing.Size(475, 233);
            this.pageServer.TabIndex = 0;
            this.pageServer.Text = "SMTP Server";
            this.pageServer.UseVisualStyleBackColor = true;
            // 
            // ctlSMTP
            // 
            mailServerConfig1.MailPassword = "";
            mailServerConfig1.MailUser = "";
            mailServerConfig1.Port = ((ushort)(25));
            mailServerConfig1.RequiresSSL = false;
            mailServerConfig1.Server = "";
            this.ctlSMTP.Config = mailServerConfig1;
            this.ctlSMTP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctlSMTP.Location = new System.Drawing.Point(3, 3);
            this.ctlSMTP.Name = "ctlSMTP";
            this.ctlSMTP.Size = new System.Drawing.Size(469, 227);
            this.ctlSMTP.TabIndex = 0;
            this.ctlSMTP.Modified += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // pageRecipients
            // 
            this.pageRecipients.Controls.Add(this.ctlBcc);
            this.pageRecipients.Controls.Add(this.ctlCC);
            this.pageRecipients.Controls.Add(this.ctlTo);
            this.pageRecipients.Controls.Add(this.ctlFrom);
            this.pageRecipients.Location = new System.Drawing.Point(4, 22);
            this.pageRecipients.Name = "pageRecipients";
            this.pageRecipients.Padding = new System.Windows.Forms.Padding(3);
            this.pageRecipients.Size = new System.Drawing.Size(475, 233);
            this.pageRecipients.TabIndex = 1;
            this.pageRecipients.Text = "Recipients";
            this.pageRecipients.UseVisualStyleBackColor = true;
            // 
            // ctlBcc
            // 
            this.ctlBcc.AllowEmpty = true;
            this.ctlBcc.Email = "";
            this.ctlBcc.EnableMultiple = true;
            this.ctlBcc.Location = new System.Drawing.Point(0, 150);
            this.ctlBcc.Name = "ctlBcc";
            this.ctlBcc.Prompt = "&Bcc:";
            this.ctlBcc.Size = new System.Drawing.Size(476, 55);
            this.ctlBcc.TabIndex = 3;
            this.ctlBcc.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("ctlBcc.Values")));
            this.ctlBcc.Modified += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // ctlCC
            // 
            this.ctlCC.AllowEmpty = true;
            this.ctlCC.Email = "";
            this.ctlCC.EnableMultiple = true;
            this.ctlCC.Location = new System.Drawing.Point(-1, 89);
            this.ctlCC.Name = "ctlCC";
            this.ctlCC.Prompt = "&CC:";
            this.ctlCC.Size = new System.Drawing.Size(476, 55);
            this.ctlCC.TabIndex = 2;
            this.ctlCC.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("ctlCC.Values")));
            this.ctlCC.Modified += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // ctlTo
            // 
            this.ctlTo.AllowEmpty = true;
            this.ctlTo.Email = "";
            this.ctlTo.EnableMultiple = true;
            this.ctlTo.Location = new System.Drawing.Point(0, 32);
            this.ctlTo.Name = "ctlTo";
            this.ctlTo.Prompt = "&To:";
            this.ctlTo.Size = new System.Drawing.Size(476, 55);
            this.ctlTo.TabIndex = 1;
            this.ctlTo.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("ctlTo.Values")));
            this.ctlTo.Modified += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // ctlFrom
            // 
            this.ctlFrom.AllowEmpty = false;
            this.ctlFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ctlFrom.Email = "";
            this.ctlFrom.EnableMultiple = false;
            this.ctlFrom.Location = new System.Drawing.Point(0, 7);
            this.ctlFrom.Name = "ctlFrom";
            this.ctlFrom.Prompt = "&From:";
            this.ctlFrom.Size = new System.Drawing.Size(476, 30);
            this.ctlFrom.TabIndex = 0;
            this.ctlFrom.Values = ((System.Collections.Generic.List<string>)(resources.GetObject("ctlFrom.Values")));
            this.ctlFrom.Modified += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // pageOptions
            // 
            this.pageOptions.Controls.Add(this.groupBox1);
            this.pageOptions.Controls.Add(this.cbxEvent);
            this.pageOptions.Controls.Add(this.label2);
            this.pageOptions.Controls.Add(this.edtSubject);
            this.pageOptions.Controls.Add(this.label1);
            this.pageOptions.Location = new System.Drawing.Point(4, 22);
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.Padding = new System.Windows.Forms.Padding(3);
            this.pageOptions.Size = new System.Drawing.Size(475, 233);
            this.pageOptions.TabIndex = 2;
            this.pageOptions.Text = "Options";
            this.pageOptions.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.chkAttachCompress);
            this.groupBox1.Controls.Add(this.chkAttachSQL);
            this.groupBox1.Controls.Add(this.chkAttachError);
            this.groupBox1.Controls.Add(this.chkAttachOut);
            this.groupBox1.Location = new System.Drawing.Point(2, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(472, 72);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Attachments ";
            // 
            // chkAttachCompress
            // 
            this.chkAttachCompress.AutoSize = true;
            this.chkAttachCompress.Location = new System.Drawing.Point(273, 44);
            this.chkAttachCompress.Name = "chkAttachCompress";
            this.chkAttachCompress.Size = new System.Drawing.Size(102, 17);
            this.chkAttachCompress.TabIndex = 3;
            this.chkAttachCompress.Text = "Zip attachments";
            this.chkAttachCompress.UseVisualStyleBackColor = true;
            this.chkAttachCompress.CheckedChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // chkAttachSQL
            // 
            this.chkAttachSQL.AutoSize = true;
            this.chkAttachSQL.Location = new System.Drawing.Point(8, 44);
            this.chkAttachSQL.Name = "chkAttachSQL";
            this.chkAttachSQL.Size = new System.Drawing.Size(97, 17);
            this.chkAttachSQL.TabIndex = 2;
            this.chkAttachSQL.Text = "Attach SQL file";
            this.chkAttachSQL.UseVisualStyleBackColor = true;
            this.chkAttachSQL.CheckedChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // chkAttachError
            // 
            this.chkAttachError.AutoSize = true;
            this.chkAttachError.Location = new System.Drawing.Point(273, 20);
            this.chkAttachError.Name = "chkAttachError";
            this.chkAttachError.Size = new System.Drawing.Size(102, 17);
            this.chkAttachError.TabIndex = 1;
            this.chkAttachError.Text = "Attach errors file";
            this.chkAttachError.UseVisualStyleBackColor = true;
            this.chkAttachError.CheckedChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // chkAttachOut
            // 
            this.chkAttachOut.AutoSize = true;
            this.chkAttachOut.Location = new System.Drawing.Point(8, 20);
            this.chkAttachOut.Name = "chkAttachOut";
            this.chkAttachOut.Size = new System.Drawing.Size(106, 17);
            this.chkAttachOut.TabIndex = 0;
            this.chkAttachOut.Text = "Attach output file";
            this.chkAttachOut.UseVisualStyleBackColor = true;
            this.chkAttachOut.CheckedChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // cbxEvent
            // 
            this.cbxEvent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEvent.FormattingEnabled = true;
            this.cbxEvent.Items.AddRange(new object[] {
            "when the job fails",
            "when the job finishes (error or success)",
            "when the job succeeds"});
            this.cbxEvent.Location = new System.Drawing.Point(68, 33);
            this.cbxEvent.Name = "cbxEvent";
            this.cbxEvent.Size = new System.Drawing.Size(401, 21);
            this.cbxEvent.TabIndex = 3;
            this.cbxEvent.SelectedIndexChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Send";
            // 
            // edtSubject
            // 
            this.edtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.edtSubject.Location = new System.Drawing.Point(68, 4);
            this.edtSubject.MaxLength = 512;
            this.edtSubject.Name = "edtSubject";
            this.edtSubject.Size = new System.Drawing.Size(401, 20);
            this.edtSubject.TabIndex = 1;
            this.edtSubject.TextChanged += new System.EventHandler(this.GenericModifiedHandler);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "S&ubject:";
            // 
            // ctlGeneral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.chkSendEmail);
            this.Name = "ctlGeneral";
            this.Size = new System.Drawing.Size(483, 287);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.pageServer.ResumeLayout(false);
            this.pageRecipients.ResumeLayout(false);
            this.pageOptions.ResumeLayout(false);
            this.pageOptions.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
