/*
 * Maps a column's data type from Teradata, SQL Server or MySQL to a Greenplum type name.
 * IsSupportedDataType and GetNativeType dispatch on the same provider enum to private per-provider
 * checks and converters, and both throw ApplicationException for any other provider. The
 * converters return the new type name and may rewrite length, precision and scale through ref
 * parameters, so the caller gets the adjusted sizes back. A type that no case matches goes through
 * two shared fallbacks. Auto-increment integral types become SERIAL or BIGSERIAL. Varchar types
 * longer than MaxVarcharLength become TEXT. Anything else is returned as the upper-cased source
 * name.
 */
using System;

namespace Nordemex.MPP.Common.TypesConversion {
    /// <summary>
    /// Converts a datatype from one or another provider to GreenPlum RDBMS
    /// </summary>
    public class GreenplumTypeConvertor : DBTypeConvertor {
        /// <summary>
        /// Gets a maximum length of varchar
        /// </summary>
        public override int MaxVarcharLength {
            // Each converter's final check compares against this value: a varchar length above
            // 32767 turns the column into TEXT.
            get { return 32767; }
        }

        /// <summary>
        /// Checks if data type is supported by all providers (for. ex. cursors are not allowed in teradat)
        /// </summary>
        public override bool IsSupportedDataType(string sourceDataType, int length, Int16 precision, Int16 scale,
                                                 DatabaseUtils.DataProviderType sourceDbType) {
            // Only these three providers are handled here; DB2 or any other value throws instead
            // of returning false.
            switch (sourceDbType) {
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return IsSupportedTeradataType(sourceDataType);

                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return IsSupportedSqlServerType(sourceDataType);

                case DatabaseUtils.DataProviderType.MySqlNative:
                    return IsSupportedMySqlType(sourceDataType);
                default:
                    throw new System.ApplicationException(System.String.Format("Data provider `{0}` is not supported.",
                        sourceDbType));
            }
        }

        /// <summary>
        /// Converts data type from other providers
        /// </summary>
        /// <param name="isAutoIncrement">has a column the IDENTITY property</param>
        public override String GetNativeType(string sourceDataType, ref int length, ref Int16 precision,
                                             ref Int16 scale, bool isAutoIncrement,
                                             DatabaseUtils.DataProviderType sourceDbType, string notSupportedSubst) {
            // Each branch forwards the ref sizes so the converter can overwrite them; the Teradata
            // branch passes only length, so precision and scale come back as the caller gave them.
            switch (sourceDbType) {
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return ConvertFromTeradata(sourceDataType, isAutoIncrement, notSupportedSubst, ref length);

                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return ConvertFromSqlServer(sourceDataType, notSupportedSubst, isAutoIncrement,
                                                ref length, ref precision, ref scale);

                case DatabaseUtils.DataProviderType.MySqlNative:
                    return ConvertFromMySql(sourceDataType, notSupportedSubst, isAutoIncrement,
                        ref length, ref precision, ref scale);

                default:
                    throw new System.ApplicationException(System.String.Format("Data provider `{0}` is not supported.",
                        sourceDbType));
            }
        }

        /// <summary>
        /// Checks if provided type is supported by MySql
        /// </summary>
        private bool IsSupportedMySqlType(string nativeDataType) {
            // This is a prefix test, so parameterised forms such as enum('a','b') also count as
            // unsupported.
            string type = nativeDataType.ToLower();
            return !(type.StartsWith("set") || type.StartsWith("enum"));
        }

