/*
 * Reads schema metadata from information_schema views (SCHEMATA, TABLES, COLUMNS,
 * KEY_COLUMN_USAGE, STATISTICS, TRIGGERS, ROUTINES, PARAMETERS) through DataProvider and turns the
 * rows into the program's info objects. A shared static map links TABLE_TYPE and ROUTINE_TYPE
 * strings to NodeKind; it is used both to build SQL IN lists and to classify rows read back.
 * GetDatabases and unmasked GetTables or GetViews calls register databases, tables and views in
 * objectCache. The column, key, index and trigger readers attach rows only to tables found there
 * and drop the rest, so those earlier calls must run first. Subclasses supply the foreign key
 * query shape and the current-schema expression, and many other members return empty collections
 * or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Jobs;


namespace Nordemex.MPP.Data
{
  /// <summary>
  /// Subclasses must supply HasRefConstraintsTable, which picks one of two foreign key queries, and
  /// CurrentDBFunctionName, whose SQL text limits routine reads to one schema; the rest of the
  /// reading logic is shared here.
  /// </summary>
  public abstract class INFOSCHEMASchemaHelper : IDlessSchemaHelper
  {
    /// <summary>
    /// Fills the shared objectKinds map on first use. The outer Count check skips the lock once the
    /// map has entries. The inner check stops a thread that waited on the lock from adding the
    /// entries a second time. Both lookup methods below call this before reading the map.
    /// </summary>
    protected static void Initialize()
    {
      if (objectKinds.Count == 0)
      {
        lock (objectKinds)
        {
          if (objectKinds.Count == 0)
          {
            // Keys are upper-case because ObjectTypeToNodeKind upper-cases its input before the
            // lookup. The same keys, quoted, become the IN lists in the metadata queries.
            objectKinds[@"BASE TABLE"] = NodeKind.Table;
            objectKinds[@"VIEW"] = NodeKind.View;
            objectKinds[@"SYSTEM VIEW"] = NodeKind.SystemView;
            objectKinds[@"FUNCTION"] = NodeKind.SqlScalarFunction;
            objectKinds[@"PROCEDURE"] = NodeKind.Procedure;
          }
        }
      }
    }

    /// <summary>
    /// Maps a TABLE_TYPE or ROUTINE_TYPE string to a NodeKind, ignoring surrounding spaces and
    /// letter case, so " view " gives NodeKind.View. Null or empty input returns NodeKind.Xxxx. For
    /// a non-empty string not in the map, TryGetValue writes the enum's default value into res.
    /// </summary>
    public static NodeKind ObjectTypeToNodeKind(string objectType)
    {
      var res = NodeKind.Xxxx;
      Initialize();
      if (!string.IsNullOrEmpty(objectType))
      {
        objectKinds.TryGetValue(objectType.Trim().ToUpper(), out res);
      }
      return res;
    }

    /// <summary>
    /// Builds SQL IN-list text from every type name that maps to kind, each in single quotes and
    /// joined by ", ". NodeKind.Table gives 'BASE TABLE'. With no matching key the join is empty
    /// and the result is just two quote marks, so the string is never null or empty.
    /// </summary>
    public static string NodeKindToObjectType(NodeKind kind)
    {
      Initialize();
      var lst =
            from ok in objectKinds.Keys
            where objectKinds[ok] == kind
            select ok;
      var arr = new List<string>(lst);
      return @"'" + string.Join(@"', '", arr.ToArray()) + @"'";
    }

    #region [ ADO.SchemaHelperBase ]

    /// <summary>
    /// True makes DoGetForeignKeys join REFERENTIAL_CONSTRAINTS to get the update and delete rules.
    /// False reads KEY_COLUMN_USAGE alone and returns both rules as empty strings.
    /// </summary>
    protected abstract bool HasRefConstraintsTable { get; }

    /// <summary>
    /// Only the alter dialog and DDL generation flags are set. No other tool flag is combined in.
    /// </summary>
    public override Tools SupportedTools
    {
      get
      {
        return Tools.AlterDialog | Tools.CreateDDL;
      }
    }

    public override CommentableObjects CommentableObjectTypes
    {
      get
      {
        return CommentableObjects.None;
      }
    }

    public override UserGroupAttribute SupportedGroupAttributes
    {
      get
      {
        return UserGroupAttribute.None;
      }
    }

    public override UserGroupAttribute SupportedUserAttributes
    {
      get
      {
        return UserGroupAttribute.None;
      }
    }

    public override string DistributeOnName
    {
      get
      {
        return string.Empty;
      }
    }

    public override string OrganizeOnName
    {
      get
      {
        return string.Empty;
      }
    }

    public override string DistributeOnRandom
    {
      get
      {
        return string.Empty;
      }
    }

    public override string DistributionUnits
    {
      get
      {
        return string.Empty;
      }
    }

    public override string GroomDBMenuText
    {
      get
      {
        return string.Empty;
      }
    }

    public override string GroomTableCommandName
    {
      get
      {
        return string.Empty;
      }
    }

    /// <summary>
    /// Like most of the stubs below, returns a new empty collection rather than null, so callers
    /// get no entries for this object type.
    /// </summary>
    public override List<FileSpaceInfo> GetFileSpaces()
    {
      return new List<FileSpaceInfo>();
    }

    public override List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
    {
      return new List<TableSpaceInfo>();
    }

    public override List<ResourceQueueInfo> GetResourceQueues()
    {
      return new List<ResourceQueueInfo>();
    }

    public override List<SchemaInfo> GetSchemas(long databaseID)
    {
      return new List<SchemaInfo>();
    }

    /// <summary>
    /// Runs definition and then, only when commentSQL is non-empty, the comment statement, each as
    /// plain text with an empty parameter array. An exception from the first statement stops the
    /// second from running. The prompt, SSH and cancel arguments are not read here.
    /// </summary>
    public override void ExecuteImmediate(Form parent, ExecImmediatelyPromptDelegate onPrompt, BaseDataProvider provider, string definition, string commentSQL, 
      bool warnLongSQL, Exception cancelError, ref bool useSSH)
    {
      provider.ExecuteNonQuery(definition, CommandType.Text, new IDataParameter[0]);
      if (!string.IsNullOrEmpty(commentSQL))
      {
        provider.ExecuteNonQuery(commentSQL, CommandType.Text, new IDataParameter[0]);
      }
    }

    /// <summary>
    /// Counts tables and views per schema from TABLES and routines per schema from ROUTINES in one
    /// UNION query grouped by schema and type. Rows whose type is not in objectKinds are skipped,
    /// as are schemas LookupDB cannot resolve. Counts go into one DBEntityCounts per database ID.
    /// For example, a schema with 4 BASE TABLE rows and 2 PROCEDURE rows gets Add(Table, 0, 4) and
    /// Add(Procedure, 0, 2).
    /// </summary>
    public override Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
    {
      var ret = new Dictionary<long, DBEntityCounts>();
      var sqlEC = string.Format(@"
select t.TABLE_SCHEMA as ts,
       t.TABLE_TYPE as tp, 
       count(1) as Cnt
  from information_schema.TABLES t
{0}
 group by t.TABLE_SCHEMA, t.TABLE_TYPE
union
 select r.ROUTINE_SCHEMA as ts,
        r.ROUTINE_TYPE as tp,
        count(1) as Cnt
   from information_schema.ROUTINES r
{1}
  group by r.ROUTINE_SCHEMA, r.ROUTINE_TYPE
  order by ts, tp", GetDbFilter(databaseID, "TABLE_SCHEMA", "t", false),
      GetDbFilter(databaseID, "ROUTINE_SCHEMA", "r", false));
      using (var reader = DataProvider.ExecuteReader(sqlEC, CommandType.Text))
      {
        while (reader.Read())
        {
          // Column 1 is the type and column 0 the schema, matching the select order shared by both
          // halves of the UNION.
          var objectType = Common.DatabaseUtils.GetString(reader, 1, string.Empty);
          var kind = ObjectTypeToNodeKind(objectType);
          if (kind != NodeKind.Xxxx)
          {
            var ts = Common.DatabaseUtils.GetString(reader, 0, string.Empty);
            var db = LookupDB(ts);
            if (db != null)
            {
              var cnt = Common.DatabaseUtils.GetInt(reader, 2, 0);
              DBEntityCounts ec = null;
              // The first row for a database creates its entry. Later rows of other types for the
              // same schema add into it.
              if (!ret.TryGetValue(db.ID, out ec))
              {
                ec = new DBEntityCounts();
                ret[db.ID] = ec;
              }
              ec.Add(kind, 0, cnt);
            }
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Lists schemas from SCHEMATA, optionally narrowed by a LIKE pattern, and registers each one
    /// as a DatabaseInfo in objectCache so later reads can resolve names. dbSizes is only cleared
    /// here; no sizes are added to it. Entity counts, when requested, come from one GetEntityCounts
    /// call and are attached by database ID.
    /// </summary>
    public override List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
    {
      List<DatabaseInfo> list = null;
      if (dbSizes != null)
      {
        dbSizes.Clear();
      }
      // The mask goes into a LIKE literal with its single quotes doubled, so a mask such as
      // o'neil% stays one string literal. The % and _ characters in it still act as wildcards.
      var sql = string.Format(@"
select CATALOG_NAME,
       SCHEMA_NAME,
       DEFAULT_CHARACTER_SET_NAME,
       DEFAULT_COLLATION_NAME
  from information_schema.SCHEMATA{0}
 ORDER BY SCHEMA_NAME",
 string.IsNullOrEmpty(nameMask) ? string.Empty : string.Format(@"
 WHERE SCHEMA_NAME like '{0}' ", SqlUtils.DoubleStringQuotes(nameMask)));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        list = new List<DatabaseInfo>();
        while (reader.Read())
        {
          var schemaName = Common.DatabaseUtils.GetString(reader, 1, string.Empty);
          // Rows with an empty schema name are skipped and never reach the cache or the list.
          if (!string.IsNullOrEmpty(schemaName))
          {
            var defCharSet = Common.DatabaseUtils.GetString(reader, 2, string.Empty);
            var defCollation = Common.DatabaseUtils.GetString(reader, 3, string.Empty);
            // The object is built with ID 0L and no owner. IsSystem is set after the object is
            // added to objectCache.
            var db = new DatabaseInfo(0L, string.Empty, string.Empty, 
              schemaName,
              string.Empty, defCollation, defCharSet);
            objectCache.AddDatabase(db, false);
            db.IsSystem = IsSystemDB(schemaName);
            list.Add(db);
          }
        }
      }

      if (list != null && list.Count > 0)
      {
        if (includeEntityCounts)
        {
          // One call with database ID 0L serves the whole list. Each entry then picks its counts
          // by db.ID and keeps its current EntityCounts when there is no match.
          var dict = GetEntityCounts(0L);
          if (dict != null)
          {
            DBEntityCounts ec = null;
            foreach (var db in list)
            {
              ec = null;
              if (dict.TryGetValue(db.ID, out ec))
              {
                db.EntityCounts = ec;
              }
            }
          }
        }
      }

      return list;
    }

    /// <summary>
    /// Reads foreign keys in one of two directions. With objectID &gt; 0, it filters on the table
    /// that owns the constraint (TABLE_SCHEMA, TABLE_NAME). Otherwise it uses parentObjectID and
    /// filters on the referenced table, which yields the keys pointing at that table. The result
    /// maps the owning table's cache ID to its FKInfo list. It is null when the database or its
    /// name cannot be found from the ID.
    /// </summary>
    protected override Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID)
    {
      Dictionary<long, List<FKInfo>> dict = null;
      var db = GetDBFromObjectID((objectID > 0) ? objectID : parentObjectID);
      var dbName = GetDBNameFromObjectID((objectID > 0) ? objectID : parentObjectID);
      if (db != null && !string.IsNullOrEmpty(dbName))
      {
        // Both query shapes return the same seven columns in the same order, so the reader loop
        // below works for either. The KEY_COLUMN_USAGE-only form puts empty strings in rule
        // columns 3 and 4.
        var sql = HasRefConstraintsTable ? string.Format(@"
SELECT c.CONSTRAINT_NAME, -- 0
       c.TABLE_NAME, -- 1
       c.REFERENCED_TABLE_NAME, -- 2
       c.UPDATE_RULE, -- 3
       c.DELETE_RULE, -- 4
       cu.COLUMN_NAME, -- 5
       cu.REFERENCED_COLUMN_NAME -- 6
  FROM information_schema.REFERENTIAL_CONSTRAINTS c
  JOIN information_schema.KEY_COLUMN_USAGE cu ON 
            cu.TABLE_SCHEMA = c.CONSTRAINT_SCHEMA
        AND cu.TABLE_NAME = c.TABLE_NAME
        AND cu.REFERENCED_TABLE_NAME = c.REFERENCED_TABLE_NAME
        AND cu.CONSTRAINT_NAME = c.CONSTRAINT_NAME
 WHERE cu.REFERENCED_TABLE_NAME IS NOT NULL{0}{1}
 ORDER BY c.CONSTRAINT_NAME, c.TABLE_NAME, cu.ORDINAL_POSITION", GetDbFilter(db.ID, (objectID > 0) ? @"TABLE_SCHEMA" : @"REFERENCED_TABLE_SCHEMA",
          (objectID > 0) ? @"cu" : @"cu", true), GetObjectFilter((objectID > 0) ? objectID : parentObjectID, (objectID > 0) ? @"TABLE_NAME" : @"REFERENCED_TABLE_NAME",
          (objectID > 0) ? @"c" : @"c", true)) : string.Format(@"
SELECT cu.CONSTRAINT_NAME, -- 0
       cu.TABLE_NAME, -- 1
       cu.REFERENCED_TABLE_NAME, -- 2
       '', -- 3
       '', -- 4
       cu.COLUMN_NAME, -- 5
       cu.REFERENCED_COLUMN_NAME -- 6
  FROM information_schema.KEY_COLUMN_USAGE cu
 where cu.REFERENCED_TABLE_NAME IS NOT NULL{0}{1}
 order by cu.CONSTRAINT_NAME, cu.TABLE_NAME, cu.ORDINAL_POSITION", GetDbFilter(db.ID, (objectID > 0) ? @"TABLE_SCHEMA" : @"REFERENCED_TABLE_SCHEMA",
 (objectID > 0) ? @"cu" : @"cu", true), GetObjectFilter((objectID > 0) ? objectID : parentObjectID, (objectID > 0) ? @"TABLE_NAME" : @"REFERENCED_TABLE_NAME", @"cu", true));
        using (var reader = DataProvider.ExecuteReader(sql))
        {
          dict = new Dictionary<long, List<FKInfo>>();
          // Rows arrive sorted by constraint, table and column position, one row per key column.
          // These variables hold the key of the constraint being built, so a change in any of them
          // starts a new one.
          var prevConstraintname = string.Empty;
          var prevTblName = string.Empty;
          var prevRefTblName = string.Empty;
          DBObjectInfo foreignKeyDBObject = null, foreignKeyDBRefObject = null;
          FKInfo fk = null;
          List<string> fkTables = null, fkColumns = null;
          while (reader.Read())
          {
            var constraintName = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
            var tableName = reader.GetString(1);
            var refTableName = reader.GetString(2);
            var columnName = reader.GetString(5);
            var refColumnName = reader.GetString(6);

            // The comparison is case-sensitive. For a two-column key such as orders(cust_id,
            // region) referencing customers(id, region), the first row creates the FKInfo and both
            // rows add a column pair to it.
            if (string.Compare(prevConstraintname, constraintName, false) != 0 ||
                string.Compare(prevTblName, tableName, false) != 0 ||
                string.Compare(prevRefTblName, refTableName, false) != 0)
            {
              // foreignKeyDBObject is looked up by the referenced table's name, and
              // foreignKeyDBRefObject by the owning table's name. Only tables already in
              // objectCache for this database are found.
              foreignKeyDBObject = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, refTableName);
              foreignKeyDBRefObject = objectCache.FindDBObject(db.ID, string.Empty, string.Empty, tableName);
              fk = null;
              prevConstraintname = constraintName;
              prevTblName = tableName;
              prevRefTblName = refTableName;
            }

            // If either table is missing from the cache, every row of that constraint is skipped,
            // because the lookup runs only when the constraint key changes.
            if (foreignKeyDBObject != null && foreignKeyDBRefObject != null)
            {
              if (fk == null)
              {
                string deleteRule = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                string updateRule = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                fkTables = new List<string>();
                fkColumns = new List<string>();
                // fkTables and fkColumns are created just before the FKInfo, and later rows of the
                // same constraint append to those same list objects. The update rule is read from
                // column 3 and the delete rule from column 4.
                fk = new FKInfo(constraintName, fkColumns, db.Name, string.Empty, foreignKeyDBObject.ID, foreignKeyDBObject.Name, fkTables, 
                  updateRule, deleteRule, string.Empty, string.Empty, string.Empty, string.Empty, db.Name, string.Empty, foreignKeyDBRefObject.ID, 
                  foreignKeyDBRefObject.Name);
                // The list is keyed by the ID of the table that owns the constraint, which was
                // found by tableName.
                var fks = dict.ContainsKey(foreignKeyDBRefObject.ID) ? dict[foreignKeyDBRefObject.ID] : null;
                if (fks == null)
                {
                  fks = new List<FKInfo>();
                  dict[foreignKeyDBRefObject.ID] = fks;
                }
                fks.Add(fk);
              }
              // fkTables collects the referenced column names and fkColumns the owning table's
              // columns, both in ORDINAL_POSITION order, so index i of one pairs with index i of
              // the other.
              fkTables.Add(refColumnName);
              fkColumns.Add(columnName);
            }
          }
        }
      }
      return dict;
    }

    /// <summary>
    /// Sets ColumnCount on matching entries to the highest ORDINAL_POSITION of each table, so a
    /// table whose positions run from 1 to 7 gets 7. Entries are matched by table name alone with
    /// FirstOrDefault; the schema read from the row is not compared.
    /// </summary>
    protected virtual void GetColumnCounts(long databaseID, List<DBObjectInfo> objects)
    {
      string sql = string.Format(@"
select c.TABLE_SCHEMA,
       c.TABLE_NAME,
       max(c.ORDINAL_POSITION)
  from information_schema.COLUMNS c
{0}
 group by c.TABLE_SCHEMA, c.TABLE_NAME", GetDbFilter(databaseID, "TABLE_SCHEMA", "c", false));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        var tblCounts = new Dictionary<long, ColumnCountsEntry>();
        while (reader.Read())
        {
          var schema = DatabaseUtils.GetString(reader, 0, string.Empty);
          var table = DatabaseUtils.GetString(reader, 1, string.Empty);
          var cc = DatabaseUtils.GetInt(reader, 2, 0);
          var tbl = objects.FirstOrDefault(o => o.Name == table);
          if (tbl != null)
          {
            tbl.ColumnCount = cc;
          }
        }
      }
    }

    /// <summary>
    /// Shared reader behind GetTables, GetViews and GetSystemViews. It selects TABLES rows whose
    /// TABLE_TYPE maps to objType, optionally narrowed by a name mask, in TABLE_NAME order, and
    /// builds one DBObjectInfo per row. Column counts are filled in only on request.
    /// </summary>
    protected List<DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, 
      string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
    {
      List<DBObjectInfo> infos = null;
      // tblType is the quoted IN list from NodeKindToObjectType, for example 'VIEW' for
      // NodeKind.View.
      string tblType = NodeKindToObjectType(objType);
      if (!string.IsNullOrEmpty(tblType))
      {
        var sb = new StringBuilder();
        sb.AppendFormat(@"
select t.TABLE_CATALOG,	-- 0
       t.TABLE_SCHEMA,	-- 1
       t.TABLE_NAME,		-- 2
       t.TABLE_TYPE,		-- 3
       t.ENGINE,				-- 4
       t.TABLE_COLLATION, -- 5
       t.CREATE_OPTIONS, -- 6
       t.TABLE_COMMENT  -- 7
  from information_schema.TABLES t
 where t.TABLE_TYPE in ({0}){1}
", tblType.ToUpper(), GetDbFilter(databaseID, "TABLE_SCHEMA", "t", true));
        if(!string.IsNullOrEmpty(nameMask))
        {
          // The mask is unquoted first, so a quoted identifier matches the bare TABLE_NAME value.
          // Its single quotes are then doubled for the LIKE literal.
          nameMask = SqlUtils.UnQuoteIdentifier(nameMask);
          sb.AppendFormat(@" AND t.TABLE_NAME LIKE '{0}' ", SqlUtils.DoubleStringQuotes(nameMask));
        }
        sb.Append(@" ORDER BY t.TABLE_NAME");
        var sqlTables = sb.ToString();
        // GetTablePartitions returns an empty map in this class. It is called once per call of
        // this method, before the reader opens.
        var mapTablePartitions = GetTablePartitions(-1L, version);
        // id counts rows from 1 in TABLE_NAME order, so an object's raw ID depends on its position
        // in this result. With tables a, b and c the counters are 1, 2 and 3, but a mask of b%
        // gives b the counter 1.
        long id = 1;
        using (var reader = DataProvider.ExecuteReader(sqlTables, CommandType.Text, null))
        {
          infos = new List<DBObjectInfo>();
          while (reader.Read())
          {
            var catalog = DatabaseUtils.GetString(reader, 0, string.Empty);
            var schema = DatabaseUtils.GetString(reader, 1, string.Empty);
            var name = DatabaseUtils.GetString(reader, 2, string.Empty);
            var engine = DatabaseUtils.GetString(reader, 4, string.Empty);
            var collation = DatabaseUtils.GetString(reader, 5, string.Empty);
            var options = DatabaseUtils.GetString(reader, 6, string.Empty);
            var rawID = CalculateObjectID(databaseID, objType, id); id++;
            var comment = DatabaseUtils.GetString(reader, 7, string.Empty);
            // With one owner per database, the schema column names the database, as GetColumns
            // also treats it. It is blanked here, so cache lookups elsewhere pass an empty schema.
            if (ServerFeatureEvaluator.SupportsFeature(this, ServerFeatures.OwnerPerDatabase))
            {
              schema = string.Empty;
            }
            var info = new DBObjectInfo(rawID, string.Empty, schema, name, comment);
            // StorageParams is set only when at least one of engine, collation or create options
            // is present; otherwise it is left as the constructor set it. CREATE_OPTIONS is parsed
            // into the dictionary first, and then ENGINE and COLLATION are written over any keys
            // of the same name.
            if (!string.IsNullOrEmpty(engine) || !string.IsNullOrEmpty(collation) ||
              !string.IsNullOrEmpty(options))
            {
              if (!string.IsNullOrEmpty(options))
              {
                info.StorageParams = StringUtils.StringToDictionary(options);
              }
              else
              {
                info.StorageParams = new Dictionary<string, string>();
              }
              if (!string.IsNullOrEmpty(engine))
              {
                info.StorageParams[@"ENGINE"] = engine;
              }
              if (!string.IsNullOrEmpty(collation))
              {
                info.StorageParams[@"COLLATION"] = collation;
              }
            }
            infos.Add(info);
          }
        }
        // The other reads find a table or view by name in the object cache, so a whole list goes there
        if (string.IsNullOrEmpty(nameMask) && databaseID > 0 && (objType == NodeKind.Table || objType == NodeKind.View))
        {
          objectCache.AddDBObjects(databaseID, NodeTag.GetPluralKind(objType), infos, ConnectionString);
        }
        // Column counts need a second query, over COLUMNS, for the same database.
        if (getColumnCounts)
        {
          GetColumnCounts(databaseID, infos);
        }
      }
      return infos;
    }

    public override List<DBObjectInfo> GetTables(long databaseID, string ownerMask, 
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var tables = GetDBObjects(databaseID, NodeKind.Table, ownerMask, nameMask, getColumnCounts, version);
      return tables;
    }

    /// <summary>
    /// No partitions are read for these servers. The map is empty, not null.
    /// </summary>
    public override Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
    {
      var dict = new Dictionary<long, PartitionInfo>();
      return dict;
    }

    public override PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
    {
      PartitionInfo res = null;
      return res;
    }

    /// <summary>
    /// System, external and management tables, and the other stubbed object types below, yield new
    /// empty collections, or null for the single-object forms.
    /// </summary>
    public override List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, 
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, 
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
    {
      var ext = new Dictionary<long, ExtTableInfo>();
      return ext;
    }

    public override ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
    {
      ExtTableInfo res = null;
      return res;
    }

    public override List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, 
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetViews(long databaseID, string ownerMask,
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var views = GetDBObjects(databaseID, NodeKind.View, ownerMask, nameMask, getColumnCounts, version);
      return views;
    }

    public override List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask,
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var views = GetDBObjects(databaseID, NodeKind.SystemView, ownerMask, nameMask, getColumnCounts, version);
      return views;
    }

    public override void KillSession(long sessionID, bool beNice)
    {
    }

    public override List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, 
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask,
      string nameMask, bool getColumnCounts, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    public override List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      var lst = new List<DBObjectInfo>();
      return lst;
    }

    /// <summary>
    /// Reads columns in the scope set by the filters built from objectID, joined to the PRIMARY key
    /// usage rows. Each row is attached to its table by resolving first the database and then the
    /// table in objectCache, so rows for uncached tables are dropped. Columns are grouped by table
    /// ID in ORDINAL_POSITION order.
    /// </summary>
    public override Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
    {
      Dictionary<long, List<ColumnInfo>> map = null;
      string filter = GetDbFilterFromObjectID(objectID, "TABLE_SCHEMA", "c", false);
      string sql = string.Format(@"
SELECT c.TABLE_SCHEMA, -- 0
       c.TABLE_NAME, -- 1
       c.COLUMN_NAME, -- 2
       c.ORDINAL_POSITION, -- 3
       c.COLUMN_DEFAULT, -- 4
       c.IS_NULLABLE, -- 5
       c.DATA_TYPE, -- 6
       c.COLUMN_TYPE, -- 7
       c.COLUMN_COMMENT, -- 8
       cu.ORDINAL_POSITION AS ORDINAL_POSITION_IN_PK, -- 9
       c.EXTRA, -- 10
       c.TABLE_CATALOG -- 11
  FROM information_schema.COLUMNS c
  LEFT JOIN information_schema.KEY_COLUMN_USAGE cu ON cu.TABLE_SCHEMA = c.TABLE_SCHEMA 
        AND cu.TABLE_NAME = c.TABLE_NAME 
        AND cu.COLUMN_NAME = c.COLUMN_NAME 
        AND cu.CONSTRAINT_NAME = 'PRIMARY'
{0}{1}
 order by c.TABLE_NAME, c.ORDINAL_POSITION", filter,
      GetObjectFilter(objectID, "TABLE_NAME", "c", filter.Length > 0));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        map = new Dictionary<long, List<ColumnInfo>>();
        while (reader.Read())
        {
          var catalog = DatabaseUtils.GetString(reader, 11, string.Empty);
          var schema = DatabaseUtils.GetString(reader, 0, string.Empty);
          // The database is normally found by catalog. With OwnerPerDatabase it is found by schema
          // instead, and the schema is blanked to match how GetDBObjects stored the tables.
          string colOwner = catalog;
          if (ServerFeatureEvaluator.SupportsFeature(this, ServerFeatures.OwnerPerDatabase))
          {
            colOwner = schema;
            schema = string.Empty;
          }
          var table = DatabaseUtils.GetString(reader, 1, string.Empty);
          var db = objectCache.GetDatabase(colOwner, false);
          if (db != null)
          {
            var parent = objectCache.FindDBObject(db.ID, string.Empty, schema, table);
            if (parent != null)
            {
              var colName = DatabaseUtils.GetString(reader, 2, string.Empty);
              var defValue = DatabaseUtils.GetString(reader, 4, string.Empty);
              // IS_NULLABLE is read as a bool with true as the fallback, and the ColumnInfo takes
              // its negation as the not-null flag.
              var nullable = DatabaseUtils.GetBool(reader, 5, true);
              var type = DatabaseUtils.GetString(reader, 7, string.Empty);
              var comment = DatabaseUtils.GetString(reader, 8, string.Empty);
              // The column's 1-based position in the table (ORDINAL_POSITION)
              var ordinal = DatabaseUtils.GetInt(reader, 3, -1);
              var extra = DatabaseUtils.GetString(reader, 10, string.Empty);
              var col = new ColumnInfo(colName, type, !nullable, defValue, comment, -1, ordinal, -1, false, -1L, -1L);
              // EXTRA must equal auto_increment exactly, in lower case. Any other text, including
              // a longer value that contains it, leaves the flag false.
              col.IsAutoIncrement = ("auto_increment" == extra);
              var cols = map.ContainsKey(parent.ID) ? map[parent.ID] : null;
              if (cols == null)
              {
                cols = new List<ColumnInfo>();
                map[parent.ID] = cols;
              }
              cols.Add(col);
            }
          }
        }
      }
      return map;
    }

    /// <summary>
    /// Reads primary key columns from TABLE_CONSTRAINTS joined to the KEY_COLUMN_USAGE rows named
    /// PRIMARY, excluding rows that have a referenced table. Entries are grouped by the owning
    /// table's cache ID in column order. Tables not in objectCache for databaseID are skipped.
    /// </summary>
    public override Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, 
      long databaseID, VersionInfo version)
    {
      Dictionary<long, List<PKColumnInfo>> map = null;

      var sql = string.Format(@"
SELECT cs.TABLE_NAME, -- 0
       cs.CONSTRAINT_NAME, -- 1
       cu.COLUMN_NAME, -- 2
       cu.ORDINAL_POSITION, -- 3
       cs.TABLE_SCHEMA, -- 4
       cs.CONSTRAINT_CATALOG -- 5
  FROM information_schema.TABLE_CONSTRAINTS cs
  JOIN information_schema.KEY_COLUMN_USAGE cu ON 
       cu.TABLE_SCHEMA = cs.TABLE_SCHEMA 
   AND cu.TABLE_NAME = cs.TABLE_NAME 
   AND cu.CONSTRAINT_NAME = 'PRIMARY'
 WHERE cs.CONSTRAINT_TYPE = 'PRIMARY KEY'
   AND cu.REFERENCED_TABLE_NAME IS NULL
 {0}{1}
 ORDER BY cs.TABLE_NAME, cs.CONSTRAINT_NAME, cu.ORDINAL_POSITION", GetDbFilter(databaseID, "TABLE_SCHEMA", "cs", true),
      GetObjectFilter(objectID, "TABLE_NAME", "cs", true));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        map = new Dictionary<long, List<PKColumnInfo>>();
        while (reader.Read())
        {
          var catalog = DatabaseUtils.GetString(reader, 5, string.Empty);
          var schema = DatabaseUtils.GetString(reader, 4, string.Empty);
          // The schema is blanked under OwnerPerDatabase so the cache lookup uses the same empty
          // schema that GetDBObjects stored.
          if( ServerFeatureEvaluator.SupportsFeature(this, ServerFeatures.OwnerPerDatabase))
          {
            schema = string.Empty;
          }
          var tabName = DatabaseUtils.GetString(reader, 0, string.Empty);
          var parent = objectCache.FindDBObject(databaseID, string.Empty, schema, tabName);
          if (parent != null)
          {
            var consName = DatabaseUtils.GetString(reader, 1, string.Empty);
            var colName = DatabaseUtils.GetString(reader, 2, string.Empty);
            var ord = DatabaseUtils.GetInt(reader, 3, -1);

            var cols = map.ContainsKey(parent.ID) ? map[parent.ID] : null;
            if (cols == null)
            {
              cols = new List<PKColumnInfo>();
              map[parent.ID] = cols;
            }
            // The raw ID is computed from fixed arguments, so every primary key column entry built
            // here gets the same value.
            var rawID = CalculateObjectID(databaseID, NodeKind.Xxxx, 1L);
            var info = new PKColumnInfo(parent.ID, ord, consName, colName, string.Empty, string.Empty, rawID, false, false);
            cols.Add(info);
          }
        }
      }
      return map;
    }

    public override Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
    {
      var map = new Dictionary<long, List<UKColumnsInfo>>();
      return map;
    }

    public override List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
    {
      var lst = new List<UKColumnsInfo>();
      return lst;
    }

    /// <summary>
    /// Reads non-primary indexes from STATISTICS, one row per indexed column. The LEFT JOIN looks
    /// for a matching foreign key column, and HAVING keeps only rows where none was found, so
    /// columns of a foreign key constraint with the same name as the index are left out. Results
    /// map each cached table's ID to its IndexInfo list.
    /// </summary>
    public override Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<IndexInfo>> map = null;
      var sql = string.Format(@"
select s.TABLE_SCHEMA,	-- 0
       s.TABLE_NAME,		-- 1
       s.INDEX_NAME,		-- 2
       s.COLUMN_NAME,		-- 3
       s.NON_UNIQUE,		-- 4
       s.INDEX_TYPE,		-- 5
       s.COMMENT,				-- 6
       k.REFERENCED_TABLE_NAME, -- 7
       s.SEQ_IN_INDEX		-- 8
  from information_schema.STATISTICS s
  LEFT JOIN information_schema.KEY_COLUMN_USAGE k 
    on k.TABLE_SCHEMA = s.TABLE_SCHEMA 
   and k.TABLE_NAME = s.TABLE_NAME 
   and k.CONSTRAINT_NAME = s.INDEX_NAME 
   and k.ORDINAL_POSITION = s.SEQ_IN_INDEX
 WHERE s.INDEX_NAME <> 'PRIMARY'
 {0}{1}
 HAVING k.REFERENCED_TABLE_NAME is null
 ORDER BY s.TABLE_NAME, s.INDEX_NAME, s.SEQ_IN_INDEX", GetDbFilter(databaseID, "TABLE_SCHEMA", "s", true),
 GetObjectFilter(objectID, "TABLE_NAME", "s", true));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        map = new Dictionary<long, List<IndexInfo>>();
        IndexInfo ii = null;
        List<IndexInfo> list = null;
        // indexName is reset for each table so the table's first row starts a new IndexInfo.
        string schema = string.Empty, tableName = string.Empty, indexName = @"-- non existing --";
        DBObjectInfo db = null;
        // Index raw IDs are numbered from 20000 and keep counting across tables within one call.
        int col = 20000;
        long rawID = 0;
        while (reader.Read())
        {
          var tableCaralog = DatabaseUtils.GetString(reader, 0, string.Empty);
          var tblName = DatabaseUtils.GetString(reader, 1, string.Empty);
          var idxName = DatabaseUtils.GetString(reader, 2, string.Empty);
          var colName = DatabaseUtils.GetString(reader, 3, string.Empty);
          // NON_UNIQUE is inverted. A null reads as true, which makes the index non-unique.
          var unique = !DatabaseUtils.GetBool(reader, 4, true);
          var comment = DatabaseUtils.GetString(reader, 6, string.Empty);
          var ord = DatabaseUtils.GetInt(reader, 8, 1);

          // A change of table or schema triggers a new lookup. If the table is not cached, the row
          // is skipped and the tracked names stay unchanged, so the next row of that table repeats
          // the lookup.
          if (tblName != tableName || schema != tableCaralog)
          {
            db = objectCache.FindDBObject(databaseID, string.Empty, string.Empty, tblName);
            if (db == null)
            {
              continue;
            }
            list = new List<IndexInfo>();
            // The list is assigned, not merged, so a table met again later in the rows replaces
            // its earlier list.
            map[db.ID] = list;
            schema = tableCaralog; tableName = tblName;
            indexName = @"-- non existing --";
          }
          if (idxName != indexName)
          {
            rawID = CalculateObjectID(databaseID, NodeKind.Index, col++);
            ii = new IndexInfo(rawID, idxName, unique, false, comment, string.Empty, string.Empty, string.Empty);
            list.Add(ii);
            indexName = idxName;
          }
          // Each column is stored as a PKColumnInfo tied to the table and sharing the index's raw
          // ID. SEQ_IN_INDEX gives its position, with 1 as the fallback.
          ii.Columns.Add(new PKColumnInfo(db.ID, ord, idxName, colName, string.Empty, string.Empty, rawID, false, false));
        }
      }
      return map;
    }

    /// <summary>
    /// The -1L parent means DoGetForeignKeys filters on the owning table whenever objectID &gt; 0.
    /// </summary>
    public override Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
    {
      var ret = DoGetForeignKeys(objectID, -1L);
      return ret;
    }

    /// <summary>
    /// Keys that point at objectID: passing -1L as the first argument makes DoGetForeignKeys filter
    /// on the referenced table. The per-table lists are flattened into one list, and the result is
    /// null, not empty, when no key is found.
    /// </summary>
    public override List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
    {
      List<FKInfo> ret = null;
      var map = DoGetForeignKeys(-1L, objectID);
      if (map != null && map.Count > 0)
      {
        ret = new List<FKInfo>();
        foreach (long oid in map.Keys)
        {
          ret.AddRange(map[oid]);
        }
      }
      return ret;
    }

    /// <summary>
    /// Reads triggers from TRIGGERS and groups them by the cached ID of their table. With
    /// includeBody false the query returns an empty body. Each trigger becomes one TriggerInfo
    /// whose event list holds the EVENT_MANIPULATION of its first row; later rows with the same
    /// name only append their body.
    /// </summary>
    public override Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, List<TriggerInfo>> map = null;
      string bodyExpr = !includeBody ? @"''" : @"t.ACTION_STATEMENT";
      var sql = string.Format(@"
select t.EVENT_OBJECT_SCHEMA,		-- 0
       t.EVENT_OBJECT_TABLE,		-- 1
       t.TRIGGER_NAME,					-- 2
       t.EVENT_MANIPULATION,		-- INSERT/UPDATE/DELETE 3
       t.ACTION_TIMING,					-- BEFORE/AFTER 4
       t.ACTION_ORIENTATION,		-- ROW 5
       {0} as ACTION_STATEMENT	-- 6
  from information_schema.TRIGGERS t
 {1}{2}
 order by t.EVENT_OBJECT_SCHEMA, t.EVENT_OBJECT_TABLE, t.TRIGGER_NAME", bodyExpr,
        GetDbFilter(databaseID, "EVENT_OBJECT_SCHEMA", "t", false),
        GetObjectFilter(objectID, "EVENT_OBJECT_TABLE", "t", databaseID > 0));
      using (var reader = DataProvider.ExecuteReader(sql))
      {
        map = new Dictionary<long, List<TriggerInfo>>();
        TriggerInfo curInfo = null;
        List<TriggerInfo> list = null;
        long tableID = -1;
        string triggerName = @"-- non existing --";
        // Trigger raw IDs start at 25000 and continue across tables within one call.
        int col = 25000;
        while (reader.Read())
        {
          var schema = DatabaseUtils.GetString(reader, 0, string.Empty);
          var tableName = DatabaseUtils.GetString(reader, 1, string.Empty);
          var trgName = DatabaseUtils.GetString(reader, 2, string.Empty);
          var fires = DatabaseUtils.GetString(reader, 3, string.Empty);
          var action = DatabaseUtils.GetString(reader, 4, string.Empty);
          var body = DatabaseUtils.GetString(reader, 6, string.Empty);

          // The lookup uses only the table name within databaseID, so triggers on tables not in
          // objectCache are dropped.
          var db = objectCache.FindDBObject(databaseID, string.Empty, string.Empty, tableName);
          if (db != null)
          {
            // Rows are sorted by schema and table, so a new table ID starts a new list and resets
            // the name tracker. The list replaces any earlier one for that ID.
            if (db.ID != tableID)
            {
              list = new List<TriggerInfo>();
              map[db.ID] = list;
              tableID = db.ID;
              triggerName = @"-- non existing --";
            }
            if (trgName != triggerName)
            {
              var dml = new List<string>();
              dml.Add(fires);
              var rawID = CalculateObjectID(databaseID, NodeKind.Trigger, col++);
              curInfo = new TriggerInfo(rawID, string.Empty, string.Empty, trgName, string.Empty, action, false, body, dml, true, true, string.Empty);
              list.Add(curInfo);
              triggerName = trgName;
            }
            else
            {
              // A repeated trigger name on consecutive rows extends the body instead of creating a
              // second entry.
              curInfo.Body += body;
            }
          }
        }
      }
      return map;
    }

    public override Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
    {
      var dict = new Dictionary<long, List<CheckConstraintInfo>>();
      return dict;
    }

    public override List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version)
    {
      var lst = new List<CheckConstraintInfo>();
      return lst;
    }

    public override List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
    {
      var lst = new List<SequenceInfo>();
      return lst;
    }

    public override bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
    {
      return false;
    }

    public override Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, 
      long databaseID, ref Dictionary<long, ViewInfo> greater64k)
    {
      var dict = new Dictionary<long, ViewInfo>();
      return dict;
    }

    public override ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
    {
      ViewInfo res = null; isGreater64k = false;
      return res;
    }

    public override Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, 
      ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      // The routine type is passed already quoted because GetRoutines inserts it into an IN clause
      // as is.
      var spsMap = GetRoutines(objectID, includeBody, spsGreater64k, @"'PROCEDURE'", NodeKind.Procedure);
      return spsMap;
    }

    public override Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, 
      bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      var spsMap = new Dictionary<long,ProcedureInfo>();
      return spsMap;
    }

    public override List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
    {
      var lst = new List<ProcedureInfo>();
      return lst;
    }

    public override ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
    {
      ProcedureInfo info = null; greater64kSPInfo = null; 
      return info;
    }

    /// <summary>
    /// SQL text placed verbatim on the right of r.ROUTINE_SCHEMA = in GetRoutines, limiting routine
    /// reads to the schema it yields.
    /// </summary>
    protected abstract string CurrentDBFunctionName { get; }

    /// <summary>
    /// Reads routines of the types in objectTypes, with parameters from a LEFT JOIN on PARAMETERS.
    /// Each routine arrives as one row per parameter in ordinal order, or as one row with null
    /// parameter columns if it has none. Rows are folded into one ProcedureInfo per catalog, schema
    /// and name, keyed by raw ID. spsGreater64k is only cleared; nothing is added to it.
    /// </summary>
    protected override Dictionary<long, ProcedureInfo> GetRoutines(long objectID, 
      bool includeBody, Dictionary<long, ProcedureInfo> spsGreater64k, string objectTypes, NodeKind objectType)
    {
      Dictionary<long, ProcedureInfo> spsMap = null;
      if( spsGreater64k != null )
      {
        spsGreater64k.Clear();
      }
      // Columns 6 and 7 are constants in the query, so the routine comment read later is always
      // empty. objectTypes is inserted as given, so callers pass quoted lists such as 'PROCEDURE'.
      var sql = string.Format(@"
select r.ROUTINE_CATALOG,		-- 0
       r.ROUTINE_SCHEMA,		-- 1
       r.ROUTINE_NAME,			-- 2
       {1} as _BODY,				-- 3
       r.EXTERNAL_NAME,			-- 4
       r.IS_DETERMINISTIC,	-- 5
       0 as ""r.IS_NULL_CALL"",			-- 6
       '' as ""r.ROUTINE_COMMENT"",	-- 7
       p.ORDINAL_POSITION,	-- 8
       p.PARAMETER_MODE,		-- 9
       p.PARAMETER_NAME,		-- 10
       p.DATA_TYPE,					-- 11
       p.CHARACTER_MAXIMUM_LENGTH,-- 12
       p.NUMERIC_PRECISION,	-- 13
       p.NUMERIC_SCALE,			-- 14
       p.CHARACTER_SET_NAME,-- 15
       p.COLLATION_NAME			-- 16
  from information_schema.ROUTINES r
  left join information_schema.PARAMETERS p on p.SPECIFIC_NAME = r.SPECIFIC_NAME and p.SPECIFIC_SCHEMA = r.SPECIFIC_SCHEMA and coalesce(p.SPECIFIC_CATALOG, '') = coalesce(r.SPECIFIC_CATALOG, '')
 where r.ROUTINE_TYPE in ({0})
   AND r.ROUTINE_SCHEMA = {4}{2}{3}
 order by r.ROUTINE_CATALOG, r.ROUTINE_SCHEMA, r.ROUTINE_NAME, p.ORDINAL_POSITION",
        objectTypes,
        includeBody ? @"r.ROUTINE_DEFINITION" : @"''",
        GetDbFilterFromObjectID(objectID, "ROUTINE_SCHEMA", "r", true),
        GetObjectFilter(objectID, "ROUTINE_NAME", "r", true),
        CurrentDBFunctionName);
      long dbId = -1; long rawID = 1;
      using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
      {
        spsMap = new Dictionary<long, ProcedureInfo>();
        string catalog = string.Empty, schema = string.Empty, funcName = string.Empty;
        ProcedureInfo info = null;
        while (reader.Read())
        {
          var cat = DatabaseUtils.GetString(reader, 0, string.Empty);
          string sch = DatabaseUtils.GetString(reader, 1, string.Empty);
          string routName = DatabaseUtils.GetString(reader, 2, string.Empty);
          string owner = cat;
          if( ServerFeatureEvaluator.SupportsFeature(this, ServerFeatures.OwnerPerDatabase) )
          {
            owner = sch;
            sch = string.Empty;
          }
          // The database ID is resolved from the first row only and reused for every routine. If
          // LookupDB finds nothing, dbId stays -1 and the raw IDs are computed with it.
          if (dbId < 0)
          {
            var db = LookupDB(owner);
            if (db != null)
            {
              dbId = db.ID;
            }
          }
          var spText = DatabaseUtils.GetString(reader, 3, string.Empty);
          var externalName = DatabaseUtils.GetString(reader, 4, string.Empty);
          var routComment = DatabaseUtils.GetString(reader, 7, string.Empty);
          // A new ProcedureInfo starts when catalog, schema or name differs from the previous row.
          // Its raw ID counts up from 1 within each call.
          if (cat != catalog || sch != schema || routName != funcName)
          {
            var rid = CalculateObjectID(dbId, objectType, rawID++);
            info = new ProcedureInfo(rid, string.Empty, sch, routName, routComment,
              string.Empty, 0, string.Empty, string.Empty, spText, false, true);
            info.IsExternal = !string.IsNullOrEmpty(externalName);
            info.ArgInfos = new List<ProcedureArgInfo>();
            spsMap[rid] = info;
            catalog = cat;
            schema = sch;
            funcName = routName;
          }
          var ord = DatabaseUtils.GetInt(reader, 8, 0);
          var mode = DatabaseUtils.GetString(reader, 9, string.Empty);
          var parameterName = DatabaseUtils.GetString(reader, 10, string.Empty);
          var dataType = DatabaseUtils.GetString(reader, 11, string.Empty);
          var maxLen = DatabaseUtils.GetInt(reader, 12, -1);
          var numPrec = DatabaseUtils.GetInt(reader, 13, -1);
          var numScale = DatabaseUtils.GetInt(reader, 14, -1);
          // When the type name is known, the type is rebuilt with its size. A positive character
          // length replaces precision and clears scale, so a varchar parameter of length 50 is
          // formatted with 50 and no scale; otherwise numeric precision and scale are used.
          // Unknown type names are kept as read.
          var info1 = DataTypesHelper.GetDataType(dataType, this.DataProvider.ProviderType);
          if (info1 != null)
          {
            if (maxLen > 0)
            {
              numPrec = maxLen;
              numScale = -1;
            }
            dataType = DataTypesHelper.FormatDataType(info1.Index, numPrec, numScale, false, this.DataProvider.ProviderType);
          }
          // Ordinal 0 is the return value and sets Result. A routine with no parameters also lands
          // here, because its null ORDINAL_POSITION reads as the fallback 0, so it gets no
          // argument.
          if (ord == 0)
          {
            info.Result = dataType;
          }
          else
          {
            var arg = new ProcedureArgInfo();
            arg.ID = ord;
            arg.Name = parameterName;
            arg.DataType = dataType;
            arg.Definition = string.Format(@"{0} {1}", parameterName, dataType);
            arg.Kind = SPArgumentKind.Input;
            // Modes other than INOUT and OUT, including IN and an empty value, leave the argument
            // as Input.
            switch (mode.ToUpper())
            {
              case @"INOUT":
                arg.Kind = SPArgumentKind.InputOutput;
                break;
              case @"OUT":
                arg.Kind = SPArgumentKind.Output;
                break;
              default:
                break;
            }
            info.ArgInfos.Add(arg);
          }
        }
        // After all rows are read, each routine's argument count and text are built. Arguments x
        // and y give "(x <type>, y <type>)" and a Signature of name plus that text, such as "p(x
        // <type>, y <type>)". With no arguments, Arguments is "()".
        foreach (var proc in spsMap.Values)
        {
          if (proc.ArgInfos != null)
          {
            proc.NumArgs = proc.ArgInfos.Count;
            var sb = new StringBuilder();
            foreach (var arg in proc.ArgInfos)
            {
              if (sb.Length > 0)
              {
                sb.Append(@", ");
              }
              sb.Append(arg.Definition);
            }
            proc.Arguments = string.Format(@"({0})", sb.ToString());
            proc.Signature = proc.Name + proc.Arguments;
          }
        } // end foreach
      } // using
      return spsMap;
    }

    public override Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody,
      ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      // Same reader as GetSPsDefinitions, limited to the FUNCTION routine type and tagged as
      // scalar functions.
      var funcs = GetRoutines(objectID, includeBody, spsGreater64k, @"'FUNCTION'", NodeKind.SqlScalarFunction);
      return funcs;
    }

    public override Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, 
      long databaseID, ref Dictionary<long, ViewInfo> greater64k)
    {
      var dict = new Dictionary<long, ViewInfo>();
      return dict;
    }

    public override Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, 
      bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      var funcsMap = new Dictionary<long, ProcedureInfo>();
      return funcsMap;
    }

    public override List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
    {
      var lst = new List<ProcedureInfo>();
      return lst;
    }

    /// <summary>
    /// No wizard is shown: the outputs are set to empty strings and null, and false is returned.
    /// </summary>
    public override bool ShowNewFunctionWizard(string connectionString, DatabaseUtils.UDXType udxType, 
      out string name, out string sql, out Form editForm, bool isLowerCaseServer, bool isCaseSensitiveServer)
    {
      name = sql = string.Empty;
      editForm = null;
      return false;
    }

    public override Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, 
      bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      var funcsMap = new Dictionary<long, ProcedureInfo>();
      return funcsMap;
    }

    public override List<ProcedureInfo> GetTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
    {
      var lst = new List<ProcedureInfo>();
      return lst;
    }

    public override Dictionary<long, ProcedureInfo> GetSystemTableFunctions(long objectID, 
      bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
    {
      var funcsMap = new Dictionary<long, ProcedureInfo>();
      return funcsMap;
    }

    public override List<ProcedureInfo> GetSystemTableFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
    {
      var lst = new List<ProcedureInfo>();
      return lst;
    }

    public override Dictionary<long, LibraryInfo> GetLibrariesDefinitions(long objectID, bool includeBody, VersionInfo version)
    {
      var intallMap = new Dictionary<long, LibraryInfo>();
      return intallMap;
    }

    public override List<LibraryInfo> GetLibrariesDefinitions(bool includeBody, VersionInfo version)
    {
      var intalls = new List<LibraryInfo>();
      return intalls;
    }

    public override Dictionary<long, UDFInfo> GetUDFsDefinitions(long objectID, bool includeBody, VersionInfo version)
    {
      var udfMap = new Dictionary<long, UDFInfo>();
      return udfMap;
    }

    public override List<UDFInfo> GetUDFsDefinitions(bool includeBody, VersionInfo version)
    {
      var udfs = new List<UDFInfo>();
      return udfs;
    }

    public override Dictionary<long, AggregateInfo> GetAggregatesDefinitions(long objectID, bool includeBody, VersionInfo version)
    {
      var udaMap = new Dictionary<long, AggregateInfo>();
      return udaMap;
    }

    public override List<AggregateInfo> GetAggregatesDefinitions(bool includeBody, VersionInfo version)
    {
      var udas = new List<AggregateInfo>();
      return udas;
    }

    public override Dictionary<long, UDFInfo> GetWindowFunctionsDefinitions(long objectID, bool includeBody, VersionInfo version)
    {
      var udfMap = new Dictionary<long, UDFInfo>();
      return udfMap;
    }

    public override List<UDFInfo> GetWindowFunctionsDefinitions(bool includeBody, VersionInfo version)
    {
      var funcs = new List<UDFInfo>();
      return funcs;
    }

    public override Dictionary<long, SynonymInfo> GetSynonyms(long objectID, VersionInfo version)
    {
      var dict = new Dictionary<long, SynonymInfo>();
      return dict;
    }

    public override List<SynonymInfo> GetSynonyms(VersionInfo version)
    {
      var lst = new List<SynonymInfo>();
      return lst;
    }

    public override List<OperatorInfo> GetOperators()
    {
      var ops = new List<OperatorInfo>();
      return ops;
    }

    /// <summary>
    /// Returns null whatever the list holds.
    /// </summary>
    public override UserGroupInfo LookupUserGroup(List<UserGroupInfo> list, long groupID)
    {
      UserGroupInfo group = null;
      return group;
    }

    /// <summary>
    /// allUsers is set to null, and the returned list is empty.
    /// </summary>
    public override List<UserGroupInfo> GetUsersAndGroups(out List<UserInfo> allUsers)
    {
      var lst = new List<UserGroupInfo>();
      allUsers = null;
      return lst;
    }

    /// <summary>
    /// Shared by every subclass and instance: maps upper-case information_schema type names to
    /// NodeKind. It starts empty and is filled once by Initialize. NodeKindToObjectType joins every
    /// name that maps to a given kind.
    /// </summary>
    protected static Dictionary<string, NodeKind> objectKinds = new Dictionary<string, NodeKind>();
    #endregion

  }
}
