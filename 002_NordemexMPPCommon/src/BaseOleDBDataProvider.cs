/*
 * Adapts the shared data-provider base to OLE DB by building OleDb connections, data adapters and
 * typed parameters. Each connection made by CreateConnection has its InfoMessage event wired to a
 * handler. The handler copies the OLE DB error texts into a provider-neutral
 * DbInfoMessageEventArgs, raises it through OnDbInfoMessage and traces the message. Parameters are
 * built by mapping a generic DbType onto the nearest OleDbType, and password-expiry detection is
 * switched off.
 */
namespace Nordemex.MPP.Common
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Data.OleDb;

	public class BaseOleDBDataProvider : BaseDataProvider
	{
		/// <summary>
		/// Tags the instance as generic OLE DB; a subclass constructor body runs after this one, so
		/// subclasses can overwrite providerType with their own tag.
		/// </summary>
		public BaseOleDBDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.GenericOleDb; }

		protected override IDbConnection CreateConnection()
		{
			OleDbConnection newCon = new OleDbConnection(connectionString);
			// Hooking the handler here makes every connection created through this provider report
			// its info messages.
			newCon.InfoMessage += new OleDbInfoMessageEventHandler(Connection_InfoMessage);
			return newCon;
		}

		private void Connection_InfoMessage(object sender, OleDbInfoMessageEventArgs e)
		{
			// Errors stays null when the driver reports no errors, so listeners can tell a plain
			// message from one carrying errors; otherwise an empty list is created and filled
			// below.
			DbInfoMessageEventArgs info = new DbInfoMessageEventArgs() { Errors = (e.Errors != null && e.Errors.Count > 0) ? new List<string>() : null, Message = e.Message };
			if (info.Errors != null)
			{
				foreach (OleDbError error in e.Errors)
				{
					info.Errors.Add(error.Message);
				}
			}
			OnDbInfoMessage(info);
			Utilities.Log.trace(e.Message);
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			// The as cast yields null for a command that is not an OleDbCommand, so callers must
			// pass commands built for an OLE DB connection.
			OleDbDataAdapter adpt = new OleDbDataAdapter(command as OleDbCommand);
			return adpt;
		}

		public override IDataParameter CreateParameter(string name, DbType type, bool isNullable, ParameterDirection direction, object value)
		{
			OleDbParameter newParam = new OleDbParameter();
			// VarWChar is the fallback for any DbType not listed below, such as DateTimeOffset,
			// which is therefore sent as Unicode text.
			OleDbType dbType = OleDbType.VarWChar;
			switch (type)
			{
				case DbType.String:
				case DbType.StringFixedLength:
				case DbType.Xml:
					dbType = OleDbType.VarWChar;
					break;
				case DbType.AnsiString:
				case DbType.AnsiStringFixedLength:
					dbType = OleDbType.VarChar;
					break;
				case DbType.Binary:
				case DbType.Object:
					dbType = OleDbType.LongVarBinary;
					break;
				case DbType.Guid:
					dbType = OleDbType.Guid;
					break;
				case DbType.Byte:
				case DbType.SByte:
					dbType = OleDbType.TinyInt;
					break;
				case DbType.Boolean:
					dbType = OleDbType.Boolean;
					break;
				// Currency is sent as a double, not as an exact decimal type.
				case DbType.Currency:
					dbType = OleDbType.Double;
					break;
				case DbType.Date:
				case DbType.DateTime:
					dbType = OleDbType.Date;
					break;
				case DbType.Decimal:
					dbType = OleDbType.Decimal;
					break;
				case DbType.Double:
					dbType = OleDbType.Double;
					break;
				case DbType.Int16:
				// Unsigned types map to the signed OLE DB type of the same width.
				case DbType.UInt16:
					dbType = OleDbType.SmallInt;
					break;
				case DbType.Int32:
				case DbType.UInt32:
					dbType = OleDbType.Integer;
					break;
				case DbType.Int64:
				case DbType.UInt64:
					dbType = OleDbType.BigInt;
					break;
				case DbType.Single:
					dbType = OleDbType.Single;
					break;
				case DbType.Time:
					dbType = OleDbType.DBTime;
					break;
				case DbType.VarNumeric:
					dbType = OleDbType.Decimal;
					break;
			}
			newParam.ParameterName = name;
			newParam.OleDbType = dbType;
			newParam.Direction = direction;
			newParam.IsNullable = isNullable;
			// Only a nullable parameter turns null into DBNull.Value; a non-nullable one keeps
			// null as given.
			newParam.Value = isNullable && value == null ? DBNull.Value : value;
			return newParam;
		}

		/// <summary>
		/// Always answers no, with no replacement exception and no option to change the password.
		/// </summary>
		protected override bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}
	}
}
