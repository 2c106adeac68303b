/*
 * Reads PostgreSQL catalog metadata for the schema helper: entity counts per database, database
 * sizes, and lists of tables and views with their storage options, partitions, column counts and
 * inheritance trees. GetDBObjects is the main path. It builds a pg_class query from the relkind
 * string of GetDBEntityForNodeKind and optional LIKE masks, loads partition info, and turns each
 * row into a DBObjectInfo. It then optionally overlays column counts and, for tables, adds parents
 * from GetInheritanceObjects and nested children from GetChildInheritedTables. Entity counting
 * opens its own non-pooled provider for each database, while the other queries share DataProvider.
 * Several public getters return empty results here and are virtual so derived helpers can supply
 * them.
 */
namespace Nordemex.MPP.PostgreSQL
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    using Nordemex.MPP.Common;
    using static Nordemex.MPP.Common.SchemaEntities;

    /// <summary>
    /// The PostgreSQL schema helper.
    /// </summary>
    public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region database entity counters
        /// <summary>
        /// Builds counts keyed by database ID, visiting only databases that accept connections. For
        /// each one, the helper's connection string is pointed at that database with pooling turned
        /// off, and a dedicated provider is created. ReadEntityCounts fills the shared dictionary,
        /// and the finally block disposes the provider even if reading throws. Databases that
        /// refuse connections get no key, so callers must expect missing entries. An empty list
        /// yields an empty dictionary.
        /// </summary>
        protected virtual Dictionary<long, DBEntityCounts> GetEntityCounts(List<DatabaseInfo> dbs)
        {
            var result = new Dictionary<long, DBEntityCounts>();

            var cstrProvider = DatabaseUtils.GetDataProviderType(ConnectionString);
            foreach (DatabaseInfo db in dbs)
            {
                if (db.AcceptsConnections)
                {
                    var cstr = DatabaseUtils.ReplaceConnectionStringDB(ConnectionString, db.Name);
                    cstr = DatabaseUtils.GetConnectionStringNoPooling(cstr);

                    var provider = Utilities.CreateDataProvider(cstr, Utilities.Log);
                    try
                    {
                        ReadEntityCounts(db.ID, result, provider);
                    }
                    finally
                    {
                        if (provider != null)
                        {
                            provider.Dispose();
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs GetEntityCountsSql on the given provider. Per row, column 0 is a type code, column
        /// 1 the count and column 3 an int passed to Add as the temp flag. Rows whose code maps to
        /// no NodeKind are skipped.
        /// </summary>
        protected virtual void ReadEntityCounts(long databaseID, Dictionary<long, DBEntityCounts> counts, BaseDataProvider provider)
        {
            using (IDataReader reader = provider.ExecuteReader(GetEntityCountsSql))
            {
                while (reader.Read())
                {
                    string type = DatabaseUtils.GetString(reader, 0, string.Empty);
                    NodeKind nodeKind = GetNodeKindForDBEntity(type);

                    // catch entities which might have different names
                    if (nodeKind == NodeKind.None)
                    {
                        // Lower-casing makes these fallback codes case-insensitive, so "AF" and
                        // "af" both map to Aggregates. Any other unknown code stays None and the
                        // row is dropped.
                        switch (type.ToLower())
                        {
                            case "r_ext":
                                nodeKind = NodeKind.ExternalTables;
                                break;
                            case "af":
                                nodeKind = NodeKind.Aggregates;
                                break;
                            case "ff":
                                nodeKind = NodeKind.UDFs;
                                break;
                            case "wf":
                                nodeKind = NodeKind.WindowFunctions;
                                break;
                            case "oper":
                                nodeKind = NodeKind.Operators;
                                break;
                            case "dt":
                                nodeKind = NodeKind.DataTypes;
                                break;
                            default:
                                break;
                        }
                    }

                    if (nodeKind != NodeKind.None)
                    {
                        var entityCount = DatabaseUtils.GetLong(reader, 1, 0);
                        var isTemp = DatabaseUtils.GetInt(reader, 3, 0);

                        // The per-database entry is created on the first recognized row, so a
                        // database whose rows are all unrecognized never gets a key.
                        DBEntityCounts cnts = null;
                        if (!counts.TryGetValue(databaseID, out cnts))
                        {
                            cnts = new DBEntityCounts();
                            counts[databaseID] = cnts;
                        }
                        cnts.Add(nodeKind, entityCount, isTemp);
                    }
                }
            }
        }

        #endregion

        #region db sizes
        /// <summary>
        /// Returns one row per database in pg_database: its name, then its size from
        /// pg_database_size. GetDbSizes reads exactly these two columns in this order, so an
        /// override must keep that shape.
        /// </summary>
        protected virtual string DBSizesSQL
        {
            get
            {
                return @"
select d.datname,
       pg_catalog.pg_database_size(d.datname)
  from pg_catalog.pg_database d";
            }
        }
        /// <summary>
        /// Maps each database name to its size as a decimal, using the SQL from DBSizesSQL.
        /// </summary>
        protected virtual Dictionary<string, decimal> GetDbSizes(BaseDataProvider provider)
        {
            var dict = new Dictionary<string, decimal>();
            string sql = DBSizesSQL;
            using (IDataReader reader = provider.ExecuteReader(sql, CommandType.Text, null))
            {
                while (reader.Read())
                {
                    string dbName = DatabaseUtils.GetString(reader, 0, string.Empty);
                    // A NULL size becomes 0 rather than throwing. Any numeric type the driver
                    // returns is converted to decimal.
                    Decimal size = (reader.IsDBNull(1) ? (Decimal) 0 : Convert.ToDecimal(reader.GetValue(1)));
                    // The indexer is used instead of Add, so a repeated name overwrites the
                    // earlier size instead of throwing.
                    dict[dbName] = size;
                }                
            }
            return dict;
        }
        #endregion db sizes

        /// <summary>
        /// Turns option strings such as reloptions entries into a dictionary. Each entry is split
        /// at most once on StringUtils.EqualSignArray. With "=" as the separator, "fillfactor=70"
        /// gives key "fillfactor" and value "70", while "a=b=c" gives key "a" and value "b=c".
        /// </summary>
        protected Dictionary<string, string> OptionsListToDict(List<string> options)
        {
            Dictionary<string, string> dict = null;
            if (options != null)
            {
                dict = new Dictionary<string, string>();

                string[] vals;
                foreach (var opt in options)
                {
                    vals = opt.Split(StringUtils.EqualSignArray, 2);
                    if (vals != null && vals.Length > 0)
                    {
                        // An entry without a separator maps to an empty value. A later duplicate
                        // key overwrites the earlier value.
                        dict[vals[0]] = (vals.Length > 1) ? vals[1] : string.Empty;
                    }
                }

                // Both null input and a list that yields no entries return null. Callers such as
                // GetDBObjects therefore only test for null.
                if (dict.Count == 0)
                {
                    dict = null;
                }
            }
            return dict;
        }
        /// <summary>
        /// Converts a dictionary of options into SQL OPTION string
        /// Assumes that the key is the option name (ie QUERYTIMEOUT), but the value already has the right format (() o '')
        /// </summary>
        /// <param name="options">dictionary of options</param>
        /// <returns>option sql string</returns>
        protected string OptionsDictToSql(Dictionary<string, string> options)
        {
            // Joins the pairs as key=value, separated by ", ", and ends with a newline. For
            // example, {a:"1", b:"'x'"} gives "a=1, b='x'" plus a newline. A null dictionary
            // returns an empty string, while an empty one returns just the newline. Pair order
            // follows the dictionary's enumeration order.
            StringBuilder result = new StringBuilder();
            if (options != null)
            {
                var list = new List<string>();
                foreach (var key in options.Keys)
                {
                    list.Add(string.Format("{0}={1}", key, options[key]));
                }

                result.AppendFormat("{0}", string.Join(", ", list.ToArray()))
                      .AppendLine();
            }
            return result.ToString();
        }

        /// <summary>
        /// Extracts all the subtables of the tables created automatically based on rules or triggers of the partitioned tables
        /// </summary>
        protected Dictionary<long, List<DBObjectInfo>> GetAutoGeneratedPartitionTables()
        {
            var result = new Dictionary<long, List<DBObjectInfo>>();

            // Selects automatic dependencies (deptype 'a') whose object and referenced object also
            // form a pg_inherits child/parent pair. The result is grouped by parent ID.
            string sql = @"
select d.objid as ChildID,
       d.refobjid as ParentID,
       n.nspname as ChildSchema,
       c.relname as ChildName
  from pg_catalog.pg_depend d
  join pg_catalog.pg_inherits i on i.inhparent = d.refobjid and i.inhrelid = d.objid
  join pg_catalog.pg_class c on c.oid = d.objid
  join pg_catalog.pg_namespace n on n.oid = c.relnamespace
 where d.deptype = 'a'";

            using (IDataReader reader = DataProvider.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    // A NULL ID falls back to -1, so such rows would be collected under key -1.
                    long childID = DatabaseUtils.GetLong(reader, 0, -1);
                    long parentID = DatabaseUtils.GetLong(reader, 1, -1);
                    string schemaName = reader.GetString(2);
                    string tableName = reader.GetString(3);

                    List<DBObjectInfo> list = null;
                    if (!result.TryGetValue(parentID, out list))
                    {
                        list = new List<DBObjectInfo>();
                        result[parentID] = list;
                    }
                    // The child entries carry only ID, schema and name. Owner and description are
                    // left empty.
                    list.Add(new DBObjectInfo(childID, string.Empty, schemaName, tableName, string.Empty));
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each parent table ID to its direct children from pg_inherits, limited to ordinary
        /// tables (relkind 'r'). This covers only one level. GetDBObjects builds deeper levels
        /// through PopulateDependentObjects using this same map.
        /// </summary>
        protected Dictionary<long, List<DBObjectInfo>> GetChildInheritedTables()
        {
            var result = new Dictionary<long, List<DBObjectInfo>>();
            string sql = @"
select i.inhrelid as ChildID,
       i.inhparent as ParentID,
       n.nspname as ChildSchema,
       c.relname as ChildName
  from pg_catalog.pg_inherits i
  join pg_catalog.pg_class c on c.oid = i.inhrelid
  join pg_catalog.pg_namespace n on n.oid = c.relnamespace
 where c.relkind = 'r'";

            using (IDataReader reader = DataProvider.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    long childID = DatabaseUtils.GetLong(reader, 0, -1);
                    long parentID = DatabaseUtils.GetLong(reader, 1, -1);
                    string schemaName = reader.GetString(2);
                    string tableName = reader.GetString(3);

                    List<DBObjectInfo> list = null;
                    if (!result.TryGetValue(parentID, out list))
                    {
                        list = new List<DBObjectInfo>();
                        result[parentID] = list;
                    }
                    list.Add(new DBObjectInfo(childID, string.Empty, schemaName, tableName, string.Empty));
                }
            }

            return result;
        }

        /// <summary>
        /// Extra predicate added only when GetDBObjects lists NodeKind.Tables. It excludes tables
        /// that depend automatically on an inheritance parent, which is the same set
        /// GetAutoGeneratedPartitionTables returns. It begins with "and" because it is spliced
        /// inside the base WHERE clause, so an override must keep that form or return an empty
        /// string.
        /// </summary>
        protected virtual string DBObjectsCustomFilterSQL
        {
            get
            {
                return @"
   and c.oid not in (select distinct dep.objid -- exclude autogenerated partition tables
                       from pg_catalog.pg_depend dep
                       join pg_catalog.pg_inherits inh on inh.inhparent = dep.refobjid and inh.inhrelid = dep.objid 
                      where dep.deptype = 'a')";
            }
        }

        /// <summary>
        /// Lists pg_class relations of the requested kind. The query excludes pg_temp_ schemas and
        /// objects with an internal dependency (deptype 'i'). It is ordered by schema and then
        /// name, and the result list keeps that order.
        /// </summary>
        protected virtual List<DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, string ownerMask,
                                                          string nameMask, bool getColumnCounts, VersionInfo version)
        {
            List<DBObjectInfo> result = null;

            string dbEntity = GetDBEntityForNodeKind(objType);
            string customFilter = string.Empty;
            if (objType == NodeKind.Tables)
            {
                customFilter = DBObjectsCustomFilterSQL;
            }            
            
            StringBuilder sql = new StringBuilder();
            // The entity string goes inside ('{0}') and is lower-cased to match lower(c.relkind).
            // Placeholder {1} receives the table-only filter or nothing.
            sql.AppendFormat(@"
select c.relname,      -- 0
       c.oid,          -- 1
       d.description,  -- 2
       u.nspname,      -- 3
       c.reloptions,   -- 4
       ts.spcname,     -- 5
       uo.rolname as ObjectOwner, -- 6
       c.relnatts,     -- 7
       c.relacl        -- 8
  from pg_catalog.pg_class c
  join pg_catalog.pg_namespace u on u.oid = c.relnamespace
  join pg_catalog.pg_roles uo on uo.oid = c.relowner
  left join pg_catalog.pg_description d on d.objoid = c.oid and d.objsubid = 0
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
 where lower(c.relkind) in ('{0}')
   and lower(u.nspname) not like 'pg_temp_%'
   and c.oid not in (select distinct dep.objid -- exclude autogenerated tables
                       from pg_catalog.pg_depend dep
                      where dep.deptype = 'i')
   {1}
",
            dbEntity.ToLower(), customFilter);

            // Masks are SQL LIKE patterns, so callers supply their own % or _ wildcards. Single
            // quotes are doubled before the mask is embedded. Both conditions land after the {1}
            // filter and before ORDER BY, which works because the base text ends inside the WHERE
            // clause.
            if (!string.IsNullOrEmpty(nameMask))
            {
                sql.AppendFormat(" AND c.relname LIKE '{0}' ", SqlUtils.DoubleStringQuotes(nameMask));
            }
            if (!string.IsNullOrEmpty(ownerMask))
            {
                sql.AppendFormat(" AND u.nspname LIKE '{0}' ", SqlUtils.DoubleStringQuotes(ownerMask));
            }
            sql.Append(" order by u.nspname, c.relname");

            string strsql = sql.ToString();

            // get partitions information
            var tableParts = GetTablePartitions(-1, version);

            using (IDataReader reader = DataProvider.ExecuteReader(strsql, CommandType.Text, null))
            {
                result = new List<DBObjectInfo>();
                while (reader.Read())
                {
                    // Convert.ToString turns DBNull into an empty string, so a missing description
                    // from the left join becomes "" rather than throwing.
                    var objName = Convert.ToString(reader.GetValue(0)).ToString();
                    var objOwner = DatabaseUtils.GetString(reader, 6, string.Empty);
                    var schemaName = Convert.ToString(reader.GetValue(3)).ToString();
                    var objID = DatabaseUtils.GetLong(reader, 1, -1);
                    var objDesc = Convert.ToString(reader.GetValue(2)).ToString();
                    // A NULL reloptions column yields null. OptionsListToDict then leaves
                    // StorageParams null.
                    var reloptions = DatabaseUtils.GetStringArray(reader, 4, null); // "{appendonly=False}";
                    var tableSpace = DatabaseUtils.GetString(reader, 5, string.Empty);
                    // This relnatts value is only the initial column count. When getColumnCounts
                    // is true, GetColumnCounts may replace it with a count of non-dropped user
                    // columns.
                    var colCount = DatabaseUtils.GetInt(reader, 7, 0);
                    var acl = DatabaseUtils.GetString(reader, 8, string.Empty);

                    var t = new DBObjectInfo(objID, objOwner, schemaName, objName, objDesc);
                    t.ColumnCount = colCount;
                    t.TableSpace = tableSpace;
                    t.StorageParams = OptionsListToDict(reloptions);
                    t.IsSystem = IsSystemSchema(schemaName);
                    t.AccessControlList = acl;

                    // append-only tables support neither update nor delete
                    if (t.StorageParams != null)
                    {
                        string appoValue = string.Empty;
                        // The key lookup is case-sensitive on "appendonly", and the value is
                        // parsed with a default of false. For example, appendonly=true clears the
                        // Update and Delete bits from SupportedDML and leaves the other bits set.
                        // An unparsable value leaves SupportedDML unchanged.
                        if (t.StorageParams.TryGetValue("appendonly", out appoValue) && StringUtils.StrToBool(appoValue, false))
                        {
                            t.SupportedDML &= ~SqlUtils.SqlStatementKind.Update; 
                            t.SupportedDML &= ~SqlUtils.SqlStatementKind.Delete; 
                        }
                    }

                    // add partitions if available
                    if (tableParts != null)
                    {
                        PartitionInfo pi = null;
                        // Partitions are attached only when the map has an entry for this table's
                        // ID. Otherwise Partitions keeps its default.
                        tableParts.TryGetValue(t.ID, out pi);
                        if (pi != null)
                        {
                            t.Partitions = pi;
                        }
                    }

                    result.Add(t);
                }
            }

            // get optional additional information for columns if necessary
            if (getColumnCounts)
            {
                // Failures here are logged and swallowed, so the objects keep their relnatts-based
                // counts. Only objects found in the counts map are updated.
                try
                {
                    var counts = GetColumnCounts();
                    if(counts != null)
                    {
                        foreach (var t in result)
                        {
                            ColumnCountsEntry cn = null;
                            if (counts.TryGetValue(t.ID, out cn))
                            {
                                t.ColumnCount = cn.count;
                                t.DistributeOnCount = cn.distributeOnCount;
                                t.OrganizeOnCount = cn.organizeOnCount;
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }

            // get optional inheritance information for tables
            if ((objType == NodeKind.Tables || objType == NodeKind.SystemTables) && ((result != null) && (result.Count > 0)))
            {
                // get all the object dependencies for each table item
                {
                    // Passing -1 loads parent lists for every child in the database, because only
                    // IDs above 0 add a filter. InheritsFrom is cleared and refilled, with parents
                    // ordered by inhseqno.
                    var inheritance = GetInheritanceObjects(-1);
                    if (inheritance != null && inheritance.Count > 0)
                    {
                        foreach (var t in result)
                        {
                            List<DBObjectInfo> trels = null;
                            if (inheritance.TryGetValue(t.ID, out trels))
                            {
                                t.InheritsFrom.Clear();
                                t.InheritsFrom.AddRange(trels);
                            }
                        }
                    }

                    // populating dependent objects
                    inheritance = GetChildInheritedTables();
                    if (inheritance != null && inheritance.Count > 0)
                    {
                        foreach (var t in result)
                        {
                            List<DBObjectInfo> trels = null;
                            if (inheritance.TryGetValue(t.ID, out trels))
                            {
                                t.InheritedBy.AddRange(trels);
                                PopulateDependentObjects(t, inheritance);
                            }
                        }
                    }

                }
            }

            return result;
        }
        
        /// <summary>
        /// Walks the tree depth-first. For each child, it replaces the child's InheritedBy with
        /// that child's own entries from the map and then recurses. For example, with A→B→C, A gets
        /// [B], then B gets [C], and C has no map entry, so the walk stops. Recursion depth follows
        /// the depth of the inheritance tree.
        /// </summary>
        protected void PopulateDependentObjects(DBObjectInfo parent, Dictionary<long, List<DBObjectInfo>> inheritance)
        {
            List<DBObjectInfo> deps;
            foreach (var p in parent.InheritedBy)
            {
                deps = null;
                if (inheritance.TryGetValue(p.ID, out deps))
                {
                    p.InheritedBy.Clear();
                    p.InheritedBy.AddRange(deps);
                    PopulateDependentObjects(p, inheritance);
                }
            }
        }

        /// <summary>
        /// Returns an empty map here. It is virtual so derived helpers can report distribution
        /// columns.
        /// </summary>
        protected virtual Dictionary<long, List<short>> GetDistributionColumns(long tableID)
        {
            return new Dictionary<long, List<short>>();
        }
        /// <summary>
        /// The empty SQL makes GetColumnCounts skip its distribution query, so every
        /// distributeOnCount stays 0.
        /// </summary>
        protected virtual string GetDistribColumnCountSQL
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Works in two passes. First, if GetDistribColumnCountSQL is not empty, it reads (table
        /// ID, count) pairs and keeps only those with a positive ID and count. Second, it counts
        /// user columns per relation from pg_attribute: attnum &gt; 0 excludes system columns, and
        /// dropped columns are excluded. Each entry combines that count with the distribution
        /// count, or 0 when the table has none.
        /// </summary>
        protected virtual Dictionary<long, ColumnCountsEntry> GetColumnCounts()
        {
            Dictionary<long, ColumnCountsEntry> result = null;

            Dictionary<long, int> distribCounts = new Dictionary<long, int>();
            string sql = GetDistribColumnCountSQL;
            if (!string.IsNullOrEmpty(sql))
            {
                using (IDataReader reader = DataProvider.ExecuteReader(sql))
                {
                    while (reader.Read())
                    {
                        long table_id = DatabaseUtils.GetLong(reader, 0, 0);
                        int num = DatabaseUtils.GetInt(reader, 1, 0);
                        if (table_id > 0 && num > 0)
                        {
                            distribCounts[table_id] = num;
                        }
                    }                    
                }
            }

            sql = @"
select a.attrelid, count(1)
  from pg_catalog.pg_attribute a
  where a.attnum > 0 and not a.attisdropped
 group by a.attrelid";
            using (IDataReader reader = DataProvider.ExecuteReader(sql))
            {
                result = new Dictionary<long, ColumnCountsEntry>();
                while (reader.Read())
                {
                    long table_id = DatabaseUtils.GetLong(reader, 0, 0);
                    int num = DatabaseUtils.GetInt(reader, 1, 0);
                    int distnum = 0;
                    // On a miss, TryGetValue sets distnum to 0.
                    distribCounts.TryGetValue(table_id, out distnum);
                    int orgnum = 0; // not supported in postgres atm
                    // Rows with a non-positive ID or count get no entry, so GetDBObjects leaves
                    // those objects untouched.
                    if (table_id > 0 && num > 0)
                    {
                        var tt = new ColumnCountsEntry();
                        tt.count = num;
                        tt.distributeOnCount = distnum;
                        tt.organizeOnCount = orgnum;
                        result[table_id] = tt;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps each child ID to its parent tables. When objectID is above 0, only that child is
        /// returned; otherwise every child is.
        /// </summary>
        protected Dictionary<long, List<DBObjectInfo>> GetInheritanceObjects(long objectID)
        {
            Dictionary<long, List<DBObjectInfo>> result = null;

            string whereNode = (objectID > 0) ? string.Format("where cchild.oid = {0}", objectID) : string.Empty;

            // The ORDER BY on inhrelid keeps each child's rows together, which the grouping below
            // relies on. Ordering by inhseqno lists the parents in declaration order.
            string sql = string.Format(@"
select cchild.oid as child_id,         -- 0
       cchild.relname as child_name,   -- 1
       uchild.nspname as child_schema, -- 2
       cparent.oid as parent_id,       -- 3
       cparent.relname as parent_name, -- 4
       uparent.nspname as parent_schema, -- 5
       i.inhseqno,                     -- 6
       oparent.rolname as parent_owner,-- 7
       cparent.relnatts                -- 8
  from pg_catalog.pg_inherits i
  join pg_catalog.pg_class cparent on cparent.oid = i.inhparent
  join pg_catalog.pg_roles oparent on oparent.oid = cparent.relowner
  join pg_catalog.pg_class cchild on cchild.oid = i.inhrelid
  left join pg_catalog.pg_namespace uparent on uparent.oid = cparent.relnamespace
  left join pg_catalog.pg_namespace uchild on uchild.oid = cchild.relnamespace
 {0}
 order by i.inhrelid, i.inhseqno", whereNode);

            using (IDataReader reader = DataProvider.ExecuteReader(sql))
            {
                result = new Dictionary<long, List<DBObjectInfo>>();
                long old_id = -1;
                List<DBObjectInfo> parents = null;
                while (reader.Read())
                {
                    long child_id = DatabaseUtils.GetLong(reader, 0, 0);
                    long parent_id = DatabaseUtils.GetLong(reader, 3, 0);
                    var parent_name = DatabaseUtils.GetString(reader, 4, string.Empty);
                    var parent_schema = DatabaseUtils.GetString(reader, 5, string.Empty);
                    var parent_owner = DatabaseUtils.GetString(reader, 7, string.Empty);
                    var colCount = DatabaseUtils.GetInt(reader, 8, 0);

                    // A new list starts whenever the child ID changes. For example, child 100 with
                    // parents 10 (seq 1) and 20 (seq 2) gives {100: [10, 20]}. If rows for one
                    // child were not contiguous, a later group would replace the earlier list.
                    if (old_id != child_id)
                    {
                        parents = new List<DBObjectInfo>();
                        result[child_id] = parents;
                        old_id = child_id;
                    }
                    DBObjectInfo par = new DBObjectInfo(parent_id, parent_owner, parent_schema, parent_name, string.Empty);
                    par.ColumnCount = colCount;
                    par.IsSystem = IsSystemSchema(DatabaseUtils.GetString(reader, 2, string.Empty));
                    parents.Add(par);
                }
            }

            return result;
        }

        public virtual List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.Tables, ownerMask, nameMask, getColumnCounts, version);
        }

        /// <summary>
        /// Shorthand that skips the extra column-count query.
        /// </summary>
        public virtual List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetTables(databaseID, ownerMask, nameMask, false, version);
        }

        /// <summary>
        /// Returns a new empty list here. It is virtual so a derived helper can list system tables.
        /// </summary>
        public virtual List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        /// <summary>
        /// Non-virtual overload that routes through the virtual five-argument version with
        /// getColumnCounts false, so overriding that one method covers both.
        /// </summary>
        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetExternalTables(databaseID, ownerMask, nameMask, false, version);
        }

        /// <summary>
        /// Returns an empty map here, which makes the base GetExtTable return null.
        /// </summary>
        public virtual Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
        {
            return new Dictionary<long, ExtTableInfo>();
        }

        /// <summary>
        /// Returns the entry for objectID from GetExtTables, or null when the map is null or lacks
        /// that key.
        /// </summary>
        public virtual ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
        {
            var res = GetExtTables(objectID, databaseID, version);
            if (res == null || !res.ContainsKey(objectID))
            {
                return null;
            }
            else
            {
                return res[objectID];
            }
        }

        /// <summary>
        /// Both management-table overloads return empty lists here.
        /// </summary>
        public virtual List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        /// <summary>
        /// Uses the same GetDBObjects path as tables. The partition filter and the inheritance
        /// steps are skipped because both apply only to table kinds.
        /// </summary>
        public virtual List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.Views, ownerMask, nameMask, getColumnCounts, version);
        }

        public virtual List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetViews(databaseID, ownerMask, nameMask, false, version);
        }

        /// <summary>
        /// Materialized views, system views and management views all return new empty lists here,
        /// in both overloads.
        /// </summary>
        public virtual List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public virtual List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
    }
}
