namespace Nordemex.MPP.Data {
    partial class ctlEditColumns {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grdMain = new System.Windows.Forms.DataGridView();
            this.colSequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPrecision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colScale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colNullable = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPK = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDataTypeID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOriginalRow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnsDataSetBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.columnsDataSet = new Nordemex.MPP.Data.ColumnsDataSet();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.lblAny = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataSetBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataSet)).BeginInit();
            this.pnlControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.grdMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.grdMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSequence,
            this.colName,
            this.colDataType,
            this.colPrecision,
            this.colScale,
            this.colNullable,
            this.colPK,
            this.colDefault,
            this.colComment,
            this.colDataTypeID,
            this.colOriginalRow});
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.Location = new System.Drawing.Point(0, 0);
            this.grdMain.MultiSelect = false;
            this.grdMain.Name = "grdMain";
            this.grdMain.RowHeadersWidth = 30;
            this.grdMain.Size = new System.Drawing.Size(731, 249);
            this.grdMain.TabIndex = 0;
            this.grdMain.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.grdMain_UserAddedRow);
            this.grdMain.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            this.grdMain.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.grdMain_RowValidating);
            this.grdMain.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.grdMain_UserDeletedRow);
            this.grdMain.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.grdMain_CellParsing);
            this.grdMain.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.grdMain_CellFormatting);
            this.grdMain.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.grdMain_DefaultValuesNeeded);
            this.grdMain.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.grdMain_DataError);
            this.grdMain.SelectionChanged += new System.EventHandler(this.grdMain_SelectionChanged);
            // 
            // colSequence
            // 
            this.colSequence.DataPropertyName = "Sequence";
            this.colSequence.FillWeight = 30F;
            this.colSequence.Frozen = true;
            this.colSequence.HeaderText = "#";
            this.colSequence.MinimumWidth = 30;
            this.colSequence.Name = "colSequence";
            this.colSequence.ReadOnly = true;
            this.colSequence.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSequence.Width = 30;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.Frozen = true;
            this.colName.HeaderText = "Name";
            this.colName.MaxInputLength = 128;
            this.colName.Name = "colName";
            this.colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colName.Width = 120;
            // 
            // colDataType
            // 
            this.colDataType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.colDataType.DataPropertyName = "DataType";
            this.colDataType.HeaderText = "Data Type";
            this.colDataType.MaxDropDownItems = 30;
            this.colDataType.MinimumWidth = 100;
            this.colDataType.Name = "colDataType";
            // 
            // colPrecision
            // 
            this.colPrecision.DataPropertyName = "Precision";
            this.colPrecision.HeaderText = "Precision/Length";
            this.colPrecision.MaxInputLength = 16;
            this.colPrecision.Name = "colPrecision";
            this.colPrecision.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPrecision.Width = 50;
            // 
            // colScale
            // 
            this.colScale.DataPropertyName = "Scale";
            this.colScale.HeaderText = "Scale";
            this.colScale.MaxInputLength = 12;
            this.colScale.Name = "colScale";
            this.colScale.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colScale.Width = 60;
            // 
            // colNullable
            // 
            this.colNullable.DataPropertyName = "IsNullable";
            this.colNullable.HeaderText = "Null";
            this.colNullable.Name = "colNullable";
            this.colNullable.Width = 40;
            // 
            // colPK
            // 
            this.colPK.DataPropertyName = "IsPK";
            this.colPK.HeaderText = "PK";
            this.colPK.Name = "colPK";
            this.colPK.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPK.Width = 40;
            // 
            // colDefault
            // 
            this.colDefault.DataPropertyName = "DefaultValue";
            this.colDefault.HeaderText = "Default";
            this.colDefault.MaxInputLength = 16384;
            this.colDefault.Name = "colDefault";
            this.colDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colComment
            // 
            this.colComment.DataPropertyName = "Comment";
            this.colComment.HeaderText = "Comment";
            this.colComment.Name = "colComment";
            this.colComment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDataTypeID
            // 
            this.colDataTypeID.DataPropertyName = "DataTypeID";
            this.colDataTypeID.HeaderText = "DataTypeID";
            this.colDataTypeID.Name = "colDataTypeID";
            this.colDataTypeID.ReadOnly = true;
            this.colDataTypeID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDataTypeID.Visible = false;
            // 
            // colOriginalRow
            // 
            this.colOriginalRow.DataPropertyName = "OriginalRow";
            this.colOriginalRow.HeaderText = "OriginalRow";
            this.colOriginalRow.Name = "colOriginalRow";
            this.colOriginalRow.Visible = false;
            // 
            // columnsDataSetBindingSource
            // 
            this.columnsDataSetBindingSource.DataSource = this.columnsDataSet;
            this.columnsDataSetBindingSource.Position = 0;
            // 
            // columnsDataSet
            // 
            this.columnsDataSet.DataSetName = "ColumnsDataSet";
            this.columnsDataSet.Locale = new System.Globalization.CultureInfo("en");
            this.columnsDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // pnlControls
            // 
            this.pnlControls.Controls.Add(this.lblAny);
            this.pnlControls.Controls.Add(this.btnDown);
            this.pnlControls.Controls.Add(this.btnUp);
            this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlControls.Location = new System.Drawing.Point(0, 249);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(731, 28);
            this.pnlControls.TabIndex = 1;
            // 
            // lblAny
            // 
            this.lblAny.AutoSize = true;
            this.lblAny.Location = new System.Drawing.Point(3, 8);
            this.lblAny.Name = "lblAny";
            this.lblAny.Size = new System.Drawing.Size(170, 13);
            this.lblAny.TabIndex = 2;
            this.lblAny.Text = "Specify 0 for ANY precision/length";
            this.lblAny.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(656, 3);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 1;
            this.btnDown.Text = "&Down";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(574, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 0;
            this.btnUp.Text = "&Up";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // ctlEditColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdMain);
            this.Controls.Add(this.pnlControls);
            this.Name = "ctlEditColumns";
            this.Size = new System.Drawing.Size(731, 277);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataSetBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnsDataSet)).EndInit();
            this.pnlControls.ResumeLayout(false);
            this.pnlControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView grdMain;
        private System.Windows.Forms.BindingSource columnsDataSetBindingSource;
        private ColumnsDataSet columnsDataSet;
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Label lblAny;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSequence;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDataType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPrecision;
        private System.Windows.Forms.DataGridViewTextBoxColumn colScale;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colNullable;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colPK;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefault;
        private System.Windows.Forms.DataGridViewTextBoxColumn colComment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDataTypeID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOriginalRow;
    }
}
