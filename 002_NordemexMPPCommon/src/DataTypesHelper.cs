/*
 * Keeps per-database tables of SQL data types and answers questions about them: lookup by numeric
 * ID or by name, formatting a type with precision and scale, parsing those back out of a type
 * string, classifying names as string, integral, numeric, temporal or boolean, and estimating
 * storage sizes. Each provider family has a static array of DataTypeInfo entries. The static
 * constructor copies each array into an ID-keyed dictionary, and the Greenplum dictionary also
 * gets an array variant of every entry. GetDataTypesFor and GetDataTypeListFor pick the array or
 * dictionary for a DataProviderType, falling back to the Netezza tables, and the lookup and
 * formatting methods start from one of them. The last region maps .NET types to a provider's SQL
 * type string by combining these pieces.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Nordemex.MPP.Common
{
	public static class DataTypesHelper
	{
		/// <summary>
		/// Bounds of a signed 24-bit integer (2^23 - 1 and -2^23). GetMinDataTypeForValue uses them
		/// to decide when MEDIUMINT is enough on MySQL, and GetMaxValueForDataType returns the same
		/// maximum for MEDIUMINT.
		/// </summary>
		public const int MaxMediumIntValue = 8388607;
		public const int MinMediumIntValue = -8388608;
		/// <summary>
		/// ID of the variable-length string entry in every list below (VARCHAR, or STRING for
		/// Hive). SysToDataType finds the string type through this ID rather than by name, and
		/// FieldType.VarChar is bound to it.
		/// </summary>
		public const int VarcharDataTypeID = 32;
        public const int TableDataTypeID = 999;

        /// <summary>
        /// ID-keyed lookup tables, one per provider family, filled by the static constructor from
        /// the arrays at the end of the class. The arrays keep display order, while these give
        /// direct lookup by ID. The Greenplum table also holds the array twins, which its array
        /// lacks.
        /// </summary>
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListNetezza;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListMSSQL;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListGreenplum;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListTeradata;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListDB2;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListMySql;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListParAccel;
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListHive;

        #region DataTypesHelper

        /// <summary>
        /// Static field initializers run before this body, so the arrays are already built here.
        /// Assigning through the indexer means a repeated Index in an array keeps the later entry
        /// instead of throwing.
        /// </summary>
        static DataTypesHelper()
        {
            dataTypeListNetezza = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListMSSQL = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListGreenplum = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListTeradata = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListDB2 = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListMySql = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListParAccel = new Dictionary<int, DataTypesHelper.DataTypeInfo>();
            dataTypeListHive = new Dictionary<int, DataTypesHelper.DataTypeInfo>();

            foreach (DataTypesHelper.DataTypeInfo item in dataTypesNetezza)
            {
                dataTypeListNetezza[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesMSSQL)
            {
                dataTypeListMSSQL[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesGreenplum)
            {
                dataTypeListGreenplum[item.Index] = item;
            }
            // Adds an array twin of every Greenplum entry, keyed at Index + 100000 with "[]"
            // appended to the name. For example, INTEGER (10) gives INTEGER[] (100010), and the
            // empty entry at 0 gets a twin too. GetDataType(string) relies on this offset when it
            // resolves array names.
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesGreenplum)
            {
                DataTypesHelper.DataTypeInfo itemArray = new DataTypesHelper.DataTypeInfo(item.Index + 100000, string.Concat(item.Name, "[]"), item.HasPrecision, item.HasScale, item.CanBeAnyLength);
                dataTypeListGreenplum[itemArray.Index] = itemArray;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesTeradata)
            {
                dataTypeListTeradata[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesDB2)
            {
                dataTypeListDB2[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesMySql)
            {
                dataTypeListMySql[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesParAccel)
            {
                dataTypeListParAccel[item.Index] = item;
            }
            foreach (DataTypesHelper.DataTypeInfo item in dataTypesHive)
            {
                dataTypeListHive[item.Index] = item;
            }
        }

        /// <summary>
        /// Maps a provider to its dictionary. The Greenplum family and PostgreSQLNative share one,
        /// ParAccel and Redshift share one, and any provider not named here gets the Netezza
        /// dictionary. This chain must match GetDataTypesFor so that the array and the dictionary
        /// for a provider hold the same types.
        /// </summary>
        private static Dictionary<int, DataTypesHelper.DataTypeInfo> GetDataTypeListFor(DatabaseUtils.DataProviderType providerType)
        {
            Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeInfos = dataTypeListNetezza;
            DatabaseUtils.DataProviderType dataProviderType = providerType;
            if (dataProviderType == DatabaseUtils.DataProviderType.SqlServerNative)
            {
                dataTypeInfos = dataTypeListMSSQL;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.GreenplumODBC || dataProviderType == DatabaseUtils.DataProviderType.GreenplumOleDb || dataProviderType == DatabaseUtils.DataProviderType.GreenplumNative || dataProviderType == DatabaseUtils.DataProviderType.PostgreSQLNative)
            {
                dataTypeInfos = dataTypeListGreenplum;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.TeradataNative)
            {
                dataTypeInfos = dataTypeListTeradata;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.DB2Native)
            {
                dataTypeInfos = dataTypeListDB2;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.MySqlNative)
            {
                dataTypeInfos = dataTypeListMySql;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.ParAccelODBC || dataProviderType == DatabaseUtils.DataProviderType.Redshift || dataProviderType == DatabaseUtils.DataProviderType.ParAccelNative)
            {
                dataTypeInfos = dataTypeListParAccel;
            }
            else if (dataProviderType == DatabaseUtils.DataProviderType.HiveODBC || dataProviderType == DatabaseUtils.DataProviderType.HiveNative)
            {
                dataTypeInfos = dataTypeListHive;
            }
            return dataTypeInfos;
        }

        /// <summary>
        /// Returns the provider's array in its declared order, with the same provider grouping and
        /// Netezza fallback as GetDataTypeListFor. The Greenplum array has no "[]" twins; those
        /// exist only in the dictionary.
        /// </summary>
        public static DataTypesHelper.DataTypeInfo[] GetDataTypesFor(DatabaseUtils.DataProviderType providerType)
		{
			DataTypesHelper.DataTypeInfo[] dataTypeInfoArray = dataTypesNetezza;
			DatabaseUtils.DataProviderType dataProviderType = providerType;
			if (dataProviderType == DatabaseUtils.DataProviderType.SqlServerNative)
			{
				dataTypeInfoArray = dataTypesMSSQL;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.GreenplumODBC || dataProviderType == DatabaseUtils.DataProviderType.GreenplumOleDb || dataProviderType == DatabaseUtils.DataProviderType.GreenplumNative || dataProviderType == DatabaseUtils.DataProviderType.PostgreSQLNative)
			{
				dataTypeInfoArray = dataTypesGreenplum;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.TeradataNative)
			{
				dataTypeInfoArray = dataTypesTeradata;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.DB2Native)
			{
				dataTypeInfoArray = dataTypesDB2;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.MySqlNative)
			{
				dataTypeInfoArray = dataTypesMySql;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.ParAccelODBC || dataProviderType == DatabaseUtils.DataProviderType.Redshift || dataProviderType == DatabaseUtils.DataProviderType.ParAccelNative)
			{
				dataTypeInfoArray = dataTypesParAccel;
			}
			else if (dataProviderType == DatabaseUtils.DataProviderType.HiveODBC || dataProviderType == DatabaseUtils.DataProviderType.HiveNative)
			{
				dataTypeInfoArray = dataTypesHive;
			}
			return dataTypeInfoArray;
		}

		/// <summary>
		/// Exact lookup by ID in the provider's dictionary; an ID absent from it yields null. Array
		/// IDs such as 100010 resolve only for the Greenplum family.
		/// </summary>
		public static DataTypesHelper.DataTypeInfo GetDataType(int dataTypeID, DatabaseUtils.DataProviderType providerType)
		{
			DataTypesHelper.DataTypeInfo dataType = null;
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor != null)
			{
				dataTypeListFor.TryGetValue(dataTypeID, out dataType);
			}
			return dataType;
		}

		/// <summary>
		/// Resolves a bare type name, without a parenthesized length, by taking the first
		/// dictionary entry in enumeration order that matches. An entry matches when its name
		/// equals the input ignoring case, or when a fixed alias pair maps the input to it. Aliases
		/// go from the input spelling to the stored name: CHARACTER VARYING to VARCHAR, NATIONAL
		/// CHARACTER VARYING to NVARCHAR, CHARACTER to CHAR, NATIONAL CHARACTER to NCHAR, DOUBLE
		/// PRECISION to DOUBLE, INT to INTEGER and NATIONAL TEXT to NTEXT.
		/// </summary>
		public static DataTypesHelper.DataTypeInfo GetDataType(string dataType, DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor != null)
			{
                KeyValuePair<int, DataTypesHelper.DataTypeInfo> keyValuePair = dataTypeListFor.FirstOrDefault<KeyValuePair<int, DataTypesHelper.DataTypeInfo>>((KeyValuePair<int, DataTypesHelper.DataTypeInfo> t) =>
				{
					if (string.Compare(t.Value.Name, dataType, true) != 0)
					{
						if (string.Compare(dataType, "CHARACTER VARYING", true) != 0 || string.Compare(t.Value.Name, "varchar", true) != 0)
						{
							if (string.Compare(dataType, "NATIONAL CHARACTER VARYING", true) != 0 || string.Compare(t.Value.Name, "nvarchar", true) != 0)
							{
								if (string.Compare(dataType, "CHARACTER", true) != 0 || string.Compare(t.Value.Name, "char", true) != 0)
								{
									if (string.Compare(dataType, "NATIONAL CHARACTER", true) != 0 || string.Compare(t.Value.Name, "nchar", true) != 0)
									{
										if (string.Compare(dataType, "DOUBLE PRECISION", true) != 0 || string.Compare(t.Value.Name, "double", true) != 0)
										{
											if (string.Compare(dataType, "INT", true) != 0 || string.Compare(t.Value.Name, "integer", true) != 0)
											{
												// BYTEINT and TINYINT are aliased in both
												// directions, so on Netezza TINYINT finds BYTEINT
												// (ID 4) and on SQL Server BYTEINT finds TINYINT (ID
												// 4).
												if (string.Compare(dataType, "BYTEINT", true) != 0 || string.Compare(t.Value.Name, "tinyint", true) != 0)
												{
													if (string.Compare(dataType, "TINYINT", true) != 0 || string.Compare(t.Value.Name, "byteint", true) != 0)
													{
														if (string.Compare(dataType, "NATIONAL TEXT", true) != 0 || string.Compare(t.Value.Name, "ntext", true) != 0)
														{
															return false;
														}
														else
														{
															return true;
														}
													}
													else
													{
														return true;
													}
												}
												else
												{
													return true;
												}
											}
											else
											{
												return true;
											}
										}
										else
										{
											return true;
										}
									}
									else
									{
										return true;
									}
								}
								else
								{
									return true;
								}
							}
							else
							{
								return true;
							}
						}
						else
						{
							return true;
						}
					}
					else
					{
						return true;
					}
				});
				// A name ending in "[]" with no direct match is retried without the suffix. When
				// the element type resolves, the result is its twin at Index + 100000. For
				// Greenplum, INT[] fails directly, INT resolves through its alias to INTEGER (10),
				// and 100010 gives INTEGER[]. For providers without twins the second lookup yields
				// null.
				if (keyValuePair.Value == null && dataType.EndsWith("[]"))
                {
					DataTypesHelper.DataTypeInfo dataTypeInfo = DataTypesHelper.GetDataType(dataType.Substring(0, dataType.Length - 2), providerType);
                    if(dataTypeInfo != null)
                    {
                        return DataTypesHelper.GetDataType(dataTypeInfo.Index + 100000, providerType);
                    }
                }
                // A default KeyValuePair has a null Value, so no match returns null.
                return keyValuePair.Value;
			}
			return null;
		}

		/// <summary>
		/// Appends one row per entry of the provider's array, in array order, holding Index, Name,
		/// HasPrecision and HasScale, so the table must already have columns that accept these four
		/// values in that order. The empty entry at ID 0 is added only when allowNone is true. The
		/// REFTABLE entry at ID 101, present only in the Netezza list, is added only when
		/// allowRefTable is true. Every other entry is always added, and existing rows stay in
		/// place.
		/// </summary>
		public static void PopulateDataTypes(DataTable table, bool allowNone, bool allowRefTable, DatabaseUtils.DataProviderType providerType)
		{
			DataTypesHelper.DataTypeInfo[] dataTypesFor = DataTypesHelper.GetDataTypesFor(providerType);
			if (dataTypesFor != null)
			{
				DataTypesHelper.DataTypeInfo[] dataTypeInfoArray = dataTypesFor;
				for (int i = 0; i < dataTypeInfoArray.Length; i++)
				{
					DataTypesHelper.DataTypeInfo dataTypeInfo = dataTypeInfoArray[i];
					bool flag = true;
					if (dataTypeInfo.IsNone)
					{
						flag = allowNone;
					}
					if (dataTypeInfo.IsRefTable)
					{
						flag = allowRefTable;
					}
					if (flag)
					{
						table.Rows.Add(new object[] { dataTypeInfo.Index, dataTypeInfo.Name, dataTypeInfo.HasPrecision, dataTypeInfo.HasScale });
					}
				}
			}
		}

		/// <summary>
		/// Same as the four-argument overload with allowRefTable false, so REFTABLE is never listed
		/// through this one.
		/// </summary>
		public static void PopulateDataTypes(DataTable table, bool allowNone, DatabaseUtils.DataProviderType providerType)
		{
			DataTypesHelper.PopulateDataTypes(table, allowNone, false, providerType);
		}

		/// <summary>
		/// True only when the ID exists for the provider, the type takes a precision, and length is
		/// zero or negative, that is, a length-capable type given no length. For VARCHAR (32),
		/// length 0 gives true and 50 gives false. INTEGER gives false for any length because it
		/// has no precision, and an unknown ID also gives false.
		/// </summary>
		public static bool IsGenericDataType(int dataTypeID, int length, DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor != null && dataTypeListFor.ContainsKey(dataTypeID))
			{
				DataTypesHelper.DataTypeInfo item = dataTypeListFor[dataTypeID];
				if (item.HasPrecision)
				{
					return (length > 0 ? false : true);
				}
			}
			return false;
		}

		/// <summary>
		/// Builds the SQL text of a type from its ID. It writes the stored name, then the quoted
		/// table name in parentheses for REFTABLE, or (precision) or (precision, scale) for types
		/// that take a precision. Scale is written only when the type has one and it is zero or
		/// more. So DECIMAL with 10 and 2 gives DECIMAL(10, 2), DECIMAL with 10 and -1 gives
		/// DECIMAL(10), and VARCHAR with 50 and 3 gives VARCHAR(50). An unknown ID gives an empty
		/// string.
		/// </summary>
		public static string FormatDataType(int dataTypeID, int precision, int scale, bool allowAny, string refTableName, DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor == null || !dataTypeListFor.ContainsKey(dataTypeID))
			{
				return string.Empty;
			}
			else
			{
				System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
				DataTypesHelper.DataTypeInfo item = dataTypeListFor[dataTypeID];
				stringBuilder.Append(item.Name);
				if (item.IsRefTable)
				{
					stringBuilder.AppendFormat("({0})", SqlUtils.GetQuotedIdentifier(refTableName, false, false, false));
				}
				else if (item.HasPrecision)
				{
					if (precision > 0)
					{
						// For Greenplum and PostgreSQL temporal names containing " WITH", the
						// precision goes before that suffix. For example, "TIMESTAMP WITH TIME
						// ZONE" with 3 becomes "TIMESTAMP(3) WITH TIME ZONE".
						if ((providerType == DatabaseUtils.DataProviderType.GreenplumNative || providerType == DatabaseUtils.DataProviderType.GreenplumODBC || providerType == DatabaseUtils.DataProviderType.GreenplumOleDb || providerType == DatabaseUtils.DataProviderType.PostgreSQLNative)
							&& DataTypesHelper.IsTemporalType(item.Name, providerType) && item.Name.IndexOf(" WITH", StringComparison.InvariantCultureIgnoreCase) > 0)
						{
							// The name was already appended above, so the builder is cleared
							// before the name is split around its " WITH" suffix.
							stringBuilder.Remove(0, stringBuilder.Length);
							int num = item.Name.IndexOf(" WITH", StringComparison.InvariantCultureIgnoreCase);
							stringBuilder.Append(item.Name.Substring(0, num));
							stringBuilder.AppendFormat("({0}){1}", precision, item.Name.Substring(num));
						}
						else
						{
							stringBuilder.AppendFormat("({0}", precision);
							if (item.HasScale && scale >= 0)
							{
								stringBuilder.AppendFormat(", {0}", scale);
							}
							stringBuilder.Append(")");
						}
					}
					else if (allowAny && item.CanBeAnyLength)
					{
						// When no precision is given, a type marked CanBeAnyLength gets an
						// open-ended length if allowAny is set: (MAX) on SQL Server and (ANY)
						// elsewhere, as in NVARCHAR(MAX) or VARCHAR(ANY). ExtractPrecionsAndScale
						// reads both forms back. Otherwise the bare name is returned.
						DatabaseUtils.DataProviderType dataProviderType = providerType;
						if (dataProviderType == DatabaseUtils.DataProviderType.SqlServerNative)
						{
							stringBuilder.Append("(MAX)");
						}
						else
						{
							stringBuilder.Append("(ANY)");
						}
					}
				}
				return stringBuilder.ToString();
			}
		}

		/// <summary>
		/// Overload for types other than REFTABLE; an empty table name is passed through.
		/// </summary>
		public static string FormatDataType(int dataTypeID, int precision, int scale, bool allowAny, DatabaseUtils.DataProviderType providerType)
		{
			return DataTypesHelper.FormatDataType(dataTypeID, precision, scale, allowAny, string.Empty, providerType);
		}

		/// <summary>
		/// Splits a type string such as "DECIMAL(10, 2)" into precision 10, scale 2 and bare name
		/// "DECIMAL", and returns true on success. Precision and scale start at -1 and the bare
		/// name starts as the input, so a string without parentheses, or one starting with '(',
		/// returns false with those values. A '*' precision reads as 18, ANY as 64000 and MAX as
		/// -1; ANY and MAX return with scale -1. A precision of zero, or one that fails to parse,
		/// returns false with precision 0 but the bare name already stripped.
		/// </summary>
		public static bool ExtractPrecionsAndScale(string dataTypeName, out int precision, out int scale, out string bareDataTypeName)
		{
			bareDataTypeName = dataTypeName;
			precision = scale = -1;
			int num = dataTypeName.IndexOf('(');
			int num1 = (num > 0 ? dataTypeName.IndexOf(')', num) : -1);
			if (num > -1 && num1 > num)
			{
				// Removes the parenthesized part together with both parentheses, so "TIME(3) WITH
				// TIME ZONE" leaves "TIME WITH TIME ZONE". The trimmed text between the
				// parentheses is what gets parsed.
				bareDataTypeName = dataTypeName.Remove(num, num1 - num + 1);
				string str = dataTypeName.Substring(num + 1, num1 - num - 1).Trim();
				if (string.Compare(str, "ANY", true) == 0)
				{
					precision = 64000;
					return true;
				}
				else if (string.Compare(str, "MAX", true) == 0)
				{
					precision = -1;
					return true;
				}
				else
				{
					// With a comma, the second part must parse as the scale or the call returns
					// false, keeping the precision already parsed. int.TryParse accepts
					// surrounding spaces, so "10, 2" and "10 ,2" both work.
					string[] strArrays = str.Split(new char[] { ',' });
					if (strArrays.Length > 0)
					{
						bool flag = strArrays[0].Trim() == "*";
						if (flag || int.TryParse(strArrays[0], out precision) && precision > 0)
						{
							if (flag)
							{
								precision = 18;
							}
							if (strArrays.Length > 1)
							{
								if (int.TryParse(strArrays[1], out scale))
								{
									return true;
								}
							}
							else
							{
								// A second parenthesized group in the remaining name is read as
								// the scale through a recursive call, whose own precision output
								// lands in scale. "INTERVAL DAY(2) TO SECOND(6)" gives precision
								// 2, scale 6 and bare name "INTERVAL DAY TO SECOND". This branch
								// returns true whatever the recursive call returns.
								if (bareDataTypeName.IndexOf('(') > 0)
								{
									int dtInfo = 0;
									DataTypesHelper.ExtractPrecionsAndScale(bareDataTypeName, out scale, out dtInfo, out bareDataTypeName);
								}
								return true;
							}
						}
					}
					return false;
				}
			}
			return false;
		}

		/// <summary>
		/// Overload for callers that need only precision and scale; the bare name is discarded.
		/// </summary>
		public static bool ExtractPrecionsAndScale(string dataTypeName, out int precision, out int scale)
		{
			string str = string.Empty;
			return DataTypesHelper.ExtractPrecionsAndScale(dataTypeName, out precision, out scale, out str);
		}

		/// <summary>
		/// Rewrites the length part of a type string by resolving the bare name for the provider
		/// and formatting it again with the new values. For example, "DECIMAL(10,2)" with 12 and 4
		/// becomes "DECIMAL(12, 4)". Because allowAny is off, a new precision of zero or less
		/// yields the bare name. A name the provider does not know comes back unchanged.
		/// </summary>
		public static string ChangePrecisionAndScale(string dataType, int newPrecision, int newScale, DatabaseUtils.DataProviderType providerType)
		{
			int num = 0;
			int num1 = 0;
			string str = string.Empty;
			// The parse result is ignored and only the bare name is used; a string without
			// parentheses serves as its own bare name.
			DataTypesHelper.ExtractPrecionsAndScale(dataType, out num, out num1, out str);
			DataTypesHelper.DataTypeInfo dataType1 = DataTypesHelper.GetDataType(str, providerType);
			if (dataType1 != null)
			{
				return DataTypesHelper.FormatDataType(dataType1.Index, newPrecision, newScale, false, string.Empty, providerType);
			}
			return dataType;
		}

		/// <summary>
		/// Estimates the storage bytes of a type from its name alone, checking string, integral,
		/// numeric, temporal and then boolean, in that order; a name matching none gives 0. The
		/// order matters because IsNumericType also accepts integral names. Trailing whitespace is
		/// removed first, since TrimEnd with an empty array trims white space.
		/// </summary>
		public static int GetDataTypeSize(string dataTypeName, DatabaseUtils.DataProviderType providerType)
		{
			int num;
			dataTypeName = dataTypeName.TrimEnd(new char[0]);
			int num1 = 0;
			int num2 = 0;
			// Strings take their declared length, so VARCHAR(50) gives 50 and VARCHAR(ANY) gives
			// 64000. A string type with no parseable length counts as 1.
			if (DataTypesHelper.IsVarchar(dataTypeName))
			{
				if (DataTypesHelper.ExtractPrecionsAndScale(dataTypeName, out num1, out num2))
				{
					num = num1;
				}
				else
				{
					num = 1;
				}
			}
			else if (DataTypesHelper.IsIntegralType(dataTypeName))
			{
				// Integral sizes follow the type's maximum value: 127 is 1 byte, 32767 is 2, the
				// 24-bit maximum is 3, the 32-bit maximum is 4, and any other value 8. Names that
				// GetMaxValueForDataType does not list, such as a name with a length like INT(11),
				// get 0 and so land on 8.
				long maxValueForDataType = DataTypesHelper.GetMaxValueForDataType(dataTypeName);
				if (maxValueForDataType <= 32767L)
				{
					if (maxValueForDataType != 127L)
					{
						if (maxValueForDataType != 32767L)
						{
							num = 8;
						}
						else
						{
							num = 2;
						}
					}
					else
					{
						num = 1;
					}
				}
				else if (maxValueForDataType == 8388607L)
				{
					num = 3;
				}
				else if (maxValueForDataType == 2147483647L)
				{
					num = 4;
				}
				else
				{
					num = 8;
				}
			}
			else if (DataTypesHelper.IsNumericType(dataTypeName))
			{
				// Exact numerics are sized from their precision. A missing or non-positive
				// precision gives 8, up to 9 gives 4, up to 18 gives 8, and above that gives 16,
				// so DECIMAL(12, 2) gives 8 and NUMERIC(20) gives 16.
				if (DataTypesHelper.IsPreciseNumericType(dataTypeName))
				{
					if (!DataTypesHelper.ExtractPrecionsAndScale(dataTypeName, out num1, out num2) || num1 <= 0)
					{
						num = 8;
					}
					else if (num1 <= 9)
					{
						num = 4;
					}
					else if (num1 <= 18)
					{
						num = 8;
					}
					else
					{
						num = 16;
					}
				}
				else if (!DataTypesHelper.ExtractPrecionsAndScale(dataTypeName, out num1, out num2) || num1 <= 0)
				{
					// Approximate numerics with no precision are 8 bytes, except a name that is
					// exactly REAL, which is 4. With a precision, up to 6 gives 4 and anything
					// larger gives 8, so FLOAT(5) is 4 and FLOAT(24) is 8.
					if (dataTypeName.ToUpper().StartsWith("DOUBLE"))
					{
						num = 8;
					}
					else if (string.Compare(dataTypeName, "REAL", true) != 0)
					{
						num = 8;
					}
					else
					{
						num = 4;
					}
				}
				else if (num1 <= 6)
				{
					num = 4;
				}
				else
				{
					num = 8;
				}
			}
			else if (!DataTypesHelper.IsTemporalType(dataTypeName, providerType))
			{
				// Non-temporal boolean names count as 1 byte. On SQL Server, TIMESTAMP is not
				// temporal, so it arrives here and gives 0.
				if (!DataTypesHelper.IsBooleanType(dataTypeName, providerType))
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
			}
			else if (string.Compare(dataTypeName, "TIME", true) != 0 && string.Compare(dataTypeName, "TIMESTAMP", true) != 0)
			{
				// Exact TIME or TIMESTAMP is 8 bytes and exact DATE is 4. Every other temporal
				// name, such as DATETIME, INTERVAL DAY or TIMESTAMP(3), gives 12.
				if (string.Compare(dataTypeName, "DATE", true) != 0)
				{
					num = 12;
				}
				else
				{
					num = 4;
				}
			}
			else
			{
				num = 8;
			}
			return num;
		}

		/// <summary>
		/// Return the MIN data type size( Byte )
		/// </summary>
		public static int GetMinDataTypeSize(string dataTypeName, DatabaseUtils.DataProviderType providerType)
		{
			// Uses the same category order as GetDataTypeSize but ignores any length. Strings and
			// integral types give 1, other numerics 4, temporal types 4, boolean 1, and anything
			// else 0.
			int num;
			dataTypeName = dataTypeName.TrimEnd(new char[0]);
			if (DataTypesHelper.IsVarchar(dataTypeName))
			{
				num = 1;
			}
			else if (DataTypesHelper.IsIntegralType(dataTypeName))
			{
				num = 1;
			}
			else if (DataTypesHelper.IsNumericType(dataTypeName))
			{
				num = 4;
			}
			else if (!DataTypesHelper.IsTemporalType(dataTypeName, providerType))
			{
				if (!DataTypesHelper.IsBooleanType(dataTypeName, providerType))
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
			}
			else
			{
				num = 4;
			}
			return num;
		}

		/// <summary>
		/// Upper-bound counterpart of GetDataTypeSize. Strings give 64000, the same figure
		/// ExtractPrecionsAndScale gives for ANY; integral types give 8; exact numerics 16;
		/// approximate numerics 8, except exactly REAL at 4. Temporal and boolean values are the
		/// same as in GetDataTypeSize. Integral names are caught first, so the precise-numeric
		/// branch sees only names starting NUMERIC or DECIMAL.
		/// </summary>
		public static int GetMaxDataTypeSize(string dataTypeName, DatabaseUtils.DataProviderType providerType)
		{
			int num;
			dataTypeName = dataTypeName.TrimEnd(new char[0]);
			if (DataTypesHelper.IsVarchar(dataTypeName))
			{
				num = 64000;
			}
			else if (DataTypesHelper.IsIntegralType(dataTypeName))
			{
				num = 8;
			}
			else if (DataTypesHelper.IsNumericType(dataTypeName))
			{
				if (DataTypesHelper.IsPreciseNumericType(dataTypeName))
				{
					num = 16;
				}
				else if (dataTypeName.ToUpper().StartsWith("DOUBLE"))
				{
					num = 8;
				}
				else if (string.Compare(dataTypeName, "REAL", true) != 0)
				{
					num = 8;
				}
				else
				{
					num = 4;
				}
			}
			else if (!DataTypesHelper.IsTemporalType(dataTypeName, providerType))
			{
				if (!DataTypesHelper.IsBooleanType(dataTypeName, providerType))
				{
					num = 0;
				}
				else
				{
					num = 1;
				}
			}
			else if (string.Compare(dataTypeName, "TIME", true) != 0 && string.Compare(dataTypeName, "TIMESTAMP", true) != 0)
			{
				if (string.Compare(dataTypeName, "DATE", true) != 0)
				{
					num = 12;
				}
				else
				{
					num = 4;
				}
			}
			else
			{
				num = 8;
			}
			return num;
		}

		/// <summary>
		/// Maps an integral type name, compared in upper case, to its signed maximum; YEAR is
		/// grouped with the 32-bit types. A name that is not listed, including one carrying a
		/// length such as INT(11), returns 0.
		/// </summary>
		public static long GetMaxValueForDataType(string dataTypeName)
		{
			long num = 0L;
			string upper = dataTypeName.ToUpper();
			if (upper == "BYTEINT" || upper == "INT1" || upper == "TINYINT")
			{
				num = 127L;
			}
			else if (upper == "SMALLINT" || upper == "INT2" || upper == "INT16")
			{
				num = 32767L;
			}
			else if (upper == "MEDIUMINT")
			{
				return 8388607L;
			}
			else if (upper == "INTEGER" || upper == "INT" || upper == "INT3" || upper == "INT4" || upper == "INT32" || upper == "MIDDLEINT" || upper == "SERIAL" || upper == "YEAR")
			{
				num = 2147483647L;
			}
			else if (upper == "BIGINT" || upper == "INT8" || upper == "INT64" || upper == "BIGSERIAL")
			{
				num = Int64.MaxValue;
			}
			return num;
		}

		/// <summary>
		/// Signed minimum for integral type names, matched in upper case the same way as in
		/// GetMaxValueForDataType; names that are not listed return 0.
		/// </summary>
		public static long GetMinValueForDataType(string dataTypeName)
		{
			long num = 0L;
			string upper = dataTypeName.ToUpper();
			if (upper == "BYTEINT" || upper == "INT1" || upper == "TINYINT")
			{
				num = -128;
			}
			else if (upper == "SMALLINT" || upper == "INT2" || upper == "INT16")
			{
				num = -32768;
			}
			else if (upper == "MEDIUMINT")
			{
				return DataTypesHelper.MinMediumIntValue;
			}
			else if (upper == "INTEGER" || upper == "INT" || upper == "INT3" || upper == "INT4" || upper == "INT32" || upper == "MIDDLEINT" || upper == "SERIAL")
			{
				num = -2147483648;
			}
			else if (upper == "BIGINT" || upper == "INT8" || upper == "INT64" || upper == "BIGSERIAL")
			{
				num = Int64.MinValue;
			}
			return num;
		}

		/// <summary>
		/// Picks the narrowest integer type whose range covers minValue to maxValue and reports its
		/// size in bytes through dataTypeSize. Ranges within -128..127 get a one-byte name that
		/// depends on the provider, and ranges within the 16-bit bounds get SMALLINT (2). MySQL
		/// ranges within the 24-bit bounds get MEDIUMINT (3), ranges within the 32-bit bounds get
		/// INTEGER (4), and wider ranges get BIGINT (8). For example, 0..200 gives SMALLINT, and
		/// 0..100000 gives MEDIUMINT on MySQL and INTEGER elsewhere.
		/// </summary>
		public static string GetMinDataTypeForValue(long minValue, long maxValue, out int dataTypeSize, DatabaseUtils.DataProviderType providerType)
		{
			if (minValue >= sbyte.MinValue && maxValue <= sbyte.MaxValue)
			{
				dataTypeSize = 1;
				DatabaseUtils.DataProviderType dataProviderType = providerType;
				// SQL Server, MySQL and Hive get TINYINT, the Greenplum providers get SMALLINT,
				// and any other provider gets BYTEINT.
				if (dataProviderType == DatabaseUtils.DataProviderType.SqlServerNative || dataProviderType == DatabaseUtils.DataProviderType.MySqlNative || dataProviderType == DatabaseUtils.DataProviderType.HiveODBC || dataProviderType == DatabaseUtils.DataProviderType.HiveNative)
				{
					return "TINYINT";
				}
				else if (dataProviderType == DatabaseUtils.DataProviderType.GreenplumODBC || dataProviderType == DatabaseUtils.DataProviderType.GreenplumOleDb || dataProviderType == DatabaseUtils.DataProviderType.GreenplumNative)
				{
					return "SMALLINT";
				}
				else
				{
					return "BYTEINT";
				}
			}
			else if (minValue < -32768L || maxValue > 32767L)
			{
				if (providerType == DatabaseUtils.DataProviderType.MySqlNative && minValue >= DataTypesHelper.MinMediumIntValue && maxValue <= DataTypesHelper.MaxMediumIntValue)
				{
					dataTypeSize = 3;
					return "MEDIUMINT";
				}
				else if (minValue < Int32.MinValue || maxValue > Int32.MaxValue)
				{
					dataTypeSize = 8;
					return "BIGINT";
				}
				else
				{
					dataTypeSize = 4;
					return "INTEGER";
				}
			}
			else
			{
				dataTypeSize = 2;
				return "SMALLINT";
			}
		}

		/// <summary>
		/// Matches string types by upper-cased name. The prefixes CHAR, VARCHAR, NCHAR, NVARCHAR,
		/// NATIONAL and LONG VARCHAR let names with lengths and CHARACTER VARYING through. The
		/// names CLOB, TEXT, NTEXT and STRING match only when given exactly.
		/// </summary>
		public static bool IsVarchar(string typeName)
		{
			string upper = typeName.ToUpper();
			if (upper.StartsWith("CHAR") || upper.StartsWith("VARCHAR") || upper.StartsWith("NCHAR") || upper.StartsWith("NVARCHAR") || upper.StartsWith("NATIONAL ") || upper == "CLOB" || upper == "TEXT" || upper == "NTEXT" || upper.StartsWith("LONG VARCHAR") || upper == "STRING")
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Subset of IsVarchar for national strings: names starting NCHAR, NVARCHAR, NATIONAL
		/// followed by a space, or NTEXT.
		/// </summary>
		public static bool IsVarcharUnicode(string typeName)
		{
			string upper = typeName.ToUpper();
			if (upper.StartsWith("NCHAR") || upper.StartsWith("NVARCHAR") || upper.StartsWith("NATIONAL ") || upper.StartsWith("NTEXT"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A name counts as temporal when it starts with DATE, TIME, INTERVAL or SMALLDATE, so
		/// DATETIMEOFFSET, TIMETZ and TIMESTAMP(3) all count. On SQL Server the exact name
		/// TIMESTAMP is excluded, while TIMESTAMP with a length still counts.
		/// </summary>
		public static bool IsTemporalType(string typeName, DatabaseUtils.DataProviderType providerType)
		{
			string upper = typeName.ToUpper();
			if (providerType == DatabaseUtils.DataProviderType.SqlServerNative)
			{
				if ((upper.StartsWith("DATE") || upper.StartsWith("TIME") || upper.StartsWith("INTERVAL") || upper.StartsWith("SMALLDATE")) && string.Compare(upper, "TIMESTAMP", false) != 0)
				{
					return true;
				}
				return false;
			}
			else if (upper.StartsWith("DATE") || upper.StartsWith("TIME") || upper.StartsWith("INTERVAL") || upper.StartsWith("SMALLDATE"))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A name counts as boolean when it starts with BOOL, or when it is exactly BIT on any
		/// provider except MySqlNative. So BIT is boolean on SQL Server but not on MySQL.
		/// </summary>
		public static bool IsBooleanType(string typeName, DatabaseUtils.DataProviderType providerType)
		{
			string upper = typeName.ToUpper();
			if (!upper.StartsWith("BOOL") && (!(upper == "BIT") || providerType == DatabaseUtils.DataProviderType.MySqlNative))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Extension method on the type name. Any length is stripped first, so INT(11) is tested as
		/// INT and INTEGER(10) UNSIGNED as INTEGER UNSIGNED. The remaining name must equal one of
		/// the listed names or contain INTEGER anywhere.
		/// </summary>
		public static bool IsIntegralType(this string typeName)
		{
			string upper = typeName.ToUpper();
			if (upper.IndexOf('(') > 0)
			{
				int num = 0;
				int num1 = 0;
				DataTypesHelper.ExtractPrecionsAndScale(upper, out num, out num1, out upper);
			}
			if (!(string.Compare(upper, "INT", false) == 0) && !(string.Compare(upper, "SMALLINT", false) == 0) && !(string.Compare(upper, "BIGINT", false) == 0) && !(string.Compare(upper, "BYTEINT", false) == 0) && !(string.Compare(upper, "INT1", false) == 0) && !(string.Compare(upper, "INT2", false) == 0) && !(string.Compare(upper, "INT4", false) == 0) && !(string.Compare(upper, "INT8", false) == 0) && !(string.Compare(upper, "BIGSERIAL", false) == 0) && !(string.Compare(upper, "SERIAL", false) == 0) && !upper.Contains("INTEGER") && !(string.Compare(upper, "TINYINT", false) == 0) && !(string.Compare(upper, "MEDIUMINT", false) == 0) && !(string.Compare(upper, "MIDDLEINT", false) == 0) && string.Compare(upper, "YEAR", false) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A name counts as numeric when it is integral, or starts with NUMERIC, DECIMAL, FLOAT,
		/// NUMBER, BINARY_FLOAT or BINARY_DOUBLE, or is exactly REAL, DOUBLE, DOUBLE PRECISION, DEC
		/// or DECFLOAT. The prefix checks let DECIMAL(10, 2) and FLOAT(24) through.
		/// </summary>
		public static bool IsNumericType(string typeName)
		{
			if (DataTypesHelper.IsIntegralType(typeName))
			{
				return true;
			}
			string upper = typeName.ToUpper();
			if (!upper.StartsWith("NUMERIC") && !upper.StartsWith("DECIMAL") && !upper.StartsWith("FLOAT") && string.Compare(upper, "REAL", false) != 0 && string.Compare(upper, "DOUBLE", false) != 0 && string.Compare(upper, "DOUBLE PRECISION", false) != 0 && !upper.StartsWith("NUMBER") && !upper.StartsWith("BINARY_FLOAT") && !upper.StartsWith("BINARY_DOUBLE") && string.Compare(upper, "DEC", false) != 0 && string.Compare(upper, "DECFLOAT", true) != 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// A name counts as precise when it is integral or starts with NUMERIC or DECIMAL. The size
		/// methods use this to tell exact from approximate numerics once IsNumericType has matched.
		/// </summary>
		public static bool IsPreciseNumericType(string typeName)
		{
			if (DataTypesHelper.IsIntegralType(typeName))
			{
				return true;
			}
			string upper = typeName.ToUpper();
			if (!upper.StartsWith("NUMERIC") && !upper.StartsWith("DECIMAL"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ID 0 is the empty entry at the head of every list and stands for no type; this matches
		/// DataTypeInfo.IsNone for callers that have only an ID.
		/// </summary>
		public static bool IsNoneDataType(int dataTypeID)
		{
			if (dataTypeID == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// ID 101 is the REFTABLE entry, which only the Netezza list contains; this matches
		/// DataTypeInfo.IsRefTable for callers that have only an ID.
		/// </summary>
		public static bool IsRefTableDataType(int dataTypeID)
		{
			if (dataTypeID == 101)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the provider's entry named BIGINT, ignoring case; every list has one, at ID 1.
		/// </summary>
		public static DataTypesHelper.DataTypeInfo GetIntegralDataType(DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor != null)
			{
				return dataTypeListFor.FirstOrDefault<KeyValuePair<int, DataTypesHelper.DataTypeInfo>>((KeyValuePair<int, DataTypesHelper.DataTypeInfo> t) =>
				{
					return string.Compare(t.Value.Name, "BIGINT", true) == 0;
				}).Value;
			}
			return null;
		}

		/// <summary>
		/// Returns the entry named exactly DOUBLE, ignoring case. The Netezza, DB2, MySQL and Hive
		/// lists have one. The others spell it DOUBLE PRECISION or have no such entry, so for them
		/// null comes back.
		/// </summary>
		public static DataTypesHelper.DataTypeInfo GetNumericDataType(DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
			if (dataTypeListFor != null)
			{
				return dataTypeListFor.FirstOrDefault<KeyValuePair<int, DataTypesHelper.DataTypeInfo>>((KeyValuePair<int, DataTypesHelper.DataTypeInfo> t) =>
				{
					return string.Compare(t.Value.Name, "DOUBLE", true) == 0;
				}).Value;
			}
			return null;
		}

		/// <summary>
		/// Returns DATETIME for SQL Server and TIMESTAMP for other providers. Each list, including
		/// the Netezza fallback, contains the chosen name, so a match is found for every provider.
		/// </summary>
		public static DataTypesHelper.DataTypeInfo GetTemporalDataType(DatabaseUtils.DataProviderType providerType)
		{
			Dictionary<int, DataTypesHelper.DataTypeInfo> dataTypeListFor = DataTypesHelper.GetDataTypeListFor(providerType);
            if (dataTypeListFor != null)
            {
                return dataTypeListFor.FirstOrDefault<KeyValuePair<int, DataTypesHelper.DataTypeInfo>>((KeyValuePair<int, DataTypesHelper.DataTypeInfo> t) =>
                {
                    return string.Compare(t.Value.Name, (providerType == DatabaseUtils.DataProviderType.SqlServerNative ? "DATETIME" : "TIMESTAMP"), true) == 0;
                }).Value;
            }
            return null;
		}

		/// <summary>
		/// A type is reported as not updateable only when DatabaseUtils.IsSqlServer accepts the
		/// provider and the name resolves to the entry named TIMESTAMP. Names the provider does not
		/// know count as updateable.
		/// </summary>
		public static bool IsUpdateable(string dataType, DatabaseUtils.DataProviderType providerType)
		{
			DataTypesHelper.DataTypeInfo item = DataTypesHelper.GetDataType(dataType, providerType);
			if (item == null)
			{
				return true;
			}
			if (!DatabaseUtils.IsSqlServer(providerType) || string.Compare(item.Name, "TIMESTAMP", true) != 0)
			{
				return true;
			}
			return false;
		}
		#endregion


		#region .NET type conversion

		/// <summary>
		/// True for a boxed value of one of the eleven built-in numeric types. It is false for
		/// null, DBNull and anything else, including numeric text such as "5" and char.
		/// </summary>
		public static bool SysIsNumericValue(object value)
		{
			bool flag = value == null || Convert.IsDBNull(value);
			return (flag ? false : value is int || value is byte || value is sbyte || value is short || value is ushort || value is uint || value is long || value is ulong || value is double || value is float || value is decimal);
		}

		/// <summary>
		/// Exact type comparison against the eight built-in integer types; char, bool, nullable
		/// forms such as int? and enums return false.
		/// </summary>
		public static bool SysIsIntegralType(Type type)
		{
			return (type == typeof(int) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong) ? true : false);
		}

		/// <summary>
		/// Extension method that accepts the integral set of SysIsIntegralType plus double, float
		/// and decimal.
		/// </summary>
		public static bool SysIsNumericType(this Type type)
		{
			return (type == typeof(int) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(short) || type == typeof(ushort) || type == typeof(uint) || type == typeof(long) || type == typeof(ulong) || type == typeof(double) || type == typeof(float) || type == typeof(decimal) ? true : false);
		}

		/// <summary>
		/// Only DateTime is temporal here; DateTimeOffset and TimeSpan return false.
		/// </summary>
		public static bool SysIsTemporalType(Type type)
		{
			return (type == typeof(DateTime) ? true : false);
		}

		/// <summary>
		/// Maps a .NET type to a SQL type string for the provider. Integer types go through
		/// GetMinDataTypeForValue. Floating and decimal types become NUMERIC, DECIMAL or the DOUBLE
		/// entry, with a default of (18, 5). DateTime becomes the provider's temporal type, bool
		/// becomes its first boolean entry, and every other type becomes the ID-32 string type with
		/// a default length of 255. A non-empty defaultDataType such as "VARCHAR(100)" or
		/// "DECIMAL(10, 2)" supplies the length, precision and scale instead.
		/// </summary>
		public static string SysToDataType(Type type, DatabaseUtils.DataProviderType providerType, string defaultDataType)
		{
            // Fallback result, the type's full name without "System.", for example "Boolean" when
            // the provider's list has no boolean entry.
            string lower = type.ToString().Replace("System.", string.Empty);
			if (!DataTypesHelper.SysIsIntegralType(type))
			{
				if (!DataTypesHelper.SysIsNumericType(type))
				{
					if (!DataTypesHelper.SysIsTemporalType(type))
					{
						DataTypesHelper.DataTypeInfo[] dataTypesFor = DataTypesHelper.GetDataTypesFor(providerType);
						DataTypesHelper.DataTypeInfo dataTypeInfo = null;
						if (type != typeof(bool))
						{
							dataTypeInfo = dataTypesFor.FirstOrDefault<DataTypesHelper.DataTypeInfo>((DataTypesHelper.DataTypeInfo dt) => dt.Index == DataTypesHelper.VarcharDataTypeID);
						}
						else
						{
							// The first entry in array order that IsBooleanType accepts wins, so
							// on MySQL BOOL is chosen over BOOLEAN. For Teradata and DB2 nothing
							// matches, and the fallback name stays.
							dataTypeInfo = dataTypesFor.FirstOrDefault<DataTypesHelper.DataTypeInfo>((DataTypesHelper.DataTypeInfo dt) => DataTypesHelper.IsBooleanType(dt.Name, providerType));
						}
						if (dataTypeInfo != null)
						{
							// The default length of 255 gives VARCHAR(255). A defaultDataType
							// without parentheses resets the length to -1, and one whose length
							// fails to parse sets it to 0; both yield the bare name.
							int num = 255;
							if (!string.IsNullOrEmpty(defaultDataType))
							{
								int num1 = -1;
								DataTypesHelper.ExtractPrecionsAndScale(defaultDataType, out num, out num1);
							}
							lower = DataTypesHelper.FormatDataType(dataTypeInfo.Index, num, -1, false, providerType);
						}
					}
					else
					{
						DataTypesHelper.DataTypeInfo temporalDataType = DataTypesHelper.GetTemporalDataType(providerType);
						lower = DataTypesHelper.FormatDataType(temporalDataType.Index, -1, -1, false, providerType);
					}
				}
				else
				{
					// NUMERIC is tried first, then DECIMAL, then the entry named DOUBLE.
					DataTypesHelper.DataTypeInfo dataType = DataTypesHelper.GetDataType("NUMERIC", providerType);
					if (dataType == null)
					{
						dataType = DataTypesHelper.GetDataType("DECIMAL", providerType);
						if (dataType == null)
						{
							dataType = DataTypesHelper.GetNumericDataType(providerType);
						}
					}
					// The defaults give NUMERIC(18, 5). With defaultDataType "DECIMAL(10)",
					// precision becomes 10 and scale -1, so the result is NUMERIC(10).
					int num2 = 18;
					int num3 = 5;
					if (!string.IsNullOrEmpty(defaultDataType))
					{
						DataTypesHelper.ExtractPrecionsAndScale(defaultDataType, out num2, out num3);
					}
					lower = DataTypesHelper.FormatDataType(dataType.Index, num2, num3, false, providerType);
				}
			}
			else
			{
				// The size output is discarded. byte and sbyte use the 8-bit range. int, uint,
				// short and ushort use the 32-bit range and give INTEGER, while long and ulong use
				// the 64-bit range and give BIGINT.
				int num4 = 0;
				if (type == typeof(byte) || type == typeof(sbyte))
				{
					lower = DataTypesHelper.GetMinDataTypeForValue(-128L, 127L, out num4, providerType);
				}
				else if (type != typeof(int) && type != typeof(uint) && type != typeof(short) && type != typeof(ushort))
				{
					lower = DataTypesHelper.GetMinDataTypeForValue(long.MinValue, long.MaxValue, out num4, providerType);
				}
				else
				{
					lower = DataTypesHelper.GetMinDataTypeForValue(-2147483648L, 2147483647L, out num4, providerType);
				}
			}
			return lower;
		}

		#endregion

		/// <summary>
		/// Netezza list, also used as the fallback for providers without their own list. Array
		/// order is the order in which PopulateDataTypes adds rows and SysToDataType searches,
		/// while the dictionaries and callers go by ID, which is why INTERVAL can sit at 35 among
		/// 11 to 23. Many IDs below 100 recur across the lists for the corresponding type, such as
		/// BIGINT at 1 and VARCHAR at 32. This is the only list with REFTABLE (101).
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesNetezza = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(2, "BOOLEAN", false, false, false), new DataTypesHelper.DataTypeInfo(3, "BPCHAR", false, false, false), new DataTypesHelper.DataTypeInfo(4, "BYTEINT", false, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE", false, false, false), new DataTypesHelper.DataTypeInfo(9, "FLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(35, "INTERVAL", false, false, false), new DataTypesHelper.DataTypeInfo(11, "INTERVAL DAY", false, false, false), new DataTypesHelper.DataTypeInfo(12, "INTERVAL DAY TO HOUR", false, false, false), new DataTypesHelper.DataTypeInfo(13, "INTERVAL DAY TO MINUTE", false, false, false), new DataTypesHelper.DataTypeInfo(14, "INTERVAL DAY TO SECOND", false, false, false), new DataTypesHelper.DataTypeInfo(15, "INTERVAL HOUR", false, false, false), new DataTypesHelper.DataTypeInfo(16, "INTERVAL HOUR TO MINUTE", false, false, false), new DataTypesHelper.DataTypeInfo(17, "INTERVAL HOUR TO SECOND", false, false, false), new DataTypesHelper.DataTypeInfo(18, "INTERVAL MINUTE", false, false, false), new DataTypesHelper.DataTypeInfo(19, "INTERVAL MINUTE TO SECOND", false, false, false), new DataTypesHelper.DataTypeInfo(20, "INTERVAL MONTH", false, false, false), new DataTypesHelper.DataTypeInfo(21, "INTERVAL SECOND", false, false, false), new DataTypesHelper.DataTypeInfo(22, "INTERVAL YEAR", false, false, false), new DataTypesHelper.DataTypeInfo(23, "INTERVAL YEAR TO MONTH", false, false, false), new DataTypesHelper.DataTypeInfo(24, "NCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(25, "NUMERIC", true, true, true), new DataTypesHelper.DataTypeInfo(26, "NVARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(29, "TIME", false, false, false), new DataTypesHelper.DataTypeInfo(30, "TIMESTAMP", false, false, false), new DataTypesHelper.DataTypeInfo(31, "TIMETZ", false, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(33, "ST_GEOMETRY", true, false, false), new DataTypesHelper.DataTypeInfo(34, "VARBINARY", true, false, false), new DataTypesHelper.DataTypeInfo(101, "REFTABLE", false, false, false) };

		/// <summary>
		/// SQL Server list; its own types use the 200s. DATETIMEOFFSET takes ID 31 and TIMESTAMP
		/// keeps 30. CHAR, NCHAR, NUMERIC, NVARCHAR and VARCHAR are the entries marked
		/// CanBeAnyLength, so they are the ones that can be written with (MAX).
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesMSSQL = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(206, "BINARY", false, false, false), new DataTypesHelper.DataTypeInfo(2, "BIT", false, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(209, "CURSOR", false, false, false), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(204, "DATETIME", false, false, false), new DataTypesHelper.DataTypeInfo(202, "DATETIME2", false, false, false), new DataTypesHelper.DataTypeInfo(31, "DATETIMEOFFSET", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(9, "FLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(210, "HIERARCHYID", false, false, false), new DataTypesHelper.DataTypeInfo(208, "IMAGE", false, false, false), new DataTypesHelper.DataTypeInfo(10, "INT", false, false, false), new DataTypesHelper.DataTypeInfo(24, "NCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(205, "NTEXT", false, false, false), new DataTypesHelper.DataTypeInfo(25, "NUMERIC", true, true, true), new DataTypesHelper.DataTypeInfo(26, "NVARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(203, "SMALLDATETIME", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(201, "SMALLMONEY", false, false, false), new DataTypesHelper.DataTypeInfo(212, "SQL_VARIANT", false, false, false), new DataTypesHelper.DataTypeInfo(215, "SYSNAME", false, false, false), new DataTypesHelper.DataTypeInfo(200, "TABLE", false, false, false), new DataTypesHelper.DataTypeInfo(214, "TEXT", false, false, false), new DataTypesHelper.DataTypeInfo(29, "TIME", false, false, false), new DataTypesHelper.DataTypeInfo(30, "TIMESTAMP", false, false, false), new DataTypesHelper.DataTypeInfo(4, "TINYINT", false, false, false), new DataTypesHelper.DataTypeInfo(211, "UNIQUEIDENTIFIER", false, false, false), new DataTypesHelper.DataTypeInfo(207, "VARBINARY", false, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(213, "XML", false, false, false) };

		/// <summary>
		/// Greenplum and PostgreSQL list; its own types use the 300s, and the static constructor
		/// adds a "[]" twin of each entry to the dictionary. IDs 29 and 30 carry the WITH TIME ZONE
		/// forms and take a precision, which FormatDataType places before " WITH". Plain TIME and
		/// TIMESTAMP sit at 321 and 322, and the WITHOUT TIME ZONE forms take no precision.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesGreenplum = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(301, "BIGSERIAL", false, false, false), new DataTypesHelper.DataTypeInfo(302, "BIT", true, false, false), new DataTypesHelper.DataTypeInfo(303, "BIT VARYING", true, false, false), new DataTypesHelper.DataTypeInfo(2, "BOOLEAN", false, false, false), new DataTypesHelper.DataTypeInfo(304, "BOX", false, false, false), new DataTypesHelper.DataTypeInfo(305, "BYTEA", false, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(306, "CHARACTER VARYING", true, false, true), new DataTypesHelper.DataTypeInfo(307, "CIDR", false, false, false), new DataTypesHelper.DataTypeInfo(308, "CIRCLE", false, false, false), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE PRECISION", false, false, false), new DataTypesHelper.DataTypeInfo(309, "INET", false, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(11, "INTERVAL", true, false, false), new DataTypesHelper.DataTypeInfo(310, "LSEG", false, false, false), new DataTypesHelper.DataTypeInfo(311, "MACADDR", false, false, false), new DataTypesHelper.DataTypeInfo(312, "MONEY", false, false, false), new DataTypesHelper.DataTypeInfo(313, "NAME", false, false, false), new DataTypesHelper.DataTypeInfo(314, "NUMERIC", true, true, false), new DataTypesHelper.DataTypeInfo(315, "OID", false, false, false), new DataTypesHelper.DataTypeInfo(316, "PATH", false, false, false), new DataTypesHelper.DataTypeInfo(317, "POINT", false, false, false), new DataTypesHelper.DataTypeInfo(318, "POLYGON", false, false, false), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(319, "SERIAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(320, "TEXT", false, false, false), new DataTypesHelper.DataTypeInfo(29, "TIME WITH TIME ZONE", true, false, false), new DataTypesHelper.DataTypeInfo(321, "TIME", true, false, false), new DataTypesHelper.DataTypeInfo(30, "TIMESTAMP WITH TIME ZONE", true, false, false), new DataTypesHelper.DataTypeInfo(322, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(323, "TIMESTAMP WITHOUT TIME ZONE", false, false, false), new DataTypesHelper.DataTypeInfo(324, "TIME WITHOUT TIME ZONE", false, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true) };

		/// <summary>
		/// Teradata list; its own types use the 400s. Most INTERVAL forms take a precision, and
		/// INTERVAL MINUTE TO SECOND and INTERVAL SECOND also take a scale, so FormatDataType
		/// writes both values for them.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesTeradata = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(4, "BYTEINT", false, false, false), new DataTypesHelper.DataTypeInfo(401, "BLOB", true, false, false), new DataTypesHelper.DataTypeInfo(402, "BYTE", true, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(403, "CLOB", false, false, true), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE PRECISION", false, false, false), new DataTypesHelper.DataTypeInfo(9, "FLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(404, "GRAPHIC", true, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(11, "INTERVAL DAY", true, false, false), new DataTypesHelper.DataTypeInfo(12, "INTERVAL DAY TO HOUR", true, false, false), new DataTypesHelper.DataTypeInfo(13, "INTERVAL DAY TO MINUTE", true, false, false), new DataTypesHelper.DataTypeInfo(14, "INTERVAL DAY TO SECOND", true, false, false), new DataTypesHelper.DataTypeInfo(15, "INTERVAL HOUR", true, false, false), new DataTypesHelper.DataTypeInfo(16, "INTERVAL HOUR TO MINUTE", true, false, false), new DataTypesHelper.DataTypeInfo(17, "INTERVAL HOUR TO SECOND", true, false, false), new DataTypesHelper.DataTypeInfo(18, "INTERVAL MINUTE", true, false, false), new DataTypesHelper.DataTypeInfo(19, "INTERVAL MINUTE TO SECOND", true, true, false), new DataTypesHelper.DataTypeInfo(20, "INTERVAL MONTH", false, false, false), new DataTypesHelper.DataTypeInfo(21, "INTERVAL SECOND", true, true, false), new DataTypesHelper.DataTypeInfo(22, "INTERVAL YEAR", true, false, false), new DataTypesHelper.DataTypeInfo(23, "INTERVAL YEAR TO MONTH", true, false, false), new DataTypesHelper.DataTypeInfo(405, "LONG VARCHAR", false, false, false), new DataTypesHelper.DataTypeInfo(406, "LONG VARGRAPHIC", false, false, false), new DataTypesHelper.DataTypeInfo(25, "NUMERIC", true, true, true), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(29, "TIME WITH TIME ZONE", true, false, false), new DataTypesHelper.DataTypeInfo(407, "TIME", true, false, false), new DataTypesHelper.DataTypeInfo(30, "TIMESTAMP WITH TIME ZONE", true, false, false), new DataTypesHelper.DataTypeInfo(408, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(409, "VARBYTE", true, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(410, "VARGRAPHIC", true, false, false) };

		/// <summary>
		/// DB2 list; its own types use the 500s. Here ID 5 is spelled CHARACTER and ID 9 is
		/// DECFLOAT.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesDB2 = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(501, "BINARY", true, false, false), new DataTypesHelper.DataTypeInfo(502, "BLOB", true, false, false), new DataTypesHelper.DataTypeInfo(5, "CHARACTER", true, false, true), new DataTypesHelper.DataTypeInfo(503, "CLOB", true, false, true), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(504, "DBCLOB", true, false, true), new DataTypesHelper.DataTypeInfo(9, "DECFLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE", false, false, false), new DataTypesHelper.DataTypeInfo(505, "GRAPHIC", true, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(506, "LONG VARCHAR", false, false, false), new DataTypesHelper.DataTypeInfo(25, "NUMERIC", true, true, true), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(507, "TIME", true, false, false), new DataTypesHelper.DataTypeInfo(508, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(509, "VARBINARY", true, false, false), new DataTypesHelper.DataTypeInfo(510, "VARGRAPHIC", true, false, false), new DataTypesHelper.DataTypeInfo(511, "XML", false, false, false) };

		/// <summary>
		/// MySQL list; its own types use the 600s, and NUMERIC is 612 rather than 25. BOOL precedes
		/// BOOLEAN, so SysToDataType picks BOOL. Only CHAR and VARCHAR are marked CanBeAnyLength.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesMySql = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(601, "BINARY", true, false, false), new DataTypesHelper.DataTypeInfo(602, "BIT", true, false, false), new DataTypesHelper.DataTypeInfo(603, "BLOB", true, false, false), new DataTypesHelper.DataTypeInfo(604, "BOOL", false, false, false), new DataTypesHelper.DataTypeInfo(2, "BOOLEAN", false, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(605, "DATETIME", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE", false, false, false), new DataTypesHelper.DataTypeInfo(606, "ENUM", false, false, false), new DataTypesHelper.DataTypeInfo(9, "FLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(10, "INT", false, false, false), new DataTypesHelper.DataTypeInfo(607, "LONGBLOB", true, false, false), new DataTypesHelper.DataTypeInfo(608, "LONGTEXT", true, false, false), new DataTypesHelper.DataTypeInfo(609, "MEDIUMBLOB", true, false, false), new DataTypesHelper.DataTypeInfo(610, "MEDIUMINT", false, false, false), new DataTypesHelper.DataTypeInfo(611, "MEDIUMTEXT", true, false, false), new DataTypesHelper.DataTypeInfo(612, "NUMERIC", true, true, false), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(613, "SET", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(614, "TEXT", true, false, false), new DataTypesHelper.DataTypeInfo(29, "TIME", true, false, false), new DataTypesHelper.DataTypeInfo(30, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(615, "TINYBLOB", true, false, false), new DataTypesHelper.DataTypeInfo(4, "TINYINT", false, false, false), new DataTypesHelper.DataTypeInfo(616, "TINYTEXT", true, false, false), new DataTypesHelper.DataTypeInfo(617, "VARBINARY", true, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true), new DataTypesHelper.DataTypeInfo(618, "YEAR", false, false, false) };

		/// <summary>
		/// ParAccel and Redshift list; the types specific to it, NUMERIC and TIMESTAMP, use the
		/// 700s.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesParAccel = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(2, "BOOLEAN", false, false, false), new DataTypesHelper.DataTypeInfo(5, "CHAR", true, false, true), new DataTypesHelper.DataTypeInfo(6, "DATE", false, false, false), new DataTypesHelper.DataTypeInfo(7, "DECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE PRECISION", false, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(714, "NUMERIC", true, true, false), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(722, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "VARCHAR", true, false, true) };

		/// <summary>
		/// Hive list. ID 32 is STRING rather than VARCHAR, so SysToDataType maps text to STRING,
		/// and ID 7 is named BIGDECIMAL.
		/// </summary>
		private static readonly DataTypesHelper.DataTypeInfo[] dataTypesHive = new DataTypesHelper.DataTypeInfo[] { new DataTypesHelper.DataTypeInfo(0, string.Empty, false, false, false), new DataTypesHelper.DataTypeInfo(1, "BIGINT", false, false, false), new DataTypesHelper.DataTypeInfo(801, "BINARY", false, false, false), new DataTypesHelper.DataTypeInfo(2, "BOOLEAN", false, false, false), new DataTypesHelper.DataTypeInfo(7, "BIGDECIMAL", true, true, false), new DataTypesHelper.DataTypeInfo(8, "DOUBLE", false, false, false), new DataTypesHelper.DataTypeInfo(9, "FLOAT", true, false, false), new DataTypesHelper.DataTypeInfo(10, "INTEGER", false, false, false), new DataTypesHelper.DataTypeInfo(814, "NUMERIC", true, true, false), new DataTypesHelper.DataTypeInfo(27, "REAL", false, false, false), new DataTypesHelper.DataTypeInfo(28, "SMALLINT", false, false, false), new DataTypesHelper.DataTypeInfo(DataTypesHelper.VarcharDataTypeID, "STRING", true, false, true), new DataTypesHelper.DataTypeInfo(822, "TIMESTAMP", true, false, false), new DataTypesHelper.DataTypeInfo(4, "TINYINT", false, false, false) };

		/// <summary>
		/// One entry of a provider's type list: a stable ID, the SQL name, and flags telling
		/// FormatDataType whether a precision, a scale and an open-ended length (MAX or ANY) may be
		/// written.
		/// </summary>
		public class DataTypeInfo
		{
			public int Index { get; set; }

			public string Name { get; set; }

			public bool HasPrecision { get; set; }

			public bool HasScale { get; set; }

			public bool CanBeAnyLength { get; set; }

			public string Format { get; set; }

			/// <summary>
			/// True for the empty entry at ID 0 at the head of every list; PopulateDataTypes lists
			/// it only when allowNone is set.
			/// </summary>
			public bool IsNone
			{
				get
				{
					return this.Index == 0;
				}
			}

			/// <summary>
			/// True for the REFTABLE entry, which FormatDataType writes with a table name in
			/// parentheses instead of a length.
			/// </summary>
			public bool IsRefTable
			{
				get
				{
					return this.Index == 101;
				}
			}

			public DataTypeInfo(int index, string name, bool hasPrecision, bool hasScale, bool canBeAnyLength)
			{
				this.Index = index;
				this.Name = name;
				this.HasPrecision = hasPrecision;
				this.HasScale = hasScale;
				this.CanBeAnyLength = canBeAnyLength;
			}
		}

		/// <summary>Netezza data type IDs of the default (Netezza) type list, by the UDX API's names.</summary>
		public enum FieldType
		{
			/// <summary>
			/// Each value equals the Index of the matching entry in the Netezza list, so casting
			/// between this enum and an ID gives the same type there. ST_GEOMETRY (33), INTERVAL
			/// (35) and REFTABLE (101) have no member.
			/// </summary>
			None = 0,
			NzByteInt = 1, // BIGINT (int64)
			Boolean = 2,
			BpChar = 3,
			ByteInt = 4,
			Char = 5,
			Date = 6,
			Decimal = 7,
			Double = 8,
			Float = 9,
			Int32 = 10,
			DayInterval = 11,
			DayToHourInterval = 12,
			DayToMinuteInterval = 13,
			DayToSecondInterval = 14,
			HourInterval = 15,
			HourToMinuteInterval = 16,
			HourToSecondInterval = 17,
			MinuteInterval = 18,
			MinuteToSecondInterval = 19,
			MonthInterval = 20,
			SecondInterval = 21,
			YearInterval = 22,
			YearToMonthInterval = 23,
			NChar = 24,
			Numeric = 25,
			NVarChar = 26,
			Real = 27,
			Int16 = 28,
			Time = 29,
			Timestamp = 30,
			Timetz = 31,
			/// <summary>
			/// Bound to the shared constant, so this member stays in step with the ID that every
			/// list uses for its string type.
			/// </summary>
			VarChar = VarcharDataTypeID,
			Varbinary = 34,
		}
	}
}
