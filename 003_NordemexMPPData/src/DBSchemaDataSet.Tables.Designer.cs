// Generated body of the typed DataSet DBSchemaDataSet: the table classes, their rows and row events,
// and the set-level members. Columns and their order follow the AddXxxRow calls and the readers in
// the other DBSchemaDataSet pieces. Compact form of Visual Studio's typed-DataSet code.
#pragma warning disable 1591

namespace Nordemex.MPP.Data {
    using System;
    using System.Data;
    using System.Xml.Schema;

    public partial class DBSchemaDataSet : DataSet {

        /// <summary>Provider type reported while the Databases table is empty.</summary>
        private Nordemex.MPP.Common.DatabaseUtils.DataProviderType defaultProviderType;

        /// <summary>Separator between schema and name in one line of Tables.InheritsFrom.</summary>
        public static readonly string[] InneritanceSplitter = new string[] { "\u0001" };

        public DBSchemaDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.ComponentModel.Browsable(false)]
        public DatabasesDataTable Databases { get { return this.tableDatabases; } }

        [System.ComponentModel.Browsable(false)]
        public TablesDataTable _Tables { get { return this.tableTables; } }

        [System.ComponentModel.Browsable(false)]
        public TableColumnsDataTable TableColumns { get { return this.tableTableColumns; } }

        [System.ComponentModel.Browsable(false)]
        public FKsDataTable FKs { get { return this.tableFKs; } }

        [System.ComponentModel.Browsable(false)]
        public FKMoreDataTable FKMore { get { return this.tableFKMore; } }

        [System.ComponentModel.Browsable(false)]
        public UniqueConstraintsDataTable UniqueConstraints { get { return this.tableUniqueConstraints; } }

        [System.ComponentModel.Browsable(false)]
        public UniqueConstraintColumnsDataTable UniqueConstraintColumns { get { return this.tableUniqueConstraintColumns; } }

        [System.ComponentModel.Browsable(false)]
        public IndexesDataTable Indexes { get { return this.tableIndexes; } }

        [System.ComponentModel.Browsable(false)]
        public IndexColumnsDataTable IndexColumns { get { return this.tableIndexColumns; } }

        [System.ComponentModel.Browsable(false)]
        public ChecksDataTable Checks { get { return this.tableChecks; } }

        [System.ComponentModel.Browsable(false)]
        public TriggersDataTable Triggers { get { return this.tableTriggers; } }

        [System.ComponentModel.Browsable(false)]
        public TablePartitionsDataTable TablePartitions { get { return this.tableTablePartitions; } }

        [System.ComponentModel.Browsable(false)]
        public PartitionRulesDataTable PartitionRules { get { return this.tablePartitionRules; } }

        [System.ComponentModel.Browsable(false)]
        public ExtTablesDataTable ExtTables { get { return this.tableExtTables; } }

        [System.ComponentModel.Browsable(false)]
        public ExtTableColumnsDataTable ExtTableColumns { get { return this.tableExtTableColumns; } }

        [System.ComponentModel.Browsable(false)]
        public ViewsDataTable Views { get { return this.tableViews; } }

        [System.ComponentModel.Browsable(false)]
        public ViewTriggersDataTable ViewTriggers { get { return this.tableViewTriggers; } }

        [System.ComponentModel.Browsable(false)]
        public ViewIndexesDataTable ViewIndexes { get { return this.tableViewIndexes; } }

        [System.ComponentModel.Browsable(false)]
        public ViewIndexColumnsDataTable ViewIndexColumns { get { return this.tableViewIndexColumns; } }

        [System.ComponentModel.Browsable(false)]
        public SequencesDataTable Sequences { get { return this.tableSequences; } }

        [System.ComponentModel.Browsable(false)]
        public DictionariesDataTable Dictionaries { get { return this.tableDictionaries; } }

        [System.ComponentModel.Browsable(false)]
        public MaterializedViewsDataTable MaterializedViews { get { return this.tableMaterializedViews; } }

        [System.ComponentModel.Browsable(false)]
        public SPsDataTable SPs { get { return this.tableSPs; } }

        [System.ComponentModel.Browsable(false)]
        public ScalarFunctionsDataTable ScalarFunctions { get { return this.tableScalarFunctions; } }

        [System.ComponentModel.Browsable(false)]
        public TableFunctionsDataTable TableFunctions { get { return this.tableTableFunctions; } }

        [System.ComponentModel.Browsable(false)]
        public FunctionsDataTable Functions { get { return this.tableFunctions; } }

        [System.ComponentModel.Browsable(false)]
        public WindowFunctionsDataTable WindowFunctions { get { return this.tableWindowFunctions; } }

        [System.ComponentModel.Browsable(false)]
        public AggregatesDataTable Aggregates { get { return this.tableAggregates; } }

        [System.ComponentModel.Browsable(false)]
        public GroupsDataTable Groups { get { return this.tableGroups; } }

        [System.ComponentModel.Browsable(false)]
        public UsersDataTable Users { get { return this.tableUsers; } }

        [System.ComponentModel.Browsable(false)]
        public GroupUsersDataTable GroupUsers { get { return this.tableGroupUsers; } }

        [System.ComponentModel.Browsable(false)]
        public SynonymsDataTable Synonyms { get { return this.tableSynonyms; } }

        protected override bool ShouldSerializeTables() { return false; }

        protected override bool ShouldSerializeRelations() { return false; }

