/*
 * Plugs SQLite into BaseDataProvider by handing connection, adapter and parameter creation to
 * SQLiteWrapper, whose static setup loads the SQLite library on first use.
 */
using System.Data;
using System.Data.Common;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;


namespace Nordemex.MPP.Workbench
{
	/// <summary>
	/// SQLite command provider.
	/// </summary>
	public class SqliteDataProvider : BaseDataProvider
	{
		public SqliteDataProvider(string connectionString, Logger log) : base(connectionString, log)
		{
		}

        protected override IDbConnection CreateConnection()
        { return SQLiteWrapper.CreateConnection(this.connectionString); }

        protected override DbDataAdapter CreateDataAdapter(IDbCommand command)
        { return SQLiteWrapper.CreateDataAdapter(command); }

        public override IDataParameter CreateParameter(string name, DbType type, bool isNullable, ParameterDirection direction, object value)
        { return SQLiteWrapper.CreateParameter(name, type, isNullable, direction, value); }

        /// <summary>
        /// Never reports an expired password: no change is offered and no replacement exception is
        /// given.
        /// </summary>
        protected override bool IsPasswordExpiredError(System.Exception e, out bool canChangePassword, out System.Exception exceptionOverride)
        { canChangePassword = false; exceptionOverride = null; return false; }
    }

} // namespace
