/*
 * Wizard page for fixed-width imports that edits one row per field (position, width, trim mode) in
 * a DataGridView and optionally picks the file encoding. The constructor copies the fields from
 * ImportOptions into a working DataSet. Table 0 holds the rows and table 1 holds the trim choices
 * for the combo column. The grid events fill defaults for new rows and keep positions numbered
 * 1..n. The Apply button, which AcceptChanges also triggers, commits the table and rebuilds
 * Options.FieldWidths ordered by position. IsValid and ShowValidationError both rely on
 * DataSet.AcceptChanges throwing when a pending row edit cannot be committed.
 */
namespace Nordemex.MPP.Workbench.ImportWizard
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	using Nordemex.MPP.Common;
	using static Nordemex.MPP.Common.FixedWidthFile;

	public class ctlFieldWidths : UserControl, IImportWizardControl
	{
		#region Constructors
		public ctlFieldWidths(ImportOptions options)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set a datasource for the column width grid
			DataSet workingDataSet = options.CreateFixedColumnsDataset();
			// Only fields with a positive width are loaded, numbered without gaps; widths 5, 0, 8
			// become rows (1, 5) and (2, 8).
			int counter = 1;
			foreach (FieldInfo field in options.FieldWidths)
				if (field.Width > 0)
					workingDataSet.Tables[0].Rows.Add(counter++, field.Width, (int)field.Trim);
			// Subscribed only after the initial rows are loaded, so the handler shapes rows
			// created later.
			workingDataSet.Tables[0].TableNewRow += widths_TableNewRow;

			// DataMember and the combo column's lookup source are configured before DataSource is
			// bound.
			gvWidths.DataMember = workingDataSet.Tables[0].TableName;
			(gvWidths.Columns[colTrim.Name] as DataGridViewComboBoxColumn).DataSource =
				workingDataSet.Tables[1];
			(gvWidths.Columns[colTrim.Name] as DataGridViewComboBoxColumn).DisplayMember = "Name";
			(gvWidths.Columns[colTrim.Name] as DataGridViewComboBoxColumn).ValueMember = "Trim";
			gvWidths.DataSource = workingDataSet;
			// colID is set to programmatic sorting, so the grid stays ordered by position only
			// through this call.
			gvWidths.Sort(gvWidths.Columns[colID.Name], ListSortDirection.Ascending);

			if (options.SupportsFileEncoding)
			{
				if (!string.IsNullOrEmpty(options.FileEncoding))
					cbxEncoding.Selected = options.FileEncoding;
			}
			else
			{
				lblEncoding.Visible = false;
				cbxEncoding.Visible = false;
			}
			// Assigned last, so that setting the encoding above does not reach
			// cbxEncoding_SelectedIndexChanged's write-back.
			Options = options;
		}
		#endregion

		#region Winforms stuff
		private IContainer components = null;
		private DataGridView gvWidths;
		private DataGridViewTextBoxColumn colID;
		private DataGridViewTextBoxColumn colWidth;
		private DataGridViewComboBoxColumn colTrim;
		private Button btnApplyWidths;
		private Nordemex.MPP.UI.EncodingsComboBox cbxEncoding;
		private Label lblEncoding;
		#endregion

		#region Implementation of IImportWizardControl
		/// <summary>
		/// HasChanges is only true while edits are uncommitted; IsValid commits every change, so
		/// once it has run this test finds none.
		/// </summary>
		public bool AcceptChanges()
		{
			// Apply any pending column width adjustments
			if ((gvWidths.DataSource as DataSet).HasChanges())
				btnApplyWidths.PerformClick();
			return true;
		}
	
		public bool IsValid
		{
			get
			{
				// Committing ends any row still being edited; a value that breaks a column
				// constraint throws there, which is reported as invalid.
				try
				{
					(gvWidths.DataSource as DataSet).AcceptChanges();
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		public void ShowValidationError()
		{
			// Repeats the same commit only to get the exception's message for display; if it now
			// succeeds, nothing is shown.
			try
			{
				(gvWidths.DataSource as DataSet).AcceptChanges();
			}
			catch (Exception ex)
			{
				Utilities.ShowErrorDefault(ex.Message);
			}
		}

		public string Caption
		{
			get { return "Specify field widths"; }
		}

		public ImportOptions Options { get; private set; }
		#endregion

		#region Data grid view events
		private void btnApplyWidths_Click(object sender, EventArgs e)
		{
			DataTable modifiedData = (gvWidths.DataSource as DataSet).Tables[0];
			// After AcceptChanges, rows the user deleted are gone from the table, so the query
			// only sees live rows.
			modifiedData.AcceptChanges();

			// Columns are read by index: 0 is the position used for ordering, 1 the width and 2
			// the trim value, cast to TrimOptions.
			var query = from row in modifiedData.AsEnumerable()
						orderby row.Field<int>(0)
						select new FieldInfo()
								{
									Width = row.Field<int>(1),
									Trim = (StringUtils.TrimOptions)row.Field<int>(2),
								};

			if (query != null && Options != null)
			{
				// The deferred query runs here, and the result replaces the whole field list
				// before listeners are told.
				Options.FieldWidths = new List<FieldInfo>(query);
				Options.FireChanged(true);
			}
		}

		#region Data didn't properly validate
		/// <summary>
		/// This is a last ditch attempt to recover from any data validation needs.
		/// Column Widths fields don't like nulls.
		/// </summary>
		private void gvWidths_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// Shows the message and cancels, so the grid does not raise its own error for the bad
			// value.
			Utilities.ShowError("Invalid value entered", e.Exception.Message);
			e.Cancel = true;
		}
		#endregion

		#region Default new row values
		/// <summary>
		/// Default the new rows with reasonable values
		/// </summary>
		private void gvWidths_DefaultValuesNeeded(object sender,
			DataGridViewRowEventArgs e)
		{
			// Rows.Count here includes the new row, which gives it the next position number.
			e.Row.Cells[0].Value = gvWidths.Rows.Count;
			e.Row.Cells[2].Value = 0;
		}

		/// <summary>
		/// A row the grid makes comes after the others with no trim (Mono's grid raises no
		/// DefaultValuesNeeded and may commit it); AssignSequences numbers it.
		/// </summary>
		private void widths_TableNewRow(object sender, DataTableNewRowEventArgs e)
		{
			e.Row[0] = ((DataTable)sender).Rows.Count + 1;
			e.Row[2] = 0;
		}

		/// <summary>
		/// Mono's grid fails on a typed new row still pending when its edit ends: it is committed here.
		/// </summary>
		private void gvWidths_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Applies only to the placeholder row once it is already bound to a data item;
			// EndCurrentEdit commits it through the same currency manager the grid uses.
			if (e.RowIndex == gvWidths.NewRowIndex && gvWidths.Rows[e.RowIndex].DataBoundItem != null)
				gvWidths.BindingContext[gvWidths.DataSource, gvWidths.DataMember].EndCurrentEdit();
		}
		#endregion

		#region Ensure row data validity
		/// <summary>
		/// Ensure that all rows should pass validation and 
		/// assign an incremental sequence number to the rows.
		/// </summary>
		private void gvWidths_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Rows.Count includes the grid's trailing new-row placeholder, hence the minus one; a
			// lone row gets 1.
			if (gvWidths.Rows[e.RowIndex].Cells[0].Value == System.DBNull.Value)
				gvWidths.Rows[e.RowIndex].Cells[0].Value = (gvWidths.Rows.Count == 1) ? 1 : gvWidths.Rows.Count -1;
			
			// An empty trim cell gets 0, the same trim default used for new rows elsewhere.
			if (gvWidths.Rows[e.RowIndex].Cells[2].Value == System.DBNull.Value)
				gvWidths.Rows[e.RowIndex].Cells[2].Value = 0;
		}
		#endregion
		
		#region Assign sequences
		/// <summary>
		/// Reassign the sequences once the user adds a row
		/// </summary>
		private void gvWidths_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
			AssignSequences();
		}

		/// <summary>
		/// Reassign the sequences once the user deletes a row
		/// </summary>
		private void gvWidths_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
		{
			AssignSequences();
		}

		/// <summary>
		/// Fix the position numbers after a reordering of the rows
		/// </summary>
		private void AssignSequences()
		{
			// Numbers the live bound rows 1..n in display order, skipping the placeholder and
			// deleted rows; positions 1, 2, 4 after a delete become 1, 2, 3.
			int i = 0;
			foreach (DataGridViewRow row in gvWidths.Rows)
			{
				if (!row.IsNewRow)
				{
					DataRow dr = (row.DataBoundItem as DataRowView).Row;
					if (dr.RowState != DataRowState.Deleted)
					{
						int seq = ++i;
						// A missing or unconvertible value falls back to -1, which never equals
						// seq (always at least 1), so it is rewritten; matching values are left
						// alone.
						if (StringUtils.StrToInt(StringUtils.Coalesce(dr[0],string.Empty).ToString(), -1) != seq)
							dr[0] = seq;
					}
				}
			}
		}
		#endregion
		#endregion

		private void cbxEncoding_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Options != null)
			{
				// Unlike the grid, the encoding goes into the options at once, without waiting for
				// Apply.
				Options.FileEncoding = cbxEncoding.Selected;
				Options.FireChanged(true);
			}
		}

		#region Dispose & Winforms stuff
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.gvWidths = new System.Windows.Forms.DataGridView();
			this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTrim = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.btnApplyWidths = new System.Windows.Forms.Button();
			this.cbxEncoding = new Nordemex.MPP.UI.EncodingsComboBox();
			this.lblEncoding = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.gvWidths)).BeginInit();
			this.SuspendLayout();
			// 
			// gvWidths
			// 
			this.gvWidths.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.gvWidths.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colWidth,
            this.colTrim});
			this.gvWidths.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gvWidths.Location = new System.Drawing.Point(1, 3);
			this.gvWidths.Name = "gvWidths";
			this.gvWidths.RowHeadersWidth = 32;
			this.gvWidths.Size = new System.Drawing.Size(397, 222);
			this.gvWidths.TabIndex = 12;
			this.gvWidths.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gvWidths_DataError);
			this.gvWidths.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.gvWidths_DefaultValuesNeeded);
			this.gvWidths.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvWidths_CellEndEdit);
			this.gvWidths.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gvWidths_RowValidating);
			this.gvWidths.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gvWidths_UserAddedRow);
			this.gvWidths.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.gvWidths_UserDeletedRow);
			// 
			// colID
			// 
			this.colID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colID.DataPropertyName = "Position";
			this.colID.HeaderText = "Column #";
			this.colID.Name = "colID";
			this.colID.ReadOnly = true;
			this.colID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.colID.Width = 77;
			// 
			// colWidth
			// 
			this.colWidth.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colWidth.DataPropertyName = "Width";
			dataGridViewCellStyle1.Format = "N0";
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.colWidth.DefaultCellStyle = dataGridViewCellStyle1;
			this.colWidth.HeaderText = "Column Widths";
			this.colWidth.MaxInputLength = 5;
			this.colWidth.Name = "colWidth";
			this.colWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.colWidth.Width = 84;
			// 
			// colTrim
			// 
			this.colTrim.DataPropertyName = "Trim";
			this.colTrim.HeaderText = "Trim Spaces";
			this.colTrim.MinimumWidth = 100;
			this.colTrim.Name = "colTrim";
			// 
			// btnApplyWidths
			// 
			this.btnApplyWidths.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnApplyWidths.Location = new System.Drawing.Point(319, 231);
			this.btnApplyWidths.Name = "btnApplyWidths";
			this.btnApplyWidths.Size = new System.Drawing.Size(76, 23);
			this.btnApplyWidths.TabIndex = 16;
			this.btnApplyWidths.Text = "A&pply";
			this.btnApplyWidths.UseVisualStyleBackColor = true;
			this.btnApplyWidths.Click += new System.EventHandler(this.btnApplyWidths_Click);
			// 
			// cbxEncoding
			// 
			this.cbxEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.cbxEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxEncoding.FormattingEnabled = true;
			this.cbxEncoding.Location = new System.Drawing.Point(82, 233);
			this.cbxEncoding.Name = "cbxEncoding";
			this.cbxEncoding.Selected = "utf-8";
			this.cbxEncoding.Size = new System.Drawing.Size(231, 21);
			this.cbxEncoding.TabIndex = 15;
			this.cbxEncoding.SelectedIndexChanged += new System.EventHandler(this.cbxEncoding_SelectedIndexChanged);
			// 
			// lblEncoding
			// 
			this.lblEncoding.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblEncoding.AutoSize = true;
			this.lblEncoding.Location = new System.Drawing.Point(2, 236);
			this.lblEncoding.Name = "lblEncoding";
			this.lblEncoding.Size = new System.Drawing.Size(74, 13);
			this.lblEncoding.TabIndex = 14;
			this.lblEncoding.Text = "File &Encoding:";
			// 
			// ctlFieldWidths
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.cbxEncoding);
			this.Controls.Add(this.lblEncoding);
			this.Controls.Add(this.btnApplyWidths);
			this.Controls.Add(this.gvWidths);
			this.Name = "ctlFieldWidths";
			this.Size = new System.Drawing.Size(398, 257);
			((System.ComponentModel.ISupportInitialize)(this.gvWidths)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
