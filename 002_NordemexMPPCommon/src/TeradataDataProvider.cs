/*
 * Adapts the Teradata provider to BaseDataProvider. Its connections relay info messages with their
 * error lists, commands get a TdDataAdapter, and DbType values map to TdType for parameters.
 * Unlike the other providers, its message handler holds back one specific single-error message
 * from subscribers but still logs it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Teradata.Client.Provider;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// MPP Data provider implementation using the .net native driver
	/// </summary>
	public class TeradataDataProvider : BaseDataProvider
	{
		#region Constructor
		public TeradataDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			this.providerType = DatabaseUtils.DataProviderType.TeradataNative;
		}

		#endregion

		protected override IDbConnection CreateConnection()
		{
			TdConnection newConnection = new TdConnection(connectionString);
			// Every connection created here relays its info messages through
			// Connection_InfoMessage.
			newConnection.InfoMessage += new TdInfoMessageEventHandler(Connection_InfoMessage);
			return newConnection;
		}

		private void Connection_InfoMessage(object sender, TdInfoMessageEventArgs e)
		{
			// This flag is set only when the message holds exactly one error whose number is
			// 101001. A message with no errors, or with two or more errors, is forwarded as usual.
			bool isReplaceDatabaseError = e.Errors != null
				&& e.Errors.Count == 1
				&& e.Errors[0].Number == 101001;

			if (!isReplaceDatabaseError)
			{
				DbInfoMessageEventArgs newArgs = new DbInfoMessageEventArgs()
				{
					Errors = e.Errors != null && e.Errors.Count > 0 ? new List<string>() : null,
					Message = e.Message
				};

				if (newArgs.Errors != null)
				{
					foreach (TdError error in e.Errors)
					{
						newArgs.Errors.Add(error.Message);
					}
				}

				OnDbInfoMessage(newArgs);
			}

            // Tracing sits outside the if, so a message held back from subscribers still reaches
            // the log.
            Utilities.Log.trace(e.Message);
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			// A command that is not a TdCommand becomes null through the as cast.
			TdDataAdapter adapter = new TdDataAdapter(command as TdCommand);
			return adapter;
		}

		public override IDataParameter CreateParameter(string name, DbType type
			, bool isNullable, ParameterDirection direction, object value)
		{
			TdParameter parameter = new TdParameter();
			// Guid goes as VarChar and Xml as Clob. Boolean shares ByteInt with Byte and SByte,
			// Date widens to Timestamp along with DateTime, and any unlisted DbType keeps VarChar.
			TdType t = TdType.VarChar;
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.String:
				case DbType.AnsiStringFixedLength:
				case DbType.StringFixedLength: t = TdType.VarChar; break;
				case DbType.Xml: t = TdType.Clob; break;
				case DbType.Object:
				case DbType.Binary: t = TdType.VarByte; break;
				case DbType.Guid: t = TdType.VarChar; break;
				case DbType.Byte:
				case DbType.SByte: t = TdType.ByteInt; break;
				case DbType.Boolean: t = TdType.ByteInt; break;
				case DbType.Currency: t = TdType.Decimal; break;
				case DbType.Date:
                case DbType.DateTime: t = TdType.Timestamp; break;
				case DbType.Time: t = TdType.Time; break;
				case DbType.Decimal: t = TdType.Decimal; break;
				case DbType.Double: t = TdType.Double; break;
				case DbType.Int16: 
				case DbType.UInt16:
                    t = TdType.SmallInt; break;
				case DbType.Int32:
				case DbType.UInt32: t = TdType.Integer; break;
				case DbType.Int64:
				case DbType.UInt64: t = TdType.BigInt; break;
				case DbType.Single: t = TdType.Double; break;
                case DbType.VarNumeric: t = TdType.Decimal; break;
            }
			parameter.ParameterName = name;
			parameter.TdType = t;
			parameter.Direction = direction;
			parameter.IsNullable = isNullable;
			// A null value becomes DBNull only when the parameter is nullable.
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
}
