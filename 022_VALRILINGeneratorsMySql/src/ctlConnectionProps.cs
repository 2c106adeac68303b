using System.Data;
using MySql.Data.MySqlClient;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.MySql
{
    /// <summary>
    /// Connection page for a MySQL source; the database chosen is the one whose objects are converted.
    /// </summary>
    public class ctlConnectionProps : ConnectionPropsControl
    {
        public ctlConnectionProps()
        {
            AddField("Server", "Server", "localhost", true, false);
            AddField("Port", "Port", "3306", false, false);
            AddField("Database", "Database", string.Empty, true, false);
            AddField("User", "Uid", string.Empty, true, false);
            AddField("Password", "Pwd", string.Empty, false, true);
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new MySqlConnection(connectionString);
        }
    }
}
