/*
 * Reports schema metadata, feature flags and object lists by overriding the PostgreSQL helper.
 * Every member here except GetDbSizesPA, GetDistStyleName, ParseIdentity and GetEncryptionType
 * first checks IsPostgreSQL and, if it is true, hands the call to the base class. Otherwise the
 * member returns fixed labels and flags, or queries pg_catalog tables through DataProvider and
 * maps the rows into info objects. GetDatabases lists the databases and can attach entity counts
 * and sizes. Entity counts come from GetEntityCounts, which opens one non-pooled connection per
 * database and feeds it to ReadEntityCounts. Sizes come from GetDbSizesPA, which scales block
 * counts by the lazily cached BlockSize.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.PostgreSQL;

namespace Nordemex.MPP.ParAccel
{
    public partial class ParAccelSchemaHelper : PostgreSQLSchemaHelper
    {
        // Block size in database
        protected long blockSize = 0;

        /// <summary>
        /// The first read stores ServerVersion.IsRedshift in the nullable isRedshift backing field,
        /// so later reads reuse that answer without asking ServerVersion again.
        /// </summary>
        protected bool IsRedshift
        {
            get
            {
                if (!isRedshift.HasValue) isRedshift = ServerVersion.IsRedshift;
                return isRedshift.Value;
            }
        }

        public long BlockSize
        {
            get
            {
                // Zero means the size has not been looked up yet. If the server query returns 0,
                // the lookup runs again on the next read.
                if (blockSize == 0)
                {
                    // Under IsRedshift a fixed 1048576 bytes is used without a round trip. Any
                    // other server is asked for its block_size setting, cast to bigint.
                    if (IsRedshift)
                        blockSize = 1048576; // '1M'
                    else
                        blockSize = (long) DataProvider.ExecuteScalar("select current_setting('block_size')::bigint",CommandType.Text, new IDataParameter[0]);
                }
                return blockSize;
            }
        }

        /// <summary>
        /// On the non-PostgreSQL path, a schema counts as a system schema when it equals any entry
        /// of SystemSchemas, ignoring case.
        /// </summary>
        protected override bool IsSystemSchema(string schema)
        {
            if (IsPostgreSQL)
                return base.IsSystemSchema(schema);
            else
                return SystemSchemas.FirstOrDefault(i => string.Compare(i, schema, true) == 0) != null;
        }

        /// <summary>
        /// Wraps each SystemSchemas entry in single quotes and joins them with commas so the result
        /// can go inside a SQL IN (...) list. For example, entries a and b give 'a', 'b'.
        /// </summary>
        internal static string SystemSchemasFilter => string.Format("'{0}'", String.Join("', '",SystemSchemas)); 

        public override string DistributeOnName => IsPostgreSQL ? base.DistributeOnName : "Distribution Key";
        public override string OrganizeOnName => IsPostgreSQL ? base.OrganizeOnName : "Sort Keys";
        public override string DistributeOnRandom => IsPostgreSQL ? base.DistributeOnRandom : "none";
        public override string DistributionUnits => IsPostgreSQL ? base.DistributionUnits : "Slices";
        public override string SystemDBName => IsPostgreSQL ? base.SystemDBName : "padb_harvest";
        public override VersionInfo ServerVersion => base.ServerVersion; 
        public override ServerFeatures Features
        {
            get
            {
                if (IsPostgreSQL)
                    return base.Features;
                // This fixed set of flags is the starting point for every non-PostgreSQL server.
                var res = ServerFeatures.TableSpace | ServerFeatures.ResourceQueue | ServerFeatures.Databases | ServerFeatures.Schema | ServerFeatures.Stages | ServerFeatures.Sessions | ServerFeatures.ExecutionPlan;
                // Individual backups are offered only when the server is not IsRedshift.
                if (!IsRedshift)
                    res |= ServerFeatures.IndividualBackups;

                return res;
            }
        }
        public override Tools SupportedTools
        {
            get
            {
                if (IsPostgreSQL)
                    return base.SupportedTools;
                // These tools are always offered. ExportData is added below only when a connection
                // string is set.
                var res = Tools.RestoreSpecificObjects | Tools.BackupObject | Tools.CreateDDL | Tools.DdlToClipboard | Tools.DdlToFile | Tools.DdlToNewQuery | Tools.DdlToProject | Tools.RemapExternalSchema | Tools.ShowDistribution;
                if (!string.IsNullOrEmpty(ConnectionString))
                {
                    // The driver token from the connection string decides whether data export is
                    // offered.
                    var driver = DatabaseUtils.GetConnectionStringToken(ConnectionString, "driver");
                    if (!string.IsNullOrEmpty(driver))
                    {
                        // When a driver is named, ExportData is added only if its name contains
                        // PAODBC, ignoring case.
                        if (driver.IndexOf("PAODBC", StringComparison.OrdinalIgnoreCase) > -1)
                            res |= Tools.ExportData;
                    }
                    else
                    {
                        // With no driver token, export is always added. Under IsRedshift, the
                        // ProfileQueryExportToCsv bit is also cleared from the result.
                        res |= Tools.ExportData;
                        if (IsRedshift)
                            res &= ~Tools.ProfileQueryExportToCsv;
                    }
                }
                return res;
            }
        }
        public override ServerOS ServerOS
        {
            get
            {
                if (IsPostgreSQL)
                    return base.ServerOS;
                return ServerOS.Linux;
            }                    
        }

        public override CommentableObjects CommentableObjectTypes
        {
            get
            {
                if (IsPostgreSQL)
                    return base.CommentableObjectTypes;
                // Only tables, functions and sequences accept comments on this path.
                return CommentableObjects.Table | CommentableObjects.Function | CommentableObjects.Sequence; 
            }
        }

        public override UserGroupAttribute SupportedGroupAttributes
        {
            get
            {
                if (IsPostgreSQL)
                    return base.SupportedGroupAttributes;
                // Zero is an empty flag set: groups take no attributes here.
                return 0;
            }
        }

        public override UserGroupAttribute SupportedUserAttributes
        {
            get
            {
                if (IsPostgreSQL)
                    return base.SupportedUserAttributes;
                return UserGroupAttribute.BypassWLM | UserGroupAttribute.Password | UserGroupAttribute.QueueOVerride;
            }
        }

        public override List<FileSpaceInfo> GetFileSpaces()
        {
            if (IsPostgreSQL)
                return base.GetFileSpaces();

            // The non-PostgreSQL path has no file spaces and returns an empty list, not null.
            return new List<FileSpaceInfo>();
        }

        public override List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
        {
            if (IsPostgreSQL)
                return base.GetTableSpaces(fileSpaceID);

            var tableSpaces = new List<TableSpaceInfo>();
            // fileSpaceID is formatted straight into the SQL text as a number. The fourth column
            // is a literal empty string, and it ends up as the ft argument.
            string sql = string.Format(@"
select ts.oid, ts.spcname, u.usename, ''
  from pg_catalog.pg_tablespace ts
  left join pg_catalog.pg_user u on u.usesysid = ts.spcowner
 where ts.spcfsoid = {0}
 order by u.usename, ts.spcname", fileSpaceID);
            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
            {
                while(reader.Read())
                {
                    // A NULL oid yields -1.
                    var id = DatabaseUtils.GetLong(reader, 0, -1);
                    var name = (StringUtils.Coalesce(reader.GetValue(1), string.Empty)).ToString();
                    var owner = (StringUtils.Coalesce(reader.GetValue(2), string.Empty)).ToString();
                    var ft = (StringUtils.Coalesce(reader.GetValue(3), string.Empty)).ToString();
                    var tablesp = new TableSpaceInfo(id, owner, owner, name, ft);
                    tableSpaces.Add(tablesp);
                }
            }
            return tableSpaces;
        }

        public override List<ResourceQueueInfo> GetResourceQueues()
        {
            if (IsPostgreSQL)
                return base.GetResourceQueues();

            return new List<ResourceQueueInfo>();
        }

        public override List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            if (IsPostgreSQL)
                return base.GetDatabases(nameMask, includeEntityCounts, ref dbSizes);

            List<DatabaseInfo> res = null;

            // The caller's dictionary is emptied first so that no sizes from an earlier call
            // survive. It is then refilled, or replaced with null when sizes cannot be read.
            if (dbSizes != null)
                dbSizes.Clear();

            // The name filter is a LIKE that ignores case because both sides are upper-cased, and
            // quotes in the mask are doubled. With no mask, the where clause is left out and every
            // database is listed.
            var sql = string.Format(@"
select d.datname as dbname,  -- 0
       d.oid,                -- 1
       u.usename as dbowner, -- 2
       pg_encoding_to_char(d.encoding), -- 3
       obj_description(d.oid, 'pg_database'), -- 4
       d.datallowconn        -- 5
  from pg_catalog.pg_database d
  left join pg_catalog.pg_user u on u.usesysid = d.datdba
{0}
 order by u.usename, d.datname",
 string.IsNullOrEmpty(nameMask) ? string.Empty : string.Format("where UPPER(d.datname) like UPPER('{0}') ", SqlUtils.DoubleStringQuotes(nameMask)));


            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
            {
                res = new List<DatabaseInfo>();
                while (reader.Read())
                {
                    var name = DatabaseUtils.GetString(reader, 0, string.Empty);
                    var owner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    var id = DatabaseUtils.GetLong(reader, 1, -1);
                    var encoding = DatabaseUtils.GetString(reader, 3, string.Empty);
                    var desc = DatabaseUtils.GetString(reader, 4, string.Empty);
                    // A NULL datallowconn is treated as allowing connections. GetEntityCounts
                    // later skips only the databases marked false.
                    var allowConnections = DatabaseUtils.GetBool(reader, 5, true);
                    var dbInfo = new DatabaseInfo(id, owner, owner, name, desc, encoding, "");
                    dbInfo.AcceptsConnections = allowConnections;
                    res.Add(dbInfo);
                }
            }

            // Counts and sizes are gathered only when at least one database was found. Otherwise
            // dbSizes stays cleared but not null.
            if (res != null && res.Count > 0)
            {

                //gathering counters for the schema objects
                if (includeEntityCounts)
                {
                    // A database with no entry in the returned map keeps whatever EntityCounts it
                    // already had.
                    var entCounts = GetEntityCounts(res);
                    if (entCounts != null)
                    {
                        DBEntityCounts cnt = null;
                        foreach (var db in res)
                        {
                            cnt = null;
                            if (entCounts.TryGetValue(db.ID, out cnt))
                                db.EntityCounts = cnt;
                        }
                    }
                }

                // Gathering DB sizes
                if (dbSizes != null)
                {
                    try
                    {
                        // GetDbSizesPA reports every database visible to the current connection.
                        // Only ids that appear in res are copied, so a list filtered by the mask
                        // gets sizes for its own databases only.
                        var sizes = GetDbSizesPA(DataProvider);
                        if (sizes != null)
                        {
                            foreach (var id in sizes.Keys)
                            {
                                var db = res.FirstOrDefault(d => d.ID == id);
                                if (db != null)
                                    dbSizes[db.ID] = sizes[id];
                            }
                        }
                        else
                            dbSizes = null;
                    }
                    catch(Exception ex)
                    {
                        // A failure in the size query is logged and turned into dbSizes = null.
                        // The database list is still returned.
                        Utilities.Log.error(ex);
                        dbSizes = null;
                    }
                }
            }

            return res;
        }

        protected override string GetEntityCountsSql
        {
            get
            {
                if (IsPostgreSQL)
                    return base.GetEntityCountsSql;
                // Counts relations by relkind, schema and shared flag. Partition children tied to
                // their parent by an 'a' dependency, relations with an 'i' dependency and pg_temp_
                // schemas are left out. The union adds functions coded 'af' (aggregate) or 'ff',
                // operators coded 'oper', and data types coded 'dt'. Types with a nonzero
                // typrelid, the row types of relations, are excluded. ReadEntityCounts decodes
                // these codes.
                return @"
select c.relkind, c.relnamespace, c.relisshared, count(1)
  from pg_catalog.pg_class c
 where c.oid not in (select distinct dep.objid -- exclude autogenerated partition tables
                       from pg_catalog.pg_depend dep
                       join pg_catalog.pg_inherits inh on inh.inhparent = dep.refobjid and inh.inhrelid = dep.objid 
                      where dep.deptype = 'a')
   and c.oid not in (select distinct dep.objid -- exclude autogenerated tables
                       from pg_catalog.pg_depend dep
                      where dep.deptype = 'i')
   and c.relnamespace not in (select distinct oid
                                from pg_catalog.pg_namespace
                               where lower(nspname) like 'pg_temp_%')
 group by c.relkind, c.relnamespace, c.relisshared
union all -- functions
select case when p.proisagg then 'af' else 'ff' end, p.pronamespace, false, count(1)
  from pg_catalog.pg_proc p
 group by case when p.proisagg then 'af' else 'ff' end, p.pronamespace
union all -- operators
select 'oper', o.oprnamespace, false, count(1)
  from pg_catalog.pg_operator o
 group by o.oprnamespace
union all -- data types
select 'dt', t.typnamespace, false, count(1)
  from pg_catalog.pg_type t
 where coalesce(t.typrelid, 0) = 0
 group by t.typnamespace
";
            }
        }

        public override Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
        {
            if (IsPostgreSQL)
                return base.GetEntityCounts(databaseID);

            var res = new Dictionary<long, DBEntityCounts>();
            // A fresh provider built from the current ConnectionString is used and then disposed.
            // Its rows are filed under the given databaseID.
            using (BaseDataProvider provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log))
                ReadEntityCounts(databaseID, res, provider);
            return res;
        }

        protected override Dictionary<long, DBEntityCounts> GetEntityCounts(List<DatabaseInfo> dbs)
        {
            if (IsPostgreSQL)
                return base.GetEntityCounts(dbs);

            var res = new Dictionary<long, DBEntityCounts>();
            string dbName;
            DatabaseUtils.GetDataProviderType(ConnectionString);
            foreach (var db in dbs)
            {
                // Databases that refuse connections are skipped, so they get no entry in the
                // result.
                if (db.AcceptsConnections)
                {
                    // The connection string is pointed at each database in turn, and pooling is
                    // turned off. Each per-database connection is therefore closed on dispose
                    // instead of being kept in the pool.
                    dbName = DatabaseUtils.ReplaceConnectionStringDB(ConnectionString, db.Name);
                    dbName = DatabaseUtils.GetConnectionStringNoPooling(dbName);
                    using (var provider = Utilities.CreateDataProvider(dbName, Utilities.Log))
                        ReadEntityCounts(db.ID, res, provider);
                }
            }
            return res;
        }

        protected override void ReadEntityCounts(long databaseID, Dictionary<long, DBEntityCounts> counts, BaseDataProvider provider)
        {
            if (IsPostgreSQL)
            {
                base.ReadEntityCounts(databaseID, counts, provider);
                return;
            }
            using (var reader = provider.ExecuteReader(GetEntityCountsSql, CommandType.Text, new IDataParameter[0]))
            {
                while (reader.Read())
                {
                    var typ = DatabaseUtils.GetString(reader, 0, string.Empty);
                    // The type code is first mapped as a relkind. Only codes that mapping does not
                    // know fall through to the switch, which covers the codes added by the union
                    // queries.
                    var kind = PostgreSQLSchemaHelper.GetNodeKindForDBEntity(typ);
                    if (kind == NodeKind.None)
                    {
                        switch (typ.ToLower())
                        {
                            case "af": kind = NodeKind.Aggregates; break;
                            case "ff": kind = NodeKind.UDFs; break;
                            case "oper": kind = NodeKind.Operators; break;
                            case "dt": kind = NodeKind.DataTypes; break;
                        }
                    }
                    // Rows whose code matches neither mapping are ignored. The relisshared column
                    // (index 2) is read nowhere here.
                    if (kind != NodeKind.None)
                    {
                        long schId = DatabaseUtils.GetLong(reader, 1, 0);
                        int count = DatabaseUtils.GetInt(reader, 3, 0);
                        DBEntityCounts schCounts = null;
                        // One DBEntityCounts per database id is created on its first row and
                        // reused after that. Calls for different databases can therefore share one
                        // counts dictionary. For example, the row ('ff', 2200, false, 5) adds 5
                        // UDFs for schema 2200.
                        if (!counts.TryGetValue(databaseID, out schCounts))
                        {
                            schCounts = new DBEntityCounts();
                            counts[databaseID] = schCounts;
                        }
                        schCounts.Add(kind, schId, count);
                    }
                }
            }
        }

        protected Dictionary<long, decimal> GetDbSizesPA(BaseDataProvider provider)
        {
            var res = new Dictionary<long, decimal>();
            // Counts the blocks per table and slice in stv_blocklist and joins them to
            // stv_tbl_perm on both table and slice. Each count is multiplied by BlockSize, and the
            // bytes are summed per db_id. For example, 3 blocks of 1048576 bytes give 3145728. On
            // its first read, BlockSize may run its own query on DataProvider rather than on the
            // provider passed in.
            string sql = string.Format(@"
select p.db_id,
       sum(b.blocknum * {0}) as bytes
  from pg_catalog.stv_tbl_perm p
  join 
  (
    select bl.tbl,
           bl.slice,
           count(bl.blocknum) as blocknum
		  from pg_catalog.stv_blocklist bl
     group by bl.tbl, bl.slice
  ) b on b.tbl = p.id and b.slice = p.slice
 group by p.db_id", BlockSize);

            using (var reader = provider.ExecuteReader(sql, CommandType.Text, (IDataParameter[])null))
            {
                while(reader.Read())
                {
                    var id = DatabaseUtils.GetLong(reader,0,0);
                    // A NULL sum is stored as 0 bytes.
                    decimal sz = reader.IsDBNull(1) ? 0 : Convert.ToDecimal(reader.GetValue(1));
                    res[id] = sz;
                }
            }

            return res;
        }

        protected string GetDistStyleName(int distStyle)
        {
            // 1 maps to KEY and 2 to NONE. Every other value, 0 included, maps to EVEN.
            switch(distStyle)
            {
                case 2: return "NONE";
                case 1: return "KEY";
                default: return "EVEN";
            }
        }
        protected override List<DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            if (IsPostgreSQL)
                return base.GetDBObjects(databaseID, objType, ownerMask, nameMask, getColumnCounts, version);

            List<DBObjectInfo> res = null;

            // The relkind codes for the requested node kind are lower-cased and placed inside the
            // IN ('...') clause.
            string objTypes = GetDBEntityForNodeKind(objType);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"
select c.relname,      -- 0
       c.oid::bigint , -- 1
       d.description,  -- 2
       u.nspname,      -- 3
       '',						   -- 4
       ts.spcname,     -- 5
       uo.usename as ObjectOwner, -- 6
       c.relnatts,     -- 7
       c.relacl,       -- 8
       c.reldiststyle  -- 9
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace u on u.oid = c.relnamespace
  join pg_catalog.pg_user uo on uo.usesysid = c.relowner
  left join pg_catalog.pg_description d on d.objoid = c.oid and d.objsubid = 0
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
 where lower(c.relkind) in ('{0}')
   and lower(u.nspname) not like 'pg_temp_%'
   and c.oid not in (select distinct dep.objid -- exclude autogenerated tables
                       from pg_catalog.pg_depend dep
                      where dep.deptype = 'i')
", objTypes.ToLower());
            // The name mask filters relname, while the owner mask filters the schema name
            // (nspname), not the owning user. Both are LIKE filters that respect case, with quotes
            // doubled.
            if (!String.IsNullOrEmpty(nameMask))
                sb.AppendFormat(" AND c.relname LIKE '{0}' ", SqlUtils.DoubleStringQuotes(nameMask));

            if (!String.IsNullOrEmpty(ownerMask))
                sb.AppendFormat(" AND u.nspname LIKE '{0}' ", SqlUtils.DoubleStringQuotes(ownerMask));

            sb.Append(" order by u.nspname, c.relname");
            string sql = sb.ToString();

            // load the partition info into memory
            GetTablePartitions(-1L, version);

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, (IDataParameter[])null))
            {
                res = new List<DBObjectInfo>();
                while (reader.Read())
                {
                    string name = DatabaseUtils.GetString(reader, 0, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 6, string.Empty);
                    string schema = DatabaseUtils.GetString(reader, 3, string.Empty);
                    long id = DatabaseUtils.GetLong(reader, 1, -1L);
                    string comment = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string tSpace = DatabaseUtils.GetString(reader, 5, string.Empty);
                    int numCols = DatabaseUtils.GetInt(reader, 7, 0);
                    string acl = DatabaseUtils.GetString(reader, 8, string.Empty);
                    var distStyle = DatabaseUtils.GetInt(reader, 9, 0);
                    DBObjectInfo dBObjectInfo = new DBObjectInfo(id, owner, schema, name, comment);
                    // A DISTSTYLE storage parameter is attached only to tables whose style is not
                    // KEY (1). KEY tables and non-table objects get no StorageParams here.
                    if (objType == NodeKind.Tables && distStyle != 1)
                    {
                        dBObjectInfo.StorageParams = new Dictionary<string, string>();
                        dBObjectInfo.StorageParams["DISTSTYLE"] = GetDistStyleName(distStyle);
                    }
                    // ColumnCount starts as relnatts. It may be replaced below by the count of
                    // live user columns.
                    dBObjectInfo.ColumnCount = numCols;
                    dBObjectInfo.TableSpace = tSpace;
                    dBObjectInfo.IsSystem = IsSystemSchema(schema);
                    dBObjectInfo.AccessControlList = acl;
                    res.Add(dBObjectInfo);
                }
            }

            // If the column-count query fails, the error is logged and the objects are still
            // returned with their relnatts counts.
            if (getColumnCounts)
            {
                try
                {
                    var counts = GetColumnCounts();
                    if (counts != null)
                    {
                        ColumnCountsEntry cnt = null;
                        foreach (var obj in res)
                        {
                            cnt = null;
                            if (counts.TryGetValue(obj.ID, out cnt))
                            {
                                obj.ColumnCount = cnt.count;
                                obj.DistributeOnCount = cnt.distributeOnCount;
                                obj.OrganizeOnCount = cnt.organizeOnCount;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }

            return res;
        }


        protected override Dictionary<long, ColumnCountsEntry> GetColumnCounts()
        {
            if (IsPostgreSQL)
                return base.GetColumnCounts();

            Dictionary<long, ColumnCountsEntry> result = null;

            // Only user columns that are not dropped are counted (attnum > 0). DistribCount is 1
            // when any column is a distribution key and 0 otherwise. OrderCount is the highest
            // attsortkeyord, that is, the number of the last sort key column.
            string sql = @"
select a.attrelid, 
       count(1) as TotalCount,
       max(case when a.attisdistkey then 1 else 0 end) as DistribCount,
       max(attsortkeyord) as OrderCount
  from pg_catalog.pg_attribute a
  where a.attnum > 0 and not a.attisdropped
 group by a.attrelid";

            using (IDataReader reader = this.DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
            {
                result = new Dictionary<long, ColumnCountsEntry>();
                while (reader.Read())
                {
                    long attrRelation = DatabaseUtils.GetLong(reader, 0, 0);
                    int cntAll = DatabaseUtils.GetInt(reader, 1, 0);
                    // Rows with a non-positive relation id or no columns are skipped, so those
                    // relations keep their earlier ColumnCount.
                    if (attrRelation > 0 && cntAll > 0)
                    {
                        int distrCnt = DatabaseUtils.GetInt(reader, 2, 0);
                        int orderCnt = DatabaseUtils.GetInt(reader, 3, 0);
                        var entr = new ColumnCountsEntry();
                        entr.count = cntAll;
                        entr.distributeOnCount = distrCnt;
                        entr.organizeOnCount = orderCnt;
                        result[attrRelation] = entr;
                    }
                }
            }
            return result;
        }

        private bool ParseIdentity(string s, out long identitySeed, out long identityStep)
        {
            // Both outputs start at -1. A failed long.TryParse resets the value it was parsing to
            // 0, so the outputs mean something only when the method returns true.
            identitySeed = identityStep = -1;

            bool res = false;
            if (!string.IsNullOrEmpty(s))
            {
                var start = s.IndexOf('\'');
                // The first quote must not sit at index 0 and must leave room for a closing quote.
                if (start > 0 && start < s.Length - 2)
                {
                    var end = s.IndexOf('\'', start + 1);
                    // At least two characters must lie between the quotes for the text to be
                    // parsed.
                    if (end > start + 2)
                    {
                        // Takes the quoted text as seed[,step]. For example, "x('100,10')" gives
                        // seed 100 and step 10, and "x('7')" gives seed 7 with the step defaulting
                        // to 1. Both cases return true.
                        var val = s.Substring(start + 1, end - start - 1);
                        var ss = val.Split(new char[] { ',' });
                        if (ss != null && ss.Length > 0)
                        {
                            res = long.TryParse(ss[0].Trim(), out identitySeed);
                            if (res)
                            {
                                if (ss.Length > 1)
                                    res = long.TryParse(ss[1].Trim(), out identityStep);
                                else
                                    identityStep = 1;
                            }
                        }
                    }
                }
            }
            return res;
        }

        private string GetEncryptionType(int code)
        {
            // Codes 1 to 3 map to cipher names. Any other code, 0 included, gives an empty string.
            switch (code)
            {
                case 1: return "AES128";
                case 2: return "AES256";
                case 3: return "TDES";
                default: return string.Empty;
            }
        }
    }
}
