/*
 * Sets up the DB2 page with server (default localhost:50000), database, user and password rows,
 * all but the password required, and makes DB2Connection objects from the string the base class
 * builds.
 */
using System.Data;
using IBM.Data.DB2;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.DB2
{
    /// <summary>
    /// Connection page for a DB2 source (server as host:port).
    /// </summary>
    public class ctlConnectionProps : ConnectionPropsControl
    {
        public ctlConnectionProps()
        {
            AddField("Server", "Server", "localhost:50000", true, false);
            AddField("Database", "Database", string.Empty, true, false);
            AddField("User", "UID", string.Empty, true, false);
            AddField("Password", "PWD", string.Empty, false, true);
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new DB2Connection(connectionString);
        }
    }
}
