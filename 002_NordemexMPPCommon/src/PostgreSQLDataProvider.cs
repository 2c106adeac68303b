using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Npgsql;
using NpgsqlTypes;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// MPP Data provider implementation using the .net native driver
	/// </summary>
	public class PostgreSQLDataProvider : BaseDataProvider
	{
		#region Constructor
		public PostgreSQLDataProvider(string connectionString, Logger log)
			: base(connectionString, log)
		{
			this.providerType = DatabaseUtils.DataProviderType.PostgreSQLNative;
		}
		#endregion

		protected override IDbConnection CreateConnection()
		{
			NpgsqlConnection newConnection = new NpgsqlConnection(connectionString);
			// Npgsql reports server notices through Notice; each connection subscribes so they
			// reach listeners.
			newConnection.Notice += new NoticeEventHandler(Connection_InfoMessage);
			return newConnection;
		}

		private void Connection_InfoMessage(object sender, NpgsqlNoticeEventArgs e)
		{
			// Errors is built when Notice is set, yet Message reads e.Notice.MessageText in the same
			// initializer either way.
			DbInfoMessageEventArgs newArgs = new DbInfoMessageEventArgs()
			{
				Errors = e.Notice != null ? new List<string>() : null,
				Message = e.Notice.MessageText
			};

            if (newArgs.Errors != null)
            {
                // The notice text is copied into Errors, so listeners see it both as Message and
                // as the only error entry.
                newArgs.Errors.Add(e.Notice.MessageText);
            }
 
			OnDbInfoMessage(newArgs);
            Utilities.Log.trace(e.Notice.MessageText);
		}

		/// <summary>
		/// aclitem (the privileges in the catalogs' *acl columns) has no binary form, and Npgsql asks for
		/// results in binary: a statement that names such a column is described first, and its aclitem
		/// columns are asked for as text, as the older drivers read them.
		/// </summary>
		public override IDbCommand CreateCommand(string commandText, CommandType commandType = CommandType.Text, params IDataParameter[] commandParams)
		{
			NpgsqlCommand cmd = (NpgsqlCommand)base.CreateCommand(commandText, commandType, commandParams);
			if (commandType == CommandType.Text && commandText != null && commandText.IndexOf("acl", StringComparison.OrdinalIgnoreCase) > -1)
			{
				try
				{
					bool[] asText = null;
					using (NpgsqlDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly))
						for (int i = 0; i < reader.FieldCount; i++)
							if (reader.GetDataTypeName(i).StartsWith("aclitem"))
								(asText = asText ?? new bool[reader.FieldCount])[i] = true;
					cmd.UnknownResultTypeList = asText;
				}
				// What can't be described fails as it runs.
				catch (NpgsqlException e) { WriteLog(Logger.Action.Trace, "Not described: {0}", e.Message); }
			}
			return cmd;
		}

		protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
		{
			NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command as NpgsqlCommand);
			return adapter;
		}

		public override IDataParameter CreateParameter(string name, DbType type
			, bool isNullable, ParameterDirection direction, object value)
		{
			NpgsqlParameter parameter = new NpgsqlParameter();
			// Varchar remains the type for any DbType the switch does not name.
			NpgsqlDbType t = NpgsqlDbType.Varchar;
			switch (type)
			{
				case DbType.AnsiString:
				case DbType.String:
				case DbType.AnsiStringFixedLength:
				case DbType.StringFixedLength: t = NpgsqlDbType.Varchar; break;
				case DbType.Xml: t = NpgsqlDbType.Xml; break;
				case DbType.Object:
				case DbType.Binary: t = NpgsqlDbType.Bytea; break;
				case DbType.Guid: t = NpgsqlDbType.Uuid; break;
				case DbType.Byte:
				// Byte and SByte map to Bit.
				case DbType.SByte: t = NpgsqlDbType.Bit; break;
				case DbType.Boolean: t = NpgsqlDbType.Boolean; break;
				case DbType.Currency: t = NpgsqlDbType.Money; break;
				case DbType.Date: t = NpgsqlDbType.Date; break;
				// DateTime maps to Timestamp, so the time-of-day part is carried by the parameter
				// type.
				case DbType.DateTime: t = NpgsqlDbType.Timestamp; break;
				case DbType.Time: t = NpgsqlDbType.Time; break;
				case DbType.Decimal: t = NpgsqlDbType.Numeric; break;
				case DbType.Double: t = NpgsqlDbType.Double; break;
				case DbType.Int16:
                case DbType.UInt16:
                    t = NpgsqlDbType.Smallint; break;
				case DbType.Int32:
                case DbType.UInt32: t = NpgsqlDbType.Integer; break;
				case DbType.Int64:
                case DbType.UInt64: t = NpgsqlDbType.Bigint; break;
				// Single is widened to Double.
				case DbType.Single: t = NpgsqlDbType.Double; break;
                case DbType.VarNumeric: t = NpgsqlDbType.Numeric; break;
            }
			parameter.ParameterName = name;
			parameter.NpgsqlDbType = t;
			parameter.Direction = direction;
			parameter.IsNullable = isNullable;
			// A null value becomes DBNull only when the parameter is nullable.
			parameter.Value = isNullable && value == null ? DBNull.Value : value;
			return parameter;
		}

		/// <summary>
		/// Password-expired errors are never recognised for this provider.
		/// </summary>
		protected override bool IsPasswordExpiredError(Exception e, out bool canChangePassword, out Exception exceptionOverride)
		{
			canChangePassword = false;
			exceptionOverride = null;
			return false;
		}
	}
}
