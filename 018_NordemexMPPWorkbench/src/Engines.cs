/*
 * Fills Common's registry, which maps each DataProviderType to the schema helper class serving it;
 * for HiveNative and Facebook it also names the data provider class. Several provider types share
 * one helper. MySqlNative and HUGEdataUsingMySql use MySqlSchemaHelper, and generic ODBC and OLE
 * DB share OleDbODBCSchemaHelper. SqlServerNative and HUGEdataUsingMSSQL share MSSQLSchemaHelper,
 * and the three Greenplum types share GreenplumSchemaHelper. ParAccel native, ParAccel ODBC and
 * Redshift use ParAccelSchemaHelper, and both Netezza types use NetezzaSchemaHelper. Register has
 * to run before a schema helper is created for any of these types.
 */
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.DatabaseUtils;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Registers each engine's schema helper (and any data provider Common does not build itself)
    /// for its DataProviderType; Utilities.CreateSchemaHelper finds them here. One line per engine.
    /// </summary>
    public static class Engines
    {
        public static void Register()
        {
            Utilities.RegisterSchemaHelper(DataProviderType.PostgreSQLNative, typeof(PostgreSQL.PostgreSQLSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.MySqlNative, typeof(MySql.MySqlSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.HUGEdataUsingMySql, typeof(MySql.MySqlSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.HiveODBC, typeof(Hive.HiveODBCSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.HiveNative, typeof(Hive.HiveThriftSchemaHelper));
            // Native Hive is paired with the generic ODBC data provider class, while its schema
            // helper is the Thrift one; Hive over ODBC gets only a helper here.
            Utilities.RegisterDataProvider(DataProviderType.HiveNative, typeof(BaseODBCDataProvider));
            Utilities.RegisterSchemaHelper(DataProviderType.Facebook, typeof(SocialMedia.FB.FBSchemaHelper));
            // Facebook is the other type whose data provider is registered here along with its
            // helper.
            Utilities.RegisterDataProvider(DataProviderType.Facebook, typeof(SocialMedia.FB.FBDataProvider));
            Utilities.RegisterSchemaHelper(DataProviderType.GenericODBC, typeof(Data.OleDbODBCSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.GenericOleDb, typeof(Data.OleDbODBCSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.SqlServerNative, typeof(SqlServer.Utility.MSSQLSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.HUGEdataUsingMSSQL, typeof(SqlServer.Utility.MSSQLSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.TeradataNative, typeof(Teradata.TeradataSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.GreenplumNative, typeof(Greenplum.GreenplumSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.GreenplumODBC, typeof(Greenplum.GreenplumSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.GreenplumOleDb, typeof(Greenplum.GreenplumSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.ParAccelNative, typeof(ParAccel.ParAccelSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.ParAccelODBC, typeof(ParAccel.ParAccelSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.Redshift, typeof(ParAccel.ParAccelSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.NetezzaODBC, typeof(Netezza.NetezzaSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.NetezzaOleDb, typeof(Netezza.NetezzaSchemaHelper));
            Utilities.RegisterSchemaHelper(DataProviderType.CompositeODBC, typeof(Composite.CompositeSchemaHelper));
        }
    }
}
