/*
 * Holds what is needed to script a table: key, partition and row-count values, plus lists of
 * columns, foreign keys, unique keys, indexes and checks. The constructor creates every list
 * empty, and the properties hand out those same lists, so callers fill them in place. Two flags
 * and a lookup read the column list.
 */
using System.Collections.Generic;
using System.Linq;

namespace VALRILIN.Generators.Base
{
    public class ScriptableEntityTable : ScriptableEntity
    {
        public string PkName { get; set; }
        public string PartitionName { get; set; }
        public string PartitionExpression { get; set; }

        public ScriptableEntityTable(ObjectListEntity baseEntry)
            : base(baseEntry)
        {
            PkName = string.Empty;
            columns = new List<ScriptableColumn>();
            fks = new List<ScriptableFKInfo>();
            uks = new List<ScriptableUKInfo>();
            indexes = new List<ScriptableIndexInfo>();
            checks = new List<ScriptableCheckInfo>();
        }

        /// <summary>
        /// True when at least one column has a positive DistribOnIndex; an empty column list gives
        /// false.
        /// </summary>
        public bool HasDistributionColumns
        {
            get
            {
                return (Columns != null) && (Columns.FirstOrDefault(c => c.DistribOnIndex > 0) != null);
            }
        }

        /// <summary>
        /// Runs the same test on PkIndex, so a primary key counts only through its columns,
        /// whatever PkName holds.
        /// </summary>
        public bool HasPrimaryKey
        {
            get
            {
                return (Columns != null) && (Columns.FirstOrDefault(c => c.PkIndex > 0) != null);
            }
        }

        private List<ScriptableColumn> columns;

        public List<ScriptableColumn> Columns
        {
            get
            {
                return columns;
            }
        }

        private List<ScriptableFKInfo> fks;

        public List<ScriptableFKInfo> FKs
        {
            get
            {
                return fks;
            }
        }

        private List<ScriptableUKInfo> uks;

        public List<ScriptableUKInfo> UKs
        {
            get
            {
                return uks;
            }
        }

        private List<ScriptableIndexInfo> indexes;

        public List<ScriptableIndexInfo> Indexes
        {
            get
            {
                return indexes;
            }
        }

        private List<ScriptableCheckInfo> checks;

        public List<ScriptableCheckInfo> Checks
        {
            get
            {
                return checks;
            }
        }

        /// <summary>
        /// A linear search with exact, case-sensitive string comparison; it returns the first
        /// matching column, or null when no column has that name.
        /// </summary>
        public ScriptableColumn FindColumn(string name)
        {
            for (int c = 0; c < Columns.Count; c++)
            {
                if (Columns[c].Name == name)
                {
                    return Columns[c];
                }
            }
            return null;
        }

        /// <summary>
        /// Starts at -1, a value a caller can tell apart from any real count of zero or more.
        /// </summary>
        private long rowCount = -1;
        public long RowCount
        {
            get
            {
                return rowCount;
            }
            set
            {
                rowCount = value;
            }
        }
    }
}
