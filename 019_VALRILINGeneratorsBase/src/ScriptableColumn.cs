using System.Collections.Generic;

namespace VALRILIN.Generators.Base
{
    /// <summary>
    /// A table column with its source (native) and target type and default. PkIndex,
    /// DistribOnIndex and OrganizeOnIndex hold the column's position in the primary key,
    /// distribution key and organizing key; -1 means it is not part of that key.
    /// </summary>
    public class ScriptableColumn
    {
        public ScriptableColumn()
        {
            Name = NativeType = TargetType = NativeDefault = TargetDefault = Description = string.Empty;
            Nullable = true;
            PkIndex = DistribOnIndex = OrganizeOnIndex = -1;
        }

        public string Name { get; set; }
        public string NativeType { get; set; }
        public string TargetType { get; set; }
        public bool Nullable { get; set; }
        public string NativeDefault { get; set; }
        public string TargetDefault { get; set; }
        public string Description { get; set; }
        public int PkIndex { get; set; }
        public int DistribOnIndex { get; set; }
        public int OrganizeOnIndex { get; set; }
        public bool IsAutoincrement { get; set; }
    }

    /// <summary>
    /// A foreign key: FkColumns of the owning table refer, pair by pair, to PkColumns of PkTable.
    /// </summary>
    public class ScriptableFKInfo
    {
        public ScriptableFKInfo(string fkName, ScriptableEntityTable pkTable, string onUpdate, string onDelete, string description)
        {
            FkName = fkName;
            PkTable = pkTable;
            OnUpdate = onUpdate;
            OnDelete = onDelete;
            Description = description;
            Deferrable = Deferred = string.Empty;
            FkColumns = new List<ScriptableColumn>();
            PkColumns = new List<ScriptableColumn>();
        }

        public string FkName { get; set; }
        public ScriptableEntityTable PkTable { get; set; }
        public string OnUpdate { get; set; }
        public string OnDelete { get; set; }
        public string Description { get; set; }
        public string Deferrable { get; set; }
        public string Deferred { get; set; }
        public List<ScriptableColumn> FkColumns { get; private set; }
        public List<ScriptableColumn> PkColumns { get; private set; }
    }

    /// <summary>
    /// A unique constraint and its columns in key order.
    /// </summary>
    public class ScriptableUKInfo
    {
        public ScriptableUKInfo(string name, string description)
        {
            Name = name;
            Description = description;
            Columns = new List<ScriptableColumn>();
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public List<ScriptableColumn> Columns { get; private set; }
    }

    /// <summary>
    /// An index of the source table; targets without indexes get it as a note in the script.
    /// </summary>
    public class ScriptableIndexInfo : ScriptableUKInfo
    {
        public ScriptableIndexInfo(string name, string description)
            : base(name, description)
        {
            Algorithm = TableSpace = Predicate = string.Empty;
            StorageOptions = new Dictionary<string, string>();
        }

        public bool IsUnique { get; set; }
        public bool IsClustered { get; set; }
        public string Algorithm { get; set; }
        public string TableSpace { get; set; }
        public string Predicate { get; set; }
        public Dictionary<string, string> StorageOptions { get; private set; }
    }

    /// <summary>
    /// A check constraint; ColumnName is empty for a table-level check.
    /// </summary>
    public class ScriptableCheckInfo
    {
        public ScriptableCheckInfo(string name, string description, string columnName, string definition)
        {
            Name = name;
            Description = description;
            ColumnName = columnName;
            Definition = definition;
        }

        public string Name { get; set; }
        public string Description { get; set; }
        public string ColumnName { get; set; }
        public string Definition { get; set; }
    }
}
