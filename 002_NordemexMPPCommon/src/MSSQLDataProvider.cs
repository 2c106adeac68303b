/*
 * Adapts SqlClient to BaseDataProvider. Its connections are SqlConnection objects that forward
 * server info messages to subscribers, it wraps commands in SqlDataAdapter, and it builds
 * SqlParameter objects from a generic DbType. The subclass keeps all of this and changes only the
 * provider type it reports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// MSSQL native provider implementation
	/// </summary>
	public class MSSQLDataProvider : BaseDataProvider
	{
		public MSSQLDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			this.providerType = DatabaseUtils.DataProviderType.SqlServerNative;
		}

		protected override IDbConnection CreateConnection()
		{
			SqlConnection newConnection = new SqlConnection(connectionString);
			// Because this handler is attached here, every connection created by this provider
			// relays its info messages through Connection_InfoMessage.
			newConnection.InfoMessage += new SqlInfoMessageEventHandler(Connection_InfoMessage);
			return newConnection;
		}

		private void Connection_InfoMessage(object sender, System.Data.SqlClient.SqlInfoMessageEventArgs e)
		{
			// Errors stays null when the server sends no errors; otherwise it holds each error's
			// message in order, so handlers test for null rather than for an empty list.
			DbInfoMessageEventArgs newArgs = new DbInfoMessageEventArgs()
			{
				Errors = e.Errors != null && e.Errors.Count > 0 ? new List<string>() : null,
				Message = e.Message
			};

			if (newArgs.Errors != null)
			{
				foreach (SqlError error in e.Errors)
				{
					newArgs.Errors.Add(error.Message);
				}
			}

			// Subscribers are notified before the message text is traced to the log.
			OnDbInfoMessage(newArgs);
            Utilities.Log.trace(e.Message);
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			// The as cast turns any command that is not a SqlCommand into null before it reaches
			// the adapter.
			SqlDataAdapter adapter = new SqlDataAdapter(command as SqlCommand);
			return adapter;
		}

		public override IDataParameter CreateParameter(string name, DbType type
			, bool isNullable, ParameterDirection direction, object value)
		{
			SqlParameter parameter = new SqlParameter();
			// All four string kinds map to VarChar here, and any DbType the switch does not list,
			// such as DateTime2 or DateTimeOffset, keeps this VarChar default.
			SqlDbType t = SqlDbType.VarChar;
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.String:
				case DbType.AnsiStringFixedLength:
				case DbType.StringFixedLength: t = SqlDbType.VarChar; break;
				case DbType.Xml:	t = SqlDbType.Xml; break;
                case DbType.Object:
				case DbType.Binary: t = SqlDbType.Image; break;
				case DbType.Guid: t = SqlDbType.UniqueIdentifier; break;
				case DbType.Byte:
				case DbType.SByte: t = SqlDbType.TinyInt; break;
                case DbType.Boolean: t = SqlDbType.Bit; break;	//SQLS has no Boolean...
                case DbType.Currency: t = SqlDbType.Money; break;
				case DbType.Date:
				case DbType.DateTime: t = SqlDbType.DateTime; break;
                case DbType.Time: t = SqlDbType.Time; break;
				case DbType.Decimal: t = SqlDbType.Decimal; break;
				case DbType.Double: t = SqlDbType.Float; break;
				case DbType.Int16:
				case DbType.UInt16: t = SqlDbType.SmallInt; break;
				case DbType.Int32:
				case DbType.UInt32: t = SqlDbType.Int; break;
				case DbType.Int64:
				case DbType.UInt64: t = SqlDbType.BigInt; break;
				case DbType.Single: t = SqlDbType.Float; break;
                case DbType.VarNumeric: t = SqlDbType.Decimal; break;
            }
			parameter.ParameterName = name;
			parameter.SqlDbType = t;
			parameter.Direction = direction;
			parameter.IsNullable = isNullable;
			// A null value becomes DBNull only when the parameter is nullable; a non-nullable
			// parameter keeps null as given.
			parameter.Value = isNullable && value == null ? DBNull.Value : value;
			return parameter;
		}

		protected override bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			// Every exception is reported as not being an expired-password error, with no
			// replacement exception and no password change offered.
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}
	}

	/// <summary>
	/// HUGEdata on top of MSSQL native
	/// </summary>
	public class HUGEdataMSSQLDataProvider : MSSQLDataProvider
	{
		public HUGEdataMSSQLDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			// Only the reported provider type differs; connection, adapter and parameter handling
			// are inherited unchanged.
			this.providerType = DatabaseUtils.DataProviderType.HUGEdataUsingMSSQL;
		}
	}
}
