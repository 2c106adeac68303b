/*
 * Shows one row of a DataTable at a time as a two-column name/value grid, with buttons, a go-to
 * box and keyboard shortcuts to move between rows. Assigning OriginalTable builds a transposed
 * table with one row per source column, then GotoRow fills its value column with the chosen row's
 * values formatted by the configured display formats. The currentRowIndex field is shared by
 * GotoRow, CheckControls and the navigation handlers to decide which row is shown and which
 * buttons are enabled. When OwnsTable is set, the source table is disposed as the control's handle
 * is destroyed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Nordemex.MPP.Common;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.UI
{
    public partial class ctlGridCardNavigator : UserControl
    {
        /// <summary>
        /// Source table whose rows are navigated; assign it through OriginalTable so the grid is
        /// rebuilt.
        /// </summary>
        private DataTable originalTable;
        /// <summary>
        /// Bold copy of the grid font, applied to the name column.
        /// </summary>
        private Font boldFont = null;

        /// <summary>
        /// When true, DestroyHandle disposes the source table; the constructor resets it to false,
        /// so set it after construction.
        /// </summary>
        public bool OwnsTable { get; set; }

        public ctlGridCardNavigator(DataTable table)
        {
            InitializeComponent();

            // Font is kept across instances using Config
            this.gvMain.Font = BaseConfig.Cfg.QAGridFont;
            this.gvMain.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            if (boldFont == null)
                boldFont = new Font(this.gvMain.Font, FontStyle.Bold);
            // Column 0 is the name column bound to "name", so field names appear in bold.
            this.gvMain.Columns[0].DefaultCellStyle.Font = boldFont;

            gvMain.SetDefaultContextMenu();

            // Fonts and the context menu are set first; this assignment runs SetTable, which
            // builds the grid and shows the first row.
            this.OriginalTable = table;
            this.OwnsTable = false;
        }

        protected override void DestroyHandle()
        {
            // Clearing the property afterwards goes through the setter, so the grid's data source
            // is rebuilt as null.
            if (this.OwnsTable && this.OriginalTable != null)
            {
                Utilities.SafeDispose(this.OriginalTable, false);
                this.OriginalTable = null;
            }
            base.DestroyHandle();
        }

        public MyGrid Grid
        {
            get { return gvMain; }
        }

        public DataTable OriginalTable
        {
            get { return originalTable; }
            set
            {
                // Assigning the same table again does nothing, so the current row is kept.
                if (originalTable != value)
                {
                    originalTable = value;
                    SetTable();
                }
            }
        }
        /// <summary>
        /// -1 means no row has been shown yet; the label then reads row 0.
        /// </summary>
        int currentRowIndex = -1;
        private void CheckControls()
        {
            // With no transposed table, the whole navigation panel is disabled.
            bool enabled = this.gvMain.DataSource != null;
            this.pnlNavigation.Enabled = enabled;
            if (enabled)
            {
                int totalRows = TotalRows;
                this.btnFirst.Enabled = this.currentRowIndex > 0;
                this.btnPrev.Enabled = this.currentRowIndex > 0;
                // Example with 5 rows: at index 0 First and Previous are off; at index 4 Next and
                // Last are off.
                this.btnNext.Enabled = totalRows > 0 && this.currentRowIndex < totalRows - 1;
                this.btnLast.Enabled = totalRows > 0 && this.currentRowIndex < totalRows - 1;
                // Jumping to a row is only offered when there is more than one row.
                this.edtGoTo.Enabled = totalRows > 1;
                this.btnGo.Enabled = totalRows > 1;
            }
        }
        private DataTable CreateTransposedTable()
        {
            DataTable tempTable = null;
            if (this.OriginalTable != null)
            {
                // Both columns are untyped, so they hold strings; the value column starts as
                // DBNull for every field.
                tempTable = new DataTable("transposed");
                tempTable.Columns.Add("name");
                tempTable.Columns.Add("value");
                foreach (DataColumn column in this.OriginalTable.Columns)
                    tempTable.Rows.Add(column.ColumnName, System.DBNull.Value);
            }

            return tempTable;

        }
        private void SetTable()
        {
            this.gvMain.DataSource = CreateTransposedTable(); ;
            // Value is moved to the current lower bound before the range is changed to
            // 1..TotalRows.
            this.edtGoTo.Value = this.edtGoTo.Minimum;
            this.edtGoTo.Minimum = 1;
            this.edtGoTo.Maximum = this.TotalRows;
            // With an empty source table index 0 fails the bounds check in GotoRow, so all values
            // stay null.
            GotoRow(0);
        }
        private int TotalRows
        {
            get { return this.OriginalTable == null ? 0 : this.OriginalTable.Rows.Count; }
        }
        private void GotoRow(int rowIndex)
        {
            // This is the transposed table created by SetTable, or null when there is no source
            // table.
            DataTable tempTable = (DataTable)this.gvMain.DataSource;
            try
            {
                if (tempTable != null)
                {
                    // Loading is suspended for the bulk update and always resumed by EndLoadData
                    // in the finally block.
                    tempTable.BeginLoadData();

                    // clear all
                    foreach (DataRow row in tempTable.Rows)
                        row[1] = System.DBNull.Value;
                }

                // An index outside 0..TotalRows-1 leaves every value DBNull and currentRowIndex
                // unchanged.
                if (this.OriginalTable != null && tempTable != null && rowIndex > -1 && rowIndex < this.TotalRows)
                {
                    currentRowIndex = rowIndex;
                    DataRow row = this.OriginalTable.Rows[rowIndex];
                    // Row i of the transposed table matches column i of the source, since rows
                    // were added in column order.
                    object[] rowContent = row.ItemArray;
                    for(int i = 0; i < rowContent.Length; i++)
                         if (!StringUtils.IsNull(rowContent[i]))
                         {
                             // Null values are skipped and stay DBNull; any type without a
                             // configured format keeps its ToString text.
                             string text = rowContent[i].ToString();     // default is same as return value

                             // Date/Time handling
                             if (this.OriginalTable.Columns[i].DataType == typeof(DateTime))
                             { 
                                 if (!string.IsNullOrEmpty(BaseConfig.Cfg.QADateTimeFormat))
                                     text = ((DateTime)rowContent[i]).ToString(BaseConfig.Cfg.QADateTimeFormat);
                             }
                             else if (DataTypesHelper.SysIsNumericType(this.OriginalTable.Columns[i].DataType))     // handle numeric display formats
                             { 
                                 if (DataTypesHelper.SysIsIntegralType(this.OriginalTable.Columns[i].DataType))  // integer: handle int display format
                                 { 
                                     if (!string.IsNullOrEmpty(BaseConfig.Cfg.QAIntFormat))  // not empty: need to reformat
                                     { 
                                         // Integral values go through double before formatting;
                                         // for example 1234 with a format of "N0" becomes "1,234"
                                         // under an English culture.
                                         double n = Convert.ToDouble(rowContent[i]);
                                         text = n.ToString(BaseConfig.Cfg.QAIntFormat);
                                     }
                                 }
                                 else if (!string.IsNullOrEmpty(BaseConfig.Cfg.QANumericFormat))  // double or other numeric value: handle double display format
                                     text = Convert.ToDouble(rowContent[i]).ToString(BaseConfig.Cfg.QANumericFormat);
                             }

                             // finally, assign
                             tempTable.Rows[i][1] = text;
                         }
                }
            }
            finally
            {
                if (tempTable != null)
                {
                    tempTable.EndLoadData();
                    // Accepting changes leaves the rewritten rows in the unchanged state.
                    tempTable.AcceptChanges();
                }

                // The label is 1-based: index 2 of a 10-row table shows "Row 3 of 10".
                this.lblTotalRows.Text = string.Format("Row {0} of {1}", currentRowIndex < 0 ? 0 : currentRowIndex + 1, this.TotalRows);
                CheckControls();
            }
        }

        private void btnFirst_Click(object sender, EventArgs e)
        {
            // Each click handler repeats the bounds rule from CheckControls, so a call at the edge
            // does not reload the row.
            if (currentRowIndex > 0)
                GotoRow(0);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (currentRowIndex > 0)
                GotoRow(currentRowIndex - 1);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (currentRowIndex < this.TotalRows - 1)
                GotoRow(currentRowIndex + 1);
        }

        private void btnLast_Click(object sender, EventArgs e)
        {
            if (currentRowIndex < this.TotalRows - 1)
                GotoRow(this.TotalRows - 1);
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            // The go-to box is 1-based; the value is turned into a 0-based row index.
            if (edtGoTo.Value > 0 && edtGoTo.Value <= TotalRows)
                GotoRow(Convert.ToInt32(edtGoTo.Value) - 1);
        }

        private void ctlGridCardNavigator_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+Left moves to the previous row, Ctrl+Left to the first, Alt+Right to the next
            // and Ctrl+Right to the last; this handler serves both the grid and the control.
            if (e.Alt || e.Control)		// only if ALT or CTRL pressed
                switch (e.KeyCode)
                {
                    case Keys.Left: if (e.Alt) this.btnPrev.PerformClick(); else this.btnFirst.PerformClick(); e.Handled = true; break;
                    case Keys.Up: break;
                    case Keys.Right: if (e.Alt) this.btnNext.PerformClick(); else this.btnLast.PerformClick(); e.Handled = true; break;
                }
        }

        private void edtGoTo_KeyDown(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the go-to box acts as clicking Go.
            if (e.KeyCode == Keys.Return) 
                this.btnGo.PerformClick();
        }

        private void gvMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Empty fields, including every value when no row is shown, are drawn as "NULL" in
            // grey on light yellow.
            if (e.Value == DBNull.Value)
            {
                e.Value = "NULL";
                e.CellStyle.BackColor = Color.LightYellow;
                e.CellStyle.ForeColor = Color.DimGray;
            }
        }

        private void gvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are swallowed instead of raising an exception.
            e.ThrowException = false;
        }

        public DataObject GetContentToDrag()
        {
            // Copies the selected cells without header text, as set in the constructor.
            DataObject obj = this.gvMain.GetClipboardContent();
            return obj;
        }



        /// <summary>
        /// Copy/Paste the data cell content into the SQL editor
        /// Inserts only column name + string values of the selected cell as Literal into  SQL editor
        /// </summary>
        public string GetGridDoubleClickText(DataGridViewCellEventArgs e, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            // Returns an empty string unless a source table exists and the clicked cell has text;
            // the grid row index equals the source column index.
            var result = string.Empty;

            if (this.OriginalTable != null)
            {
                var sender = gvMain[e.ColumnIndex, e.RowIndex];
                var text = StringUtils.Coalesce(sender.Value, string.Empty).ToString();
                if (text.Length > 0)
                {
                    if (e.ColumnIndex == 1)
                    {
                        if (BaseConfig.Cfg.QAInsertGridCell)
                        {
                            // Date values are read from the source row, not the displayed text, so
                            // the inserted literal always uses yyyy-MM-dd HH:mm:ss whatever
                            // QADateTimeFormat is.
                            if (this.OriginalTable.Columns[e.RowIndex].DataType == typeof(DateTime))
                                text = string.Format("'{0}'", ((DateTime)this.OriginalTable.Rows[currentRowIndex][e.RowIndex]).ToString("yyyy-MM-dd HH:mm:ss"));
                            else if (this.OriginalTable.Columns[e.RowIndex].DataType == typeof(string))    // verified - Greenplum handles strings only with single quotes
                                text = string.Format("'{0}'", SqlUtils.DoubleStringQuotes(text));

                            // Values of other types are inserted as their displayed text without
                            // quotes.
                            result = text;
                        }
                    }
                    else if (BaseConfig.Cfg.QAInsertGridColumnName)
                        result = FormattingUtils.FormatColumnForSQLEditor(SqlUtils.GetQuotedIdentifier(text, false, isLowerCaseServer, isCaseSensitiveServer));
                }
            }

            return result;
        }

    }
}
