/*
 * Defines typed DataSets for analyzer findings: a shared base with a CheckTypes table, a Checks
 * table and a relation between them, plus two subclasses whose CreateWithCheckTypes fill in the
 * check types for table column checks and for database checks. Check types must be added before
 * any check that refers to them, because the relation puts a foreign key constraint on
 * Checks.CheckTypeID. Each table builds its own row type, so the casts in its Add and Find methods
 * hold.
 */
using System;
using System.Data;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// Findings of an analyzer: the kinds of check it runs (CheckTypes, keyed by the check's flag value)
    /// and the findings (Checks), each tied to its check type.
    /// </summary>
    public abstract class AnalyzerResultsDataSetBase : DataSet
    {
        public CheckTypesDataTable CheckTypes { get; private set; }
        public ChecksDataTable Checks { get; private set; }

        protected AnalyzerResultsDataSetBase(string name)
        {
            DataSetName = name;
            // Both tables must be in the DataSet before the relation joins their columns; the
            // relation also adds a foreign key constraint on Checks.CheckTypeID.
            Tables.Add(CheckTypes = new CheckTypesDataTable());
            Tables.Add(Checks = new ChecksDataTable());
            Relations.Add("FK_Checks_CheckTypes", CheckTypes.Columns["CheckTypeID"], Checks.Columns["CheckTypeID"]);
        }

        public class CheckTypesRow : DataRow
        {
            internal CheckTypesRow(DataRowBuilder rb) : base(rb) { }
            public int CheckTypeID { get { return (int)this["CheckTypeID"]; } }
            public string Name { get { return (string)this["Name"]; } }
            public string Description { get { return (string)this["Description"]; } }
        }

        public class CheckTypesDataTable : DataTable
        {
            internal CheckTypesDataTable() : base("CheckTypes")
            {
                // CheckTypeID is the primary key, which Rows.Find needs and which rejects a
                // duplicate ID with a ConstraintException.
                PrimaryKey = new[] { Columns.Add("CheckTypeID", typeof(int)) };
                Columns.Add("Name", typeof(string));
                Columns.Add("Description", typeof(string));
            }
            /// <summary>
            /// Makes the table create CheckTypesRow instances, so the casts in the methods below
            /// succeed.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new CheckTypesRow(builder); }
            protected override Type GetRowType() { return typeof(CheckTypesRow); }
            /// <summary>
            /// Lets foreach run over the table itself, yielding its rows.
            /// </summary>
            public System.Collections.IEnumerator GetEnumerator() { return Rows.GetEnumerator(); }
            /// <summary>
            /// Returns null when no row has that ID.
            /// </summary>
            public CheckTypesRow FindByCheckTypeID(int checkTypeID) { return (CheckTypesRow)Rows.Find(checkTypeID); }
            public CheckTypesRow AddCheckTypesRow(int checkTypeID, string name, string description)
            {
                // Values fill the columns in the order they were added: ID, name, description.
                return (CheckTypesRow)Rows.Add(checkTypeID, name, description);
            }
        }

        public class ChecksRow : DataRow
        {
            internal ChecksRow(DataRowBuilder rb) : base(rb) { }
            public int CheckID { get { return (int)this["CheckID"]; } }
            public int CheckTypeID { get { return (int)this["CheckTypeID"]; } }
            public string EntityName { get { return (string)this["EntityName"]; } }
            /// <summary>
            /// Only ColumnName is read with as, so DBNull there reads as null; the other getters
            /// cast and throw InvalidCastException on DBNull.
            /// </summary>
            public string ColumnName { get { return this["ColumnName"] as string; } }
            public string DetailsMessage { get { return (string)this["DetailsMessage"]; } }
        }

        /// <summary>CheckID (auto-numbered), CheckTypeID, EntityName, ColumnName, DetailsMessage, Severity (0..1).</summary>
        public class ChecksDataTable : DataTable
        {
            internal ChecksDataTable() : base("Checks")
            {
                DataColumn id = Columns.Add("CheckID", typeof(int));
                // Numbered from 1 in steps of 1, so the first three checks get IDs 1, 2 and 3;
                // AddChecksRow never sets CheckID.
                id.AutoIncrement = true; id.AutoIncrementSeed = 1;
                PrimaryKey = new[] { id };
                Columns.Add("CheckTypeID", typeof(int));
                Columns.Add("EntityName", typeof(string));
                Columns.Add("ColumnName", typeof(string));
                Columns.Add("DetailsMessage", typeof(string));
                Columns.Add("Severity", typeof(double));
            }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new ChecksRow(builder); }
            protected override Type GetRowType() { return typeof(ChecksRow); }
            public int Count { get { return Rows.Count; } }
            public ChecksRow AddChecksRow(CheckTypesRow checkType, string entityName, string columnName, string detailsMessage, double severity = 0)
            {
                ChecksRow row = (ChecksRow)NewRow();
                // The ID is copied from the row passed in, so checkType must not be null and its
                // ID must exist in this DataSet's CheckTypes.
                row["CheckTypeID"] = checkType.CheckTypeID;
                row["EntityName"] = entityName;
                // A null column name is stored explicitly as DBNull, which the ColumnName getter
                // reads back as null.
                row["ColumnName"] = (object)columnName ?? DBNull.Value;
                row["DetailsMessage"] = detailsMessage;
                row["Severity"] = severity;
                // Adding enforces the foreign key, so a row whose check type is missing from
                // CheckTypes throws here.
                Rows.Add(row);
                return row;
            }
        }
    }

    /// <summary>Findings of the table data analysis (frmAnalyzeSchema): one check type per TableColumnsCheckKind.</summary>
    public class TableAnalyzeResultsDataSet : AnalyzerResultsDataSetBase
    {
        public TableAnalyzeResultsDataSet() : base("TableAnalyzeResultsDataSet") { }

        public static TableAnalyzeResultsDataSet CreateWithCheckTypes()
        {
            var ds = new TableAnalyzeResultsDataSet();
            // IDs are the enum values cast to int, so they must be distinct to satisfy the primary
            // key.
            ds.CheckTypes.AddCheckTypesRow((int)TableColumnsCheckKind.Nullability, "Column nullability", "Nullable columns that hold no NULL values");
            ds.CheckTypes.AddCheckTypesRow((int)TableColumnsCheckKind.VarcharLength, "Character column length", "Character columns declared longer than their data, or holding leading/trailing spaces");
            ds.CheckTypes.AddCheckTypesRow((int)TableColumnsCheckKind.IntegerData, "Integral column range", "Integral columns whose values fit a smaller integer type");
            ds.CheckTypes.AddCheckTypesRow((int)TableColumnsCheckKind.NumericData, "Numeric column precision", "Numeric columns whose values need less precision or scale, or fit an integer type");
            return ds;
        }
    }

    /// <summary>Findings of the database schema analysis (frmAnalyzeDB): one check type per DataCheckKind.</summary>
    public class AnalyzeResultsDataSet : AnalyzerResultsDataSetBase
    {
        public AnalyzeResultsDataSet() : base("AnalyzeResultsDataSet") { }

        public static AnalyzeResultsDataSet CreateWithCheckTypes()
        {
            var ds = new AnalyzeResultsDataSet();
            // Same pattern for the database checks; Checks starts empty in both data sets.
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.PrimaryKeyViolation, "Primary key violation", "Primary key values that occur more than once");
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.UniqueKeyViolation, "Unique key violation", "Unique key values that occur more than once");
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.ForeignKeyViolation, "Foreign key violation", "Child rows with no matching parent row");
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.ForeignKeyDataType, "Foreign key data type", "Foreign key columns whose data type differs from the parent key's");
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.BadSkew, "Bad skew", "Tables whose data is unevenly distributed across data slices");
            ds.CheckTypes.AddCheckTypesRow((int)DataCheckKind.ReclaimNeeded, "Reclaim needed", "Tables with a high share of deleted rows");
            return ds;
        }
    }
}
