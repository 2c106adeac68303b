using System;

namespace Nordemex.MPP.Workbench.Analyzers
{
    /// <summary>
    /// A flags enum, so checks combine bitwise; a new check needs the next free power of two (0x10)
    /// and must be added to All. For example, Nullability | NumericData is 0x09.
    /// </summary>
    [Flags]
    public enum TableColumnsCheckKind
    {
        /// <summary>
        /// No check
        /// </summary>
        None = 0,

        /// <summary>
        /// flag indicating to check columns that are perhaps unnecessarily nullable
        /// </summary>
        Nullability = 0x01,

        /// <summary>
        /// flag indicating to check varchar columns that are sized too large
        /// </summary>
        VarcharLength = 0x02,

        /// <summary>
        /// flag indicating to check int columns to see if they can be made smaller or converted to 
        /// boolean
        /// </summary>
        IntegerData = 0x04,

        /// <summary>
        /// flag indicating to check numeric columns to see if they can be made smaller based on the data
        /// </summary>
        NumericData = 0x08,

        /// <summary>
        /// Perform all the column-based checks
        /// </summary>
        All = Nullability | VarcharLength | IntegerData | NumericData
    }
}
