// Stand-in for a Hive metastore: serves an in-memory catalog (databases, tables, partitions, indexes) it is
// given through thrift012's ThriftHiveMetastore.Processor on 127.0.0.1. It answers the calls the workbench
// makes (get_database, get_all_tables, get_table_objects_by_name, get_table, get_partitions, get_indexes);
// every other call fails with a MetaException. Run alone it serves a catalog read from a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Thrift.Server;
using Thrift.Transport;
using thrift012.org.apache.hadoop.hive.metastore.api;
using Type = thrift012.org.apache.hadoop.hive.metastore.api.Type;
using InvalidOperationException = thrift012.org.apache.hadoop.hive.metastore.api.InvalidOperationException;

namespace HiveMetastoreStandIn
{
  /// <summary>The metastore's contents. Names are matched without regard to case, as Hive does.</summary>
  public class MetastoreCatalog
  {
    readonly object sync = new object();
    readonly Dictionary<string, Database> databases = new Dictionary<string, Database>(StringComparer.OrdinalIgnoreCase);
    readonly List<Table> tables = new List<Table>();
    readonly List<Partition> partitions = new List<Partition>();
    readonly List<Index> indexes = new List<Index>();

    public void AddDatabase(Database db) { lock (sync) databases[db.Name] = db; }
    public void AddTable(Table table) { lock (sync) { tables.RemoveAll(t => Same(t.DbName, table.DbName) && Same(t.TableName, table.TableName)); tables.Add(table); } }
    public void AddPartition(Partition partition) { lock (sync) partitions.Add(partition); }
    public void AddIndex(Index index) { lock (sync) indexes.Add(index); }

    static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

    static List<T> Limit<T>(IEnumerable<T> items, short max) { return (max < 0 ? items : items.Take(max)).ToList(); }

    internal Database GetDatabase(string name)
    {
      lock (sync)
      {
        Database db;
        if (name == null || !databases.TryGetValue(name, out db)) throw new NoSuchObjectException { Message = name + ": database not found" };
        return db;
      }
    }

    internal List<string> GetTableNames(string dbName)
    {
      // Table names come back in the case they were added with, while Hive stores names in lower
      // case and returns them that way.
      lock (sync) return tables.Where(t => Same(t.DbName, dbName)).Select(t => t.TableName).ToList();
    }

    internal Table FindTable(string dbName, string tableName)
    {
      lock (sync) return tables.FirstOrDefault(t => Same(t.DbName, dbName) && Same(t.TableName, tableName));
    }

    internal List<Table> GetTables(string dbName, List<string> names)
    {
      if (names == null) throw new InvalidOperationException { Message = "get_table_objects_by_name: table names are null" };
      lock (sync)
      {
        if (dbName == null || !databases.ContainsKey(dbName)) throw new UnknownDBException { Message = "Could not find database " + dbName };
        return names.Select(n => FindTable(dbName, n)).Where(t => t != null).ToList();
      }
    }

    internal List<Partition> GetPartitions(string dbName, string tableName, short max)
    {
      lock (sync) return Limit(partitions.Where(p => Same(p.DbName, dbName) && Same(p.TableName, tableName)), max);
    }

    internal List<Index> GetIndexes(string dbName, string tableName, short max)
    {
      lock (sync) return Limit(indexes.Where(i => Same(i.DbName, dbName) && Same(i.OrigTableName, tableName)), max);
    }
  }

  /// <summary>The metastore service over a catalog, listening on 127.0.0.1 (port 0 takes a free port).</summary>
  public class MetastoreServer : IDisposable
  {
    readonly TServerSocket socket;
    readonly TThreadedServer server;
    Thread thread;

    public MetastoreServer(MetastoreCatalog catalog, int port = 0)
    {
      Catalog = catalog;
      socket = new TServerSocket(port);
      server = new TThreadedServer(new ThriftHiveMetastore.Processor(new MetastoreHandler(catalog)), socket);
    }

    public MetastoreCatalog Catalog { get; private set; }
    public int Port { get { return socket.Port; } }

    /// <summary>Starts listening and serves in the background; Port is known once this returns.</summary>
    public void Start()
    {
      socket.Listen();
      thread = new Thread(server.Serve) { IsBackground = true, Name = "Hive metastore stand-in" };
      thread.Start();
    }

