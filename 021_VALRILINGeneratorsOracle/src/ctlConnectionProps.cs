using System.Data;
using System.Data.OracleClient;
using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.Oracle
{
    /// <summary>
    /// Connection page for an Oracle source (a TNS name or host:port/service as data source).
    /// </summary>
    public class ctlConnectionProps : ConnectionPropsControl
    {
        public ctlConnectionProps()
        {
            AddField("Data source", "Data Source", string.Empty, true, false);
            AddField("User", "User ID", string.Empty, true, false);
            AddField("Password", "Password", string.Empty, false, true);
        }

        protected override IDbConnection NewConnection(string connectionString)
        {
            return new OracleConnection(connectionString);
        }
    }
}
