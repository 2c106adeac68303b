/*
 * Sets up the SQL Server page with required server (default localhost) and database rows plus
 * optional user and password rows; connections are made as SqlConnection objects.
 */
using System.Data;
using System.Data.SqlClient;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.SQLServer
{
    /// <summary>
    /// Connection page for a SQL Server source; with no user given, Windows authentication is used.
    /// </summary>
    public class ctlConnectionProps : ConnectionPropsControl
    {
        public ctlConnectionProps()
        {
            AddField("Server", "Data Source", "localhost", true, false);
            AddField("Database", "Initial Catalog", string.Empty, true, false);
            AddField("User", "User ID", string.Empty, false, false);
            AddField("Password", "Password", string.Empty, false, true);
        }

        public override string ConnectionString
        {
            get
            {
                // The base string is parsed back into a SQL Server builder so the entered UserID
                // can be checked.
                var builder = new SqlConnectionStringBuilder(base.ConnectionString);
                // An empty User row turns integrated security on, and any user name turns it off.
                builder.IntegratedSecurity = string.IsNullOrEmpty(builder.UserID);
                return builder.ConnectionString;
            }
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new SqlConnection(connectionString);
        }
    }
}