        /// <summary>
        /// Converts a MySql data type to Greenplum one
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromMySql(string nativeDataType, string notSupportedSubst, bool isAutoIncrement,
                                        ref int length, ref Int16 precision, ref Int16 scale) {
            // The switch below matches only bare names, so a sized form such as int(11) falls to
            // default and comes back as INT(11).
            string dataType = nativeDataType.ToLower();

            // Attributes are stripped so that the base name can match a case: "int unsigned
            // zerofill" becomes "int unsigned", then "int", which returns INTEGER.
            if (dataType.Contains("zerofill")) {
                dataType = dataType.Replace("zerofill", String.Empty).Trim();
            }

            if (dataType.Contains("unsigned")) {
                dataType = dataType.Replace("unsigned", String.Empty).Trim();
            }

            // An enum or set list becomes VARCHAR sized from the text inside the parentheses:
            // enum('a','b') has 13 characters with '(' at index 4, so length = 13 - 4 - 2 = 7.
            if (dataType.StartsWith("enum") || dataType.StartsWith("set")) {
                int pos = dataType.IndexOf('(');
                if (pos > 0) {
                    length = dataType.Length - pos - 2;
                    dataType = "VARCHAR";
                }
            }

            // Only an enum or set without a parenthesised list reaches this block. With a positive
            // precision it becomes VARCHAR of that length. Otherwise it falls to the enum/set case
            // and returns notSupportedSubst.
            if (!IsSupportedMySqlType(dataType) && !dataType.StartsWith("tiny") && precision > 0) {
                length = precision;
                dataType = "VARCHAR".ToString();
            }

            switch (dataType) {
                case "binary":
                case "varbinary":
                case "blob":
                case "mediumblob":
                case "longblob":
                case "tinyblob":
                    return "BYTEA";

                case "mediumtext":
                case "longtext":
                    return "TEXT";

                case "enum":
                case "set":
                    return notSupportedSubst;

                case "tinytext":
                    // tinytext always gets VARCHAR length 255, whatever length came in.
                    length = 255;
                    return "VARCHAR";

                case "tinyint":
                case "year":
                    return "SMALLINT";

                case "mediumint":
                case "int":
                    return "INTEGER";

                case "datetime":
                    return "TIMESTAMP";

                default:
                    // Auto-increment columns are decided here, before the TEXT promotion, using
                    // the original source string for the integral test and the maximum value.
                    if (isAutoIncrement) {
                        if (DataTypesHelper.IsIntegralType(nativeDataType)) {
                            long maxValue = DataTypesHelper.GetMaxValueForDataType(nativeDataType);
                            // 2147483647 is Int32.MaxValue, so a type whose maximum exceeds it
                            // needs BIGSERIAL, while a smaller one fits SERIAL.
                            if (maxValue > 2147483647) {
                                return "BIGSERIAL";
                            }
                            return "SERIAL";
                        }
                        // A non-integral auto-increment type returns upper-cased here and never
                        // reaches the TEXT promotion below.
                        return dataType.ToUpper();
                    }
                    break;
            }

            // Only types that IsVarchar accepts are promoted. For example, varchar with length
            // 65535 exceeds 32767 and becomes TEXT with length -1.
            if ((length > MaxVarcharLength) && (DataTypesHelper.IsVarchar(nativeDataType))) {
                length = -1;
                return "TEXT";
            }

            // The result keeps the zerofill and unsigned stripping done above.
            return dataType.ToUpper();
        }

        /// <summary>
        /// Checks if data type provided is supported by SQL Server
        /// </summary>
        private bool IsSupportedSqlServerType(string nativeDataType) {
            // geometry and hierarchyid are reported unsupported here, yet ConvertFromSqlServer
            // still maps both to VARCHAR for a caller that converts anyway.
            string type = nativeDataType.ToLower();
            return !(type == "clr" || type == "cursor" || type == "sql_variant" || type == "table"
                     || type == "geometry" || type == "hierarchyid");
        }