    public void Dispose()
    {
      server.Stop();
      if (thread != null) thread.Join(2000);
    }

    /// <summary>A catalog from JSON: "databases", "tables", "partitions" and "indexes", each a list of the metastore's
    /// objects with their Thrift names (Name, DbName, TableName, Sd: { Cols: [ { Name, Type } ], Location }, ...).</summary>
    public static MetastoreCatalog CatalogFromJson(string json)
    {
      var o = JObject.Parse(json);
      var catalog = new MetastoreCatalog();
      foreach (var db in (o["databases"] ?? new JArray()).ToObject<List<Database>>()) catalog.AddDatabase(db);
      foreach (var table in (o["tables"] ?? new JArray()).ToObject<List<Table>>()) catalog.AddTable(table);
      foreach (var part in (o["partitions"] ?? new JArray()).ToObject<List<Partition>>()) catalog.AddPartition(part);
      foreach (var index in (o["indexes"] ?? new JArray()).ToObject<List<Index>>()) catalog.AddIndex(index);
      return catalog;
    }

    /// <summary>mono HiveMetastoreStandIn.exe catalog.json [port]: serves the catalog on 127.0.0.1 (port 9083 unless given).</summary>
    static void Main(string[] args)
    {
      using (var server = new MetastoreServer(CatalogFromJson(File.ReadAllText(args[0])), args.Length > 1 ? int.Parse(args[1]) : 9083))
      {
        server.Start();
        Console.WriteLine("Hive metastore on 127.0.0.1:" + server.Port + ". Enter ends.");
        Console.ReadLine();
      }
    }
  }

  /// <summary>The handler the generated Processor calls.</summary>
  public class MetastoreHandler : ThriftHiveMetastore.Iface
  {
    readonly MetastoreCatalog catalog;

    public MetastoreHandler(MetastoreCatalog catalog) { this.catalog = catalog; }

    /// <summary>
    /// Every call below that returns this exception fails here with a MetaException, while a real
    /// Hive metastore carries out the operation. A client that makes one of these calls, such as
    /// set_ugi or get_all_databases, gets an error from this stub where Hive would answer.
    /// </summary>
    static MetaException Unsupported(string call) { return new MetaException { Message = call + " is not supported by the metastore stand-in" }; }

    public Database get_database(string name) { return catalog.GetDatabase(name); }

    public List<string> get_all_tables(string db_name) { return catalog.GetTableNames(db_name); }

    public List<Table> get_table_objects_by_name(string dbname, List<string> tbl_names) { return catalog.GetTables(dbname, tbl_names); }

    public Table get_table(string dbname, string tbl_name)
    {
      Table t = catalog.FindTable(dbname, tbl_name);
      if (t == null) throw new NoSuchObjectException { Message = dbname + "." + tbl_name + " table not found" };
      return t;
    }

    public List<Partition> get_partitions(string db_name, string tbl_name, short max_parts) { return catalog.GetPartitions(db_name, tbl_name, max_parts); }

    public List<Index> get_indexes(string db_name, string tbl_name, short max_indexes) { return catalog.GetIndexes(db_name, tbl_name, max_indexes); }

