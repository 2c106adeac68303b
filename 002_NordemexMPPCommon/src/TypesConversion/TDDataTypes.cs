using System;
using System.Collections.Generic;

namespace Nordemex.MPP.Common.TypesConversion
{
    /// <summary>
    /// Contains information about Teradata data types
    /// </summary>
    public class TDDataTypes
    {
        /// <summary>
        /// Filled once by Initialize; every lookup goes through CodeToDataType, which calls
        /// Initialize first.
        /// </summary>
        private static Dictionary<string, string> abbreviations = new Dictionary<string, string>();

        /// <summary>
        /// Set once the table has been completely filled.
        /// </summary>
        private static volatile bool initialized;

        /// <summary>
        /// Initializes static variables of the class
        /// </summary>
        public static void Initialize()
        {
            // Double-checked fill: the outer test skips the lock once filled, and the inner test
            // stops a second thread from filling again. The outer test passes only after the
            // table has been completely filled.
            if (!initialized)
            {
                lock (abbreviations)
                {
                    if (abbreviations.Count == 0)
                    {
                        // "(n" marks a length or precision slot and ",m" or "(m" marks a scale
                        // slot; HasScale, HasPrecision and FormatDataTypeFromCode find the slots
                        // by these markers.
                        abbreviations["BF"] = "BYTE(n)";
                        abbreviations["BO"] = "BLOB(n)";
                        abbreviations["BV"] = "VARBYTE(n)";

                        abbreviations["CF"] = "CHAR(n)";
                        abbreviations["CO"] = "CLOB";
                        abbreviations["CV"] = "VARCHAR(n)";

                        //Byte integer
                        abbreviations["I1"] = "BYTEINT";

                        //Short integer
                        abbreviations["I2"] = "SMALLINT";

                        abbreviations["I"] = "INTEGER";
                        abbreviations["I8"] = "BIGINT";

                        abbreviations["D"] = "DECIMAL(n,m)";
                        abbreviations["F"] = "FLOAT(n)";

                        abbreviations["GF"] = "GRAPHIC(n)";
                        abbreviations["GV"] = "VARGRAPHIC(n)";

                        //Intervals
                        abbreviations["DY"] = "INTERVAL DAY(n)";
                        abbreviations["DH"] = "INTERVAL DAY(n) TO HOUR";
                        abbreviations["DM"] = "INTERVAL DAY(n) TO MINUTE";
                        abbreviations["DS"] = "INTERVAL DAY(n) TO SECOND(,m)";

                        abbreviations["HR"] = "INTERVAL HOUR(n)";
                        abbreviations["HM"] = "INTERVAL HOUR(n) TO MINUTE";
                        abbreviations["HS"] = "INTERVAL HOUR(n) TO SECOND(,m)";

                        abbreviations["MI"] = "INTERVAL MINUTE(n)";
                        abbreviations["MS"] = "INTERVAL MINUTE(n) TO SECOND(,m)";

                        abbreviations["SC"] = "INTERVAL SECOND(n,m)";

                        abbreviations["MO"] = "INTERVAL MONTH";

                        abbreviations["YR"] = "INTERVAL YEAR(n)";
                        abbreviations["YM"] = "INTERVAL YEAR(n) TO MONTH";
                        //end Intervals              

                        abbreviations["DA"] = "DATE";

                        abbreviations["SZ"] = "TIMESTAMP(n) WITH TIME ZONE";
                        abbreviations["TS"] = "TIMESTAMP(n)";

                        abbreviations["TZ"] = "TIME(n) WITH TIME ZONE";
                        abbreviations["AT"] = "TIME(n)";

                        abbreviations["UT"] = "UDT";
                        initialized = true;
                    }
                }
            }
        }