        /// <summary>
        /// Convert a SQL Server data type to Greenplum one
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromSqlServer(string nativeDataType, string notSupportedSubst, bool isAutoIncrement,
                                            ref int length, ref Int16 precision, ref Int16 scale) {
            // Names are matched exactly after lower-casing. Cases that assign -1 drop the source
            // sizes, which the target type does not take.
            string dataType = nativeDataType.ToLower();
            switch (dataType) {
                case "binary":
                case "image":
                case "varbinary":
                    length = precision = scale = -1;
                    return "BYTEA";

                case "xml":
                case "ntext":
                case "text":
                    length = precision = scale = -1;
                    return "TEXT";

                case "clr":
                case "cursor":
                case "sql_variant":
                case "table":
                    // Only precision and scale are cleared here; length is returned as it came in.
                    precision = scale = -1;
                    return notSupportedSubst;

                case "uniqueidentifier":
                    // uniqueidentifier, hierarchyid and geometry get fixed VARCHAR lengths that
                    // replace any source length.
                    length = 39;
                    precision = scale = -1;
                    return "VARCHAR";

                case "hierarchyid":
                    length = 892;
                    precision = scale = -1;
                    return "VARCHAR";

                case "geometry":
                    length = 80;
                    precision = scale = -1;
                    return "VARCHAR";

                case "tinyint":
                    return "SMALLINT";

                case "datetime":
                case "datetime2":
                case "datetimeoffset":
                case "smalldatetime":
                    return "TIMESTAMP";

                case "money":
                    // Precision and scale are forced to 18 and 4, and smallmoney below to 12 and
                    // 4, so the caller receives them alongside NUMERIC.
                    precision = 18;
                    scale = 4;
                    return "NUMERIC";

                case "smallmoney":
                    precision = 12;
                    scale = 4;
                    return "NUMERIC";

                case "rowversion":
                case "timestamp":
                    return "BIGINT";

                default:
                    if (isAutoIncrement) {
                        if (DataTypesHelper.IsIntegralType(nativeDataType)) {
                            long maxValue = DataTypesHelper.GetMaxValueForDataType(nativeDataType);
                            if (maxValue > 2147483647) {
                                return "BIGSERIAL";
                            }
                            return "SERIAL";
                        }
                        // Unlike the MySQL path, this returns the original string upper-cased,
                        // with no attribute stripping.
                        return nativeDataType.ToUpper();
                    }
                    break;
            }

            // Same promotion as in the other converters, except that precision and scale are also
            // cleared to -1.
            if ((length > MaxVarcharLength) && (DataTypesHelper.IsVarchar(nativeDataType))) {
                length = precision = scale = -1;
                return "TEXT";
            }

            return nativeDataType.ToUpper();
        }

        /// <summary>
        /// Checks if a data type is supported by Teradata
        /// </summary>
        private bool IsSupportedTeradataType(string nativeDataType) {
            // Every interval type fails this check by prefix, but ConvertFromTeradata has no
            // interval case and would return such a type upper-cased.
            string type = nativeDataType.ToLower();
            return !(type == "udt" || type.StartsWith("interval"));
        }

        /// <summary>
        /// Convert a Teradata data type to Greenplum data type
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromTeradata(string nativeDataType, bool isAutoIncrement, string notSupportedSubst,
                                           ref int length) {
            // Only length can be rewritten on this path; sized names such as varbyte(10) miss the
            // exact cases and go to default.
            switch (nativeDataType.ToLower()) {
                case "clob":
                    return "TEXT";

                case "blob":
                case "byte":
                case "varbyte":
                case "graphic":
                case "vargraphic":
                case "long vargraphic":
                    return "BYTEA";

                // Teradata float becomes REAL.
                case "float":
                    return "REAL";

                case "udt":
                    return notSupportedSubst;

                case "byteint":
                    return "SMALLINT";

                default:
                    if (isAutoIncrement) {
                        if (DataTypesHelper.IsIntegralType(nativeDataType)) {
                            long maxValue = DataTypesHelper.GetMaxValueForDataType(nativeDataType);
                            if (maxValue > 2147483647) {
                                return "BIGSERIAL";
                            }

                            return "SERIAL";
                        }
                        return nativeDataType.ToUpper();
                    }
                    break;
            }

            // Same varchar-to-TEXT promotion as in the other converters; precision and scale are
            // not touched.
            if ((length > MaxVarcharLength) && (DataTypesHelper.IsVarchar(nativeDataType))) {
                length = -1;
                return "TEXT";
            }

            return nativeDataType.ToUpper();
        }
    }
}
