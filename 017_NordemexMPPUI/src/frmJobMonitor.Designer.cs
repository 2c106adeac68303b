using System;
namespace Nordemex.MPP.UI
{
    partial class frmJobMonitor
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmJobMonitor));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAbort = new System.Windows.Forms.ToolStripButton();
            this.btnRemove = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveSuccessful = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveFailed = new System.Windows.Forms.ToolStripMenuItem();
            this.btnErrorDetails = new System.Windows.Forms.ToolStripButton();
            this.btnAdditionalLogs = new System.Windows.Forms.ToolStripDropDownButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.gvMain = new System.Windows.Forms.DataGridView();
            this.colImage = new System.Windows.Forms.DataGridViewImageColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStarted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFinished = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDuration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.pmnuTray = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pmnuHideIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.pmnuShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.pmnuTray.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAbort,
            this.btnRemove,
            this.btnErrorDetails,
            this.btnAdditionalLogs});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(946, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnAbort
            // 
            this.btnAbort.Image = global::Nordemex.MPP.UI.Properties.Resources.Abort;
            this.btnAbort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(57, 22);
            this.btnAbort.Text = "Abort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRemoveSelected,
            this.mnuRemoveSuccessful,
            this.mnuRemoveFailed});
            this.btnRemove.Image = global::Nordemex.MPP.UI.Properties.Resources.Passed;
            this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(82, 22);
            this.btnRemove.Text = "Remove";
            this.btnRemove.ButtonClick += new System.EventHandler(this.mnuRemoveSelected_Click);
            // 
            // mnuRemoveSelected
            // 
            this.mnuRemoveSelected.Image = global::Nordemex.MPP.UI.Properties.Resources.Abort;
            this.mnuRemoveSelected.Name = "mnuRemoveSelected";
            this.mnuRemoveSelected.Size = new System.Drawing.Size(214, 22);
            this.mnuRemoveSelected.Text = "Selected";
            this.mnuRemoveSelected.Click += new System.EventHandler(this.mnuRemoveSelected_Click);
            // 
            // mnuRemoveSuccessful
            // 
            this.mnuRemoveSuccessful.Image = global::Nordemex.MPP.UI.Properties.Resources.Passed;
            this.mnuRemoveSuccessful.Name = "mnuRemoveSuccessful";
            this.mnuRemoveSuccessful.Size = new System.Drawing.Size(214, 22);
            this.mnuRemoveSuccessful.Text = "All successfully completed";
            this.mnuRemoveSuccessful.Click += new System.EventHandler(this.mnuRemoveSuccessful_Click);
            // 
            // mnuRemoveFailed
            // 
            this.mnuRemoveFailed.Image = global::Nordemex.MPP.UI.Properties.Resources.Failed;
            this.mnuRemoveFailed.Name = "mnuRemoveFailed";
            this.mnuRemoveFailed.Size = new System.Drawing.Size(214, 22);
            this.mnuRemoveFailed.Text = "All failed";
            this.mnuRemoveFailed.Click += new System.EventHandler(this.mnuRemoveFailed_Click);
            // 
            // btnErrorDetails
            // 
            this.btnErrorDetails.Image = global::Nordemex.MPP.UI.Properties.Resources.LookAt;
            this.btnErrorDetails.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnErrorDetails.Name = "btnErrorDetails";
            this.btnErrorDetails.Size = new System.Drawing.Size(90, 22);
            this.btnErrorDetails.Text = "Error Details";
            this.btnErrorDetails.Click += new System.EventHandler(this.btnErrorDetails_Click);
            // 
            // btnAdditionalLogs
            // 
            this.btnAdditionalLogs.Image = global::Nordemex.MPP.UI.Properties.Resources.Info;
            this.btnAdditionalLogs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdditionalLogs.Name = "btnAdditionalLogs";
            this.btnAdditionalLogs.Size = new System.Drawing.Size(113, 22);
            this.btnAdditionalLogs.Text = "More Job Logs";
            this.btnAdditionalLogs.ToolTipText = "See additional job log files";
            this.btnAdditionalLogs.DropDownOpening += new System.EventHandler(this.btnAdditionalLogs_DropDownOpening);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 204);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(946, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // gvMain
            // 
            this.gvMain.AllowUserToAddRows = false;
            this.gvMain.AllowUserToDeleteRows = false;
            this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colImage,
            this.colName,
            this.colDescription,
            this.colStarted,
            this.colFinished,
            this.colDuration,
            this.colStatus});
            this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvMain.Location = new System.Drawing.Point(0, 25);
            this.gvMain.MultiSelect = false;
            this.gvMain.Name = "gvMain";
            this.gvMain.ReadOnly = true;
            this.gvMain.RowHeadersVisible = false;
            this.gvMain.ShowCellErrors = false;
            this.gvMain.ShowRowErrors = false;
            this.gvMain.Size = new System.Drawing.Size(946, 179);
            this.gvMain.TabIndex = 2;
            this.gvMain.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvMain_CellDoubleClick);
            this.gvMain.SelectionChanged += new System.EventHandler(this.gvMain_SelectionChanged);
            // 
            // colImage
            // 
            this.colImage.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colImage.DataPropertyName = "SucceededImage";
            this.colImage.FillWeight = 32F;
            this.colImage.Frozen = true;
            this.colImage.HeaderText = "";
            this.colImage.MinimumWidth = 32;
            this.colImage.Name = "colImage";
            this.colImage.ReadOnly = true;
            this.colImage.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colImage.Width = 32;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Job Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 120;
            // 
            // colDescription
            // 
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.HeaderText = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.Width = 250;
            // 
            // colStarted
            // 
            this.colStarted.DataPropertyName = "Started";
            dataGridViewCellStyle1.Format = "yyyy-MM-dd HH:mm:ss";
            this.colStarted.DefaultCellStyle = dataGridViewCellStyle1;
            this.colStarted.HeaderText = "Started";
            this.colStarted.Name = "colStarted";
            this.colStarted.ReadOnly = true;
            this.colStarted.Width = 120;
            // 
            // colFinished
            // 
            this.colFinished.DataPropertyName = "Finished";
            dataGridViewCellStyle2.Format = "yyyy-MM-dd HH:mm:ss";
            this.colFinished.DefaultCellStyle = dataGridViewCellStyle2;
            this.colFinished.HeaderText = "Finished";
            this.colFinished.Name = "colFinished";
            this.colFinished.ReadOnly = true;
            this.colFinished.Width = 120;
            // 
            // colDuration
            // 
            this.colDuration.DataPropertyName = "Duration";
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.colDuration.DefaultCellStyle = dataGridViewCellStyle3;
            this.colDuration.HeaderText = "Duration (s)";
            this.colDuration.Name = "colDuration";
            this.colDuration.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 200;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.pmnuTray;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Netezza Workbench Jobs";
            this.notifyIcon.Visible = true;
            this.notifyIcon.BalloonTipClicked += new System.EventHandler(this.notifyIcon_BalloonTipClicked);
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // pmnuTray
            // 
            this.pmnuTray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pmnuHideIcon,
            this.toolStripSeparator1,
            this.pmnuShow});
            this.pmnuTray.Name = "pmnuTray";
            this.pmnuTray.Size = new System.Drawing.Size(126, 54);
            // 
            // pmnuHideIcon
            // 
            this.pmnuHideIcon.Name = "pmnuHideIcon";
            this.pmnuHideIcon.Size = new System.Drawing.Size(125, 22);
            this.pmnuHideIcon.Text = "&Hide Icon";
            this.pmnuHideIcon.Click += new System.EventHandler(this.pmnuHideIcon_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(122, 6);
            // 
            // pmnuShow
            // 
            this.pmnuShow.Name = "pmnuShow";
            this.pmnuShow.Size = new System.Drawing.Size(125, 22);
            this.pmnuShow.Text = "&Show";
            this.pmnuShow.Click += new System.EventHandler(this.pmnuShow_Click);
            // 
            // frmJobMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(946, 226);
            this.Controls.Add(this.gvMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "frmJobMonitor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Workbench Job Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmJobMonitor_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.pmnuTray.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.DataGridView gvMain;
        private System.Windows.Forms.DataGridViewImageColumn colImage;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStarted;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFinished;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDuration;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip pmnuTray;
        private System.Windows.Forms.ToolStripMenuItem pmnuShow;
        private System.Windows.Forms.ToolStripMenuItem pmnuHideIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnAbort;
        private System.Windows.Forms.ToolStripSplitButton btnRemove;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveSelected;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveSuccessful;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveFailed;
        private System.Windows.Forms.ToolStripButton btnErrorDetails;
        private System.Windows.Forms.ToolStripDropDownButton btnAdditionalLogs;
    }
}
