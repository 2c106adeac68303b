/*
 * Maps a column's data type from Teradata, SQL Server, MySQL or DB2 to a Netezza type name.
 * IsSupportedDataType and GetNativeType dispatch on the provider enum to private per-provider
 * checks and converters, and both throw ApplicationException for any other provider. Unlike the
 * Greenplum mapping, large-object and binary types are not converted: they return the caller's
 * notSupportedSubst. No converter here has auto-increment handling or a varchar-to-TEXT promotion.
 * Sizes come back through the ref parameters only on the SQL Server, MySQL and DB2 paths.
 */
using System;

namespace Nordemex.MPP.Common.TypesConversion
{
    /// <summary>
    /// Converts a datatype from one or another provider to Netezza RDBMS
    /// </summary>
    public class NetezzaTypeConvertor : DBTypeConvertor
    {
        /// <summary>
        /// Gets a maximum length of varchar
        /// </summary>
        public override int MaxVarcharLength
        {
            get
            {
                // Varchar length limit reported for Netezza; none of the converters in this class
                // compares against it.
                return 16000;
            }
        }

        /// <summary>
        /// Checks if data type is supported by all providers (for. ex. cursors are not allowed in teradat)
        /// </summary>
        public override bool IsSupportedDataType(string sourceDataType, int length, short precision, short scale, DatabaseUtils.DataProviderType sourceDbType)
        {
            // Four providers are accepted, DB2 included; any other value throws rather than
            // returning false.
            switch (sourceDbType)
            {
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return IsSupportedTeradataType(sourceDataType);

                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return IsSupportedSqlServerType(sourceDataType);

                case DatabaseUtils.DataProviderType.MySqlNative:
                    return IsSupportedMySqlType(sourceDataType);

                case DatabaseUtils.DataProviderType.DB2Native:
                    return IsSupportedDB2Type(sourceDataType);

                default:
                    throw new System.ApplicationException(System.String.Format("Data provider `{0}` is not supported.", sourceDbType));
            }
        }

        /// <summary>
        /// Converts data type from other providers
        /// </summary>
        /// <param name="isAutoIncrement">has a column the IDENTITY property</param>
        public override String GetNativeType(string sourceDataType,
                                            ref int length, ref Int16 precision, ref Int16 scale,
                                            bool isAutoIncrement, DatabaseUtils.DataProviderType sourceDbType,
                                            string notSupportedSubst)
        {
            // The Teradata converter takes no sizes, so length, precision and scale return
            // unchanged on that path.
            switch (sourceDbType)
            {
                case DatabaseUtils.DataProviderType.TeradataNative:
                    return ConvertFromTeradata(sourceDataType, notSupportedSubst);

                case DatabaseUtils.DataProviderType.SqlServerNative:
                    return ConvertFromSqlServer(sourceDataType, notSupportedSubst,
                                                ref length, ref precision, ref scale);

                case DatabaseUtils.DataProviderType.MySqlNative:
                    return ConvertFromMySql(sourceDataType, notSupportedSubst, ref length, ref precision, ref scale);

                case DatabaseUtils.DataProviderType.DB2Native:
                    return ConvertFromDB2(sourceDataType, notSupportedSubst, ref length, ref precision, ref scale);

                default:
                    throw new System.ApplicationException(System.String.Format("Data provider `{0}` is not supported.", sourceDbType));
            }
        }

        /// <summary>
        /// Checks if provided type is supported by DB2
        /// </summary>
        private bool IsSupportedDB2Type(string nativeDataType)
        {
            // This matches the DB2 case list in ConvertFromDB2 that returns notSupportedSubst.
            string type = nativeDataType.ToLower();
            return !(type == "binary" || type == "blob" || type == "clob" || type == "dbclob" || type == "graphic"
                     || type == "vargraphic" || type == "varbinary" || type == "xml" || type == "long varchar");
        }

        /// <summary>
        /// Converts a DB2 data type to Netezza one
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromDB2(string nativeDataType, string notSupportedSubst, ref int length, ref Int16 precision, ref Int16 scale)
        {
            // Matching is on exact lower-cased names; a sized form such as decfloat(16) misses
            // every case and returns upper-cased.
            string dataType = nativeDataType.ToLower();
            switch (dataType)
            {
                case "binary":
                case "blob":
                case "clob":
                case "dbclob":
                case "graphic":
                case "vargraphic":
                case "varbinary":
                case "xml":
                case "long varchar":
                    // Precision and scale are cleared, but length is left as the caller passed it.
                    precision = scale = -1;
                    return notSupportedSubst;

                case "decfloat":
                    // decfloat becomes FLOAT with no precision or scale.
                    precision = scale = -1;
                    return "FLOAT";

                case "datetime":
                    return "DATE";

                // rowid is carried as BIGINT.
                case "rowid":
                    return "BIGINT";

                default:
                    return nativeDataType.ToUpper();
            }
        }

        /// <summary>
        /// Checks if provided type is supported by MySql
        /// </summary>
        private bool IsSupportedMySqlType(string nativeDataType)
        {
            // These are prefix tests, so sized forms such as varbinary(16) also count as
            // unsupported, while tinyblob and tinytext pass because they do not start with any
            // listed prefix.
            string type = nativeDataType.ToLower();
            return !(type.StartsWith("set") || type.StartsWith("enum") || type.StartsWith("binary")
                    || type.StartsWith("varbinary") || type.StartsWith("blob") || type.StartsWith("mediumblob")
                    || type.StartsWith("longblob") || type.StartsWith("text") || type.StartsWith("mediumtext")
                    || type.StartsWith("longtext"));
        }

