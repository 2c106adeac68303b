/*
 * Adapts System.Data.Odbc to BaseDataProvider. Its connections relay driver info messages together
 * with their error list, commands get an OdbcDataAdapter, and generic DbType values map to
 * OdbcType for parameters. PAODBCDataProvider reuses all of this; it differs only in reading its
 * reported provider type from the connection string rather than using a fixed value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// ODBC implementation for the MPP data provider (using the MS ODBC driver).
	/// </summary>
	public class BaseODBCDataProvider : BaseDataProvider
	{
		public BaseODBCDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			this.providerType = DatabaseUtils.DataProviderType.GenericODBC;
		}

		protected override IDbConnection CreateConnection()
		{
			OdbcConnection newConnection = new OdbcConnection(connectionString);
			// Every connection this provider creates relays its info messages through
			// Connection_InfoMessage.
			newConnection.InfoMessage += new OdbcInfoMessageEventHandler(Connection_InfoMessage);
			return newConnection;
		}

		private void Connection_InfoMessage(object sender, System.Data.Odbc.OdbcInfoMessageEventArgs e)
		{
			// Errors is null unless the driver reports at least one error; in that case each
			// OdbcError message is copied in order.
			DbInfoMessageEventArgs newArgs = new DbInfoMessageEventArgs()
			{
				Errors = e.Errors != null && e.Errors.Count > 0 ? new List<string>() : null,
				Message = e.Message
			};

			if (newArgs.Errors != null)
			{
				foreach (OdbcError error in e.Errors)
				{
					newArgs.Errors.Add(error.Message);
				}
			}

			// Subscribers are notified before the message is traced to the log.
			OnDbInfoMessage(newArgs);
            Utilities.Log.trace(e.Message);
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			// A command that is not an OdbcCommand becomes null through the as cast.
			OdbcDataAdapter adapter = new OdbcDataAdapter(command as OdbcCommand);
			return adapter;
		}

		public override IDataParameter CreateParameter(string name, DbType type
			, bool isNullable, ParameterDirection direction, object value)
		{
			OdbcParameter parameter = new OdbcParameter();
			// Unlike the other providers, this one sends Unicode strings (String,
			// StringFixedLength, Xml) as NVarChar and Ansi strings as VarChar. Any unlisted DbType
			// keeps NVarChar, and Currency is sent as Double.
			OdbcType t = OdbcType.NVarChar;
			switch (type)
			{
				case DbType.String:
				case DbType.StringFixedLength:
				case DbType.Xml: t = OdbcType.NVarChar; break;
				case DbType.AnsiString:
				case DbType.AnsiStringFixedLength: t = OdbcType.VarChar; break;
                case DbType.Object:
				case DbType.Binary: t = OdbcType.Image; break;
				case DbType.Guid: t = OdbcType.UniqueIdentifier; break;
				case DbType.Byte:
				case DbType.SByte: t = OdbcType.TinyInt; break;
				case DbType.Boolean: t = OdbcType.Bit; break;
				case DbType.Currency: t = OdbcType.Double; break;
				case DbType.Date: t = OdbcType.Date; break;
                case DbType.DateTime: t = OdbcType.DateTime; break;
				case DbType.Decimal: t = OdbcType.Decimal; break;
				case DbType.Double: t = OdbcType.Double; break;
				case DbType.Int16: 
				case DbType.UInt16:
                    t = OdbcType.SmallInt; break;
				case DbType.Int32:
				case DbType.UInt32: t = OdbcType.Int; break;
				case DbType.Int64:
				case DbType.UInt64: t = OdbcType.BigInt; break;
				case DbType.Single: t = OdbcType.Real; break;
				case DbType.Time: t = OdbcType.Time; break;
                case DbType.VarNumeric: t = OdbcType.Decimal; break;
            }
			parameter.ParameterName = name;
			parameter.OdbcType = t;
			parameter.Direction = direction;
			parameter.IsNullable = isNullable;
			// As with the other providers, a null value becomes DBNull when the parameter is
			// nullable.
			parameter.Value = isNullable && value == null ? DBNull.Value : value;
			return parameter;
		}

		protected override bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			// Every exception is reported as not being an expired-password error, with no override
			// and no password change.
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}
	}

	/// <summary>
	/// Data Provider for ODBC to ParAccel (using the MS ODBC driver).
	/// </summary>
	public class PAODBCDataProvider : BaseODBCDataProvider
	{
		public PAODBCDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			// The base constructor first sets GenericODBC; this line overwrites it with whatever
			// type DatabaseUtils parses from the connection string.
			this.providerType = DatabaseUtils.GetDataProviderType(connectionString);
		}
	}
}
