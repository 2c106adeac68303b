/*
 * Adapts the padotnet driver to BaseDataProvider. Its connections forward server notices as info
 * messages, commands get a PaDataAdapter, and generic DbType values are mapped to PaDbType when
 * building parameters.
 */
using System;
using System.Data;
using System.Data.Common;
using padotnet;
using padotnetTypes;


namespace Nordemex.MPP.Common
{
	/// <summary>
	/// MPP Data provider for ParAccel (using the .net native driver).
	/// </summary>
	public class PADataProvider : BaseDataProvider
	{
		public PADataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			this.providerType = DatabaseUtils.DataProviderType.ParAccelNative;
		}

		protected override IDbConnection CreateConnection()
		{
			PaConnection newConnection = new PaConnection(connectionString);
			// Attaching the handler here makes every connection relay its notices through
			// Connection_InfoMessage.
			newConnection.Notice += new NoticeEventHandler(Connection_InfoMessage);
			return newConnection;
		}

		private void Connection_InfoMessage(object sender, PaNoticeEventArgs e)
		{
			// A notice carries no error list, so Errors is always null and only the notice text is
			// passed on.
			DbInfoMessageEventArgs newArgs = new DbInfoMessageEventArgs()
			{
				Errors = null,
				Message = e.Notice.Message
			};

			OnDbInfoMessage(newArgs);
            Utilities.Log.trace(e.Notice.Message);
		}

		public override IDataParameter CreateParameter(string name, DbType type
			, bool isNullable, ParameterDirection direction, object value)
		{
			PaParameter parameter = new PaParameter();
			// Guid, Binary, Object and Xml are all sent as Varchar, as is any unlisted DbType.
			// SByte also falls to this default, since only Byte maps to Int2, and DateTime and
			// Time both become TimestampTz.
			PaDbType t = PaDbType.Varchar;
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.Object:
				case DbType.String:
				case DbType.Guid:
				case DbType.Binary:
				case DbType.AnsiStringFixedLength:
				case DbType.StringFixedLength:
				case DbType.Xml: t = PaDbType.Varchar; break;
				case DbType.Boolean: t = PaDbType.Bool; break;
				case DbType.Date: t = PaDbType.Date; break;
                case DbType.DateTime:
				case DbType.Time: t = PaDbType.TimestampTz; break;
				case DbType.Currency:
				case DbType.Decimal: t = PaDbType.Numeric; break;
				case DbType.Double: t = PaDbType.Float; break;
				case DbType.Byte:
                case DbType.Int16:
                case DbType.UInt16:
                    t = PaDbType.Int2; break;
				case DbType.Int32:
                case DbType.UInt32: t = PaDbType.Int4; break;
				case DbType.Int64:
                case DbType.UInt64: t = PaDbType.Int8; break;
				case DbType.Single: t = PaDbType.Float; break;
                case DbType.VarNumeric: t = PaDbType.Numeric; break;
            }
			parameter.ParameterName = name;
			parameter.PaDbType = t;
			parameter.Direction = direction;
			parameter.IsNullable = isNullable;
			// A null value becomes DBNull only for a nullable parameter.
			parameter.Value = isNullable && value == null ? DBNull.Value : value;
			return parameter;
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			// A command that is not a PaCommand reaches the adapter as null through the as cast.
			PaDataAdapter adapter = new PaDataAdapter(command as PaCommand);
			return adapter;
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
}
