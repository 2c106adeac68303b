namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Provides a Netezza ODBC driver.
	/// </summary>
	public class NZODBCDataProvider : BaseODBCDataProvider
	{
		public NZODBCDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.NetezzaODBC; }
	}

	/// <summary>
	/// Provides a Netezza OLE DB driver.
	/// </summary>
	public class NZOleDBDataProvider : BaseOleDBDataProvider
	{
		public NZOleDBDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.NetezzaOleDb; }
	}
}
