/*
 * Gives the ODBC base provider the CompositeODBC type tag and adds no other behavior.
 */
namespace Nordemex.MPP.Common
{
	using System.Data.Common;
	using static Nordemex.MPP.Common.Utilities;

	public class CompositeDataProvider : BaseODBCDataProvider
	{
		public CompositeDataProvider(string connectionString, Logger log) : base(connectionString, log) { providerType = DatabaseUtils.DataProviderType.CompositeODBC; }
	}
}
