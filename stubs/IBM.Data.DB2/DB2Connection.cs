// Stand-in for IBM.Data.DB2.DB2Connection (IBM's provider is not served for net48): a connection
// that hands its work to System.Data.Odbc through the DB2 CLI/ODBC driver. Written from the callers.
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace IBM.Data.DB2
{
    public sealed class DB2Connection : DbConnection
    {
        private readonly OdbcConnection odbc = new OdbcConnection();
        private string connectionString = string.Empty;

        public DB2Connection() { }

        public DB2Connection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// A DB2 string (Server=host:port;Database=..;UID=..;PWD=..) becomes an ODBC string for the
        /// DB2 driver; a string that already names a Driver or DSN goes to ODBC as it is.
        /// </summary>
        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value ?? string.Empty;
                odbc.ConnectionString = ToOdbc(connectionString);
            }
        }

        internal static string ToOdbc(string db2)
        {
            var src = new DbConnectionStringBuilder { ConnectionString = db2 };
            if (src.ContainsKey("Driver") || src.ContainsKey("DSN"))
                return db2;
            var dst = new OdbcConnectionStringBuilder { Driver = "IBM DB2 ODBC DRIVER" };
            foreach (string key in src.Keys)
            {
                string value = src[key].ToString();
                switch (key.ToLowerInvariant())
                {
                    case "server":
                        int colon = value.LastIndexOf(':');
                        dst["Hostname"] = colon > 0 ? value.Substring(0, colon) : value;
                        dst["Port"] = colon > 0 ? value.Substring(colon + 1) : "50000";
                        dst["Protocol"] = "TCPIP";
                        break;
                    case "user id": case "userid": dst["UID"] = value; break;
                    case "password": dst["PWD"] = value; break;
                    default: dst[key] = value; break;
                }
            }
            return dst.ConnectionString;
        }

        public override string Database { get { return odbc.Database; } }
        public override string DataSource { get { return odbc.DataSource; } }
        public override string ServerVersion { get { return odbc.ServerVersion; } }
        public override ConnectionState State { get { return odbc.State; } }
        public override int ConnectionTimeout { get { return odbc.ConnectionTimeout; } }

        public override void Open() { odbc.Open(); }
        public override void Close() { odbc.Close(); }
        public override void ChangeDatabase(string databaseName) { odbc.ChangeDatabase(databaseName); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // Gives an OdbcTransaction, where IBM's provider gives a DB2Transaction.
            return odbc.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            // Gives an OdbcCommand, where IBM's DB2Connection gives a DB2Command, so casting the
            // result to a DB2 command type throws.
            return odbc.CreateCommand();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                odbc.Dispose();
            base.Dispose(disposing);
        }
    }
}
