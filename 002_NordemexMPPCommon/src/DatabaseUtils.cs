/*
 * Parses, queries and rewrites semicolon-separated connection strings, infers which provider
 * family a connection string targets, and reads typed values out of data readers and data rows
 * with fallbacks. Every connection-string helper starts from SplitConnectionString, which cuts the
 * string into key=value tokens outside double quotes. Lookups match keys case-insensitively
 * against ordered alias lists, and rewrites remove every matching token and append the new pair at
 * the end. GetDataProviderType walks a fixed decision tree over keys such as provider, driver, dsn
 * and application name, then falls back on the configured target application; port, pooling and
 * several predicates build on its result. The typed getters share one pattern: fetch the raw
 * value, turn any lookup exception into the default, treat null and DBNull as missing, and
 * otherwise convert through text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;

#endregion

namespace Nordemex.MPP.Common {
	/// <summary>
	/// Static helpers with no instance state; the methods taking this IDataReader can be called as
	/// extensions on any IDataReader.
	/// </summary>
	public static class DatabaseUtils {
		#region Constants
		public const int DictionaryLimit = 5000;
		#endregion
		#region SQL Identifier Quoting
		/// <summary>
		/// Alias lists are tried in array order by GetConnectionStringValue, and the first alias
		/// with a non-empty value wins, so order sets priority: a string holding both Server and
		/// Host yields the Server value. The alias fqn is in both the host and database lists, so a
		/// single fqn value is reported as both.
		/// </summary>
		private static string[] hostTokens =
			new string[] { "server", "data source", "location", "host", "hostname", "address", "addr", "fqn" };
		private static string[] dbTokens =
			new string[] { "initial catalog", "database", "db", "datasource", "fqn", "schema" };
		private static string[] userTokens =
			new string[] { "user id", "username", "uid", "user", "logonid" };
		private static string[] passwordTokens =
			new string[] { "password", "pwd" };
		private static string[] portTokens =
			new string[] { "port" };
		#endregion

		/// <summary>
		/// Members are numbered implicitly from zero, so inserting one anywhere but the end
		/// renumbers every member after it.
		/// </summary>
		public enum DataProviderType {
			None,

			NetezzaOleDb,
			NetezzaODBC,
			CompositeODBC,

			SqlServerNative,
			GreenplumODBC,
			GreenplumOleDb,
			GreenplumNative,
			MySqlNative,
			TeradataNative,
			OracleNative,
			OracleMS,
			PostgreSQLNative,
			Facebook,
			DB2Native,
			HUGEdataUsingMySql,
			HUGEdataUsingMSSQL,
			ParAccelODBC,
			GenericODBC,
			GenericOleDb,
			Redshift,
			ParAccelNative,
			Hana,

			DB2,
			HiveODBC,
			HiveNative,
			// Named by the query analyzer (schema display options); no provider of this type is made here
			Sybase,
		};

		/// <summary>
		/// Several names alias one value, for example Function, Udf and Scalar all equal UDF, which
		/// is 0, so ToString on such a value may give any of its names; UDWF is 6, and
		/// ProcessLanguage and SP take the explicit values 7 and 8.
		/// </summary>
		public enum UDXType {
			Unknown = -1,
			UDF = 0,
			UDA,
			UDTF,
			Library,
			UDRF,
			UDRA,
			UDWF,
			Function = UDF,
			Udf = UDF,
			Aggregate = UDA,
			Uda = UDA,
			TableFunction = UDTF,
			Udtf = UDTF,
			Row = UDRF,
			Udrf = UDRF,
			RowAggregate = UDRA,
			Udra = UDRA,
			Window = UDWF,
			WindowedRowFunction = UDWF,
			SP = 8,
			Table = UDTF,
			Scalar = UDF,
			ProcessLanguage = 7,
		}

		#region Split Connection String

		/// <summary>
		/// Quote state is tracked by the parity of quote characters seen, and the quotes stay in
		/// the output tokens. Example: a=1;b="x;y"; gives [a=1, b="x;y"]; the trailing semicolon
		/// adds nothing because the buffer is empty, but a leading semicolon or ;; adds an empty
		/// token. Null or empty input gives an empty array.
		/// </summary>
		public static string[] SplitConnectionString(string connectionString) {
			List<string> paramTokens = new List<string>();
			if (!string.IsNullOrEmpty(connectionString)) {
				StringBuilder sb = new StringBuilder();
				int quoteCount = 0;
				for (int i = 0; i < connectionString.Length; i++) {
					char ch = connectionString[i];
					switch (ch) {
						case '"':
							sb.Append(ch);
							quoteCount++;
							break;
						case ';':
							// An even count means the semicolon is outside any quoted value; a
							// doubled quote inside a value adds two, so parity still holds, e.g.
							// the semicolon in b="x""y;z" is seen at count 3 and kept in the
							// value.
							if (quoteCount % 2 == 0) {
								string token = sb.ToString().Trim();
								paramTokens.Add(token);
								sb.Remove(0, sb.Length);
							} else {
								sb.Append(ch);
							}
							break;
						default:
							sb.Append(ch);
							break;
					}
				}
				// Picks up the last token when the string does not end with a semicolon.
				if (sb.Length > 0) {
					string token = sb.ToString().Trim();
					paramTokens.Add(token);
				}
			}
			return paramTokens.ToArray();
		}

		#endregion

		#region Working with Connection String

		/// <summary>
		/// The only character that makes EncodeConnectionStringValue quote a value regardless of
		/// provider kind.
		/// </summary>
		private static char[] quotedConnectionStringCahrs = ";".ToCharArray();

		/// <summary>
		/// Returns the value of the first token whose key matches paramName ignoring case, or an
		/// empty string when none does. Each token is split into at most two parts, so later
		/// separators stay in the value, and the value is returned raw: untrimmed on the left and
		/// still wrapped in any quotes (see DecodeConnectionStringValue). Tokens with no separator
		/// are skipped.
		/// </summary>
		public static string GetConnectionStringToken(string connectionString, string paramName) {
			string paramValue = string.Empty;
			string[] paramTokens = SplitConnectionString(connectionString);
			for (int i = 0; i < paramTokens.Length; i++) {
				string paramToken = paramTokens[i];
				string[] tokenParts = paramToken.Split(StringUtils.EqualSignArray, 2);
				// Only the token's key is trimmed; paramName is compared exactly as passed.
				if (tokenParts.Length > 1 && string.Compare(tokenParts[0].Trim(), paramName, true) == 0) {
					paramValue = tokenParts[1];
					break;
				}
			}
			return paramValue;
		}

		/// <summary>
		/// Wraps the value in double quotes when it contains a semicolon or, for non-ODBC strings,
		/// an equals sign, doubling any embedded quotes so SplitConnectionString and
		/// DecodeConnectionStringValue read it back. Example: x"y;z becomes "x""y;z". A value
		/// needing neither passes through unchanged, quotes included.
		/// </summary>
		public static string EncodeConnectionStringValue(string value, bool isODBC) {
			string result = value;
			if ((!string.IsNullOrEmpty(value) && value.IndexOfAny(quotedConnectionStringCahrs) > -1)
				|| (!isODBC && value.IndexOf('=') > -1)) {
				bool hasQuote = (value.IndexOf('"') > -1);
				result = string.Format("\"{0}\"", hasQuote ? value.Replace("\"", "\"\"") : value);
			}
			return result;
		}

		/// <summary>
		/// Reverses EncodeConnectionStringValue: strips one surrounding pair of quotes and turns
		/// each doubled quote back into one, so "x""y;z" gives x"y;z. The length check stops a lone
		/// quote from counting as both the opening and closing one; anything not fully wrapped
		/// comes back as is.
		/// </summary>
		public static string DecodeConnectionStringValue(string value) {
			string result = value;
			if (!string.IsNullOrEmpty(value) && value.Length > 1 && value.StartsWith("\"") && value.EndsWith("\"")) {
				result = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
			}
			return result;
		}

		/// <summary>
		/// Tries each alias in order and returns the first non-empty value; matchingKey receives
		/// the alias as spelled in keys, not as spelled in the connection string. An alias present
		/// with an empty value is passed over, and when nothing matches both outputs are empty
		/// strings.
		/// </summary>
		public static string GetConnectionStringValue(string connectionString, string[] keys, out string matchingKey) {
			matchingKey = string.Empty;
			string result = string.Empty;
			foreach (string key in keys) {
				string currResult = GetConnectionStringToken(connectionString, key);
				if (!string.IsNullOrEmpty(currResult)) {
					result = currResult;
					matchingKey = key;
					break;
				}
			}
			return result;
		}

		public static string GetConnectionStringHost(string connectionString, out string matchingKey) {
			return GetConnectionStringValue(connectionString, hostTokens, out matchingKey);
		}

		public static string GetConnectionStringHost(string connectionString) {
			string matchingKey = string.Empty;
			return GetConnectionStringHost(connectionString, out matchingKey);
		}

		public static string GetConnectionStringDBName(string connectionString, out string matchingKey) {
			return GetConnectionStringValue(connectionString, dbTokens, out matchingKey);
		}

		public static string GetConnectionStringDBName(string connectionString) {
			string matchingKey = string.Empty;
			return GetConnectionStringDBName(connectionString, out matchingKey);
		}

		public static string GetConnectionStringUserID(string connectionString, out string matchingKey) {
			return GetConnectionStringValue(connectionString, userTokens, out matchingKey);
		}

		public static string GetConnectionStringUserID(string connectionString) {
			string matchingKey = string.Empty;
			return GetConnectionStringValue(connectionString, userTokens, out matchingKey);
		}

		public static string GetConnectionStringPassword(string connectionString, out string matchingKey) {
			return GetConnectionStringValue(connectionString, passwordTokens, out matchingKey);
		}

		public static string GetConnectionStringPassword(string connectionString) {
			string matchingKey = string.Empty;
			return GetConnectionStringPassword(connectionString, out matchingKey);
		}

		/// <summary>
		/// A port of 0 means none was found or it did not parse; only then, and only when asked,
		/// the provider's default from ConnectionInfo.GetDefaultPort is used.
		/// </summary>
		public static ushort GetConnectionStringPortDef(string connectionString, bool defaultIfNotSpecified) {
			ushort port = GetConnectionStringPort(connectionString);
			if (port == 0) {
				if (defaultIfNotSpecified) {
					DataProviderType providerType = GetDataProviderType(connectionString);
					if (providerType != DataProviderType.None) {
						port = ConnectionInfo.GetDefaultPort(providerType);
					}
				}
			}
			return port;
		}

		public static ushort GetConnectionStringPort(string connectionString) {
			string matchingKey = string.Empty;
			return GetConnectionStringPort(connectionString, out matchingKey);
		}

		/// <summary>
		/// SQL Server strings carry the port inside the host value, as in Server=db1,1433, so the
		/// text after the last comma is parsed and matchingKey stays empty; other providers read
		/// the port alias. Text that UInt16.TryParse rejects, including numbers above 65535, leaves
		/// the result at 0.
		/// </summary>
		public static ushort GetConnectionStringPort(string connectionString, out string matchingKey) {
			ushort result = 0;
			string port = string.Empty;
			matchingKey = string.Empty;
			DataProviderType providerType = GetDataProviderType(connectionString);
			if (IsSqlServer(providerType)) {
				port = GetConnectionStringHost(connectionString);
				if (!string.IsNullOrEmpty(port)) {
					int commaIndex = port.LastIndexOf(',');
					// A comma at index 0 leaves no host before it and is treated as no port at
					// all.
					if (commaIndex > 0) {
						port = port.Remove(0, commaIndex + 1);
					} else {
						port = string.Empty;
					}
				}
			} else {
				port = GetConnectionStringValue(connectionString, portTokens, out matchingKey);
			}
			if (!string.IsNullOrEmpty(port)) {
				UInt16.TryParse(port, out result);
			}
			return result;
		}

		/// <summary>
		/// The schema helper is created only to learn its system database name; the using block
		/// disposes it before the result is returned.
		/// </summary>
		public static bool IsSystemDBConnection(string connectionString) {
			string dbName = GetConnectionStringDBName(connectionString);
			using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(connectionString)) {
				return IsSystemDB(dbName, schemaHelper);
			}
		}

		/// <summary>
		/// An empty or missing name is never a system database; the comparison ignores case.
		/// </summary>
		public static bool IsSystemDB(string dbName, ISchemaHelper schemaHelper) {
			return (!string.IsNullOrEmpty(dbName) && string.Compare(dbName, schemaHelper.SystemDBName, true) == 0);
		}

		public static bool IsMasterDB(string dbName) {
			return (!string.IsNullOrEmpty(dbName) && string.Compare(dbName, "master_db", true) == 0);
		}

		/// <summary>
		/// Rebuilds the string without any token whose trimmed key equals paramName ignoring case,
		/// so duplicates are all dropped; empty tokens are discarded and each kept token gets a
		/// trailing semicolon. Example: removing pwd from Server=a; Pwd=x;Db=b gives
		/// Server=a;Db=b;. Values keep their quotes because tokens are not decoded.
		/// </summary>
		public static string RemoveConnectionStringToken(string connectionString, string paramName) {
			StringBuilder result = new StringBuilder();
			string[] paramTokens = SplitConnectionString(connectionString);
			foreach (string paramToken in paramTokens) {
				if (paramToken.Length > 0) {
					string[] param = paramToken.Split(StringUtils.EqualSignArray, 2);
					if (param.Length > 0 && string.Compare(param[0].Trim(), paramName, true) != 0) {
						if (param.Length > 1) {
							result.AppendFormat("{0}={1};", param[0], param[1]);
						} else {
							result.AppendFormat("{0};", param[0]);
						}
					}
				}
			}
			return result.ToString();
		}

		/// <summary>
		/// Removes all existing tokens named tokenName and appends tokenName=newValue at the end,
		/// with newValue inserted as given, unquoted. When removal leaves nothing, the semicolon
		/// test still adds one, so replacing Pooling in Pooling=true gives ;Pooling=false; the
		/// lookup helpers skip that leading empty token. An empty tokenName returns the input
		/// unchanged.
		/// </summary>
		public static string ReplaceConnectionStringToken(string connectionString, string tokenName, string newValue) {
			string result = connectionString;
			if (tokenName.Length > 0) {
				string formatStr = RemoveConnectionStringToken(connectionString, tokenName);
				result = formatStr + ((formatStr.EndsWith(";")) ? string.Empty : ";") + tokenName + "=" + newValue;
			}
			return result;
		}

		/// <summary>
		/// Only a database name already present is rewritten: the alias found by
		/// GetConnectionStringDBName is removed and re-added at the end, spelled as in dbTokens, so
		/// Initial Catalog=a;Server=s with name b becomes Server=s;initial catalog=b. With no
		/// non-empty database value the string comes back unchanged; the user and password variants
		/// below follow the same steps with their own alias lists.
		/// </summary>
		public static string ReplaceConnectionStringDB(string connectionString, string dbName) {
			string result = connectionString;
			string dbTokenName = string.Empty;
			DatabaseUtils.GetConnectionStringDBName(connectionString, out dbTokenName);
			if (dbTokenName.Length > 0) {
				string formatStr = RemoveConnectionStringToken(connectionString, dbTokenName);
				result = formatStr + ((formatStr.EndsWith(";")) ? string.Empty : ";") + dbTokenName + "=" + dbName;
			}
			return result;
		}

		public static string ReplaceConnectionStringUser(string connectionString, string userID) {
			string result = connectionString;
			string userIDTokenName = string.Empty;
			DatabaseUtils.GetConnectionStringUserID(connectionString, out userIDTokenName);
			if (userIDTokenName.Length > 0) {
				string formatStr = RemoveConnectionStringToken(connectionString, userIDTokenName);
				result = formatStr + ((formatStr.EndsWith(";")) ? string.Empty : ";") + userIDTokenName + "=" + userID;
			}
			return result;
		}

		/// <summary>
		/// The password is appended verbatim, so one holding an unquoted semicolon is cut into
		/// extra tokens the next time the string is split.
		/// </summary>
		public static string ReplaceConnectionStringPassword(string connectionString, string password) {
			string result = connectionString;
			string passwordTokenName = string.Empty;
			DatabaseUtils.GetConnectionStringPassword(connectionString, out passwordTokenName);
			if (passwordTokenName.Length > 0) {
				string formatStr = RemoveConnectionStringToken(connectionString, passwordTokenName);
				result = formatStr + ((formatStr.EndsWith(";")) ? string.Empty : ";") + passwordTokenName + "=" + password;
			}
			return result;
		}

		#endregion

		/// <summary>
		/// Targets not listed here, ANWB among them, fall to NetezzaODBC.
		/// </summary>
		public static DataProviderType GetDefaultDataProviderType() {
			switch (BaseConfig.TargetApp) {
				case TargetApplication.AGWB:
					return DataProviderType.GreenplumNative;
				case TargetApplication.ATWB:
					return DataProviderType.TeradataNative;
				case TargetApplication.AHWB:
					return DataProviderType.HUGEdataUsingMSSQL;
				case TargetApplication.APWB:
					return DataProviderType.ParAccelODBC;
				case TargetApplication.ARWB:
					return DataProviderType.Redshift;
				case TargetApplication.AHADOOPWB:
					return DataProviderType.HiveODBC;
				default:
					return DataProviderType.NetezzaODBC;
			}
		}

		/// <summary>
		/// Infers the provider family by a decision tree whose order matters: an OLE DB provider
		/// first, then an ODBC driver, dbq or dsn, then SQL Server and MySQL style keys, a Redshift
		/// host name, and finally the configured target application. Every path assigns a type, so
		/// the result is never None.
		/// </summary>
		public static DataProviderType GetDataProviderType(string connectionString) {
			DataProviderType providerType = DataProviderType.None;
			string provider = GetConnectionStringToken(connectionString, "provider");
			// The OLE DB branch is taken when the provider key has a value or the text oledb
			// appears anywhere in the string; with no provider key, provider is empty and the
			// match ends at GenericOleDb, or GreenplumOleDb under the AGWB target.
			if (!string.IsNullOrEmpty(provider) || connectionString.IndexOf("oledb", StringComparison.OrdinalIgnoreCase) > -1) {
				// Under the AGWB target every OLE DB string becomes GreenplumOleDb, whatever its
				// provider.
				if (provider.IndexOf("postgres", StringComparison.OrdinalIgnoreCase) > -1 || BaseConfig.TargetApp == TargetApplication.AGWB) {
					providerType = DataProviderType.GreenplumOleDb;
				} else if (string.Compare(provider, "facebook", true) == 0) {
					providerType = DataProviderType.Facebook;
				} else if (provider.IndexOf("NZOLEDB", StringComparison.InvariantCultureIgnoreCase) > -1
					|| provider.IndexOf("puredata", StringComparison.InvariantCultureIgnoreCase) > -1) {
					providerType = DataProviderType.NetezzaOleDb;
				} else {
					providerType = DataProviderType.GenericOleDb;
				}
			} else {
				string driver = GetConnectionStringToken(connectionString, "driver");
				string dbProvider = GetConnectionStringToken(connectionString, "dbq");
				string dsnDriver = GetConnectionStringToken(connectionString, "dsn");
				// An ODBC string is recognised by a driver value starting with a brace, or by any
				// dbq or dsn value. The name tested below is the driver value when non-empty, even
				// without a brace if dbq or dsn opened the branch, else dbq, else dsn.
				if (!string.IsNullOrEmpty(driver) && driver.Trim().StartsWith("{")
					|| (!string.IsNullOrEmpty(dbProvider) || !string.IsNullOrEmpty(dsnDriver))) {
					driver = (!string.IsNullOrEmpty(driver)) ?
						driver : ((!string.IsNullOrEmpty(dbProvider)) ? dbProvider : dsnDriver);
					// Tests run in order and the first substring hit wins, so a driver naming both
					// postgres and netezza gives GreenplumODBC. The composite test needs a
					// trailing space after the word.
					if (driver.IndexOf("composite ", StringComparison.OrdinalIgnoreCase) > -1) {
						providerType = DataProviderType.CompositeODBC;
					} else if (driver.IndexOf("postgres", StringComparison.OrdinalIgnoreCase) > -1) {
						providerType = DataProviderType.GreenplumODBC;
					} else if (driver.IndexOf("paraccel", StringComparison.OrdinalIgnoreCase) > -1
						|| driver.IndexOf("paodbc", StringComparison.OrdinalIgnoreCase) > -1) {
						providerType = DataProviderType.ParAccelODBC;
					} else if (driver.IndexOf("netezza", StringComparison.OrdinalIgnoreCase) > -1
						|| driver.IndexOf("puredata", StringComparison.OrdinalIgnoreCase) > -1) {
					    providerType = DataProviderType.NetezzaODBC;
				    } else if (string.Compare(driver, "{hive}", true) == 0) {
				            providerType = DataProviderType.HiveNative; // the native form ConnectionInfo writes
				    } else if (driver.IndexOf(" hive ", StringComparison.OrdinalIgnoreCase) > -1
				               || driver.EndsWith(" hive}", StringComparison.OrdinalIgnoreCase)) {
				            providerType = DataProviderType.HiveODBC;
					} else {
						providerType = DataProviderType.GenericODBC;
					}
				} else {
					// Reached only with no provider, no driver starting with a brace and no dbq or
					// dsn; an application name key marks a SQL Server style string.
					string appName = GetConnectionStringToken(connectionString, "application name");
					if (!string.IsNullOrEmpty(appName)) {
						// "HUGEdata" anywhere in the application name, including at the very
						// start, gives HUGEdataUsingMSSQL; otherwise SqlServerNative.
						if (appName.IndexOf("HUGEdata", StringComparison.InvariantCultureIgnoreCase) > -1) {
							providerType = DataProviderType.HUGEdataUsingMSSQL;
                        } else {
                            providerType = DataProviderType.SqlServerNative;
                        }
                    } else {
						// Keys are compared whole, so address and addr are separate tests and one
						// never matches the other.
						string serverAddress = GetConnectionStringToken(connectionString, "address");
						if (!string.IsNullOrEmpty(serverAddress)) {
							providerType = DataProviderType.MySqlNative;
						} else {
							serverAddress = GetConnectionStringToken(connectionString, "addr");
							if (!string.IsNullOrEmpty(serverAddress)) {
								providerType = DataProviderType.HUGEdataUsingMySql;
							} else {
								// The host comes from the remaining host aliases such as server or
								// data source; an endpoint ending in .redshift.amazonaws.com is
								// taken as Redshift before the target application is consulted.
								string serverHost = GetConnectionStringHost(connectionString);
								if (serverHost.EndsWith(".redshift.amazonaws.com", StringComparison.InvariantCultureIgnoreCase)) {
									providerType = DataProviderType.Redshift;
								} else
									switch (BaseConfig.TargetApp) {
										case TargetApplication.ATWB:
											providerType = DataProviderType.TeradataNative;
											break;
										// For ANWB and APWB an initial catalog key separates SQL
										// Server from the target's own default; for APWB a
										// PreloadReader key, checked first, means ParAccelNative.
										case TargetApplication.ANWB:
											serverAddress = GetConnectionStringToken(connectionString, "initial catalog");
											if (!string.IsNullOrEmpty(serverAddress)) {
												providerType = DataProviderType.SqlServerNative;
											} else {
												providerType = DataProviderType.PostgreSQLNative;
											}
											break;
										case TargetApplication.APWB:
											if (!string.IsNullOrEmpty(GetConnectionStringToken(connectionString, "PreloadReader"))) {
												providerType = DataProviderType.ParAccelNative;
											} else {
												serverAddress = GetConnectionStringToken(connectionString, "initial catalog");
												if (!string.IsNullOrEmpty(serverAddress)) {
													providerType = DataProviderType.SqlServerNative;
												} else {
													providerType = DataProviderType.Redshift;
												}
											}
											break;
										case TargetApplication.ARWB:
											providerType = DataProviderType.Redshift;
											break;
										case TargetApplication.AHADOOPWB:
											providerType = DataProviderType.HiveODBC;
											break;
										default:
											providerType = DataProviderType.GreenplumNative;
											break;
									}
							}
						}
					}
				}
			}
			return providerType;
		}

		public static string GetHumanReadableDataProviderType(string connectionString) {
			DataProviderType providerType = GetDataProviderType(connectionString);
			return GetHumanReadableDataProviderType(providerType);
		}

		/// <summary>
		/// Inserts a space before native, odbc and oledb wherever they occur, ignoring case, and
		/// fixes their casing, so GreenplumOleDb becomes Greenplum OleDb and NetezzaODBC becomes
		/// Netezza ODBC; names without those words, such as Redshift, come back as ToString gives
		/// them.
		/// </summary>
		public static string GetHumanReadableDataProviderType(DataProviderType type) {
			string result = type.ToString();
			result = Regex.Replace(result, "native", " Native", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "odbc", " ODBC", RegexOptions.IgnoreCase);
			result = Regex.Replace(result, "oledb", " OleDb", RegexOptions.IgnoreCase);
			return result;
		}

		#region Data set/table empty check routine

		/// <summary>
		/// True when the set has no tables or every table has zero rows; the first table holding a
		/// row ends the scan.
		/// </summary>
		public static bool IsDataSetEmpty(DataSet dataSet) {
			bool result = true;
			if (dataSet.Tables.Count > 0) {
				foreach (DataTable table in dataSet.Tables) {
					if (table.Rows.Count > 0) {
						result = false;
						break;
					}
				}
			}
			return result;
		}
		#endregion Data set/table empty check routine

		#region Reading data from reader or row

		/**
		 * Safe retrieval methods for data set and data reader
		 * for most common field types (string, int, long, double, decimal, DateTime)
		 */
		public static int GetOrdinal(IDataReader reader, string columnName) {
			// IDataReader.GetOrdinal reports an unknown column with IndexOutOfRangeException,
			// which becomes -1 here; any other exception still propagates.
			int result = -1;
			try {
				result = reader.GetOrdinal(columnName);
			} catch (IndexOutOfRangeException) {
				return -1;
			}
			return result;
		}

		public static int GetOrdinal(DataRow row, string columnName) {
			int result = -1;
			try {
				// DataColumnCollection.IndexOf itself answers -1 for an unknown name.
				result = row.Table.Columns.IndexOf(columnName);
			} catch (IndexOutOfRangeException) {
				return -1;
			}
			return result;
		}

		/// <summary>
		/// Returns the raw field value, which may be DBNull.Value; any exception from the indexer,
		/// for example for an unknown field name, yields defaultValue instead. The typed getters
		/// below build on this and on GetValueFromRow.
		/// </summary>
		public static object GetValueFromReader(this IDataReader reader, string fieldName, object defaultValue) {
			try {
				return reader[fieldName];
			} catch {
				return defaultValue;
			}
		}

		public static object GetValueFromReader(this IDataReader reader, int fieldIndex, object defaultValue) {
			try {
				return reader[fieldIndex];
			} catch {
				return defaultValue;
			}
		}

		/// <summary>
		/// Same contract for a DataRow: every exception from the indexer, such as ArgumentException
		/// for an unknown column name, turns into defaultValue.
		/// </summary>
		public static object GetValueFromRow(DataRow row, string fieldName, object defaultValue) {
			try {
				return row[fieldName];
			} catch {
				return defaultValue;
			}
		}

		public static object GetValueFromRow(DataRow row, int fieldIndex, object defaultValue) {
			try {
				return row[fieldIndex];
			} catch {
				return defaultValue;
			}
		}

		/// <summary>
		/// Null and DBNull both give defaultValue, and any other value is returned as its ToString
		/// text; a failed read returns the default through the same path.
		/// </summary>
		public static string GetString(IDataReader reader, string fieldName, string defaultValue = "") {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return result.ToString();
			}
			return defaultValue;
		}

		public static string GetString(this IDataReader reader, int fieldIndex, string defaultValue = "") {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return result.ToString();
			}
			return defaultValue;
		}

		/// <summary>
		/// Only a byte[] value is decoded with the given encoding; a value of any other type, a
		/// string included, gives defaultValue rather than being converted.
		/// </summary>
		public static string GetStringFromBytes(IDataReader reader, int fieldIndex, string defaultValue, Encoding encoding) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null && result is byte[]) {
				return encoding.GetString(result as byte[]);
			}
			return defaultValue;
		}

		/// <summary>
		/// Reads a field the provider returns as string[]; the array is copied into a new list, and
		/// any other type gives defaultValue, which is null unless one is passed.
		/// </summary>
		public static List<string> GetStringArray(this IDataReader reader, int fieldIndex, List<string> defaultValue = null) {
			object result = GetValueFromReader(reader, fieldIndex, DBNull.Value);
			if (result != DBNull.Value && result != null && result is string[]) {
				return new List<string>(result as string[]);
			}
			return defaultValue;
		}

		public static List<short> GetShortArray(this IDataReader reader, int fieldIndex, List<short> defaultValue = null) {
			object result = GetValueFromReader(reader, fieldIndex, DBNull.Value);
			// An ODBC driver hands an array in its text form: {2,3} (an int2vector 2 3)
			if (result is string) {
				// Empty pieces are dropped, so {} gives an empty list. A piece that is not a valid
				// short, such as 40000, makes short.Parse throw, and that exception is not caught
				// here.
				result = Array.ConvertAll(((string)result).Split(new[] { '{', ',', ' ', '}' }, StringSplitOptions.RemoveEmptyEntries), s => short.Parse(s));
			}
			if (result != DBNull.Value && result != null && result is short[]) {
				return new List<short>(result as short[]);
			}
			return defaultValue;
		}

		/// <summary>
		/// The value is turned into text and handed to StringUtils.StrToShort with defaultValue as
		/// its fallback; the int, long, double, decimal, DateTime and Guid getters below repeat
		/// this shape with their own StringUtils converter.
		/// </summary>
		public static short GetShort(IDataReader reader, string fieldName, short defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToShort(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// Here the default falls back to -1 when the caller passes none.
		/// </summary>
		public static short GetShort(this IDataReader reader, int fieldIndex, short defaultValue = -1) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToShort(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static short GetShort(DataRow row, string fieldName, short defaultValue) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToShort(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static int GetInt(IDataReader reader, string fieldName, int defaultValue = -1) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToInt(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static int GetInt(this IDataReader reader, int fieldIndex, int defaultValue = -1) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToInt(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static int GetInt(DataRow row, string fieldName, int defaultValue) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToInt(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// A value stored as any numeric type reaches StringUtils.StrToLong only as the text its
		/// ToString produces.
		/// </summary>
		public static long GetLong(DataRow row, string fieldName, long defaultValue = -1) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToLong(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static string GetString(DataRow row, string fieldName, string defaultValue = "") {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return result.ToString();
			}
			return defaultValue;
		}

		public static string GetString(DataRow row, int fieldIndex, string defaultValue) {
			object result = GetValueFromRow(row, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return result.ToString();
			}
			return defaultValue;
		}

		public static int GetInt(DataRow row, int fieldIndex, int defaultValue) {
			object result = GetValueFromRow(row, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToInt(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// Only an int[] value is copied into the list; unlike the string, short and long array
		/// readers, this overload is not an extension method.
		/// </summary>
		public static List<int> GetIntArray(IDataReader reader, int fieldIndex, List<int> defaultValue) {
			object result = GetValueFromReader(reader, fieldIndex, DBNull.Value);
			if (result != DBNull.Value && result != null && result is int[]) {
				return new List<int>(result as int[]);
			}
			return defaultValue;
		}

		public static long GetLong(IDataReader reader, string fieldName, long defaultValue = -1) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToLong(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static long GetLong(this IDataReader reader, int fieldIndex, long defaultValue = -1) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToLong(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// A byte[] value is folded into a long by ArrayToLong; any other type, including a numeric
		/// one, gives defaultValue.
		/// </summary>
		public static long GetLongFromBytes(this IDataReader reader, int fieldIndex, long defaultValue) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null && result is byte[]) {
				return ArrayToLong((byte[])result);
			}
			return defaultValue;
		}

		/// <summary>
		/// Reads up to the first eight bytes as a big-endian number: each byte is ORed into the low
		/// bits and the total shifted left by eight before the next, except after the last.
		/// Example: [1, 2] gives 0x0102 = 258 and [1, 0, 0] gives 65536; bytes past the eighth are
		/// ignored and an empty array gives 0. With eight bytes whose first is 0x80 or more, that
		/// top bit lands in the sign bit and the result is negative.
		/// </summary>
		private static long ArrayToLong(byte[] b) {
			long result = 0;
			for (int i = 0; i < Math.Min(8, b.Length); i++) {
				result |= b[i];
				if (i < Math.Min(8, b.Length) - 1) {
					result <<= 8;
				}
			}
			return result;
		}

		public static long GetLongFromBytes(DataRow row, int fieldIndex, long defaultValue) {
			object result = GetValueFromRow(row, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null && result is byte[]) {
				return ArrayToLong((byte[])result);
			}
			return defaultValue;
		}

		public static long GetLongFromBytes(DataRow row, string fieldName, long defaultValue) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null && result is byte[]) {
				return ArrayToLong((byte[])result);
			}
			return defaultValue;
		}

		/// <summary>
		/// Only a long[] value is copied; anything else gives defaultValue.
		/// </summary>
		public static List<long> GetLongArray(this IDataReader reader, int fieldIndex, List<long> defaultValue = null) {
			object result = GetValueFromReader(reader, fieldIndex, DBNull.Value);
			if (result != DBNull.Value && result != null && result is long[]) {
				return new List<long>(result as long[]);
			}
			return defaultValue;
		}

		/// <summary>
		/// A double read from the reader is still passed through its ToString text, which follows
		/// the current culture, before StringUtils.StrToDouble sees it.
		/// </summary>
		public static double GetDouble(IDataReader reader, string fieldName, double defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDouble(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static double GetDouble(IDataReader reader, int fieldIndex, double defaultValue) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDouble(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static decimal GetDecimal(IDataReader reader, string fieldName, decimal defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDecimal(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static decimal GetDecimal(this IDataReader reader, int fieldIndex, decimal defaultValue = 0m) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDecimal(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// A bool is returned as is; a string is true only for 1, t, true, y or yes after trimming
		/// and lower-casing, and any other string, even an empty one, is false rather than
		/// defaultValue. Other types go through StringUtils.StrToInt with the default mapped to 1
		/// or 0, and any non-zero result is true.
		/// </summary>
		public static bool GetBool(IDataReader reader, string fieldName, bool defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				if (result.GetType() == typeof(bool)) {
					return (bool)result;
				} else if (result.GetType() == typeof(string)) {
					string strResult = result.ToString().ToLower().Trim();
					return (strResult == "1" || strResult == "t" || strResult == "true" || strResult == "y" || strResult == "yes");
				} else {
					return StringUtils.StrToInt(result.ToString(), ((defaultValue) ? 1 : 0)) != 0;
				}
			}
			return defaultValue;
		}

		public static bool GetBool(this IDataReader reader, int fieldIndex, bool defaultValue = false) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				if (result.GetType() == typeof(bool)) {
					return (bool)result;
				} else if (result.GetType() == typeof(string)) {
					string strResult = result.ToString().ToLower().Trim();
					return (strResult == "1" || strResult == "t" || strResult == "true" || strResult == "y" || strResult == "yes");
				} else {
					return StringUtils.StrToInt(result.ToString(), ((defaultValue) ? 1 : 0)) != 0;
				}
			}
			return defaultValue;
		}

		/// <summary>
		/// The DataRow overloads leave every type, bool included, to StringUtils.StrToBool on the
		/// ToString text, so the spellings they accept depend on that converter and can differ from
		/// the reader overloads above.
		/// </summary>
		public static bool GetBool(DataRow row, int fieldIndex, bool defaultValue) {
			object result = GetValueFromRow(row, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToBool(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static bool GetBool(DataRow row, string fieldName, bool defaultValue) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToBool(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// Even a DateTime value is turned into its current-culture text and re-parsed by
		/// StringUtils.StrToDate rather than returned directly.
		/// </summary>
		public static DateTime GetDateTime(IDataReader reader, string fieldName, DateTime defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDate(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static DateTime GetDateTime(IDataReader reader, int fieldIndex, DateTime defaultValue) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDate(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static DateTime GetDateTime(DataRow row, string fieldName, DateTime defaultValue) {
			object result = GetValueFromRow(row, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDate(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static DateTime GetDateTime(DataRow row, int fieldIndex, DateTime defaultValue) {
			object result = GetValueFromRow(row, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToDate(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		/// <summary>
		/// A Guid value and a Guid held as text both reach StringUtils.StrToGuid as text.
		/// </summary>
		public static Guid GetGuid(IDataReader reader, string fieldName, Guid defaultValue) {
			object result = GetValueFromReader(reader, fieldName, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToGuid(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		public static Guid GetGuid(IDataReader reader, int fieldIndex, Guid defaultValue) {
			object result = GetValueFromReader(reader, fieldIndex, defaultValue);
			if (result != DBNull.Value && result != null) {
				return StringUtils.StrToGuid(result.ToString(), defaultValue);
			}
			return defaultValue;
		}

		#endregion

		#region Public utility routines

		/// <summary>
		/// SQL Server, Teradata and all three Greenplum types fold names to lower case; Greenplum
		/// is also reported case-sensitive below, since the two predicates test different sets.
		/// </summary>
		public static bool IsLowerCaseByDefault(DataProviderType type) {
			return type == DataProviderType.SqlServerNative || IsTeradata(type) || IsGreenPlum(type);
		}

		/// <summary>
		/// Every type except SQL Server and Teradata counts as case-sensitive, None and the generic
		/// types included.
		/// </summary>
		public static bool IsCaseSensitiveByDefault(DataProviderType type) {
			return type != DataProviderType.SqlServerNative && !IsTeradata(type);
		}

		/// <summary>
		/// Turns pooling off in the form each provider expects: OLE DB Services=-2 for
		/// NetezzaOleDb, Connection Pooling=false for Teradata and Pooling=false for the listed
		/// types. Each rewrite goes through ReplaceConnectionStringToken, so an existing setting is
		/// removed and the new one appended; any other type, Greenplum ODBC and OLE DB included,
		/// comes back unchanged.
		/// </summary>
		public static string GetConnectionStringNoPooling(string connectionString) {
			string result = connectionString;
			DataProviderType providerType = GetDataProviderType(connectionString);
			switch (providerType) {
				case DataProviderType.NetezzaOleDb:
					result = ReplaceConnectionStringToken(connectionString, "OLE DB Services", "-2");
					break;
				case DataProviderType.SqlServerNative:
				case DataProviderType.GreenplumNative:
				case DataProviderType.MySqlNative:
				case DataProviderType.PostgreSQLNative:
				case DataProviderType.DB2Native:
				case DataProviderType.HUGEdataUsingMySql:
				case DataProviderType.HUGEdataUsingMSSQL:
				case DataProviderType.ParAccelODBC:
				case DataProviderType.Redshift:
				case DataProviderType.ParAccelNative:
					result = ReplaceConnectionStringToken(connectionString, "Pooling", "false");
					break;
				case DataProviderType.TeradataNative:
					result = ReplaceConnectionStringToken(connectionString, "Connection Pooling", "false");
					break;
			}
			return result;
		}

		/// <summary>
		/// These predicates test exact member sets that overlap in places: Redshift counts for
		/// IsParAccel and IsNative, and HiveNative for both IsHive and IsNative.
		/// </summary>
		public static bool IsNetezza(DataProviderType providerType) {
			return (providerType == DataProviderType.NetezzaODBC) || (providerType == DataProviderType.NetezzaOleDb);
		}

		public static bool IsGreenPlum(DataProviderType providerType) {
			return (providerType == DataProviderType.GreenplumNative) || (providerType == DataProviderType.GreenplumODBC) || (providerType == DataProviderType.GreenplumOleDb);
		}

		public static bool IsPostgreSQL(DataProviderType providerType) {
			return (providerType == DataProviderType.PostgreSQLNative);
		}

		public static bool IsRedshift(DataProviderType providerType) {
			return (providerType == DataProviderType.Redshift);
		}

	    public static bool IsHive(DataProviderType providerType) {
	        return (providerType == DataProviderType.HiveODBC || providerType == DataProviderType.HiveNative);
	    }

		public static bool IsSqlServer(DataProviderType providerType) {
			return (providerType == DataProviderType.SqlServerNative);
		}

		public static bool IsTeradata(DataProviderType providerType) {
			return (providerType == DataProviderType.TeradataNative);
		}

		public static bool IsHUGEdata(DataProviderType providerType) {
			return (providerType == DataProviderType.HUGEdataUsingMySql) || (providerType == DataProviderType.HUGEdataUsingMSSQL);
		}

		public static bool IsDB2(DataProviderType providerType) {
			return (providerType == DataProviderType.DB2Native);
		}

		public static bool IsMySql(DataProviderType providerType) {
			return (providerType == DataProviderType.MySqlNative);
		}

		/// <summary>
		/// Redshift is counted as ParAccel here.
		/// </summary>
		public static bool IsParAccel(DataProviderType providerType) {
			return ((providerType == DataProviderType.ParAccelODBC)
				|| (providerType == DataProviderType.ParAccelNative))
				|| (providerType == DataProviderType.Redshift);
		}

		public static bool IsComposite(DataProviderType providerType) {
			return (providerType == DataProviderType.CompositeODBC);
		}

		/// <summary>
		/// Only the five named ODBC types count; GenericODBC lies outside this set, as GenericOleDb
		/// lies outside IsOleDb.
		/// </summary>
		public static bool IsODBC(DataProviderType providerType) {
			return ((providerType == DataProviderType.NetezzaODBC)
				|| (providerType == DataProviderType.CompositeODBC)
				|| (providerType == DataProviderType.GreenplumODBC)
				|| (providerType == DataProviderType.ParAccelODBC)
	            || (providerType == DataProviderType.HiveODBC));
		}

		public static bool IsOleDb(DataProviderType providerType) {
			return ((providerType == DataProviderType.NetezzaOleDb)
				|| (providerType == DataProviderType.GreenplumOleDb));
		}

		/// <summary>
		/// Native here covers seven types; ParAccelNative, DB2Native, OracleNative and the HUGEdata
		/// types are not among them.
		/// </summary>
		public static bool IsNative(DataProviderType providerType) {
			return ((providerType == DataProviderType.SqlServerNative)
				|| (providerType == DataProviderType.GreenplumNative)
				|| (providerType == DataProviderType.TeradataNative)
				|| (providerType == DataProviderType.MySqlNative)
				|| (providerType == DataProviderType.PostgreSQLNative)
				|| (providerType == DataProviderType.Redshift)
	            || (providerType == DataProviderType.HiveNative));
		}

		#endregion
	}
}
