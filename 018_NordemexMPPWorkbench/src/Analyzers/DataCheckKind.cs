using System;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// Defines the type of checks to perform on data
    /// </summary>
    [Flags ]
    public enum DataCheckKind
    {
        /// <summary>
        /// No Check
        /// </summary>
        None = 0,
        
        /// <summary>
        /// Check primary keys for violations
        /// </summary>
        PrimaryKeyViolation = 0x01,

        /// <summary>
        /// Check for unique key violations
        /// </summary>
        UniqueKeyViolation = 0x02,
        
        /// <summary>
        /// Check for foreign key violations
        /// </summary>
        ForeignKeyViolation = 0x04,

        /// <summary>
        /// Check for data type mismatches in foreign keys for tables joining on the value
        /// </summary>
        ForeignKeyDataType = 0x08,

        /// <summary>
        /// Check for bad data skew on tables
        /// </summary>
        BadSkew = 0x10,

        /// <summary>
        /// Check for reclaim for tables
        /// </summary>
        ReclaimNeeded = 0x20,

        /// <summary>
        /// Perform all data checks
        /// </summary>
        All = PrimaryKeyViolation | UniqueKeyViolation | ForeignKeyViolation | ForeignKeyDataType | BadSkew | ReclaimNeeded
    };
}
