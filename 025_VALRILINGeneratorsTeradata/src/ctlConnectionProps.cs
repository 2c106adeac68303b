using System.Data;
using Teradata.Client.Provider;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.Teradata
{
    /// <summary>
    /// Connection page for a Teradata source; the database chosen is the one whose objects are converted.
    /// </summary>
    public class ctlConnectionProps : ConnectionPropsControl
    {
        public ctlConnectionProps()
        {
            AddField("Server", "Data Source", string.Empty, true, false);
            AddField("Database", "Database", string.Empty, true, false);
            AddField("User", "User Id", string.Empty, true, false);
            AddField("Password", "Password", string.Empty, false, true);
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new TdConnection(connectionString);
        }
    }
}
