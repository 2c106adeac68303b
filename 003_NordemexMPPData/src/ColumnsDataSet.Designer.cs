// Typed DataSet ColumnsDataSet: the columns being edited (ctlEditColumns) and the DataTypes list of the type combo.
// Compact form of Visual Studio's typed-DataSet code (same generator as DBSchemaDataSet.Tables.Designer.cs).
#pragma warning disable 1591

namespace Nordemex.MPP.Data {
    using System;
    using System.Data;
    using System.Xml.Schema;

    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("ColumnsDataSet")]
    public partial class ColumnsDataSet : DataSet {

        private DataTypesDataTable tableDataTypes;

        private ColumnsDataTable tableColumns;

        public ColumnsDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public DataTypesDataTable DataTypes { get { return this.tableDataTypes; } }

        [System.ComponentModel.Browsable(false)]
        public ColumnsDataTable Columns { get { return this.tableColumns; } }

        protected override bool ShouldSerializeTables() { return false; }

        protected override bool ShouldSerializeRelations() { return false; }

        public override DataSet Clone() {
            ColumnsDataSet cln = (ColumnsDataSet)base.Clone();
            cln.InitVars();
            return cln;
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            return DBSchemaDataSet.GetTypedTableSchema(xs, new ColumnsDataSet(), null);
        }

        internal void InitVars() {
            this.tableDataTypes = (DataTypesDataTable)base.Tables["DataTypes"];
            if (this.tableDataTypes != null) this.tableDataTypes.InitVars();
            this.tableColumns = (ColumnsDataTable)base.Tables["Columns"];
            if (this.tableColumns != null) this.tableColumns.InitVars();
        }

        private void InitClass() {
            this.DataSetName = "ColumnsDataSet";
            this.Namespace = "http://schemas.example/ColumnsDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableDataTypes = new DataTypesDataTable();
            base.Tables.Add(this.tableDataTypes);
            this.tableColumns = new ColumnsDataTable();
            base.Tables.Add(this.tableColumns);
            this.Relations.Add(new DataRelation("FK_DataTypes_Columns", new DataColumn[] { this.tableDataTypes.DataTypeIDColumn }, new DataColumn[] { this.tableColumns.DataTypeIDColumn }, false));
            this.tableDataTypes.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.tableDataTypes.DataTypeIDColumn }, true));
        }

        public delegate void DataTypesRowChangeEventHandler(object sender, DataTypesRowChangeEvent e);

        public delegate void ColumnsRowChangeEventHandler(object sender, ColumnsRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DataTypesDataTable : TypedTableBase<DataTypesRow> {

            private DataColumn columnDataTypeID, columnName, columnHasPrecision, columnHasScale;

            public event DataTypesRowChangeEventHandler DataTypesRowChanging, DataTypesRowChanged, DataTypesRowDeleting, DataTypesRowDeleted;

            public DataTypesDataTable() {
                this.TableName = "DataTypes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DataTypesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected DataTypesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn DataTypeIDColumn { get { return this.columnDataTypeID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn HasPrecisionColumn { get { return this.columnHasPrecision; } }
            public DataColumn HasScaleColumn { get { return this.columnHasScale; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public DataTypesRow this[int index] { get { return (DataTypesRow)this.Rows[index]; } }

            public void AddDataTypesRow(DataTypesRow row) {
                this.Rows.Add(row);
            }

            public DataTypesRow AddDataTypesRow(int DataTypeID, string Name, bool HasPrecision, bool HasScale) {
                DataTypesRow row = (DataTypesRow)this.NewRow();
                object[] columnValuesArray = new object[] { DataTypeID, Name, HasPrecision, HasScale };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public override DataTable Clone() {
                DataTypesDataTable cln = (DataTypesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new DataTypesDataTable();
            }

            internal void InitVars() {
                this.columnDataTypeID = base.Columns["DataTypeID"];
                this.columnName = base.Columns["Name"];
                this.columnHasPrecision = base.Columns["HasPrecision"];
                this.columnHasScale = base.Columns["HasScale"];
            }

            private void InitClass() {
                this.columnDataTypeID = DBSchemaDataSet.AddColumn(this, "DataTypeID", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnHasPrecision = DBSchemaDataSet.AddColumn(this, "HasPrecision", typeof(bool));
                this.columnHasScale = DBSchemaDataSet.AddColumn(this, "HasScale", typeof(bool));
            }

            public DataTypesRow NewDataTypesRow() {
                return (DataTypesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DataTypesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DataTypesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.DataTypesRowChanged != null) this.DataTypesRowChanged(this, new DataTypesRowChangeEvent((DataTypesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.DataTypesRowChanging != null) this.DataTypesRowChanging(this, new DataTypesRowChangeEvent((DataTypesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.DataTypesRowDeleted != null) this.DataTypesRowDeleted(this, new DataTypesRowChangeEvent((DataTypesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.DataTypesRowDeleting != null) this.DataTypesRowDeleting(this, new DataTypesRowChangeEvent((DataTypesRow)e.Row, e.Action));
            }

            public void RemoveDataTypesRow(DataTypesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new ColumnsDataSet(), "DataTypesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ColumnsDataTable : TypedTableBase<ColumnsRow> {

            private DataColumn columnSequence, columnName, columnDataTypeID, columnPrecision, columnScale, columnIsNullable, columnIsPK, columnDefaultValue, columnComment;

            public event ColumnsRowChangeEventHandler ColumnsRowChanging, ColumnsRowChanged, ColumnsRowDeleting, ColumnsRowDeleted;

            public ColumnsDataTable() {
                this.TableName = "Columns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn SequenceColumn { get { return this.columnSequence; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DataTypeIDColumn { get { return this.columnDataTypeID; } }
            public DataColumn PrecisionColumn { get { return this.columnPrecision; } }
            public DataColumn ScaleColumn { get { return this.columnScale; } }
            public DataColumn IsNullableColumn { get { return this.columnIsNullable; } }
            public DataColumn IsPKColumn { get { return this.columnIsPK; } }
            public DataColumn DefaultValueColumn { get { return this.columnDefaultValue; } }
            public DataColumn CommentColumn { get { return this.columnComment; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ColumnsRow this[int index] { get { return (ColumnsRow)this.Rows[index]; } }

            public void AddColumnsRow(ColumnsRow row) {
                this.Rows.Add(row);
            }

            public ColumnsRow AddColumnsRow(int Sequence, string Name, DataTypesRow parentDataTypesRowByFK_DataTypes_Columns, int Precision, int Scale, bool IsNullable, bool IsPK, string DefaultValue, string Comment) {
                ColumnsRow row = (ColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { Sequence, Name, null, Precision, Scale, IsNullable, IsPK, DefaultValue, Comment };
                if (parentDataTypesRowByFK_DataTypes_Columns != null) columnValuesArray[2] = parentDataTypesRowByFK_DataTypes_Columns[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public override DataTable Clone() {
                ColumnsDataTable cln = (ColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ColumnsDataTable();
            }

            internal void InitVars() {
                this.columnSequence = base.Columns["Sequence"];
                this.columnName = base.Columns["Name"];
                this.columnDataTypeID = base.Columns["DataTypeID"];
                this.columnPrecision = base.Columns["Precision"];
                this.columnScale = base.Columns["Scale"];
                this.columnIsNullable = base.Columns["IsNullable"];
                this.columnIsPK = base.Columns["IsPK"];
                this.columnDefaultValue = base.Columns["DefaultValue"];
                this.columnComment = base.Columns["Comment"];
            }

            private void InitClass() {
                this.columnSequence = DBSchemaDataSet.AddColumn(this, "Sequence", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDataTypeID = DBSchemaDataSet.AddColumn(this, "DataTypeID", typeof(int));
                this.columnPrecision = DBSchemaDataSet.AddColumn(this, "Precision", typeof(int));
                this.columnScale = DBSchemaDataSet.AddColumn(this, "Scale", typeof(int));
                this.columnIsNullable = DBSchemaDataSet.AddColumn(this, "IsNullable", typeof(bool));
                this.columnIsPK = DBSchemaDataSet.AddColumn(this, "IsPK", typeof(bool));
                this.columnDefaultValue = DBSchemaDataSet.AddColumn(this, "DefaultValue", typeof(string));
                this.columnComment = DBSchemaDataSet.AddColumn(this, "Comment", typeof(string));
            }

            public ColumnsRow NewColumnsRow() {
                return (ColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ColumnsRowChanged != null) this.ColumnsRowChanged(this, new ColumnsRowChangeEvent((ColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ColumnsRowChanging != null) this.ColumnsRowChanging(this, new ColumnsRowChangeEvent((ColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ColumnsRowDeleted != null) this.ColumnsRowDeleted(this, new ColumnsRowChangeEvent((ColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ColumnsRowDeleting != null) this.ColumnsRowDeleting(this, new ColumnsRowChangeEvent((ColumnsRow)e.Row, e.Action));
            }

            public void RemoveColumnsRow(ColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new ColumnsDataSet(), "ColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DataTypesRow : DataRow {

            private DataTypesDataTable table;

            internal DataTypesRow(DataRowBuilder rb) : base(rb) {
                this.table = (DataTypesDataTable)this.Table;
            }

            public int DataTypeID { get { return DBSchemaDataSet.Value<int>(this, this.table.DataTypeIDColumn); } set { this[this.table.DataTypeIDColumn] = value; } }
            public string Name { get { return DBSchemaDataSet.Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public bool HasPrecision { get { return DBSchemaDataSet.Value<bool>(this, this.table.HasPrecisionColumn); } set { this[this.table.HasPrecisionColumn] = value; } }
            public bool HasScale { get { return DBSchemaDataSet.Value<bool>(this, this.table.HasScaleColumn); } set { this[this.table.HasScaleColumn] = value; } }

            public bool IsDataTypeIDNull() { return this.IsNull(this.table.DataTypeIDColumn); }
            public void SetDataTypeIDNull() { this[this.table.DataTypeIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsHasPrecisionNull() { return this.IsNull(this.table.HasPrecisionColumn); }
            public void SetHasPrecisionNull() { this[this.table.HasPrecisionColumn] = Convert.DBNull; }
            public bool IsHasScaleNull() { return this.IsNull(this.table.HasScaleColumn); }
            public void SetHasScaleNull() { this[this.table.HasScaleColumn] = Convert.DBNull; }

            public ColumnsRow[] GetColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_DataTypes_Columns"];
                return relation == null ? new ColumnsRow[0] : (ColumnsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ColumnsRow : DataRow {

            private ColumnsDataTable table;

            internal ColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ColumnsDataTable)this.Table;
            }

            public int Sequence { get { return DBSchemaDataSet.Value<int>(this, this.table.SequenceColumn); } set { this[this.table.SequenceColumn] = value; } }
            public string Name { get { return DBSchemaDataSet.Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public int DataTypeID { get { return DBSchemaDataSet.Value<int>(this, this.table.DataTypeIDColumn); } set { this[this.table.DataTypeIDColumn] = value; } }
            public int Precision { get { return DBSchemaDataSet.Value<int>(this, this.table.PrecisionColumn); } set { this[this.table.PrecisionColumn] = value; } }
            public int Scale { get { return DBSchemaDataSet.Value<int>(this, this.table.ScaleColumn); } set { this[this.table.ScaleColumn] = value; } }
            public bool IsNullable { get { return DBSchemaDataSet.Value<bool>(this, this.table.IsNullableColumn); } set { this[this.table.IsNullableColumn] = value; } }
            public bool IsPK { get { return DBSchemaDataSet.Value<bool>(this, this.table.IsPKColumn); } set { this[this.table.IsPKColumn] = value; } }
            public string DefaultValue { get { return DBSchemaDataSet.Value<string>(this, this.table.DefaultValueColumn); } set { this[this.table.DefaultValueColumn] = value; } }
            public string Comment { get { return DBSchemaDataSet.Value<string>(this, this.table.CommentColumn); } set { this[this.table.CommentColumn] = value; } }
            public DataTypesRow DataTypesRow { get { return (DataTypesRow)this.GetParentRow(this.Table.ParentRelations["FK_DataTypes_Columns"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_DataTypes_Columns"]); } }

            public bool IsSequenceNull() { return this.IsNull(this.table.SequenceColumn); }
            public void SetSequenceNull() { this[this.table.SequenceColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDataTypeIDNull() { return this.IsNull(this.table.DataTypeIDColumn); }
            public void SetDataTypeIDNull() { this[this.table.DataTypeIDColumn] = Convert.DBNull; }
            public bool IsPrecisionNull() { return this.IsNull(this.table.PrecisionColumn); }
            public void SetPrecisionNull() { this[this.table.PrecisionColumn] = Convert.DBNull; }
            public bool IsScaleNull() { return this.IsNull(this.table.ScaleColumn); }
            public void SetScaleNull() { this[this.table.ScaleColumn] = Convert.DBNull; }
            public bool IsIsNullableNull() { return this.IsNull(this.table.IsNullableColumn); }
            public void SetIsNullableNull() { this[this.table.IsNullableColumn] = Convert.DBNull; }
            public bool IsIsPKNull() { return this.IsNull(this.table.IsPKColumn); }
            public void SetIsPKNull() { this[this.table.IsPKColumn] = Convert.DBNull; }
            public bool IsDefaultValueNull() { return this.IsNull(this.table.DefaultValueColumn); }
            public void SetDefaultValueNull() { this[this.table.DefaultValueColumn] = Convert.DBNull; }
            public bool IsCommentNull() { return this.IsNull(this.table.CommentColumn); }
            public void SetCommentNull() { this[this.table.CommentColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DataTypesRowChangeEvent : EventArgs {

            public DataTypesRowChangeEvent(DataTypesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public DataTypesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ColumnsRowChangeEvent : EventArgs {

            public ColumnsRowChangeEvent(ColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }
    }
}

#pragma warning restore 1591
