// Typed DataSet FrequencyDistributionDataSet: the frequency distribution of one column (one row per value or interval) and its totals, for the distribution charts.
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
    [System.Xml.Serialization.XmlRootAttribute("FrequencyDistributionDataSet")]
    public partial class FrequencyDistributionDataSet : DataSet {

        private FrequenciesDataTable tableFrequencies;

        private AggregatesDataTable tableAggregates;

        public FrequencyDistributionDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public FrequenciesDataTable Frequencies { get { return this.tableFrequencies; } }

        [System.ComponentModel.Browsable(false)]
        public AggregatesDataTable Aggregates { get { return this.tableAggregates; } }

        protected override bool ShouldSerializeTables() { return false; }

        protected override bool ShouldSerializeRelations() { return false; }

        public override DataSet Clone() {
            FrequencyDistributionDataSet cln = (FrequencyDistributionDataSet)base.Clone();
            cln.InitVars();
            return cln;
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            return DBSchemaDataSet.GetTypedTableSchema(xs, new FrequencyDistributionDataSet(), null);
        }

        internal void InitVars() {
            this.tableFrequencies = (FrequenciesDataTable)base.Tables["Frequencies"];
            if (this.tableFrequencies != null) this.tableFrequencies.InitVars();
            this.tableAggregates = (AggregatesDataTable)base.Tables["Aggregates"];
            if (this.tableAggregates != null) this.tableAggregates.InitVars();
        }

        private void InitClass() {
            this.DataSetName = "FrequencyDistributionDataSet";
            this.Namespace = "http://schemas.example/FrequencyDistributionDataSet.xsd";
            this.EnforceConstraints = true;
            this.tableFrequencies = new FrequenciesDataTable();
            base.Tables.Add(this.tableFrequencies);
            this.tableAggregates = new AggregatesDataTable();
            base.Tables.Add(this.tableAggregates);
        }

        public delegate void FrequenciesRowChangeEventHandler(object sender, FrequenciesRowChangeEvent e);

        public delegate void AggregatesRowChangeEventHandler(object sender, AggregatesRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class FrequenciesDataTable : TypedTableBase<FrequenciesRow> {

            private DataColumn columnValue, columnCount, columnPercentOfPopulation, columnCountDistinct, columnMin, columnMax, columnAverage;

            public event FrequenciesRowChangeEventHandler FrequenciesRowChanging, FrequenciesRowChanged, FrequenciesRowDeleting, FrequenciesRowDeleted;

            public FrequenciesDataTable() {
                this.TableName = "Frequencies";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FrequenciesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected FrequenciesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn ValueColumn { get { return this.columnValue; } }
            public DataColumn CountColumn { get { return this.columnCount; } }
            public DataColumn PercentOfPopulationColumn { get { return this.columnPercentOfPopulation; } }
            public DataColumn CountDistinctColumn { get { return this.columnCountDistinct; } }
            public DataColumn MinColumn { get { return this.columnMin; } }
            public DataColumn MaxColumn { get { return this.columnMax; } }
            public DataColumn AverageColumn { get { return this.columnAverage; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public FrequenciesRow this[int index] { get { return (FrequenciesRow)this.Rows[index]; } }

            public void AddFrequenciesRow(FrequenciesRow row) {
                this.Rows.Add(row);
            }

            public FrequenciesRow AddFrequenciesRow(double Value, long Count, double PercentOfPopulation, ulong CountDistinct, double Min, double Max, double Average) {
                FrequenciesRow row = (FrequenciesRow)this.NewRow();
                object[] columnValuesArray = new object[] { Value, Count, PercentOfPopulation, CountDistinct, Min, Max, Average };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public override DataTable Clone() {
                FrequenciesDataTable cln = (FrequenciesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new FrequenciesDataTable();
            }

            internal void InitVars() {
                this.columnValue = base.Columns["Value"];
                this.columnCount = base.Columns["Count"];
                this.columnPercentOfPopulation = base.Columns["PercentOfPopulation"];
                this.columnCountDistinct = base.Columns["CountDistinct"];
                this.columnMin = base.Columns["Min"];
                this.columnMax = base.Columns["Max"];
                this.columnAverage = base.Columns["Average"];
            }

            private void InitClass() {
                this.columnValue = DBSchemaDataSet.AddColumn(this, "Value", typeof(double));
                this.columnCount = DBSchemaDataSet.AddColumn(this, "Count", typeof(long));
                this.columnPercentOfPopulation = DBSchemaDataSet.AddColumn(this, "PercentOfPopulation", typeof(double));
                this.columnCountDistinct = DBSchemaDataSet.AddColumn(this, "CountDistinct", typeof(ulong));
                this.columnMin = DBSchemaDataSet.AddColumn(this, "Min", typeof(double));
                this.columnMax = DBSchemaDataSet.AddColumn(this, "Max", typeof(double));
                this.columnAverage = DBSchemaDataSet.AddColumn(this, "Average", typeof(double));
            }

            public FrequenciesRow NewFrequenciesRow() {
                return (FrequenciesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FrequenciesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FrequenciesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.FrequenciesRowChanged != null) this.FrequenciesRowChanged(this, new FrequenciesRowChangeEvent((FrequenciesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.FrequenciesRowChanging != null) this.FrequenciesRowChanging(this, new FrequenciesRowChangeEvent((FrequenciesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.FrequenciesRowDeleted != null) this.FrequenciesRowDeleted(this, new FrequenciesRowChangeEvent((FrequenciesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.FrequenciesRowDeleting != null) this.FrequenciesRowDeleting(this, new FrequenciesRowChangeEvent((FrequenciesRow)e.Row, e.Action));
            }

            public void RemoveFrequenciesRow(FrequenciesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new FrequencyDistributionDataSet(), "FrequenciesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AggregatesDataTable : TypedTableBase<AggregatesRow> {

            private DataColumn columnMin, columnMax, columnCount;

            public event AggregatesRowChangeEventHandler AggregatesRowChanging, AggregatesRowChanged, AggregatesRowDeleting, AggregatesRowDeleted;

            public AggregatesDataTable() {
                this.TableName = "Aggregates";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal AggregatesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected AggregatesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn MinColumn { get { return this.columnMin; } }
            public DataColumn MaxColumn { get { return this.columnMax; } }
            public DataColumn CountColumn { get { return this.columnCount; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public AggregatesRow this[int index] { get { return (AggregatesRow)this.Rows[index]; } }

            public void AddAggregatesRow(AggregatesRow row) {
                this.Rows.Add(row);
            }

            public AggregatesRow AddAggregatesRow(double Min, double Max, ulong Count) {
                AggregatesRow row = (AggregatesRow)this.NewRow();
                object[] columnValuesArray = new object[] { Min, Max, Count };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public override DataTable Clone() {
                AggregatesDataTable cln = (AggregatesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new AggregatesDataTable();
            }

            internal void InitVars() {
                this.columnMin = base.Columns["Min"];
                this.columnMax = base.Columns["Max"];
                this.columnCount = base.Columns["Count"];
            }

            private void InitClass() {
                this.columnMin = DBSchemaDataSet.AddColumn(this, "Min", typeof(double));
                this.columnMax = DBSchemaDataSet.AddColumn(this, "Max", typeof(double));
                this.columnCount = DBSchemaDataSet.AddColumn(this, "Count", typeof(ulong));
            }

            public AggregatesRow NewAggregatesRow() {
                return (AggregatesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new AggregatesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(AggregatesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.AggregatesRowChanged != null) this.AggregatesRowChanged(this, new AggregatesRowChangeEvent((AggregatesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.AggregatesRowChanging != null) this.AggregatesRowChanging(this, new AggregatesRowChangeEvent((AggregatesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.AggregatesRowDeleted != null) this.AggregatesRowDeleted(this, new AggregatesRowChangeEvent((AggregatesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.AggregatesRowDeleting != null) this.AggregatesRowDeleting(this, new AggregatesRowChangeEvent((AggregatesRow)e.Row, e.Action));
            }

            public void RemoveAggregatesRow(AggregatesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new FrequencyDistributionDataSet(), "AggregatesDataTable");
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FrequenciesRow : DataRow {

            private FrequenciesDataTable table;

            internal FrequenciesRow(DataRowBuilder rb) : base(rb) {
                this.table = (FrequenciesDataTable)this.Table;
            }

            public double Value { get { return DBSchemaDataSet.Value<double>(this, this.table.ValueColumn); } set { this[this.table.ValueColumn] = value; } }
            public long Count { get { return DBSchemaDataSet.Value<long>(this, this.table.CountColumn); } set { this[this.table.CountColumn] = value; } }
            public double PercentOfPopulation { get { return DBSchemaDataSet.Value<double>(this, this.table.PercentOfPopulationColumn); } set { this[this.table.PercentOfPopulationColumn] = value; } }
            public ulong CountDistinct { get { return DBSchemaDataSet.Value<ulong>(this, this.table.CountDistinctColumn); } set { this[this.table.CountDistinctColumn] = value; } }
            public double Min { get { return DBSchemaDataSet.Value<double>(this, this.table.MinColumn); } set { this[this.table.MinColumn] = value; } }
            public double Max { get { return DBSchemaDataSet.Value<double>(this, this.table.MaxColumn); } set { this[this.table.MaxColumn] = value; } }
            public double Average { get { return DBSchemaDataSet.Value<double>(this, this.table.AverageColumn); } set { this[this.table.AverageColumn] = value; } }

            public bool IsValueNull() { return this.IsNull(this.table.ValueColumn); }
            public void SetValueNull() { this[this.table.ValueColumn] = Convert.DBNull; }
            public bool IsCountNull() { return this.IsNull(this.table.CountColumn); }
            public void SetCountNull() { this[this.table.CountColumn] = Convert.DBNull; }
            public bool IsPercentOfPopulationNull() { return this.IsNull(this.table.PercentOfPopulationColumn); }
            public void SetPercentOfPopulationNull() { this[this.table.PercentOfPopulationColumn] = Convert.DBNull; }
            public bool IsCountDistinctNull() { return this.IsNull(this.table.CountDistinctColumn); }
            public void SetCountDistinctNull() { this[this.table.CountDistinctColumn] = Convert.DBNull; }
            public bool IsMinNull() { return this.IsNull(this.table.MinColumn); }
            public void SetMinNull() { this[this.table.MinColumn] = Convert.DBNull; }
            public bool IsMaxNull() { return this.IsNull(this.table.MaxColumn); }
            public void SetMaxNull() { this[this.table.MaxColumn] = Convert.DBNull; }
            public bool IsAverageNull() { return this.IsNull(this.table.AverageColumn); }
            public void SetAverageNull() { this[this.table.AverageColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AggregatesRow : DataRow {

            private AggregatesDataTable table;

            internal AggregatesRow(DataRowBuilder rb) : base(rb) {
                this.table = (AggregatesDataTable)this.Table;
            }

            public double Min { get { return DBSchemaDataSet.Value<double>(this, this.table.MinColumn); } set { this[this.table.MinColumn] = value; } }
            public double Max { get { return DBSchemaDataSet.Value<double>(this, this.table.MaxColumn); } set { this[this.table.MaxColumn] = value; } }
            public ulong Count { get { return DBSchemaDataSet.Value<ulong>(this, this.table.CountColumn); } set { this[this.table.CountColumn] = value; } }

            public bool IsMinNull() { return this.IsNull(this.table.MinColumn); }
            public void SetMinNull() { this[this.table.MinColumn] = Convert.DBNull; }
            public bool IsMaxNull() { return this.IsNull(this.table.MaxColumn); }
            public void SetMaxNull() { this[this.table.MaxColumn] = Convert.DBNull; }
            public bool IsCountNull() { return this.IsNull(this.table.CountColumn); }
            public void SetCountNull() { this[this.table.CountColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FrequenciesRowChangeEvent : EventArgs {

            public FrequenciesRowChangeEvent(FrequenciesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public FrequenciesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class AggregatesRowChangeEvent : EventArgs {

            public AggregatesRowChangeEvent(AggregatesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public AggregatesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }
    }
}

#pragma warning restore 1591
