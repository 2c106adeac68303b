/*
 * Supplies MySQL connections, adapters and parameters to the base provider, rewriting the server
 * key of the connection string and passing server info messages on to DbInfoMessage. Provider
 * errors that have inner exceptions are replaced by one exception whose message lists every inner
 * message. Non-query text runs as a MySqlScript instead of a single command. A derived class
 * changes only the reported provider type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

using MySql.Data.MySqlClient;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Data provider for the MySQL database.
	/// For more information on data providers, see the
	/// <a href="http://msdn.microsoft.com/library/en-us/cpguide/html/cpcondataproviderconcepts.asp">.NET technical
	/// article on data providers</a>.
	/// </summary>
	public class MySQLDataProvider : BaseDataProvider
	{


		public MySQLDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			providerType = DatabaseUtils.DataProviderType.MySqlNative;
			// Subscribing here means HandleDataProviderException always finds a
			// DataProviderException subscriber; this handler never sets Handled, so errors are
			// still rethrown.
			this.DataProviderException += new DataProviderExceptionEventHandler(MySQLDataProvider_DataProviderException);
		}

		/// <summary>
		/// Example: error 'A' wrapping 'B' wrapping 'C' becomes one exception reading 'A', then
		/// '(inner) B' and '(inner) C' on separate lines. Exceptions without an inner exception
		/// pass through untouched.
		/// </summary>
		void MySQLDataProvider_DataProviderException(object sender, DataProviderExceptionEventArgs e)
		{
			if (e.Exception.InnerException != null)
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append(e.Exception.Message);
				for (Exception inner = e.Exception.InnerException; inner != null; inner = inner.InnerException)
					sb.AppendLine().AppendFormat("(inner) {0}", inner.Message);
				e.ExceptionOverride = new Exception(sb.ToString());
			}
		}

		protected override IDbConnection CreateConnection()
		{
			// MySql.Data 8 takes no "address"/"addr" key, which the connection strings here use for the server.
			MySqlConnection conn = new MySqlConnection(System.Text.RegularExpressions.Regex.Replace(connectionString, @"(^|;)\s*addr(ess)?\s*=", "$1server=", System.Text.RegularExpressions.RegexOptions.IgnoreCase));
			conn.InfoMessage += new MySqlInfoMessageEventHandler(Connection_InfoMessage);
			return conn;
		}

		void Connection_InfoMessage(object sender, MySqlInfoMessageEventArgs e)
		{
			// Errors is null and Message empty when the server sent no errors; otherwise Message
			// holds the first error and Errors all of them, in order.
			DbInfoMessageEventArgs args = new DbInfoMessageEventArgs { Errors = e.errors != null && e.errors.Length > 0 ? new List<string>() : null, Message = e.errors != null && e.errors.Length > 0 ? e.errors[0].Message : String.Empty };
			if (args.Errors != null)
				foreach (var err in e.errors)
					args.Errors.Add(err.Message);

			OnDbInfoMessage(args);

			Utilities.Log.trace(args.Message);
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			MySqlDataAdapter adapter = new MySqlDataAdapter(command as MySqlCommand);
			return adapter;
		}

		public override IDataParameter CreateParameter(string name, DbType type, bool isNullable, ParameterDirection direction, object value)
		{
			MySqlParameter result = new MySqlParameter();
			MySqlDbType mySqlDbType = MySqlDbType.VarChar;
			// Types not listed, such as DateTimeOffset or DateTime2, keep the VarChar default.
			// Byte maps to unsigned UByte, SByte to signed Byte, and Single widens to Double.
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.String:
				case DbType.AnsiStringFixedLength:
				case DbType.StringFixedLength:
					mySqlDbType = MySqlDbType.String;
					break;

				case DbType.Xml:
					mySqlDbType = MySqlDbType.LongText;
					break;

				case DbType.Binary:
				case DbType.Object:
					mySqlDbType = MySqlDbType.Binary;
					break;

				case DbType.Guid:
					mySqlDbType = MySqlDbType.VarChar;
					break;

				case DbType.Byte:
					mySqlDbType = MySqlDbType.UByte;
					break;

				case DbType.SByte:
					mySqlDbType = MySqlDbType.Byte;
					break;

				case DbType.Boolean:
					mySqlDbType = MySqlDbType.Bit;
					break;

				case DbType.Currency:
					mySqlDbType = MySqlDbType.Decimal;
					break;

				case DbType.Date:
					mySqlDbType = MySqlDbType.Date;
					break;

				case DbType.DateTime:
					mySqlDbType = MySqlDbType.DateTime;
					break;

				case DbType.Time:
					mySqlDbType = MySqlDbType.Time;
					break;

				case DbType.Decimal:
					mySqlDbType = MySqlDbType.Decimal;
					break;

				case DbType.Double:
					mySqlDbType = MySqlDbType.Double;
					break;

				case DbType.Int16:
					mySqlDbType = MySqlDbType.Int16;
					break;

				case DbType.UInt16:
					mySqlDbType = MySqlDbType.UInt16;
					break;

				case DbType.Int32:
					mySqlDbType = MySqlDbType.Int32;
					break;

				case DbType.UInt32:
					mySqlDbType = MySqlDbType.UInt32;
					break;

				case DbType.Int64:
					mySqlDbType = MySqlDbType.Int64;
					break;

				case DbType.UInt64:
					mySqlDbType = MySqlDbType.UInt64;
					break;

				case DbType.Single:
					mySqlDbType = MySqlDbType.Double;
					break;

				case DbType.VarNumeric:
					mySqlDbType = MySqlDbType.Decimal;
					break;
			}

			result.ParameterName = name;
			result.MySqlDbType = mySqlDbType;
			result.Direction = direction;
			result.IsNullable = isNullable;
			// A null value becomes DBNull only when isNullable is set; otherwise null is passed on
			// as is.
			result.Value = isNullable && value == null ? DBNull.Value : value;
			return result;
		}

		/// <summary>
		/// Always false, so this provider never raises PasswordExpired.
		/// </summary>
		protected override bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}

		/// <summary>
		/// MySqlScript splits the text on its delimiter and runs each statement on the shared
		/// connection. commandType and commandParams are not passed to it, and no command goes
		/// through CreateCommand, so CommandCreated is not raised and the provider's CommandTimeout
		/// is not applied.
		/// </summary>
		public override int ExecuteNonQuery(string commandText, CommandType commandType, params IDataParameter[] commandParams)
		{
			WriteLog(Logger.Action.Enter, "MySQLDataProvider.ExecuteNonQuery(commandText: {0}, commandType: {1}, commandParams: {2})", commandText, commandType, commandParams);
			int result = -1;
			try
			{
				MySqlScript script = new MySqlScript((MySqlConnection)Connection, commandText);
				script.Execute();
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
				WriteLog(Logger.Action.Leave, "MySQLDataProvider.ExecuteNonQuery() = {0}", result);
			}
			return result;
		}

	}

    /// <summary>
    /// Differs from its base only in the provider type it reports.
    /// </summary>
    public class HUGEdataMySqlDataProvider : MySQLDataProvider
    {
        public HUGEdataMySqlDataProvider(string connectionString, Logger log)
            : base(connectionString, log)
        {
            providerType = DatabaseUtils.DataProviderType.HUGEdataUsingMySql;
        }
    }
}
