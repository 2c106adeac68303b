namespace Nordemex.MPP.Common
{
	using System.Data.Common;
	using static Nordemex.MPP.Common.Utilities;

	/// <summary>
	/// Provides a Greenplum data provider driver
	/// based on the PostgreSQL data provider.
	/// </summary>
	public class GreenplumDataProvider : PostgreSQLDataProvider
	{
		/// <summary>
		/// Each Greenplum class keeps its base connection behaviour and changes only the
		/// providerType tag.
		/// </summary>
		public GreenplumDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.GreenplumNative; }
	}

	/// <summary>
	/// Provides a Greenplum ODBC driver.
	/// </summary>
	public class GreenplumODBCDataProvider : BaseODBCDataProvider
	{
		public GreenplumODBCDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.GreenplumODBC; }
	}

	/// <summary>
	/// Provides a Greenplum OLE DB Driver.
	/// </summary>
	public class GreenplumOleDBDataProvider : BaseOleDBDataProvider
	{
		public GreenplumOleDBDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.GreenplumOleDb; }
	}
}
