// Stand-in for ParAccel's .NET driver (padotnet, a fork of Npgsql 2): command, parameter and data adapter,
// handed on to the served Npgsql 5.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;
using NpgsqlTypes;
using padotnetTypes;

namespace padotnet
{
    public sealed class PaCommand : DbCommand
    {
        internal readonly NpgsqlCommand Inner = new NpgsqlCommand();
        private PaConnection connection;

        public PaCommand() { }

        public PaCommand(string cmdText, PaConnection connection)
        {
            Inner.CommandText = cmdText;
            DbConnection = connection;
        }

        public override string CommandText { get { return Inner.CommandText; } set { Inner.CommandText = value; } }
        public override int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }
        public override bool DesignTimeVisible { get { return Inner.DesignTimeVisible; } set { Inner.DesignTimeVisible = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return Inner.UpdatedRowSource; } set { Inner.UpdatedRowSource = value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (PaConnection)value; Inner.Connection = connection == null ? null : connection.Inner; }
        }

        /// <summary>PaParameter is an NpgsqlParameter, so Npgsql's own collection holds them.</summary>
        protected override DbParameterCollection DbParameterCollection { get { return Inner.Parameters; } }

        protected override DbTransaction DbTransaction
        {
            get { return Inner.Transaction; }
            set { Inner.Transaction = (NpgsqlTransaction)value; }
        }

        public override void Cancel() { Inner.Cancel(); }
        public override void Prepare() { Inner.Prepare(); }
        public override int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { ReadAclItemAsText(); return Inner.ExecuteScalar(); }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if ((behavior & CommandBehavior.SchemaOnly) == 0)
                ReadAclItemAsText();
            return Inner.ExecuteReader(behavior);
        }

        /// <summary>
        /// The driver read results as text; Npgsql reads them in binary, which aclitem (the privileges in the
        /// catalogs' *acl columns) lacks. A statement naming such a column is described first and its aclitem
        /// columns are asked for as text.
        /// </summary>
        private void ReadAclItemAsText()
        {
            if (CommandType != CommandType.Text || CommandText == null || CommandText.IndexOf("acl", StringComparison.OrdinalIgnoreCase) < 0)
                return;
            try
            {
                bool[] asText = null;
                using (NpgsqlDataReader reader = Inner.ExecuteReader(CommandBehavior.SchemaOnly))
                    for (int i = 0; i < reader.FieldCount; i++)
                        if (reader.GetDataTypeName(i).StartsWith("aclitem"))
                            (asText = asText ?? new bool[reader.FieldCount])[i] = true;
                Inner.UnknownResultTypeList = asText;
            }
            catch (NpgsqlException) { } // what can't be described fails as it runs
        }
        protected override DbParameter CreateDbParameter() { return new PaParameter(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class PaParameter : NpgsqlParameter
    {
        /// <summary>The driver's type names map one to one onto Npgsql's.</summary>
        public PaDbType PaDbType
        {
            get { return (PaDbType)NpgsqlDbType; }
            set { NpgsqlDbType = (NpgsqlDbType)value; }
        }
    }

    /// <summary>Fills through the generic DbDataAdapter, running the wrapped command.</summary>
    public class PaDataAdapter : DbDataAdapter
    {
        public PaDataAdapter(PaCommand selectCommand) { SelectCommand = selectCommand; }
    }
}

namespace padotnetTypes
{
    public enum PaDbType
    {
        Varchar = NpgsqlDbType.Varchar,
        Bool = NpgsqlDbType.Boolean,
        Date = NpgsqlDbType.Date,
        TimestampTz = NpgsqlDbType.TimestampTz,
        Numeric = NpgsqlDbType.Numeric,
        Float = NpgsqlDbType.Double,
        Int2 = NpgsqlDbType.Smallint,
        Int4 = NpgsqlDbType.Integer,
        Int8 = NpgsqlDbType.Bigint
    }
}
