/*
 * Reads SQL Server catalog metadata for a schema browser: databases, schemas, per-database object
 * counts and sizes, and lists of tables and views. Capability members return fixed values. Each
 * query method builds T-SQL text, runs it through the lazily created DataProvider, and maps each
 * row to an info object; several object kinds just get fresh empty lists. DataProvider and
 * ServerVersion are cached in fields on first use, so ConnectionString and CommandTimeout must be
 * set before either is first read. Cross-database queries go through sys.sp_MSforeachdb and are
 * read one result set at a time with NextResult loops. Two helpers translate sysobjects type codes
 * to NodeKind values and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;



namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        protected const string ReturnValuePlaceholder = "--@RETURNVALUE ";
        /// <summary>
        /// Built on the first read of DataProvider and reused for every later query; its
        /// CommandTimeout is copied only at creation, so setting CommandTimeout afterwards does not
        /// reach it.
        /// </summary>
        protected BaseDataProvider provider;
        /// <summary>
        /// Filled on the first read of ServerVersion and never refreshed.
        /// </summary>
        protected VersionInfo version;
        protected static CodeSnippets codeSnippets;
        private event EntityScriptCreatedDelegate _script_created;
        /// <summary>
        /// The public accessors forward subscriptions to the private event field, so only code
        /// inside this class can raise it.
        /// </summary>
        public event EntityScriptCreatedDelegate ScriptCreated { add { _script_created += value; } remove { _script_created -= value; } }
        private event NewPasswordNeededDelegate _new_pwd_requested;
        public event NewPasswordNeededDelegate NewPasswordNeeded { add { _new_pwd_requested += value; } remove { _new_pwd_requested -= value; } }

        #region ISchemaHelper implementation

        /// <summary>
        /// A fixed flag set packed into one 64-bit constant; it is the same for every server
        /// version and connection.
        /// </summary>
        public ServerFeatures Features { get { return (ServerFeatures)1080934352062273999L; } }
        public Tools SupportedTools
        {
            get
            {
                return Tools.RedistKit | Tools.RuntimeStats | Tools.Indexes;
            }
        }
        public virtual ServerOS ServerOS { get { return ServerOS.Windows; } }
        public virtual CommentableObjects CommentableObjectTypes { get { return CommentableObjects.Statistics | CommentableObjects.View | CommentableObjects.MaterializedView | CommentableObjects.Table | CommentableObjects.Function | CommentableObjects.Procedure | CommentableObjects.Index; } }
        public UserGroupAttribute SupportedGroupAttributes { get { return UserGroupAttribute.None; } }
        public UserGroupAttribute SupportedUserAttributes { get { return UserGroupAttribute.None; } }
        /// <summary>
        /// Every database reports system views, sequences and triggers; only the system database
        /// also reports system tables, procedures and scalar functions.
        /// </summary>
        public ServerFeatures GetDBSystemObjectTypes(string dbName)
        {
            ServerFeatures features = ServerFeatures.SystemView | ServerFeatures.Sequence | ServerFeatures.Trigger;

            // The comparison ignores case, so a dbName of "master" matches SystemDBName "MASTER"
            // and gains the three extra flags.
            if (string.Compare(SystemDBName, dbName, true) == 0)
            {
                features |= ServerFeatures.SystemTable | ServerFeatures.SystemSP | ServerFeatures.SystemScalarFunction;
            }
            return features;
        }
        public string DistributeOnName { get { return "Distribution"; } }
        public string OrganizeOnName { get { return string.Empty; } }
        public string DistributeOnRandom { get { return string.Empty; } }
        public string DistributionUnits { get { return string.Empty; } }
        public string GroomDBMenuText { get { return string.Empty; } }
        public string GroomTableCommandName { get { return string.Empty; } }
        /// <summary>
        /// Compared against database names in GetDBSystemObjectTypes.
        /// </summary>
        public string SystemDBName { get { return "MASTER"; } }
        public string ConnectionString { get; set; }

        /// <summary>
        /// An explicitly set value wins; until one is set, each read falls back to the configured
        /// QueryTimeout.
        /// </summary>
        public int CommandTimeout 
        {
            get { return commandTimeout.HasValue ? commandTimeout.Value : BaseConfig.Cfg.QueryTimeout; } 
            set { commandTimeout = value; } 
        }

        public BaseDataProvider DataProvider
        {
            get
            {
                // ConnectionString has to be set before this point, because the provider is built
                // from it once and kept.
                if (provider == null)
                {
                    provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log);
                    provider.CommandTimeout = CommandTimeout;
                }
                return provider;
            }
        }

        public virtual VersionInfo ServerVersion
        {
            get
            {
                if (version == null)
                {
                    // One row holds the short product version and the full @@VERSION banner; both
                    // go to VersionInfo along with the connection string.
                    using (IDataReader dr = DataProvider.ExecuteReader("select SERVERPROPERTY('ProductVersion'), @@VERSION", CommandType.Text))
                    {
                        if (dr.Read()) { version = new VersionInfo(dr.GetString(0), dr.GetString(1), ConnectionString); }
                    }
                    // When the query returns no row, an empty VersionInfo is cached instead, so
                    // the property does not return null and does not query again.
                    if (version == null) { version = new VersionInfo(string.Empty, string.Empty, string.Empty); }
                }
                return version;
            }
        }

        public List<FileSpaceInfo> GetFileSpaces() { return new List<FileSpaceInfo>(); }
        public List<TableSpaceInfo> GetTableSpaces(long fileSpaceID) { return new List<TableSpaceInfo>(); }

        public List<ResourceQueueInfo> GetResourceQueues() { return new List<ResourceQueueInfo>(); }

        /// <summary>
        /// The databaseID argument does not enter the query, so schemas come from whichever
        /// database the connection is currently using.
        /// </summary>
        public List<SchemaInfo> GetSchemas(long databaseID)
        {
            List<SchemaInfo> schemas = null;
            // The join against the union of object schema ids keeps only schemas that own at least
            // one object; the description is the schema's MS_Description extended property, and
            // the result is ordered by schema name.
            string query = @"
select s.schema_id,
       p.name as [Owner],
       s.name,
       e.value
  from sys.schemas s
  join (select distinct schema_id from sys.objects union select distinct uid from sys.sysobjects) o on o.schema_id = s.schema_id
  join sys.database_principals p on p.principal_id = s.principal_id
  left outer join sys.extended_properties e on s.schema_id = e.major_id and e.minor_id = 0 and e.name = N'MS_Description' and e.class_desc = 'SCHEMA'
 order by s.name";
            using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                schemas = new List<SchemaInfo>();
                while (dr.Read())
                {
                    // schema_id is an int column, widened here to the long id that SchemaInfo
                    // takes.
                    long id = dr.GetInt32(0);
                    string ownerName = dr.GetString(1, string.Empty);
                    string name = dr.GetString(2, string.Empty);
                    // e.value is null when the left join finds no description; Coalesce supplies
                    // string.Empty before ToString.
                    string comment = StringUtils.Coalesce(dr.GetValue(3), string.Empty).ToString();
                    SchemaInfo schema = new SchemaInfo(id, ownerName, name, comment);
                    schemas.Add(schema);
                }
            }
            return schemas;
        }

        /// <summary>
        /// Gathers all database descriptions first, then lists the databases, then optionally
        /// attaches entity counts and fills the caller's size dictionary. If sizes cannot be read,
        /// dbSizes is set to null through the ref parameter, so the caller can tell that sizes are
        /// unavailable rather than empty.
        /// </summary>
        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            List<DatabaseInfo> databases = null;
            var dbComments = GetDBComments();

            // Clearing happens before the query runs, so a caller's dictionary ends up empty even
            // when no database matches.
            if (dbSizes != null) { dbSizes.Clear(); }

            // A mask such as "Sales%" becomes where UPPER(d.name) like UPPER('Sales%'), which
            // makes the match case-insensitive; embedded single quotes are doubled first.
            string query = string.Format(@"
select d.name as dbname, d.database_id, isnull(u.name, '') as [dbowner], d.collation_name
  from sys.databases d
  left join sys.server_principals u on u.sid = d.owner_sid
{0}
 order by dbowner, dbname", (string.IsNullOrEmpty(nameMask)) ? string.Empty : string.Format("where UPPER(d.name) like UPPER('{0}') ", Nordemex.MPP.Common.SqlUtils.DoubleStringQuotes(nameMask)));
            using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                databases = new List<DatabaseInfo>();
                while (dr.Read())
                {
                    string dbName = StringUtils.Coalesce(dr.GetValue(0), string.Empty).ToString();
                    string userName = StringUtils.Coalesce(dr.GetValue(2), string.Empty).ToString();
                    long id = dr.GetInt32(1);
                    string collationName = StringUtils.Coalesce(dr.GetValue(3), string.Empty).ToString();
                    string comment = string.Empty;
                    dbComments.TryGetValue(id, out comment);
                    // The owner name is passed for both owner arguments of DatabaseInfo.
                    databases.Add(new DatabaseInfo(id, userName, userName, dbName, comment, collationName, string.Empty));
                }
            }
            if (databases != null && databases.Count > 0)
            {
                if (includeEntityCounts)
                {
                    // An id of 0 selects the sp_MSforeachdb form, so the returned dictionary
                    // covers every database and is keyed by db_id; a null result leaves every
                    // EntityCounts unset.
                    var counts = GetEntityCounts(0);
                    if (counts != null)
                    {
                        foreach (var db in databases)
                        {
                            DBEntityCounts obj = null;
                            if (counts.TryGetValue(db.ID, out obj))
                            {
                                db.EntityCounts = obj;
                            }
                        }
                    }
                }
                if (dbSizes != null)
                {
                    // Sizes are collected only when the caller passed a dictionary, which the two
                    // shorter overloads never do.
                    var sizes = GetDbSizes();
                    if (sizes != null)
                    {
                        foreach (long dbid in sizes.Keys)
                        {
                            dbSizes[dbid] = sizes[dbid];
                        }
                    }
                    else
                    {
                        dbSizes = null;
                    }
                }
            }
            return databases;
        }

        /// <summary>
        /// Errors are logged and swallowed, so the caller gets whatever descriptions were read
        /// before the failure, possibly none.
        /// </summary>
        private Dictionary<long, string> GetDBComments()
        {
            Dictionary<long, string> comments = new Dictionary<long, string>();
            try
            {
                // The inner command is itself a quoted string, so its literals use doubled quotes;
                // sp_MSforeachdb replaces [?] with each database name and returns one result set
                // per database.
                string query = @"
exec sys.sp_MSforeachdb 'use [?];
select db_id(), value from sys.extended_properties 
where class_desc = ''database''
   and name = N''MS_Description'''";
                using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
                {
                    // The do/while reads the first result set before NextResult advances; only the
                    // first row of each set is read, so one description per database is kept.
                    do
                    {
                        if (dr.Read())
                        {
                            long dbid = dr.GetInt(0, -1);
                            string comment = dr.GetValueFromReader(1, string.Empty).ToString();
                            comments[dbid] = comment;

                        }
                    } while (dr.NextResult());
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            return comments;
        }

        /// <summary>
        /// Unlike GetDBComments, any failure returns null rather than a partial dictionary;
        /// GetDatabases uses that null to null the caller's dictionary.
        /// </summary>
        private Dictionary<long, decimal> GetDbSizes()
        {
            Dictionary<long, decimal> sizes = new Dictionary<long, decimal>();
            try
            {
                // size counts 8 KB pages; casting to bigint before multiplying avoids int
                // overflow. Example: a database with 1280 pages gives 1280 * 8192 = 10,485,760
                // bytes.
                string query = @"
exec sys.sp_MSforeachdb 'use [?];
select db_id(), cast(SUM(cast(size as bigint) * 8192) as bigint) from sys.database_files'";
                using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
                {
                    do
                    {
                        if (dr.Read())
                        {
                            long dbid = dr.GetInt(0, -1);
                            long totalSize = dr.GetLong(1, 0);
                            sizes[dbid] = totalSize;
                        }
                    } while (dr.NextResult());
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                sizes = null;
            }
            return sizes;
        }

        /// <summary>
        /// A nonzero databaseID runs the plain query against the connection's current database; the
        /// id itself only picks the query form. Zero runs it in every database. Each result set
        /// becomes one DBEntityCounts keyed by that set's db_id. The result is null on any error.
        /// </summary>
        public Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
        {
            Dictionary<long, DBEntityCounts> results = new Dictionary<long, DBEntityCounts>();
            try
            {
                string query = databaseID != 0 ?
@"
select db_id(), type, COUNT(1), objectproperty(id, 'IsMSShipped'), o.uid
  from sys.sysobjects o
 group by type, objectproperty(id, 'IsMSShipped'), o.uid" :
@"
exec sys.sp_MSforeachdb 'use [?];
select db_id(), type, COUNT(1), objectproperty(id, ''IsMSShipped''), o.uid
  from sys.sysobjects o
 group by type, objectproperty(id, ''IsMSShipped''), o.uid'";
                using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
                {
                    do
                    {
                        // Reset for every result set, so each database's rows are counted into
                        // their own object.
                        long dbid = -1;
                        DBEntityCounts counts = null;
                        while (dr.Read())
                        {
                            string type = dr.GetValueFromReader(1, string.Empty).ToString();
                            // Types that map to NodeKind.None are skipped, and a result set with
                            // no mapped rows adds no entry at all.
                            NodeKind kind = GetNodeKindForDBEntity(type);
                            if (kind != NodeKind.None)
                            {
                                // Every row of one result set carries the same db_id, so the first
                                // mapped row supplies it.
                                if (dbid < 0) { dbid = dr.GetInt(0, -1); }
                                if (counts == null) { counts = new DBEntityCounts(); }
                                int count = dr.GetInt(2, 0);
                                long usrid = dr.GetInt(4, 0);
                                bool shipped = (dr.GetInt(3, 0) != 0);
                                // Shipped objects of the five kinds that have system counterparts
                                // are counted under the system kind. Example: type 'U', shipped 1,
                                // count 5, uid 4 becomes counts.Add(SystemTable, 4, 5). Other
                                // kinds keep their kind.
                                if (shipped)
                                {
                                    switch (kind)
                                    {
                                        case NodeKind.Table: kind = NodeKind.SystemTable; break;
                                        case NodeKind.View: kind = NodeKind.SystemView; break;
                                        case NodeKind.Procedure: kind = NodeKind.SystemSP; break;
                                        case NodeKind.Function: kind = NodeKind.SystemScalarFunction; break;
                                        case NodeKind.TableFunction: kind = NodeKind.SystemTableFunction; break;
                                    }
                                }
                                counts.Add(kind, usrid, count);
                            }
                        }
                        if (counts != null)
                        {
                            results[dbid] = counts;
                        }
                    } while (dr.NextResult());
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                results = null;
            }
            return results;
        }

        /// <summary>
        /// Trimming and upper-casing let padded codes such as "U " match; null, empty or unlisted
        /// codes give NodeKind.None. Both "IF" and "TF" map to TableFunction.
        /// </summary>
        private static NodeKind GetNodeKindForDBEntity(string type)
        {
            if (!string.IsNullOrEmpty(type))
            {
                switch (type.Trim().ToUpper())
                {
                    case "F": return NodeKind.Index;
                    case "P": return NodeKind.Procedure;
                    case "S": return NodeKind.SystemTable;
                    case "D": return NodeKind.Column;
                    case "C": return NodeKind.CheckConstraint;
                    case "K": return NodeKind.UniqueKey;
                    case "SQ": return NodeKind.Sequence;
                    case "L": return NodeKind.TablePartition;
                    case "R": return NodeKind.Rule;
                    case "RF": return NodeKind.ReplicationFilter;
                    case "TR": return NodeKind.Trigger;
                    case "FN": return NodeKind.Function;
                    case "IF": case "TF": return NodeKind.TableFunction;
                    case "U": return NodeKind.Table;
                    case "V": return NodeKind.View;
                    case "SN": return NodeKind.Synonym;
                    case "X": return NodeKind.ExtendedSP;
                }
            }
            return NodeKind.None;
        }

        /// <summary>
        /// This is the reverse lookup used to build the o.type filter. System kinds fold back to
        /// the code of their base kind, and any unlisted kind gives an empty string.
        /// </summary>
        private static string GetDBEntityForNodeKind(NodeKind kind)
        {
            switch (kind)
            {
                case NodeKind.Index: return "F";
                case NodeKind.Procedure: case NodeKind.SystemSP: return "P";
                case NodeKind.SystemTable: return "S";
                case NodeKind.Column: return "D";
                case NodeKind.CheckConstraint: return "C";
                case NodeKind.UniqueKey: return "K";
                case NodeKind.Sequence: return "SQ";
                case NodeKind.TablePartition: return "L";
                case NodeKind.Rule: return "R";
                case NodeKind.ReplicationFilter: return "RF";
                case NodeKind.Trigger: return "TR";
                case NodeKind.Function: case NodeKind.SystemScalarFunction: return "FN";
                case NodeKind.TableFunction: case NodeKind.SystemTableFunction: return "TF";
                case NodeKind.Table: return "U";
                case NodeKind.View: case NodeKind.SystemView: return "V";
                case NodeKind.Synonym: return "SN";
                case NodeKind.ExtendedSP: return "X";
            }
            return string.Empty;
        }

        /// <summary>
        /// Passing a null size dictionary makes GetDatabases skip the size lookup.
        /// </summary>
        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts)
        {
            Dictionary<long, decimal> dbSizes = null;
            return GetDatabases(nameMask, includeEntityCounts, ref dbSizes);
        }

        /// <summary>
        /// Entity counts are not gathered by this overload.
        /// </summary>
        public List<DatabaseInfo> GetDatabases(string nameMask)
        {
            return GetDatabases(nameMask, false);
        }


        /// <summary>
        /// Builds one catalog query from objType and the two masks. databaseID and version do not
        /// enter the query. Example: View with nameMask "v_%" gives type list 'V', table
        /// sys.objects, filter " AND o.name LIKE 'v_%' " and IsMSShipped = 0. Column counts are
        /// attached afterwards from a separate query.
        /// </summary>
        protected List<DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            List<DBObjectInfo> results = null;
            // These five kinds select shipped objects (IsMSShipped = 1); all other kinds select
            // user objects.
            bool getSystemDBObjects = (objType == NodeKind.SystemTable ||
                objType == NodeKind.SystemView ||
                objType == NodeKind.SystemScalarFunction || objType == NodeKind.SystemTableFunction) ||
                objType == NodeKind.SystemSP;
            // System tables are matched on both 'U' and 'S', because shipped user-type tables
            // count as system tables too.
            string types = objType == NodeKind.SystemTable ? "'U','S'" : "'" + GetDBEntityForNodeKind(objType) + "'";
            string from = string.Empty;
            // For system views the query reads sys.system_objects instead of sys.objects.
            if (objType == NodeKind.SystemView) { from = "system_"; }
            string filter = string.Empty;
            if (!string.IsNullOrEmpty(nameMask))
            {
                filter += string.Format(" AND o.name LIKE '{0}' ", Nordemex.MPP.Common.SqlUtils.DoubleStringQuotes(nameMask));
            }
            if (!string.IsNullOrEmpty(ownerMask))
            {
                filter += string.Format(" AND s.name LIKE '{0}' ", Nordemex.MPP.Common.SqlUtils.DoubleStringQuotes(ownerMask));
            }
            // Placeholders: {0} is the shipped flag, {1} the type list, {2} the mask filter and
            // {3} the table-name prefix. The owner falls back to the schema name when no sysusers
            // row matches principal_id.
            string query = string.Format(@"
select o.name as [Name], o.object_id, e.value as [Description], isnull(u.name, s.name) as [Owner], s.name as [Schema]
  from sys.{3}objects o 
  join sys.schemas s on s.schema_id = o.schema_id
  left outer join sys.sysusers u on u.uid = o.principal_id
  left outer join sys.extended_properties e on o.object_id = e.major_id and e.minor_id = 0 and e.name = N'MS_Description'
 where o.type in ({1})
   {2}
   and objectproperty(o.object_id, 'IsMSShipped') = {0}", (getSystemDBObjects) ? 1 : 0, types, filter, from);
            IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text, null);
            try
            {
                results = new List<DBObjectInfo>();
                while (dr.Read())
                {
                    // Rows without an object_id are logged and skipped.
                    if (!dr.IsDBNull(1))
                    {
                        string name = dr.GetString(0, string.Empty);
                        string owner = dr.GetString(3, string.Empty);
                        string schema = dr.GetString(4, string.Empty);
                        // Int32.MinValue is a sentinel default, so a row is added only when the id
                        // was actually read.
                        long id = dr.GetInt(1, Int32.MinValue);
                        string comment = StringUtils.Coalesce(dr.GetValue(2), string.Empty).ToString();
                        if (id > Int32.MinValue)
                        {
                            results.Add(new DBObjectInfo(id, owner, schema, name, comment));
                        }
                    }
                    else
                    {
                        Utilities.Log.warn("object_id IS NULL");
                    }
                }
            }
            finally
            {
                if (dr != null) { dr.Dispose(); }
            }

            // A failure while fetching counts is logged, and the objects keep their default
            // ColumnCount.
            if (getColumnCounts)
            {
                try
                {
                    Dictionary<long, int> counts = GetColumnCounts();
                    if (counts != null)
                    {
                        int count;
                        foreach (DBObjectInfo info in results)
                        {
                            // Objects missing from the counts dictionary keep their existing
                            // ColumnCount.
                            count = -1;
                            if (counts.TryGetValue(info.ID, out count))
                            {
                                info.ColumnCount = count;
                            }
                        }
                    }
                }
                catch (Exception ex) { Utilities.Log.error(ex); }
            }
            return results;
        }

        /// <summary>
        /// Exceptions are not caught here; they propagate to the catch in GetDBObjects.
        /// </summary>
        private Dictionary<long, int> GetColumnCounts()
        {
            Dictionary<long, int> counts = new Dictionary<long, int>();
            // The union combines the two catalog views. When both report the same object with
            // different counts, the row read last overwrites the earlier one in the dictionary.
            string query = @"
select object_id, count(1)
  from sys.columns
 group by object_id
union
select object_id, COUNT(1)
  from sys.all_columns
 group by object_id";
            using (IDataReader dr = DataProvider.ExecuteReader(query, CommandType.Text))
            {
                while (dr.Read())
                {
                    long oid = dr.GetInt32(0);
                    int count = dr.GetInt(1, 0);
                    // Only positive counts are stored; GetInt's default of 0 for a null value
                    // therefore never enters the dictionary.
                    if (count > 0)
                    {
                        counts[oid] = count;
                    }
                }
            }
            return counts;
        }

        /// <summary>
        /// The table and view overloads differ only in the NodeKind passed to GetDBObjects; the
        /// overloads without getColumnCounts pass false.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.Table, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetTables(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.SystemTable, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetSystemTables(databaseID, ownerMask, nameMask, false, version);
        }

        /// <summary>
        /// External tables, management tables, materialized views and management views return fresh
        /// empty lists without running any query.
        /// </summary>
        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version) { return new List<DBObjectInfo>(); }
        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version) { return new List<DBObjectInfo>(); }
        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version) { return new List<DBObjectInfo>(); }
        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version) { return new List<DBObjectInfo>(); }

        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.View, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetViews(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version) { return new List<DBObjectInfo>(); }
        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version) { return new List<DBObjectInfo>(); }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.SystemView, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetSystemViews(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version) { return new List<DBObjectInfo>(); }

        #endregion

        private static Func<ProcedureArgInfo, bool> NoRetVal = 
            (pi) => !(pi.Kind == SPArgumentKind.Output && pi.Name == "@RETURN_VALUE" && pi.DataType == "int");
    }
}
