/*
 * Answers queries by sending the command text as an FQL query over HTTP GET to a configured Graph
 * URL, not to a database, and loads the JSON reply into a DataSet. ExecuteReader, ExecuteScalar
 * and ExecuteNonQuery each build a fresh DataSet and go through FillDatasetEx. That method runs
 * DoFillDatasetEx and, when the server's WWW-Authenticate header reports an invalid token, renews
 * the access token and repeats the request. DoFillDatasetEx takes the access token and cookies
 * from the connection string and turns each top-level JSON key into a table. Database members such
 * as connections, parameters, commands and transactions return null or do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.SocialMedia.FB
{
	public class FBDataProvider : BaseDataProvider
	{
		public FBDataProvider(string connectionString, Logger log) : base(connectionString, log)
		{
		}

		#region Public Inherited methods

		public override IDbConnection Connection
		{
			// There is no database connection, so callers get null here and must not depend on
			// one.
			get { return null; }
		}

		protected override IDbConnection CreateConnection()
		{
			return null;
		}

		public override IDataParameter CreateParameter(string name, DbType type, bool isNullable,
		                                               ParameterDirection direction, object value)
		{
			return null;
		}

		protected override System.Data.Common.DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			return null;
		}

		public override IDataReader ExecuteReader(string commandText, CommandType commandType, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "FBDataProvider.ExecuteReader(commandText: `{0}', commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);

			IDataReader retval = null;

			try
			{
				var dataset = new System.Data.DataSet();

				FillDatasetEx(commandText, commandType, dataset, -1, commandParams);
				// The reader walks every table the fill produced, and all values in it are
				// strings.
				retval = dataset.CreateDataReader();
			}
			catch (Exception exception)
			{
				WriteLog(exception);
				Exception exceptionOverride = null;
				// A true result swallows the error, so the method returns null. Otherwise it
				// rethrows the original exception or the replacement the handler gave.
				if (HandleDataProviderException(exception, out exceptionOverride) == false)
				{
					if (exceptionOverride == null)
					{
						throw;
					}

					throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "FBDataProvider.ExecuteReader() = {0}", retval);
			}
			return retval;
		}

		public override object ExecuteScalar(string commandText, CommandType commandType, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "FBDataProvider.ExecuteScalar(commandText: {0}, commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);

			// This stays DBNull.Value when the first table has no columns or rows, for example
			// when the first JSON key did not hold an array of objects.
			object retval = DBNull.Value;

			try
			{
				var dataset = new System.Data.DataSet();

				FillDatasetEx(commandText, commandType, dataset, -1, commandParams);

				if (dataset.Tables.Count > 0
				    && dataset.Tables[0].Columns.Count > 0
				    && dataset.Tables[0].Rows.Count > 0)
				{
					retval = dataset.Tables[0].Rows[0][0];
				}
			}
			catch (Exception exception)
			{
				WriteLog(exception);
				Exception exceptionOverride = null;
				if (HandleDataProviderException(exception, out exceptionOverride) == false)
				{
					if (exceptionOverride == null)
					{
						throw;
					}

					throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "FBDataProvider.ExecuteScalar() = {0}", retval);
			}

			return retval;
		}

		public override int ExecuteNonQuery(string commandText, CommandType commandType, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "FBDataProvider.ExecuteNonQuery(commandText: {0}, commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);

			var retval = -1;
			try
			{
				var dataset = new System.Data.DataSet();

				// FillDatasetEx gives -1 here, so a successful call also returns -1.
				return FillDatasetEx(commandText, commandType, dataset, -1, commandParams);
			}
			catch (Exception exception)
			{
				WriteLog(exception);
				Exception exceptionOverride = null;
				if (HandleDataProviderException(exception, out exceptionOverride) == false)
				{
					if (exceptionOverride == null)
					{
						throw;
					}

					throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "FBDataProvider.ExecuteNonQuery() = {0}", retval);
			}

			// This is reached only when HandleDataProviderException swallowed the error, and it
			// returns -1.
			return retval;
		}

		public override int FillDataset(string commandText, CommandType commandType, System.Data.DataSet dataSet, int rowLimit, params IDataParameter[] commandParams)
		{
			return FillDatasetEx(commandText, commandType, dataSet, rowLimit, commandParams);
		}

		public override int FillDatasetEx(string commandText, CommandType commandType, System.Data.DataSet dataSet, int rowLimit, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "FBDataProvider.FillDatasetEx(commandText: {0}, commandType: {1}, rowLimit: {3}, commandParams: {2})", commandText, commandType, commandParams, rowLimit);

			var retval = -1;
			// String comparisons inside the filled tables are case-sensitive.
			dataSet.CaseSensitive = true;
			// This is a local copy. A token renewal replaces it, and the next pass of the loop
			// uses the new string.
			var connStr = ConnectionString;
			try
			{
				// The loop ends with break after a successful fill or with an exception. Only a
				// successful token renewal makes it run again.
				while (true)
				{
					try
					{
						// clear dataset in case it's being reused
						dataSet.Clear();
						// Removes rows left from an earlier use or pass and commits that empty
						// state before refilling.
						dataSet.AcceptChanges();
						retval = -1;

						var hasMoreRows = false;
						DoFillDatasetEx(commandText, dataSet, connStr, rowLimit, out hasMoreRows);

						// Ordinal, case-sensitive compare. A renewed string is saved on the
						// provider so later calls start with it.
						if (String.Compare(connectionString, connStr, false) != 0)
						{
							// make sure we properly save self the new connection string
							connectionString = connStr;
						}

						// The fill checks the limit only after adding a row. With rowLimit 10, the
						// eleventh row is added and then stops the table, so 11 rows are kept and
						// this exception still escapes to the caller.
						if (hasMoreRows)
						{
							throw new BaseDataProvider.MaxRowLimitReachedException(rowLimit,
							                                                       "The query returned more than {0} rows. Extra rows were ignored.",
							                                                       rowLimit);
						}

						// return
						break;
					}
					catch (System.Net.WebException webExc)
					{
						// Scans every response header with a case-insensitive name match. If
						// several match, the last one wins.
						var authHeader = string.Empty;

						if (webExc.Response != null)
						{
							foreach (var key in webExc.Response.Headers.Keys)
							{
								var value = webExc.Response.Headers[(string) key];
								if (string.Equals((string) key, "WWW-Authenticate", StringComparison.OrdinalIgnoreCase) == true)
								{
									authHeader = value;
								}
							}
						}

						// A token is treated as invalid only when the header text contains
						// invalid_token.
						var invalidToken = !string.IsNullOrEmpty(authHeader) && authHeader.IndexOf("invalid_token") > -1;

						if (invalidToken)
						{
							// renew access token and retry, if possible
							FBQAPlugin.RenewAccessToken(out connStr);
							// An empty result means renewal failed, and the header text becomes
							// the message of an ApplicationException. On success the catch ends
							// and the loop repeats the request with the new string.
							if (string.IsNullOrEmpty(connStr))
							{
								if (string.IsNullOrEmpty(authHeader))
								{
									throw;
								}

								throw new System.ApplicationException(authHeader);
							}
						}
						else
						{
							// Other web errors pass through unchanged unless an authenticate
							// header was sent, whose text then becomes the message.
							if (string.IsNullOrEmpty(authHeader))
							{
								throw;
							}

							throw new System.ApplicationException(authHeader);
						}
					}
				}
			}
			finally
			{
				// Logged on both success and failure, and the value is always -1.
				WriteLog(Logger.Action.Leave, "FBDataProvider.FillDatasetEx() = {0}", retval);
			}

			return retval;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Runs one request and adds one table per top-level JSON key. hasMoreRows reports whether
		/// any table went over rowLimit.
		/// </summary>
		private void DoFillDatasetEx(string commandText, System.Data.DataSet dataSet, string connStr, int rowLimit, out bool hasMoreRows)
		{
			hasMoreRows = false;

			var accessToken = DatabaseUtils.GetConnectionStringToken(connStr, "accesstoken");

			// Encodes the query for the query string, so "SELECT uid FROM user" becomes
			// "SELECT+uid+FROM+user". The access token goes in unencoded.
			var fqlQuery = HttpUtility.UrlEncode(commandText);

			// The service's base URL is a setting (BaseConfig.FacebookGraphURL).
			var uriString = string.Format("{2}/fql?q={0}&access_token={1}",
			                              fqlQuery,
			                              accessToken,
			                              BaseConfig.Cfg.FacebookGraphURL);
			// A malformed configured URL throws here. That is not a WebException, so FillDatasetEx
			// lets it pass without retrying.
			var uri = new Uri(uriString);

			var req = (HttpWebRequest) WebRequest.Create(uri);
			req.Method = "GET";
			req.ContentType = "application/x-www-form-urlencoded";
			// Each request gets its own container, so cookies never carry over between calls.
			req.CookieContainer = new CookieContainer();
			req.UserAgent = "Nordemex Workbench";

			if (CommandTimeout > 0)
			{
				// For example, 30 becomes 30000 ms. Zero or a negative value keeps the default
				// timeout.
				req.Timeout = CommandTimeout * 1000; // CommandTimeout is in seconds, Timeout in milliseconds
			}

			// facebook API requires cookies for access
			var cookieString = DatabaseUtils.GetConnectionStringToken(connStr, "cookies");

			// The cookie string uses "=" between name and value and ";" between pairs. Each cookie
			// is scoped to the query URI.
			// No cookies (a token entered by hand) give null from StringToDictionary.
			var cookieDictionary = StringUtils.StringToDictionary(cookieString, "=", ";") ?? new Dictionary<string, string>();
			foreach (var key in cookieDictionary.Keys)
			{
				var cookie = new Cookie(key, cookieDictionary[key]);
				// Each cookie is added for this request's URI.
				req.CookieContainer.Add(uri, cookie);
			}

			// Error HTTP statuses throw WebException here, and FillDatasetEx inspects its headers.
			using (var response = req.GetResponse())
			{
				using (var stream = response.GetResponseStream())
				{
					using (var sr = new StreamReader(stream, Encoding.UTF8))
					{
						// this works if server responds with JSON
						var responseString = sr.ReadToEnd();
						// An empty body leaves the DataSet without tables.
						if (!String.IsNullOrEmpty(responseString))
						{
							var json = Facebook.JSONObject.CreateFromString(responseString);
							// Only a top-level JSON object is loaded. Any other shape adds
							// nothing.
							if (json != null && json.IsDictionary)
							{
								var totalRowsCount = 0;
								foreach (var key in json.Dictionary.Keys)
								{
									// The table is added even when its value is not an array, so
									// that key gives an empty table with no columns.
									var table = dataSet.Tables.Add(key);
									table.BeginLoadData();
									var tableCreated = false;
									var rowsCount = 0;
									var childJson = json.Dictionary[(string) key];
									if (childJson is Facebook.JSONObject
									    && (childJson as Facebook.JSONObject).IsArray)
									{
										foreach (var result in (childJson as Facebook.JSONObject).Array)
										{
											if (result.IsDictionary)
											{
												// Columns come from the first object's keys only. A
												// later object with a key the first lacked makes the
												// row assignment throw.
												if (!tableCreated)
												{
													// create table columns from JSON keys

													foreach (var resultKey in result.Dictionary.Keys)
													{
														// Added with no type, so every column is a string
														// column.
														table.Columns.Add(resultKey);
													}
													tableCreated = true;
												}

												// fill data row
												var newRow = table.NewRow();

												foreach (var resultKey in result.Dictionary.Keys)
												{
													// Nested values are stored as their displayable
													// string form.
													newRow[resultKey] = result.Dictionary[resultKey].ToDisplayableString();
												}

												table.Rows.Add(newRow);

												++rowsCount;
												++totalRowsCount;

												// rowsCount is per table, so the limit applies to
												// each table separately.
												if (rowLimit > 0 && rowsCount > rowLimit)
												{
													hasMoreRows = true;
													break;
												}
											}
										}
									}
									table.EndLoadData();
								}
							}
						}
					}
				}
			}
		}

		#endregion

		#region Protected methods that do nothing

		/// <summary>
		/// There are no SQL commands for this source.
		/// </summary>
		public override IDbCommand CreateCommand(string commandText, CommandType commandType, params IDataParameter[] commandParams)
		{
			return null;
		}

		public override System.Data.IDbTransaction BeginTransaction()
		{
			return null;
		}

		public override System.Data.IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			return null;
		}

		public override void CommitTransaction(System.Data.IDbTransaction transaction)
		{
		}

		public override void RollbackTransaction(System.Data.IDbTransaction transaction)
		{
		}
		/// <summary>
		/// Never reports an expired password, so no password change is offered.
		/// </summary>
		protected override bool IsPasswordExpiredError(System.Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}

		#endregion
	}
}
