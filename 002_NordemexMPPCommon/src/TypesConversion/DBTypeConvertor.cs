using System;

namespace Nordemex.MPP.Common.TypesConversion
{
    /// <summary>
    /// Base class for database data types convertors to native database types.
    /// </summary>
    public abstract class DBTypeConvertor
    {
        /// <summary>
        /// Gets the maximum varchar length for this DB for case when source size of string is unknown
        /// (may be larger than length specified for Varchar).
        ///  </summary>
        public abstract int MaxVarcharLength { get; }

        /// <summary>
        /// Determines whether specified common data type is supported in data provider.
        /// </summary>
        /// <param name="sourceDataType">Type of data in the source database.</param>
        /// <param name="length">Expected data length or 0 when length is not important.</param>
        /// <param name="precision">Expected data precision or 0 when precision is not important.</param>
        /// <param name="scale">Expected data scale or 0 when scale is not important.</param>
        /// <param name="sourceDbType">The source DB type.</param>
        /// <returns>
        ///   <c>true</c> if supported type; otherwise, <c>false</c>.
        /// </returns>
        public abstract bool IsSupportedDataType(string sourceDataType, int length, short precision, short scale, 
            DatabaseUtils.DataProviderType sourceDbType);

        /// <summary>
        /// Converts source specified type to target DB native type.
        /// </summary>
        /// <param name="sourceDataType">Type of the source data.</param>
        /// <param name="length">Expected data length. Fixed to maximum if exceeds. </param>
        /// <param name="precision">Data precision.</param>
        /// <param name="scale">Data scale.</param>
        /// <param name="isAutoIncrement">Is column auto-increment.</param>
        /// <param name="sourceDbType">The source DB type.</param>
        /// <param name="notSupportedSubst">DB type that will be used if conversion is not supported between requested types.</param>
        /// <returns>Native type in MP/PPM DB.</returns>
        public abstract string GetNativeType(string sourceDataType, ref int length, 
            ref short precision, ref short scale, bool isAutoIncrement, 
            DatabaseUtils.DataProviderType sourceDbType, string notSupportedSubst);

    }
}
