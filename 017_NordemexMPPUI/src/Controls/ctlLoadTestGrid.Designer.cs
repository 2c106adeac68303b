namespace Nordemex.MPP.UI.Controls
{
    partial class ctlLoadTestGrid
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gvMain = new Nordemex.MPP.UI.MyGrid();
            this.colSessionCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSucceeded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFailed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAvg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDetails = new System.Windows.Forms.DataGridViewButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).BeginInit();
            this.SuspendLayout();
            // 
            // gvMain
            // 
            this.gvMain.AllowUserToAddRows = false;
            this.gvMain.AllowUserToDeleteRows = false;
            this.gvMain.AllowUserToResizeRows = false;
            this.gvMain.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.gvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSessionCount,
            this.colSucceeded,
            this.colFailed,
            this.colAvg,
            this.colMin,
            this.colMax,
            this.colStart,
            this.colEnd,
            this.colStatus,
            this.colDetails});
            this.gvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvMain.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvMain.HasRowNumbers = false;
            this.gvMain.Location = new System.Drawing.Point(0, 0);
            this.gvMain.Name = "gvMain";
            this.gvMain.ReadOnly = true;
            this.gvMain.RowHeadersVisible = false;
            this.gvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gvMain.Size = new System.Drawing.Size(683, 378);
            this.gvMain.TabIndex = 0;
            this.gvMain.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvMain_CellClick);
            // 
            // SessionCount
            // 
            this.colSessionCount.DataPropertyName = "SessionCount";
            this.colSessionCount.HeaderText = "Sessions";
            this.colSessionCount.Name = "colSessionCount";
            this.colSessionCount.ReadOnly = true;
            this.colSessionCount.Width = 74;
            // 
            // Succeeded
            // 
            this.colSucceeded.DataPropertyName = "SucceededCount";
            this.colSucceeded.HeaderText = "Succeeded";
            this.colSucceeded.Name = "colSucceeded";
            this.colSucceeded.ReadOnly = true;
            this.colSucceeded.Width = 87;
            // 
            // Failed
            // 
            this.colFailed.DataPropertyName = "FailedCount";
            this.colFailed.HeaderText = "Failed";
            this.colFailed.Name = "colFailed";
            this.colFailed.ReadOnly = true;
            this.colFailed.Width = 60;
            // 
            // Average
            // 
            this.colAvg.DataPropertyName = "AvgTime";
            dataGridViewCellStyle1.Format = "N2";
            dataGridViewCellStyle1.NullValue = null;
            this.colAvg.DefaultCellStyle = dataGridViewCellStyle1;
            this.colAvg.HeaderText = "Average (s)";
            this.colAvg.Name = "colAvg";
            this.colAvg.ReadOnly = true;
            this.colAvg.Width = 86;
            // 
            // Min
            // 
            this.colMin.DataPropertyName = "MinTime";
            dataGridViewCellStyle2.Format = "N2";
            this.colMin.DefaultCellStyle = dataGridViewCellStyle2;
            this.colMin.HeaderText = "Min (s)";
            this.colMin.Name = "colMin";
            this.colMin.ReadOnly = true;
            this.colMin.Width = 63;
            // 
            // Max
            // 
            this.colMax.DataPropertyName = "MaxTime";
            dataGridViewCellStyle3.Format = "N2";
            this.colMax.DefaultCellStyle = dataGridViewCellStyle3;
            this.colMax.HeaderText = "Max (s)";
            this.colMax.Name = "colMax";
            this.colMax.ReadOnly = true;
            this.colMax.Width = 66;
            // 
            // Start
            // 
            this.colStart.DataPropertyName = "Started";
            dataGridViewCellStyle4.Format = "yyyy-MM-dd HH:mm:ss.ff";
            dataGridViewCellStyle4.NullValue = null;
            this.colStart.DefaultCellStyle = dataGridViewCellStyle4;
            this.colStart.HeaderText = "Start";
            this.colStart.Name = "colStart";
            this.colStart.ReadOnly = true;
            this.colStart.Width = 54;
            // 
            // End
            // 
            this.colEnd.DataPropertyName = "Finished";
            dataGridViewCellStyle5.Format = "yyyy-MM-dd HH:mm:ss.ff";
            dataGridViewCellStyle5.NullValue = null;
            this.colEnd.DefaultCellStyle = dataGridViewCellStyle5;
            this.colEnd.HeaderText = "End";
            this.colEnd.Name = "colEnd";
            this.colEnd.ReadOnly = true;
            this.colEnd.Width = 51;
            // 
            // Status
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 62;
            // 
            // colDetails
            // 
            this.colDetails.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colDetails.FillWeight = 36F;
            this.colDetails.HeaderText = "";
            this.colDetails.MinimumWidth = 36;
            this.colDetails.Name = "colDetails";
            this.colDetails.ReadOnly = true;
            this.colDetails.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colDetails.Text = "...";
            this.colDetails.ToolTipText = "Individual test details";
            this.colDetails.Width = 36;
            // 
            // ctlLoadTestGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gvMain);
            this.Name = "ctlLoadTestGrid";
            this.Size = new System.Drawing.Size(683, 378);
            ((System.ComponentModel.ISupportInitialize)(this.gvMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MyGrid gvMain;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSessionCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSucceeded;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFailed;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAvg;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMax;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEnd;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewButtonColumn colDetails;

    }
}