        /// <summary>
        /// Checks if this type has a scale parameter
        /// </summary>
        public static bool HasScale(string dataType)
        {
            bool res = !String.IsNullOrEmpty(dataType);
            if (res)
            {
                // Tests for the "(n" marker, which FormatDataTypeFromCode uses as the
                // length/precision slot, despite the method name.
                res = (dataType.IndexOf("(n", StringComparison.OrdinalIgnoreCase) > -1);
            }
            return res;
        }

        /// <summary>
        /// Checks if this type has a precision parameter
        /// </summary>
        public static bool HasPrecision(string dataType)
        {
            bool res = !String.IsNullOrEmpty(dataType);
            if (res)
            {
                // Tests for the ",m" or "(m" markers, the slot used for scale.
                res = (dataType.IndexOf(",m", StringComparison.OrdinalIgnoreCase) > -1
                || dataType.IndexOf("(m", StringComparison.OrdinalIgnoreCase) > -1);
            }
            return res;
        }

        /// <summary>
        /// Gets a default precision for a data type provided
        /// </summary>
        public static short GetDefaultPrecision(string dataCode, string dataType, out short defScale)
        {
            // -1 means no default; only intervals ending in SECOND set a default scale.
            defScale = -1;
            // Expects the bare type name, since only its prefix is checked.
            string dtype = dataType.ToUpper();
            if (dtype.StartsWith("TIME"))
            {
                //In Teradata=The fractional seconds precision for a TIME value specifies the number of
                //digits to the right of the decimal point in the seconds part of TIME. 
                //The valid range is zero to six. When omitted, fractional seconds precision is 6.
                return 6;//time(6)
            }
            if (dtype.StartsWith("INTERVAL"))
            {
                // In Teradata
                //The leading field precision (specified in parentheses after the first 
                //interval qualifier) specifies the number of digits in the leading field 
                //of the INTERVAL value. The valid range for leading field precision is 1 to 9.
                //The default is 2.
                switch (dataCode.ToLower())
                {
                    case "yr":
                    case "ym":
                    case "mo":

                    case "dy":
                    case "dh":
                    case "dm":

                    case "hr":
                    case "hm":

                    case "mi":
                        return 2;
                    case "ds":
                    case "hs":
                    case "ms":
                    case "sc":
                        //  The fractional seconds precision for an INTERVAL value 
                        //specifies the number of digits to the right of the decimal point in the SECOND
                        //field of the INTERVAL value. The valid range for 
                        //fractional seconds precision is 0 to 6. The default is 6. 
                        //You can specify the fractional seconds precision only when the last keyword in the interval qualifier is SECOND.
                        defScale = 6;
                        return 2;
                }
            }

            return -1;
        }

        /// <summary>
        /// Format data type from its internal code
        /// </summary>
        public static string FormatDataTypeFromCode(string code, int length, short precision, short scale)
        {
            string result = String.Empty;

            result = CodeToDataType(code, false);

            // A scale without a precision is treated as the precision: precision -1 and scale 3
            // become precision 3 and scale -1.
            if (precision < 0 && scale > 0)
            {
                precision = scale;
                scale = -1;
            }

            short defaultScale;
            short defPrecision = GetDefaultPrecision(code, GetBareDataType(result), out defaultScale);

            // Values equal to the defaults are dropped so they are not written out; e.g. INTERVAL
            // DAY(2) TO SECOND(6) formats as INTERVAL DAY TO SECOND.
            if (precision == defPrecision
                && (scale < 0 || scale == defaultScale))
            {
                if (DataTypesHelper.IsTemporalType(result, DatabaseUtils.DataProviderType.None) || DataTypesHelper.IsNumericType(result))
                {
                    length = -1;
                }
                precision = -1;
            }

            bool zeroFraction = precision == 0 && result.StartsWith("TIME", StringComparison.OrdinalIgnoreCase);
            if (length > 0 || precision > 0 || zeroFraction)
            {
                int pos = result.IndexOf("(n", System.StringComparison.OrdinalIgnoreCase);
                if (pos > -1)
                {
                    // Replaces the 'n' after '(' with the number; precision wins over length when
                    // both are positive.
                    result = result.Remove(pos + 1, 1).Insert(pos + 1, precision > 0 || zeroFraction ? precision.ToString() : length.ToString());
                }

                if (scale >= 0)
                {
                    bool commaSep = true;
                    pos = result.IndexOf(",m", System.StringComparison.OrdinalIgnoreCase);
                    if (pos < 0)
                    {
                        commaSep = false;
                        pos = result.IndexOf("(m", System.StringComparison.OrdinalIgnoreCase);
                    }
                    else if (pos > 1 && result[pos - 1] == '(')
                    {
                        result = result.Remove(pos, 1);
                        commaSep = false;
                        pos--;
                    }

                    if (pos > 0)
                    {
                        // After a comma a space is added: "DECIMAL(n,m)" with 10 and 2 becomes
                        // "DECIMAL(10, 2)".
                        result = result.Remove(pos + 1, 1).Insert(pos + 1, (commaSep ? " " : String.Empty) + scale.ToString());
                    }
                }
                else
                {
                    result = result.Replace(",m", String.Empty).Replace("(m", "(");
                }
            }
            else
            {
                // With no sizes to write, every parenthesised part is removed.
                result = GetBareDataType(result);
            }

            // Leftover empty parameter lists are removed when a slot was not filled.
            return result.Replace("()", String.Empty).Replace("(,)", String.Empty);
        }

