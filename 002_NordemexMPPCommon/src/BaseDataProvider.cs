/*
 * Wraps an ADO.NET connection that a subclass creates, and runs text or stored-procedure commands
 * on it as readers, scalars, row counts or filled DataSets. Each Execute and Fill method here
 * builds its command through CreateCommand, which opens the shared connection on first use,
 * attaches the current transaction and raises CommandCreated. Failures are logged, then given to
 * HandleDataProviderException, whose event subscribers may swallow the error or replace the
 * exception that is rethrown. Row limits are enforced by reading one row past the limit, trimming
 * and throwing MaxRowLimitReachedException. BeginTransaction must come before the commands meant
 * to run inside that transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Base class for data providers.
	/// For more information on data providers, see the
	/// <a href="http://msdn.microsoft.com/library/en-us/cpguide/html/cpcondataproviderconcepts.asp">.NET technical
	/// article on data providers</a>.
	/// </summary>
	/// 
	public abstract class BaseDataProvider : IDisposable
	{
		#region Event handler classes

		public class DbInfoMessageEventArgs : EventArgs
		{
			public List<string> Errors { get; set; }

			public string Message { get; set; }
		}

		/// <summary>
		/// Thrown by both fill methods after the extra rows have been dropped; the message goes
		/// through string.Format with args, so literal braces in it must be doubled, and RowLimit
		/// carries the limit that was exceeded.
		/// </summary>
		public class MaxRowLimitReachedException: ApplicationException
		{
			int rowLimit;

			public MaxRowLimitReachedException(int rowLimit, string message, params object[] args) : base(string.Format(message, args))
			{
				this.rowLimit = rowLimit;
			}

			public int RowLimit
			{
				get {return rowLimit;}
			}
		}

		/// <summary>
		/// Setting Handled makes the calling method return its starting result instead of throwing;
		/// when not handled, a non-null ExceptionOverride is thrown in place of Exception.
		/// </summary>
		public class DataProviderExceptionEventArgs
		{
			private Exception exception;
			private bool handled;

			public Exception ExceptionOverride { get; set; }

			public DataProviderExceptionEventArgs(Exception exception)
			{
				this.exception = exception;
			}

			public Exception Exception {get {return exception;}}
			public bool Handled {get {return handled;} set {handled = value;}}
		}

		/// <summary>
		/// Raised only when the subclass reports a password-expired error that allows a change;
		/// Handled set to true ends the error handling at once.
		/// </summary>
		public class PasswordExpiredEventArgs : DataProviderExceptionEventArgs
		{
			public PasswordExpiredEventArgs(Exception exception): base(exception)
			{
			}
		}

		/// <summary>
		/// Tag is the provider's Tag value at the moment the command was built.
		/// </summary>
		public class CommandCreatedEventArgs
		{
			private IDbCommand command;
			private object tag;

			public CommandCreatedEventArgs(IDbCommand command, object tag)
			{
				this.command = command;
				this.tag = tag;
			}

			public IDbCommand Command {get {return command;}}
			public object Tag {get {return tag;}}
		}

		#endregion
		#region Event handler delegates

		public delegate void DbInfoMessageDelegate(object sender, DbInfoMessageEventArgs e);
		public delegate void PasswordExpiredDelegate(object sender, PasswordExpiredEventArgs e);
		public delegate void DataProviderExceptionEventHandler(object sender, DataProviderExceptionEventArgs e);
		public delegate void CommandCreatedEventHandler(object sender, CommandCreatedEventArgs e);

		#endregion

		/// <summary>
		/// Opened lazily by Connection and shared by every command until Dispose sets it back to
		/// null.
		/// </summary>
		protected IDbConnection connection;

		/// <summary>
		/// Seconds applied to each new command (900 is fifteen minutes); -1 leaves the driver's own
		/// default in place, see CreateCommand.
		/// </summary>
		private int commandTimeout = 900;
		protected string connectionString = string.Empty;
		/// <summary>
		/// CreateCommand assigns this to every command; BeginTransaction sets it and
		/// Commit/RollbackTransaction clear it.
		/// </summary>
		protected IDbTransaction transaction;
        protected DatabaseUtils.DataProviderType providerType;

		/// <summary>
		/// Alias of Tag; its value is handed to CommandCreated subscribers.
		/// </summary>
		public object CommandCreatedTag { get { return Tag; } set { Tag = value; } }
		public object Tag { get; set; }

		public event DbInfoMessageDelegate DbInfoMessage;
		public event DataProviderExceptionEventHandler DataProviderException;
		public event PasswordExpiredDelegate PasswordExpired;
		public event CommandCreatedEventHandler CommandCreated;

		private Logger log;

		public BaseDataProvider(string connectionString, Logger log)
		{
			this.connectionString = connectionString;
			this.log = log;
		}

		/// <summary>
		/// The first access creates and opens the connection; if Open throws, the new connection is
		/// disposed and the field stays null, so the next access tries again. After Close the same
		/// closed object is returned, since only Dispose clears the field.
		/// </summary>
		public virtual IDbConnection Connection
		{
			get 
			{
				if (connection == null) 
				{
					IDbConnection newConnection = CreateConnection();
					try { newConnection.Open(); }
					catch { newConnection.Dispose(); throw; }
					connection = newConnection;
				}
				return connection;
			}
		}

		public int CommandTimeout
		{
			get
			{
				return commandTimeout;
			}
			set
			{
				commandTimeout = value;
			}
		}

		protected abstract IDbConnection CreateConnection();
		public abstract IDataParameter	CreateParameter(string name, DbType type, bool isNullable, ParameterDirection direction, object value);
		protected abstract DbDataAdapter CreateDataAdapter(IDbCommand command);

		/// <summary>
		/// Any action other than the four listed, such as Trace, is written at trace level; without
		/// a logger nothing is written.
		/// </summary>
		protected void WriteLog(Logger.Action action, string message, params object[] args)
		{
			if (log != null)
			{
				switch (action)
				{
					case Logger.Action.Enter:
						log.enter(message, args);
						break;
					case Logger.Action.Leave:
						log.leave(message, args);
						break;
					case Logger.Action.Error:
						log.error(message, args);
						break;
					case Logger.Action.Warning:
						log.warn(message, args);
						break;
					default:
						log.trace(message, args);
						break;
				}
			}
		}

		protected void WriteLog(Exception e)
		{
			if (log != null)
				log.error(e);
		}

		protected abstract bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride);

		/// <summary>
		/// Returns true when a subscriber claims the error. The password check runs only when
		/// PasswordExpired has a subscriber, and a handled expiry returns at once. Otherwise
		/// DataProviderException receives the subclass's replacement or the original, and its
		/// ExceptionOverride becomes the out value, replacing any override from the password check.
		/// With no subscribers it returns false and the caller rethrows the subclass override or
		/// the original.
		/// </summary>
		protected virtual bool HandleDataProviderException(Exception e, out Exception exceptionOverride)
		{
			bool canChangePassword = false;
			exceptionOverride = null;
			if (PasswordExpired != null && IsPasswordExpiredError(e, out canChangePassword, out exceptionOverride))
			{
				if (canChangePassword)
				{
					PasswordExpiredEventArgs args = new PasswordExpiredEventArgs(exceptionOverride != null ? exceptionOverride : e);
					PasswordExpired(this, args);
					if (args.Handled)
						return true;
				}
			}

			if (DataProviderException != null)
			{
				DataProviderExceptionEventArgs args = new DataProviderExceptionEventArgs(exceptionOverride != null ? exceptionOverride : e);
				DataProviderException(this, args);
				exceptionOverride = args.ExceptionOverride;
				return args.Handled;
			}

			return false;
		}

		/// <summary>
		/// The caller owns the returned reader; null is returned when a subscriber handles an
		/// error.
		/// </summary>
		public virtual IDataReader ExecuteReader(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "DataProvider.ExecuteReader(commandText: `{0}', commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);
			IDataReader result = null;
			try
			{
				DateTime start = DateTime.Now;
				using (IDbCommand cmd = CreateCommand(commandText, commandType, commandParams))
				{
					result = cmd.ExecuteReader();
					// Elapsed time runs until the reader is returned; taking as long as the
					// timeout or longer turns into an error that goes through the same handling as
					// driver errors.
					if (cmd.CommandTimeout > 0)
					{
						TimeSpan elapsed = DateTime.Now - start;
						if (elapsed.TotalSeconds >= cmd.CommandTimeout)
							throw new Exception("Timeout while executing a command.");
					}
				}
			}
			catch (Exception e)
			{
				WriteLog(e);
				Exception exceptionOverride = null;
				// A bare throw keeps the original stack trace when no override was supplied.
				if (!HandleDataProviderException(e, out exceptionOverride))
				{
					if (exceptionOverride == null)
						throw;
					else
						throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "DataProvider.ExecuteReader() = {0}", result);
			}
			return result;
		}

		public virtual object ExecuteScalar(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "DataProvider.ExecuteScalar(commandText: {0}, commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);
			// DBNull.Value, not null, is what a handled error returns.
			object result = DBNull.Value;
			try
			{
				using (IDbCommand cmd = CreateCommand(commandText, commandType, commandParams))
					result = cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				WriteLog(e);
				Exception exceptionOverride = null;
				if (!HandleDataProviderException(e, out exceptionOverride))
				{
					if (exceptionOverride == null)
						throw;
					else
						throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "DataProvider.ExecuteScalar() = {0}", result);
			}
			return result;
		}

		public virtual int ExecuteNonQuery(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "DataProvider.ExecuteNonQuery(commandText: {0}, commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);
			// -1 is returned when a subscriber handles the error.
			int result = -1;
			try
			{
				using (IDbCommand cmd = CreateCommand(commandText, commandType, commandParams))
					result = cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				WriteLog(e);
				Exception exceptionOverride = null;
				if (!HandleDataProviderException(e, out exceptionOverride))
				{
					if (exceptionOverride == null)
						throw;
					else
						throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "DataProvider.ExecuteNonQuery() = {0}", result);
			}
			return result;
		}

		/// <summary>
		/// Errors still pass through ExecuteNonQuery's handling first; whatever it rethrows is
		/// logged to Utilities.Log and becomes -1, the same value a driver may report for
		/// statements that count no rows.
		/// </summary>
		public virtual int ExecuteNonQuerySilent(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			try
			{
				return ExecuteNonQuery(commandText, commandType, commandParams);
			}
			catch (Exception e)
			{
				Utilities.Log.error(e);
				return -1;
			}
		}

		/// <summary>
		/// rowLimit of zero or less means no limit; returns the rows the adapter filled, capped at
		/// the limit when it is exceeded.
		/// </summary>
		public virtual int FillDataset(string commandText, CommandType commandType, DataSet dataSet, int rowLimit = -1, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "DataProvider.FillDataset(commandText: {0}, commandType: {1}, rowLimit: {3}, commandParams: {2})", commandText, commandType, commandParams, rowLimit);
			int result = -1;

			bool filledWithEmptyTable = false;
			try
			{
				// Negative limits become 0, which Fill reads as all rows; a positive limit asks
				// for one extra row to detect overflow. Example: rowLimit 100 fetches at most 101
				// rows, and 101 > 100 then cancels, trims and throws with RowLimit 100.
				int limit = Math.Max(rowLimit, 0);

				using (IDbCommand cmd = CreateCommand(commandText, commandType, commandParams))
				{
					using (DbDataAdapter adapter = CreateDataAdapter(cmd))
					{
						DataTable[] tables = null;
						// problem seems to be with SnowflakeDB, filling schema
						try { tables = adapter.FillSchema(dataSet, SchemaType.Source); }
						catch  {/*ignore exception to force filling by empty table */}

						// Without schema tables the rows go to a table named
						// DbDataAdapter.DefaultSourceTableName, and the flag makes a later
						// ConstraintException propagate like any other error.
						if (tables == null || tables.Length == 0)
						{
							filledWithEmptyTable = true;
							result = adapter.Fill(dataSet, 0, limit == 0 ? 0 : limit + 1, DbDataAdapter.DefaultSourceTableName);
						}
						else
							result = adapter.Fill(0, limit == 0 ? 0 : limit + 1, tables);
					}
					
					// Cancel is called before the command is disposed, asking the server to stop
					// sending rows past the limit.
					if (limit > 0 && result > limit)
						cmd.Cancel();
				}

				if (limit > 0 && result > limit)
				{
					// The finally block logs this capped count, and the thrown exception carries
					// the limit.
					result = limit;
					foreach (DataTable dt in dataSet.Tables)
					{
						// Only tables that went past the limit lose their last row, which is the
						// extra row asked for by the limited fill.
						if (dt.Rows.Count > limit) 
							dt.Rows.RemoveAt(dt.Rows.Count-1);
					}
					throw new MaxRowLimitReachedException(result, "The query returned more than {0} rows. Extra rows were ignored.", limit);
				}
			}
			catch (Exception e)
			{
				// The limit exception skips logging and the subscriber handlers and reaches the
				// caller unchanged.
				if (e is MaxRowLimitReachedException)
					throw;//forwarding the exception to exit from the try.

				// Once a schema has been filled and tables exist, only a constraint of that schema
				// failing on the loaded rows (a NOT NULL column read through an outer join, a key
				// repeated by a join) is swallowed, and the rows, all loaded, are returned.
				if (filledWithEmptyTable || dataSet.Tables.Count == 0 || !(e is ConstraintException))
				{
					WriteLog(e);

					Exception exceptionOverride = null;
					if (!HandleDataProviderException(e, out exceptionOverride))
					{
						if (exceptionOverride == null)
							throw;
						else
							throw exceptionOverride;
					}
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "DataProvider.FillDataset() = {0}", result);
			}
			
			return result;
		}

		/// <summary>
		/// Checks indexes from max(startFrom, 0) up to but not including min(endBy, column count);
		/// names match case-insensitively when forced or when the table is not case-sensitive.
		/// Example: startFrom -3 and endBy 10 on a 4-column table check indexes 0 to 3.
		/// </summary>
		public static bool ColumnExistsInTable(DataTable table, string columnName, bool forceCaseInsensitive, int startFrom, int endBy)
		{
			for (int i = Math.Max(startFrom, 0); i < Math.Min(endBy, table.Columns.Count); i++)
			{
				if (String.Compare(table.Columns[i].ColumnName, columnName, forceCaseInsensitive || !table.CaseSensitive) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// A case-sensitive table is scanned with a case-sensitive compare, so 'ID' and 'id'
		/// differ; otherwise the column collection's own name lookup decides.
		/// </summary>
		public static bool ColumnExistsInTable(DataTable table, string columnName, bool forceCaseInsensitive)
		{
			if (table.CaseSensitive)
			{
                foreach (DataColumn col in table.Columns)
                {
                    if (String.Compare(col.ColumnName, columnName) == 0)
                        return true;
                }

                return false;
            }
            else
                return table.Columns.IndexOf(columnName) > -1;
		}

		/// <summary>
		/// Reads every result set through a data reader, adding one table per result set that has
		/// columns. Duplicate column names are made unique, and columns whose type the driver
		/// cannot report are read as strings. rowLimit of zero or less means no limit; the result
		/// is the larger of RecordsAffected and the total rows read.
		/// </summary>
		public virtual int FillDatasetEx(string commandText, CommandType commandType, DataSet dataSet, int rowLimit = -1, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "DataProvider.FillDatasetEx(commandText: {0}, commandType: {1}, rowLimit: {3}, commandParams: {2})", commandText, commandType, commandParams, rowLimit);
			int result = -1;


			//Adding ability to handle columns with the same names.
			//-----------------------------------------------------------
			bool filledWithEmptyTable = false;
			bool UseCaseSensivityForColumns = true;
			dataSet.CaseSensitive = true;
			//-----------------------------------------------------------

			try
			{
				DateTime start = DateTime.Now;
				using (IDbCommand cmd = CreateCommand(commandText, commandType, commandParams))
				{
					IDataReader rdr = cmd.ExecuteReader();
					using (rdr)
					{
						if (!rdr.IsClosed)
						{
							int rowscount = 0;
							do
							{
								int rows = 0;
								List<int> unkRows = null;
								// One buffer per result set, sized to its column count; Rows.Add
								// stores the values in a new row, so the buffer is refilled for
								// each row.
								Object[] vals = new Object[rdr.FieldCount];
								DataTable schemaTable = new DataTable();

								//Adding ability to handle columns with the same names.
								//-----------------------------------------------------------
								schemaTable.CaseSensitive = UseCaseSensivityForColumns;
								//-----------------------------------------------------------
								if (rdr.FieldCount > 0)
									dataSet.Tables.Add(schemaTable);

								for (int i = 0; i < rdr.FieldCount; i++)
								{
									Type ft = typeof(string);

									// A column whose type cannot be read is typed string and
									// recorded in unkRows, which switches every row of this result
									// set to field-by-field reading.
									try { ft = rdr.GetFieldType(i); }
									catch (Exception e)
									{
										if (unkRows == null)
											unkRows = new List<int>();
										unkRows.Add(i);
										ft = typeof(string);
										Utilities.Log.error(e);
									}

									string columnName = rdr.GetName(i);
									string captionName = columnName;
									int j = 1;
									// Example: three columns named 'id' become 'id', 'id_1' and
									// 'id_2', each captioned 'id'; since the table is
									// case-sensitive, 'ID' after 'id' keeps its name.
									while (ColumnExistsInTable(schemaTable, columnName, false))
									{
										columnName = String.Format("{0}_{1}", captionName, j++);
									}

									DataColumn dc = new DataColumn(columnName, ft);
									dc.Caption = captionName;

									schemaTable.Columns.Add(dc);    
								}

								schemaTable.BeginLoadData();
								while (rdr.Read())
								{
									rows ++;
									rowscount++;
									// rows counts this result set and rowscount all of them, both
									// before the check. Example: rowLimit 50 stops at the 51st
									// read with 50 rows kept, while rowscount already includes the
									// 51st; later result sets are still read.
									if (rowLimit > 0 && rows > rowLimit)
									{
										filledWithEmptyTable = true;
										break;
									}

									if (unkRows != null)
									{
										for (int i = 0; i < rdr.FieldCount; i++)
										{
											bool isDBNull = false;
											bool unkRow = false;
											// For columns of unknown type, a failing IsDBNull
											// counts as not null and an InvalidCastException
											// mentioning DBNull counts as null; the same failures
											// on columns of known type are rethrown.
											try { isDBNull = rdr.IsDBNull(i); }
											catch
											{
												unkRow = (unkRows.IndexOf(i) > -1);
												if (unkRow)
													isDBNull = false;
												else
													throw;
											}

											if (isDBNull)
												vals[i] = DBNull.Value;
											else
											{
												if (unkRow)
												{
													try { vals[i] = rdr.GetString(i); }
													catch (InvalidCastException ex)
													{
														if (ex.Message.IndexOf("DBNull") != -1)
															vals[i] = DBNull.Value;
														else
															throw;
													}
												}
												else
													vals[i] = rdr.GetValue(i);
											}
										}
									}
									else
										rdr.GetValues(vals);

									schemaTable.Rows.Add(vals);
								}
								if (schemaTable != null)
									schemaTable.EndLoadData();
								if (filledWithEmptyTable)
								{
									// ODBC commands are cancelled at once, before the remaining
									// result sets are read.
									if (cmd is System.Data.Odbc.OdbcCommand)
										cmd.Cancel();
								}
							}
							while (rdr.NextResult());

							// A row count larger than RecordsAffected wins. Example: two result
							// sets of 10 rows each with RecordsAffected -1 give 20.
							if (rdr.RecordsAffected > -1)
								result = rdr.RecordsAffected;

							if (rowscount > 0 && rowscount > result)
								result = rowscount;
						}
					}
					// Cancelled again after the reader is disposed, for every provider type; the
					// exception carries the requested rowLimit.
					if (filledWithEmptyTable)
					{
						cmd.Cancel();
						throw new MaxRowLimitReachedException(rowLimit, "The query returned more than {0} rows. Extra rows were ignored.", rowLimit);
					}

					// Here the error needs strictly more seconds than the timeout, measured over
					// reading all rows.
					if (cmd.CommandTimeout > 0)
					{
						TimeSpan elapsed = DateTime.Now - start;
						if (elapsed.TotalSeconds > cmd.CommandTimeout)
							throw new Exception("Timeout while executing a command.");
					}
				}
			}
			catch (Exception e)
			{
				if (e is MaxRowLimitReachedException)
					throw; //forwarding the exception to exit from the try.

				WriteLog(e);
				Exception exceptionOverride = null;
				if (!HandleDataProviderException(e, out exceptionOverride))
				{
					if (exceptionOverride == null)
						throw;
					else
						throw exceptionOverride;
				}
			}
			finally
			{
				WriteLog(Logger.Action.Leave, "DataProvider.FillDatasetEx() = {0}", result);
			}

			return result;
		}

		protected virtual void OnCommandCreated(IDbCommand command)
		{
			if (CommandCreated != null)
			{
				CommandCreatedEventArgs args = new CommandCreatedEventArgs(command, CommandCreatedTag);
				CommandCreated(this, args);
			}
		}

		/// <summary>
		/// Reading Connection opens it if needed. Parameters are added in order, each logged at
		/// trace level with its value, and CommandCreated subscribers see the command before it is
		/// returned; the caller owns and disposes it.
		/// </summary>
		public virtual IDbCommand CreateCommand(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			IDbCommand cmd = Connection.CreateCommand();
			if (commandTimeout != -1)
				cmd.CommandTimeout = commandTimeout;
			cmd.CommandText = commandText;
			cmd.CommandType = commandType;
			cmd.Transaction = transaction;
			if (commandParams != null)
			{
				foreach (IDataParameter param in commandParams)
				{
					WriteLog(Logger.Action.Trace, "Adding parameter `{0}' = `{1}'", param.ParameterName, param.Value);
					cmd.Parameters.Add(param);
				}
			}

			OnCommandCreated(cmd);

			return cmd;
		}

		/// <summary>
		/// Only one transaction is tracked, so a second BeginTransaction replaces the reference
		/// that later commands use.
		/// </summary>
		public virtual IDbTransaction BeginTransaction()
		{
			transaction = Connection.BeginTransaction();
			return transaction;
		}

		public virtual IDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			transaction = Connection.BeginTransaction(isolationLevel);
			return transaction;
		}

		/// <summary>
		/// The field is cleared only when the committed transaction is the tracked one, so ending
		/// another transaction leaves later commands enlisted in the current one.
		/// </summary>
		public virtual void CommitTransaction(IDbTransaction transaction)
		{
			transaction.Commit();
			if (transaction == this.transaction)
				this.transaction = null;
		}

		public virtual void RollbackTransaction(IDbTransaction transaction)
		{
			transaction.Rollback();
			if (transaction == this.transaction)
				this.transaction = null;
		}			

		public virtual void Close()
		{
			if (connection != null)
				connection.Close();
		}

		public string ConnectionString
		{
			get 
			{
				return connectionString;
			}
		}

        public DatabaseUtils.DataProviderType ProviderType { get { return providerType; } }

		/// <summary>
		/// Lets subclasses forward server messages to DbInfoMessage subscribers.
		/// </summary>
		protected void OnDbInfoMessage(DbInfoMessageEventArgs e)
		{
			if (DbInfoMessage != null)
				DbInfoMessage(this, e);
		}

		#region IDisposable Members

		/// <summary>
		/// Afterwards the field is null, so a later Connection access opens a fresh connection.
		/// </summary>
		public virtual void Dispose()
		{
			lock (this) 
			{
				if (connection != null)
				{
					if (connection.State == ConnectionState.Open)
						connection.Close();
					connection.Dispose();
					connection = null;
				}
			}
		}

		#endregion
	}
}
