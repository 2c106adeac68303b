/*
 * A user control that edits a list of column definitions (name, data type, precision, scale,
 * nullability, key, default, comment) held in the Columns table of a ColumnsDataSet, through a
 * grid bound to that table and sorted by its Sequence field. Assigning Columns binds the grid and
 * the Data Type combo to the data set, hooks new-row numbering and renumbers the rows. Grid
 * events, the Up/Down buttons and deletions keep Sequence a gap-free 1..n run. ValidateData
 * commits any pending edit, checks each row, then the column count, then raises
 * AdditionalValidation. The visibility properties show or hide individual grid columns.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using System.Text;

namespace Nordemex.MPP.Data
{
    public partial class ctlEditColumns : UserControl
    {
        #region Private declarations

        /// <summary>
        /// Backs EnableAnyLength; grdMain_CellParsing reads it through the property to decide
        /// whether 0 and the word "any" are accepted.
        /// </summary>
        private bool enableAnyLength;
        /// <summary>
        /// Read directly by ValidateData: only a table needs at least one column.
        /// </summary>
        private bool isTable = true;
        private bool showColumnComments = true;
        private bool showPK = true;
        private bool showDefault = true;
        private bool showIsNull = true;

        #endregion

        #region Events

        /// <summary>
        /// Raised by ValidateData only after every built-in check has passed; the handler reports
        /// failure through the args it receives.
        /// </summary>
        public event AdditionalValidationEventHandler AdditionalValidation;

        #endregion

        #region Initialization
        /// <summary>
        /// Starts with no data set bound, so Columns = null leaves the grid empty and CheckControls
        /// disables both move buttons.
        /// </summary>
        public ctlEditColumns()
        {
            InitializeComponent();
            // Runs after InitializeComponent because colDataType is created there; the template
            // copies the column's drop-down limit so the custom cell keeps it.
            colDataType.CellTemplate = new DataTypeCell { MaxDropDownItems = colDataType.MaxDropDownItems };

            EnableAnyLength = false;
            IsTable = true;
            Columns = null;
            ShowColumnComments = true;

            grdMain.AutoGenerateColumns = false;
        }
        /// <summary>
        /// Binds the given data set straight away, so the grid is filled and sorted before the
        /// control is shown.
        /// </summary>
        public ctlEditColumns(ColumnsDataSet columns, bool enableAnyLength, bool isTable)
        {

            InitializeComponent();
            colDataType.CellTemplate = new DataTypeCell { MaxDropDownItems = colDataType.MaxDropDownItems };

            EnableAnyLength = enableAnyLength;
            IsTable = isTable;
            Columns = columns;
            ShowColumnComments = true;

            grdMain.AutoGenerateColumns = false;
        }

        /// <summary>
        /// The Data Type combo's cell: it shows the name of the type whose ID the row holds, and gives
        /// back the ID of the name picked, as .NET's combo cell does by itself; Mono's shows and returns
        /// the raw value, so a type could neither be read nor picked there.
        /// </summary>
        private class DataTypeCell : DataGridViewComboBoxCell
        {
            /// <summary>
            /// Linear scan of the combo's DataTypes table for the first row whose column equals the
            /// value, compared with object Equals, so a boxed value of another numeric type (a long
            /// against an int) does not match; returns null with no table bound or a null value.
            /// </summary>
            private DataRow FindType(string column, object value)
            {
                DataTable types = DataSource as DataTable;
                if (types != null && value != null)
                    foreach (DataRow type in types.Rows)
                        if (Equals(type[column], value))
                            return type;
                return null;
            }

            /// <summary>
            /// Declares the cell value as an int, the type of a DataTypeID.
            /// </summary>
            public override Type ValueType
            {
                get { return typeof(int); }
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter,
                TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                // Maps an ID to its display name, e.g. the ID of a type row shows that row's Name;
                // DBNull or an unknown ID falls through to the base formatting.
                DataRow type = FindType(ValueMember, value);
                return type != null ? type[DisplayMember] : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                // The reverse of GetFormattedValue: finds the row by display name and returns its
                // ID; a text with no matching name goes to the base parser.
                DataRow type = FindType(DisplayMember, formattedValue);
                return type != null ? type[ValueMember] : base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                // the drop-down starts at the row's type
                DataGridView.EditingControl.Text = Convert.ToString(initialFormattedValue);
            }
        }
        #endregion

        #region Properties


        /// <summary>
        /// Enables 'ANY' length/precision option
        /// </summary>
        public bool EnableAnyLength
        {
            // Only the field is returned; the label is updated by the setter.
            get { return this.enableAnyLength; }
            set
            {
                this.enableAnyLength = value;
                lblAny.Visible = value;
            }
        }
        /// <summary>
        /// Hides or shows the PK, Null and Default columns together, overwriting whatever ShowPK,
        /// ShowIsNullable and ShowDefault set before; whichever setter runs last decides a column's
        /// visibility.
        /// </summary>
        public bool IsTable
        {
            get { return this.isTable; }
            set
            {
                this.isTable = value;
                grdMain.Columns[colPK.Name].Visible = isTable;
                grdMain.Columns[colNullable.Name].Visible = isTable;
                grdMain.Columns[colDefault.Name].Visible = isTable;
            }
        }
        /// <summary>
        /// Hides or shows the Comment column.
        /// </summary>
        public bool ShowColumnComments
        {
            get { return this.showColumnComments; }
            set
            {
                this.showColumnComments = value;
                grdMain.Columns[colComment.Name].Visible = showColumnComments;
            }
        }
        public bool ShowPK
        {
            get { return this.showPK; }
            set
            {
                this.showPK = value;
                grdMain.Columns[colPK.Name].Visible = showPK;
            }
        }
        public bool ShowDefault
        {
            get { return this.showDefault; }
            set
            {
                this.showDefault = value;
                grdMain.Columns[colDefault.Name].Visible = showDefault;
            }
        }
        public bool ShowIsNullable
        {
            get { return this.showIsNull; }
            set
            {
                this.showIsNull = value;
                grdMain.Columns[colNullable.Name].Visible = showIsNull;
            }
        }
        public bool AllowAddRows
        {
            get { return grdMain.AllowUserToAddRows; }
            set { grdMain.AllowUserToAddRows = value; }
        }
        public bool AllowDeleteRows
        {
            get { return grdMain.AllowUserToDeleteRows; }
            set { grdMain.AllowUserToDeleteRows = value; }
        }
        public bool ShowControlsPanel
        {
            get { return pnlControls.Visible; }
            set { pnlControls.Visible = value; }
        }
        /// <summary>
        /// Enables Up everywhere but the first grid row and Down everywhere but the last, e.g. with
        /// five rows index 0 disables Up and index 4 disables Down; with no data source or no
        /// current row both are disabled.
        /// </summary>
        public void CheckControls()
        {
            bool canSort = grdMain.DataSource != null && grdMain.CurrentRow != null;
            btnUp.Enabled = canSort && grdMain.CurrentRow.Index > 0;
            btnDown.Enabled = canSort && grdMain.CurrentRow.Index < grdMain.Rows.Count - 1;

        }

        /// <summary>
        /// Returns the grid's data source cast to ColumnsDataSet, or null when nothing is bound.
        /// </summary>
        public ColumnsDataSet Columns
        {
            get 
            {
                if (grdMain.DataSource != null)
                    return (ColumnsDataSet)grdMain.DataSource;

                return null;
            }
            set 
            {
                if (grdMain.DataSource != null)
                {
                    // The old source is detached from the grid before it is disposed, so the grid
                    // never keeps a disposed object as its source.
                    if (grdMain.DataSource is IDisposable)
                    {
                        IDisposable dataSource = (IDisposable)grdMain.DataSource;
                        grdMain.DataSource = null;
                        dataSource.Dispose();
                    }
                }

                if (value != null)
                {
                    // Renumbers live rows 1..n in sequence order and skips deleted ones, e.g.
                    // sequences 5, 9 and 12 become 1, 2 and 3.
                    AssignSequences(value);
                    value.Columns.TableNewRow += Columns_TableNewRow;

                    // The combo gets its lookup table and member names before the grid is bound,
                    // so the cells can turn IDs into names as soon as rows appear.
                    colDataType.DataSource = value.DataTypes;
                    colDataType.DataPropertyName = "DataTypeID";
                    colDataType.DisplayMember = "Name";
                    colDataType.ValueMember = "DataTypeID";

                    grdMain.DataSource = value;
                    grdMain.DataMember = "Columns";

                    // Sorting on colSequence makes grid order follow Sequence; swapping two rows'
                    // Sequence values is what moves them.
                    grdMain.Sort(grdMain.Columns["colSequence"], ListSortDirection.Ascending);
                }

                // Also runs when value is null, so the buttons are disabled once the grid is
                // cleared.
                CheckControls();
                                
            }
        }

        /// <summary>
        /// Select with an empty filter returns the table's rows sorted by Sequence; the running
        /// counter gives each live row its position.
        /// </summary>
        private void AssignSequences(ColumnsDataSet value)
        {
            int sequence = 0;
            int temp;

            foreach (ColumnsDataSet.ColumnsRow row in value.Columns.Select(string.Empty, "Sequence ASC"))
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;

                temp = ++sequence;
                // A value is written only when it differs, so rows already numbered right are not
                // marked Modified and do not count toward IsModified.
                if (row.Sequence != temp) row.Sequence = temp;
            }
        }

        #endregion

        #region Event Handlers


        private void grdMain_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // Rows.Count still includes the new row being created, so with three rows above it the
            // new one gets 4.
            e.Row.Cells["colSequence"].Value = grdMain.Rows.Count;
        }

        private void grdMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Errors raised outside commit, such as while formatting a cell for display, are
            // ignored with Cancel left false.
            e.Cancel = false;

            if (e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
            {
                MessageBox.Show(this.TopLevelControl, e.Exception.Message, "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
        }
        private void grdMain_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {

            // Only int-typed cells with some text are checked, i.e. Precision and Scale; other
            // cells and empty text keep the default parsing.
            if (!string.IsNullOrEmpty(e.Value.ToString()) && e.DesiredType == typeof(int))
            {
                int result = 0;
                bool b = int.TryParse(e.Value.ToString(), out result);

                // Reads as (b && EnableAnyLength) ? result >= 0 : result > 0; "0" passes only when
                // ANY is enabled, "-3" never passes, and unparsed text gives result 0 and so
                // fails.
                bool valid = b && EnableAnyLength ? result >= 0 : result > 0;

                if (!b && EnableAnyLength)
                {
                    // With ANY enabled an unparsable text is accepted only if it is "any" in any
                    // letter case, stored as 0, e.g. "ANY" becomes 0.
                    valid = string.Compare(e.Value.ToString(), "any", true) == 0;
                    if (valid)
                    {
                        e.Value = 0;
                        e.ParsingApplied = true;
                    }
                }

                if (!valid)
                {
                    // A rejected entry is replaced by an empty string rather than raising an
                    // error.
                    e.Value = string.Empty;
                    e.ParsingApplied = true;
                }
            }
        }
        #endregion


        #region Implementation

        /// <summary>
        /// Counts live rows whose name matches case-insensitively, e.g. "Id" and "ID" count 2; the
        /// count includes the row being checked, so 1 means unique.
        /// </summary>
        private int GetNameCount(string name)
        {
            int result = 0;
            ColumnsDataSet dst = Columns;
            if (dst != null)
            {
                foreach (ColumnsDataSet.ColumnsRow row in dst.Columns)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;

                    if (string.Compare(row.Name, name, true) == 0)
                        result++;
                }
            }

            return result;
        }
        /// <summary>
        /// Shows error dialogs; the bool overload with true only sets error texts.
        /// </summary>
        public bool ValidateData()
        {
            return ValidateData(false);
        }

        public bool ValidateData(bool silent)
        {
            // A failing EndEdit skips every row check but still leaves isValid false, so
            // AdditionalValidation is not raised either.
            bool isValid = grdMain.EndEdit();

            if (isValid)
            {
                // Clears error marks left by an earlier call before new ones are set.
                for (int i = 0; i < grdMain.Rows.Count && isValid != false; i++)
                {
                    grdMain.Rows[i].ErrorText = null;
                    for (int j = 0; j < grdMain.Rows[i].Cells.Count; j++)
                    {
                        grdMain.Rows[i].Cells[j].ErrorText = null;
                    }
                }

                int columnCount = 0;

                // Stops after the first invalid row, so at most one row carries errors and one
                // dialog is shown.
                for (int i = 0; i < grdMain.Rows.Count && isValid != false; i++)
                {
                    // Grid rows with no bound DataRowView are passed over and not counted as
                    // columns.
                    DataRowView view = grdMain.Rows[i].DataBoundItem as DataRowView;
                    if (view != null)
                    {
                        columnCount++;
                        ColumnsDataSet.ColumnsRow row = view.Row as ColumnsDataSet.ColumnsRow;

                        bool isRowValid = !string.IsNullOrEmpty(row.Name);

                        bool isUnique = true;
                        bool isValidIdentifier = true;

                        if (isRowValid)
                        {
                            isUnique = GetNameCount(row.Name) <= 1;
                            isValidIdentifier = SqlUtils.IsValidIdentifier(row.Name);
                        }


                        // No DataTypeID (a row the grid added), or one of zero or less, means no type has been chosen.
                        bool isTypeValid = !row.IsDataTypeIDNull() && row.DataTypeID > 0;


                        // The row fails when its name is empty, its name is shared with another
                        // live row, or it has no data type.
                        isValid = isRowValid && isUnique && isTypeValid;

                        

                        // Name messages form an else-if chain, so only the first name problem is
                        // reported; a missing type is reported in addition.
                        if (!isValid)
                        {
                            StringBuilder errors = new StringBuilder();
                            if (!isRowValid)
                            {
                                errors.Append("Please specify the name").AppendLine();
                                // Cell 1 is the Name column and cell 2 the Data Type column,
                                // following the order the columns were added to the grid.
                                grdMain.Rows[i].Cells[1].ErrorText = "Please specify the name";
                            }
                            else if (!isValidIdentifier)
                            {
                                errors.Append("Please specify a valid name").AppendLine();
                                grdMain.Rows[i].Cells[1].ErrorText = "Please specify a valid name";
                            }
                            else if (!isUnique)
                            {
                                errors.Append("Please specify a unique name").AppendLine();
                                grdMain.Rows[i].Cells[1].ErrorText = "Please specify a unique name";
                            }

                            if (!isTypeValid)
                            {
                                errors.Append("Please specify the data type").AppendLine();
                                grdMain.Rows[i].Cells[2].ErrorText = "Please specify the data type";
                            }


                            grdMain.Rows[i].ErrorText = errors.ToString().TrimEnd();

                            if(!silent)
                            Utilities.ShowError("Invalid Input", "Please correct the errors before contining.\r\n\r\n{0}", grdMain.Rows[i].ErrorText);
                        }


                    }
                }


                // Views can be saved with no columns; a table cannot.
                if (isTable && columnCount == 0)
                {
                    isValid = false;
                    if (!silent)
                        Utilities.ShowError("Invalid Input", "Please specify one or more columns.");
                }
            }

            if (isValid && AdditionalValidation != null)
            {
                // IsValid starts true, so a handler that leaves it alone passes the check.
                AdditionalValidationEventArgs e = new AdditionalValidationEventArgs();
                AdditionalValidation(this, e);

                isValid = e.IsValid;
                if (!isValid && !silent)
                    Utilities.ShowError("Invalid Input", e.ErrorMessage);
            }

            return isValid;
        }

        private void grdMain_SelectionChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Swaps the Sequence values of two bound rows; the sorted grid then shows them in each
        /// other's place. Both indexes must be grid rows; a row with no bound item is left alone.
        /// </summary>
        private void ExchangeRows(int index1, int index2)
        {

            DataRowView row1 = (DataRowView)grdMain.Rows[index1].DataBoundItem;
            DataRowView row2 = (DataRowView)grdMain.Rows[index2].DataBoundItem;

            if (row1 != null && row2 != null)
            {
                if (row1.Row != null && row2.Row != null)
                {
                    ColumnsDataSet.ColumnsDataTable column = Columns.Columns;

                    // BeginLoadData suspends notifications, index upkeep and constraints during
                    // the two writes, so the table is not resorted between them.
                    column.BeginLoadData();
                    ColumnsDataSet.ColumnsRow colRow1 = row1.Row as ColumnsDataSet.ColumnsRow;
                    ColumnsDataSet.ColumnsRow colRow2 = row2.Row as ColumnsDataSet.ColumnsRow;

                    int seq = colRow1.Sequence;
                    colRow1.Sequence = colRow2.Sequence;
                    colRow2.Sequence = seq;

                    column.EndLoadData();
                }
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // Relies on CheckControls having disabled Up on the first row, where index - 1 would
            // be -1.
            ExchangeRows(grdMain.CurrentRow.Index, grdMain.CurrentRow.Index - 1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // Relies on CheckControls having disabled Down on the last row, where index + 1 would
            // be past the end.
            ExchangeRows(grdMain.CurrentRow.Index, grdMain.CurrentRow.Index + 1);
        }

        private void grdMain_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Closes the gap the deleted row leaves, e.g. deleting 2 of 1, 2, 3 leaves 1, 2.
            AssignSequences(Columns);
        }
        #endregion

        #region Public methods

        public bool IsModified
        {
            get
            {
                // Counts every pending change in the data set, renumbering of sequences included.
                return Columns.HasChanges();
            }
        }
        #endregion


        /// <summary>
        /// Additional validation event arguments
        /// </summary>
        public class AdditionalValidationEventArgs : EventArgs
        {
            /// <summary>
            /// Gets or sets value indicating whether additional validation is successful
            /// </summary>
            public bool IsValid { get; set; }

            /// <summary>
            /// Gets or sets error message
            /// </summary>
            public string ErrorMessage { get; set; }

            public AdditionalValidationEventArgs()
            {
                // Defaults to a pass with no message, so only a handler that finds a problem needs
                // to set anything.
                this.IsValid = true;
                this.ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Additional validation event handler
        /// </summary>
        public delegate void AdditionalValidationEventHandler(object sender, AdditionalValidationEventArgs e);



        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Blanks out Precision and Scale when they hold no value or a negative one; any
                // exception while formatting is swallowed.
                if (e.ColumnIndex == colPrecision.Index || e.ColumnIndex == colScale.Index)
                {

                    int val = -1;
                    if (e.Value != null && e.Value != DBNull.Value)
                    {
                        // TryParse sets val to 0 when it fails, so unparsable text is shown as is;
                        // only null, DBNull and negative numbers stay below 0.
                        int.TryParse(e.Value.ToString(), out val);
                    }

                    if (val < 0)
                    {
                        e.Value = string.Empty;
                        e.FormattingApplied = true;
                    }
                }
            }
            catch{ }
        }

        private void grdMain_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            // Renumbers after the grid adds a row so its Sequence follows the others.
            AssignSequences(Columns);
        }

        private void Columns_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // A row the grid makes comes after the others (Mono's grid raises no DefaultValuesNeeded
            // and may commit it untyped); DefaultValuesNeeded and AssignSequences number it.
            ((ColumnsDataSet.ColumnsRow)e.Row).Sequence = ((DataTable)sender).Rows.Count + 1;
        }

        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Mono's grid fails on a typed new row still pending when its edit ends: it is committed here.
            if (e.RowIndex == grdMain.NewRowIndex && grdMain.Rows[e.RowIndex].DataBoundItem != null)
                grdMain.BindingContext[grdMain.DataSource, grdMain.DataMember].EndCurrentEdit();
        }

        private void grdMain_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            // A row that reaches validation with no Sequence gets the row count less the new-row
            // placeholder, e.g. 2 when the grid shows three rows, or 1 when it shows only one.
            if (grdMain.Rows[e.RowIndex].Cells[colSequence.Name].Value == DBNull.Value)
            {
                grdMain.Rows[e.RowIndex].Cells[colSequence.Name].Value = grdMain.Rows.Count == 1 ? 1 : grdMain.Rows.Count - 1;
            }
        }
    }
}
