/*
 * Edits a caller-supplied list of SQL parameter descriptions in a grid. Assigning ParamsCollection
 * copies each ParameterInfo into a row of a new DataTable (name, value, type as an int, and the
 * object itself) bound to the grid, with the type column drawing names from a shared static table.
 * Reading ParamsCollection writes the grid's text back into those same ParameterInfo objects
 * through SqlUtils. Entering the value column shows a narrow history combo at the cell's right
 * edge; opening it lists type-checked values from the parameter's current value and history, and
 * date or time types add an entry that swaps in a DateTimePicker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
namespace Nordemex.MPP.UI
{
    public class ctlParameterEditor : UserControl
    {
        #region Custom Tyoes

        /// <summary>
        /// Combo entry that opens the date picker instead of copying text into the cell; ToString
        /// returns Name so the combo shows that label.
        /// </summary>
        private class CustomEditItem
        {
            public string Name { get; set; }
            public DataRow Row { get; set; }
            public DbType Type { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        #endregion

        #region Constants

        /// <summary>
        /// Columns of the static types table; ParamTypeTypeColumn holds the DbType as an int and is
        /// the combo column's ValueMember, so it must match the int stored in the grid table's Type
        /// column.
        /// </summary>
        private const string ParamTypeTypeColumn = "Type";
        private const string ParamTypeNameColumn = "Name";
        /// <summary>
        /// Columns of the grid table built by ListToTable; the first three equal the
        /// DataPropertyName values given to the grid columns in InitializeComponent, which is how
        /// cells find their data.
        /// </summary>
        private const string ParamNameColumn = "Name";
        private const string ParamValueColumn = "Value";
        private const string ParamTypeColumn = "Type";
        private const string ParamObjectColumn = "ParameterObject";

        #endregion

        #region Declarations

        /// <summary>
        /// Shared by every instance and created on the first read of TypesTable.
        /// </summary>
        private static DataTable typesTable;

        /// <summary>
        /// Null until the setter is first used; the ParameterInfo objects in it are also stored in
        /// each grid row and are updated in place by UpdateParameterValues.
        /// </summary>
        private List<SqlUtils.ParameterInfo> parameters;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox_Params;
        private DataGridView dgvMain;
        private ComboBox cbxHistory;
        private DataGridViewTextBoxColumn colParamName;
        private DataGridViewTextBoxColumn colParamValue;
        private DataGridViewComboBoxColumn colParamType;
        private DataGridViewTextBoxColumn colParameterObject;
        /// <summary>
        /// Hidden picker laid over the value cell while a pick entry is being edited.
        /// </summary>
        private DateTimePicker edtDateTime;

        #endregion

        #region Events

        /// <summary>
        /// Raised through OnModified from the ParamsCollection setter and from the end of each grid
        /// cell edit.
        /// </summary>
        public event EventHandler Modified;
        
        #endregion

        #region Constructor - Destructor

        public ctlParameterEditor()
        {
            InitializeComponent();
            // Turned off so only the four designer columns show, rather than the grid generating
            // its own from the bound table's columns.
            this.dgvMain.AutoGenerateColumns = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The history combo and date picker sit inside the group box on top of the grid, hidden,
        /// and are moved by AdjustHistorySize. The value column is index 1 and the name column
        /// index 0, which CellEnter, SelectionChanged and IsInputValid rely on.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            this.groupBox_Params = new GroupBox();
            this.edtDateTime = new DateTimePicker();
            this.cbxHistory = new ComboBox();
            this.dgvMain = new DataGridView();
            this.colParamName = new DataGridViewTextBoxColumn();
            this.colParamValue = new DataGridViewTextBoxColumn();
            this.colParamType = new DataGridViewComboBoxColumn();
            this.colParameterObject = new DataGridViewTextBoxColumn();
            this.groupBox_Params.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) this.dgvMain).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_Params
            // 
            this.groupBox_Params.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox_Params.Controls.Add(this.edtDateTime);
            this.groupBox_Params.Controls.Add(this.cbxHistory);
            this.groupBox_Params.Controls.Add(this.dgvMain);
            this.groupBox_Params.Location = new Point(5, 0);
            this.groupBox_Params.Margin = new Padding(5, 0, 5, 0);
            this.groupBox_Params.Name = "groupBox_Params";
            this.groupBox_Params.Size = new Size(534, 291);
            this.groupBox_Params.TabIndex = 0;
            this.groupBox_Params.TabStop = false;
            this.groupBox_Params.Text = "Parameters";
            // 
            // edtDateTime
            // 
            this.edtDateTime.Format = DateTimePickerFormat.Short;
            this.edtDateTime.Location = new Point(299, 86);
            this.edtDateTime.Name = "edtDateTime";
            this.edtDateTime.Size = new Size(200, 20);
            this.edtDateTime.TabIndex = 2;
            this.edtDateTime.Visible = false;
            this.edtDateTime.Leave += new EventHandler(this.edtDateTime_Leave);
            // 
            // cbxHistory
            // 
            this.cbxHistory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxHistory.FlatStyle = FlatStyle.System;
            this.cbxHistory.FormattingEnabled = true;
            this.cbxHistory.Location = new Point(309, 165);
            this.cbxHistory.MaxDropDownItems = 25;
            this.cbxHistory.Name = "cbxHistory";
            this.cbxHistory.Size = new Size(16, 21);
            this.cbxHistory.TabIndex = 1;
            this.cbxHistory.Visible = false;
            this.cbxHistory.DropDown += new EventHandler(this.cbxHistory_DropDown);
            this.cbxHistory.SelectedIndexChanged += new EventHandler(this.cbxHistory_SelectedIndexChanged);
            this.cbxHistory.DropDownClosed += new EventHandler(this.cbxHistory_DropDownClosed);
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = Color.WhiteSmoke;
            this.dgvMain.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgvMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvMain.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvMain.BackgroundColor = SystemColors.ButtonFace;
            this.dgvMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(new DataGridViewColumn[] {
                this.colParamName,
                this.colParamValue,
                this.colParamType,
                this.colParameterObject});
            this.dgvMain.Location = new Point(6, 19);
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowHeadersWidth = 40;
            this.dgvMain.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMain.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvMain.Size = new Size(522, 266);
            this.dgvMain.TabIndex = 0;
            this.dgvMain.CellEndEdit += new DataGridViewCellEventHandler(this.dgvMain_CellEndEdit);
            this.dgvMain.CellEnter += new DataGridViewCellEventHandler(this.dgvMain_CellEnter);
            this.dgvMain.DataError += new DataGridViewDataErrorEventHandler(this.dgvMain_DataError);
            this.dgvMain.SelectionChanged += new EventHandler(this.dgvMain_SelectionChanged);
            this.dgvMain.KeyDown += new KeyEventHandler(this.dgvMain_KeyDown);
            // 
            // colParamName
            // 
            this.colParamName.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colParamName.DataPropertyName = "Name";
            this.colParamName.HeaderText = "Name";
            this.colParamName.MaxInputLength = 512;
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.Width = 190;
            // 
            // colParamValue
            // 
            this.colParamValue.DataPropertyName = "Value";
            this.colParamValue.HeaderText = "Value";
            this.colParamValue.MaxInputLength = 512;
            this.colParamValue.Name = "colParamValue";
            // 
            // colParamType
            // 
            this.colParamType.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.colParamType.DataPropertyName = "Type";
            this.colParamType.DropDownWidth = 150;
            this.colParamType.HeaderText = "Type";
            this.colParamType.MaxDropDownItems = 25;
            this.colParamType.Name = "colParamType";
            // 
            // colParameterObject
            // 
            this.colParameterObject.DataPropertyName = "ParameterObject";
            this.colParameterObject.HeaderText = "Parameter Object";
            this.colParameterObject.Name = "colParameterObject";
            this.colParameterObject.ReadOnly = true;
            this.colParameterObject.Visible = false;
            // 
            // ctlParameterEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Params);
            this.Name = "ctlParameterEditor";
            this.Size = new Size(544, 292);
            this.Resize += new EventHandler(this.ctlParameterEditor_Resize);
            this.groupBox_Params.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) this.dgvMain).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Maps each offered DbType, stored as an int, to its display name; it has 16 rows, and the
        /// grid's Type combo shows the name for the int held in each row.
        /// </summary>
        private static DataTable TypesTable
        {
            get {
                if (typesTable == null) {
                    typesTable = new DataTable();
                    typesTable.Columns.Add(ParamTypeTypeColumn, typeof(int));
                    typesTable.Columns.Add(ParamTypeNameColumn);
                    typesTable.BeginLoadData();
                    typesTable.Rows.Add(new object[] { DbType.Byte, "Byte" });
                    typesTable.Rows.Add(new object[] { DbType.Boolean, "Boolean" });
                    typesTable.Rows.Add(new object[] { DbType.Date, "Date" });
                    typesTable.Rows.Add(new object[] { DbType.DateTime, "Date and time" });
                    typesTable.Rows.Add(new object[] { DbType.Decimal, "Numeric" });
                    typesTable.Rows.Add(new object[] { DbType.Double, "Double" });
                    typesTable.Rows.Add(new object[] { DbType.Int16, "Int 16" });
                    typesTable.Rows.Add(new object[] { DbType.Int32, "Int 32" });
                    typesTable.Rows.Add(new object[] { DbType.Int64, "Int 64" });
                    typesTable.Rows.Add(new object[] { DbType.SByte, "Signed byte" });
                    typesTable.Rows.Add(new object[] { DbType.String, "String" });
                    typesTable.Rows.Add(new object[] { DbType.Time, "Time" });
                    typesTable.Rows.Add(new object[] { DbType.UInt16, "Unsigned int 16" });
                    typesTable.Rows.Add(new object[] { DbType.UInt32, "Unsigned int 32" });
                    typesTable.Rows.Add(new object[] { DbType.UInt64, "Unsigned int 64" });
                    //Custom parameter type for values inserted as-is.
                    typesTable.Rows.Add(new object[] { DbType.Object, "Inserted 'As-Is'" });
                    typesTable.EndLoadData();
                    // Leaves all rows in the Unchanged state so the table starts with no pending
                    // changes.
                    typesTable.AcceptChanges();
                }
                return typesTable;
            }
        }

        /// <summary>
        /// The getter first writes grid edits back into the ParameterInfo objects, so it returns
        /// the same list instance that was assigned, with updated members. The setter assigns the
        /// combo's data source before the grid's so Type ints can resolve to names as rows bind.
        /// Assigning null unbinds the grid and leaves parameters null, so the getter then returns
        /// null.
        /// </summary>
        public List<SqlUtils.ParameterInfo> ParamsCollection
        {
            get {
                UpdateParameterValues();
                return parameters;
            }
            set {
                this.parameters = value;
                if (value != null) {
                    this.colParamType.DisplayMember = ParamTypeNameColumn;
                    this.colParamType.ValueMember = ParamTypeTypeColumn;
                    this.colParamType.DataPropertyName = ParamTypeColumn;
                    this.colParamType.DataSource = TypesTable;
                    //Converting collection to DataSource
                    this.dgvMain.DataSource = ListToTable();
                } else {
                    this.dgvMain.DataSource = null;
                }
                OnModified();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Walks the bound table in table order; each row's ParameterObject cell points at the
        /// original list entry, so no lookup by name is needed. The Type int is cast back to
        /// DbType, the value is turned to text with string.Empty as the Coalesce fallback, and
        /// SqlUtils converts that text to a typed value. Value, Type and StringValue are all
        /// overwritten on every call, even for rows the user never touched.
        /// </summary>
        private void UpdateParameterValues()
        {
            if (dgvMain.DataSource != null && dgvMain.DataSource is DataTable) {
                //Important: Need to validate data before updating becase invalid enum conversion will fail.
                foreach (DataRow row in (dgvMain.DataSource as DataTable).Rows) {
                    var paramType = (DbType) row[ParamTypeColumn];
                    var stringValue = StringUtils.Coalesce(row[ParamValueColumn], string.Empty).ToString();
                    var downValue = SqlUtils.ParameterValueFromString(paramType, stringValue);
                    var origParam = (SqlUtils.ParameterInfo) row[ParamObjectColumn];
                    origParam.Value = downValue;
                    origParam.Type = paramType;
                    origParam.StringValue = stringValue;
                }
            }
        }

        /// <summary>
        /// Value is typed object so it can keep an incoming value of any type, and Type is stored
        /// as an int to match TypesTable's ValueMember; an empty list gives an empty table.
        /// </summary>
        private DataTable ListToTable()
        {
            //Converting collection to data table
            var table = new DataTable();
            table.Columns.Add(ParamNameColumn, typeof(string));
            table.Columns.Add(ParamValueColumn, typeof(object));
            table.Columns.Add(ParamTypeColumn, typeof(int));
            table.Columns.Add(ParamObjectColumn, typeof(SqlUtils.ParameterInfo));
            table.BeginLoadData();
            foreach (var increasingParam in parameters) {
                table.Rows.Add(increasingParam.Name, increasingParam.Value, (int) increasingParam.Type, increasingParam);
            }
            table.EndLoadData();
            table.AcceptChanges();
            // Does nothing if the grid has no current cell.
            AdjustHistorySize(cbxHistory, false);
            return table;
        }

        /// <summary>
        /// Returns true when nothing is bound. An edit in progress is ended first so its typed text
        /// reaches the row. Every row is checked, not stopping at the first failure;
        /// ValidateParameterValue reports a bad value by throwing ApplicationException, whose
        /// message becomes the error icon text on the name cell. Exceptions of other types are not
        /// caught here.
        /// </summary>
        public bool IsInputValid()
        {
            var allValid = true;
            if (dgvMain.DataSource != null && dgvMain.DataSource is DataTable) {
                if (dgvMain.EditingControl != null) {
                    dgvMain.EndEdit();
                }
                //Validating respresented data, not values collection.
                foreach (DataGridViewRow row in dgvMain.Rows) {
                    var sourceRow = (row.DataBoundItem as DataRowView).Row;
                    try {
                        // Clearing first removes the mark from a row that has been corrected since
                        // the last check.
                        row.Cells[0].ErrorText = null;
                        var paramType = (DbType)sourceRow[ParamTypeColumn];
                        var stringValue = StringUtils.Coalesce(sourceRow[ParamValueColumn], string.Empty).ToString();
                        SqlUtils.ValidateParameterValue(paramType, stringValue);
                    } catch (ApplicationException e) {
                        row.Cells[0].ErrorText = e.Message;
                        allValid = false;
                    }
                }
            }
            return allValid;
        }
        
        /// <summary>
        /// Column 1 is the value column, so the history button appears only while a value cell is
        /// current.
        /// </summary>
        private void dgvMain_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //This cell allows popup history editing
            if (e.ColumnIndex == 1) {
                AdjustHistorySize(cbxHistory, false);
                cbxHistory.Visible = true;
            } else {
                cbxHistory.Visible = false;
            }
        }

        /// <summary>
        /// Places control c against the right edge of the current cell and shows it. The
        /// grid-relative rectangle goes to screen and then to c's parent, since c lives in the
        /// group box while the grid is offset inside it. Collapsed width is 21; dropped down it is
        /// the cell width minus 2. Example: a cell at Left 196 and Width 300 with a border width of
        /// 1 gives x = 196+300-21-1 = 474 collapsed, and x = 197 with width 298 dropped down.
        /// </summary>
        private void AdjustHistorySize(Control c, bool droppedDown)
        {
            if (dgvMain.CurrentCell != null) {
                var cellRect = dgvMain.GetCellDisplayRectangle(dgvMain.CurrentCell.ColumnIndex, dgvMain.CurrentCell.RowIndex, false);
                //Needs to be translated to parent coordinates
                cellRect = dgvMain.RectangleToScreen(cellRect);
                cellRect = c.Parent.RectangleToClient(cellRect);

                //Sets location and size
                var width = droppedDown ? cellRect.Width - 2 : 21;
                c.Location = new Point(cellRect.Left + cellRect.Width - width - SystemInformation.BorderSize.Width, cellRect.Y);
                c.Width = width;
                c.Visible = true;
            }
        }

        private void AddToHistoryCombo(string value)
        {
            // IndexOf uses exact, case-sensitive string matching, so "True" and "true" are both
            // kept; a CustomEditItem never matches a string.
            if (cbxHistory.Items.IndexOf(value) < 0) {
                cbxHistory.Items.Add(value);
            }
        }

        /// <summary>
        /// Rebuilds the list on each opening: the pick entry first for date types, then the
        /// ParameterInfo's Value (the value last written back by the getter, not necessarily the
        /// grid text), then its history. Last, the combo text is set to the row's current grid
        /// value.
        /// </summary>
        private void cbxHistory_DropDown(object sender, EventArgs e)
        {
            //Receiving current row to edit history
            cbxHistory.Items.Clear();
            if (dgvMain.CurrentRow != null) {
                var row = (dgvMain.CurrentRow.DataBoundItem as DataRowView).Row;
                if (row != null) {
                    AdjustHistorySize(cbxHistory, true);
                    var targetType = (DbType)row[ParamTypeColumn];

                    //DateTime types will add magic pick entry 
                    switch (targetType) {
                        case DbType.Date:
                        case DbType.DateTime:
                        case DbType.Time:
                            {
                                cbxHistory.Items.Add(new CustomEditItem { Name = "< Pick > ...", Row = row, Type = targetType });
                                break;
                            }
                    }
                    //Adding current value and all others from history
                    var origParam = (row[ParamObjectColumn] as SqlUtils.ParameterInfo);
                    if (origParam != null) {
                        var stringValue = StringUtils.Coalesce(origParam.Value, string.Empty).ToString();
                        if (!string.IsNullOrEmpty(stringValue)) {
                            AddValueToHistoryCombo(targetType, stringValue, true);
                        }
                        if (origParam.ValuesHistory != null) {
                            foreach (object increasingValue in origParam.ValuesHistory) {
                                //Using converter to generate formatted value in case this is a datetime parameter.
                                stringValue = increasingValue.ToString();
                                AddValueToHistoryCombo(targetType, stringValue, false);
                            }
                        }
                    }
                    var valueToEdit = StringUtils.Coalesce(row[ParamValueColumn], string.Empty).ToString();
                    cbxHistory.Text = valueToEdit.ToString();
                }
            }
        }

        /// <summary>
        /// Adds a value only if it parses as the target type, so values that do not fit are
        /// dropped. For example "300" fails byte.TryParse, since a byte holds 0 to 255, and "-5"
        /// fails UInt16. Decimal is checked with double.TryParse, Boolean by looking its lowercased
        /// form up in ValidBooleanValues, and String and Object are added as they are. All 16 types
        /// in TypesTable have a case.
        /// </summary>
        private void AddValueToHistoryCombo(DbType targetType, string stringValue, bool setText)
        {
            switch (targetType) {
                case DbType.Byte:
                {
                    byte parsedValue = 0;
                    if (byte.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Boolean:
                {
                    if (StringUtils.ValidBooleanValues.IndexOf(stringValue.ToLower()) >= 0) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Date:
                case DbType.DateTime:
                case DbType.Time:
                {
                    DateTime parsedValue = DateTime.MinValue;
                    //Try to parse and reformat. In case of failure just invalid values won't be added
                    if (DateTime.TryParse(stringValue, out parsedValue)) {
                        // Dates are reparsed under the current culture and stored in a fixed
                        // format, so under an English culture "8:30 PM" for Time becomes
                        // "20:30:00".
                        var customFormat = targetType == DbType.Time ? "HH:mm:ss" : targetType == DbType.Date ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss";
                        var formattedValue = parsedValue.ToString(customFormat);
                        AddToHistoryCombo(formattedValue);
                        //Sets current text for value as formatted version
                        if (setText) {
                            cbxHistory.Text = formattedValue;
                            // Cleared so the assignment after the switch does not replace the
                            // formatted text with the raw one.
                            setText = false;
                        }
                    }
                    break;
                }
                case DbType.Double:
                case DbType.Decimal:
                {
                    double parsedValue = double.MinValue;
                    if (double.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Int16:
                {
                    Int16 parsedValue = 0;
                    if (Int16.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Int32:
                {
                    int parsedValue = 0;
                    if (int.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Int64:
                {
                    long parsedValue = 0;
                    if (long.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.SByte:
                {
                    sbyte parsedValue = 0;
                    if (SByte.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.Object:
                case DbType.String:
                {
                    AddToHistoryCombo(stringValue);
                    break;
                }
                case DbType.UInt16:
                {
                    UInt16 parsedValue = 0;
                    if (UInt16.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.UInt32:
                {
                    UInt32 parsedValue = 0;
                    if (UInt32.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
                case DbType.UInt64:
                {
                    UInt64 parsedValue = 0;
                    if (UInt64.TryParse(stringValue, out parsedValue)) {
                        AddToHistoryCombo(stringValue);
                    }
                    break;
                }
            }
            // For non-date types this sets the raw text even when the parse failed and nothing was
            // added.
            if (setText) {
                cbxHistory.Text = stringValue;
            }
        }
        
        private void cbxHistory_DropDownClosed(object sender, EventArgs e)
        {
            // Shrinks the combo back to the 21-wide button.
            AdjustHistorySize(cbxHistory, false);
        }

        /// <summary>
        /// A pick entry sets the picker to the same format the history uses, remembers the entry,
        /// lays the picker over the whole cell, hides the combo and focuses the picker. A plain
        /// entry writes the combo text straight into the bound row's Value cell.
        /// </summary>
        private void cbxHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dgvMain.CurrentRow != null && cbxHistory.SelectedIndex >= 0) {
                if (this.cbxHistory.Items[this.cbxHistory.SelectedIndex] is CustomEditItem) {
                    var editItem = cbxHistory.Items[cbxHistory.SelectedIndex] as CustomEditItem;
                    //Entering custom non-text value
                    var needsDropDown = true;
                    switch (editItem.Type) {
                        case DbType.Date: {
                            edtDateTime.Format = DateTimePickerFormat.Custom;
                            edtDateTime.CustomFormat = "yyyy-MM-dd";
                            break;
                        }
                        case DbType.DateTime: {
                            edtDateTime.Format = DateTimePickerFormat.Custom;
                            edtDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                            break;
                        }
                        case DbType.Time: {
                            edtDateTime.Format = DateTimePickerFormat.Custom;
                            edtDateTime.CustomFormat = "HH:mm:ss";
                            // Time is not sent the Alt+Down keystroke that opens the picker's
                            // drop-down.
                            needsDropDown = false;
                            break;
                        }
                    }
                    itemBeingEdited = editItem;
                    AdjustHistorySize(edtDateTime, true);
                    cbxHistory.Visible = false;
                    edtDateTime.Visible = true;
                    edtDateTime.Focus();
                    if (needsDropDown) {
                        // Alt+Down goes to the focused control, so it depends on the Focus call
                        // before it.
                        SendKeys.Send("%{DOWN}");
                    }
                } else {
                    //Entering constant string value
                    var row = (dgvMain.CurrentRow.DataBoundItem as DataRowView).Row;
                    if (row != null) {
                        row[ParamValueColumn] = cbxHistory.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the picker's formatted text into the row captured when the pick entry was chosen,
        /// not into whatever row is current now. The field is then cleared so a later Leave does
        /// not write again, and the combo is shown again.
        /// </summary>
        private void edtDateTime_Leave(object sender, EventArgs e)
        {
            if (itemBeingEdited != null) {
                itemBeingEdited.Row[ParamValueColumn] = edtDateTime.Text;
                itemBeingEdited = null;
            }
            edtDateTime.Visible = false;
            cbxHistory.Visible = true;
        }

        private void dgvMain_SelectionChanged(object sender, EventArgs e)
        {
            //Keeps name column selection from clearing value column
            if (dgvMain.CurrentCell != null && dgvMain.CurrentCell.ColumnIndex == 0) {
                // Setting CurrentCell raises SelectionChanged again, but column 1 fails the test,
                // so it does not loop.
                dgvMain.CurrentCell = dgvMain.CurrentRow.Cells[1];
            }
        }

        /// <summary>
        /// Set when a pick entry is chosen and cleared when the picker loses focus; while null,
        /// leaving the picker only swaps the controls back.
        /// </summary>
        private CustomEditItem itemBeingEdited;
        #endregion

        #region Public API
        
        /// <summary>
        /// Forces DbType of each parameter read only.
        /// </summary>
        /// <param name="allow">True to allow editing the data type.</param>
        public void SetCanEditDataType(bool allow)
        {
            // The column is looked up by its name, and ReadOnly on the column applies to the Type
            // cell of every row.
            dgvMain.Columns[colParamType.Name].ReadOnly = !allow;
        }
        
        #endregion

        /// <summary>
        /// Ctrl+Enter in the grid clicks the form's accept button, but only when the top-level
        /// control is a Form that has an AcceptButton and no MdiParent.
        /// </summary>
        private void dgvMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && e.Modifiers == Keys.Control
                && TopLevelControl is Form
                && (TopLevelControl as Form).AcceptButton != null
                && (TopLevelControl as Form).MdiParent == null) {
                (TopLevelControl as Form).AcceptButton.PerformClick();
            }
        }

        #region Auto moving popups on resize

        /// <summary>
        /// Keeps a visible popup aligned with its cell after the control is resized; the combo
        /// keeps its current width because DroppedDown is passed through.
        /// </summary>
        private void ctlParameterEditor_Resize(object sender, EventArgs e)
        {
            if (cbxHistory.Visible) {
                AdjustHistorySize(cbxHistory, cbxHistory.DroppedDown);
            }
            if (edtDateTime.Visible) {
                AdjustHistorySize(edtDateTime, true);
            }
        }

        #endregion

        /// <summary>
        /// The null check covers the case of no subscribers.
        /// </summary>
        protected void OnModified()
        {
            if (Modified != null) {
                Modified(this, EventArgs.Empty);
            }
        }

        private void dgvMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Fires on every ended edit, with no check that the value actually changed.
            OnModified();
        }

        private void dgvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // A Type missing from TypesTable cannot be shown by name; the row keeps its stored
            // value and the cell is left blank instead of raising an error dialog.
            e.ThrowException = false;
        }
    }
}
