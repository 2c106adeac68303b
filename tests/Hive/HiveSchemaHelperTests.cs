/*
 * Tests the two Hive schema helpers that a connection string selects between. The static
 * constructor installs the ODBC metadata resource and registers the ODBC and native helpers, plus
 * the native data provider. The ODBC test creates a table over ODBC, then reads databases, schemas
 * and a top-N select through HiveODBCSchemaHelper. The metastore test fills a catalogue with one
 * database, a managed partitioned table, an external table and two partitions, then serves it on a
 * port. It checks what HiveThriftSchemaHelper reports for descriptions, storage parameters,
 * external tables, partitions and columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using HiveMetastoreStandIn;
using Nordemex.MPP.Common;
using Nordemex.MPP.Hive;
using thrift012.org.apache.hadoop.hive.metastore.api;
using Xunit;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Tests.Hive
{
    /// <summary>
    /// Hive over ODBC is MariaDB (with database `default`, as every Hive has) behind the Hive drivers' stand-in
    /// (stubs/OdbcDriverStandIn) under the driver names "Hive", "Apache Hive" and "Hortonworks Hive ODBC Driver" (tests/services/start.sh);
    /// the metastore is the stand-in in stubs/HiveMetastoreStandIn.
    /// </summary>
    public class HiveSchemaHelperTests
    {
        /// <summary>
        /// A static constructor runs once before the class is first used, so both tests share these
        /// registrations.
        /// </summary>
        static HiveSchemaHelperTests()
        {
            TestSettings.Init();
            OdbcMetaData.OdbcMetaDataResource.Install();
            // As the program's start registers them.
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.HiveODBC, typeof(HiveODBCSchemaHelper));
            Utilities.RegisterSchemaHelper(DatabaseUtils.DataProviderType.HiveNative, typeof(HiveThriftSchemaHelper));
            Utilities.RegisterDataProvider(DatabaseUtils.DataProviderType.HiveNative, typeof(BaseODBCDataProvider));
        }

        /// <summary>
        /// Credentials and database appended to every connection string below.
        /// </summary>
        const string Login = "uid=nmtest;pwd=nmtest;database=nmtest";
        /// <summary>
        /// MYSQL_TEST_SOCKET, when set, replaces the default socket path.
        /// </summary>
        static string Socket { get { return Environment.GetEnvironmentVariable("MYSQL_TEST_SOCKET") ?? "/run/mysqld/mysqld.sock"; } }

        /// <summary>
        /// Opens one ODBC connection and runs each statement in order on it.
        /// </summary>
        static void Exec(string cs, params string[] sqls)
        {
            using (var cn = new OdbcConnection(cs))
            {
                cn.Open();
                foreach (var sql in sqls) new OdbcCommand(sql, cn).ExecuteNonQuery();
            }
        }

        [Fact]
        public void HiveOdbc_ListsDatabasesAndReadsRowsThroughOdbc()
        {
            // The {Apache Hive} driver with server and port is expected to yield the ODBC helper,
            // as the IsType check confirms.
            string cs = "Driver={Apache Hive};server=127.0.0.1;port=3306;" + Login;
            // Dropping first means each run starts from exactly two rows.
            Exec(cs, "DROP TABLE IF EXISTS hive_logs", "CREATE TABLE hive_logs (id BIGINT, url VARCHAR(200))", "INSERT INTO hive_logs VALUES (1, '/a'), (2, '/b')");
            using (var helper = Utilities.CreateSchemaHelper(cs))
            {
                Assert.IsType<HiveODBCSchemaHelper>(helper);
                var sizes = new Dictionary<long, decimal>();
                var dbs = helper.GetDatabases(string.Empty, false, ref sizes);
                Assert.Contains(dbs, d => d.Name == "nmtest");
                Assert.Contains(dbs, d => d.Name == "default");
                // The first database listed is expected to have no schemas.
                Assert.Empty(helper.GetSchemas(dbs[0].ID));
                // Asks for at most one row of the url column of nmtest.hive_logs; the expected
                // text writes the limit as a trailing LIMIT 1.
                string sql = helper.GetTopNSelect(1, "nmtest", string.Empty, "hive_logs", false, false, "url", true, false, false);
                Assert.Equal("SELECT url FROM nmtest.hive_logs LIMIT 1;", sql);
                using (var rdr = ((HiveODBCSchemaHelper)helper).DataProvider.ExecuteReader(sql))
                {
                    // One Read succeeds and the second fails, so only one of the two rows comes
                    // back.
                    Assert.True(rdr.Read());
                    Assert.False(rdr.Read());
                }
            }
        }

        /// <summary>
        /// Every column is of type string and has a comment made of its name plus " text". The
        /// descriptor is sorted and bucketed by url into 4 buckets, and only the location and the
        /// column names vary between calls.
        /// </summary>
        static StorageDescriptor Sd(string location, params string[] cols)
        {
            return new StorageDescriptor
            {
                Cols = cols.Select(c => new FieldSchema { Name = c, Type = "string", Comment = c + " text" }).ToList(),
                Location = location, InputFormat = "org.apache.hadoop.mapred.TextInputFormat", OutputFormat = "HiveIgnoreKeyTextOutputFormat",
                SerdeInfo = new SerDeInfo { Name = "lazy", SerializationLib = "LazySimpleSerDe", Parameters = new Dictionary<string, string> { { "field.delim", "\t" } } },
                SortCols = new List<Order> { new Order { Col = "url", OrderValue = 1 } }, NumBuckets = 4, BucketCols = new List<string> { "url" }
            };
        }

        [Fact]
        public void HiveMetastore_TablesWithPartitionsStorageAndPartitionKeys()
        {
            var catalog = new MetastoreCatalog();
            catalog.AddDatabase(new Database { Name = "nmtest", Description = "web data", LocationUri = "hdfs:/wh/nmtest", Parameters = new Dictionary<string, string> { { "owner", "ops" } } });
            // page_views has two data columns, url and ms, plus the partition key dt. This gives a
            // column count of 3 and dt as its only partition column.
            catalog.AddTable(new Table { DbName = "nmtest", TableName = "page_views", Owner = "ops", TableType = "MANAGED_TABLE", Sd = Sd("hdfs:/wh/pv", "url", "ms"),
                PartitionKeys = new List<FieldSchema> { new FieldSchema { Name = "dt", Type = "string" } }, Parameters = new Dictionary<string, string> { { "comment", "views" }, { "transient_lastDdlTime", "1" }, { "numFiles", "2" } } });
            // raw_logs is an EXTERNAL_TABLE with EXTERNAL set to TRUE and is expected to come back
            // from GetExternalTables.
            catalog.AddTable(new Table { DbName = "nmtest", TableName = "raw_logs", Owner = "ops", TableType = "EXTERNAL_TABLE", Sd = Sd("hdfs:/raw", "line"), Parameters = new Dictionary<string, string> { { "EXTERNAL", "TRUE" } } });
            // Each partition's location is the table's path plus dt= and its value, so the two
            // partitions have distinct locations.
            foreach (var dt in new[] { "2024-01-01", "2024-01-02" })
                catalog.AddPartition(new Partition { DbName = "nmtest", TableName = "page_views", Values = new List<string> { dt }, Sd = Sd("hdfs:/wh/pv/dt=" + dt), Parameters = new Dictionary<string, string> { { "numRows", "10" } } });

            using (var server = new MetastoreServer(catalog))
            {
                // The server is started before its Port is read into the connection string.
                server.Start();
                // The metastore is reached at the connection string's host and port; MariaDB is reached over its socket.
                string cs = "Driver={Hive};host=127.0.0.1;port=" + server.Port + ";socket=" + Socket + ";" + Login;
                // The {Hive} driver with host, port and socket is expected to yield the native
                // helper.
                using (var helper = Utilities.CreateSchemaHelper(cs))
                {
                    Assert.IsType<HiveThriftSchemaHelper>(helper);
                    var sizes = new Dictionary<long, decimal>();
                    var db = helper.GetDatabases(string.Empty, false, ref sizes).Single(d => d.Name == "nmtest");
                    Assert.Equal("web data", db.Description);
                    Assert.Equal("hdfs:/wh/nmtest", db.StorageParams["Location"]);

                    // The pattern page% matches only page_views, so Single holds.
                    var table = helper.GetTables(db.ID, string.Empty, "page%", true, helper.ServerVersion).Single();
                    Assert.Equal("views", table.Description);
                    Assert.Equal(3, table.ColumnCount);
                    Assert.Equal("2", table.StorageParams["numFiles"]);
                    // Table parameters pass into StorageParams except transient_lastDdlTime, which
                    // is left out. The serde's library shows up under the key SerDe Lib.
                    Assert.False(table.StorageParams.ContainsKey("transient_lastDdlTime"));
                    Assert.Equal("LazySimpleSerDe", table.StorageParams["SerDe Lib"]);
                    Assert.Equal(new[] { "dt" }, table.Partitions.Partition.Columns);
                    Assert.Equal("raw_logs", helper.GetExternalTables(db.ID, string.Empty, string.Empty, true, helper.ServerVersion).Single().Name);

                    // The object browser caches the tables, then asks for partitions and columns.
                    ObjectCacheManager.GetObjectCache(cs).GetDBObjects(db.ID, NodeKind.Tables, NodeKind.Table, cs, false, helper.ServerVersion);
                    // Rules come back in the order the partitions were added, each a PartitionList
                    // holding its dt value. The second rule's TableSpace is that partition's
                    // location.
                    var parts = helper.GetTablePartitionsSingleTable(table.ID, helper.ServerVersion);
                    Assert.Equal(new[] { "2024-01-01", "2024-01-02" }, parts.Partition.Rules.Select(r => ((PartitionList)r).Values));
                    Assert.Equal("hdfs:/wh/pv/dt=2024-01-02", parts.Partition.Rules[1].TableSpace);
                    // The partition key follows the data columns, giving url, ms, dt.
                    var cols = helper.GetColumns(table.ID, helper.ServerVersion)[table.ID];
                    Assert.Equal(new[] { "url", "ms", "dt" }, cols.Select(c => c.Name));
                }
            }
        }
    }
}
