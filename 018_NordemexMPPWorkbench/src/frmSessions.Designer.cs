using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
	partial class frmSessions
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSessions));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gvMain = new Nordemex.MPP.UI.MyGrid();
			this.pmnuGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.pmnuGridCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridWithHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridCopySQL = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridDownloadPlan = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExport = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridOpenInExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.pmnuGridExportCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.tmrClose = new System.Windows.Forms.Timer(this.components);
			this.lblDatabase = new System.Windows.Forms.ToolStripLabel();
			this.cbxDatabases = new System.Windows.Forms.ToolStripComboBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tbtnRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.cbxUser = new System.Windows.Forms.ToolStripComboBox();
			this.lblHost = new System.Windows.Forms.ToolStripLabel();
			this.cbxHost = new System.Windows.Forms.ToolStripComboBox();
			this.lblStatusFilter = new System.Windows.Forms.ToolStripLabel();
			this.cbxStatus = new System.Windows.Forms.ToolStripComboBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDrop = new System.Windows.Forms.Button();
			this.btnSelectNone = new System.Windows.Forms.Button();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.mnuMain = new System.Windows.Forms.MenuStrip();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopyNoHeaders = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditCopySQL = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExport = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExportExcel = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuEditExportCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
			this.pmnuGrid.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.mnuMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.gvMain);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(692, 379);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = " Session List ";
			// 
			// gvMain
			// 
			this.gvMain.AllowUserToAddRows = false;
			this.gvMain.AllowUserToDeleteRows = false;
			this.gvMain.AllowUserToOrderColumns = true;
			this.gvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gvMain.BackgroundColor = System.Drawing.SystemColors.Control;
			this.gvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gvMain.CausesValidation = false;
			this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gvMain.ContextMenuStrip = this.pmnuGrid;
			this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
			this.gvMain.HasRowNumbers = false;
			this.gvMain.Location = new System.Drawing.Point(3, 16);
			this.gvMain.Name = "gvMain";
			this.gvMain.ReadOnly = true;
			this.gvMain.RowHeadersWidth = 24;
			this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gvMain.ShowCellErrors = false;
			this.gvMain.ShowRowErrors = false;
			this.gvMain.Size = new System.Drawing.Size(686, 360);
			this.gvMain.TabIndex = 0;
			this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
			// 
			// pmnuGrid
			// 
			this.pmnuGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridCopy,
            this.pmnuGridWithHeaders,
            this.pmnuGridCopySQL,
            this.pmnuGridDownloadPlan,
            this.pmnuGridExport});
			this.pmnuGrid.Name = "pmnuGrid";
			this.pmnuGrid.Size = new System.Drawing.Size(193, 114);
			// 
			// pmnuGridCopy
			// 
			this.pmnuGridCopy.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.pmnuGridCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pmnuGridCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pmnuGridCopy.Name = "pmnuGridCopy";
			this.pmnuGridCopy.Size = new System.Drawing.Size(192, 22);
			this.pmnuGridCopy.Text = "&Copy without Headers";
			this.pmnuGridCopy.Click += new System.EventHandler(this.pmnuGridCopy_Click);
			// 
			// pmnuGridWithHeaders
			// 
			this.pmnuGridWithHeaders.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.pmnuGridWithHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pmnuGridWithHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pmnuGridWithHeaders.Name = "pmnuGridWithHeaders";
			this.pmnuGridWithHeaders.Size = new System.Drawing.Size(192, 22);
			this.pmnuGridWithHeaders.Text = "Copy with &Headers";
			this.pmnuGridWithHeaders.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
			// 
			// pmnuGridCopySQL
			// 
			this.pmnuGridCopySQL.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.pmnuGridCopySQL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.pmnuGridCopySQL.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.pmnuGridCopySQL.Name = "pmnuGridCopySQL";
			this.pmnuGridCopySQL.Size = new System.Drawing.Size(192, 22);
			this.pmnuGridCopySQL.Text = "Copy S&QL Statement";
			this.pmnuGridCopySQL.Click += new System.EventHandler(this.pmnuGridCopySQL_Click);
			// 
			// pmnuGridDownloadPlan
			// 
			this.pmnuGridDownloadPlan.Name = "pmnuGridDownloadPlan";
			this.pmnuGridDownloadPlan.Size = new System.Drawing.Size(192, 22);
			this.pmnuGridDownloadPlan.Text = "Download Query &Plan";
			this.pmnuGridDownloadPlan.Click += new System.EventHandler(this.pmnuGridDownloadPlan_Click);
			// 
			// pmnuGridExport
			// 
			this.pmnuGridExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuGridExportExcel,
            this.pmnuGridOpenInExcel,
            this.pmnuGridExportCSV});
			this.pmnuGridExport.Name = "pmnuGridExport";
			this.pmnuGridExport.Size = new System.Drawing.Size(192, 22);
			this.pmnuGridExport.Text = "&Export";
			// 
			// pmnuGridExportExcel
			// 
			this.pmnuGridExportExcel.Name = "pmnuGridExportExcel";
			this.pmnuGridExportExcel.Size = new System.Drawing.Size(214, 22);
			this.pmnuGridExportExcel.Text = "To &Excel-2003 XML Format";
			this.pmnuGridExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
			// 
			// pmnuGridOpenInExcel
			// 
			this.pmnuGridOpenInExcel.Name = "pmnuGridOpenInExcel";
			this.pmnuGridOpenInExcel.Size = new System.Drawing.Size(214, 22);
			this.pmnuGridOpenInExcel.Text = "Open in Excel";
			this.pmnuGridOpenInExcel.Click += new System.EventHandler(this.pmnuGridOpenInExcel_Click);
			// 
			// pmnuGridExportCSV
			// 
			this.pmnuGridExportCSV.Name = "pmnuGridExportCSV";
			this.pmnuGridExportCSV.Size = new System.Drawing.Size(214, 22);
			this.pmnuGridExportCSV.Text = "To &CSV";
			this.pmnuGridExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
			// 
			// tmrClose
			// 
			this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
			// 
			// lblDatabase
			// 
			this.lblDatabase.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblDatabase.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.lblDatabase.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.lblDatabase.Name = "lblDatabase";
			this.lblDatabase.Size = new System.Drawing.Size(25, 22);
			this.lblDatabase.Text = "DB:";
			this.lblDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lblDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			// 
			// cbxDatabases
			// 
			this.cbxDatabases.DropDownHeight = 400;
			this.cbxDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDatabases.DropDownWidth = 500;
			this.cbxDatabases.IntegralHeight = false;
			this.cbxDatabases.Name = "cbxDatabases";
			this.cbxDatabases.Size = new System.Drawing.Size(110, 25);
			this.cbxDatabases.Sorted = true;
			this.cbxDatabases.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnRefresh,
            this.lblDatabase,
            this.cbxDatabases,
            this.toolStripLabel1,
            this.cbxUser,
            this.lblHost,
            this.cbxHost,
            this.lblStatusFilter,
            this.cbxStatus});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(692, 25);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStrip1.Visible = false;
			// 
			// tbtnRefresh
			// 
			this.tbtnRefresh.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Refresh;
			this.tbtnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbtnRefresh.Name = "tbtnRefresh";
			this.tbtnRefresh.Size = new System.Drawing.Size(66, 22);
			this.tbtnRefresh.Text = "Refresh";
			this.tbtnRefresh.Click += new System.EventHandler(this.tbtnRefresh_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(33, 22);
			this.toolStripLabel1.Text = "User:";
			// 
			// cbxUser
			// 
			this.cbxUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxUser.DropDownWidth = 300;
			this.cbxUser.Name = "cbxUser";
			this.cbxUser.Size = new System.Drawing.Size(110, 25);
			this.cbxUser.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
			// 
			// lblHost
			// 
			this.lblHost.Name = "lblHost";
			this.lblHost.Size = new System.Drawing.Size(35, 22);
			this.lblHost.Text = "Host:";
			// 
			// cbxHost
			// 
			this.cbxHost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxHost.DropDownWidth = 300;
			this.cbxHost.Name = "cbxHost";
			this.cbxHost.Size = new System.Drawing.Size(110, 25);
			this.cbxHost.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
			// 
			// lblStatusFilter
			// 
			this.lblStatusFilter.Name = "lblStatusFilter";
			this.lblStatusFilter.Size = new System.Drawing.Size(42, 22);
			this.lblStatusFilter.Text = "Status:";
			// 
			// cbxStatus
			// 
			this.cbxStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxStatus.Name = "cbxStatus";
			this.cbxStatus.Size = new System.Drawing.Size(110, 25);
			this.cbxStatus.SelectedIndexChanged += new System.EventHandler(this.cbxDatabases_SelectedIndexChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnDrop);
			this.panel1.Controls.Add(this.btnSelectNone);
			this.panel1.Controls.Add(this.btnSelectAll);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 379);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(692, 35);
			this.panel1.TabIndex = 2;
			// 
			// btnDrop
			// 
			this.btnDrop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDrop.Image = ((System.Drawing.Image)(resources.GetObject("btnDrop.Image")));
			this.btnDrop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDrop.Location = new System.Drawing.Point(611, 6);
			this.btnDrop.Name = "btnDrop";
			this.btnDrop.Size = new System.Drawing.Size(75, 23);
			this.btnDrop.TabIndex = 2;
			this.btnDrop.Text = "Drop...";
			this.btnDrop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnDrop.UseVisualStyleBackColor = true;
			this.btnDrop.Click += new System.EventHandler(this.btnDrop_Click);
			// 
			// btnSelectNone
			// 
			this.btnSelectNone.Location = new System.Drawing.Point(92, 6);
			this.btnSelectNone.Name = "btnSelectNone";
			this.btnSelectNone.Size = new System.Drawing.Size(80, 23);
			this.btnSelectNone.TabIndex = 1;
			this.btnSelectNone.Text = "Select None";
			this.btnSelectNone.UseVisualStyleBackColor = true;
			this.btnSelectNone.Click += new System.EventHandler(this.btnSelectNone_Click);
			// 
			// btnSelectAll
			// 
			this.btnSelectAll.Location = new System.Drawing.Point(6, 6);
			this.btnSelectAll.Name = "btnSelectAll";
			this.btnSelectAll.Size = new System.Drawing.Size(80, 23);
			this.btnSelectAll.TabIndex = 0;
			this.btnSelectAll.Text = "Select All";
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
			this.statusStrip1.Location = new System.Drawing.Point(0, 414);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(692, 22);
			this.statusStrip1.TabIndex = 6;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(10, 17);
			this.lblStatus.Text = ".";
			// 
			// mnuMain
			// 
			this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem});
			this.mnuMain.Location = new System.Drawing.Point(0, 0);
			this.mnuMain.Name = "mnuMain";
			this.mnuMain.Size = new System.Drawing.Size(692, 24);
			this.mnuMain.TabIndex = 12;
			this.mnuMain.Text = "menuStrip1";
			this.mnuMain.Visible = false;
			// 
			// editToolStripMenuItem
			// 
			this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditCopyNoHeaders,
            this.mnuEditCopy,
            this.mnuEditCopySQL,
            this.mnuEditExport});
			this.editToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Replace;
			this.editToolStripMenuItem.MergeIndex = 2;
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editToolStripMenuItem.Text = "&Edit";
			// 
			// mnuEditCopyNoHeaders
			// 
			this.mnuEditCopyNoHeaders.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.mnuEditCopyNoHeaders.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopyNoHeaders.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopyNoHeaders.Name = "mnuEditCopyNoHeaders";
			this.mnuEditCopyNoHeaders.Size = new System.Drawing.Size(192, 22);
			this.mnuEditCopyNoHeaders.Text = "&Copy without Headers";
			this.mnuEditCopyNoHeaders.Click += new System.EventHandler(this.pmnuGridCopy_Click);
			// 
			// mnuEditCopy
			// 
			this.mnuEditCopy.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.mnuEditCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopy.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopy.Name = "mnuEditCopy";
			this.mnuEditCopy.Size = new System.Drawing.Size(192, 22);
			this.mnuEditCopy.Text = "Copy with &Headers";
			this.mnuEditCopy.Click += new System.EventHandler(this.pmnuGridWithHeaders_Click);
			// 
			// mnuEditCopySQL
			// 
			this.mnuEditCopySQL.Image = global::Nordemex.MPP.Workbench.Properties.Resources.Copy;
			this.mnuEditCopySQL.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mnuEditCopySQL.ImageTransparentColor = System.Drawing.Color.Fuchsia;
			this.mnuEditCopySQL.Name = "mnuEditCopySQL";
			this.mnuEditCopySQL.Size = new System.Drawing.Size(192, 22);
			this.mnuEditCopySQL.Text = "Copy S&QL Statement";
			this.mnuEditCopySQL.Click += new System.EventHandler(this.pmnuGridCopySQL_Click);
			// 
			// mnuEditExport
			// 
			this.mnuEditExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditExportExcel,
            this.mnuEditExportCSV});
			this.mnuEditExport.Name = "mnuEditExport";
			this.mnuEditExport.Size = new System.Drawing.Size(192, 22);
			this.mnuEditExport.Text = "&Export";
			// 
			// mnuEditExportExcel
			// 
			this.mnuEditExportExcel.Name = "mnuEditExportExcel";
			this.mnuEditExportExcel.Size = new System.Drawing.Size(214, 22);
			this.mnuEditExportExcel.Text = "To &Excel-2003 XML Format";
			this.mnuEditExportExcel.Click += new System.EventHandler(this.pmnuGridExportExcel_Click);
			// 
			// mnuEditExportCSV
			// 
			this.mnuEditExportCSV.Name = "mnuEditExportCSV";
			this.mnuEditExportCSV.Size = new System.Drawing.Size(214, 22);
			this.mnuEditExportCSV.Text = "To &CSV";
			this.mnuEditExportCSV.Click += new System.EventHandler(this.pmnuGridExportCSV_Click);
			// 
			// frmSessions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(692, 436);
			this.Controls.Add(this.mnuMain);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "frmSessions";
			this.ShowInTaskbar = false;
			this.Text = "Session List ({0})";
			this.Activated += new System.EventHandler(this.frmSessions_Activated);
			this.Deactivate += new System.EventHandler(this.frmSessions_Deactivate);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSessions_FormClosing);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
			this.pmnuGrid.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.mnuMain.ResumeLayout(false);
			this.mnuMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private bool showAll;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Timer tmrClose;
		private System.Windows.Forms.ToolStripLabel lblDatabase;
		private System.Windows.Forms.ToolStripComboBox cbxDatabases;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton tbtnRefresh;
		private UI.MyGrid gvMain;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox cbxUser;
		private System.Windows.Forms.ToolStripLabel lblHost;
		private System.Windows.Forms.ToolStripComboBox cbxHost;
		private System.Windows.Forms.ToolStripLabel lblStatusFilter;
		private System.Windows.Forms.ToolStripComboBox cbxStatus;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnSelectNone;
		private System.Windows.Forms.Button btnSelectAll;
		private System.Windows.Forms.Button btnDrop;
		private System.Windows.Forms.ContextMenuStrip pmnuGrid;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridCopy;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridWithHeaders;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridCopySQL;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblStatus;
		private System.Windows.Forms.MenuStrip mnuMain;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopyNoHeaders;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
		private System.Windows.Forms.ToolStripMenuItem mnuEditCopySQL;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExport;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExportExcel;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridExportCSV;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExport;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExportExcel;
		private System.Windows.Forms.ToolStripMenuItem mnuEditExportCSV;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridDownloadPlan;
		private System.Windows.Forms.ToolStripMenuItem pmnuGridOpenInExcel;

		private string connectionString = string.Empty;

		private bool PopulateDatabases()
		{
			bool res = false;

			Cursor.Current = Cursors.WaitCursor;
			lblStatus.Text = "Reading a list of databases...";
			statusStrip1.Refresh();
			try
			{
				// extract db name from connectionString, if available
				string dbuser;
				string dbname = DatabaseUtils.GetConnectionStringDBName(connectionString, out dbuser);

				List<DatabaseInfo> list = null;

				try
				{
					using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
						list = helper.GetDatabases(string.Empty);
					res = (list != null);
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
					MessageBox.Show(MdiParent, ex.Message, "Error reading list of databases", MessageBoxButtons.OK,
									MessageBoxIcon.Hand);
				}

				if (res)
				{
					// first item - which means "all databases"
					string allDBs = "(all)";
					cbxDatabases.Items.Add(allDBs);

					// add the rest to the combo
					if (list.Count > 0)
						foreach (DatabaseInfo item in list)
						{
							string dbName = item.Name;
							cbxDatabases.Items.Add(dbName);
						}

					if (!showAll)
						// select the current database
						cbxDatabases.SelectedItem = dbname;

					if (cbxDatabases.SelectedItem == null)
						cbxDatabases.SelectedItem = allDBs;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

			return res;
		}

		private void frmSessions_Activated(object sender, EventArgs e)
		{
			ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
		}

		private void frmSessions_Deactivate(object sender, EventArgs e)
		{
			ToolStripManager.RevertMerge("toolStripApplicationMain");
		}

		private void tmrClose_Tick(object sender, EventArgs e)
		{
			tmrClose.Enabled = false;
			Close();
		}

		private string sessionIDColumnName = string.Empty;
		private string dbColumnName = string.Empty;
		private string userColumnName = string.Empty;
		private string clientAddressColumnName = string.Empty;
		private string statusColumnName = string.Empty;
		private string sqlColumnName = string.Empty;
		private string planIDColumnName = string.Empty;

		private void CheckControls()
		{
			bool hasData = (gvMain.DataSource != null);
			long planID = SelectedPlanID;
			if (hasData && (gvMain.DataSource is DataTable))
				hasData = (gvMain.DataSource as DataTable).Rows.Count > 0;

			int num = hasData ? gvMain.SelectedRows.Count : 0;

			btnSelectAll.Enabled = hasData;
			btnSelectNone.Enabled = hasData;

			btnDrop.Enabled = ((num > 0) && !string.IsNullOrEmpty(sessionIDColumnName));
			pmnuGridCopy.Enabled = num > 0;
			pmnuGridWithHeaders.Enabled = num > 0;
			pmnuGridCopySQL.Enabled = ((num == 1) && !string.IsNullOrEmpty(sqlColumnName));
			mnuEditCopy.Enabled = pmnuGridWithHeaders.Enabled;
			mnuEditCopyNoHeaders.Enabled = pmnuGridCopy.Enabled;
			mnuEditCopySQL.Enabled = pmnuGridCopySQL.Enabled;
			pmnuGridExportExcel.Enabled = hasData;
			pmnuGridExportCSV.Enabled = hasData;
			pmnuGridOpenInExcel.Enabled = hasData;
			mnuEditExportExcel.Enabled = pmnuGridExportExcel.Enabled;
			mnuEditExportCSV.Enabled = pmnuGridExportCSV.Enabled;
			pmnuGridDownloadPlan.Enabled = planID > 0;
			pmnuGridDownloadPlan.Visible = !string.IsNullOrEmpty(planIDColumnName);
		}

		private void UpdateList(ToolStripComboBox combo, List<string> items)
		{
			// save the selection
			object selItem = combo.SelectedItem;

			// re-build the combo
			combo.Items.Clear();
			combo.Items.Add(string.Empty);
			foreach (string userName in items)
				combo.Items.Add(userName);

			// restore the selection
			if (selItem != null)
				combo.SelectedItem = selItem;
			if (combo.SelectedItem == null)
				combo.SelectedIndex = 0;
		}

		private bool isManualUpdate = true;

		private void UpdateLists()
		{
			isManualUpdate = true;
			try
			{
				DataTable data = (DataTable)gvMain.DataSource;
				if (data != null)
				{
					// collect lists of items
					List<string> users = new List<string>();
					List<string> hosts = new List<string>();
					List<string> statuses = new List<string>();

					string username;
					string host;
					string status;

					foreach (DataRow r in data.Rows)
					{
						username = string.IsNullOrEmpty(userColumnName)
						           	? string.Empty
						           	: r[userColumnName].ToString();

						host = string.IsNullOrEmpty(clientAddressColumnName)
						       	? string.Empty
						       	: r[clientAddressColumnName].ToString();

						status = string.IsNullOrEmpty(statusColumnName)
						         	? string.Empty
						         	: r[statusColumnName].ToString();

						// move names into user list
						if (!users.Contains(username))
							users.Add(username);

						// move hosts into host list
						if (!hosts.Contains(host))
							hosts.Add(host);

						// move statuses into status list
						if (!statuses.Contains(status))
							statuses.Add(status);
					}

					UpdateList(cbxUser, users);
					UpdateList(cbxHost, hosts);
					UpdateList(cbxStatus, statuses);
				}
			}
			finally
			{
				isManualUpdate = false;
			}
		}

		private void tbtnRefresh_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			lblStatus.Text = "Refreshing...";
			statusStrip1.Refresh();
			try
			{
				using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
				{
					// convert all databases to ""(empty), otherwise - leave selection
					string dbName = (cbxDatabases.SelectedItem != null)
					                	? (cbxDatabases.SelectedItem.ToString() == "(all)"
					                	   	? string.Empty
					                	   	: cbxDatabases.SelectedItem.ToString())
					                	: string.Empty;

					string user = (cbxUser.SelectedItem != null)
					              	? (cbxUser.SelectedItem.ToString().Length > 0
					              	   	? cbxUser.SelectedItem.ToString()
					              	   	: string.Empty)
					              	: string.Empty;

					string host = (cbxHost.SelectedItem != null)
					              	? (cbxHost.SelectedItem.ToString().Length > 0
					              	   	? cbxHost.SelectedItem.ToString()
					              	   	: string.Empty)
					              	: string.Empty;

					string status = (cbxStatus.SelectedItem != null)
					                	? (cbxStatus.SelectedItem.ToString().Length > 0
					                	   	? cbxStatus.SelectedItem.ToString()
					                	   	: string.Empty)
					                	: string.Empty;

					DataSet ds = helper.GetSessions(dbName, user, host, status, out sessionIDColumnName, out dbColumnName, out userColumnName,
					                                out clientAddressColumnName, out statusColumnName, out sqlColumnName, out planIDColumnName);

					if (string.IsNullOrEmpty(statusColumnName))
						lblStatusFilter.Visible = cbxStatus.Visible = false;

					if (string.IsNullOrEmpty(clientAddressColumnName))
						lblHost.Visible = cbxHost.Visible = false;

					if (ds.Tables.Count > 0)
					{
						// save sorting info
						DataGridViewColumn sortCol = null;
						SortOrder sortOrder = SortOrder.None;
						if (gvMain.SortedColumn != null)
						{
							sortCol = gvMain.SortedColumn;
							sortOrder = gvMain.SortOrder;
						}

						gvMain.DataSource = ds.Tables[0];

						// restore sorting
						if (sortOrder != SortOrder.None)
						{
							gvMain.Sort(gvMain.Columns[sortCol.Name],
							            sortOrder == SortOrder.Ascending
							            	? ListSortDirection.Ascending
							            	: ListSortDirection.Descending);
						}

						// update list of unique values for user, host and status
						UpdateLists();

						// make sql column to not have max column length
						if (!string.IsNullOrEmpty(sqlColumnName) && (gvMain.DataSource != null))
							gvMain.Columns[sqlColumnName].AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
					}
					else
					{
						gvMain.DataSource = null;
					}
				}
			}
			finally
			{
				lblStatus.Text = string.Format("{0} rows read.", gvMain.Rows.Count);
				Cursor.Current = Cursors.Default;
			}
		}

		private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!isManualUpdate)
				tbtnRefresh.PerformClick();
		}

		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			gvMain.SelectAll();
			CheckControls();
		}

		private void btnSelectNone_Click(object sender, EventArgs e)
		{
			gvMain.ClearSelection();
			CheckControls();
		}

		private void btnDrop_Click(object sender, EventArgs e)
		{
			// count selected sessions
			int num = gvMain.SelectedRows.Count;

			// do nothing if no selected sessions
			if ((num > 0) && !string.IsNullOrEmpty(sessionIDColumnName))
			{
				// confirm
				if (MessageBox.Show(MdiParent, string.Format("Are you sure want to drop {0} session{1}?", num, num == 1 ? string.Empty : "s"),
									"Confirm Drop Sessions", MessageBoxButtons.YesNoCancel,
									MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;
					int countSuccess = 0;
					int countFail = 0;
					try
					{
						using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
						{
							long sessionID = long.MinValue;
							bool droppingCurrent = false;

							// now go over all selected sessions and drop them
							foreach (DataGridViewRow r in gvMain.SelectedRows)
							{
								DataRowView data = r.DataBoundItem as DataRowView;
								string sessionIDStr = StringUtils.Coalesce(data[sessionIDColumnName], "").ToString();
								long l = long.MinValue;

								if (long.TryParse(sessionIDStr, out l))
								{
									try
									{
										if (sessionID == long.MinValue)
											sessionID = helper.GetSessionID(helper.DataProvider);
										if (l == sessionID)
											droppingCurrent = true;
										else
										{
											// drop it
											lblStatus.Text = string.Format("Dropping session {0}...", l);
											statusStrip1.Refresh();
											helper.KillSession(l, false);
											countSuccess++;
										}
									}
									catch (Exception ex)
									{
										Utilities.Log.error(ex);
										countFail++;
									}
								}
							}

							// notify of inability to drop current session
							if (droppingCurrent)
							{
								MessageBox.Show(Config.Cfg.MainForm, "Unable to drop current session.", "Nordemex Workbench",
												MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}

					// notify about all results
					if ((countSuccess > 0) || (countFail > 0))
						MessageBox.Show(MdiParent,
						                string.Format(
						                              	"The operation is complete.\r\n{0} session(s) dropped.\r\n{1} session(s) NOT dropped.",
						                              	countSuccess, countFail),
						                "Sessions Dropped", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					// refresh grid
					tbtnRefresh.PerformClick();
				}
			}
		}

		private void gvMain_SelectionChanged(object sender, EventArgs e)
		{
			CheckControls();
		}

		private void pmnuGridCopy_Click(object sender, EventArgs e)
		{
			GridUtils.CopyGridData(this, gvMain, false);
		}

		private void pmnuGridWithHeaders_Click(object sender, EventArgs e)
		{
			GridUtils.CopyGridData(this, gvMain, true);
		}

		private void pmnuGridCopySQL_Click(object sender, EventArgs e)
		{
			if ((gvMain.SelectedRows.Count == 1) && !string.IsNullOrEmpty(sqlColumnName))
				try
				{
					DataRowView data = gvMain.SelectedRows[0].DataBoundItem as DataRowView;
					string s = StringUtils.Coalesce(data[sqlColumnName], "").ToString();
					if (!string.IsNullOrEmpty(s))
						Clipboard.SetText(s);
				}
				catch (Exception ex)
				{
					Utilities.Log.error(ex);
					MessageBox.Show(MdiParent, ex.Message, "Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
		}

		private void pmnuGridExportExcel_Click(object sender, EventArgs e)
		{
			gvMain.ExportToExcel();
		}

		private void pmnuGridExportCSV_Click(object sender, EventArgs e)
		{
			gvMain.ExportToCSV();
		}

		private void frmSessions_FormClosing(object sender, FormClosingEventArgs e)
		{
			WindowManager.RemoveWindow(this);
		}

		private long SelectedPlanID
		{
			get
			{
				long res = 0;
				if ((gvMain.SelectedRows.Count == 1) && !string.IsNullOrEmpty(planIDColumnName))
				{
					DataRowView data = gvMain.SelectedRows[0].DataBoundItem as DataRowView;
					res = StringUtils.StrToLong(StringUtils.Coalesce(data[planIDColumnName], "").ToString(), 0);
				}
				return res;
			}
		}

		private void pmnuGridDownloadPlan_Click(object sender, EventArgs e)
		{
			// get plan id
			long planID = SelectedPlanID;

			// show plan
			if (planID > 0)
				using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
					helper.DownloadAndShowPlan(planID);
		}

		private void pmnuGridOpenInExcel_Click(object sender, EventArgs e)
		{
			GridUtils.OpenInExcel(gvMain, BaseConfig.Cfg.MainForm);
		}
	}
}
