// Typed DataSet SPDataSet: a stored procedure definition (return type, options, body) and its arguments.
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
    [System.Xml.Serialization.XmlRootAttribute("SPDataSet")]
    public partial class SPDataSet : DataSet {

        private DataTypesDataTable tableDataTypes;

        private DefinitionDataTable tableDefinition;

        private ArgsDataTable tableArgs;

        public SPDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public DataTypesDataTable DataTypes { get { return this.tableDataTypes; } }

        [System.ComponentModel.Browsable(false)]
        public DefinitionDataTable Definition { get { return this.tableDefinition; } }

        [System.ComponentModel.Browsable(false)]
        public ArgsDataTable Args { get { return this.tableArgs; } }

        protected override bool ShouldSerializeTables() { return false; }

        protected override bool ShouldSerializeRelations() { return false; }

        public override DataSet Clone() {
            SPDataSet cln = (SPDataSet)base.Clone();
            cln.InitVars();
            return cln;
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            return DBSchemaDataSet.GetTypedTableSchema(xs, new SPDataSet(), null);
        }

        internal void InitVars() {
            this.tableDataTypes = (DataTypesDataTable)base.Tables["DataTypes"];
            if (this.tableDataTypes != null) this.tableDataTypes.InitVars();
            this.tableDefinition = (DefinitionDataTable)base.Tables["Definition"];
            if (this.tableDefinition != null) this.tableDefinition.InitVars();
            this.tableArgs = (ArgsDataTable)base.Tables["Args"];
            if (this.tableArgs != null) this.tableArgs.InitVars();
        }

        private void InitClass() {
            this.DataSetName = "SPDataSet";
            this.Namespace = "http://schemas.example/SPDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableDataTypes = new DataTypesDataTable();
            base.Tables.Add(this.tableDataTypes);
            this.tableDefinition = new DefinitionDataTable();
            base.Tables.Add(this.tableDefinition);
            this.tableArgs = new ArgsDataTable();
            base.Tables.Add(this.tableArgs);
            this.tableDataTypes.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { this.tableDataTypes.DataTypeIDColumn }, true));
        }

        public delegate void DataTypesRowChangeEventHandler(object sender, DataTypesRowChangeEvent e);

        public delegate void DefinitionRowChangeEventHandler(object sender, DefinitionRowChangeEvent e);

        public delegate void ArgsRowChangeEventHandler(object sender, ArgsRowChangeEvent e);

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
                return DBSchemaDataSet.GetTypedTableSchema(xs, new SPDataSet(), "DataTypesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class DefinitionDataTable : TypedTableBase<DefinitionRow> {

            private DataColumn columnID, columnName, columnReturnDataTypeID, columnReturnPrecision, columnReturnScale, columnReturnRefTableName, columnComment, columnExecuteAsOwner, columnBody, columnVarArgs;

            public event DefinitionRowChangeEventHandler DefinitionRowChanging, DefinitionRowChanged, DefinitionRowDeleting, DefinitionRowDeleted;

            public DefinitionDataTable() {
                this.TableName = "Definition";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DefinitionDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected DefinitionDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn ReturnDataTypeIDColumn { get { return this.columnReturnDataTypeID; } }
            public DataColumn ReturnPrecisionColumn { get { return this.columnReturnPrecision; } }
            public DataColumn ReturnScaleColumn { get { return this.columnReturnScale; } }
            public DataColumn ReturnRefTableNameColumn { get { return this.columnReturnRefTableName; } }
            public DataColumn CommentColumn { get { return this.columnComment; } }
            public DataColumn ExecuteAsOwnerColumn { get { return this.columnExecuteAsOwner; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn VarArgsColumn { get { return this.columnVarArgs; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public DefinitionRow this[int index] { get { return (DefinitionRow)this.Rows[index]; } }

            public void AddDefinitionRow(DefinitionRow row) {
                this.Rows.Add(row);
            }

            public DefinitionRow AddDefinitionRow(string Name, int ReturnDataTypeID, int ReturnPrecision, int ReturnScale, string ReturnRefTableName, string Comment, bool ExecuteAsOwner, string Body, bool VarArgs) {
                DefinitionRow row = (DefinitionRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, Name, ReturnDataTypeID, ReturnPrecision, ReturnScale, ReturnRefTableName, Comment, ExecuteAsOwner, Body, VarArgs };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public DefinitionRow FindByID(long ID) {
                return (DefinitionRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                DefinitionDataTable cln = (DefinitionDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new DefinitionDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
                this.columnReturnDataTypeID = base.Columns["ReturnDataTypeID"];
                this.columnReturnPrecision = base.Columns["ReturnPrecision"];
                this.columnReturnScale = base.Columns["ReturnScale"];
                this.columnReturnRefTableName = base.Columns["ReturnRefTableName"];
                this.columnComment = base.Columns["Comment"];
                this.columnExecuteAsOwner = base.Columns["ExecuteAsOwner"];
                this.columnBody = base.Columns["Body"];
                this.columnVarArgs = base.Columns["VarArgs"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnReturnDataTypeID = DBSchemaDataSet.AddColumn(this, "ReturnDataTypeID", typeof(int));
                this.columnReturnPrecision = DBSchemaDataSet.AddColumn(this, "ReturnPrecision", typeof(int));
                this.columnReturnScale = DBSchemaDataSet.AddColumn(this, "ReturnScale", typeof(int));
                this.columnReturnRefTableName = DBSchemaDataSet.AddColumn(this, "ReturnRefTableName", typeof(string));
                this.columnComment = DBSchemaDataSet.AddColumn(this, "Comment", typeof(string));
                this.columnExecuteAsOwner = DBSchemaDataSet.AddColumn(this, "ExecuteAsOwner", typeof(bool));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnVarArgs = DBSchemaDataSet.AddColumn(this, "VarArgs", typeof(bool));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public DefinitionRow NewDefinitionRow() {
                return (DefinitionRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DefinitionRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DefinitionRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.DefinitionRowChanged != null) this.DefinitionRowChanged(this, new DefinitionRowChangeEvent((DefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.DefinitionRowChanging != null) this.DefinitionRowChanging(this, new DefinitionRowChangeEvent((DefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.DefinitionRowDeleted != null) this.DefinitionRowDeleted(this, new DefinitionRowChangeEvent((DefinitionRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.DefinitionRowDeleting != null) this.DefinitionRowDeleting(this, new DefinitionRowChangeEvent((DefinitionRow)e.Row, e.Action));
            }

            public void RemoveDefinitionRow(DefinitionRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new SPDataSet(), "DefinitionDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class ArgsDataTable : TypedTableBase<ArgsRow> {

            private DataColumn columnID, columnSequence, columnName, columnDataTypeID, columnPrecision, columnScale, columnComment;

            public event ArgsRowChangeEventHandler ArgsRowChanging, ArgsRowChanged, ArgsRowDeleting, ArgsRowDeleted;

            public ArgsDataTable() {
                this.TableName = "Args";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ArgsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ArgsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn SequenceColumn { get { return this.columnSequence; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DataTypeIDColumn { get { return this.columnDataTypeID; } }
            public DataColumn PrecisionColumn { get { return this.columnPrecision; } }
            public DataColumn ScaleColumn { get { return this.columnScale; } }
            public DataColumn CommentColumn { get { return this.columnComment; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ArgsRow this[int index] { get { return (ArgsRow)this.Rows[index]; } }

            public void AddArgsRow(ArgsRow row) {
                this.Rows.Add(row);
            }

            public ArgsRow AddArgsRow(int Sequence, string Name, int DataTypeID, int Precision, int Scale, string Comment) {
                ArgsRow row = (ArgsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, Sequence, Name, DataTypeID, Precision, Scale, Comment };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ArgsRow FindByID(long ID) {
                return (ArgsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ArgsDataTable cln = (ArgsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ArgsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnName = base.Columns["Name"];
                this.columnDataTypeID = base.Columns["DataTypeID"];
                this.columnPrecision = base.Columns["Precision"];
                this.columnScale = base.Columns["Scale"];
                this.columnComment = base.Columns["Comment"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnSequence = DBSchemaDataSet.AddColumn(this, "Sequence", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDataTypeID = DBSchemaDataSet.AddColumn(this, "DataTypeID", typeof(int));
                this.columnPrecision = DBSchemaDataSet.AddColumn(this, "Precision", typeof(int));
                this.columnScale = DBSchemaDataSet.AddColumn(this, "Scale", typeof(int));
                this.columnComment = DBSchemaDataSet.AddColumn(this, "Comment", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ArgsRow NewArgsRow() {
                return (ArgsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ArgsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ArgsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ArgsRowChanged != null) this.ArgsRowChanged(this, new ArgsRowChangeEvent((ArgsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ArgsRowChanging != null) this.ArgsRowChanging(this, new ArgsRowChangeEvent((ArgsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ArgsRowDeleted != null) this.ArgsRowDeleted(this, new ArgsRowChangeEvent((ArgsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ArgsRowDeleting != null) this.ArgsRowDeleting(this, new ArgsRowChangeEvent((ArgsRow)e.Row, e.Action));
            }

            public void RemoveArgsRow(ArgsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new SPDataSet(), "ArgsDataTable");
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
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DefinitionRow : DataRow {

            private DefinitionDataTable table;

            internal DefinitionRow(DataRowBuilder rb) : base(rb) {
                this.table = (DefinitionDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public string Name { get { return DBSchemaDataSet.Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public int ReturnDataTypeID { get { return DBSchemaDataSet.Value<int>(this, this.table.ReturnDataTypeIDColumn); } set { this[this.table.ReturnDataTypeIDColumn] = value; } }
            public int ReturnPrecision { get { return DBSchemaDataSet.Value<int>(this, this.table.ReturnPrecisionColumn); } set { this[this.table.ReturnPrecisionColumn] = value; } }
            public int ReturnScale { get { return DBSchemaDataSet.Value<int>(this, this.table.ReturnScaleColumn); } set { this[this.table.ReturnScaleColumn] = value; } }
            public string ReturnRefTableName { get { return DBSchemaDataSet.Value<string>(this, this.table.ReturnRefTableNameColumn); } set { this[this.table.ReturnRefTableNameColumn] = value; } }
            public string Comment { get { return DBSchemaDataSet.Value<string>(this, this.table.CommentColumn); } set { this[this.table.CommentColumn] = value; } }
            public bool ExecuteAsOwner { get { return DBSchemaDataSet.Value<bool>(this, this.table.ExecuteAsOwnerColumn); } set { this[this.table.ExecuteAsOwnerColumn] = value; } }
            public string Body { get { return DBSchemaDataSet.Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public bool VarArgs { get { return DBSchemaDataSet.Value<bool>(this, this.table.VarArgsColumn); } set { this[this.table.VarArgsColumn] = value; } }

            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsReturnDataTypeIDNull() { return this.IsNull(this.table.ReturnDataTypeIDColumn); }
            public void SetReturnDataTypeIDNull() { this[this.table.ReturnDataTypeIDColumn] = Convert.DBNull; }
            public bool IsReturnPrecisionNull() { return this.IsNull(this.table.ReturnPrecisionColumn); }
            public void SetReturnPrecisionNull() { this[this.table.ReturnPrecisionColumn] = Convert.DBNull; }
            public bool IsReturnScaleNull() { return this.IsNull(this.table.ReturnScaleColumn); }
            public void SetReturnScaleNull() { this[this.table.ReturnScaleColumn] = Convert.DBNull; }
            public bool IsReturnRefTableNameNull() { return this.IsNull(this.table.ReturnRefTableNameColumn); }
            public void SetReturnRefTableNameNull() { this[this.table.ReturnRefTableNameColumn] = Convert.DBNull; }
            public bool IsCommentNull() { return this.IsNull(this.table.CommentColumn); }
            public void SetCommentNull() { this[this.table.CommentColumn] = Convert.DBNull; }
            public bool IsExecuteAsOwnerNull() { return this.IsNull(this.table.ExecuteAsOwnerColumn); }
            public void SetExecuteAsOwnerNull() { this[this.table.ExecuteAsOwnerColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsVarArgsNull() { return this.IsNull(this.table.VarArgsColumn); }
            public void SetVarArgsNull() { this[this.table.VarArgsColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ArgsRow : DataRow {

            private ArgsDataTable table;

            internal ArgsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ArgsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public int Sequence { get { return DBSchemaDataSet.Value<int>(this, this.table.SequenceColumn); } set { this[this.table.SequenceColumn] = value; } }
            public string Name { get { return DBSchemaDataSet.Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public int DataTypeID { get { return DBSchemaDataSet.Value<int>(this, this.table.DataTypeIDColumn); } set { this[this.table.DataTypeIDColumn] = value; } }
            public int Precision { get { return DBSchemaDataSet.Value<int>(this, this.table.PrecisionColumn); } set { this[this.table.PrecisionColumn] = value; } }
            public int Scale { get { return DBSchemaDataSet.Value<int>(this, this.table.ScaleColumn); } set { this[this.table.ScaleColumn] = value; } }
            public string Comment { get { return DBSchemaDataSet.Value<string>(this, this.table.CommentColumn); } set { this[this.table.CommentColumn] = value; } }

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
        public class DefinitionRowChangeEvent : EventArgs {

            public DefinitionRowChangeEvent(DefinitionRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public DefinitionRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ArgsRowChangeEvent : EventArgs {

            public ArgsRowChangeEvent(ArgsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ArgsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }
    }
}

#pragma warning restore 1591
