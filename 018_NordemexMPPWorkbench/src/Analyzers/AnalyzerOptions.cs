/*
 * Holds the settings that one analyzer run shares across its wizard pages. These are three
 * thresholds, a list of tables to check, and two flag sets. One flag set picks the data checks and
 * the other picks the column checks. Pages keep a reference to one instance and write into it as
 * the user edits. The constructor leaves only one flag family enabled, and the Check* properties
 * read single bits of it. The two severity methods map a single check kind to a number.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.Analyzers
{
    public class AnalyzerOptions
    {
        /// <summary>
        /// Skew threshold, 1 by default, which the options page shows in a decimal up-down and
        /// copies back on each change.
        /// </summary>
        public double SkewMinValue { get; set; }
        /// <summary>
        /// Size in bytes; the default 10*1024*1024 = 10,485,760 is shown by the options page as 10
        /// whole megabytes.
        /// </summary>
        public int SkewMinTableSize { get; set; }
        /// <summary>
        /// Percentage threshold, 10 by default, edited by the options page's deleted-records
        /// control.
        /// </summary>
        public int ReclaimMinPercent { get; set; }

        /// <summary>
        /// Both lists are created once and never replaced; the setters copy items into them, so
        /// references handed out by the getters stay valid.
        /// </summary>
        List<DBObjectInfo> tablesToCheck = new List<DBObjectInfo>();
        List<DBObjectInfo> allTables = new List<DBObjectInfo>();

        /// <summary>
        /// Field initializers have already set checks and columnChecks to All before this body
        /// runs. A database analyzer therefore keeps only data checks, and any other keeps only
        /// column checks.
        /// </summary>
        public AnalyzerOptions(bool isDbAnalyzer, List<DBObjectInfo> allTables)
        {
            AllTables = allTables;

            if (isDbAnalyzer)
                columnChecks = TableColumnsCheckKind.None;
            else
                checks = DataCheckKind.None;

            SkewMinValue = 1;
            SkewMinTableSize = 10*1024*1024;
            ReclaimMinPercent = 10;
        }

        /// <summary>
        /// The getter returns the live list, which callers may clear or edit directly. The setter
        /// replaces its contents with value's items and leaves it empty for null or an empty list.
        /// </summary>
        public List<DBObjectInfo> TablesToCheck
        {
            get { return tablesToCheck; }
            set
            {
                tablesToCheck.Clear();
                if (value != null && value.Count > 0)
                {
                    tablesToCheck.AddRange(value);
                }
            }
        }

        public List<DBObjectInfo> AllTables
        {
            get { return allTables; }
            set
            {
                allTables.Clear();
                if (value != null && value.Count > 0)
                {
                    allTables.AddRange(value);
                }
            }
        }

        /// <summary>
        /// Linear scan by ID, not by reference, giving the first match's position or -1. For
        /// example, IDs [7, 3] with tableID 3 give 1.
        /// </summary>
        public int GetTableIndex(long tableID)
        {
            for (int i = 0; i < tablesToCheck.Count; i++)
            {
                DBObjectInfo dbOi = tablesToCheck[i];
                if (dbOi.ID == tableID) return i;
            }
            return -1;
        }

        public DBObjectInfo FindTableByID(long tableID)
        {
            foreach (DBObjectInfo dboi in tablesToCheck)
            {
                if (dboi.ID == tableID) return dboi;
            }
            return null;
        }

        /// <summary>
        /// Adds only when no entry has the same ID, so each ID appears at most once and
        /// RemoveTable's single removal clears it fully.
        /// </summary>
        public void AddTable(DBObjectInfo table)
        {
            DBObjectInfo dboi = FindTableByID(table.ID);
            if (dboi == null) tablesToCheck.Add(table);
        }

        public void RemoveTable(DBObjectInfo table)
        {
            int index = GetTableIndex(table.ID);
            if (index > -1) tablesToCheck.RemoveAt(index);
        }

        /// <summary>
        /// Each Check* property tests one bit of checks; several can be true together because
        /// Checks holds a flag combination.
        /// </summary>
        public bool CheckPKs
        {
            get
            {
                return (checks & DataCheckKind.PrimaryKeyViolation) != 0;
            }
        }

        public bool CheckUKs
        {
            get
            {
                return (checks & DataCheckKind.UniqueKeyViolation) != 0;
            }
        }

        public bool CheckFKs
        {
            get
            {
                return (checks & DataCheckKind.ForeignKeyViolation) != 0;
            }
        }

        public bool CheckFKTypes
        {
            get
            {
                return (checks & DataCheckKind.ForeignKeyDataType) != 0;
            }
        }

        public bool CheckSkew
        {
            get
            {
                return (checks & DataCheckKind.BadSkew) != 0;
            }
        }

        public bool CheckReclaim
        {
            get
            {
                return (checks & DataCheckKind.ReclaimNeeded) != 0;
            }
        }

        private DataCheckKind checks = DataCheckKind.All;
        public DataCheckKind Checks
        {
            get { return checks; }
            set { checks = value; }
        }

        /// <summary>
        /// The column variants test ColumnChecks bits the same way; all are false after
        /// construction with isDbAnalyzer true.
        /// </summary>
        public bool ColumnCheckNullability
        {
            get
            {
                return (ColumnChecks & TableColumnsCheckKind.Nullability) > 0;
            }
        }

        public bool ColumnCheckVarcharLength
        {
            get
            {
                return (ColumnChecks & TableColumnsCheckKind.VarcharLength) > 0;
            }
        }

        public bool ColumnCheckIntegerData
        {
            get
            {
                return (ColumnChecks & TableColumnsCheckKind.IntegerData) > 0;
            }
        }

        public bool ColumnCheckNumericData
        {
            get { return (ColumnChecks & TableColumnsCheckKind.NumericData) > 0; }
        }

        private TableColumnsCheckKind columnChecks = TableColumnsCheckKind.All;
        public TableColumnsCheckKind ColumnChecks
        {
            get
            {
                return columnChecks;
            }
            set
            {
                columnChecks = value;
            }
        }

        /// <summary>
        /// True while any column bit remains set.
        /// </summary>
        public bool IsColumnChecks
        {
            get
            {
                return ColumnChecks != TableColumnsCheckKind.None;
            }
        }

        /// <summary>
        /// Matches one exact kind: key violations give 50, and FK data type, skew and reclaim give
        /// 25. None, All or any combination of several flags falls to default and gives 0.
        /// </summary>
        public double GetBaseSeverity(DataCheckKind check)
        {
            switch (check)
            {
                case DataCheckKind.PrimaryKeyViolation:
                case DataCheckKind.UniqueKeyViolation:
                case DataCheckKind.ForeignKeyViolation:
                    return 50;
                case DataCheckKind.ForeignKeyDataType:
                case DataCheckKind.BadSkew:
                case DataCheckKind.ReclaimNeeded:
                    return 25;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gives the same figure per kind as GetBaseSeverity, with the same exact-match rule.
        /// </summary>
        public double GetSeverityAddition(DataCheckKind check)
        {
            switch (check)
            {
                case DataCheckKind.PrimaryKeyViolation:
                case DataCheckKind.UniqueKeyViolation:
                case DataCheckKind.ForeignKeyViolation:
                    return 50;
                case DataCheckKind.ForeignKeyDataType:
                case DataCheckKind.BadSkew:
                case DataCheckKind.ReclaimNeeded:
                    return 25;
                default:
                    return 0;
            }
        }
    }
}
