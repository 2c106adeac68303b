/*
 * Holds one extension definition and its argument, state and return-column lists as a DataSet of
 * four tables, joined by three relations from Definition.ID to each child table's ParentID. The
 * constructor builds the Definition table first, then the Args, State and ReturnColumns tables,
 * then the relations named "Definition_" plus the child table's name. DefinitionRow's GetArgsRows,
 * GetStateRows and GetReturnColumnsRows find their rows through those relation names, so table and
 * relation names must stay in step. Typed getters go through TypedRow.Get, which throws on DBNull,
 * so callers test the matching IsXNull method first.
 */
using System;
using System.Data;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Typed DataSet of a user-defined extension (UDF, UDA, UDTF, row function, library) as the UDX
    /// editor saves it (.nwudx XML): one Definition row and its Args, State and ReturnColumns
    /// rows, linked by ParentID = Definition.ID and ordered by Sequence.
    /// </summary>
    [Serializable]
    public class UDXDataSet : DataSet
    {
        /// <summary>Which final calls a table function gets (nzudxcompile --lastcall).</summary>
        public enum LastCallType { Both = 0, Table = 1, TableFinal = 2 }

        /// <summary>Log mask bits (nzudxcompile --mask).</summary>
        [Flags]
        public enum LoggingMask { None = 0, Trace = 1, Debug = 2 }

        /// <summary>Aggregate match type (nzudxcompile --type), in the order of the editor's combo.</summary>
        public enum UDXAggregateType { Any = 0, Analytic = 1, Grouped = 2 }

        public UDXDataSet()
        {
            // DataSetName becomes the root element name when the DataSet is written as XML.
            DataSetName = "UDXDataSet";
            Tables.Add(new DefinitionDataTable());
            // The three child tables share one schema and differ only in TableName, which must
            // match the relation names built below and the names GetVariables looks up.
            foreach (string name in new[] { "Args", "State", "ReturnColumns" })
                Tables.Add(new VariablesDataTable(name));
            // Both tables must already exist here. Adding a relation this way also creates a
            // foreign key on ParentID, so a child row whose ParentID matches no Definition.ID is
            // rejected while constraints are enforced. By default, deleting a Definition row also
            // deletes its child rows.
            foreach (string name in new[] { "Args", "State", "ReturnColumns" })
                Relations.Add("Definition_" + name, Definition.IDColumn, Tables[name].Columns["ParentID"]);
        }

        /// <summary>
        /// Each accessor looks its table up by name on every call. If no table has that name, the
        /// indexer yields null and the accessor returns null instead of throwing.
        /// </summary>
        public DefinitionDataTable Definition { get { return (DefinitionDataTable)Tables["Definition"]; } }
        public VariablesDataTable Args { get { return (VariablesDataTable)Tables["Args"]; } }
        public VariablesDataTable State { get { return (VariablesDataTable)Tables["State"]; } }
        public VariablesDataTable ReturnColumns { get { return (VariablesDataTable)Tables["ReturnColumns"]; } }

        /// <summary>Base of the typed rows: a null column reads as the type's default only after an IsXNull() check by the caller.</summary>
        public abstract class TypedRow : DataRow
        {
            protected TypedRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Reads the column by name and unboxes it to T. DBNull becomes a StrongTypingException
            /// that names the column and the table, and a T that does not match the column type
            /// fails the cast.
            /// </summary>
            protected T Get<T>(string column)
            {
                object v = this[column];
                if (v == DBNull.Value) throw new StrongTypingException("The value for column '" + column + "' in table '" + Table.TableName + "' is DBNull.", null);
                return (T)v;
            }
        }

        /// <summary>
        /// Schema of the Definition table: an auto-numbered ID key plus eight string, eight int and
        /// five bool columns, with defaults for the columns that new rows need at once.
        /// </summary>
        public class DefinitionDataTable : TypedTableBase<DefinitionRow>
        {
            public DefinitionDataTable()
            {
                TableName = "Definition";
                DataColumn id = Columns.Add("ID", typeof(int));
                // With seed 1, the first added row gets ID 1 and the next gets 2, so new rows need
                // no ID. The column must not be null.
                id.AutoIncrement = true; id.AutoIncrementSeed = 1; id.AllowDBNull = false;
                // FindByID searches this key, and the three relations use it as their parent
                // column.
                PrimaryKey = new[] { id };
                foreach (string c in new[] { "Name", "ClassName", "Language", "Comment", "Dependencies", "MemoryUsage", "SourceCode", "TestSQL" })
                    Columns.Add(c, typeof(string));
                foreach (string c in new[] { "UDXType", "Version", "AggregateType", "LogMask", "LastCall", "ReturnDataTypeID", "ReturnPrecision", "ReturnScale" })
                    Columns.Add(c, typeof(int));
                foreach (string c in new[] { "Fenced", "Deterministic", "ReturnsNullOnNullInput", "NoParallel", "AutomaticLoad" })
                    Columns.Add(c, typeof(bool));
                // NewRow fills in these defaults. A fresh row therefore reads Language as "CPP"
                // and LogMask as 0, while its other nullable columns start as DBNull, so a getter
                // such as Version throws until the value is set.
                Columns["Name"].DefaultValue = string.Empty;
                Columns["ClassName"].DefaultValue = string.Empty;
                Columns["Language"].DefaultValue = "CPP";
                Columns["LogMask"].DefaultValue = 0;
                Columns["ReturnDataTypeID"].DefaultValue = 0;
            }

            public DataColumn IDColumn { get { return Columns["ID"]; } }
            /// <summary>
            /// Rows.Count also includes rows marked Deleted until AcceptChanges is called.
            /// </summary>
            public int Count { get { return Rows.Count; } }
            public DefinitionRow this[int index] { get { return (DefinitionRow)Rows[index]; } }
            public DefinitionRow NewDefinitionRow() { return (DefinitionRow)NewRow(); }
            public void AddDefinitionRow(DefinitionRow row) { Rows.Add(row); }
            /// <summary>
            /// Rows.Find returns null when no row has this ID, and the cast passes the null
            /// through.
            /// </summary>
            public DefinitionRow FindByID(int id) { return (DefinitionRow)Rows.Find(id); }
            /// <summary>
            /// Clone and Copy use CreateInstance, and NewRow uses GetRowType and NewRowFromBuilder,
            /// so copies and new rows keep the typed classes.
            /// </summary>
            protected override DataTable CreateInstance() { return new DefinitionDataTable(); }
            protected override Type GetRowType() { return typeof(DefinitionRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new DefinitionRow(builder); }

            /// <summary>
            /// True when the row returns a scalar whose type takes a size but none is given
            /// (parameter style ANY, e.g. VARCHAR(ANY)): the UDX must then compute the size.
            /// </summary>
            public bool IsGenericReturnType(int index)
            {
                DefinitionRow row = this[index];
                // Row-returning types and libraries have no scalar return type, so they return
                // false before any type lookup. A new row is not null here, because
                // ReturnDataTypeID defaults to 0.
                if (row.ReturnsDataRow || row.FunctionType == DatabaseUtils.UDXType.Library || row.IsNull("ReturnDataTypeID"))
                    return false;
                // Looks up the type under the Netezza ODBC provider. An unknown ID yields null,
                // and the method then returns false.
                DataTypesHelper.DataTypeInfo info = DataTypesHelper.GetDataType(row.ReturnDataTypeID, DatabaseUtils.DataProviderType.NetezzaODBC);
                // For example, a UDF whose return type reports HasPrecision, with ReturnPrecision
                // null or 0, gives true; the same row with ReturnPrecision 100 gives false.
                return info != null && info.HasPrecision && (row.IsReturnPrecisionNull() || row.ReturnPrecision == 0);
            }
        }

        /// <summary>
        /// Typed view of one Definition row. Setters write the column directly, and getters throw
        /// on DBNull except Comment, FunctionType and the derived flags.
        /// </summary>
        public class DefinitionRow : TypedRow
        {
            internal DefinitionRow(DataRowBuilder rb) : base(rb) { }

            public int ID { get { return Get<int>("ID"); } set { this["ID"] = value; } }
            public string Name { get { return Get<string>("Name"); } set { this["Name"] = value; } }
            public string ClassName { get { return Get<string>("ClassName"); } set { this["ClassName"] = value; } }
            public string Language { get { return Get<string>("Language"); } set { this["Language"] = value; } }
            public string Comment { get { return IsCommentNull() ? string.Empty : (string)this["Comment"]; } set { this["Comment"] = value; } }
            public string Dependencies { get { return Get<string>("Dependencies"); } set { this["Dependencies"] = value; } }
            public string MemoryUsage { get { return Get<string>("MemoryUsage"); } set { this["MemoryUsage"] = value; } }
            public int UDXType { get { return Get<int>("UDXType"); } set { this["UDXType"] = value; } }
            public int Version { get { return Get<int>("Version"); } set { this["Version"] = value; } }
            public int AggregateType { get { return Get<int>("AggregateType"); } set { this["AggregateType"] = value; } }
            public int LogMask { get { return Get<int>("LogMask"); } set { this["LogMask"] = value; } }
            public int LastCall { get { return Get<int>("LastCall"); } set { this["LastCall"] = value; } }
            public int ReturnDataTypeID { get { return Get<int>("ReturnDataTypeID"); } set { this["ReturnDataTypeID"] = value; } }
            public int ReturnPrecision { get { return Get<int>("ReturnPrecision"); } set { this["ReturnPrecision"] = value; } }
            public int ReturnScale { get { return Get<int>("ReturnScale"); } set { this["ReturnScale"] = value; } }
            public bool Fenced { get { return Get<bool>("Fenced"); } set { this["Fenced"] = value; } }
            public bool Deterministic { get { return Get<bool>("Deterministic"); } set { this["Deterministic"] = value; } }
            public bool ReturnsNullOnNullInput { get { return Get<bool>("ReturnsNullOnNullInput"); } set { this["ReturnsNullOnNullInput"] = value; } }
            public bool NoParallel { get { return Get<bool>("NoParallel"); } set { this["NoParallel"] = value; } }
            public bool AutomaticLoad { get { return Get<bool>("AutomaticLoad"); } set { this["AutomaticLoad"] = value; } }

            /// <summary>
            /// Call these before the matching getter. ID, Name, ClassName and UDXType have no
            /// IsXNull method here.
            /// </summary>
            public bool IsCommentNull() { return IsNull("Comment"); }
            public bool IsDependenciesNull() { return IsNull("Dependencies"); }
            public bool IsMemoryUsageNull() { return IsNull("MemoryUsage"); }
            public bool IsVersionNull() { return IsNull("Version"); }
            public bool IsAggregateTypeNull() { return IsNull("AggregateType"); }
            public bool IsLogMaskNull() { return IsNull("LogMask"); }
            public bool IsLastCallNull() { return IsNull("LastCall"); }
            public bool IsReturnPrecisionNull() { return IsNull("ReturnPrecision"); }
            public bool IsReturnScaleNull() { return IsNull("ReturnScale"); }
            public bool IsFencedNull() { return IsNull("Fenced"); }
            public bool IsDeterministicNull() { return IsNull("Deterministic"); }
            public bool IsReturnsNullOnNullInputNull() { return IsNull("ReturnsNullOnNullInput"); }
            public bool IsNoParallelNull() { return IsNull("NoParallel"); }
            public bool IsAutomaticLoadNull() { return IsNull("AutomaticLoad"); }

            /// <summary>The UDXType column as the enum.</summary>
            public DatabaseUtils.UDXType FunctionType
            {
                // A null UDXType reads as Unknown instead of throwing, and any stored int is cast
                // to the enum unchecked.
                get { return IsNull("UDXType") ? DatabaseUtils.UDXType.Unknown : (DatabaseUtils.UDXType)UDXType; }
                set { UDXType = (int)value; }
            }

            /// <summary>Row functions, row aggregates and window functions exist only in UDX interface version 2.</summary>
            public bool IsVersion2OnlyType
            {
                get { DatabaseUtils.UDXType t = FunctionType; return t == DatabaseUtils.UDXType.UDRF || t == DatabaseUtils.UDXType.UDRA || t == DatabaseUtils.UDXType.UDWF; }
            }

            /// <summary>A table function returns a TABLE; row functions return a TUPLE.</summary>
            public bool IsTableValued { get { return FunctionType == DatabaseUtils.UDXType.UDTF; } }

            /// <summary>Aggregates keep a state between calls.</summary>
            public bool HasState { get { return FunctionType == DatabaseUtils.UDXType.UDA || FunctionType == DatabaseUtils.UDXType.UDRA; } }

            /// <summary>Table, row and row-aggregate functions return a row (ReturnColumns) instead of a scalar.</summary>
            public bool ReturnsDataRow
            {
                // UDWF is not in this list, so window functions count as scalar-returning. For
                // example, a UDRA row is true here, for HasState and for IsVersion2OnlyType.
                get { DatabaseUtils.UDXType t = FunctionType; return t == DatabaseUtils.UDXType.UDTF || t == DatabaseUtils.UDXType.UDRF || t == DatabaseUtils.UDXType.UDRA; }
            }

            public VariablesRow[] GetArgsRows() { return GetVariables("Args"); }
            public VariablesRow[] GetStateRows() { return GetVariables("State"); }
            public VariablesRow[] GetReturnColumnsRows() { return GetVariables("ReturnColumns"); }
            private VariablesRow[] GetVariables(string table)
            {
                // GetChildRows follows the relation named in the constructor, and each row casts
                // because the child tables build VariablesRow. A definition with no children gives
                // an empty array.
                return Array.ConvertAll(GetChildRows("Definition_" + table), r => (VariablesRow)r);
            }
        }

        /// <summary>Args, State and ReturnColumns: ParentID, Sequence, Name, DataTypeID, Precision, Scale, Comment.</summary>
        public class VariablesDataTable : TypedTableBase<VariablesRow>
        {
            /// <summary>
            /// The parameterless constructor gives a table named "Args". UDXDataSet passes each
            /// name explicitly.
            /// </summary>
            public VariablesDataTable() : this("Args") { }
            /// <summary>
            /// The table has no key or default values, so any column left unset reads as DBNull and
            /// its getter throws. The ParentID link comes only from the dataset's relation.
            /// </summary>
            public VariablesDataTable(string name)
            {
                TableName = name;
                Columns.Add("ParentID", typeof(int));
                Columns.Add("Sequence", typeof(int));
                Columns.Add("Name", typeof(string));
                Columns.Add("DataTypeID", typeof(int));
                Columns.Add("Precision", typeof(int));
                Columns.Add("Scale", typeof(int));
                Columns.Add("Comment", typeof(string));
            }

            public VariablesRow this[int index] { get { return (VariablesRow)Rows[index]; } }
            public int Count { get { return Rows.Count; } }
            /// <summary>
            /// The values go in column order, and the new row is built by NewRowFromBuilder, so the
            /// cast holds. Inside a UDXDataSet, parentID must be an existing Definition.ID; for
            /// example, AddRow(1, 0, "n", …) attaches the row to Definition row 1.
            /// </summary>
            public VariablesRow AddRow(int parentID, int sequence, string name, int dataTypeID, int precision, int scale, string comment)
            {
                return (VariablesRow)Rows.Add(parentID, sequence, name, dataTypeID, precision, scale, comment);
            }
            /// <summary>
            /// Passing TableName keeps the copy named State or ReturnColumns instead of falling
            /// back to "Args", which the relation lookups rely on.
            /// </summary>
            protected override DataTable CreateInstance() { return new VariablesDataTable(TableName); }
            protected override Type GetRowType() { return typeof(VariablesRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new VariablesRow(builder); }
        }

        public class VariablesRow : TypedRow
        {
            internal VariablesRow(DataRowBuilder rb) : base(rb) { }
            public int ParentID { get { return Get<int>("ParentID"); } set { this["ParentID"] = value; } }
            public int Sequence { get { return Get<int>("Sequence"); } set { this["Sequence"] = value; } }
            public string Name { get { return Get<string>("Name"); } set { this["Name"] = value; } }
            public int DataTypeID { get { return Get<int>("DataTypeID"); } set { this["DataTypeID"] = value; } }
            public int Precision { get { return Get<int>("Precision"); } set { this["Precision"] = value; } }
            public int Scale { get { return Get<int>("Scale"); } set { this["Scale"] = value; } }
            /// <summary>
            /// Only Precision and Scale have null checks. The other getters throw on DBNull.
            /// </summary>
            public bool IsPrecisionNull() { return IsNull("Precision"); }
            public bool IsScaleNull() { return IsNull("Scale"); }
        }
    }
}