        public override DataSet Clone() {
            DBSchemaDataSet cln = (DBSchemaDataSet)base.Clone();
            cln.InitVars();
            cln.defaultProviderType = this.defaultProviderType;
            return cln;
        }

        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            DBSchemaDataSet ds = new DBSchemaDataSet();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            sequence.Items.Add(new XmlSchemaAny { Namespace = ds.Namespace });
            type.Particle = sequence;
            AddSchema(xs, ds);
            return type;
        }

        /// <summary>Schema type of one typed table (XmlSchemaProvider of the table classes).</summary>
        internal static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs, DataSet ds, string tableTypeName) {
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            sequence.Items.Add(new XmlSchemaAny { Namespace = "http://www.w3.org/2001/XMLSchema", MinOccurs = 0, MaxOccurs = decimal.MaxValue, ProcessContents = XmlSchemaContentProcessing.Lax });
            sequence.Items.Add(new XmlSchemaAny { Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1", MinOccurs = 1, ProcessContents = XmlSchemaContentProcessing.Lax });
            type.Attributes.Add(new XmlSchemaAttribute { Name = "namespace", FixedValue = ds.Namespace });
            type.Attributes.Add(new XmlSchemaAttribute { Name = "tableTypeName", FixedValue = tableTypeName });
            type.Particle = sequence;
            AddSchema(xs, ds);
            return type;
        }

        private static void AddSchema(XmlSchemaSet xs, DataSet ds) {
            XmlSchema dsSchema;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                ds.WriteXmlSchema(stream);
                stream.Position = 0;
                dsSchema = XmlSchema.Read(stream, null);
            }
            if (xs != null && !xs.Contains(dsSchema.TargetNamespace)) {
                xs.Add(dsSchema);
            }
        }

        /// <summary>Typed read of a column: DBNull gives a StrongTypingException, as in generated typed rows.</summary>
        internal static T Value<T>(DataRow row, DataColumn column) {
            try {
                return (T)row[column];
            }
            catch (InvalidCastException e) {
                throw new StrongTypingException(string.Format("The value for column '{0}' in table '{1}' is DBNull.", column.ColumnName, row.Table.TableName), e);
            }
        }

        /// <summary>Copies the table name and settings that differ from the set (the DataTable constructor of generated tables).</summary>
        internal static void CopyTableSettings(DataTable target, DataTable table) {
            target.TableName = table.TableName;
            if (table.CaseSensitive != table.DataSet.CaseSensitive) target.CaseSensitive = table.CaseSensitive;
            if (table.Locale.ToString() != table.DataSet.Locale.ToString()) target.Locale = table.Locale;
            if (table.Namespace != table.DataSet.Namespace) target.Namespace = table.Namespace;
            target.Prefix = table.Prefix;
            target.MinimumCapacity = table.MinimumCapacity;
        }

        internal static DataColumn AddColumn(DataTable table, string name, Type type) {
            DataColumn column = new DataColumn(name, type, null, MappingType.Element);
            table.Columns.Add(column);
            return column;
        }

        /// <summary>Makes ID the primary key; an automatic ID counts up from 1.</summary>
        internal static void SetKey(DataTable table, DataColumn id, bool autoIncrement) {
            table.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] { id }, true));
            id.AutoIncrement = autoIncrement;
            if (autoIncrement) id.AutoIncrementSeed = 1;
            id.AllowDBNull = false;
        }

        public delegate void DatabasesRowChangeEventHandler(object sender, DatabasesRowChangeEvent e);

        public delegate void TablesRowChangeEventHandler(object sender, TablesRowChangeEvent e);

        public delegate void TableColumnsRowChangeEventHandler(object sender, TableColumnsRowChangeEvent e);

        public delegate void FKsRowChangeEventHandler(object sender, FKsRowChangeEvent e);

        public delegate void FKMoreRowChangeEventHandler(object sender, FKMoreRowChangeEvent e);

        public delegate void UniqueConstraintsRowChangeEventHandler(object sender, UniqueConstraintsRowChangeEvent e);

        public delegate void UniqueConstraintColumnsRowChangeEventHandler(object sender, UniqueConstraintColumnsRowChangeEvent e);

        public delegate void IndexesRowChangeEventHandler(object sender, IndexesRowChangeEvent e);

        public delegate void IndexColumnsRowChangeEventHandler(object sender, IndexColumnsRowChangeEvent e);

        public delegate void ChecksRowChangeEventHandler(object sender, ChecksRowChangeEvent e);

        public delegate void TriggersRowChangeEventHandler(object sender, TriggersRowChangeEvent e);

        public delegate void TablePartitionsRowChangeEventHandler(object sender, TablePartitionsRowChangeEvent e);

        public delegate void PartitionRulesRowChangeEventHandler(object sender, PartitionRulesRowChangeEvent e);

        public delegate void ExtTablesRowChangeEventHandler(object sender, ExtTablesRowChangeEvent e);

        public delegate void ExtTableColumnsRowChangeEventHandler(object sender, ExtTableColumnsRowChangeEvent e);

        public delegate void ViewsRowChangeEventHandler(object sender, ViewsRowChangeEvent e);

        public delegate void ViewTriggersRowChangeEventHandler(object sender, ViewTriggersRowChangeEvent e);

        public delegate void ViewIndexesRowChangeEventHandler(object sender, ViewIndexesRowChangeEvent e);

        public delegate void ViewIndexColumnsRowChangeEventHandler(object sender, ViewIndexColumnsRowChangeEvent e);

        public delegate void SequencesRowChangeEventHandler(object sender, SequencesRowChangeEvent e);

        public delegate void DictionariesRowChangeEventHandler(object sender, DictionariesRowChangeEvent e);

        public delegate void MaterializedViewsRowChangeEventHandler(object sender, MaterializedViewsRowChangeEvent e);

        public delegate void SPsRowChangeEventHandler(object sender, SPsRowChangeEvent e);

        public delegate void ScalarFunctionsRowChangeEventHandler(object sender, ScalarFunctionsRowChangeEvent e);

        public delegate void TableFunctionsRowChangeEventHandler(object sender, TableFunctionsRowChangeEvent e);

        public delegate void FunctionsRowChangeEventHandler(object sender, FunctionsRowChangeEvent e);

        public delegate void WindowFunctionsRowChangeEventHandler(object sender, WindowFunctionsRowChangeEvent e);

        public delegate void AggregatesRowChangeEventHandler(object sender, AggregatesRowChangeEvent e);

        public delegate void GroupsRowChangeEventHandler(object sender, GroupsRowChangeEvent e);

        public delegate void UsersRowChangeEventHandler(object sender, UsersRowChangeEvent e);

        public delegate void GroupUsersRowChangeEventHandler(object sender, GroupUsersRowChangeEvent e);

        public delegate void SynonymsRowChangeEventHandler(object sender, SynonymsRowChangeEvent e);

        public delegate void ObjectsRowChangeEventHandler(object sender, ObjectsRowChangeEvent e);

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DatabasesDataTable : TypedTableBase<DatabasesRow> {

            private DataColumn columnID, columnOwner, columnName, columnDescription, columnCollation, columnCharset, columnDBType, columnIsLowerCase, columnIsCaseSensitive;

            public event DatabasesRowChangeEventHandler DatabasesRowChanging, DatabasesRowChanged, DatabasesRowDeleting, DatabasesRowDeleted;

            public DatabasesDataTable() {
                this.TableName = "Databases";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DatabasesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected DatabasesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn CollationColumn { get { return this.columnCollation; } }
            public DataColumn CharsetColumn { get { return this.columnCharset; } }
            public DataColumn DBTypeColumn { get { return this.columnDBType; } }
            public DataColumn IsLowerCaseColumn { get { return this.columnIsLowerCase; } }
            public DataColumn IsCaseSensitiveColumn { get { return this.columnIsCaseSensitive; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public DatabasesRow this[int index] { get { return (DatabasesRow)this.Rows[index]; } }

            public void AddDatabasesRow(DatabasesRow row) {
                this.Rows.Add(row);
            }

            public DatabasesRow AddDatabasesRow(long ID, string Owner, string Name, string Description, string Collation, string Charset, int DBType, bool IsLowerCase, bool IsCaseSensitive) {
                DatabasesRow row = (DatabasesRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, Owner, Name, Description, Collation, Charset, DBType, IsLowerCase, IsCaseSensitive };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public DatabasesRow FindByID(long ID) {
                return (DatabasesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                DatabasesDataTable cln = (DatabasesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new DatabasesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnCollation = base.Columns["Collation"];
                this.columnCharset = base.Columns["Charset"];
                this.columnDBType = base.Columns["DBType"];
                this.columnIsLowerCase = base.Columns["IsLowerCase"];
                this.columnIsCaseSensitive = base.Columns["IsCaseSensitive"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnCollation = DBSchemaDataSet.AddColumn(this, "Collation", typeof(string));
                this.columnCharset = DBSchemaDataSet.AddColumn(this, "Charset", typeof(string));
                this.columnDBType = DBSchemaDataSet.AddColumn(this, "DBType", typeof(int));
                this.columnIsLowerCase = DBSchemaDataSet.AddColumn(this, "IsLowerCase", typeof(bool));
                this.columnIsCaseSensitive = DBSchemaDataSet.AddColumn(this, "IsCaseSensitive", typeof(bool));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public DatabasesRow NewDatabasesRow() {
                return (DatabasesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DatabasesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DatabasesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.DatabasesRowChanged != null) this.DatabasesRowChanged(this, new DatabasesRowChangeEvent((DatabasesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.DatabasesRowChanging != null) this.DatabasesRowChanging(this, new DatabasesRowChangeEvent((DatabasesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.DatabasesRowDeleted != null) this.DatabasesRowDeleted(this, new DatabasesRowChangeEvent((DatabasesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.DatabasesRowDeleting != null) this.DatabasesRowDeleting(this, new DatabasesRowChangeEvent((DatabasesRow)e.Row, e.Action));
            }

            public void RemoveDatabasesRow(DatabasesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "DatabasesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TablesDataTable : TypedTableBase<TablesRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnPkName, columnPkDeferrable, columnPkDeferred, columnSchema, columnInheritsFrom, columnStorageParams, columnTableSpace, columnPkTableSpace, columnPkOptions, columnPkDescription, columnIsSecure;

            public event TablesRowChangeEventHandler TablesRowChanging, TablesRowChanged, TablesRowDeleting, TablesRowDeleted;

            public TablesDataTable() {
                this.TableName = "Tables";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal TablesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected TablesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn PkNameColumn { get { return this.columnPkName; } }
            public DataColumn PkDeferrableColumn { get { return this.columnPkDeferrable; } }
            public DataColumn PkDeferredColumn { get { return this.columnPkDeferred; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn InheritsFromColumn { get { return this.columnInheritsFrom; } }
            public DataColumn StorageParamsColumn { get { return this.columnStorageParams; } }
            public DataColumn TableSpaceColumn { get { return this.columnTableSpace; } }
            public DataColumn PkTableSpaceColumn { get { return this.columnPkTableSpace; } }
            public DataColumn PkOptionsColumn { get { return this.columnPkOptions; } }
            public DataColumn PkDescriptionColumn { get { return this.columnPkDescription; } }
            public DataColumn IsSecureColumn { get { return this.columnIsSecure; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public TablesRow this[int index] { get { return (TablesRow)this.Rows[index]; } }

            public void AddTablesRow(TablesRow row) {
                this.Rows.Add(row);
            }

            public TablesRow AddTablesRow(long ID, DatabasesRow parentDatabasesRowByfk_tables_ref_databases, string Owner, string Name, string Description, string PkName, string PkDeferrable, string PkDeferred, string Schema, string InheritsFrom, string StorageParams, string TableSpace, string PkTableSpace, string PkOptions, string PkDescription, bool IsSecure) {
                TablesRow row = (TablesRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, PkName, PkDeferrable, PkDeferred, Schema, InheritsFrom, StorageParams, TableSpace, PkTableSpace, PkOptions, PkDescription, IsSecure };
                if (parentDatabasesRowByfk_tables_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_tables_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public TablesRow FindByID(long ID) {
                return (TablesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                TablesDataTable cln = (TablesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new TablesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnPkName = base.Columns["PkName"];
                this.columnPkDeferrable = base.Columns["PkDeferrable"];
                this.columnPkDeferred = base.Columns["PkDeferred"];
                this.columnSchema = base.Columns["Schema"];
                this.columnInheritsFrom = base.Columns["InheritsFrom"];
                this.columnStorageParams = base.Columns["StorageParams"];
                this.columnTableSpace = base.Columns["TableSpace"];
                this.columnPkTableSpace = base.Columns["PkTableSpace"];
                this.columnPkOptions = base.Columns["PkOptions"];
                this.columnPkDescription = base.Columns["PkDescription"];
                this.columnIsSecure = base.Columns["IsSecure"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnPkName = DBSchemaDataSet.AddColumn(this, "PkName", typeof(string));
                this.columnPkDeferrable = DBSchemaDataSet.AddColumn(this, "PkDeferrable", typeof(string));
                this.columnPkDeferred = DBSchemaDataSet.AddColumn(this, "PkDeferred", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnInheritsFrom = DBSchemaDataSet.AddColumn(this, "InheritsFrom", typeof(string));
                this.columnStorageParams = DBSchemaDataSet.AddColumn(this, "StorageParams", typeof(string));
                this.columnTableSpace = DBSchemaDataSet.AddColumn(this, "TableSpace", typeof(string));
                this.columnPkTableSpace = DBSchemaDataSet.AddColumn(this, "PkTableSpace", typeof(string));
                this.columnPkOptions = DBSchemaDataSet.AddColumn(this, "PkOptions", typeof(string));
                this.columnPkDescription = DBSchemaDataSet.AddColumn(this, "PkDescription", typeof(string));
                this.columnIsSecure = DBSchemaDataSet.AddColumn(this, "IsSecure", typeof(bool));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public TablesRow NewTablesRow() {
                return (TablesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TablesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TablesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.TablesRowChanged != null) this.TablesRowChanged(this, new TablesRowChangeEvent((TablesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.TablesRowChanging != null) this.TablesRowChanging(this, new TablesRowChangeEvent((TablesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.TablesRowDeleted != null) this.TablesRowDeleted(this, new TablesRowChangeEvent((TablesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.TablesRowDeleting != null) this.TablesRowDeleting(this, new TablesRowChangeEvent((TablesRow)e.Row, e.Action));
            }

            public void RemoveTablesRow(TablesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "TablesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TableColumnsDataTable : TypedTableBase<TableColumnsRow> {

            private DataColumn columnID, columnParentID, columnAttNumber, columnName, columnType, columnIsNotNull, columnDefaultValue, columnDescription, columnDistribOnIndex, columnPKIndex, columnOrganizeOnIndex, columnAutoIncrement, columnAutoIncrementSeed, columnAutoIncrementStep, columnOptions;

            public event TableColumnsRowChangeEventHandler TableColumnsRowChanging, TableColumnsRowChanged, TableColumnsRowDeleting, TableColumnsRowDeleted;

            public TableColumnsDataTable() {
                this.TableName = "TableColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal TableColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected TableColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn AttNumberColumn { get { return this.columnAttNumber; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn TypeColumn { get { return this.columnType; } }
            public DataColumn IsNotNullColumn { get { return this.columnIsNotNull; } }
            public DataColumn DefaultValueColumn { get { return this.columnDefaultValue; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DistribOnIndexColumn { get { return this.columnDistribOnIndex; } }
            public DataColumn PKIndexColumn { get { return this.columnPKIndex; } }
            public DataColumn OrganizeOnIndexColumn { get { return this.columnOrganizeOnIndex; } }
            public DataColumn AutoIncrementColumn { get { return this.columnAutoIncrement; } }
            public DataColumn AutoIncrementSeedColumn { get { return this.columnAutoIncrementSeed; } }
            public DataColumn AutoIncrementStepColumn { get { return this.columnAutoIncrementStep; } }
            public DataColumn OptionsColumn { get { return this.columnOptions; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public TableColumnsRow this[int index] { get { return (TableColumnsRow)this.Rows[index]; } }

            public void AddTableColumnsRow(TableColumnsRow row) {
                this.Rows.Add(row);
            }

            public TableColumnsRow AddTableColumnsRow(TablesRow parentTablesRowByfk_tablecolumns_ref_tables, int AttNumber, string Name, string Type, bool IsNotNull, string DefaultValue, string Description, int DistribOnIndex, int PKIndex, int OrganizeOnIndex, bool AutoIncrement, long AutoIncrementSeed, long AutoIncrementStep, string Options) {
                TableColumnsRow row = (TableColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, AttNumber, Name, Type, IsNotNull, DefaultValue, Description, DistribOnIndex, PKIndex, OrganizeOnIndex, AutoIncrement, AutoIncrementSeed, AutoIncrementStep, Options };
                if (parentTablesRowByfk_tablecolumns_ref_tables != null) columnValuesArray[1] = parentTablesRowByfk_tablecolumns_ref_tables[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public TableColumnsRow FindByID(long ID) {
                return (TableColumnsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                TableColumnsDataTable cln = (TableColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new TableColumnsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnAttNumber = base.Columns["AttNumber"];
                this.columnName = base.Columns["Name"];
                this.columnType = base.Columns["Type"];
                this.columnIsNotNull = base.Columns["IsNotNull"];
                this.columnDefaultValue = base.Columns["DefaultValue"];
                this.columnDescription = base.Columns["Description"];
                this.columnDistribOnIndex = base.Columns["DistribOnIndex"];
                this.columnPKIndex = base.Columns["PKIndex"];
                this.columnOrganizeOnIndex = base.Columns["OrganizeOnIndex"];
                this.columnAutoIncrement = base.Columns["AutoIncrement"];
                this.columnAutoIncrementSeed = base.Columns["AutoIncrementSeed"];
                this.columnAutoIncrementStep = base.Columns["AutoIncrementStep"];
                this.columnOptions = base.Columns["Options"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnAttNumber = DBSchemaDataSet.AddColumn(this, "AttNumber", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnType = DBSchemaDataSet.AddColumn(this, "Type", typeof(string));
                this.columnIsNotNull = DBSchemaDataSet.AddColumn(this, "IsNotNull", typeof(bool));
                this.columnDefaultValue = DBSchemaDataSet.AddColumn(this, "DefaultValue", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnDistribOnIndex = DBSchemaDataSet.AddColumn(this, "DistribOnIndex", typeof(int));
                this.columnPKIndex = DBSchemaDataSet.AddColumn(this, "PKIndex", typeof(int));
                this.columnOrganizeOnIndex = DBSchemaDataSet.AddColumn(this, "OrganizeOnIndex", typeof(int));
                this.columnAutoIncrement = DBSchemaDataSet.AddColumn(this, "AutoIncrement", typeof(bool));
                this.columnAutoIncrementSeed = DBSchemaDataSet.AddColumn(this, "AutoIncrementSeed", typeof(long));
                this.columnAutoIncrementStep = DBSchemaDataSet.AddColumn(this, "AutoIncrementStep", typeof(long));
                this.columnOptions = DBSchemaDataSet.AddColumn(this, "Options", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public TableColumnsRow NewTableColumnsRow() {
                return (TableColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TableColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TableColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.TableColumnsRowChanged != null) this.TableColumnsRowChanged(this, new TableColumnsRowChangeEvent((TableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.TableColumnsRowChanging != null) this.TableColumnsRowChanging(this, new TableColumnsRowChangeEvent((TableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.TableColumnsRowDeleted != null) this.TableColumnsRowDeleted(this, new TableColumnsRowChangeEvent((TableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.TableColumnsRowDeleting != null) this.TableColumnsRowDeleting(this, new TableColumnsRowChangeEvent((TableColumnsRow)e.Row, e.Action));
            }

            public void RemoveTableColumnsRow(TableColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "TableColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FKsDataTable : TypedTableBase<FKsRow> {

            private DataColumn columnID, columnParentID, columnName, columnField, columnPkDB, columnPkOwner, columnPkTable, columnPkField, columnOnUpdate, columnOnDelete, columnMatchType, columnDeferrable, columnDeferred, columnDescription;

            public event FKsRowChangeEventHandler FKsRowChanging, FKsRowChanged, FKsRowDeleting, FKsRowDeleted;

            public FKsDataTable() {
                this.TableName = "FKs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FKsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected FKsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn FieldColumn { get { return this.columnField; } }
            public DataColumn PkDBColumn { get { return this.columnPkDB; } }
            public DataColumn PkOwnerColumn { get { return this.columnPkOwner; } }
            public DataColumn PkTableColumn { get { return this.columnPkTable; } }
            public DataColumn PkFieldColumn { get { return this.columnPkField; } }
            public DataColumn OnUpdateColumn { get { return this.columnOnUpdate; } }
            public DataColumn OnDeleteColumn { get { return this.columnOnDelete; } }
            public DataColumn MatchTypeColumn { get { return this.columnMatchType; } }
            public DataColumn DeferrableColumn { get { return this.columnDeferrable; } }
            public DataColumn DeferredColumn { get { return this.columnDeferred; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public FKsRow this[int index] { get { return (FKsRow)this.Rows[index]; } }

            public void AddFKsRow(FKsRow row) {
                this.Rows.Add(row);
            }

            public FKsRow AddFKsRow(TablesRow parentTablesRowByfk_fks_ref_tables, string Name, string Field, string PkDB, string PkOwner, string PkTable, string PkField, string OnUpdate, string OnDelete, string MatchType, string Deferrable, string Deferred, string Description) {
                FKsRow row = (FKsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Name, Field, PkDB, PkOwner, PkTable, PkField, OnUpdate, OnDelete, MatchType, Deferrable, Deferred, Description };
                if (parentTablesRowByfk_fks_ref_tables != null) columnValuesArray[1] = parentTablesRowByfk_fks_ref_tables[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public FKsRow FindByID(long ID) {
                return (FKsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                FKsDataTable cln = (FKsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new FKsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnField = base.Columns["Field"];
                this.columnPkDB = base.Columns["PkDB"];
                this.columnPkOwner = base.Columns["PkOwner"];
                this.columnPkTable = base.Columns["PkTable"];
                this.columnPkField = base.Columns["PkField"];
                this.columnOnUpdate = base.Columns["OnUpdate"];
                this.columnOnDelete = base.Columns["OnDelete"];
                this.columnMatchType = base.Columns["MatchType"];
                this.columnDeferrable = base.Columns["Deferrable"];
                this.columnDeferred = base.Columns["Deferred"];
                this.columnDescription = base.Columns["Description"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnField = DBSchemaDataSet.AddColumn(this, "Field", typeof(string));
                this.columnPkDB = DBSchemaDataSet.AddColumn(this, "PkDB", typeof(string));
                this.columnPkOwner = DBSchemaDataSet.AddColumn(this, "PkOwner", typeof(string));
                this.columnPkTable = DBSchemaDataSet.AddColumn(this, "PkTable", typeof(string));
                this.columnPkField = DBSchemaDataSet.AddColumn(this, "PkField", typeof(string));
                this.columnOnUpdate = DBSchemaDataSet.AddColumn(this, "OnUpdate", typeof(string));
                this.columnOnDelete = DBSchemaDataSet.AddColumn(this, "OnDelete", typeof(string));
                this.columnMatchType = DBSchemaDataSet.AddColumn(this, "MatchType", typeof(string));
                this.columnDeferrable = DBSchemaDataSet.AddColumn(this, "Deferrable", typeof(string));
                this.columnDeferred = DBSchemaDataSet.AddColumn(this, "Deferred", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public FKsRow NewFKsRow() {
                return (FKsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FKsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FKsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.FKsRowChanged != null) this.FKsRowChanged(this, new FKsRowChangeEvent((FKsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.FKsRowChanging != null) this.FKsRowChanging(this, new FKsRowChangeEvent((FKsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.FKsRowDeleted != null) this.FKsRowDeleted(this, new FKsRowChangeEvent((FKsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.FKsRowDeleting != null) this.FKsRowDeleting(this, new FKsRowChangeEvent((FKsRow)e.Row, e.Action));
            }

            public void RemoveFKsRow(FKsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "FKsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FKMoreDataTable : TypedTableBase<FKMoreRow> {

            private DataColumn columnID, columnParentID, columnFKIndex, columnPkField, columnFkField;

            public event FKMoreRowChangeEventHandler FKMoreRowChanging, FKMoreRowChanged, FKMoreRowDeleting, FKMoreRowDeleted;

            public FKMoreDataTable() {
                this.TableName = "FKMore";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FKMoreDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected FKMoreDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn FKIndexColumn { get { return this.columnFKIndex; } }
            public DataColumn PkFieldColumn { get { return this.columnPkField; } }
            public DataColumn FkFieldColumn { get { return this.columnFkField; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public FKMoreRow this[int index] { get { return (FKMoreRow)this.Rows[index]; } }

            public void AddFKMoreRow(FKMoreRow row) {
                this.Rows.Add(row);
            }

            public FKMoreRow AddFKMoreRow(FKsRow parentFKsRowByFK_FKs_FKMore, int FKIndex, string PkField, string FkField) {
                FKMoreRow row = (FKMoreRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, FKIndex, PkField, FkField };
                if (parentFKsRowByFK_FKs_FKMore != null) columnValuesArray[1] = parentFKsRowByFK_FKs_FKMore[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public FKMoreRow FindByID(long ID) {
                return (FKMoreRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                FKMoreDataTable cln = (FKMoreDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new FKMoreDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnFKIndex = base.Columns["FKIndex"];
                this.columnPkField = base.Columns["PkField"];
                this.columnFkField = base.Columns["FkField"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnFKIndex = DBSchemaDataSet.AddColumn(this, "FKIndex", typeof(int));
                this.columnPkField = DBSchemaDataSet.AddColumn(this, "PkField", typeof(string));
                this.columnFkField = DBSchemaDataSet.AddColumn(this, "FkField", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public FKMoreRow NewFKMoreRow() {
                return (FKMoreRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FKMoreRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FKMoreRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.FKMoreRowChanged != null) this.FKMoreRowChanged(this, new FKMoreRowChangeEvent((FKMoreRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.FKMoreRowChanging != null) this.FKMoreRowChanging(this, new FKMoreRowChangeEvent((FKMoreRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.FKMoreRowDeleted != null) this.FKMoreRowDeleted(this, new FKMoreRowChangeEvent((FKMoreRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.FKMoreRowDeleting != null) this.FKMoreRowDeleting(this, new FKMoreRowChangeEvent((FKMoreRow)e.Row, e.Action));
            }

            public void RemoveFKMoreRow(FKMoreRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "FKMoreDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class UniqueConstraintsDataTable : TypedTableBase<UniqueConstraintsRow> {

            private DataColumn columnID, columnParentID, columnName, columnDeferrable, columnDeferred, columnDescription, columnColumns, columnTableSpace, columnOptions;

            public event UniqueConstraintsRowChangeEventHandler UniqueConstraintsRowChanging, UniqueConstraintsRowChanged, UniqueConstraintsRowDeleting, UniqueConstraintsRowDeleted;

            public UniqueConstraintsDataTable() {
                this.TableName = "UniqueConstraints";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal UniqueConstraintsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected UniqueConstraintsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DeferrableColumn { get { return this.columnDeferrable; } }
            public DataColumn DeferredColumn { get { return this.columnDeferred; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ColumnsColumn { get { return this.columnColumns; } }
            public DataColumn TableSpaceColumn { get { return this.columnTableSpace; } }
            public DataColumn OptionsColumn { get { return this.columnOptions; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public UniqueConstraintsRow this[int index] { get { return (UniqueConstraintsRow)this.Rows[index]; } }

            public void AddUniqueConstraintsRow(UniqueConstraintsRow row) {
                this.Rows.Add(row);
            }

            public UniqueConstraintsRow AddUniqueConstraintsRow(TablesRow parentTablesRowByFK_Tables_UniqueConstraints, string Name, string Deferrable, string Deferred, string Description, string Columns, string TableSpace, string Options) {
                UniqueConstraintsRow row = (UniqueConstraintsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Name, Deferrable, Deferred, Description, Columns, TableSpace, Options };
                if (parentTablesRowByFK_Tables_UniqueConstraints != null) columnValuesArray[1] = parentTablesRowByFK_Tables_UniqueConstraints[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public UniqueConstraintsRow FindByID(long ID) {
                return (UniqueConstraintsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                UniqueConstraintsDataTable cln = (UniqueConstraintsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new UniqueConstraintsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnDeferrable = base.Columns["Deferrable"];
                this.columnDeferred = base.Columns["Deferred"];
                this.columnDescription = base.Columns["Description"];
                this.columnColumns = base.Columns["Columns"];
                this.columnTableSpace = base.Columns["TableSpace"];
                this.columnOptions = base.Columns["Options"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDeferrable = DBSchemaDataSet.AddColumn(this, "Deferrable", typeof(string));
                this.columnDeferred = DBSchemaDataSet.AddColumn(this, "Deferred", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnColumns = DBSchemaDataSet.AddColumn(this, "Columns", typeof(string));
                this.columnTableSpace = DBSchemaDataSet.AddColumn(this, "TableSpace", typeof(string));
                this.columnOptions = DBSchemaDataSet.AddColumn(this, "Options", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public UniqueConstraintsRow NewUniqueConstraintsRow() {
                return (UniqueConstraintsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UniqueConstraintsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(UniqueConstraintsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.UniqueConstraintsRowChanged != null) this.UniqueConstraintsRowChanged(this, new UniqueConstraintsRowChangeEvent((UniqueConstraintsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.UniqueConstraintsRowChanging != null) this.UniqueConstraintsRowChanging(this, new UniqueConstraintsRowChangeEvent((UniqueConstraintsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.UniqueConstraintsRowDeleted != null) this.UniqueConstraintsRowDeleted(this, new UniqueConstraintsRowChangeEvent((UniqueConstraintsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.UniqueConstraintsRowDeleting != null) this.UniqueConstraintsRowDeleting(this, new UniqueConstraintsRowChangeEvent((UniqueConstraintsRow)e.Row, e.Action));
            }

            public void RemoveUniqueConstraintsRow(UniqueConstraintsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "UniqueConstraintsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class UniqueConstraintColumnsDataTable : TypedTableBase<UniqueConstraintColumnsRow> {

            private DataColumn columnID, columnParentID, columnSequence, columnName;

            public event UniqueConstraintColumnsRowChangeEventHandler UniqueConstraintColumnsRowChanging, UniqueConstraintColumnsRowChanged, UniqueConstraintColumnsRowDeleting, UniqueConstraintColumnsRowDeleted;

            public UniqueConstraintColumnsDataTable() {
                this.TableName = "UniqueConstraintColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal UniqueConstraintColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected UniqueConstraintColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn SequenceColumn { get { return this.columnSequence; } }
            public DataColumn NameColumn { get { return this.columnName; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public UniqueConstraintColumnsRow this[int index] { get { return (UniqueConstraintColumnsRow)this.Rows[index]; } }

            public void AddUniqueConstraintColumnsRow(UniqueConstraintColumnsRow row) {
                this.Rows.Add(row);
            }

            public UniqueConstraintColumnsRow AddUniqueConstraintColumnsRow(UniqueConstraintsRow parentUniqueConstraintsRowByfk_UniqueConstraintColumns_refUniqueConstraints, int Sequence, string Name) {
                UniqueConstraintColumnsRow row = (UniqueConstraintColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Sequence, Name };
                if (parentUniqueConstraintsRowByfk_UniqueConstraintColumns_refUniqueConstraints != null) columnValuesArray[1] = parentUniqueConstraintsRowByfk_UniqueConstraintColumns_refUniqueConstraints[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public UniqueConstraintColumnsRow FindByID(long ID) {
                return (UniqueConstraintColumnsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                UniqueConstraintColumnsDataTable cln = (UniqueConstraintColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new UniqueConstraintColumnsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnSequence = DBSchemaDataSet.AddColumn(this, "Sequence", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public UniqueConstraintColumnsRow NewUniqueConstraintColumnsRow() {
                return (UniqueConstraintColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UniqueConstraintColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(UniqueConstraintColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.UniqueConstraintColumnsRowChanged != null) this.UniqueConstraintColumnsRowChanged(this, new UniqueConstraintColumnsRowChangeEvent((UniqueConstraintColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.UniqueConstraintColumnsRowChanging != null) this.UniqueConstraintColumnsRowChanging(this, new UniqueConstraintColumnsRowChangeEvent((UniqueConstraintColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.UniqueConstraintColumnsRowDeleted != null) this.UniqueConstraintColumnsRowDeleted(this, new UniqueConstraintColumnsRowChangeEvent((UniqueConstraintColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.UniqueConstraintColumnsRowDeleting != null) this.UniqueConstraintColumnsRowDeleting(this, new UniqueConstraintColumnsRowChangeEvent((UniqueConstraintColumnsRow)e.Row, e.Action));
            }

            public void RemoveUniqueConstraintColumnsRow(UniqueConstraintColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "UniqueConstraintColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class IndexesDataTable : TypedTableBase<IndexesRow> {

            private DataColumn columnID, columnParentID, columnName, columnIsUnique, columnIsClustered, columnDescription, columnAlgorithm, columnTablespace, columnPredicate, columnStorageOptions, columnColumns;

            public event IndexesRowChangeEventHandler IndexesRowChanging, IndexesRowChanged, IndexesRowDeleting, IndexesRowDeleted;

            public IndexesDataTable() {
                this.TableName = "Indexes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal IndexesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected IndexesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsUniqueColumn { get { return this.columnIsUnique; } }
            public DataColumn IsClusteredColumn { get { return this.columnIsClustered; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn AlgorithmColumn { get { return this.columnAlgorithm; } }
            public DataColumn TablespaceColumn { get { return this.columnTablespace; } }
            public DataColumn PredicateColumn { get { return this.columnPredicate; } }
            public DataColumn StorageOptionsColumn { get { return this.columnStorageOptions; } }
            public DataColumn ColumnsColumn { get { return this.columnColumns; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public IndexesRow this[int index] { get { return (IndexesRow)this.Rows[index]; } }

            public void AddIndexesRow(IndexesRow row) {
                this.Rows.Add(row);
            }

            public IndexesRow AddIndexesRow(TablesRow parentTablesRowByFK_Tables_Indexes, string Name, bool IsUnique, bool IsClustered, string Description, string Algorithm, string Tablespace, string Predicate, string StorageOptions, string Columns) {
                IndexesRow row = (IndexesRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Name, IsUnique, IsClustered, Description, Algorithm, Tablespace, Predicate, StorageOptions, Columns };
                if (parentTablesRowByFK_Tables_Indexes != null) columnValuesArray[1] = parentTablesRowByFK_Tables_Indexes[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public IndexesRow FindByID(long ID) {
                return (IndexesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                IndexesDataTable cln = (IndexesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new IndexesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnIsUnique = base.Columns["IsUnique"];
                this.columnIsClustered = base.Columns["IsClustered"];
                this.columnDescription = base.Columns["Description"];
                this.columnAlgorithm = base.Columns["Algorithm"];
                this.columnTablespace = base.Columns["Tablespace"];
                this.columnPredicate = base.Columns["Predicate"];
                this.columnStorageOptions = base.Columns["StorageOptions"];
                this.columnColumns = base.Columns["Columns"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnIsUnique = DBSchemaDataSet.AddColumn(this, "IsUnique", typeof(bool));
                this.columnIsClustered = DBSchemaDataSet.AddColumn(this, "IsClustered", typeof(bool));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnAlgorithm = DBSchemaDataSet.AddColumn(this, "Algorithm", typeof(string));
                this.columnTablespace = DBSchemaDataSet.AddColumn(this, "Tablespace", typeof(string));
                this.columnPredicate = DBSchemaDataSet.AddColumn(this, "Predicate", typeof(string));
                this.columnStorageOptions = DBSchemaDataSet.AddColumn(this, "StorageOptions", typeof(string));
                this.columnColumns = DBSchemaDataSet.AddColumn(this, "Columns", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public IndexesRow NewIndexesRow() {
                return (IndexesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new IndexesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(IndexesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.IndexesRowChanged != null) this.IndexesRowChanged(this, new IndexesRowChangeEvent((IndexesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.IndexesRowChanging != null) this.IndexesRowChanging(this, new IndexesRowChangeEvent((IndexesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.IndexesRowDeleted != null) this.IndexesRowDeleted(this, new IndexesRowChangeEvent((IndexesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.IndexesRowDeleting != null) this.IndexesRowDeleting(this, new IndexesRowChangeEvent((IndexesRow)e.Row, e.Action));
            }

            public void RemoveIndexesRow(IndexesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "IndexesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class IndexColumnsDataTable : TypedTableBase<IndexColumnsRow> {

            private DataColumn columnID, columnParentID, columnSequence, columnName, columnIsDescending, columnIsIncluded;

            public event IndexColumnsRowChangeEventHandler IndexColumnsRowChanging, IndexColumnsRowChanged, IndexColumnsRowDeleting, IndexColumnsRowDeleted;

            public IndexColumnsDataTable() {
                this.TableName = "IndexColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal IndexColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected IndexColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn SequenceColumn { get { return this.columnSequence; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsDescendingColumn { get { return this.columnIsDescending; } }
            public DataColumn IsIncludedColumn { get { return this.columnIsIncluded; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public IndexColumnsRow this[int index] { get { return (IndexColumnsRow)this.Rows[index]; } }

            public void AddIndexColumnsRow(IndexColumnsRow row) {
                this.Rows.Add(row);
            }

            public IndexColumnsRow AddIndexColumnsRow(IndexesRow parentIndexesRowByFK_Indexes_IndexColumns, int Sequence, string Name, bool IsDescending, bool IsIncluded) {
                IndexColumnsRow row = (IndexColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Sequence, Name, IsDescending, IsIncluded };
                if (parentIndexesRowByFK_Indexes_IndexColumns != null) columnValuesArray[1] = parentIndexesRowByFK_Indexes_IndexColumns[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public IndexColumnsRow FindByID(long ID) {
                return (IndexColumnsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                IndexColumnsDataTable cln = (IndexColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new IndexColumnsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnName = base.Columns["Name"];
                this.columnIsDescending = base.Columns["IsDescending"];
                this.columnIsIncluded = base.Columns["IsIncluded"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnSequence = DBSchemaDataSet.AddColumn(this, "Sequence", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnIsDescending = DBSchemaDataSet.AddColumn(this, "IsDescending", typeof(bool));
                this.columnIsIncluded = DBSchemaDataSet.AddColumn(this, "IsIncluded", typeof(bool));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public IndexColumnsRow NewIndexColumnsRow() {
                return (IndexColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new IndexColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(IndexColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.IndexColumnsRowChanged != null) this.IndexColumnsRowChanged(this, new IndexColumnsRowChangeEvent((IndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.IndexColumnsRowChanging != null) this.IndexColumnsRowChanging(this, new IndexColumnsRowChangeEvent((IndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.IndexColumnsRowDeleted != null) this.IndexColumnsRowDeleted(this, new IndexColumnsRowChangeEvent((IndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.IndexColumnsRowDeleting != null) this.IndexColumnsRowDeleting(this, new IndexColumnsRowChangeEvent((IndexColumnsRow)e.Row, e.Action));
            }

            public void RemoveIndexColumnsRow(IndexColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "IndexColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ChecksDataTable : TypedTableBase<ChecksRow> {

            private DataColumn columnID, columnParentID, columnName, columnDescription, columnDefinition;

            public event ChecksRowChangeEventHandler ChecksRowChanging, ChecksRowChanged, ChecksRowDeleting, ChecksRowDeleted;

            public ChecksDataTable() {
                this.TableName = "Checks";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ChecksDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ChecksDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DefinitionColumn { get { return this.columnDefinition; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ChecksRow this[int index] { get { return (ChecksRow)this.Rows[index]; } }

            public void AddChecksRow(ChecksRow row) {
                this.Rows.Add(row);
            }

            public ChecksRow AddChecksRow(TablesRow parentTablesRowByFK_Tables_Checks, string Name, string Description, string Definition) {
                ChecksRow row = (ChecksRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Name, Description, Definition };
                if (parentTablesRowByFK_Tables_Checks != null) columnValuesArray[1] = parentTablesRowByFK_Tables_Checks[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ChecksRow FindByID(long ID) {
                return (ChecksRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ChecksDataTable cln = (ChecksDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ChecksDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnDefinition = base.Columns["Definition"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnDefinition = DBSchemaDataSet.AddColumn(this, "Definition", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ChecksRow NewChecksRow() {
                return (ChecksRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ChecksRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ChecksRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ChecksRowChanged != null) this.ChecksRowChanged(this, new ChecksRowChangeEvent((ChecksRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ChecksRowChanging != null) this.ChecksRowChanging(this, new ChecksRowChangeEvent((ChecksRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ChecksRowDeleted != null) this.ChecksRowDeleted(this, new ChecksRowChangeEvent((ChecksRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ChecksRowDeleting != null) this.ChecksRowDeleting(this, new ChecksRowChangeEvent((ChecksRow)e.Row, e.Action));
            }

            public void RemoveChecksRow(ChecksRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ChecksDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TriggersDataTable : TypedTableBase<TriggersRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnWhen, columnIsNotForReplication, columnBody, columnDescription, columnActions, columnIsDisabled, columnIsForEachRow, columnFunctionName, columnSchema;

            public event TriggersRowChangeEventHandler TriggersRowChanging, TriggersRowChanged, TriggersRowDeleting, TriggersRowDeleted;

            public TriggersDataTable() {
                this.TableName = "Triggers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal TriggersDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected TriggersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn WhenColumn { get { return this.columnWhen; } }
            public DataColumn IsNotForReplicationColumn { get { return this.columnIsNotForReplication; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ActionsColumn { get { return this.columnActions; } }
            public DataColumn IsDisabledColumn { get { return this.columnIsDisabled; } }
            public DataColumn IsForEachRowColumn { get { return this.columnIsForEachRow; } }
            public DataColumn FunctionNameColumn { get { return this.columnFunctionName; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public TriggersRow this[int index] { get { return (TriggersRow)this.Rows[index]; } }

            public void AddTriggersRow(TriggersRow row) {
                this.Rows.Add(row);
            }

            public TriggersRow AddTriggersRow(TablesRow parentTablesRowByFK_Tables_Triggers, string Owner, string Name, string When, bool IsNotForReplication, string Body, string Description, string Actions, bool IsDisabled, bool IsForEachRow, string FunctionName, string Schema) {
                TriggersRow row = (TriggersRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Name, When, IsNotForReplication, Body, Description, Actions, IsDisabled, IsForEachRow, FunctionName, Schema };
                if (parentTablesRowByFK_Tables_Triggers != null) columnValuesArray[1] = parentTablesRowByFK_Tables_Triggers[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public TriggersRow FindByID(long ID) {
                return (TriggersRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                TriggersDataTable cln = (TriggersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new TriggersDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnWhen = base.Columns["When"];
                this.columnIsNotForReplication = base.Columns["IsNotForReplication"];
                this.columnBody = base.Columns["Body"];
                this.columnDescription = base.Columns["Description"];
                this.columnActions = base.Columns["Actions"];
                this.columnIsDisabled = base.Columns["IsDisabled"];
                this.columnIsForEachRow = base.Columns["IsForEachRow"];
                this.columnFunctionName = base.Columns["FunctionName"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnWhen = DBSchemaDataSet.AddColumn(this, "When", typeof(string));
                this.columnIsNotForReplication = DBSchemaDataSet.AddColumn(this, "IsNotForReplication", typeof(bool));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnActions = DBSchemaDataSet.AddColumn(this, "Actions", typeof(string));
                this.columnIsDisabled = DBSchemaDataSet.AddColumn(this, "IsDisabled", typeof(bool));
                this.columnIsForEachRow = DBSchemaDataSet.AddColumn(this, "IsForEachRow", typeof(bool));
                this.columnFunctionName = DBSchemaDataSet.AddColumn(this, "FunctionName", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public TriggersRow NewTriggersRow() {
                return (TriggersRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TriggersRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TriggersRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.TriggersRowChanged != null) this.TriggersRowChanged(this, new TriggersRowChangeEvent((TriggersRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.TriggersRowChanging != null) this.TriggersRowChanging(this, new TriggersRowChangeEvent((TriggersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.TriggersRowDeleted != null) this.TriggersRowDeleted(this, new TriggersRowChangeEvent((TriggersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.TriggersRowDeleting != null) this.TriggersRowDeleting(this, new TriggersRowChangeEvent((TriggersRow)e.Row, e.Action));
            }

            public void RemoveTriggersRow(TriggersRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "TriggersDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TablePartitionsDataTable : TypedTableBase<TablePartitionsRow> {

            private DataColumn columnID, columnParentID, columnParentPartitionID, columnPartitionType, columnColumns, columnLevel;

            public event TablePartitionsRowChangeEventHandler TablePartitionsRowChanging, TablePartitionsRowChanged, TablePartitionsRowDeleting, TablePartitionsRowDeleted;

            public TablePartitionsDataTable() {
                this.TableName = "TablePartitions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal TablePartitionsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected TablePartitionsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn ParentPartitionIDColumn { get { return this.columnParentPartitionID; } }
            public DataColumn PartitionTypeColumn { get { return this.columnPartitionType; } }
            public DataColumn ColumnsColumn { get { return this.columnColumns; } }
            public DataColumn LevelColumn { get { return this.columnLevel; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public TablePartitionsRow this[int index] { get { return (TablePartitionsRow)this.Rows[index]; } }

            public void AddTablePartitionsRow(TablePartitionsRow row) {
                this.Rows.Add(row);
            }

            public TablePartitionsRow AddTablePartitionsRow(TablesRow parentTablesRowByFK_Tables_TablePartitions, TablePartitionsRow parentTablePartitionsRowByTablePartitions_TablePartitions, int PartitionType, string Columns, int Level) {
                TablePartitionsRow row = (TablePartitionsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, null, PartitionType, Columns, Level };
                if (parentTablesRowByFK_Tables_TablePartitions != null) columnValuesArray[1] = parentTablesRowByFK_Tables_TablePartitions[0];
                if (parentTablePartitionsRowByTablePartitions_TablePartitions != null) columnValuesArray[2] = parentTablePartitionsRowByTablePartitions_TablePartitions[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public TablePartitionsRow FindByID(long ID) {
                return (TablePartitionsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                TablePartitionsDataTable cln = (TablePartitionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new TablePartitionsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnParentPartitionID = base.Columns["ParentPartitionID"];
                this.columnPartitionType = base.Columns["PartitionType"];
                this.columnColumns = base.Columns["Columns"];
                this.columnLevel = base.Columns["Level"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnParentPartitionID = DBSchemaDataSet.AddColumn(this, "ParentPartitionID", typeof(long));
                this.columnPartitionType = DBSchemaDataSet.AddColumn(this, "PartitionType", typeof(int));
                this.columnColumns = DBSchemaDataSet.AddColumn(this, "Columns", typeof(string));
                this.columnLevel = DBSchemaDataSet.AddColumn(this, "Level", typeof(int));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public TablePartitionsRow NewTablePartitionsRow() {
                return (TablePartitionsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TablePartitionsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TablePartitionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.TablePartitionsRowChanged != null) this.TablePartitionsRowChanged(this, new TablePartitionsRowChangeEvent((TablePartitionsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.TablePartitionsRowChanging != null) this.TablePartitionsRowChanging(this, new TablePartitionsRowChangeEvent((TablePartitionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.TablePartitionsRowDeleted != null) this.TablePartitionsRowDeleted(this, new TablePartitionsRowChangeEvent((TablePartitionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.TablePartitionsRowDeleting != null) this.TablePartitionsRowDeleting(this, new TablePartitionsRowChangeEvent((TablePartitionsRow)e.Row, e.Action));
            }

            public void RemoveTablePartitionsRow(TablePartitionsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "TablePartitionsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PartitionRulesDataTable : TypedTableBase<PartitionRulesRow> {

            private DataColumn columnID, columnParentID, columnPartitionName, columnIsDefault, columnIsTemplate, columnTableSpace, columnStorageOptions, columnRangeStart, columnRangeStartIncluded, columnRangeEnd, columnRangeEndIncluded, columnInterval, columnValues;

            public event PartitionRulesRowChangeEventHandler PartitionRulesRowChanging, PartitionRulesRowChanged, PartitionRulesRowDeleting, PartitionRulesRowDeleted;

            public PartitionRulesDataTable() {
                this.TableName = "PartitionRules";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal PartitionRulesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected PartitionRulesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn PartitionNameColumn { get { return this.columnPartitionName; } }
            public DataColumn IsDefaultColumn { get { return this.columnIsDefault; } }
            public DataColumn IsTemplateColumn { get { return this.columnIsTemplate; } }
            public DataColumn TableSpaceColumn { get { return this.columnTableSpace; } }
            public DataColumn StorageOptionsColumn { get { return this.columnStorageOptions; } }
            public DataColumn RangeStartColumn { get { return this.columnRangeStart; } }
            public DataColumn RangeStartIncludedColumn { get { return this.columnRangeStartIncluded; } }
            public DataColumn RangeEndColumn { get { return this.columnRangeEnd; } }
            public DataColumn RangeEndIncludedColumn { get { return this.columnRangeEndIncluded; } }
            public DataColumn IntervalColumn { get { return this.columnInterval; } }
            public DataColumn ValuesColumn { get { return this.columnValues; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public PartitionRulesRow this[int index] { get { return (PartitionRulesRow)this.Rows[index]; } }

            public void AddPartitionRulesRow(PartitionRulesRow row) {
                this.Rows.Add(row);
            }

            public PartitionRulesRow AddPartitionRulesRow(TablePartitionsRow parentTablePartitionsRowByFK_TablePartitions_PartitionRules, string PartitionName, bool IsDefault, bool IsTemplate, string TableSpace, string StorageOptions, string RangeStart, bool RangeStartIncluded, string RangeEnd, bool RangeEndIncluded, string Interval, string Values) {
                PartitionRulesRow row = (PartitionRulesRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, PartitionName, IsDefault, IsTemplate, TableSpace, StorageOptions, RangeStart, RangeStartIncluded, RangeEnd, RangeEndIncluded, Interval, Values };
                if (parentTablePartitionsRowByFK_TablePartitions_PartitionRules != null) columnValuesArray[1] = parentTablePartitionsRowByFK_TablePartitions_PartitionRules[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public PartitionRulesRow FindByID(long ID) {
                return (PartitionRulesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                PartitionRulesDataTable cln = (PartitionRulesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new PartitionRulesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnPartitionName = base.Columns["PartitionName"];
                this.columnIsDefault = base.Columns["IsDefault"];
                this.columnIsTemplate = base.Columns["IsTemplate"];
                this.columnTableSpace = base.Columns["TableSpace"];
                this.columnStorageOptions = base.Columns["StorageOptions"];
                this.columnRangeStart = base.Columns["RangeStart"];
                this.columnRangeStartIncluded = base.Columns["RangeStartIncluded"];
                this.columnRangeEnd = base.Columns["RangeEnd"];
                this.columnRangeEndIncluded = base.Columns["RangeEndIncluded"];
                this.columnInterval = base.Columns["Interval"];
                this.columnValues = base.Columns["Values"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnPartitionName = DBSchemaDataSet.AddColumn(this, "PartitionName", typeof(string));
                this.columnIsDefault = DBSchemaDataSet.AddColumn(this, "IsDefault", typeof(bool));
                this.columnIsTemplate = DBSchemaDataSet.AddColumn(this, "IsTemplate", typeof(bool));
                this.columnTableSpace = DBSchemaDataSet.AddColumn(this, "TableSpace", typeof(string));
                this.columnStorageOptions = DBSchemaDataSet.AddColumn(this, "StorageOptions", typeof(string));
                this.columnRangeStart = DBSchemaDataSet.AddColumn(this, "RangeStart", typeof(string));
                this.columnRangeStartIncluded = DBSchemaDataSet.AddColumn(this, "RangeStartIncluded", typeof(bool));
                this.columnRangeEnd = DBSchemaDataSet.AddColumn(this, "RangeEnd", typeof(string));
                this.columnRangeEndIncluded = DBSchemaDataSet.AddColumn(this, "RangeEndIncluded", typeof(bool));
                this.columnInterval = DBSchemaDataSet.AddColumn(this, "Interval", typeof(string));
                this.columnValues = DBSchemaDataSet.AddColumn(this, "Values", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public PartitionRulesRow NewPartitionRulesRow() {
                return (PartitionRulesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PartitionRulesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PartitionRulesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.PartitionRulesRowChanged != null) this.PartitionRulesRowChanged(this, new PartitionRulesRowChangeEvent((PartitionRulesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.PartitionRulesRowChanging != null) this.PartitionRulesRowChanging(this, new PartitionRulesRowChangeEvent((PartitionRulesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.PartitionRulesRowDeleted != null) this.PartitionRulesRowDeleted(this, new PartitionRulesRowChangeEvent((PartitionRulesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.PartitionRulesRowDeleting != null) this.PartitionRulesRowDeleting(this, new PartitionRulesRowChangeEvent((PartitionRulesRow)e.Row, e.Action));
            }

            public void RemovePartitionRulesRow(PartitionRulesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "PartitionRulesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExtTablesDataTable : TypedTableBase<ExtTablesRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnDataObject, columnMaxErrors, columnDelimiter, columnRejectFile, columnDateStyle, columnCodeSet, columnQuotedValue, columnNullValue, columnEscape, columnCrInString, columnTruncString, columnDateDelim, columnTimeStyle, columnTimeDelim, columnBoolStyle, columnCtrlChars, columnLogDir, columnMaxRows, columnRequireQuotes, columnIgnoreZero, columnTimeExtraZeros, columnY2Base, columnFillRecord, columnFormat, columnCompress, columnEncoding, columnRemoteSource, columnSocketBufSize, columnAdjustDistZeroInt, columnSkipRows, columnSchema, columnLocations, columnFormatOptions, columnCommand, columnRejectLimit, columnRejectLimitInRows, columnErrTableSchema, columnErrTableName, columnIsWritable, columnCharEncoding;

            public event ExtTablesRowChangeEventHandler ExtTablesRowChanging, ExtTablesRowChanged, ExtTablesRowDeleting, ExtTablesRowDeleted;

            public ExtTablesDataTable() {
                this.TableName = "ExtTables";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ExtTablesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ExtTablesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DataObjectColumn { get { return this.columnDataObject; } }
            public DataColumn MaxErrorsColumn { get { return this.columnMaxErrors; } }
            public DataColumn DelimiterColumn { get { return this.columnDelimiter; } }
            public DataColumn RejectFileColumn { get { return this.columnRejectFile; } }
            public DataColumn DateStyleColumn { get { return this.columnDateStyle; } }
            public DataColumn CodeSetColumn { get { return this.columnCodeSet; } }
            public DataColumn QuotedValueColumn { get { return this.columnQuotedValue; } }
            public DataColumn NullValueColumn { get { return this.columnNullValue; } }
            public DataColumn EscapeColumn { get { return this.columnEscape; } }
            public DataColumn CrInStringColumn { get { return this.columnCrInString; } }
            public DataColumn TruncStringColumn { get { return this.columnTruncString; } }
            public DataColumn DateDelimColumn { get { return this.columnDateDelim; } }
            public DataColumn TimeStyleColumn { get { return this.columnTimeStyle; } }
            public DataColumn TimeDelimColumn { get { return this.columnTimeDelim; } }
            public DataColumn BoolStyleColumn { get { return this.columnBoolStyle; } }
            public DataColumn CtrlCharsColumn { get { return this.columnCtrlChars; } }
            public DataColumn LogDirColumn { get { return this.columnLogDir; } }
            public DataColumn MaxRowsColumn { get { return this.columnMaxRows; } }
            public DataColumn RequireQuotesColumn { get { return this.columnRequireQuotes; } }
            public DataColumn IgnoreZeroColumn { get { return this.columnIgnoreZero; } }
            public DataColumn TimeExtraZerosColumn { get { return this.columnTimeExtraZeros; } }
            public DataColumn Y2BaseColumn { get { return this.columnY2Base; } }
            public DataColumn FillRecordColumn { get { return this.columnFillRecord; } }
            public DataColumn FormatColumn { get { return this.columnFormat; } }
            public DataColumn CompressColumn { get { return this.columnCompress; } }
            public DataColumn EncodingColumn { get { return this.columnEncoding; } }
            public DataColumn RemoteSourceColumn { get { return this.columnRemoteSource; } }
            public DataColumn SocketBufSizeColumn { get { return this.columnSocketBufSize; } }
            public DataColumn AdjustDistZeroIntColumn { get { return this.columnAdjustDistZeroInt; } }
            public DataColumn SkipRowsColumn { get { return this.columnSkipRows; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn LocationsColumn { get { return this.columnLocations; } }
            public DataColumn FormatOptionsColumn { get { return this.columnFormatOptions; } }
            public DataColumn CommandColumn { get { return this.columnCommand; } }
            public DataColumn RejectLimitColumn { get { return this.columnRejectLimit; } }
            public DataColumn RejectLimitInRowsColumn { get { return this.columnRejectLimitInRows; } }
            public DataColumn ErrTableSchemaColumn { get { return this.columnErrTableSchema; } }
            public DataColumn ErrTableNameColumn { get { return this.columnErrTableName; } }
            public DataColumn IsWritableColumn { get { return this.columnIsWritable; } }
            public DataColumn CharEncodingColumn { get { return this.columnCharEncoding; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ExtTablesRow this[int index] { get { return (ExtTablesRow)this.Rows[index]; } }

            public void AddExtTablesRow(ExtTablesRow row) {
                this.Rows.Add(row);
            }

            public ExtTablesRow AddExtTablesRow(long ID, DatabasesRow parentDatabasesRowByfk_exttables_ref_databases, string Owner, string Name, string Description, string DataObject, long MaxErrors, string Delimiter, string RejectFile, string DateStyle, string CodeSet, string QuotedValue, string NullValue, string Escape, bool CrInString, bool TruncString, string DateDelim, string TimeStyle, string TimeDelim, string BoolStyle, bool CtrlChars, string LogDir, long MaxRows, bool RequireQuotes, bool IgnoreZero, bool TimeExtraZeros, short Y2Base, bool FillRecord, string Format, bool Compress, string Encoding, string RemoteSource, int SocketBufSize, bool AdjustDistZeroInt, long SkipRows, string Schema, string Locations, string FormatOptions, string Command, int RejectLimit, bool RejectLimitInRows, string ErrTableSchema, string ErrTableName, bool IsWritable, string CharEncoding) {
                ExtTablesRow row = (ExtTablesRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, DataObject, MaxErrors, Delimiter, RejectFile, DateStyle, CodeSet, QuotedValue, NullValue, Escape, CrInString, TruncString, DateDelim, TimeStyle, TimeDelim, BoolStyle, CtrlChars, LogDir, MaxRows, RequireQuotes, IgnoreZero, TimeExtraZeros, Y2Base, FillRecord, Format, Compress, Encoding, RemoteSource, SocketBufSize, AdjustDistZeroInt, SkipRows, Schema, Locations, FormatOptions, Command, RejectLimit, RejectLimitInRows, ErrTableSchema, ErrTableName, IsWritable, CharEncoding };
                if (parentDatabasesRowByfk_exttables_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_exttables_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ExtTablesRow FindByID(long ID) {
                return (ExtTablesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ExtTablesDataTable cln = (ExtTablesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ExtTablesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnDataObject = base.Columns["DataObject"];
                this.columnMaxErrors = base.Columns["MaxErrors"];
                this.columnDelimiter = base.Columns["Delimiter"];
                this.columnRejectFile = base.Columns["RejectFile"];
                this.columnDateStyle = base.Columns["DateStyle"];
                this.columnCodeSet = base.Columns["CodeSet"];
                this.columnQuotedValue = base.Columns["QuotedValue"];
                this.columnNullValue = base.Columns["NullValue"];
                this.columnEscape = base.Columns["Escape"];
                this.columnCrInString = base.Columns["CrInString"];
                this.columnTruncString = base.Columns["TruncString"];
                this.columnDateDelim = base.Columns["DateDelim"];
                this.columnTimeStyle = base.Columns["TimeStyle"];
                this.columnTimeDelim = base.Columns["TimeDelim"];
                this.columnBoolStyle = base.Columns["BoolStyle"];
                this.columnCtrlChars = base.Columns["CtrlChars"];
                this.columnLogDir = base.Columns["LogDir"];
                this.columnMaxRows = base.Columns["MaxRows"];
                this.columnRequireQuotes = base.Columns["RequireQuotes"];
                this.columnIgnoreZero = base.Columns["IgnoreZero"];
                this.columnTimeExtraZeros = base.Columns["TimeExtraZeros"];
                this.columnY2Base = base.Columns["Y2Base"];
                this.columnFillRecord = base.Columns["FillRecord"];
                this.columnFormat = base.Columns["Format"];
                this.columnCompress = base.Columns["Compress"];
                this.columnEncoding = base.Columns["Encoding"];
                this.columnRemoteSource = base.Columns["RemoteSource"];
                this.columnSocketBufSize = base.Columns["SocketBufSize"];
                this.columnAdjustDistZeroInt = base.Columns["AdjustDistZeroInt"];
                this.columnSkipRows = base.Columns["SkipRows"];
                this.columnSchema = base.Columns["Schema"];
                this.columnLocations = base.Columns["Locations"];
                this.columnFormatOptions = base.Columns["FormatOptions"];
                this.columnCommand = base.Columns["Command"];
                this.columnRejectLimit = base.Columns["RejectLimit"];
                this.columnRejectLimitInRows = base.Columns["RejectLimitInRows"];
                this.columnErrTableSchema = base.Columns["ErrTableSchema"];
                this.columnErrTableName = base.Columns["ErrTableName"];
                this.columnIsWritable = base.Columns["IsWritable"];
                this.columnCharEncoding = base.Columns["CharEncoding"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnDataObject = DBSchemaDataSet.AddColumn(this, "DataObject", typeof(string));
                this.columnMaxErrors = DBSchemaDataSet.AddColumn(this, "MaxErrors", typeof(long));
                this.columnDelimiter = DBSchemaDataSet.AddColumn(this, "Delimiter", typeof(string));
                this.columnRejectFile = DBSchemaDataSet.AddColumn(this, "RejectFile", typeof(string));
                this.columnDateStyle = DBSchemaDataSet.AddColumn(this, "DateStyle", typeof(string));
                this.columnCodeSet = DBSchemaDataSet.AddColumn(this, "CodeSet", typeof(string));
                this.columnQuotedValue = DBSchemaDataSet.AddColumn(this, "QuotedValue", typeof(string));
                this.columnNullValue = DBSchemaDataSet.AddColumn(this, "NullValue", typeof(string));
                this.columnEscape = DBSchemaDataSet.AddColumn(this, "Escape", typeof(string));
                this.columnCrInString = DBSchemaDataSet.AddColumn(this, "CrInString", typeof(bool));
                this.columnTruncString = DBSchemaDataSet.AddColumn(this, "TruncString", typeof(bool));
                this.columnDateDelim = DBSchemaDataSet.AddColumn(this, "DateDelim", typeof(string));
                this.columnTimeStyle = DBSchemaDataSet.AddColumn(this, "TimeStyle", typeof(string));
                this.columnTimeDelim = DBSchemaDataSet.AddColumn(this, "TimeDelim", typeof(string));
                this.columnBoolStyle = DBSchemaDataSet.AddColumn(this, "BoolStyle", typeof(string));
                this.columnCtrlChars = DBSchemaDataSet.AddColumn(this, "CtrlChars", typeof(bool));
                this.columnLogDir = DBSchemaDataSet.AddColumn(this, "LogDir", typeof(string));
                this.columnMaxRows = DBSchemaDataSet.AddColumn(this, "MaxRows", typeof(long));
                this.columnRequireQuotes = DBSchemaDataSet.AddColumn(this, "RequireQuotes", typeof(bool));
                this.columnIgnoreZero = DBSchemaDataSet.AddColumn(this, "IgnoreZero", typeof(bool));
                this.columnTimeExtraZeros = DBSchemaDataSet.AddColumn(this, "TimeExtraZeros", typeof(bool));
                this.columnY2Base = DBSchemaDataSet.AddColumn(this, "Y2Base", typeof(short));
                this.columnFillRecord = DBSchemaDataSet.AddColumn(this, "FillRecord", typeof(bool));
                this.columnFormat = DBSchemaDataSet.AddColumn(this, "Format", typeof(string));
                this.columnCompress = DBSchemaDataSet.AddColumn(this, "Compress", typeof(bool));
                this.columnEncoding = DBSchemaDataSet.AddColumn(this, "Encoding", typeof(string));
                this.columnRemoteSource = DBSchemaDataSet.AddColumn(this, "RemoteSource", typeof(string));
                this.columnSocketBufSize = DBSchemaDataSet.AddColumn(this, "SocketBufSize", typeof(int));
                this.columnAdjustDistZeroInt = DBSchemaDataSet.AddColumn(this, "AdjustDistZeroInt", typeof(bool));
                this.columnSkipRows = DBSchemaDataSet.AddColumn(this, "SkipRows", typeof(long));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnLocations = DBSchemaDataSet.AddColumn(this, "Locations", typeof(string));
                this.columnFormatOptions = DBSchemaDataSet.AddColumn(this, "FormatOptions", typeof(string));
                this.columnCommand = DBSchemaDataSet.AddColumn(this, "Command", typeof(string));
                this.columnRejectLimit = DBSchemaDataSet.AddColumn(this, "RejectLimit", typeof(int));
                this.columnRejectLimitInRows = DBSchemaDataSet.AddColumn(this, "RejectLimitInRows", typeof(bool));
                this.columnErrTableSchema = DBSchemaDataSet.AddColumn(this, "ErrTableSchema", typeof(string));
                this.columnErrTableName = DBSchemaDataSet.AddColumn(this, "ErrTableName", typeof(string));
                this.columnIsWritable = DBSchemaDataSet.AddColumn(this, "IsWritable", typeof(bool));
                this.columnCharEncoding = DBSchemaDataSet.AddColumn(this, "CharEncoding", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public ExtTablesRow NewExtTablesRow() {
                return (ExtTablesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ExtTablesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ExtTablesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ExtTablesRowChanged != null) this.ExtTablesRowChanged(this, new ExtTablesRowChangeEvent((ExtTablesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ExtTablesRowChanging != null) this.ExtTablesRowChanging(this, new ExtTablesRowChangeEvent((ExtTablesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ExtTablesRowDeleted != null) this.ExtTablesRowDeleted(this, new ExtTablesRowChangeEvent((ExtTablesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ExtTablesRowDeleting != null) this.ExtTablesRowDeleting(this, new ExtTablesRowChangeEvent((ExtTablesRow)e.Row, e.Action));
            }

            public void RemoveExtTablesRow(ExtTablesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ExtTablesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ExtTableColumnsDataTable : TypedTableBase<ExtTableColumnsRow> {

            private DataColumn columnID, columnParentID, columnAttNumber, columnName, columnType, columnIsNotNull, columnDefaultValue;

            public event ExtTableColumnsRowChangeEventHandler ExtTableColumnsRowChanging, ExtTableColumnsRowChanged, ExtTableColumnsRowDeleting, ExtTableColumnsRowDeleted;

            public ExtTableColumnsDataTable() {
                this.TableName = "ExtTableColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ExtTableColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ExtTableColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn AttNumberColumn { get { return this.columnAttNumber; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn TypeColumn { get { return this.columnType; } }
            public DataColumn IsNotNullColumn { get { return this.columnIsNotNull; } }
            public DataColumn DefaultValueColumn { get { return this.columnDefaultValue; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ExtTableColumnsRow this[int index] { get { return (ExtTableColumnsRow)this.Rows[index]; } }

            public void AddExtTableColumnsRow(ExtTableColumnsRow row) {
                this.Rows.Add(row);
            }

            public ExtTableColumnsRow AddExtTableColumnsRow(ExtTablesRow parentExtTablesRowByfk_exttablecolumns_ref_exttables, int AttNumber, string Name, string Type, bool IsNotNull, string DefaultValue) {
                ExtTableColumnsRow row = (ExtTableColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, AttNumber, Name, Type, IsNotNull, DefaultValue };
                if (parentExtTablesRowByfk_exttablecolumns_ref_exttables != null) columnValuesArray[1] = parentExtTablesRowByfk_exttablecolumns_ref_exttables[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ExtTableColumnsRow FindByID(long ID) {
                return (ExtTableColumnsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ExtTableColumnsDataTable cln = (ExtTableColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ExtTableColumnsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnAttNumber = base.Columns["AttNumber"];
                this.columnName = base.Columns["Name"];
                this.columnType = base.Columns["Type"];
                this.columnIsNotNull = base.Columns["IsNotNull"];
                this.columnDefaultValue = base.Columns["DefaultValue"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnAttNumber = DBSchemaDataSet.AddColumn(this, "AttNumber", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnType = DBSchemaDataSet.AddColumn(this, "Type", typeof(string));
                this.columnIsNotNull = DBSchemaDataSet.AddColumn(this, "IsNotNull", typeof(bool));
                this.columnDefaultValue = DBSchemaDataSet.AddColumn(this, "DefaultValue", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ExtTableColumnsRow NewExtTableColumnsRow() {
                return (ExtTableColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ExtTableColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ExtTableColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ExtTableColumnsRowChanged != null) this.ExtTableColumnsRowChanged(this, new ExtTableColumnsRowChangeEvent((ExtTableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ExtTableColumnsRowChanging != null) this.ExtTableColumnsRowChanging(this, new ExtTableColumnsRowChangeEvent((ExtTableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ExtTableColumnsRowDeleted != null) this.ExtTableColumnsRowDeleted(this, new ExtTableColumnsRowChangeEvent((ExtTableColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ExtTableColumnsRowDeleting != null) this.ExtTableColumnsRowDeleting(this, new ExtTableColumnsRowChangeEvent((ExtTableColumnsRow)e.Row, e.Action));
            }

            public void RemoveExtTableColumnsRow(ExtTableColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ExtTableColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ViewsDataTable : TypedTableBase<ViewsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnDefinition, columnSchema;

            public event ViewsRowChangeEventHandler ViewsRowChanging, ViewsRowChanged, ViewsRowDeleting, ViewsRowDeleted;

            public ViewsDataTable() {
                this.TableName = "Views";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ViewsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ViewsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DefinitionColumn { get { return this.columnDefinition; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ViewsRow this[int index] { get { return (ViewsRow)this.Rows[index]; } }

            public void AddViewsRow(ViewsRow row) {
                this.Rows.Add(row);
            }

            public ViewsRow AddViewsRow(long ID, DatabasesRow parentDatabasesRowByfk_views_ref_databases, string Owner, string Name, string Description, string Definition, string Schema) {
                ViewsRow row = (ViewsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, Definition, Schema };
                if (parentDatabasesRowByfk_views_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_views_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ViewsRow FindByID(long ID) {
                return (ViewsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ViewsDataTable cln = (ViewsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ViewsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnDefinition = base.Columns["Definition"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnDefinition = DBSchemaDataSet.AddColumn(this, "Definition", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public ViewsRow NewViewsRow() {
                return (ViewsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ViewsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ViewsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ViewsRowChanged != null) this.ViewsRowChanged(this, new ViewsRowChangeEvent((ViewsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ViewsRowChanging != null) this.ViewsRowChanging(this, new ViewsRowChangeEvent((ViewsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ViewsRowDeleted != null) this.ViewsRowDeleted(this, new ViewsRowChangeEvent((ViewsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ViewsRowDeleting != null) this.ViewsRowDeleting(this, new ViewsRowChangeEvent((ViewsRow)e.Row, e.Action));
            }

            public void RemoveViewsRow(ViewsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ViewsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ViewTriggersDataTable : TypedTableBase<ViewTriggersRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnWhen, columnIsNotForReplication, columnBody, columnDescription, columnActions, columnSchema;

            public event ViewTriggersRowChangeEventHandler ViewTriggersRowChanging, ViewTriggersRowChanged, ViewTriggersRowDeleting, ViewTriggersRowDeleted;

            public ViewTriggersDataTable() {
                this.TableName = "ViewTriggers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ViewTriggersDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ViewTriggersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn WhenColumn { get { return this.columnWhen; } }
            public DataColumn IsNotForReplicationColumn { get { return this.columnIsNotForReplication; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ActionsColumn { get { return this.columnActions; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ViewTriggersRow this[int index] { get { return (ViewTriggersRow)this.Rows[index]; } }

            public void AddViewTriggersRow(ViewTriggersRow row) {
                this.Rows.Add(row);
            }

            public ViewTriggersRow AddViewTriggersRow(ViewsRow parentViewsRowByFK_Views_ViewTriggers, string Owner, string Name, string When, bool IsNotForReplication, string Body, string Description, string Actions, string Schema) {
                ViewTriggersRow row = (ViewTriggersRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Name, When, IsNotForReplication, Body, Description, Actions, Schema };
                if (parentViewsRowByFK_Views_ViewTriggers != null) columnValuesArray[1] = parentViewsRowByFK_Views_ViewTriggers[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ViewTriggersRow FindByID(long ID) {
                return (ViewTriggersRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ViewTriggersDataTable cln = (ViewTriggersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ViewTriggersDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnWhen = base.Columns["When"];
                this.columnIsNotForReplication = base.Columns["IsNotForReplication"];
                this.columnBody = base.Columns["Body"];
                this.columnDescription = base.Columns["Description"];
                this.columnActions = base.Columns["Actions"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnWhen = DBSchemaDataSet.AddColumn(this, "When", typeof(string));
                this.columnIsNotForReplication = DBSchemaDataSet.AddColumn(this, "IsNotForReplication", typeof(bool));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnActions = DBSchemaDataSet.AddColumn(this, "Actions", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ViewTriggersRow NewViewTriggersRow() {
                return (ViewTriggersRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ViewTriggersRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ViewTriggersRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ViewTriggersRowChanged != null) this.ViewTriggersRowChanged(this, new ViewTriggersRowChangeEvent((ViewTriggersRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ViewTriggersRowChanging != null) this.ViewTriggersRowChanging(this, new ViewTriggersRowChangeEvent((ViewTriggersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ViewTriggersRowDeleted != null) this.ViewTriggersRowDeleted(this, new ViewTriggersRowChangeEvent((ViewTriggersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ViewTriggersRowDeleting != null) this.ViewTriggersRowDeleting(this, new ViewTriggersRowChangeEvent((ViewTriggersRow)e.Row, e.Action));
            }

            public void RemoveViewTriggersRow(ViewTriggersRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ViewTriggersDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ViewIndexesDataTable : TypedTableBase<ViewIndexesRow> {

            private DataColumn columnID, columnParentID, columnName, columnIsUnique, columnIsClustered, columnDescription, columnColumns;

            public event ViewIndexesRowChangeEventHandler ViewIndexesRowChanging, ViewIndexesRowChanged, ViewIndexesRowDeleting, ViewIndexesRowDeleted;

            public ViewIndexesDataTable() {
                this.TableName = "ViewIndexes";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ViewIndexesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ViewIndexesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsUniqueColumn { get { return this.columnIsUnique; } }
            public DataColumn IsClusteredColumn { get { return this.columnIsClustered; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ColumnsColumn { get { return this.columnColumns; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ViewIndexesRow this[int index] { get { return (ViewIndexesRow)this.Rows[index]; } }

            public void AddViewIndexesRow(ViewIndexesRow row) {
                this.Rows.Add(row);
            }

            public ViewIndexesRow AddViewIndexesRow(ViewsRow parentViewsRowByFK_Views_ViewIndexes, string Name, bool IsUnique, bool IsClustered, string Description, string Columns) {
                ViewIndexesRow row = (ViewIndexesRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Name, IsUnique, IsClustered, Description, Columns };
                if (parentViewsRowByFK_Views_ViewIndexes != null) columnValuesArray[1] = parentViewsRowByFK_Views_ViewIndexes[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ViewIndexesRow FindByID(long ID) {
                return (ViewIndexesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ViewIndexesDataTable cln = (ViewIndexesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ViewIndexesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnName = base.Columns["Name"];
                this.columnIsUnique = base.Columns["IsUnique"];
                this.columnIsClustered = base.Columns["IsClustered"];
                this.columnDescription = base.Columns["Description"];
                this.columnColumns = base.Columns["Columns"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnIsUnique = DBSchemaDataSet.AddColumn(this, "IsUnique", typeof(bool));
                this.columnIsClustered = DBSchemaDataSet.AddColumn(this, "IsClustered", typeof(bool));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnColumns = DBSchemaDataSet.AddColumn(this, "Columns", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ViewIndexesRow NewViewIndexesRow() {
                return (ViewIndexesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ViewIndexesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ViewIndexesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ViewIndexesRowChanged != null) this.ViewIndexesRowChanged(this, new ViewIndexesRowChangeEvent((ViewIndexesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ViewIndexesRowChanging != null) this.ViewIndexesRowChanging(this, new ViewIndexesRowChangeEvent((ViewIndexesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ViewIndexesRowDeleted != null) this.ViewIndexesRowDeleted(this, new ViewIndexesRowChangeEvent((ViewIndexesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ViewIndexesRowDeleting != null) this.ViewIndexesRowDeleting(this, new ViewIndexesRowChangeEvent((ViewIndexesRow)e.Row, e.Action));
            }

            public void RemoveViewIndexesRow(ViewIndexesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ViewIndexesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ViewIndexColumnsDataTable : TypedTableBase<ViewIndexColumnsRow> {

            private DataColumn columnID, columnParentID, columnSequence, columnName, columnIsDescending, columnIsIncluded;

            public event ViewIndexColumnsRowChangeEventHandler ViewIndexColumnsRowChanging, ViewIndexColumnsRowChanged, ViewIndexColumnsRowDeleting, ViewIndexColumnsRowDeleted;

            public ViewIndexColumnsDataTable() {
                this.TableName = "ViewIndexColumns";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ViewIndexColumnsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ViewIndexColumnsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn SequenceColumn { get { return this.columnSequence; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn IsDescendingColumn { get { return this.columnIsDescending; } }
            public DataColumn IsIncludedColumn { get { return this.columnIsIncluded; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ViewIndexColumnsRow this[int index] { get { return (ViewIndexColumnsRow)this.Rows[index]; } }

            public void AddViewIndexColumnsRow(ViewIndexColumnsRow row) {
                this.Rows.Add(row);
            }

            public ViewIndexColumnsRow AddViewIndexColumnsRow(ViewIndexesRow parentViewIndexesRowByFK_ViewIndexes_ViewIndexColumns, int Sequence, string Name, bool IsDescending, bool IsIncluded) {
                ViewIndexColumnsRow row = (ViewIndexColumnsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Sequence, Name, IsDescending, IsIncluded };
                if (parentViewIndexesRowByFK_ViewIndexes_ViewIndexColumns != null) columnValuesArray[1] = parentViewIndexesRowByFK_ViewIndexes_ViewIndexColumns[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ViewIndexColumnsRow FindByID(long ID) {
                return (ViewIndexColumnsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ViewIndexColumnsDataTable cln = (ViewIndexColumnsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ViewIndexColumnsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnSequence = base.Columns["Sequence"];
                this.columnName = base.Columns["Name"];
                this.columnIsDescending = base.Columns["IsDescending"];
                this.columnIsIncluded = base.Columns["IsIncluded"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnSequence = DBSchemaDataSet.AddColumn(this, "Sequence", typeof(int));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnIsDescending = DBSchemaDataSet.AddColumn(this, "IsDescending", typeof(bool));
                this.columnIsIncluded = DBSchemaDataSet.AddColumn(this, "IsIncluded", typeof(bool));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ViewIndexColumnsRow NewViewIndexColumnsRow() {
                return (ViewIndexColumnsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ViewIndexColumnsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ViewIndexColumnsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ViewIndexColumnsRowChanged != null) this.ViewIndexColumnsRowChanged(this, new ViewIndexColumnsRowChangeEvent((ViewIndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ViewIndexColumnsRowChanging != null) this.ViewIndexColumnsRowChanging(this, new ViewIndexColumnsRowChangeEvent((ViewIndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ViewIndexColumnsRowDeleted != null) this.ViewIndexColumnsRowDeleted(this, new ViewIndexColumnsRowChangeEvent((ViewIndexColumnsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ViewIndexColumnsRowDeleting != null) this.ViewIndexColumnsRowDeleting(this, new ViewIndexColumnsRowChangeEvent((ViewIndexColumnsRow)e.Row, e.Action));
            }

            public void RemoveViewIndexColumnsRow(ViewIndexColumnsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ViewIndexColumnsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SequencesDataTable : TypedTableBase<SequencesRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnStartWith, columnIncrementBy, columnMinValue, columnMaxValue, columnCycle, columnDataTypeName, columnSchema, columnCacheCount, columnDependsOnSchema, columnDependsOnTable, columnDependsOnColumn;

            public event SequencesRowChangeEventHandler SequencesRowChanging, SequencesRowChanged, SequencesRowDeleting, SequencesRowDeleted;

            public SequencesDataTable() {
                this.TableName = "Sequences";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal SequencesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected SequencesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn StartWithColumn { get { return this.columnStartWith; } }
            public DataColumn IncrementByColumn { get { return this.columnIncrementBy; } }
            public DataColumn MinValueColumn { get { return this.columnMinValue; } }
            public DataColumn MaxValueColumn { get { return this.columnMaxValue; } }
            public DataColumn CycleColumn { get { return this.columnCycle; } }
            public DataColumn DataTypeNameColumn { get { return this.columnDataTypeName; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn CacheCountColumn { get { return this.columnCacheCount; } }
            public DataColumn DependsOnSchemaColumn { get { return this.columnDependsOnSchema; } }
            public DataColumn DependsOnTableColumn { get { return this.columnDependsOnTable; } }
            public DataColumn DependsOnColumnColumn { get { return this.columnDependsOnColumn; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public SequencesRow this[int index] { get { return (SequencesRow)this.Rows[index]; } }

            public void AddSequencesRow(SequencesRow row) {
                this.Rows.Add(row);
            }

            public SequencesRow AddSequencesRow(long ID, DatabasesRow parentDatabasesRowByfk_sequences_ref_databases, string Owner, string Name, string Description, long StartWith, int IncrementBy, long MinValue, long MaxValue, bool Cycle, string DataTypeName, string Schema, long CacheCount, string DependsOnSchema, string DependsOnTable, string DependsOnColumn) {
                SequencesRow row = (SequencesRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, StartWith, IncrementBy, MinValue, MaxValue, Cycle, DataTypeName, Schema, CacheCount, DependsOnSchema, DependsOnTable, DependsOnColumn };
                if (parentDatabasesRowByfk_sequences_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_sequences_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public SequencesRow FindByID(long ID) {
                return (SequencesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                SequencesDataTable cln = (SequencesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new SequencesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnStartWith = base.Columns["StartWith"];
                this.columnIncrementBy = base.Columns["IncrementBy"];
                this.columnMinValue = base.Columns["MinValue"];
                this.columnMaxValue = base.Columns["MaxValue"];
                this.columnCycle = base.Columns["Cycle"];
                this.columnDataTypeName = base.Columns["DataTypeName"];
                this.columnSchema = base.Columns["Schema"];
                this.columnCacheCount = base.Columns["CacheCount"];
                this.columnDependsOnSchema = base.Columns["DependsOnSchema"];
                this.columnDependsOnTable = base.Columns["DependsOnTable"];
                this.columnDependsOnColumn = base.Columns["DependsOnColumn"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnStartWith = DBSchemaDataSet.AddColumn(this, "StartWith", typeof(long));
                this.columnIncrementBy = DBSchemaDataSet.AddColumn(this, "IncrementBy", typeof(int));
                this.columnMinValue = DBSchemaDataSet.AddColumn(this, "MinValue", typeof(long));
                this.columnMaxValue = DBSchemaDataSet.AddColumn(this, "MaxValue", typeof(long));
                this.columnCycle = DBSchemaDataSet.AddColumn(this, "Cycle", typeof(bool));
                this.columnDataTypeName = DBSchemaDataSet.AddColumn(this, "DataTypeName", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnCacheCount = DBSchemaDataSet.AddColumn(this, "CacheCount", typeof(long));
                this.columnDependsOnSchema = DBSchemaDataSet.AddColumn(this, "DependsOnSchema", typeof(string));
                this.columnDependsOnTable = DBSchemaDataSet.AddColumn(this, "DependsOnTable", typeof(string));
                this.columnDependsOnColumn = DBSchemaDataSet.AddColumn(this, "DependsOnColumn", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public SequencesRow NewSequencesRow() {
                return (SequencesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SequencesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(SequencesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.SequencesRowChanged != null) this.SequencesRowChanged(this, new SequencesRowChangeEvent((SequencesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.SequencesRowChanging != null) this.SequencesRowChanging(this, new SequencesRowChangeEvent((SequencesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.SequencesRowDeleted != null) this.SequencesRowDeleted(this, new SequencesRowChangeEvent((SequencesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.SequencesRowDeleting != null) this.SequencesRowDeleting(this, new SequencesRowChangeEvent((SequencesRow)e.Row, e.Action));
            }

            public void RemoveSequencesRow(SequencesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "SequencesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DictionariesDataTable : TypedTableBase<DictionariesRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnData, columnSchema;

            public event DictionariesRowChangeEventHandler DictionariesRowChanging, DictionariesRowChanged, DictionariesRowDeleting, DictionariesRowDeleted;

            public DictionariesDataTable() {
                this.TableName = "Dictionaries";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal DictionariesDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected DictionariesDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DataColumn { get { return this.columnData; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public DictionariesRow this[int index] { get { return (DictionariesRow)this.Rows[index]; } }

            public void AddDictionariesRow(DictionariesRow row) {
                this.Rows.Add(row);
            }

            public DictionariesRow AddDictionariesRow(long ID, DatabasesRow parentDatabasesRowByfk_dictionaries_ref_databases, string Owner, string Name, string Data, string Schema) {
                DictionariesRow row = (DictionariesRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Data, Schema };
                if (parentDatabasesRowByfk_dictionaries_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_dictionaries_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public DictionariesRow FindByID(long ID) {
                return (DictionariesRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                DictionariesDataTable cln = (DictionariesDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new DictionariesDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnData = base.Columns["Data"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnData = DBSchemaDataSet.AddColumn(this, "Data", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public DictionariesRow NewDictionariesRow() {
                return (DictionariesRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DictionariesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DictionariesRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.DictionariesRowChanged != null) this.DictionariesRowChanged(this, new DictionariesRowChangeEvent((DictionariesRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.DictionariesRowChanging != null) this.DictionariesRowChanging(this, new DictionariesRowChangeEvent((DictionariesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.DictionariesRowDeleted != null) this.DictionariesRowDeleted(this, new DictionariesRowChangeEvent((DictionariesRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.DictionariesRowDeleting != null) this.DictionariesRowDeleting(this, new DictionariesRowChangeEvent((DictionariesRow)e.Row, e.Action));
            }

            public void RemoveDictionariesRow(DictionariesRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "DictionariesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MaterializedViewsDataTable : TypedTableBase<MaterializedViewsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnDefinition, columnSchema;

            public event MaterializedViewsRowChangeEventHandler MaterializedViewsRowChanging, MaterializedViewsRowChanged, MaterializedViewsRowDeleting, MaterializedViewsRowDeleted;

            public MaterializedViewsDataTable() {
                this.TableName = "MaterializedViews";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal MaterializedViewsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected MaterializedViewsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn DefinitionColumn { get { return this.columnDefinition; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public MaterializedViewsRow this[int index] { get { return (MaterializedViewsRow)this.Rows[index]; } }

            public void AddMaterializedViewsRow(MaterializedViewsRow row) {
                this.Rows.Add(row);
            }

            public MaterializedViewsRow AddMaterializedViewsRow(long ID, DatabasesRow parentDatabasesRowByfk_materializedviews_ref_databases, string Owner, string Name, string Description, string Definition, string Schema) {
                MaterializedViewsRow row = (MaterializedViewsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, Definition, Schema };
                if (parentDatabasesRowByfk_materializedviews_ref_databases != null) columnValuesArray[1] = parentDatabasesRowByfk_materializedviews_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public MaterializedViewsRow FindByID(long ID) {
                return (MaterializedViewsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                MaterializedViewsDataTable cln = (MaterializedViewsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new MaterializedViewsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnDefinition = base.Columns["Definition"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnDefinition = DBSchemaDataSet.AddColumn(this, "Definition", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public MaterializedViewsRow NewMaterializedViewsRow() {
                return (MaterializedViewsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MaterializedViewsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(MaterializedViewsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.MaterializedViewsRowChanged != null) this.MaterializedViewsRowChanged(this, new MaterializedViewsRowChangeEvent((MaterializedViewsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.MaterializedViewsRowChanging != null) this.MaterializedViewsRowChanging(this, new MaterializedViewsRowChangeEvent((MaterializedViewsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.MaterializedViewsRowDeleted != null) this.MaterializedViewsRowDeleted(this, new MaterializedViewsRowChangeEvent((MaterializedViewsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.MaterializedViewsRowDeleting != null) this.MaterializedViewsRowDeleting(this, new MaterializedViewsRowChangeEvent((MaterializedViewsRow)e.Row, e.Action));
            }

            public void RemoveMaterializedViewsRow(MaterializedViewsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "MaterializedViewsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SPsDataTable : TypedTableBase<SPsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnResult, columnNumArgs, columnArguments, columnSignature, columnBody, columnExecAsOwner, columnSchema;

            public event SPsRowChangeEventHandler SPsRowChanging, SPsRowChanged, SPsRowDeleting, SPsRowDeleted;

            public SPsDataTable() {
                this.TableName = "SPs";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal SPsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected SPsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn ExecAsOwnerColumn { get { return this.columnExecAsOwner; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public SPsRow this[int index] { get { return (SPsRow)this.Rows[index]; } }

            public void AddSPsRow(SPsRow row) {
                this.Rows.Add(row);
            }

            public SPsRow AddSPsRow(long ID, DatabasesRow parentDatabasesRowBykf_sps_ref_databases, string Owner, string Name, string Description, string Result, int NumArgs, string Arguments, string Signature, string Body, bool ExecAsOwner, string Schema) {
                SPsRow row = (SPsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, Result, NumArgs, Arguments, Signature, Body, ExecAsOwner, Schema };
                if (parentDatabasesRowBykf_sps_ref_databases != null) columnValuesArray[1] = parentDatabasesRowBykf_sps_ref_databases[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public SPsRow FindByID(long ID) {
                return (SPsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                SPsDataTable cln = (SPsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new SPsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnResult = base.Columns["Result"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnSignature = base.Columns["Signature"];
                this.columnBody = base.Columns["Body"];
                this.columnExecAsOwner = base.Columns["ExecAsOwner"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnResult = DBSchemaDataSet.AddColumn(this, "Result", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnExecAsOwner = DBSchemaDataSet.AddColumn(this, "ExecAsOwner", typeof(bool));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public SPsRow NewSPsRow() {
                return (SPsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SPsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(SPsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.SPsRowChanged != null) this.SPsRowChanged(this, new SPsRowChangeEvent((SPsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.SPsRowChanging != null) this.SPsRowChanging(this, new SPsRowChangeEvent((SPsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.SPsRowDeleted != null) this.SPsRowDeleted(this, new SPsRowChangeEvent((SPsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.SPsRowDeleting != null) this.SPsRowDeleting(this, new SPsRowChangeEvent((SPsRow)e.Row, e.Action));
            }

            public void RemoveSPsRow(SPsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "SPsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ScalarFunctionsDataTable : TypedTableBase<ScalarFunctionsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnResult, columnNumArgs, columnArguments, columnSignature, columnBody, columnSchema;

            public event ScalarFunctionsRowChangeEventHandler ScalarFunctionsRowChanging, ScalarFunctionsRowChanged, ScalarFunctionsRowDeleting, ScalarFunctionsRowDeleted;

            public ScalarFunctionsDataTable() {
                this.TableName = "ScalarFunctions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ScalarFunctionsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ScalarFunctionsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ScalarFunctionsRow this[int index] { get { return (ScalarFunctionsRow)this.Rows[index]; } }

            public void AddScalarFunctionsRow(ScalarFunctionsRow row) {
                this.Rows.Add(row);
            }

            public ScalarFunctionsRow AddScalarFunctionsRow(DatabasesRow parentDatabasesRowByFK_Databases_ScalarFunctions, string Owner, string Name, string Description, string Result, int NumArgs, string Arguments, string Signature, string Body, string Schema) {
                ScalarFunctionsRow row = (ScalarFunctionsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Name, Description, Result, NumArgs, Arguments, Signature, Body, Schema };
                if (parentDatabasesRowByFK_Databases_ScalarFunctions != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_ScalarFunctions[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ScalarFunctionsRow FindByID(long ID) {
                return (ScalarFunctionsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ScalarFunctionsDataTable cln = (ScalarFunctionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ScalarFunctionsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnResult = base.Columns["Result"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnSignature = base.Columns["Signature"];
                this.columnBody = base.Columns["Body"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnResult = DBSchemaDataSet.AddColumn(this, "Result", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public ScalarFunctionsRow NewScalarFunctionsRow() {
                return (ScalarFunctionsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ScalarFunctionsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ScalarFunctionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ScalarFunctionsRowChanged != null) this.ScalarFunctionsRowChanged(this, new ScalarFunctionsRowChangeEvent((ScalarFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ScalarFunctionsRowChanging != null) this.ScalarFunctionsRowChanging(this, new ScalarFunctionsRowChangeEvent((ScalarFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ScalarFunctionsRowDeleted != null) this.ScalarFunctionsRowDeleted(this, new ScalarFunctionsRowChangeEvent((ScalarFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ScalarFunctionsRowDeleting != null) this.ScalarFunctionsRowDeleting(this, new ScalarFunctionsRowChangeEvent((ScalarFunctionsRow)e.Row, e.Action));
            }

            public void RemoveScalarFunctionsRow(ScalarFunctionsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ScalarFunctionsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TableFunctionsDataTable : TypedTableBase<TableFunctionsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnNumArgs, columnArguments, columnSignature, columnBody, columnSchema;

            public event TableFunctionsRowChangeEventHandler TableFunctionsRowChanging, TableFunctionsRowChanged, TableFunctionsRowDeleting, TableFunctionsRowDeleted;

            public TableFunctionsDataTable() {
                this.TableName = "TableFunctions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal TableFunctionsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected TableFunctionsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public TableFunctionsRow this[int index] { get { return (TableFunctionsRow)this.Rows[index]; } }

            public void AddTableFunctionsRow(TableFunctionsRow row) {
                this.Rows.Add(row);
            }

            public TableFunctionsRow AddTableFunctionsRow(DatabasesRow parentDatabasesRowByFK_Databases_TableFunctions, string Owner, string Name, string Description, int NumArgs, string Arguments, string Signature, string Body, string Schema) {
                TableFunctionsRow row = (TableFunctionsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Name, Description, NumArgs, Arguments, Signature, Body, Schema };
                if (parentDatabasesRowByFK_Databases_TableFunctions != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_TableFunctions[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public TableFunctionsRow FindByID(long ID) {
                return (TableFunctionsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                TableFunctionsDataTable cln = (TableFunctionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new TableFunctionsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnSignature = base.Columns["Signature"];
                this.columnBody = base.Columns["Body"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public TableFunctionsRow NewTableFunctionsRow() {
                return (TableFunctionsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new TableFunctionsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(TableFunctionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.TableFunctionsRowChanged != null) this.TableFunctionsRowChanged(this, new TableFunctionsRowChangeEvent((TableFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.TableFunctionsRowChanging != null) this.TableFunctionsRowChanging(this, new TableFunctionsRowChangeEvent((TableFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.TableFunctionsRowDeleted != null) this.TableFunctionsRowDeleted(this, new TableFunctionsRowChangeEvent((TableFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.TableFunctionsRowDeleting != null) this.TableFunctionsRowDeleting(this, new TableFunctionsRowChangeEvent((TableFunctionsRow)e.Row, e.Action));
            }

            public void RemoveTableFunctionsRow(TableFunctionsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "TableFunctionsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FunctionsDataTable : TypedTableBase<FunctionsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnSchema, columnName, columnLanguage, columnBody, columnDescription, columnResult, columnArguments, columnReturnsNullOnNullInput, columnDeterministic, columnExternalName, columnReturnsSet, columnVolatileDefinition, columnSignature, columnNumArgs, columnDependencies;

            public event FunctionsRowChangeEventHandler FunctionsRowChanging, FunctionsRowChanged, FunctionsRowDeleting, FunctionsRowDeleted;

            public FunctionsDataTable() {
                this.TableName = "Functions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal FunctionsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected FunctionsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn LanguageColumn { get { return this.columnLanguage; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn ReturnsNullOnNullInputColumn { get { return this.columnReturnsNullOnNullInput; } }
            public DataColumn DeterministicColumn { get { return this.columnDeterministic; } }
            public DataColumn ExternalNameColumn { get { return this.columnExternalName; } }
            public DataColumn ReturnsSetColumn { get { return this.columnReturnsSet; } }
            public DataColumn VolatileDefinitionColumn { get { return this.columnVolatileDefinition; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn DependenciesColumn { get { return this.columnDependencies; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public FunctionsRow this[int index] { get { return (FunctionsRow)this.Rows[index]; } }

            public void AddFunctionsRow(FunctionsRow row) {
                this.Rows.Add(row);
            }

            public FunctionsRow AddFunctionsRow(DatabasesRow parentDatabasesRowByFK_Databases_UDFs, string Owner, string Schema, string Name, string Language, string Body, string Description, string Result, string Arguments, bool ReturnsNullOnNullInput, bool Deterministic, string ExternalName, bool ReturnsSet, string VolatileDefinition, string Signature, int NumArgs, string Dependencies) {
                FunctionsRow row = (FunctionsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Schema, Name, Language, Body, Description, Result, Arguments, ReturnsNullOnNullInput, Deterministic, ExternalName, ReturnsSet, VolatileDefinition, Signature, NumArgs, Dependencies };
                if (parentDatabasesRowByFK_Databases_UDFs != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_UDFs[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public FunctionsRow FindByID(long ID) {
                return (FunctionsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                FunctionsDataTable cln = (FunctionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new FunctionsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnSchema = base.Columns["Schema"];
                this.columnName = base.Columns["Name"];
                this.columnLanguage = base.Columns["Language"];
                this.columnBody = base.Columns["Body"];
                this.columnDescription = base.Columns["Description"];
                this.columnResult = base.Columns["Result"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnReturnsNullOnNullInput = base.Columns["ReturnsNullOnNullInput"];
                this.columnDeterministic = base.Columns["Deterministic"];
                this.columnExternalName = base.Columns["ExternalName"];
                this.columnReturnsSet = base.Columns["ReturnsSet"];
                this.columnVolatileDefinition = base.Columns["VolatileDefinition"];
                this.columnSignature = base.Columns["Signature"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnDependencies = base.Columns["Dependencies"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnLanguage = DBSchemaDataSet.AddColumn(this, "Language", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnResult = DBSchemaDataSet.AddColumn(this, "Result", typeof(string));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnReturnsNullOnNullInput = DBSchemaDataSet.AddColumn(this, "ReturnsNullOnNullInput", typeof(bool));
                this.columnDeterministic = DBSchemaDataSet.AddColumn(this, "Deterministic", typeof(bool));
                this.columnExternalName = DBSchemaDataSet.AddColumn(this, "ExternalName", typeof(string));
                this.columnReturnsSet = DBSchemaDataSet.AddColumn(this, "ReturnsSet", typeof(bool));
                this.columnVolatileDefinition = DBSchemaDataSet.AddColumn(this, "VolatileDefinition", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnDependencies = DBSchemaDataSet.AddColumn(this, "Dependencies", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public FunctionsRow NewFunctionsRow() {
                return (FunctionsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new FunctionsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(FunctionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.FunctionsRowChanged != null) this.FunctionsRowChanged(this, new FunctionsRowChangeEvent((FunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.FunctionsRowChanging != null) this.FunctionsRowChanging(this, new FunctionsRowChangeEvent((FunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.FunctionsRowDeleted != null) this.FunctionsRowDeleted(this, new FunctionsRowChangeEvent((FunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.FunctionsRowDeleting != null) this.FunctionsRowDeleting(this, new FunctionsRowChangeEvent((FunctionsRow)e.Row, e.Action));
            }

            public void RemoveFunctionsRow(FunctionsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "FunctionsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WindowFunctionsDataTable : TypedTableBase<WindowFunctionsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnSchema, columnName, columnLanguage, columnBody, columnDescription, columnResult, columnArguments, columnReturnsNullOnNullInput, columnDeterministic, columnExternalName, columnReturnsSet, columnVolatileDefinition, columnSignature, columnNumArgs, columnDependencies;

            public event WindowFunctionsRowChangeEventHandler WindowFunctionsRowChanging, WindowFunctionsRowChanged, WindowFunctionsRowDeleting, WindowFunctionsRowDeleted;

            public WindowFunctionsDataTable() {
                this.TableName = "WindowFunctions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal WindowFunctionsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected WindowFunctionsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn LanguageColumn { get { return this.columnLanguage; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn ReturnsNullOnNullInputColumn { get { return this.columnReturnsNullOnNullInput; } }
            public DataColumn DeterministicColumn { get { return this.columnDeterministic; } }
            public DataColumn ExternalNameColumn { get { return this.columnExternalName; } }
            public DataColumn ReturnsSetColumn { get { return this.columnReturnsSet; } }
            public DataColumn VolatileDefinitionColumn { get { return this.columnVolatileDefinition; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn DependenciesColumn { get { return this.columnDependencies; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public WindowFunctionsRow this[int index] { get { return (WindowFunctionsRow)this.Rows[index]; } }

            public void AddWindowFunctionsRow(WindowFunctionsRow row) {
                this.Rows.Add(row);
            }

            public WindowFunctionsRow AddWindowFunctionsRow(DatabasesRow parentDatabasesRowByFK_Databases_WindowFunctions, string Owner, string Schema, string Name, string Language, string Body, string Description, string Result, string Arguments, bool ReturnsNullOnNullInput, bool Deterministic, string ExternalName, bool ReturnsSet, string VolatileDefinition, string Signature, int NumArgs, string Dependencies) {
                WindowFunctionsRow row = (WindowFunctionsRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Schema, Name, Language, Body, Description, Result, Arguments, ReturnsNullOnNullInput, Deterministic, ExternalName, ReturnsSet, VolatileDefinition, Signature, NumArgs, Dependencies };
                if (parentDatabasesRowByFK_Databases_WindowFunctions != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_WindowFunctions[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public WindowFunctionsRow FindByID(long ID) {
                return (WindowFunctionsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                WindowFunctionsDataTable cln = (WindowFunctionsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new WindowFunctionsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnSchema = base.Columns["Schema"];
                this.columnName = base.Columns["Name"];
                this.columnLanguage = base.Columns["Language"];
                this.columnBody = base.Columns["Body"];
                this.columnDescription = base.Columns["Description"];
                this.columnResult = base.Columns["Result"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnReturnsNullOnNullInput = base.Columns["ReturnsNullOnNullInput"];
                this.columnDeterministic = base.Columns["Deterministic"];
                this.columnExternalName = base.Columns["ExternalName"];
                this.columnReturnsSet = base.Columns["ReturnsSet"];
                this.columnVolatileDefinition = base.Columns["VolatileDefinition"];
                this.columnSignature = base.Columns["Signature"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnDependencies = base.Columns["Dependencies"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnLanguage = DBSchemaDataSet.AddColumn(this, "Language", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnResult = DBSchemaDataSet.AddColumn(this, "Result", typeof(string));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnReturnsNullOnNullInput = DBSchemaDataSet.AddColumn(this, "ReturnsNullOnNullInput", typeof(bool));
                this.columnDeterministic = DBSchemaDataSet.AddColumn(this, "Deterministic", typeof(bool));
                this.columnExternalName = DBSchemaDataSet.AddColumn(this, "ExternalName", typeof(string));
                this.columnReturnsSet = DBSchemaDataSet.AddColumn(this, "ReturnsSet", typeof(bool));
                this.columnVolatileDefinition = DBSchemaDataSet.AddColumn(this, "VolatileDefinition", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnDependencies = DBSchemaDataSet.AddColumn(this, "Dependencies", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
            }

            public WindowFunctionsRow NewWindowFunctionsRow() {
                return (WindowFunctionsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new WindowFunctionsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(WindowFunctionsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.WindowFunctionsRowChanged != null) this.WindowFunctionsRowChanged(this, new WindowFunctionsRowChangeEvent((WindowFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.WindowFunctionsRowChanging != null) this.WindowFunctionsRowChanging(this, new WindowFunctionsRowChangeEvent((WindowFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.WindowFunctionsRowDeleted != null) this.WindowFunctionsRowDeleted(this, new WindowFunctionsRowChangeEvent((WindowFunctionsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.WindowFunctionsRowDeleting != null) this.WindowFunctionsRowDeleting(this, new WindowFunctionsRowChangeEvent((WindowFunctionsRow)e.Row, e.Action));
            }

            public void RemoveWindowFunctionsRow(WindowFunctionsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "WindowFunctionsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AggregatesDataTable : TypedTableBase<AggregatesRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnSchema, columnName, columnLanguage, columnBody, columnDescription, columnResult, columnArguments, columnReturnsNullOnNullInput, columnDeterministic, columnExternalName, columnReturnsSet, columnVolatileDefinition, columnSignature, columnNumArgs, columnDependencies, columnSFunc, columnSType, columnPreFunc, columnFinalFunc, columnInitCond, columnSortOp, columnBaseType, columnAggrFunctionType, columnTransType, columnStateType, columnAggType, columnReturnType;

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

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn LanguageColumn { get { return this.columnLanguage; } }
            public DataColumn BodyColumn { get { return this.columnBody; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn ResultColumn { get { return this.columnResult; } }
            public DataColumn ArgumentsColumn { get { return this.columnArguments; } }
            public DataColumn ReturnsNullOnNullInputColumn { get { return this.columnReturnsNullOnNullInput; } }
            public DataColumn DeterministicColumn { get { return this.columnDeterministic; } }
            public DataColumn ExternalNameColumn { get { return this.columnExternalName; } }
            public DataColumn ReturnsSetColumn { get { return this.columnReturnsSet; } }
            public DataColumn VolatileDefinitionColumn { get { return this.columnVolatileDefinition; } }
            public DataColumn SignatureColumn { get { return this.columnSignature; } }
            public DataColumn NumArgsColumn { get { return this.columnNumArgs; } }
            public DataColumn DependenciesColumn { get { return this.columnDependencies; } }
            public DataColumn SFuncColumn { get { return this.columnSFunc; } }
            public DataColumn STypeColumn { get { return this.columnSType; } }
            public DataColumn PreFuncColumn { get { return this.columnPreFunc; } }
            public DataColumn FinalFuncColumn { get { return this.columnFinalFunc; } }
            public DataColumn InitCondColumn { get { return this.columnInitCond; } }
            public DataColumn SortOpColumn { get { return this.columnSortOp; } }
            public DataColumn BaseTypeColumn { get { return this.columnBaseType; } }
            public DataColumn AggrFunctionTypeColumn { get { return this.columnAggrFunctionType; } }
            public DataColumn TransTypeColumn { get { return this.columnTransType; } }
            public DataColumn StateTypeColumn { get { return this.columnStateType; } }
            public DataColumn AggTypeColumn { get { return this.columnAggType; } }
            public DataColumn ReturnTypeColumn { get { return this.columnReturnType; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public AggregatesRow this[int index] { get { return (AggregatesRow)this.Rows[index]; } }

            public void AddAggregatesRow(AggregatesRow row) {
                this.Rows.Add(row);
            }

            public AggregatesRow AddAggregatesRow(DatabasesRow parentDatabasesRowByFK_Databases_Aggregates, string Owner, string Schema, string Name, string Language, string Body, string Description, string Result, string Arguments, bool ReturnsNullOnNullInput, bool Deterministic, string ExternalName, bool ReturnsSet, string VolatileDefinition, string Signature, int NumArgs, string Dependencies, string SFunc, string SType, string PreFunc, string FinalFunc, string InitCond, string SortOp, string BaseType, string AggrFunctionType, string TransType, string StateType, string AggType, string ReturnType) {
                AggregatesRow row = (AggregatesRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null, Owner, Schema, Name, Language, Body, Description, Result, Arguments, ReturnsNullOnNullInput, Deterministic, ExternalName, ReturnsSet, VolatileDefinition, Signature, NumArgs, Dependencies, SFunc, SType, PreFunc, FinalFunc, InitCond, SortOp, BaseType, AggrFunctionType, TransType, StateType, AggType, ReturnType };
                if (parentDatabasesRowByFK_Databases_Aggregates != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_Aggregates[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public AggregatesRow FindByID(long ID) {
                return (AggregatesRow)this.Rows.Find(new object[] { ID });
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
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnSchema = base.Columns["Schema"];
                this.columnName = base.Columns["Name"];
                this.columnLanguage = base.Columns["Language"];
                this.columnBody = base.Columns["Body"];
                this.columnDescription = base.Columns["Description"];
                this.columnResult = base.Columns["Result"];
                this.columnArguments = base.Columns["Arguments"];
                this.columnReturnsNullOnNullInput = base.Columns["ReturnsNullOnNullInput"];
                this.columnDeterministic = base.Columns["Deterministic"];
                this.columnExternalName = base.Columns["ExternalName"];
                this.columnReturnsSet = base.Columns["ReturnsSet"];
                this.columnVolatileDefinition = base.Columns["VolatileDefinition"];
                this.columnSignature = base.Columns["Signature"];
                this.columnNumArgs = base.Columns["NumArgs"];
                this.columnDependencies = base.Columns["Dependencies"];
                this.columnSFunc = base.Columns["SFunc"];
                this.columnSType = base.Columns["SType"];
                this.columnPreFunc = base.Columns["PreFunc"];
                this.columnFinalFunc = base.Columns["FinalFunc"];
                this.columnInitCond = base.Columns["InitCond"];
                this.columnSortOp = base.Columns["SortOp"];
                this.columnBaseType = base.Columns["BaseType"];
                this.columnAggrFunctionType = base.Columns["AggrFunctionType"];
                this.columnTransType = base.Columns["TransType"];
                this.columnStateType = base.Columns["StateType"];
                this.columnAggType = base.Columns["AggType"];
                this.columnReturnType = base.Columns["ReturnType"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnLanguage = DBSchemaDataSet.AddColumn(this, "Language", typeof(string));
                this.columnBody = DBSchemaDataSet.AddColumn(this, "Body", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnResult = DBSchemaDataSet.AddColumn(this, "Result", typeof(string));
                this.columnArguments = DBSchemaDataSet.AddColumn(this, "Arguments", typeof(string));
                this.columnReturnsNullOnNullInput = DBSchemaDataSet.AddColumn(this, "ReturnsNullOnNullInput", typeof(bool));
                this.columnDeterministic = DBSchemaDataSet.AddColumn(this, "Deterministic", typeof(bool));
                this.columnExternalName = DBSchemaDataSet.AddColumn(this, "ExternalName", typeof(string));
                this.columnReturnsSet = DBSchemaDataSet.AddColumn(this, "ReturnsSet", typeof(bool));
                this.columnVolatileDefinition = DBSchemaDataSet.AddColumn(this, "VolatileDefinition", typeof(string));
                this.columnSignature = DBSchemaDataSet.AddColumn(this, "Signature", typeof(string));
                this.columnNumArgs = DBSchemaDataSet.AddColumn(this, "NumArgs", typeof(int));
                this.columnDependencies = DBSchemaDataSet.AddColumn(this, "Dependencies", typeof(string));
                this.columnSFunc = DBSchemaDataSet.AddColumn(this, "SFunc", typeof(string));
                this.columnSType = DBSchemaDataSet.AddColumn(this, "SType", typeof(string));
                this.columnPreFunc = DBSchemaDataSet.AddColumn(this, "PreFunc", typeof(string));
                this.columnFinalFunc = DBSchemaDataSet.AddColumn(this, "FinalFunc", typeof(string));
                this.columnInitCond = DBSchemaDataSet.AddColumn(this, "InitCond", typeof(string));
                this.columnSortOp = DBSchemaDataSet.AddColumn(this, "SortOp", typeof(string));
                this.columnBaseType = DBSchemaDataSet.AddColumn(this, "BaseType", typeof(string));
                this.columnAggrFunctionType = DBSchemaDataSet.AddColumn(this, "AggrFunctionType", typeof(string));
                this.columnTransType = DBSchemaDataSet.AddColumn(this, "TransType", typeof(string));
                this.columnStateType = DBSchemaDataSet.AddColumn(this, "StateType", typeof(string));
                this.columnAggType = DBSchemaDataSet.AddColumn(this, "AggType", typeof(string));
                this.columnReturnType = DBSchemaDataSet.AddColumn(this, "ReturnType", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, true);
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
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "AggregatesDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GroupsDataTable : TypedTableBase<GroupsRow> {

            private DataColumn columnID, columnName;

            public event GroupsRowChangeEventHandler GroupsRowChanging, GroupsRowChanged, GroupsRowDeleting, GroupsRowDeleted;

            public GroupsDataTable() {
                this.TableName = "Groups";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal GroupsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected GroupsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn NameColumn { get { return this.columnName; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public GroupsRow this[int index] { get { return (GroupsRow)this.Rows[index]; } }

            public void AddGroupsRow(GroupsRow row) {
                this.Rows.Add(row);
            }

            public GroupsRow AddGroupsRow(long ID, string Name) {
                GroupsRow row = (GroupsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, Name };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public GroupsRow FindByID(long ID) {
                return (GroupsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                GroupsDataTable cln = (GroupsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new GroupsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public GroupsRow NewGroupsRow() {
                return (GroupsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new GroupsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(GroupsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.GroupsRowChanged != null) this.GroupsRowChanged(this, new GroupsRowChangeEvent((GroupsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.GroupsRowChanging != null) this.GroupsRowChanging(this, new GroupsRowChangeEvent((GroupsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.GroupsRowDeleted != null) this.GroupsRowDeleted(this, new GroupsRowChangeEvent((GroupsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.GroupsRowDeleting != null) this.GroupsRowDeleting(this, new GroupsRowChangeEvent((GroupsRow)e.Row, e.Action));
            }

            public void RemoveGroupsRow(GroupsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "GroupsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class UsersDataTable : TypedTableBase<UsersRow> {

            private DataColumn columnID, columnName;

            public event UsersRowChangeEventHandler UsersRowChanging, UsersRowChanged, UsersRowDeleting, UsersRowDeleted;

            public UsersDataTable() {
                this.TableName = "Users";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal UsersDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected UsersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn NameColumn { get { return this.columnName; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public UsersRow this[int index] { get { return (UsersRow)this.Rows[index]; } }

            public void AddUsersRow(UsersRow row) {
                this.Rows.Add(row);
            }

            public UsersRow AddUsersRow(long ID, string Name) {
                UsersRow row = (UsersRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, Name };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public UsersRow FindByID(long ID) {
                return (UsersRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                UsersDataTable cln = (UsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new UsersDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public UsersRow NewUsersRow() {
                return (UsersRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new UsersRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(UsersRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.UsersRowChanged != null) this.UsersRowChanged(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.UsersRowChanging != null) this.UsersRowChanging(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.UsersRowDeleted != null) this.UsersRowDeleted(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.UsersRowDeleting != null) this.UsersRowDeleting(this, new UsersRowChangeEvent((UsersRow)e.Row, e.Action));
            }

            public void RemoveUsersRow(UsersRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "UsersDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [Serializable()]
        [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class GroupUsersDataTable : TypedTableBase<GroupUsersRow> {

            private DataColumn columnGroupID, columnUserID;

            public event GroupUsersRowChangeEventHandler GroupUsersRowChanging, GroupUsersRowChanged, GroupUsersRowDeleting, GroupUsersRowDeleted;

            public GroupUsersDataTable() {
                this.TableName = "GroupUsers";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal GroupUsersDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected GroupUsersDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn GroupIDColumn { get { return this.columnGroupID; } }
            public DataColumn UserIDColumn { get { return this.columnUserID; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public GroupUsersRow this[int index] { get { return (GroupUsersRow)this.Rows[index]; } }

            public void AddGroupUsersRow(GroupUsersRow row) {
                this.Rows.Add(row);
            }

            public GroupUsersRow AddGroupUsersRow(GroupsRow parentGroupsRowByfk_groupusers_ref_groups, UsersRow parentUsersRowByFK_Users_GroupUsers) {
                GroupUsersRow row = (GroupUsersRow)this.NewRow();
                object[] columnValuesArray = new object[] { null, null };
                if (parentGroupsRowByfk_groupusers_ref_groups != null) columnValuesArray[0] = parentGroupsRowByfk_groupusers_ref_groups[0];
                if (parentUsersRowByFK_Users_GroupUsers != null) columnValuesArray[1] = parentUsersRowByFK_Users_GroupUsers[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public override DataTable Clone() {
                GroupUsersDataTable cln = (GroupUsersDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new GroupUsersDataTable();
            }

            internal void InitVars() {
                this.columnGroupID = base.Columns["GroupID"];
                this.columnUserID = base.Columns["UserID"];
            }

            private void InitClass() {
                this.columnGroupID = DBSchemaDataSet.AddColumn(this, "GroupID", typeof(long));
                this.columnUserID = DBSchemaDataSet.AddColumn(this, "UserID", typeof(long));
            }

            public GroupUsersRow NewGroupUsersRow() {
                return (GroupUsersRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new GroupUsersRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(GroupUsersRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.GroupUsersRowChanged != null) this.GroupUsersRowChanged(this, new GroupUsersRowChangeEvent((GroupUsersRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.GroupUsersRowChanging != null) this.GroupUsersRowChanging(this, new GroupUsersRowChangeEvent((GroupUsersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.GroupUsersRowDeleted != null) this.GroupUsersRowDeleted(this, new GroupUsersRowChangeEvent((GroupUsersRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.GroupUsersRowDeleting != null) this.GroupUsersRowDeleting(this, new GroupUsersRowChangeEvent((GroupUsersRow)e.Row, e.Action));
            }

            public void RemoveGroupUsersRow(GroupUsersRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "GroupUsersDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SynonymsDataTable : TypedTableBase<SynonymsRow> {

            private DataColumn columnID, columnParentID, columnOwner, columnName, columnDescription, columnRefDB, columnRefOwner, columnRefName, columnSchema;

            public event SynonymsRowChangeEventHandler SynonymsRowChanging, SynonymsRowChanged, SynonymsRowDeleting, SynonymsRowDeleted;

            public SynonymsDataTable() {
                this.TableName = "Synonyms";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal SynonymsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected SynonymsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn ParentIDColumn { get { return this.columnParentID; } }
            public DataColumn OwnerColumn { get { return this.columnOwner; } }
            public DataColumn NameColumn { get { return this.columnName; } }
            public DataColumn DescriptionColumn { get { return this.columnDescription; } }
            public DataColumn RefDBColumn { get { return this.columnRefDB; } }
            public DataColumn RefOwnerColumn { get { return this.columnRefOwner; } }
            public DataColumn RefNameColumn { get { return this.columnRefName; } }
            public DataColumn SchemaColumn { get { return this.columnSchema; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public SynonymsRow this[int index] { get { return (SynonymsRow)this.Rows[index]; } }

            public void AddSynonymsRow(SynonymsRow row) {
                this.Rows.Add(row);
            }

            public SynonymsRow AddSynonymsRow(long ID, DatabasesRow parentDatabasesRowByFK_Databases_Synonims, string Owner, string Name, string Description, string RefDB, string RefOwner, string RefName, string Schema) {
                SynonymsRow row = (SynonymsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, null, Owner, Name, Description, RefDB, RefOwner, RefName, Schema };
                if (parentDatabasesRowByFK_Databases_Synonims != null) columnValuesArray[1] = parentDatabasesRowByFK_Databases_Synonims[0];
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public SynonymsRow FindByID(long ID) {
                return (SynonymsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                SynonymsDataTable cln = (SynonymsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new SynonymsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnParentID = base.Columns["ParentID"];
                this.columnOwner = base.Columns["Owner"];
                this.columnName = base.Columns["Name"];
                this.columnDescription = base.Columns["Description"];
                this.columnRefDB = base.Columns["RefDB"];
                this.columnRefOwner = base.Columns["RefOwner"];
                this.columnRefName = base.Columns["RefName"];
                this.columnSchema = base.Columns["Schema"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnParentID = DBSchemaDataSet.AddColumn(this, "ParentID", typeof(long));
                this.columnOwner = DBSchemaDataSet.AddColumn(this, "Owner", typeof(string));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                this.columnDescription = DBSchemaDataSet.AddColumn(this, "Description", typeof(string));
                this.columnRefDB = DBSchemaDataSet.AddColumn(this, "RefDB", typeof(string));
                this.columnRefOwner = DBSchemaDataSet.AddColumn(this, "RefOwner", typeof(string));
                this.columnRefName = DBSchemaDataSet.AddColumn(this, "RefName", typeof(string));
                this.columnSchema = DBSchemaDataSet.AddColumn(this, "Schema", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public SynonymsRow NewSynonymsRow() {
                return (SynonymsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new SynonymsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(SynonymsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.SynonymsRowChanged != null) this.SynonymsRowChanged(this, new SynonymsRowChangeEvent((SynonymsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.SynonymsRowChanging != null) this.SynonymsRowChanging(this, new SynonymsRowChangeEvent((SynonymsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.SynonymsRowDeleted != null) this.SynonymsRowDeleted(this, new SynonymsRowChangeEvent((SynonymsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.SynonymsRowDeleting != null) this.SynonymsRowDeleting(this, new SynonymsRowChangeEvent((SynonymsRow)e.Row, e.Action));
            }

            public void RemoveSynonymsRow(SynonymsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "SynonymsDataTable");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ObjectsDataTable : TypedTableBase<ObjectsRow> {

            private DataColumn columnID, columnName;

            public event ObjectsRowChangeEventHandler ObjectsRowChanging, ObjectsRowChanged, ObjectsRowDeleting, ObjectsRowDeleted;

            public ObjectsDataTable() {
                this.TableName = "Objects";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            internal ObjectsDataTable(DataTable table) {
                DBSchemaDataSet.CopyTableSettings(this, table);
            }

            protected ObjectsDataTable(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
                this.InitVars();
            }

            public DataColumn IDColumn { get { return this.columnID; } }
            public DataColumn NameColumn { get { return this.columnName; } }

            [System.ComponentModel.Browsable(false)]
            public int Count { get { return this.Rows.Count; } }

            public ObjectsRow this[int index] { get { return (ObjectsRow)this.Rows[index]; } }

            public void AddObjectsRow(ObjectsRow row) {
                this.Rows.Add(row);
            }

            public ObjectsRow AddObjectsRow(long ID, string Name) {
                ObjectsRow row = (ObjectsRow)this.NewRow();
                object[] columnValuesArray = new object[] { ID, Name };
                row.ItemArray = columnValuesArray;
                this.Rows.Add(row);
                return row;
            }

            public ObjectsRow FindByID(long ID) {
                return (ObjectsRow)this.Rows.Find(new object[] { ID });
            }

            public override DataTable Clone() {
                ObjectsDataTable cln = (ObjectsDataTable)base.Clone();
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new ObjectsDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnName = base.Columns["Name"];
            }

            private void InitClass() {
                this.columnID = DBSchemaDataSet.AddColumn(this, "ID", typeof(long));
                this.columnName = DBSchemaDataSet.AddColumn(this, "Name", typeof(string));
                DBSchemaDataSet.SetKey(this, this.columnID, false);
            }

            public ObjectsRow NewObjectsRow() {
                return (ObjectsRow)this.NewRow();
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new ObjectsRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(ObjectsRow);
            }

            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if (this.ObjectsRowChanged != null) this.ObjectsRowChanged(this, new ObjectsRowChangeEvent((ObjectsRow)e.Row, e.Action));
            }

            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if (this.ObjectsRowChanging != null) this.ObjectsRowChanging(this, new ObjectsRowChangeEvent((ObjectsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if (this.ObjectsRowDeleted != null) this.ObjectsRowDeleted(this, new ObjectsRowChangeEvent((ObjectsRow)e.Row, e.Action));
            }

            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if (this.ObjectsRowDeleting != null) this.ObjectsRowDeleting(this, new ObjectsRowChangeEvent((ObjectsRow)e.Row, e.Action));
            }

            public void RemoveObjectsRow(ObjectsRow row) {
                this.Rows.Remove(row);
            }

            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                return DBSchemaDataSet.GetTypedTableSchema(xs, new DBSchemaDataSet(), "ObjectsDataTable");
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DatabasesRow : DataRow {

            private DatabasesDataTable table;

            internal DatabasesRow(DataRowBuilder rb) : base(rb) {
                this.table = (DatabasesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Collation { get { return Value<string>(this, this.table.CollationColumn); } set { this[this.table.CollationColumn] = value; } }
            public string Charset { get { return Value<string>(this, this.table.CharsetColumn); } set { this[this.table.CharsetColumn] = value; } }
            public int DBType { get { return Value<int>(this, this.table.DBTypeColumn); } set { this[this.table.DBTypeColumn] = value; } }
            public bool IsLowerCase { get { return Value<bool>(this, this.table.IsLowerCaseColumn); } set { this[this.table.IsLowerCaseColumn] = value; } }
            public bool IsCaseSensitive { get { return Value<bool>(this, this.table.IsCaseSensitiveColumn); } set { this[this.table.IsCaseSensitiveColumn] = value; } }

            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsCollationNull() { return this.IsNull(this.table.CollationColumn); }
            public void SetCollationNull() { this[this.table.CollationColumn] = Convert.DBNull; }
            public bool IsCharsetNull() { return this.IsNull(this.table.CharsetColumn); }
            public void SetCharsetNull() { this[this.table.CharsetColumn] = Convert.DBNull; }
            public bool IsDBTypeNull() { return this.IsNull(this.table.DBTypeColumn); }
            public void SetDBTypeNull() { this[this.table.DBTypeColumn] = Convert.DBNull; }
            public bool IsIsLowerCaseNull() { return this.IsNull(this.table.IsLowerCaseColumn); }
            public void SetIsLowerCaseNull() { this[this.table.IsLowerCaseColumn] = Convert.DBNull; }
            public bool IsIsCaseSensitiveNull() { return this.IsNull(this.table.IsCaseSensitiveColumn); }
            public void SetIsCaseSensitiveNull() { this[this.table.IsCaseSensitiveColumn] = Convert.DBNull; }

            public TablesRow[] GetTablesRows() {
                DataRelation relation = this.Table.ChildRelations["fk_tables_ref_databases"];
                return relation == null ? new TablesRow[0] : (TablesRow[])base.GetChildRows(relation);
            }

            public ExtTablesRow[] GetExtTablesRows() {
                DataRelation relation = this.Table.ChildRelations["fk_exttables_ref_databases"];
                return relation == null ? new ExtTablesRow[0] : (ExtTablesRow[])base.GetChildRows(relation);
            }

            public ViewsRow[] GetViewsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_views_ref_databases"];
                return relation == null ? new ViewsRow[0] : (ViewsRow[])base.GetChildRows(relation);
            }

            public SequencesRow[] GetSequencesRows() {
                DataRelation relation = this.Table.ChildRelations["fk_sequences_ref_databases"];
                return relation == null ? new SequencesRow[0] : (SequencesRow[])base.GetChildRows(relation);
            }

            public DictionariesRow[] GetDictionariesRows() {
                DataRelation relation = this.Table.ChildRelations["fk_dictionaries_ref_databases"];
                return relation == null ? new DictionariesRow[0] : (DictionariesRow[])base.GetChildRows(relation);
            }

            public MaterializedViewsRow[] GetMaterializedViewsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_materializedviews_ref_databases"];
                return relation == null ? new MaterializedViewsRow[0] : (MaterializedViewsRow[])base.GetChildRows(relation);
            }

            public SPsRow[] GetSPsRows() {
                DataRelation relation = this.Table.ChildRelations["kf_sps_ref_databases"];
                return relation == null ? new SPsRow[0] : (SPsRow[])base.GetChildRows(relation);
            }

            public ScalarFunctionsRow[] GetScalarFunctionsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_ScalarFunctions"];
                return relation == null ? new ScalarFunctionsRow[0] : (ScalarFunctionsRow[])base.GetChildRows(relation);
            }

            public TableFunctionsRow[] GetTableFunctionsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_TableFunctions"];
                return relation == null ? new TableFunctionsRow[0] : (TableFunctionsRow[])base.GetChildRows(relation);
            }

            public FunctionsRow[] GetFunctionsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_UDFs"];
                return relation == null ? new FunctionsRow[0] : (FunctionsRow[])base.GetChildRows(relation);
            }

            public WindowFunctionsRow[] GetWindowFunctionsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_WindowFunctions"];
                return relation == null ? new WindowFunctionsRow[0] : (WindowFunctionsRow[])base.GetChildRows(relation);
            }

            public AggregatesRow[] GetAggregatesRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_Aggregates"];
                return relation == null ? new AggregatesRow[0] : (AggregatesRow[])base.GetChildRows(relation);
            }

            public SynonymsRow[] GetSynonymsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Databases_Synonims"];
                return relation == null ? new SynonymsRow[0] : (SynonymsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TablesRow : DataRow {

            private TablesDataTable table;

            internal TablesRow(DataRowBuilder rb) : base(rb) {
                this.table = (TablesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string PkName { get { return Value<string>(this, this.table.PkNameColumn); } set { this[this.table.PkNameColumn] = value; } }
            public string PkDeferrable { get { return Value<string>(this, this.table.PkDeferrableColumn); } set { this[this.table.PkDeferrableColumn] = value; } }
            public string PkDeferred { get { return Value<string>(this, this.table.PkDeferredColumn); } set { this[this.table.PkDeferredColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public string InheritsFrom { get { return Value<string>(this, this.table.InheritsFromColumn); } set { this[this.table.InheritsFromColumn] = value; } }
            public string StorageParams { get { return Value<string>(this, this.table.StorageParamsColumn); } set { this[this.table.StorageParamsColumn] = value; } }
            public string TableSpace { get { return Value<string>(this, this.table.TableSpaceColumn); } set { this[this.table.TableSpaceColumn] = value; } }
            public string PkTableSpace { get { return Value<string>(this, this.table.PkTableSpaceColumn); } set { this[this.table.PkTableSpaceColumn] = value; } }
            public string PkOptions { get { return Value<string>(this, this.table.PkOptionsColumn); } set { this[this.table.PkOptionsColumn] = value; } }
            public string PkDescription { get { return Value<string>(this, this.table.PkDescriptionColumn); } set { this[this.table.PkDescriptionColumn] = value; } }
            public bool IsSecure { get { return Value<bool>(this, this.table.IsSecureColumn); } set { this[this.table.IsSecureColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_tables_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_tables_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsPkNameNull() { return this.IsNull(this.table.PkNameColumn); }
            public void SetPkNameNull() { this[this.table.PkNameColumn] = Convert.DBNull; }
            public bool IsPkDeferrableNull() { return this.IsNull(this.table.PkDeferrableColumn); }
            public void SetPkDeferrableNull() { this[this.table.PkDeferrableColumn] = Convert.DBNull; }
            public bool IsPkDeferredNull() { return this.IsNull(this.table.PkDeferredColumn); }
            public void SetPkDeferredNull() { this[this.table.PkDeferredColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsInheritsFromNull() { return this.IsNull(this.table.InheritsFromColumn); }
            public void SetInheritsFromNull() { this[this.table.InheritsFromColumn] = Convert.DBNull; }
            public bool IsStorageParamsNull() { return this.IsNull(this.table.StorageParamsColumn); }
            public void SetStorageParamsNull() { this[this.table.StorageParamsColumn] = Convert.DBNull; }
            public bool IsTableSpaceNull() { return this.IsNull(this.table.TableSpaceColumn); }
            public void SetTableSpaceNull() { this[this.table.TableSpaceColumn] = Convert.DBNull; }
            public bool IsPkTableSpaceNull() { return this.IsNull(this.table.PkTableSpaceColumn); }
            public void SetPkTableSpaceNull() { this[this.table.PkTableSpaceColumn] = Convert.DBNull; }
            public bool IsPkOptionsNull() { return this.IsNull(this.table.PkOptionsColumn); }
            public void SetPkOptionsNull() { this[this.table.PkOptionsColumn] = Convert.DBNull; }
            public bool IsPkDescriptionNull() { return this.IsNull(this.table.PkDescriptionColumn); }
            public void SetPkDescriptionNull() { this[this.table.PkDescriptionColumn] = Convert.DBNull; }
            public bool IsIsSecureNull() { return this.IsNull(this.table.IsSecureColumn); }
            public void SetIsSecureNull() { this[this.table.IsSecureColumn] = Convert.DBNull; }

            public TableColumnsRow[] GetTableColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_tablecolumns_ref_tables"];
                return relation == null ? new TableColumnsRow[0] : (TableColumnsRow[])base.GetChildRows(relation);
            }

            public FKsRow[] GetFKsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_fks_ref_tables"];
                return relation == null ? new FKsRow[0] : (FKsRow[])base.GetChildRows(relation);
            }

            public UniqueConstraintsRow[] GetUniqueConstraintsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Tables_UniqueConstraints"];
                return relation == null ? new UniqueConstraintsRow[0] : (UniqueConstraintsRow[])base.GetChildRows(relation);
            }

            public IndexesRow[] GetIndexesRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Tables_Indexes"];
                return relation == null ? new IndexesRow[0] : (IndexesRow[])base.GetChildRows(relation);
            }

            public ChecksRow[] GetChecksRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Tables_Checks"];
                return relation == null ? new ChecksRow[0] : (ChecksRow[])base.GetChildRows(relation);
            }

            public TriggersRow[] GetTriggersRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Tables_Triggers"];
                return relation == null ? new TriggersRow[0] : (TriggersRow[])base.GetChildRows(relation);
            }

            public TablePartitionsRow[] GetTablePartitionsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Tables_TablePartitions"];
                return relation == null ? new TablePartitionsRow[0] : (TablePartitionsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TableColumnsRow : DataRow {

            private TableColumnsDataTable table;

            internal TableColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (TableColumnsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int AttNumber { get { return Value<int>(this, this.table.AttNumberColumn); } set { this[this.table.AttNumberColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Type { get { return Value<string>(this, this.table.TypeColumn); } set { this[this.table.TypeColumn] = value; } }
            public bool IsNotNull { get { return Value<bool>(this, this.table.IsNotNullColumn); } set { this[this.table.IsNotNullColumn] = value; } }
            public string DefaultValue { get { return Value<string>(this, this.table.DefaultValueColumn); } set { this[this.table.DefaultValueColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public int DistribOnIndex { get { return Value<int>(this, this.table.DistribOnIndexColumn); } set { this[this.table.DistribOnIndexColumn] = value; } }
            public int PKIndex { get { return Value<int>(this, this.table.PKIndexColumn); } set { this[this.table.PKIndexColumn] = value; } }
            public int OrganizeOnIndex { get { return Value<int>(this, this.table.OrganizeOnIndexColumn); } set { this[this.table.OrganizeOnIndexColumn] = value; } }
            public bool AutoIncrement { get { return Value<bool>(this, this.table.AutoIncrementColumn); } set { this[this.table.AutoIncrementColumn] = value; } }
            public long AutoIncrementSeed { get { return Value<long>(this, this.table.AutoIncrementSeedColumn); } set { this[this.table.AutoIncrementSeedColumn] = value; } }
            public long AutoIncrementStep { get { return Value<long>(this, this.table.AutoIncrementStepColumn); } set { this[this.table.AutoIncrementStepColumn] = value; } }
            public string Options { get { return Value<string>(this, this.table.OptionsColumn); } set { this[this.table.OptionsColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["fk_tablecolumns_ref_tables"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_tablecolumns_ref_tables"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsAttNumberNull() { return this.IsNull(this.table.AttNumberColumn); }
            public void SetAttNumberNull() { this[this.table.AttNumberColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsTypeNull() { return this.IsNull(this.table.TypeColumn); }
            public void SetTypeNull() { this[this.table.TypeColumn] = Convert.DBNull; }
            public bool IsIsNotNullNull() { return this.IsNull(this.table.IsNotNullColumn); }
            public void SetIsNotNullNull() { this[this.table.IsNotNullColumn] = Convert.DBNull; }
            public bool IsDefaultValueNull() { return this.IsNull(this.table.DefaultValueColumn); }
            public void SetDefaultValueNull() { this[this.table.DefaultValueColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsDistribOnIndexNull() { return this.IsNull(this.table.DistribOnIndexColumn); }
            public void SetDistribOnIndexNull() { this[this.table.DistribOnIndexColumn] = Convert.DBNull; }
            public bool IsPKIndexNull() { return this.IsNull(this.table.PKIndexColumn); }
            public void SetPKIndexNull() { this[this.table.PKIndexColumn] = Convert.DBNull; }
            public bool IsOrganizeOnIndexNull() { return this.IsNull(this.table.OrganizeOnIndexColumn); }
            public void SetOrganizeOnIndexNull() { this[this.table.OrganizeOnIndexColumn] = Convert.DBNull; }
            public bool IsAutoIncrementNull() { return this.IsNull(this.table.AutoIncrementColumn); }
            public void SetAutoIncrementNull() { this[this.table.AutoIncrementColumn] = Convert.DBNull; }
            public bool IsAutoIncrementSeedNull() { return this.IsNull(this.table.AutoIncrementSeedColumn); }
            public void SetAutoIncrementSeedNull() { this[this.table.AutoIncrementSeedColumn] = Convert.DBNull; }
            public bool IsAutoIncrementStepNull() { return this.IsNull(this.table.AutoIncrementStepColumn); }
            public void SetAutoIncrementStepNull() { this[this.table.AutoIncrementStepColumn] = Convert.DBNull; }
            public bool IsOptionsNull() { return this.IsNull(this.table.OptionsColumn); }
            public void SetOptionsNull() { this[this.table.OptionsColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FKsRow : DataRow {

            private FKsDataTable table;

            internal FKsRow(DataRowBuilder rb) : base(rb) {
                this.table = (FKsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Field { get { return Value<string>(this, this.table.FieldColumn); } set { this[this.table.FieldColumn] = value; } }
            public string PkDB { get { return Value<string>(this, this.table.PkDBColumn); } set { this[this.table.PkDBColumn] = value; } }
            public string PkOwner { get { return Value<string>(this, this.table.PkOwnerColumn); } set { this[this.table.PkOwnerColumn] = value; } }
            public string PkTable { get { return Value<string>(this, this.table.PkTableColumn); } set { this[this.table.PkTableColumn] = value; } }
            public string PkField { get { return Value<string>(this, this.table.PkFieldColumn); } set { this[this.table.PkFieldColumn] = value; } }
            public string OnUpdate { get { return Value<string>(this, this.table.OnUpdateColumn); } set { this[this.table.OnUpdateColumn] = value; } }
            public string OnDelete { get { return Value<string>(this, this.table.OnDeleteColumn); } set { this[this.table.OnDeleteColumn] = value; } }
            public string MatchType { get { return Value<string>(this, this.table.MatchTypeColumn); } set { this[this.table.MatchTypeColumn] = value; } }
            public string Deferrable { get { return Value<string>(this, this.table.DeferrableColumn); } set { this[this.table.DeferrableColumn] = value; } }
            public string Deferred { get { return Value<string>(this, this.table.DeferredColumn); } set { this[this.table.DeferredColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["fk_fks_ref_tables"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_fks_ref_tables"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsFieldNull() { return this.IsNull(this.table.FieldColumn); }
            public void SetFieldNull() { this[this.table.FieldColumn] = Convert.DBNull; }
            public bool IsPkDBNull() { return this.IsNull(this.table.PkDBColumn); }
            public void SetPkDBNull() { this[this.table.PkDBColumn] = Convert.DBNull; }
            public bool IsPkOwnerNull() { return this.IsNull(this.table.PkOwnerColumn); }
            public void SetPkOwnerNull() { this[this.table.PkOwnerColumn] = Convert.DBNull; }
            public bool IsPkTableNull() { return this.IsNull(this.table.PkTableColumn); }
            public void SetPkTableNull() { this[this.table.PkTableColumn] = Convert.DBNull; }
            public bool IsPkFieldNull() { return this.IsNull(this.table.PkFieldColumn); }
            public void SetPkFieldNull() { this[this.table.PkFieldColumn] = Convert.DBNull; }
            public bool IsOnUpdateNull() { return this.IsNull(this.table.OnUpdateColumn); }
            public void SetOnUpdateNull() { this[this.table.OnUpdateColumn] = Convert.DBNull; }
            public bool IsOnDeleteNull() { return this.IsNull(this.table.OnDeleteColumn); }
            public void SetOnDeleteNull() { this[this.table.OnDeleteColumn] = Convert.DBNull; }
            public bool IsMatchTypeNull() { return this.IsNull(this.table.MatchTypeColumn); }
            public void SetMatchTypeNull() { this[this.table.MatchTypeColumn] = Convert.DBNull; }
            public bool IsDeferrableNull() { return this.IsNull(this.table.DeferrableColumn); }
            public void SetDeferrableNull() { this[this.table.DeferrableColumn] = Convert.DBNull; }
            public bool IsDeferredNull() { return this.IsNull(this.table.DeferredColumn); }
            public void SetDeferredNull() { this[this.table.DeferredColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }

            public FKMoreRow[] GetFKMoreRows() {
                DataRelation relation = this.Table.ChildRelations["FK_FKs_FKMore"];
                return relation == null ? new FKMoreRow[0] : (FKMoreRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FKMoreRow : DataRow {

            private FKMoreDataTable table;

            internal FKMoreRow(DataRowBuilder rb) : base(rb) {
                this.table = (FKMoreDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int FKIndex { get { return Value<int>(this, this.table.FKIndexColumn); } set { this[this.table.FKIndexColumn] = value; } }
            public string PkField { get { return Value<string>(this, this.table.PkFieldColumn); } set { this[this.table.PkFieldColumn] = value; } }
            public string FkField { get { return Value<string>(this, this.table.FkFieldColumn); } set { this[this.table.FkFieldColumn] = value; } }
            public FKsRow FKsRow { get { return (FKsRow)this.GetParentRow(this.Table.ParentRelations["FK_FKs_FKMore"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_FKs_FKMore"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsFKIndexNull() { return this.IsNull(this.table.FKIndexColumn); }
            public void SetFKIndexNull() { this[this.table.FKIndexColumn] = Convert.DBNull; }
            public bool IsPkFieldNull() { return this.IsNull(this.table.PkFieldColumn); }
            public void SetPkFieldNull() { this[this.table.PkFieldColumn] = Convert.DBNull; }
            public bool IsFkFieldNull() { return this.IsNull(this.table.FkFieldColumn); }
            public void SetFkFieldNull() { this[this.table.FkFieldColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UniqueConstraintsRow : DataRow {

            private UniqueConstraintsDataTable table;

            internal UniqueConstraintsRow(DataRowBuilder rb) : base(rb) {
                this.table = (UniqueConstraintsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Deferrable { get { return Value<string>(this, this.table.DeferrableColumn); } set { this[this.table.DeferrableColumn] = value; } }
            public string Deferred { get { return Value<string>(this, this.table.DeferredColumn); } set { this[this.table.DeferredColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Columns { get { return Value<string>(this, this.table.ColumnsColumn); } set { this[this.table.ColumnsColumn] = value; } }
            public string TableSpace { get { return Value<string>(this, this.table.TableSpaceColumn); } set { this[this.table.TableSpaceColumn] = value; } }
            public string Options { get { return Value<string>(this, this.table.OptionsColumn); } set { this[this.table.OptionsColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["FK_Tables_UniqueConstraints"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Tables_UniqueConstraints"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDeferrableNull() { return this.IsNull(this.table.DeferrableColumn); }
            public void SetDeferrableNull() { this[this.table.DeferrableColumn] = Convert.DBNull; }
            public bool IsDeferredNull() { return this.IsNull(this.table.DeferredColumn); }
            public void SetDeferredNull() { this[this.table.DeferredColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsColumnsNull() { return this.IsNull(this.table.ColumnsColumn); }
            public void SetColumnsNull() { this[this.table.ColumnsColumn] = Convert.DBNull; }
            public bool IsTableSpaceNull() { return this.IsNull(this.table.TableSpaceColumn); }
            public void SetTableSpaceNull() { this[this.table.TableSpaceColumn] = Convert.DBNull; }
            public bool IsOptionsNull() { return this.IsNull(this.table.OptionsColumn); }
            public void SetOptionsNull() { this[this.table.OptionsColumn] = Convert.DBNull; }

            public UniqueConstraintColumnsRow[] GetUniqueConstraintColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_UniqueConstraintColumns_refUniqueConstraints"];
                return relation == null ? new UniqueConstraintColumnsRow[0] : (UniqueConstraintColumnsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UniqueConstraintColumnsRow : DataRow {

            private UniqueConstraintColumnsDataTable table;

            internal UniqueConstraintColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (UniqueConstraintColumnsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int Sequence { get { return Value<int>(this, this.table.SequenceColumn); } set { this[this.table.SequenceColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public UniqueConstraintsRow UniqueConstraintsRow { get { return (UniqueConstraintsRow)this.GetParentRow(this.Table.ParentRelations["fk_UniqueConstraintColumns_refUniqueConstraints"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_UniqueConstraintColumns_refUniqueConstraints"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsSequenceNull() { return this.IsNull(this.table.SequenceColumn); }
            public void SetSequenceNull() { this[this.table.SequenceColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class IndexesRow : DataRow {

            private IndexesDataTable table;

            internal IndexesRow(DataRowBuilder rb) : base(rb) {
                this.table = (IndexesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public bool IsUnique { get { return Value<bool>(this, this.table.IsUniqueColumn); } set { this[this.table.IsUniqueColumn] = value; } }
            public bool IsClustered { get { return Value<bool>(this, this.table.IsClusteredColumn); } set { this[this.table.IsClusteredColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Algorithm { get { return Value<string>(this, this.table.AlgorithmColumn); } set { this[this.table.AlgorithmColumn] = value; } }
            public string Tablespace { get { return Value<string>(this, this.table.TablespaceColumn); } set { this[this.table.TablespaceColumn] = value; } }
            public string Predicate { get { return Value<string>(this, this.table.PredicateColumn); } set { this[this.table.PredicateColumn] = value; } }
            public string StorageOptions { get { return Value<string>(this, this.table.StorageOptionsColumn); } set { this[this.table.StorageOptionsColumn] = value; } }
            public string Columns { get { return Value<string>(this, this.table.ColumnsColumn); } set { this[this.table.ColumnsColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["FK_Tables_Indexes"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Tables_Indexes"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsIsUniqueNull() { return this.IsNull(this.table.IsUniqueColumn); }
            public void SetIsUniqueNull() { this[this.table.IsUniqueColumn] = Convert.DBNull; }
            public bool IsIsClusteredNull() { return this.IsNull(this.table.IsClusteredColumn); }
            public void SetIsClusteredNull() { this[this.table.IsClusteredColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsAlgorithmNull() { return this.IsNull(this.table.AlgorithmColumn); }
            public void SetAlgorithmNull() { this[this.table.AlgorithmColumn] = Convert.DBNull; }
            public bool IsTablespaceNull() { return this.IsNull(this.table.TablespaceColumn); }
            public void SetTablespaceNull() { this[this.table.TablespaceColumn] = Convert.DBNull; }
            public bool IsPredicateNull() { return this.IsNull(this.table.PredicateColumn); }
            public void SetPredicateNull() { this[this.table.PredicateColumn] = Convert.DBNull; }
            public bool IsStorageOptionsNull() { return this.IsNull(this.table.StorageOptionsColumn); }
            public void SetStorageOptionsNull() { this[this.table.StorageOptionsColumn] = Convert.DBNull; }
            public bool IsColumnsNull() { return this.IsNull(this.table.ColumnsColumn); }
            public void SetColumnsNull() { this[this.table.ColumnsColumn] = Convert.DBNull; }

            public IndexColumnsRow[] GetIndexColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Indexes_IndexColumns"];
                return relation == null ? new IndexColumnsRow[0] : (IndexColumnsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class IndexColumnsRow : DataRow {

            private IndexColumnsDataTable table;

            internal IndexColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (IndexColumnsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int Sequence { get { return Value<int>(this, this.table.SequenceColumn); } set { this[this.table.SequenceColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public bool IsDescending { get { return Value<bool>(this, this.table.IsDescendingColumn); } set { this[this.table.IsDescendingColumn] = value; } }
            public bool IsIncluded { get { return Value<bool>(this, this.table.IsIncludedColumn); } set { this[this.table.IsIncludedColumn] = value; } }
            public IndexesRow IndexesRow { get { return (IndexesRow)this.GetParentRow(this.Table.ParentRelations["FK_Indexes_IndexColumns"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Indexes_IndexColumns"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsSequenceNull() { return this.IsNull(this.table.SequenceColumn); }
            public void SetSequenceNull() { this[this.table.SequenceColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsIsDescendingNull() { return this.IsNull(this.table.IsDescendingColumn); }
            public void SetIsDescendingNull() { this[this.table.IsDescendingColumn] = Convert.DBNull; }
            public bool IsIsIncludedNull() { return this.IsNull(this.table.IsIncludedColumn); }
            public void SetIsIncludedNull() { this[this.table.IsIncludedColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ChecksRow : DataRow {

            private ChecksDataTable table;

            internal ChecksRow(DataRowBuilder rb) : base(rb) {
                this.table = (ChecksDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Definition { get { return Value<string>(this, this.table.DefinitionColumn); } set { this[this.table.DefinitionColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["FK_Tables_Checks"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Tables_Checks"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsDefinitionNull() { return this.IsNull(this.table.DefinitionColumn); }
            public void SetDefinitionNull() { this[this.table.DefinitionColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TriggersRow : DataRow {

            private TriggersDataTable table;

            internal TriggersRow(DataRowBuilder rb) : base(rb) {
                this.table = (TriggersDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string When { get { return Value<string>(this, this.table.WhenColumn); } set { this[this.table.WhenColumn] = value; } }
            public bool IsNotForReplication { get { return Value<bool>(this, this.table.IsNotForReplicationColumn); } set { this[this.table.IsNotForReplicationColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Actions { get { return Value<string>(this, this.table.ActionsColumn); } set { this[this.table.ActionsColumn] = value; } }
            public bool IsDisabled { get { return Value<bool>(this, this.table.IsDisabledColumn); } set { this[this.table.IsDisabledColumn] = value; } }
            public bool IsForEachRow { get { return Value<bool>(this, this.table.IsForEachRowColumn); } set { this[this.table.IsForEachRowColumn] = value; } }
            public string FunctionName { get { return Value<string>(this, this.table.FunctionNameColumn); } set { this[this.table.FunctionNameColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["FK_Tables_Triggers"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Tables_Triggers"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsWhenNull() { return this.IsNull(this.table.WhenColumn); }
            public void SetWhenNull() { this[this.table.WhenColumn] = Convert.DBNull; }
            public bool IsIsNotForReplicationNull() { return this.IsNull(this.table.IsNotForReplicationColumn); }
            public void SetIsNotForReplicationNull() { this[this.table.IsNotForReplicationColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsActionsNull() { return this.IsNull(this.table.ActionsColumn); }
            public void SetActionsNull() { this[this.table.ActionsColumn] = Convert.DBNull; }
            public bool IsIsDisabledNull() { return this.IsNull(this.table.IsDisabledColumn); }
            public void SetIsDisabledNull() { this[this.table.IsDisabledColumn] = Convert.DBNull; }
            public bool IsIsForEachRowNull() { return this.IsNull(this.table.IsForEachRowColumn); }
            public void SetIsForEachRowNull() { this[this.table.IsForEachRowColumn] = Convert.DBNull; }
            public bool IsFunctionNameNull() { return this.IsNull(this.table.FunctionNameColumn); }
            public void SetFunctionNameNull() { this[this.table.FunctionNameColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TablePartitionsRow : DataRow {

            private TablePartitionsDataTable table;

            internal TablePartitionsRow(DataRowBuilder rb) : base(rb) {
                this.table = (TablePartitionsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public long ParentPartitionID { get { return Value<long>(this, this.table.ParentPartitionIDColumn); } set { this[this.table.ParentPartitionIDColumn] = value; } }
            public int PartitionType { get { return Value<int>(this, this.table.PartitionTypeColumn); } set { this[this.table.PartitionTypeColumn] = value; } }
            public string Columns { get { return Value<string>(this, this.table.ColumnsColumn); } set { this[this.table.ColumnsColumn] = value; } }
            public int Level { get { return Value<int>(this, this.table.LevelColumn); } set { this[this.table.LevelColumn] = value; } }
            public TablesRow TablesRow { get { return (TablesRow)this.GetParentRow(this.Table.ParentRelations["FK_Tables_TablePartitions"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Tables_TablePartitions"]); } }
            public TablePartitionsRow TablePartitionsRowParent { get { return (TablePartitionsRow)this.GetParentRow(this.Table.ParentRelations["TablePartitions_TablePartitions"]); } set { this.SetParentRow(value, this.Table.ParentRelations["TablePartitions_TablePartitions"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsParentPartitionIDNull() { return this.IsNull(this.table.ParentPartitionIDColumn); }
            public void SetParentPartitionIDNull() { this[this.table.ParentPartitionIDColumn] = Convert.DBNull; }
            public bool IsPartitionTypeNull() { return this.IsNull(this.table.PartitionTypeColumn); }
            public void SetPartitionTypeNull() { this[this.table.PartitionTypeColumn] = Convert.DBNull; }
            public bool IsColumnsNull() { return this.IsNull(this.table.ColumnsColumn); }
            public void SetColumnsNull() { this[this.table.ColumnsColumn] = Convert.DBNull; }
            public bool IsLevelNull() { return this.IsNull(this.table.LevelColumn); }
            public void SetLevelNull() { this[this.table.LevelColumn] = Convert.DBNull; }

            public PartitionRulesRow[] GetPartitionRulesRows() {
                DataRelation relation = this.Table.ChildRelations["FK_TablePartitions_PartitionRules"];
                return relation == null ? new PartitionRulesRow[0] : (PartitionRulesRow[])base.GetChildRows(relation);
            }

            public TablePartitionsRow[] GetTablePartitionsRows() {
                DataRelation relation = this.Table.ChildRelations["TablePartitions_TablePartitions"];
                return relation == null ? new TablePartitionsRow[0] : (TablePartitionsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PartitionRulesRow : DataRow {

            private PartitionRulesDataTable table;

            internal PartitionRulesRow(DataRowBuilder rb) : base(rb) {
                this.table = (PartitionRulesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string PartitionName { get { return Value<string>(this, this.table.PartitionNameColumn); } set { this[this.table.PartitionNameColumn] = value; } }
            public bool IsDefault { get { return Value<bool>(this, this.table.IsDefaultColumn); } set { this[this.table.IsDefaultColumn] = value; } }
            public bool IsTemplate { get { return Value<bool>(this, this.table.IsTemplateColumn); } set { this[this.table.IsTemplateColumn] = value; } }
            public string TableSpace { get { return Value<string>(this, this.table.TableSpaceColumn); } set { this[this.table.TableSpaceColumn] = value; } }
            public string StorageOptions { get { return Value<string>(this, this.table.StorageOptionsColumn); } set { this[this.table.StorageOptionsColumn] = value; } }
            public string RangeStart { get { return Value<string>(this, this.table.RangeStartColumn); } set { this[this.table.RangeStartColumn] = value; } }
            public bool RangeStartIncluded { get { return Value<bool>(this, this.table.RangeStartIncludedColumn); } set { this[this.table.RangeStartIncludedColumn] = value; } }
            public string RangeEnd { get { return Value<string>(this, this.table.RangeEndColumn); } set { this[this.table.RangeEndColumn] = value; } }
            public bool RangeEndIncluded { get { return Value<bool>(this, this.table.RangeEndIncludedColumn); } set { this[this.table.RangeEndIncludedColumn] = value; } }
            public string Interval { get { return Value<string>(this, this.table.IntervalColumn); } set { this[this.table.IntervalColumn] = value; } }
            public string Values { get { return Value<string>(this, this.table.ValuesColumn); } set { this[this.table.ValuesColumn] = value; } }
            public TablePartitionsRow TablePartitionsRow { get { return (TablePartitionsRow)this.GetParentRow(this.Table.ParentRelations["FK_TablePartitions_PartitionRules"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_TablePartitions_PartitionRules"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsPartitionNameNull() { return this.IsNull(this.table.PartitionNameColumn); }
            public void SetPartitionNameNull() { this[this.table.PartitionNameColumn] = Convert.DBNull; }
            public bool IsIsDefaultNull() { return this.IsNull(this.table.IsDefaultColumn); }
            public void SetIsDefaultNull() { this[this.table.IsDefaultColumn] = Convert.DBNull; }
            public bool IsIsTemplateNull() { return this.IsNull(this.table.IsTemplateColumn); }
            public void SetIsTemplateNull() { this[this.table.IsTemplateColumn] = Convert.DBNull; }
            public bool IsTableSpaceNull() { return this.IsNull(this.table.TableSpaceColumn); }
            public void SetTableSpaceNull() { this[this.table.TableSpaceColumn] = Convert.DBNull; }
            public bool IsStorageOptionsNull() { return this.IsNull(this.table.StorageOptionsColumn); }
            public void SetStorageOptionsNull() { this[this.table.StorageOptionsColumn] = Convert.DBNull; }
            public bool IsRangeStartNull() { return this.IsNull(this.table.RangeStartColumn); }
            public void SetRangeStartNull() { this[this.table.RangeStartColumn] = Convert.DBNull; }
            public bool IsRangeStartIncludedNull() { return this.IsNull(this.table.RangeStartIncludedColumn); }
            public void SetRangeStartIncludedNull() { this[this.table.RangeStartIncludedColumn] = Convert.DBNull; }
            public bool IsRangeEndNull() { return this.IsNull(this.table.RangeEndColumn); }
            public void SetRangeEndNull() { this[this.table.RangeEndColumn] = Convert.DBNull; }
            public bool IsRangeEndIncludedNull() { return this.IsNull(this.table.RangeEndIncludedColumn); }
            public void SetRangeEndIncludedNull() { this[this.table.RangeEndIncludedColumn] = Convert.DBNull; }
            public bool IsIntervalNull() { return this.IsNull(this.table.IntervalColumn); }
            public void SetIntervalNull() { this[this.table.IntervalColumn] = Convert.DBNull; }
            public bool IsValuesNull() { return this.IsNull(this.table.ValuesColumn); }
            public void SetValuesNull() { this[this.table.ValuesColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExtTablesRow : DataRow {

            private ExtTablesDataTable table;

            internal ExtTablesRow(DataRowBuilder rb) : base(rb) {
                this.table = (ExtTablesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string DataObject { get { return Value<string>(this, this.table.DataObjectColumn); } set { this[this.table.DataObjectColumn] = value; } }
            public long MaxErrors { get { return Value<long>(this, this.table.MaxErrorsColumn); } set { this[this.table.MaxErrorsColumn] = value; } }
            public string Delimiter { get { return Value<string>(this, this.table.DelimiterColumn); } set { this[this.table.DelimiterColumn] = value; } }
            public string RejectFile { get { return Value<string>(this, this.table.RejectFileColumn); } set { this[this.table.RejectFileColumn] = value; } }
            public string DateStyle { get { return Value<string>(this, this.table.DateStyleColumn); } set { this[this.table.DateStyleColumn] = value; } }
            public string CodeSet { get { return Value<string>(this, this.table.CodeSetColumn); } set { this[this.table.CodeSetColumn] = value; } }
            public string QuotedValue { get { return Value<string>(this, this.table.QuotedValueColumn); } set { this[this.table.QuotedValueColumn] = value; } }
            public string NullValue { get { return Value<string>(this, this.table.NullValueColumn); } set { this[this.table.NullValueColumn] = value; } }
            public string Escape { get { return Value<string>(this, this.table.EscapeColumn); } set { this[this.table.EscapeColumn] = value; } }
            public bool CrInString { get { return Value<bool>(this, this.table.CrInStringColumn); } set { this[this.table.CrInStringColumn] = value; } }
            public bool TruncString { get { return Value<bool>(this, this.table.TruncStringColumn); } set { this[this.table.TruncStringColumn] = value; } }
            public string DateDelim { get { return Value<string>(this, this.table.DateDelimColumn); } set { this[this.table.DateDelimColumn] = value; } }
            public string TimeStyle { get { return Value<string>(this, this.table.TimeStyleColumn); } set { this[this.table.TimeStyleColumn] = value; } }
            public string TimeDelim { get { return Value<string>(this, this.table.TimeDelimColumn); } set { this[this.table.TimeDelimColumn] = value; } }
            public string BoolStyle { get { return Value<string>(this, this.table.BoolStyleColumn); } set { this[this.table.BoolStyleColumn] = value; } }
            public bool CtrlChars { get { return Value<bool>(this, this.table.CtrlCharsColumn); } set { this[this.table.CtrlCharsColumn] = value; } }
            public string LogDir { get { return Value<string>(this, this.table.LogDirColumn); } set { this[this.table.LogDirColumn] = value; } }
            public long MaxRows { get { return Value<long>(this, this.table.MaxRowsColumn); } set { this[this.table.MaxRowsColumn] = value; } }
            public bool RequireQuotes { get { return Value<bool>(this, this.table.RequireQuotesColumn); } set { this[this.table.RequireQuotesColumn] = value; } }
            public bool IgnoreZero { get { return Value<bool>(this, this.table.IgnoreZeroColumn); } set { this[this.table.IgnoreZeroColumn] = value; } }
            public bool TimeExtraZeros { get { return Value<bool>(this, this.table.TimeExtraZerosColumn); } set { this[this.table.TimeExtraZerosColumn] = value; } }
            public short Y2Base { get { return Value<short>(this, this.table.Y2BaseColumn); } set { this[this.table.Y2BaseColumn] = value; } }
            public bool FillRecord { get { return Value<bool>(this, this.table.FillRecordColumn); } set { this[this.table.FillRecordColumn] = value; } }
            public string Format { get { return Value<string>(this, this.table.FormatColumn); } set { this[this.table.FormatColumn] = value; } }
            public bool Compress { get { return Value<bool>(this, this.table.CompressColumn); } set { this[this.table.CompressColumn] = value; } }
            public string Encoding { get { return Value<string>(this, this.table.EncodingColumn); } set { this[this.table.EncodingColumn] = value; } }
            public string RemoteSource { get { return Value<string>(this, this.table.RemoteSourceColumn); } set { this[this.table.RemoteSourceColumn] = value; } }
            public int SocketBufSize { get { return Value<int>(this, this.table.SocketBufSizeColumn); } set { this[this.table.SocketBufSizeColumn] = value; } }
            public bool AdjustDistZeroInt { get { return Value<bool>(this, this.table.AdjustDistZeroIntColumn); } set { this[this.table.AdjustDistZeroIntColumn] = value; } }
            public long SkipRows { get { return Value<long>(this, this.table.SkipRowsColumn); } set { this[this.table.SkipRowsColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public string Locations { get { return Value<string>(this, this.table.LocationsColumn); } set { this[this.table.LocationsColumn] = value; } }
            public string FormatOptions { get { return Value<string>(this, this.table.FormatOptionsColumn); } set { this[this.table.FormatOptionsColumn] = value; } }
            public string Command { get { return Value<string>(this, this.table.CommandColumn); } set { this[this.table.CommandColumn] = value; } }
            public int RejectLimit { get { return Value<int>(this, this.table.RejectLimitColumn); } set { this[this.table.RejectLimitColumn] = value; } }
            public bool RejectLimitInRows { get { return Value<bool>(this, this.table.RejectLimitInRowsColumn); } set { this[this.table.RejectLimitInRowsColumn] = value; } }
            public string ErrTableSchema { get { return Value<string>(this, this.table.ErrTableSchemaColumn); } set { this[this.table.ErrTableSchemaColumn] = value; } }
            public string ErrTableName { get { return Value<string>(this, this.table.ErrTableNameColumn); } set { this[this.table.ErrTableNameColumn] = value; } }
            public bool IsWritable { get { return Value<bool>(this, this.table.IsWritableColumn); } set { this[this.table.IsWritableColumn] = value; } }
            public string CharEncoding { get { return Value<string>(this, this.table.CharEncodingColumn); } set { this[this.table.CharEncodingColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_exttables_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_exttables_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsDataObjectNull() { return this.IsNull(this.table.DataObjectColumn); }
            public void SetDataObjectNull() { this[this.table.DataObjectColumn] = Convert.DBNull; }
            public bool IsMaxErrorsNull() { return this.IsNull(this.table.MaxErrorsColumn); }
            public void SetMaxErrorsNull() { this[this.table.MaxErrorsColumn] = Convert.DBNull; }
            public bool IsDelimiterNull() { return this.IsNull(this.table.DelimiterColumn); }
            public void SetDelimiterNull() { this[this.table.DelimiterColumn] = Convert.DBNull; }
            public bool IsRejectFileNull() { return this.IsNull(this.table.RejectFileColumn); }
            public void SetRejectFileNull() { this[this.table.RejectFileColumn] = Convert.DBNull; }
            public bool IsDateStyleNull() { return this.IsNull(this.table.DateStyleColumn); }
            public void SetDateStyleNull() { this[this.table.DateStyleColumn] = Convert.DBNull; }
            public bool IsCodeSetNull() { return this.IsNull(this.table.CodeSetColumn); }
            public void SetCodeSetNull() { this[this.table.CodeSetColumn] = Convert.DBNull; }
            public bool IsQuotedValueNull() { return this.IsNull(this.table.QuotedValueColumn); }
            public void SetQuotedValueNull() { this[this.table.QuotedValueColumn] = Convert.DBNull; }
            public bool IsNullValueNull() { return this.IsNull(this.table.NullValueColumn); }
            public void SetNullValueNull() { this[this.table.NullValueColumn] = Convert.DBNull; }
            public bool IsEscapeNull() { return this.IsNull(this.table.EscapeColumn); }
            public void SetEscapeNull() { this[this.table.EscapeColumn] = Convert.DBNull; }
            public bool IsCrInStringNull() { return this.IsNull(this.table.CrInStringColumn); }
            public void SetCrInStringNull() { this[this.table.CrInStringColumn] = Convert.DBNull; }
            public bool IsTruncStringNull() { return this.IsNull(this.table.TruncStringColumn); }
            public void SetTruncStringNull() { this[this.table.TruncStringColumn] = Convert.DBNull; }
            public bool IsDateDelimNull() { return this.IsNull(this.table.DateDelimColumn); }
            public void SetDateDelimNull() { this[this.table.DateDelimColumn] = Convert.DBNull; }
            public bool IsTimeStyleNull() { return this.IsNull(this.table.TimeStyleColumn); }
            public void SetTimeStyleNull() { this[this.table.TimeStyleColumn] = Convert.DBNull; }
            public bool IsTimeDelimNull() { return this.IsNull(this.table.TimeDelimColumn); }
            public void SetTimeDelimNull() { this[this.table.TimeDelimColumn] = Convert.DBNull; }
            public bool IsBoolStyleNull() { return this.IsNull(this.table.BoolStyleColumn); }
            public void SetBoolStyleNull() { this[this.table.BoolStyleColumn] = Convert.DBNull; }
            public bool IsCtrlCharsNull() { return this.IsNull(this.table.CtrlCharsColumn); }
            public void SetCtrlCharsNull() { this[this.table.CtrlCharsColumn] = Convert.DBNull; }
            public bool IsLogDirNull() { return this.IsNull(this.table.LogDirColumn); }
            public void SetLogDirNull() { this[this.table.LogDirColumn] = Convert.DBNull; }
            public bool IsMaxRowsNull() { return this.IsNull(this.table.MaxRowsColumn); }
            public void SetMaxRowsNull() { this[this.table.MaxRowsColumn] = Convert.DBNull; }
            public bool IsRequireQuotesNull() { return this.IsNull(this.table.RequireQuotesColumn); }
            public void SetRequireQuotesNull() { this[this.table.RequireQuotesColumn] = Convert.DBNull; }
            public bool IsIgnoreZeroNull() { return this.IsNull(this.table.IgnoreZeroColumn); }
            public void SetIgnoreZeroNull() { this[this.table.IgnoreZeroColumn] = Convert.DBNull; }
            public bool IsTimeExtraZerosNull() { return this.IsNull(this.table.TimeExtraZerosColumn); }
            public void SetTimeExtraZerosNull() { this[this.table.TimeExtraZerosColumn] = Convert.DBNull; }
            public bool IsY2BaseNull() { return this.IsNull(this.table.Y2BaseColumn); }
            public void SetY2BaseNull() { this[this.table.Y2BaseColumn] = Convert.DBNull; }
            public bool IsFillRecordNull() { return this.IsNull(this.table.FillRecordColumn); }
            public void SetFillRecordNull() { this[this.table.FillRecordColumn] = Convert.DBNull; }
            public bool IsFormatNull() { return this.IsNull(this.table.FormatColumn); }
            public void SetFormatNull() { this[this.table.FormatColumn] = Convert.DBNull; }
            public bool IsCompressNull() { return this.IsNull(this.table.CompressColumn); }
            public void SetCompressNull() { this[this.table.CompressColumn] = Convert.DBNull; }
            public bool IsEncodingNull() { return this.IsNull(this.table.EncodingColumn); }
            public void SetEncodingNull() { this[this.table.EncodingColumn] = Convert.DBNull; }
            public bool IsRemoteSourceNull() { return this.IsNull(this.table.RemoteSourceColumn); }
            public void SetRemoteSourceNull() { this[this.table.RemoteSourceColumn] = Convert.DBNull; }
            public bool IsSocketBufSizeNull() { return this.IsNull(this.table.SocketBufSizeColumn); }
            public void SetSocketBufSizeNull() { this[this.table.SocketBufSizeColumn] = Convert.DBNull; }
            public bool IsAdjustDistZeroIntNull() { return this.IsNull(this.table.AdjustDistZeroIntColumn); }
            public void SetAdjustDistZeroIntNull() { this[this.table.AdjustDistZeroIntColumn] = Convert.DBNull; }
            public bool IsSkipRowsNull() { return this.IsNull(this.table.SkipRowsColumn); }
            public void SetSkipRowsNull() { this[this.table.SkipRowsColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsLocationsNull() { return this.IsNull(this.table.LocationsColumn); }
            public void SetLocationsNull() { this[this.table.LocationsColumn] = Convert.DBNull; }
            public bool IsFormatOptionsNull() { return this.IsNull(this.table.FormatOptionsColumn); }
            public void SetFormatOptionsNull() { this[this.table.FormatOptionsColumn] = Convert.DBNull; }
            public bool IsCommandNull() { return this.IsNull(this.table.CommandColumn); }
            public void SetCommandNull() { this[this.table.CommandColumn] = Convert.DBNull; }
            public bool IsRejectLimitNull() { return this.IsNull(this.table.RejectLimitColumn); }
            public void SetRejectLimitNull() { this[this.table.RejectLimitColumn] = Convert.DBNull; }
            public bool IsRejectLimitInRowsNull() { return this.IsNull(this.table.RejectLimitInRowsColumn); }
            public void SetRejectLimitInRowsNull() { this[this.table.RejectLimitInRowsColumn] = Convert.DBNull; }
            public bool IsErrTableSchemaNull() { return this.IsNull(this.table.ErrTableSchemaColumn); }
            public void SetErrTableSchemaNull() { this[this.table.ErrTableSchemaColumn] = Convert.DBNull; }
            public bool IsErrTableNameNull() { return this.IsNull(this.table.ErrTableNameColumn); }
            public void SetErrTableNameNull() { this[this.table.ErrTableNameColumn] = Convert.DBNull; }
            public bool IsIsWritableNull() { return this.IsNull(this.table.IsWritableColumn); }
            public void SetIsWritableNull() { this[this.table.IsWritableColumn] = Convert.DBNull; }
            public bool IsCharEncodingNull() { return this.IsNull(this.table.CharEncodingColumn); }
            public void SetCharEncodingNull() { this[this.table.CharEncodingColumn] = Convert.DBNull; }

            public ExtTableColumnsRow[] GetExtTableColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["fk_exttablecolumns_ref_exttables"];
                return relation == null ? new ExtTableColumnsRow[0] : (ExtTableColumnsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ExtTableColumnsRow : DataRow {

            private ExtTableColumnsDataTable table;

            internal ExtTableColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ExtTableColumnsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int AttNumber { get { return Value<int>(this, this.table.AttNumberColumn); } set { this[this.table.AttNumberColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Type { get { return Value<string>(this, this.table.TypeColumn); } set { this[this.table.TypeColumn] = value; } }
            public bool IsNotNull { get { return Value<bool>(this, this.table.IsNotNullColumn); } set { this[this.table.IsNotNullColumn] = value; } }
            public string DefaultValue { get { return Value<string>(this, this.table.DefaultValueColumn); } set { this[this.table.DefaultValueColumn] = value; } }
            public ExtTablesRow ExtTablesRow { get { return (ExtTablesRow)this.GetParentRow(this.Table.ParentRelations["fk_exttablecolumns_ref_exttables"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_exttablecolumns_ref_exttables"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsAttNumberNull() { return this.IsNull(this.table.AttNumberColumn); }
            public void SetAttNumberNull() { this[this.table.AttNumberColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsTypeNull() { return this.IsNull(this.table.TypeColumn); }
            public void SetTypeNull() { this[this.table.TypeColumn] = Convert.DBNull; }
            public bool IsIsNotNullNull() { return this.IsNull(this.table.IsNotNullColumn); }
            public void SetIsNotNullNull() { this[this.table.IsNotNullColumn] = Convert.DBNull; }
            public bool IsDefaultValueNull() { return this.IsNull(this.table.DefaultValueColumn); }
            public void SetDefaultValueNull() { this[this.table.DefaultValueColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ViewsRow : DataRow {

            private ViewsDataTable table;

            internal ViewsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ViewsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Definition { get { return Value<string>(this, this.table.DefinitionColumn); } set { this[this.table.DefinitionColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_views_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_views_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsDefinitionNull() { return this.IsNull(this.table.DefinitionColumn); }
            public void SetDefinitionNull() { this[this.table.DefinitionColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }

            public ViewTriggersRow[] GetViewTriggersRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Views_ViewTriggers"];
                return relation == null ? new ViewTriggersRow[0] : (ViewTriggersRow[])base.GetChildRows(relation);
            }

            public ViewIndexesRow[] GetViewIndexesRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Views_ViewIndexes"];
                return relation == null ? new ViewIndexesRow[0] : (ViewIndexesRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ViewTriggersRow : DataRow {

            private ViewTriggersDataTable table;

            internal ViewTriggersRow(DataRowBuilder rb) : base(rb) {
                this.table = (ViewTriggersDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string When { get { return Value<string>(this, this.table.WhenColumn); } set { this[this.table.WhenColumn] = value; } }
            public bool IsNotForReplication { get { return Value<bool>(this, this.table.IsNotForReplicationColumn); } set { this[this.table.IsNotForReplicationColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Actions { get { return Value<string>(this, this.table.ActionsColumn); } set { this[this.table.ActionsColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public ViewsRow ViewsRow { get { return (ViewsRow)this.GetParentRow(this.Table.ParentRelations["FK_Views_ViewTriggers"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Views_ViewTriggers"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsWhenNull() { return this.IsNull(this.table.WhenColumn); }
            public void SetWhenNull() { this[this.table.WhenColumn] = Convert.DBNull; }
            public bool IsIsNotForReplicationNull() { return this.IsNull(this.table.IsNotForReplicationColumn); }
            public void SetIsNotForReplicationNull() { this[this.table.IsNotForReplicationColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsActionsNull() { return this.IsNull(this.table.ActionsColumn); }
            public void SetActionsNull() { this[this.table.ActionsColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ViewIndexesRow : DataRow {

            private ViewIndexesDataTable table;

            internal ViewIndexesRow(DataRowBuilder rb) : base(rb) {
                this.table = (ViewIndexesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public bool IsUnique { get { return Value<bool>(this, this.table.IsUniqueColumn); } set { this[this.table.IsUniqueColumn] = value; } }
            public bool IsClustered { get { return Value<bool>(this, this.table.IsClusteredColumn); } set { this[this.table.IsClusteredColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Columns { get { return Value<string>(this, this.table.ColumnsColumn); } set { this[this.table.ColumnsColumn] = value; } }
            public ViewsRow ViewsRow { get { return (ViewsRow)this.GetParentRow(this.Table.ParentRelations["FK_Views_ViewIndexes"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Views_ViewIndexes"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsIsUniqueNull() { return this.IsNull(this.table.IsUniqueColumn); }
            public void SetIsUniqueNull() { this[this.table.IsUniqueColumn] = Convert.DBNull; }
            public bool IsIsClusteredNull() { return this.IsNull(this.table.IsClusteredColumn); }
            public void SetIsClusteredNull() { this[this.table.IsClusteredColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsColumnsNull() { return this.IsNull(this.table.ColumnsColumn); }
            public void SetColumnsNull() { this[this.table.ColumnsColumn] = Convert.DBNull; }

            public ViewIndexColumnsRow[] GetViewIndexColumnsRows() {
                DataRelation relation = this.Table.ChildRelations["FK_ViewIndexes_ViewIndexColumns"];
                return relation == null ? new ViewIndexColumnsRow[0] : (ViewIndexColumnsRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ViewIndexColumnsRow : DataRow {

            private ViewIndexColumnsDataTable table;

            internal ViewIndexColumnsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ViewIndexColumnsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public int Sequence { get { return Value<int>(this, this.table.SequenceColumn); } set { this[this.table.SequenceColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public bool IsDescending { get { return Value<bool>(this, this.table.IsDescendingColumn); } set { this[this.table.IsDescendingColumn] = value; } }
            public bool IsIncluded { get { return Value<bool>(this, this.table.IsIncludedColumn); } set { this[this.table.IsIncludedColumn] = value; } }
            public ViewIndexesRow ViewIndexesRow { get { return (ViewIndexesRow)this.GetParentRow(this.Table.ParentRelations["FK_ViewIndexes_ViewIndexColumns"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_ViewIndexes_ViewIndexColumns"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsSequenceNull() { return this.IsNull(this.table.SequenceColumn); }
            public void SetSequenceNull() { this[this.table.SequenceColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsIsDescendingNull() { return this.IsNull(this.table.IsDescendingColumn); }
            public void SetIsDescendingNull() { this[this.table.IsDescendingColumn] = Convert.DBNull; }
            public bool IsIsIncludedNull() { return this.IsNull(this.table.IsIncludedColumn); }
            public void SetIsIncludedNull() { this[this.table.IsIncludedColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SequencesRow : DataRow {

            private SequencesDataTable table;

            internal SequencesRow(DataRowBuilder rb) : base(rb) {
                this.table = (SequencesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public long StartWith { get { return Value<long>(this, this.table.StartWithColumn); } set { this[this.table.StartWithColumn] = value; } }
            public int IncrementBy { get { return Value<int>(this, this.table.IncrementByColumn); } set { this[this.table.IncrementByColumn] = value; } }
            public long MinValue { get { return Value<long>(this, this.table.MinValueColumn); } set { this[this.table.MinValueColumn] = value; } }
            public long MaxValue { get { return Value<long>(this, this.table.MaxValueColumn); } set { this[this.table.MaxValueColumn] = value; } }
            public bool Cycle { get { return Value<bool>(this, this.table.CycleColumn); } set { this[this.table.CycleColumn] = value; } }
            public string DataTypeName { get { return Value<string>(this, this.table.DataTypeNameColumn); } set { this[this.table.DataTypeNameColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public long CacheCount { get { return Value<long>(this, this.table.CacheCountColumn); } set { this[this.table.CacheCountColumn] = value; } }
            public string DependsOnSchema { get { return Value<string>(this, this.table.DependsOnSchemaColumn); } set { this[this.table.DependsOnSchemaColumn] = value; } }
            public string DependsOnTable { get { return Value<string>(this, this.table.DependsOnTableColumn); } set { this[this.table.DependsOnTableColumn] = value; } }
            public string DependsOnColumn { get { return Value<string>(this, this.table.DependsOnColumnColumn); } set { this[this.table.DependsOnColumnColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_sequences_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_sequences_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsStartWithNull() { return this.IsNull(this.table.StartWithColumn); }
            public void SetStartWithNull() { this[this.table.StartWithColumn] = Convert.DBNull; }
            public bool IsIncrementByNull() { return this.IsNull(this.table.IncrementByColumn); }
            public void SetIncrementByNull() { this[this.table.IncrementByColumn] = Convert.DBNull; }
            public bool IsMinValueNull() { return this.IsNull(this.table.MinValueColumn); }
            public void SetMinValueNull() { this[this.table.MinValueColumn] = Convert.DBNull; }
            public bool IsMaxValueNull() { return this.IsNull(this.table.MaxValueColumn); }
            public void SetMaxValueNull() { this[this.table.MaxValueColumn] = Convert.DBNull; }
            public bool IsCycleNull() { return this.IsNull(this.table.CycleColumn); }
            public void SetCycleNull() { this[this.table.CycleColumn] = Convert.DBNull; }
            public bool IsDataTypeNameNull() { return this.IsNull(this.table.DataTypeNameColumn); }
            public void SetDataTypeNameNull() { this[this.table.DataTypeNameColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsCacheCountNull() { return this.IsNull(this.table.CacheCountColumn); }
            public void SetCacheCountNull() { this[this.table.CacheCountColumn] = Convert.DBNull; }
            public bool IsDependsOnSchemaNull() { return this.IsNull(this.table.DependsOnSchemaColumn); }
            public void SetDependsOnSchemaNull() { this[this.table.DependsOnSchemaColumn] = Convert.DBNull; }
            public bool IsDependsOnTableNull() { return this.IsNull(this.table.DependsOnTableColumn); }
            public void SetDependsOnTableNull() { this[this.table.DependsOnTableColumn] = Convert.DBNull; }
            public bool IsDependsOnColumnNull() { return this.IsNull(this.table.DependsOnColumnColumn); }
            public void SetDependsOnColumnNull() { this[this.table.DependsOnColumnColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DictionariesRow : DataRow {

            private DictionariesDataTable table;

            internal DictionariesRow(DataRowBuilder rb) : base(rb) {
                this.table = (DictionariesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Data { get { return Value<string>(this, this.table.DataColumn); } set { this[this.table.DataColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_dictionaries_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_dictionaries_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDataNull() { return this.IsNull(this.table.DataColumn); }
            public void SetDataNull() { this[this.table.DataColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MaterializedViewsRow : DataRow {

            private MaterializedViewsDataTable table;

            internal MaterializedViewsRow(DataRowBuilder rb) : base(rb) {
                this.table = (MaterializedViewsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Definition { get { return Value<string>(this, this.table.DefinitionColumn); } set { this[this.table.DefinitionColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["fk_materializedviews_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_materializedviews_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsDefinitionNull() { return this.IsNull(this.table.DefinitionColumn); }
            public void SetDefinitionNull() { this[this.table.DefinitionColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SPsRow : DataRow {

            private SPsDataTable table;

            internal SPsRow(DataRowBuilder rb) : base(rb) {
                this.table = (SPsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Result { get { return Value<string>(this, this.table.ResultColumn); } set { this[this.table.ResultColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public bool ExecAsOwner { get { return Value<bool>(this, this.table.ExecAsOwnerColumn); } set { this[this.table.ExecAsOwnerColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["kf_sps_ref_databases"]); } set { this.SetParentRow(value, this.Table.ParentRelations["kf_sps_ref_databases"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsResultNull() { return this.IsNull(this.table.ResultColumn); }
            public void SetResultNull() { this[this.table.ResultColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsExecAsOwnerNull() { return this.IsNull(this.table.ExecAsOwnerColumn); }
            public void SetExecAsOwnerNull() { this[this.table.ExecAsOwnerColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ScalarFunctionsRow : DataRow {

            private ScalarFunctionsDataTable table;

            internal ScalarFunctionsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ScalarFunctionsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Result { get { return Value<string>(this, this.table.ResultColumn); } set { this[this.table.ResultColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_ScalarFunctions"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_ScalarFunctions"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsResultNull() { return this.IsNull(this.table.ResultColumn); }
            public void SetResultNull() { this[this.table.ResultColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TableFunctionsRow : DataRow {

            private TableFunctionsDataTable table;

            internal TableFunctionsRow(DataRowBuilder rb) : base(rb) {
                this.table = (TableFunctionsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_TableFunctions"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_TableFunctions"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FunctionsRow : DataRow {

            private FunctionsDataTable table;

            internal FunctionsRow(DataRowBuilder rb) : base(rb) {
                this.table = (FunctionsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Language { get { return Value<string>(this, this.table.LanguageColumn); } set { this[this.table.LanguageColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Result { get { return Value<string>(this, this.table.ResultColumn); } set { this[this.table.ResultColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public bool ReturnsNullOnNullInput { get { return Value<bool>(this, this.table.ReturnsNullOnNullInputColumn); } set { this[this.table.ReturnsNullOnNullInputColumn] = value; } }
            public bool Deterministic { get { return Value<bool>(this, this.table.DeterministicColumn); } set { this[this.table.DeterministicColumn] = value; } }
            public string ExternalName { get { return Value<string>(this, this.table.ExternalNameColumn); } set { this[this.table.ExternalNameColumn] = value; } }
            public bool ReturnsSet { get { return Value<bool>(this, this.table.ReturnsSetColumn); } set { this[this.table.ReturnsSetColumn] = value; } }
            public string VolatileDefinition { get { return Value<string>(this, this.table.VolatileDefinitionColumn); } set { this[this.table.VolatileDefinitionColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Dependencies { get { return Value<string>(this, this.table.DependenciesColumn); } set { this[this.table.DependenciesColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_UDFs"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_UDFs"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsLanguageNull() { return this.IsNull(this.table.LanguageColumn); }
            public void SetLanguageNull() { this[this.table.LanguageColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsResultNull() { return this.IsNull(this.table.ResultColumn); }
            public void SetResultNull() { this[this.table.ResultColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsReturnsNullOnNullInputNull() { return this.IsNull(this.table.ReturnsNullOnNullInputColumn); }
            public void SetReturnsNullOnNullInputNull() { this[this.table.ReturnsNullOnNullInputColumn] = Convert.DBNull; }
            public bool IsDeterministicNull() { return this.IsNull(this.table.DeterministicColumn); }
            public void SetDeterministicNull() { this[this.table.DeterministicColumn] = Convert.DBNull; }
            public bool IsExternalNameNull() { return this.IsNull(this.table.ExternalNameColumn); }
            public void SetExternalNameNull() { this[this.table.ExternalNameColumn] = Convert.DBNull; }
            public bool IsReturnsSetNull() { return this.IsNull(this.table.ReturnsSetColumn); }
            public void SetReturnsSetNull() { this[this.table.ReturnsSetColumn] = Convert.DBNull; }
            public bool IsVolatileDefinitionNull() { return this.IsNull(this.table.VolatileDefinitionColumn); }
            public void SetVolatileDefinitionNull() { this[this.table.VolatileDefinitionColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsDependenciesNull() { return this.IsNull(this.table.DependenciesColumn); }
            public void SetDependenciesNull() { this[this.table.DependenciesColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WindowFunctionsRow : DataRow {

            private WindowFunctionsDataTable table;

            internal WindowFunctionsRow(DataRowBuilder rb) : base(rb) {
                this.table = (WindowFunctionsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Language { get { return Value<string>(this, this.table.LanguageColumn); } set { this[this.table.LanguageColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Result { get { return Value<string>(this, this.table.ResultColumn); } set { this[this.table.ResultColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public bool ReturnsNullOnNullInput { get { return Value<bool>(this, this.table.ReturnsNullOnNullInputColumn); } set { this[this.table.ReturnsNullOnNullInputColumn] = value; } }
            public bool Deterministic { get { return Value<bool>(this, this.table.DeterministicColumn); } set { this[this.table.DeterministicColumn] = value; } }
            public string ExternalName { get { return Value<string>(this, this.table.ExternalNameColumn); } set { this[this.table.ExternalNameColumn] = value; } }
            public bool ReturnsSet { get { return Value<bool>(this, this.table.ReturnsSetColumn); } set { this[this.table.ReturnsSetColumn] = value; } }
            public string VolatileDefinition { get { return Value<string>(this, this.table.VolatileDefinitionColumn); } set { this[this.table.VolatileDefinitionColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Dependencies { get { return Value<string>(this, this.table.DependenciesColumn); } set { this[this.table.DependenciesColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_WindowFunctions"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_WindowFunctions"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsLanguageNull() { return this.IsNull(this.table.LanguageColumn); }
            public void SetLanguageNull() { this[this.table.LanguageColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsResultNull() { return this.IsNull(this.table.ResultColumn); }
            public void SetResultNull() { this[this.table.ResultColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsReturnsNullOnNullInputNull() { return this.IsNull(this.table.ReturnsNullOnNullInputColumn); }
            public void SetReturnsNullOnNullInputNull() { this[this.table.ReturnsNullOnNullInputColumn] = Convert.DBNull; }
            public bool IsDeterministicNull() { return this.IsNull(this.table.DeterministicColumn); }
            public void SetDeterministicNull() { this[this.table.DeterministicColumn] = Convert.DBNull; }
            public bool IsExternalNameNull() { return this.IsNull(this.table.ExternalNameColumn); }
            public void SetExternalNameNull() { this[this.table.ExternalNameColumn] = Convert.DBNull; }
            public bool IsReturnsSetNull() { return this.IsNull(this.table.ReturnsSetColumn); }
            public void SetReturnsSetNull() { this[this.table.ReturnsSetColumn] = Convert.DBNull; }
            public bool IsVolatileDefinitionNull() { return this.IsNull(this.table.VolatileDefinitionColumn); }
            public void SetVolatileDefinitionNull() { this[this.table.VolatileDefinitionColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsDependenciesNull() { return this.IsNull(this.table.DependenciesColumn); }
            public void SetDependenciesNull() { this[this.table.DependenciesColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AggregatesRow : DataRow {

            private AggregatesDataTable table;

            internal AggregatesRow(DataRowBuilder rb) : base(rb) {
                this.table = (AggregatesDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Language { get { return Value<string>(this, this.table.LanguageColumn); } set { this[this.table.LanguageColumn] = value; } }
            public string Body { get { return Value<string>(this, this.table.BodyColumn); } set { this[this.table.BodyColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string Result { get { return Value<string>(this, this.table.ResultColumn); } set { this[this.table.ResultColumn] = value; } }
            public string Arguments { get { return Value<string>(this, this.table.ArgumentsColumn); } set { this[this.table.ArgumentsColumn] = value; } }
            public bool ReturnsNullOnNullInput { get { return Value<bool>(this, this.table.ReturnsNullOnNullInputColumn); } set { this[this.table.ReturnsNullOnNullInputColumn] = value; } }
            public bool Deterministic { get { return Value<bool>(this, this.table.DeterministicColumn); } set { this[this.table.DeterministicColumn] = value; } }
            public string ExternalName { get { return Value<string>(this, this.table.ExternalNameColumn); } set { this[this.table.ExternalNameColumn] = value; } }
            public bool ReturnsSet { get { return Value<bool>(this, this.table.ReturnsSetColumn); } set { this[this.table.ReturnsSetColumn] = value; } }
            public string VolatileDefinition { get { return Value<string>(this, this.table.VolatileDefinitionColumn); } set { this[this.table.VolatileDefinitionColumn] = value; } }
            public string Signature { get { return Value<string>(this, this.table.SignatureColumn); } set { this[this.table.SignatureColumn] = value; } }
            public int NumArgs { get { return Value<int>(this, this.table.NumArgsColumn); } set { this[this.table.NumArgsColumn] = value; } }
            public string Dependencies { get { return Value<string>(this, this.table.DependenciesColumn); } set { this[this.table.DependenciesColumn] = value; } }
            public string SFunc { get { return Value<string>(this, this.table.SFuncColumn); } set { this[this.table.SFuncColumn] = value; } }
            public string SType { get { return Value<string>(this, this.table.STypeColumn); } set { this[this.table.STypeColumn] = value; } }
            public string PreFunc { get { return Value<string>(this, this.table.PreFuncColumn); } set { this[this.table.PreFuncColumn] = value; } }
            public string FinalFunc { get { return Value<string>(this, this.table.FinalFuncColumn); } set { this[this.table.FinalFuncColumn] = value; } }
            public string InitCond { get { return Value<string>(this, this.table.InitCondColumn); } set { this[this.table.InitCondColumn] = value; } }
            public string SortOp { get { return Value<string>(this, this.table.SortOpColumn); } set { this[this.table.SortOpColumn] = value; } }
            public string BaseType { get { return Value<string>(this, this.table.BaseTypeColumn); } set { this[this.table.BaseTypeColumn] = value; } }
            public string AggrFunctionType { get { return Value<string>(this, this.table.AggrFunctionTypeColumn); } set { this[this.table.AggrFunctionTypeColumn] = value; } }
            public string TransType { get { return Value<string>(this, this.table.TransTypeColumn); } set { this[this.table.TransTypeColumn] = value; } }
            public string StateType { get { return Value<string>(this, this.table.StateTypeColumn); } set { this[this.table.StateTypeColumn] = value; } }
            public string AggType { get { return Value<string>(this, this.table.AggTypeColumn); } set { this[this.table.AggTypeColumn] = value; } }
            public string ReturnType { get { return Value<string>(this, this.table.ReturnTypeColumn); } set { this[this.table.ReturnTypeColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_Aggregates"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_Aggregates"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsLanguageNull() { return this.IsNull(this.table.LanguageColumn); }
            public void SetLanguageNull() { this[this.table.LanguageColumn] = Convert.DBNull; }
            public bool IsBodyNull() { return this.IsNull(this.table.BodyColumn); }
            public void SetBodyNull() { this[this.table.BodyColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsResultNull() { return this.IsNull(this.table.ResultColumn); }
            public void SetResultNull() { this[this.table.ResultColumn] = Convert.DBNull; }
            public bool IsArgumentsNull() { return this.IsNull(this.table.ArgumentsColumn); }
            public void SetArgumentsNull() { this[this.table.ArgumentsColumn] = Convert.DBNull; }
            public bool IsReturnsNullOnNullInputNull() { return this.IsNull(this.table.ReturnsNullOnNullInputColumn); }
            public void SetReturnsNullOnNullInputNull() { this[this.table.ReturnsNullOnNullInputColumn] = Convert.DBNull; }
            public bool IsDeterministicNull() { return this.IsNull(this.table.DeterministicColumn); }
            public void SetDeterministicNull() { this[this.table.DeterministicColumn] = Convert.DBNull; }
            public bool IsExternalNameNull() { return this.IsNull(this.table.ExternalNameColumn); }
            public void SetExternalNameNull() { this[this.table.ExternalNameColumn] = Convert.DBNull; }
            public bool IsReturnsSetNull() { return this.IsNull(this.table.ReturnsSetColumn); }
            public void SetReturnsSetNull() { this[this.table.ReturnsSetColumn] = Convert.DBNull; }
            public bool IsVolatileDefinitionNull() { return this.IsNull(this.table.VolatileDefinitionColumn); }
            public void SetVolatileDefinitionNull() { this[this.table.VolatileDefinitionColumn] = Convert.DBNull; }
            public bool IsSignatureNull() { return this.IsNull(this.table.SignatureColumn); }
            public void SetSignatureNull() { this[this.table.SignatureColumn] = Convert.DBNull; }
            public bool IsNumArgsNull() { return this.IsNull(this.table.NumArgsColumn); }
            public void SetNumArgsNull() { this[this.table.NumArgsColumn] = Convert.DBNull; }
            public bool IsDependenciesNull() { return this.IsNull(this.table.DependenciesColumn); }
            public void SetDependenciesNull() { this[this.table.DependenciesColumn] = Convert.DBNull; }
            public bool IsSFuncNull() { return this.IsNull(this.table.SFuncColumn); }
            public void SetSFuncNull() { this[this.table.SFuncColumn] = Convert.DBNull; }
            public bool IsSTypeNull() { return this.IsNull(this.table.STypeColumn); }
            public void SetSTypeNull() { this[this.table.STypeColumn] = Convert.DBNull; }
            public bool IsPreFuncNull() { return this.IsNull(this.table.PreFuncColumn); }
            public void SetPreFuncNull() { this[this.table.PreFuncColumn] = Convert.DBNull; }
            public bool IsFinalFuncNull() { return this.IsNull(this.table.FinalFuncColumn); }
            public void SetFinalFuncNull() { this[this.table.FinalFuncColumn] = Convert.DBNull; }
            public bool IsInitCondNull() { return this.IsNull(this.table.InitCondColumn); }
            public void SetInitCondNull() { this[this.table.InitCondColumn] = Convert.DBNull; }
            public bool IsSortOpNull() { return this.IsNull(this.table.SortOpColumn); }
            public void SetSortOpNull() { this[this.table.SortOpColumn] = Convert.DBNull; }
            public bool IsBaseTypeNull() { return this.IsNull(this.table.BaseTypeColumn); }
            public void SetBaseTypeNull() { this[this.table.BaseTypeColumn] = Convert.DBNull; }
            public bool IsAggrFunctionTypeNull() { return this.IsNull(this.table.AggrFunctionTypeColumn); }
            public void SetAggrFunctionTypeNull() { this[this.table.AggrFunctionTypeColumn] = Convert.DBNull; }
            public bool IsTransTypeNull() { return this.IsNull(this.table.TransTypeColumn); }
            public void SetTransTypeNull() { this[this.table.TransTypeColumn] = Convert.DBNull; }
            public bool IsStateTypeNull() { return this.IsNull(this.table.StateTypeColumn); }
            public void SetStateTypeNull() { this[this.table.StateTypeColumn] = Convert.DBNull; }
            public bool IsAggTypeNull() { return this.IsNull(this.table.AggTypeColumn); }
            public void SetAggTypeNull() { this[this.table.AggTypeColumn] = Convert.DBNull; }
            public bool IsReturnTypeNull() { return this.IsNull(this.table.ReturnTypeColumn); }
            public void SetReturnTypeNull() { this[this.table.ReturnTypeColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class GroupsRow : DataRow {

            private GroupsDataTable table;

            internal GroupsRow(DataRowBuilder rb) : base(rb) {
                this.table = (GroupsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }

            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }

            public GroupUsersRow[] GetGroupUsersRows() {
                DataRelation relation = this.Table.ChildRelations["fk_groupusers_ref_groups"];
                return relation == null ? new GroupUsersRow[0] : (GroupUsersRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class UsersRow : DataRow {

            private UsersDataTable table;

            internal UsersRow(DataRowBuilder rb) : base(rb) {
                this.table = (UsersDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }

            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }

            public GroupUsersRow[] GetGroupUsersRows() {
                DataRelation relation = this.Table.ChildRelations["FK_Users_GroupUsers"];
                return relation == null ? new GroupUsersRow[0] : (GroupUsersRow[])base.GetChildRows(relation);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class GroupUsersRow : DataRow {

            private GroupUsersDataTable table;

            internal GroupUsersRow(DataRowBuilder rb) : base(rb) {
                this.table = (GroupUsersDataTable)this.Table;
            }

            public long GroupID { get { return Value<long>(this, this.table.GroupIDColumn); } set { this[this.table.GroupIDColumn] = value; } }
            public long UserID { get { return Value<long>(this, this.table.UserIDColumn); } set { this[this.table.UserIDColumn] = value; } }
            public GroupsRow GroupsRow { get { return (GroupsRow)this.GetParentRow(this.Table.ParentRelations["fk_groupusers_ref_groups"]); } set { this.SetParentRow(value, this.Table.ParentRelations["fk_groupusers_ref_groups"]); } }
            public UsersRow UsersRow { get { return (UsersRow)this.GetParentRow(this.Table.ParentRelations["FK_Users_GroupUsers"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Users_GroupUsers"]); } }

            public bool IsGroupIDNull() { return this.IsNull(this.table.GroupIDColumn); }
            public void SetGroupIDNull() { this[this.table.GroupIDColumn] = Convert.DBNull; }
            public bool IsUserIDNull() { return this.IsNull(this.table.UserIDColumn); }
            public void SetUserIDNull() { this[this.table.UserIDColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SynonymsRow : DataRow {

            private SynonymsDataTable table;

            internal SynonymsRow(DataRowBuilder rb) : base(rb) {
                this.table = (SynonymsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public long ParentID { get { return Value<long>(this, this.table.ParentIDColumn); } set { this[this.table.ParentIDColumn] = value; } }
            public string Owner { get { return Value<string>(this, this.table.OwnerColumn); } set { this[this.table.OwnerColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }
            public string Description { get { return Value<string>(this, this.table.DescriptionColumn); } set { this[this.table.DescriptionColumn] = value; } }
            public string RefDB { get { return Value<string>(this, this.table.RefDBColumn); } set { this[this.table.RefDBColumn] = value; } }
            public string RefOwner { get { return Value<string>(this, this.table.RefOwnerColumn); } set { this[this.table.RefOwnerColumn] = value; } }
            public string RefName { get { return Value<string>(this, this.table.RefNameColumn); } set { this[this.table.RefNameColumn] = value; } }
            public string Schema { get { return Value<string>(this, this.table.SchemaColumn); } set { this[this.table.SchemaColumn] = value; } }
            public DatabasesRow DatabasesRow { get { return (DatabasesRow)this.GetParentRow(this.Table.ParentRelations["FK_Databases_Synonims"]); } set { this.SetParentRow(value, this.Table.ParentRelations["FK_Databases_Synonims"]); } }

            public bool IsParentIDNull() { return this.IsNull(this.table.ParentIDColumn); }
            public void SetParentIDNull() { this[this.table.ParentIDColumn] = Convert.DBNull; }
            public bool IsOwnerNull() { return this.IsNull(this.table.OwnerColumn); }
            public void SetOwnerNull() { this[this.table.OwnerColumn] = Convert.DBNull; }
            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
            public bool IsDescriptionNull() { return this.IsNull(this.table.DescriptionColumn); }
            public void SetDescriptionNull() { this[this.table.DescriptionColumn] = Convert.DBNull; }
            public bool IsRefDBNull() { return this.IsNull(this.table.RefDBColumn); }
            public void SetRefDBNull() { this[this.table.RefDBColumn] = Convert.DBNull; }
            public bool IsRefOwnerNull() { return this.IsNull(this.table.RefOwnerColumn); }
            public void SetRefOwnerNull() { this[this.table.RefOwnerColumn] = Convert.DBNull; }
            public bool IsRefNameNull() { return this.IsNull(this.table.RefNameColumn); }
            public void SetRefNameNull() { this[this.table.RefNameColumn] = Convert.DBNull; }
            public bool IsSchemaNull() { return this.IsNull(this.table.SchemaColumn); }
            public void SetSchemaNull() { this[this.table.SchemaColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ObjectsRow : DataRow {

            private ObjectsDataTable table;

            internal ObjectsRow(DataRowBuilder rb) : base(rb) {
                this.table = (ObjectsDataTable)this.Table;
            }

            public long ID { get { return (long)this[this.table.IDColumn]; } set { this[this.table.IDColumn] = value; } }
            public string Name { get { return Value<string>(this, this.table.NameColumn); } set { this[this.table.NameColumn] = value; } }

            public bool IsNameNull() { return this.IsNull(this.table.NameColumn); }
            public void SetNameNull() { this[this.table.NameColumn] = Convert.DBNull; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DatabasesRowChangeEvent : EventArgs {

            public DatabasesRowChangeEvent(DatabasesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public DatabasesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TablesRowChangeEvent : EventArgs {

            public TablesRowChangeEvent(TablesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public TablesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TableColumnsRowChangeEvent : EventArgs {

            public TableColumnsRowChangeEvent(TableColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public TableColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FKsRowChangeEvent : EventArgs {

            public FKsRowChangeEvent(FKsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public FKsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FKMoreRowChangeEvent : EventArgs {

            public FKMoreRowChangeEvent(FKMoreRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public FKMoreRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class UniqueConstraintsRowChangeEvent : EventArgs {

            public UniqueConstraintsRowChangeEvent(UniqueConstraintsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public UniqueConstraintsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class UniqueConstraintColumnsRowChangeEvent : EventArgs {

            public UniqueConstraintColumnsRowChangeEvent(UniqueConstraintColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public UniqueConstraintColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class IndexesRowChangeEvent : EventArgs {

            public IndexesRowChangeEvent(IndexesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public IndexesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class IndexColumnsRowChangeEvent : EventArgs {

            public IndexColumnsRowChangeEvent(IndexColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public IndexColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ChecksRowChangeEvent : EventArgs {

            public ChecksRowChangeEvent(ChecksRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ChecksRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TriggersRowChangeEvent : EventArgs {

            public TriggersRowChangeEvent(TriggersRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public TriggersRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TablePartitionsRowChangeEvent : EventArgs {

            public TablePartitionsRowChangeEvent(TablePartitionsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public TablePartitionsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class PartitionRulesRowChangeEvent : EventArgs {

            public PartitionRulesRowChangeEvent(PartitionRulesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public PartitionRulesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ExtTablesRowChangeEvent : EventArgs {

            public ExtTablesRowChangeEvent(ExtTablesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ExtTablesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ExtTableColumnsRowChangeEvent : EventArgs {

            public ExtTableColumnsRowChangeEvent(ExtTableColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ExtTableColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ViewsRowChangeEvent : EventArgs {

            public ViewsRowChangeEvent(ViewsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ViewsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ViewTriggersRowChangeEvent : EventArgs {

            public ViewTriggersRowChangeEvent(ViewTriggersRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ViewTriggersRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ViewIndexesRowChangeEvent : EventArgs {

            public ViewIndexesRowChangeEvent(ViewIndexesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ViewIndexesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ViewIndexColumnsRowChangeEvent : EventArgs {

            public ViewIndexColumnsRowChangeEvent(ViewIndexColumnsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ViewIndexColumnsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SequencesRowChangeEvent : EventArgs {

            public SequencesRowChangeEvent(SequencesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public SequencesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class DictionariesRowChangeEvent : EventArgs {

            public DictionariesRowChangeEvent(DictionariesRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public DictionariesRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class MaterializedViewsRowChangeEvent : EventArgs {

            public MaterializedViewsRowChangeEvent(MaterializedViewsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public MaterializedViewsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SPsRowChangeEvent : EventArgs {

            public SPsRowChangeEvent(SPsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public SPsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ScalarFunctionsRowChangeEvent : EventArgs {

            public ScalarFunctionsRowChangeEvent(ScalarFunctionsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ScalarFunctionsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class TableFunctionsRowChangeEvent : EventArgs {

            public TableFunctionsRowChangeEvent(TableFunctionsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public TableFunctionsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class FunctionsRowChangeEvent : EventArgs {

            public FunctionsRowChangeEvent(FunctionsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public FunctionsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class WindowFunctionsRowChangeEvent : EventArgs {

            public WindowFunctionsRowChangeEvent(WindowFunctionsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public WindowFunctionsRow Row { get; private set; }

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

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class GroupsRowChangeEvent : EventArgs {

            public GroupsRowChangeEvent(GroupsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public GroupsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class UsersRowChangeEvent : EventArgs {

            public UsersRowChangeEvent(UsersRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public UsersRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class GroupUsersRowChangeEvent : EventArgs {

            public GroupUsersRowChangeEvent(GroupUsersRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public GroupUsersRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class SynonymsRowChangeEvent : EventArgs {

            public SynonymsRowChangeEvent(SynonymsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public SynonymsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        public class ObjectsRowChangeEvent : EventArgs {

            public ObjectsRowChangeEvent(ObjectsRow row, DataRowAction action) {
                this.Row = row;
                this.Action = action;
            }

            public ObjectsRow Row { get; private set; }

            public DataRowAction Action { get; private set; }
        }
    }
}

#pragma warning restore 1591