    public void create_database(Database database) { throw Unsupported("create_database"); }
    public void drop_database(string name, bool deleteData, bool cascade) { throw Unsupported("drop_database"); }
    public List<string> get_databases(string pattern) { throw Unsupported("get_databases"); }
    public List<string> get_all_databases() { throw Unsupported("get_all_databases"); }
    public void alter_database(string dbname, Database db) { throw Unsupported("alter_database"); }
    public Type get_type(string name) { throw Unsupported("get_type"); }
    public bool create_type(Type type) { throw Unsupported("create_type"); }
    public bool drop_type(string type) { throw Unsupported("drop_type"); }
    public Dictionary<string, Type> get_type_all(string name) { throw Unsupported("get_type_all"); }
    public List<FieldSchema> get_fields(string db_name, string table_name) { throw Unsupported("get_fields"); }
    public List<FieldSchema> get_schema(string db_name, string table_name) { throw Unsupported("get_schema"); }
    public void create_table(Table tbl) { throw Unsupported("create_table"); }
    public void create_table_with_environment_context(Table tbl, EnvironmentContext environment_context) { throw Unsupported("create_table_with_environment_context"); }
    public void drop_table(string dbname, string name, bool deleteData) { throw Unsupported("drop_table"); }
    public void drop_table_with_environment_context(string dbname, string name, bool deleteData, EnvironmentContext environment_context) { throw Unsupported("drop_table_with_environment_context"); }
    public List<string> get_tables(string db_name, string pattern) { throw Unsupported("get_tables"); }
    public List<string> get_table_names_by_filter(string dbname, string filter, short max_tables) { throw Unsupported("get_table_names_by_filter"); }
    public void alter_table(string dbname, string tbl_name, Table new_tbl) { throw Unsupported("alter_table"); }
    public void alter_table_with_environment_context(string dbname, string tbl_name, Table new_tbl, EnvironmentContext environment_context) { throw Unsupported("alter_table_with_environment_context"); }
    public Partition add_partition(Partition new_part) { throw Unsupported("add_partition"); }
    public Partition add_partition_with_environment_context(Partition new_part, EnvironmentContext environment_context) { throw Unsupported("add_partition_with_environment_context"); }
    public int add_partitions(List<Partition> new_parts) { throw Unsupported("add_partitions"); }
    public Partition append_partition(string db_name, string tbl_name, List<string> part_vals) { throw Unsupported("append_partition"); }
    public Partition append_partition_with_environment_context(string db_name, string tbl_name, List<string> part_vals, EnvironmentContext environment_context) { throw Unsupported("append_partition_with_environment_context"); }
    public Partition append_partition_by_name(string db_name, string tbl_name, string part_name) { throw Unsupported("append_partition_by_name"); }
    public Partition append_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, EnvironmentContext environment_context) { throw Unsupported("append_partition_by_name_with_environment_context"); }
    public bool drop_partition(string db_name, string tbl_name, List<string> part_vals, bool deleteData) { throw Unsupported("drop_partition"); }
    public bool drop_partition_with_environment_context(string db_name, string tbl_name, List<string> part_vals, bool deleteData, EnvironmentContext environment_context) { throw Unsupported("drop_partition_with_environment_context"); }
    public bool drop_partition_by_name(string db_name, string tbl_name, string part_name, bool deleteData) { throw Unsupported("drop_partition_by_name"); }
    public bool drop_partition_by_name_with_environment_context(string db_name, string tbl_name, string part_name, bool deleteData, EnvironmentContext environment_context) { throw Unsupported("drop_partition_by_name_with_environment_context"); }
    public Partition get_partition(string db_name, string tbl_name, List<string> part_vals) { throw Unsupported("get_partition"); }
    public Partition exchange_partition(Dictionary<string, string> partitionSpecs, string source_db, string source_table_name, string dest_db, string dest_table_name) { throw Unsupported("exchange_partition"); }
    public Partition get_partition_with_auth(string db_name, string tbl_name, List<string> part_vals, string user_name, List<string> group_names) { throw Unsupported("get_partition_with_auth"); }
    public Partition get_partition_by_name(string db_name, string tbl_name, string part_name) { throw Unsupported("get_partition_by_name"); }
    public List<Partition> get_partitions_with_auth(string db_name, string tbl_name, short max_parts, string user_name, List<string> group_names) { throw Unsupported("get_partitions_with_auth"); }
    public List<string> get_partition_names(string db_name, string tbl_name, short max_parts) { throw Unsupported("get_partition_names"); }
    public List<Partition> get_partitions_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts) { throw Unsupported("get_partitions_ps"); }
    public List<Partition> get_partitions_ps_with_auth(string db_name, string tbl_name, List<string> part_vals, short max_parts, string user_name, List<string> group_names) { throw Unsupported("get_partitions_ps_with_auth"); }
    public List<string> get_partition_names_ps(string db_name, string tbl_name, List<string> part_vals, short max_parts) { throw Unsupported("get_partition_names_ps"); }
    public List<Partition> get_partitions_by_filter(string db_name, string tbl_name, string filter, short max_parts) { throw Unsupported("get_partitions_by_filter"); }
    public List<Partition> get_partitions_by_names(string db_name, string tbl_name, List<string> names) { throw Unsupported("get_partitions_by_names"); }
    public void alter_partition(string db_name, string tbl_name, Partition new_part) { throw Unsupported("alter_partition"); }
    public void alter_partitions(string db_name, string tbl_name, List<Partition> new_parts) { throw Unsupported("alter_partitions"); }
    public void alter_partition_with_environment_context(string db_name, string tbl_name, Partition new_part, EnvironmentContext environment_context) { throw Unsupported("alter_partition_with_environment_context"); }
    public void rename_partition(string db_name, string tbl_name, List<string> part_vals, Partition new_part) { throw Unsupported("rename_partition"); }
    public bool partition_name_has_valid_characters(List<string> part_vals, bool throw_exception) { throw Unsupported("partition_name_has_valid_characters"); }
    public string get_config_value(string name, string defaultValue) { throw Unsupported("get_config_value"); }
    public List<string> partition_name_to_vals(string part_name) { throw Unsupported("partition_name_to_vals"); }
    public Dictionary<string, string> partition_name_to_spec(string part_name) { throw Unsupported("partition_name_to_spec"); }
    public void markPartitionForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType) { throw Unsupported("markPartitionForEvent"); }
    public bool isPartitionMarkedForEvent(string db_name, string tbl_name, Dictionary<string, string> part_vals, PartitionEventType eventType) { throw Unsupported("isPartitionMarkedForEvent"); }
    public Index add_index(Index new_index, Table index_table) { throw Unsupported("add_index"); }
    public void alter_index(string dbname, string base_tbl_name, string idx_name, Index new_idx) { throw Unsupported("alter_index"); }
    public bool drop_index_by_name(string db_name, string tbl_name, string index_name, bool deleteData) { throw Unsupported("drop_index_by_name"); }
    public Index get_index_by_name(string db_name, string tbl_name, string index_name) { throw Unsupported("get_index_by_name"); }
    public List<string> get_index_names(string db_name, string tbl_name, short max_indexes) { throw Unsupported("get_index_names"); }
    public bool update_table_column_statistics(ColumnStatistics stats_obj) { throw Unsupported("update_table_column_statistics"); }
    public bool update_partition_column_statistics(ColumnStatistics stats_obj) { throw Unsupported("update_partition_column_statistics"); }
    public ColumnStatistics get_table_column_statistics(string db_name, string tbl_name, string col_name) { throw Unsupported("get_table_column_statistics"); }
    public ColumnStatistics get_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name) { throw Unsupported("get_partition_column_statistics"); }
    public bool delete_partition_column_statistics(string db_name, string tbl_name, string part_name, string col_name) { throw Unsupported("delete_partition_column_statistics"); }
    public bool delete_table_column_statistics(string db_name, string tbl_name, string col_name) { throw Unsupported("delete_table_column_statistics"); }
    public bool create_role(Role role) { throw Unsupported("create_role"); }
    public bool drop_role(string role_name) { throw Unsupported("drop_role"); }
    public List<string> get_role_names() { throw Unsupported("get_role_names"); }
    public bool grant_role(string role_name, string principal_name, PrincipalType principal_type, string grantor, PrincipalType grantorType, bool grant_option) { throw Unsupported("grant_role"); }
    public bool revoke_role(string role_name, string principal_name, PrincipalType principal_type) { throw Unsupported("revoke_role"); }
    public List<Role> list_roles(string principal_name, PrincipalType principal_type) { throw Unsupported("list_roles"); }
    public PrincipalPrivilegeSet get_privilege_set(HiveObjectRef hiveObject, string user_name, List<string> group_names) { throw Unsupported("get_privilege_set"); }
    public List<HiveObjectPrivilege> list_privileges(string principal_name, PrincipalType principal_type, HiveObjectRef hiveObject) { throw Unsupported("list_privileges"); }
    public bool grant_privileges(PrivilegeBag privileges) { throw Unsupported("grant_privileges"); }
    public bool revoke_privileges(PrivilegeBag privileges) { throw Unsupported("revoke_privileges"); }
    public List<string> set_ugi(string user_name, List<string> group_names) { throw Unsupported("set_ugi"); }
    public string get_delegation_token(string token_owner, string renewer_kerberos_principal_name) { throw Unsupported("get_delegation_token"); }
    public long renew_delegation_token(string token_str_form) { throw Unsupported("renew_delegation_token"); }
    public void cancel_delegation_token(string token_str_form) { throw Unsupported("cancel_delegation_token"); }
  }
}