        /// <summary>
        /// Gets a data type without all additional parameters inside ()
        /// </summary>
        public static string GetBareDataType(string dataType)
        {
            string result = dataType;

            if (!String.IsNullOrEmpty(result))
            {
                int start = result.IndexOf('(');
                while (start > -1)
                {
                    int finish = result.IndexOf(')', start);
                    // An unclosed '(' removes everything to the end of the string.
                    if (finish < start) finish = result.Length;

                    result = result.Remove(start, finish - start + 1);

                    start = result.IndexOf('(');
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if a data type code applicable to identity
        /// </summary>
        public static bool IsIdentity(string idColType)
        {
            // Compared case-insensitively; only the codes GA and GD count as identity.
            return (String.Compare(idColType, "GA", true) == 0 || String.Compare(idColType, "GD", true) == 0);
        }

        /// <summary>
        /// Checks if a data type provided is a UDT
        /// </summary>
        public static bool IsUserDefinedType(string dataType)
        {
            return (String.Compare(dataType, "UDT", true) == 0);
        }

        /// <summary>
        /// Gets a maximum possible value that can be stored in a data type
        /// </summary>
        /// <param name="dataTypeName">Bare data type name</param>
        public static long GetMaxValueForDataType(string dataTypeName)
        {
            // Names not listed give long.MaxValue, so unknown types count as 64-bit.
            long res = long.MaxValue;

            switch (dataTypeName.ToUpper())
            {
                case "BYTEINT":
                    res = 0x7F;
                    break;
                case "SMALLINT":
                    res = 0x7FFF;
                    break;
                case "INTEGER":
                    res = 0x7FFFFFFF;
                    break;
            }

            return res;
        }

        /// <summary>
        /// Converts a value provided that can be a data type code to a data type
        /// </summary>
        public static string CodeToDataType(string code)
        {
            return CodeToDataType(code, true);
        }

        /// <summary>
        /// Converts a value provided that can be a data type code to a data type
        /// </summary>
        public static string CodeToDataType(string code, bool getBareType)
        {
            string dataType = String.Empty;

            if (!String.IsNullOrEmpty(code))
            {
                Initialize();
                // Codes are trimmed and upper-cased before lookup, so " i1" finds BYTEINT.
                if (abbreviations.TryGetValue(code.Trim().ToUpper(), out dataType))
                {
                    if (getBareType) dataType = GetBareDataType(dataType);
                }
            }

            // Null, empty or unknown codes all map to UDT, never to an empty string.
            if (String.IsNullOrEmpty(dataType)) dataType = "UDT";

            return dataType;
        }
    }
}
