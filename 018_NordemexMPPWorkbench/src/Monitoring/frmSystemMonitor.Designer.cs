namespace Nordemex.MPP.Workbench.Monitoring
{
	partial class frmSystemMonitor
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSystemMonitor));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.lblNextRefreshIn = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cbxMonitors = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.lblAutoRefresh = new System.Windows.Forms.ToolStripLabel();
			this.cbxAutoRefresh = new System.Windows.Forms.ToolStripComboBox();
			this.btnRefresh = new System.Windows.Forms.ToolStripButton();
			this.gbxMain = new System.Windows.Forms.GroupBox();
			this.edtOutput = new System.Windows.Forms.RichTextBox();
			this.tmrUpdateLabel = new System.Windows.Forms.Timer(this.components);
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.gbxMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblNextRefreshIn});
			this.statusStrip1.Location = new System.Drawing.Point(0, 444);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(632, 22);
			this.statusStrip1.TabIndex = 18;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(10, 17);
			this.lblStatus.Text = ".";
			// 
			// lblNextRefreshIn
			// 
			this.lblNextRefreshIn.Name = "lblNextRefreshIn";
			this.lblNextRefreshIn.Size = new System.Drawing.Size(607, 17);
			this.lblNextRefreshIn.Spring = true;
			this.lblNextRefreshIn.Text = "Automatic refresh is OFF";
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cbxMonitors,
            this.toolStripSeparator1,
            this.lblAutoRefresh,
            this.cbxAutoRefresh,
            this.btnRefresh});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(632, 25);
			this.toolStrip1.TabIndex = 17;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(80, 22);
			this.toolStripLabel1.Text = "Monitor Kind:";
			// 
			// cbxMonitors
			// 
			this.cbxMonitors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxMonitors.Name = "cbxMonitors";
			this.cbxMonitors.Size = new System.Drawing.Size(150, 25);
			this.cbxMonitors.Sorted = true;
			this.cbxMonitors.SelectedIndexChanged += new System.EventHandler(this.cbxMonitors_SelectedIndexChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// lblAutoRefresh
			// 
			this.lblAutoRefresh.Name = "lblAutoRefresh";
			this.lblAutoRefresh.Size = new System.Drawing.Size(78, 22);
			this.lblAutoRefresh.Text = "Auto Refresh:";
			// 
			// cbxAutoRefresh
			// 
			this.cbxAutoRefresh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxAutoRefresh.Items.AddRange(new object[] {
            "Off (manual refresh)",
            "30 sec",
            "1 min",
            "2 min",
            "3 min",
            "5 min",
            "10 min"});
			this.cbxAutoRefresh.Name = "cbxAutoRefresh";
			this.cbxAutoRefresh.Size = new System.Drawing.Size(150, 25);
			this.cbxAutoRefresh.SelectedIndexChanged += new System.EventHandler(this.cbxAutoRefresh_SelectedIndexChanged);
			// 
			// btnRefresh
			// 
			this.btnRefresh.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Refresh;
			this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(66, 22);
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// gbxMain
			// 
			this.gbxMain.Controls.Add(this.edtOutput);
			this.gbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbxMain.Location = new System.Drawing.Point(0, 25);
			this.gbxMain.Name = "gbxMain";
			this.gbxMain.Size = new System.Drawing.Size(632, 419);
			this.gbxMain.TabIndex = 19;
			this.gbxMain.TabStop = false;
			this.gbxMain.Text = " Output ";
			// 
			// edtOutput
			// 
			this.edtOutput.BackColor = System.Drawing.SystemColors.WindowText;
			this.edtOutput.DetectUrls = false;
			this.edtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtOutput.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.edtOutput.ForeColor = System.Drawing.SystemColors.Window;
			this.edtOutput.Location = new System.Drawing.Point(3, 16);
			this.edtOutput.Name = "edtOutput";
			this.edtOutput.ReadOnly = true;
			this.edtOutput.Size = new System.Drawing.Size(626, 400);
			this.edtOutput.TabIndex = 0;
			this.edtOutput.Text = "";
			this.edtOutput.WordWrap = false;
			// 
			// tmrUpdateLabel
			// 
			this.tmrUpdateLabel.Interval = 500;
			this.tmrUpdateLabel.Tick += new System.EventHandler(this.tmrUpdateLabel_Tick);
			// 
			// frmSystemMonitor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 466);
			this.Controls.Add(this.gbxMain);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(640, 500);
			this.Name = "frmSystemMonitor";
			this.ShowInTaskbar = false;
			this.Text = "Server Monitor ({0})";
			this.Deactivate += new System.EventHandler(this.frmSystemMonitor_Deactivate);
			this.Shown += new System.EventHandler(this.frmSystemMonitor_Shown);
			this.Activated += new System.EventHandler(this.frmSystemMonitor_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSystemMonitor_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.gbxMain.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox cbxMonitors;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripLabel lblAutoRefresh;
		private System.Windows.Forms.ToolStripComboBox cbxAutoRefresh;
		private System.Windows.Forms.GroupBox gbxMain;
		private System.Windows.Forms.ToolStripButton btnRefresh;
		private System.Windows.Forms.RichTextBox edtOutput;
		private System.Windows.Forms.ToolStripStatusLabel lblNextRefreshIn;
		private System.Windows.Forms.Timer tmrUpdateLabel;
	}
}