        /// <summary>
        /// Converts a MySql data type to Netezza one
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromMySql(string nativeDataType, string notSupportedSubst, ref int length, ref Int16 precision, ref Int16 scale)
        {
            string dataType = nativeDataType.ToLower();

            // Attributes are stripped first, so "int unsigned zerofill" reduces to "int" and
            // returns INTEGER.
            if (dataType.Contains("zerofill"))
            {
                dataType = dataType.Replace("zerofill", String.Empty).Trim();
            }

            if (dataType.Contains("unsigned"))
            {
                dataType = dataType.Replace("unsigned", String.Empty).Trim();
            }

            // An enum or set list becomes VARCHAR sized from the text inside the parentheses: for
            // enum('a','b') the length is 13 - 4 - 2 = 7.
            if (dataType.StartsWith("enum") || dataType.StartsWith("set"))
            {
                int pos = dataType.IndexOf('(');
                if (pos > 0)
                {
                    length = dataType.Length - pos - 2;
                    dataType = "VARCHAR";
                }
            }

            // An unsupported type with a positive precision becomes VARCHAR of that length. For
            // example, text with precision 500 yields VARCHAR with length 500. With precision 0,
            // text reaches the case below and returns notSupportedSubst.
            if (!IsSupportedMySqlType(dataType) && !dataType.StartsWith("tiny") && precision > 0)
            {
                length = precision;
                dataType = "VARCHAR".ToString();
            }

            // Any remaining large-object, binary, enum or set name is substituted rather than
            // mapped.
            switch (dataType)
            {
                case "binary":
                case "varbinary":
                case "blob":
                case "mediumblob":
                case "longblob":
                case "text":
                case "mediumtext":
                case "longtext":
                case "enum":
                case "set":
                    return notSupportedSubst;

                case "tinyblob":
                case "tinytext":
                    // tinyblob and tinytext become VARCHAR with length 255 instead of being
                    // substituted.
                    length = 255;
                    return "VARCHAR";

                case "bit":
                    return "BOOLEAN";

                case "mediumint":
                case "int":
                    return "INTEGER";

                case "year":
                    return "SMALLINT";

                case "datetime":
                    return "DATE";

                case "tinyint":
                    // tinyint maps to Netezza's one-byte BYTEINT, and bit above to BOOLEAN.
                    return "BYTEINT";

                default:
                    // Names with sizes or other text, such as int(11), arrive here and are only
                    // upper-cased.
                    return dataType.ToUpper();
            }
        }

        /// <summary>
        /// Checks if data type provided is supported by SQL Server
        /// </summary>
        private bool IsSupportedSqlServerType(string nativeDataType)
        {
            string type = nativeDataType.ToLower();
            // text and ntext are not in this list, although ConvertFromSqlServer substitutes them.
            return !(type == "binary" || type == "image" || type == "clr" || type == "cursor" || type == "sql_variant"
                    || type == "table" || type == "varbinary" || type == "xml" || type == "geometry" || type == "hierarchyid");
        }

        /// <summary>
        /// Convert a SQL Server data type to Netezza one
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromSqlServer(string nativeDataType, string notSupportedSubst,
                                            ref int length, ref Int16 precision, ref Int16 scale)
        {
            // No auto-increment branch exists here, so identity columns keep their source type
            // name.
            string dataType = nativeDataType.ToLower();
            switch (dataType)
            {
                case "binary":
                case "image":
                case "clr":
                case "cursor":
                case "sql_variant":
                case "table":
                case "varbinary":
                case "xml":
                    // Precision and scale are cleared and length is kept as given.
                    precision = scale = -1;
                    return notSupportedSubst;

                case "uniqueidentifier":
                    // uniqueidentifier, hierarchyid and geometry get fixed VARCHAR lengths that
                    // replace the source length.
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

                case "bit":
                    return "BOOLEAN";

                case "datetime":
                case "datetime2":
                case "datetimeoffset":
                case "smalldatetime":
                    return "DATE";

                // Precision and scale are left as the caller passed them, unlike the Greenplum
                // mapping, which sets them.
                case "money":
                case "smallmoney":
                    return "NUMERIC";

                // Both text types are substituted here, while IsSupportedSqlServerType reports
                // them as supported.
                case "ntext":
                case "text":
                    precision = scale = -1;
                    return notSupportedSubst;

                case "rowversion":
                case "timestamp":
                    return "BIGINT";

                case "tinyint":
                    return "BYTEINT";

                default:
                    // Unmatched names are returned upper-cased with the sizes untouched.
                    return nativeDataType.ToUpper();
            }
        }

        /// <summary>
        /// Checks if a data type is supported by Teradata
        /// </summary>
        private bool IsSupportedTeradataType(string nativeDataType)
        {
            string type = nativeDataType.ToLower();
            // Contains("graphic") also covers vargraphic and long vargraphic, and the prefix tests
            // catch sized forms such as varbyte(10).
            return !(type == "blob" || type == "clob" || type == "byte" || type.StartsWith("varbyte")
                     || type.StartsWith("graphic") || type.Contains("graphic") || type == "udt");
        }

        /// <summary>
        /// Convert a Teradata data type to Netezza data type
        /// </summary>
        /// <param name="notSupportedSubst">What to use if a data type isn't supported</param>
        private string ConvertFromTeradata(string nativeDataType, string notSupportedSubst)
        {
            // Only exact names match, so varbyte(10) misses the substitution list and returns as
            // VARBYTE(10).
            switch (nativeDataType.ToLower())
            {
                case "blob":
                case "clob":
                case "byte":
                case "varbyte":
                case "graphic":
                case "vargraphic":
                case "long vargraphic":
                case "udt":
                    return notSupportedSubst;

                case "timestamp with time zone":
                    // This result is lower case, unlike the other fixed names returned by these
                    // converters.
                    return "timetz";

                default:
                    return nativeDataType.ToUpper();
            }
        }
    }
}
