/*
 * Reads SQL Server catalog metadata for columns, primary keys, unique constraints, other indexes,
 * triggers and foreign keys, and folds the rows into dictionaries keyed by object id. Each bulk
 * method builds its query with an object-id filter, where -1 means no filter, and runs it through
 * DataProvider; the matching SingleTable method calls the bulk one and picks out that object's
 * entry. The reading loops depend on each query's ORDER BY: rows for one object, index, trigger or
 * key arrive together, so comparing each row with the previous ids decides whether to start a new
 * group or extend the current one. Text that syscomments splits across rows, such as column
 * defaults and trigger bodies, is joined back in colid order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.SqlServer.Utility
{
  public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
  {
    /// <summary>
    /// Returns a new empty list for any arguments; no query is run.
    /// </summary>
    public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
    {
      return new List<DBObjectInfo>();
    }

 
    /// <summary>
    /// Maps each object id to its columns, covering user tables, views and system tables (types U,
    /// V, S) from sys.objects, plus system objects that sys.objects does not list. Passing -1
    /// returns every such object in one query.
    /// </summary>
    public Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
    {
      Dictionary<long, List<ColumnInfo>> columns = null;
      string include = string.Empty;
      if (objectID != -1)
      {
        // The query has no other WHERE, so the filter brings its own keyword; with -1 the
        // placeholder stays empty and every object is read.
        include = string.Format(" where c.object_id = {0}", objectID);
      }

      // The syscomments join can give several rows per column when a default definition spans more
      // than one chunk; ordering by sc.colid keeps those chunks in sequence so the loop can
      // concatenate them. The numbered comments in the SELECT match the ordinals read below.
      string script = string.Format(@"
select c.object_id as [TableID],    -- 0
       c.name as [Name],						-- 1
       t.name as [Type],						-- 2
       c.max_length as [Length],		-- 3
       c.is_nullable as Nullable,		-- 4
       c.precision as [Precision],	-- 5
       c.scale as [Scale],					-- 6
       e.value as [Description],		-- 7
       sc.text as DefText, 					-- 8
       c.column_id as AttrNumbe,    -- 9
       c.is_identity,								-- 10
       c.column_id as ColID,				-- 11
       ic.seed_value,								-- 12
       ic.increment_value						-- 13
  from sys.all_columns c
  join (
		select o.object_id
			from sys.objects o
		 where o.type in ('U','V','S')
		 union
		select so.object_id 
			from sys.system_objects so
			left join sys.objects o on o.object_id = so.object_id
		 where o.object_id is null
			 and so.type in ('U','V','S')
		) o on o.object_id = c.object_id
  join sys.types t on c.user_type_id = t.user_type_id
  left outer join sys.extended_properties e on c.object_id = e.major_id and c.column_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'OBJECT_OR_COLUMN'
  left outer join sys.syscomments sc on sc.id = c.default_object_id
  left outer join sys.identity_columns ic on ic.object_id = c.object_id and ic.column_id = c.column_id
{0}
 order by c.object_id, c.column_id, sc.colid", include);

      using (IDataReader reader = DataProvider.ExecuteReader(script, CommandType.Text, null))
      {
        // Created only after the reader opens, so a query that returns no rows yields an empty
        // dictionary, not null.
        columns = new Dictionary<long, List<ColumnInfo>>();

        // These hold the object and column id of the previous row; -1 matches no real id, so the
        // first row always creates a column.
        long lastId = -1L;
        long lastColumn = -1;
        ColumnInfo info = null;
        while (reader.Read())
        {
          long objectId = reader.GetInt32(0);
          string name = reader.GetString(1);
          string type = reader.GetString(2);
          int len = DatabaseUtils.GetInt(reader, 3);
          // A NULL in is_nullable counts as not nullable; the negation passed to ColumnInfo below
          // turns this into a NOT NULL flag.
          bool isNull = !reader.IsDBNull(4) && Convert.ToInt32(reader.GetValue(4)) == 1;
          int precision = DatabaseUtils.GetInt(reader, 5);
          int scale = DatabaseUtils.GetInt(reader, 6);
          string description = reader.IsDBNull(7) ? string.Empty : reader.GetString(7);
          string defValue = reader.IsDBNull( 8) ? string.Empty : reader.GetString(8);
          int ordinal = DatabaseUtils.GetInt(reader, 9);
          bool isIdentity = DatabaseUtils.GetBool(reader, 10);
          long colID = DatabaseUtils.GetInt(reader, 11);
          // Seed and increment are read only for identity columns; every other column gets -1 for
          // both.
          long identitySeed = isIdentity ? DatabaseUtils.GetLong(reader, 12) : -1L;
          long identityIncrement = isIdentity ? DatabaseUtils.GetLong(reader, 13) : -1L;

          // Adds the size suffix before upper-casing, e.g. nvarchar with max_length 100 becomes
          // NVARCHAR(50).
          type = GetQualifiedDataType(type, len, precision, scale);

          // Same object and column as the previous row means this row only carries the next
          // syscomments chunk of that column's default. The chunk is appended and no second
          // ColumnInfo is made, e.g. chunks 'getd' and 'ate()' with colid 1 and 2 give one column
          // whose default is the two joined.
          if (lastColumn == colID && lastId == objectId && info != null)
          {
            info.DefaultValue += defValue;
            continue;
          }

          info = new ColumnInfo(name, type.ToUpper(),
          !isNull, defValue, description, -1, ordinal, -1, isIdentity, identitySeed, identityIncrement);
          // Looks up or creates the list for this object; rows are sorted by column_id, so each
          // list ends up in column order.
          List<ColumnInfo> infoList = columns.ContainsKey(objectId) ? columns[objectId] : null;
          if (infoList == null)
          {
            infoList = new List<ColumnInfo>();
            columns[objectId] = infoList;
          }
          infoList.Add(info);

          lastId = objectId;
          lastColumn = colID;
        }

        return columns;
      }      
    }

    /// <summary>
    /// Appends a size suffix to types whose declaration needs one and leaves every other type,
    /// including null or empty, unchanged. Character types get their length, or (MAX) when
    /// max_length is 0 or less (SQL Server reports -1 for MAX). Decimal and numeric get
    /// "(precision, scale)", e.g. decimal(18, 2), and float gets "(precision)", e.g. float(53).
    /// </summary>
    private static string GetQualifiedDataType(string type, int length, int precision, int scale)
    { 
      string res = type;
      if (!string.IsNullOrEmpty(type))
      {
        switch (type.ToLower())
        {
          case "char":
          case "nchar":
          case "varchar":
          case "nvarchar":
            if (length > 0)
            {
              // For nchar and nvarchar, max_length is in bytes at two bytes per character, so 40
              // becomes 20.
              if (res.ToLower()[0] == 'n')
                length /= 2;

              res += string.Format("({0})", length);
            }
            else
              res += "(MAX)";
            break;
          case "numeric":
          case "decimal":
            res += string.Format("({0}, {1})", precision, scale);
            break;
          case "float":
            res += string.Format("({0})", precision);
            break;
        }
      }

      return res;
    }

    /// <summary>
    /// Tries the given id first. If that finds nothing and owner, name and a parent kind are
    /// supplied, it looks the object up by name and accepts only a single match whose schema and
    /// name are equal with case-sensitive comparison. It then reloads columns for that id and
    /// writes the id back through the ref parameter. Returns null when neither path finds columns.
    /// </summary>
    public List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName,
      VersionInfo version, NodeKind parentObjType)
    {
      List<ColumnInfo> cols = null;
      // With -1 this loads every object's columns, and TryGetValue finds no -1 key, so only the
      // name lookup can produce a result.
      Dictionary<long, List<ColumnInfo>> dic = GetColumns(objectID, version);
      if (dic != null)
        dic.TryGetValue(objectID, out cols);

      if (cols == null && !string.IsNullOrEmpty(objectOwner) && !string.IsNullOrEmpty(objectName) && parentObjType != NodeKind.None)
      {
        List<DBObjectInfo> dbObjs = GetDBObjects(-1, parentObjType, objectOwner, objectName, false, version);
        if (dbObjs != null && dbObjs.Count == 1)
        {
          DBObjectInfo dbObj = dbObjs[0];
          if (String.Compare(dbObj.Schema, objectOwner, false) == 0 && String.Compare(dbObj.Name, objectName, false) == 0)
          {
            dic = GetColumns(dbObj.ID, version);
            if (dic != null && dic.TryGetValue(dbObj.ID, out cols))
            {
              // The caller's id changes only when columns were actually found for the resolved
              // object.
              objectID = dbObj.ID;
            }
          }
        }
      }

      return cols;
    }

    /// <summary>
    /// Collects the columns of each primary-key index on user and system tables (U, S); views are
    /// not included. The filter starts with "and" because the query already has a WHERE.
    /// </summary>
    public Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<PKColumnInfo>> pkCols = null;
      string include = string.Empty;
      if (objectID != -1)
      {
        include = string.Format("and c.object_id = {0}", objectID);
      }

      // Rows come sorted by column_id, not key order; each entry carries key_ordinal so callers
      // can rebuild the key's column sequence.
      string script = string.Format(@"
select c.object_id as [TableID],    -- 0
       c.name as [Name],						-- 1
       i.name as [PrimaryKeyName],  -- 2
       ic.key_ordinal as [PrimaryKeyPosition],-- 3
       ic.is_included_column        -- 4
  from sys.all_columns c
  join sys.objects o on o.object_id = c.object_id
  join sys.indexes i on i.object_id = c.object_id and i.is_primary_key = 1
  join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id and ic.column_id = c.column_id
 where o.type in ('U','S') 
{0}
 order by c.object_id, c.column_id", include);

      using (IDataReader reader = DataProvider.ExecuteReader(script, CommandType.Text, null))
      {
        pkCols = new Dictionary<long, List<PKColumnInfo>>();

        // Starts at 1 and rises with every row, not with every key, and keeps counting across
        // tables; when all objects are read, a table whose key has two columns gets 1 and 2, and
        // the next table starts at 3.
        long indexID = 1;
        while (reader.Read())
        {
          long objectId = reader.GetInt32(0);
          string name = reader.GetString(1);
          string pkName = reader.GetString(2);
          int pkPos = DatabaseUtils.GetInt(reader, 3);
          bool isInclude = DatabaseUtils.GetBool(reader, 4);

          PKColumnInfo pkCol = new PKColumnInfo(objectId, pkPos, pkName,
            name, string.Empty, string.Empty, indexID, false, isInclude);

          List<PKColumnInfo> infoList = pkCols.ContainsKey(objectId) ? pkCols[objectId] : null;
          if (infoList == null)
          {
            infoList = new List<PKColumnInfo>();
            pkCols[objectId] = infoList;
          }
          infoList.Add(pkCol);
          indexID++;
        }
      }

      return pkCols;
    }

    /// <summary>
    /// Returns null when the object has no primary key. With -1 the bulk call reads every table but
    /// no -1 key exists, so the result is also null.
    /// </summary>
    public List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version)
    {
      Dictionary<long, List<PKColumnInfo>> pkCols = GetPrimaryKeyColumns(objectID, databaseID, version);
      if (pkCols == null || !pkCols.ContainsKey(objectID))
        return null;

      return pkCols[objectID];
    }

    /// <summary>
    /// Reads indexes that back unique constraints. Each index is matched to its UQ constraint
    /// object by parent table and name, so the description comes from the constraint's own extended
    /// property (minor_id 0).
    /// </summary>
    public Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<UKColumnsInfo>> ukCols = null;

      string include = string.Empty;
      if (objectID != -1)
      {
        include = string.Format("and i.object_id = {0}", objectID);
      }

      string script = string.Format(@"
select i.name as IndexName, -- 0
       i.object_id,         -- 1
       ic.index_id,         -- 2
       c.name as ColumnName,-- 3
       ic.key_ordinal,      -- 4
       ic.is_descending_key,-- 5
       case i.type when 1 then 1 else 0 end as IsClustered, -- 6
       ic.is_included_column,-- 7
       e.value              -- 8
  from sys.indexes i
  join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id
  join sys.columns c on c.object_id = ic.object_id and c.column_id = ic.column_id
  join sys.objects o on o.parent_object_id = i.object_id and o.name = i.name and o.type = 'UQ'
  left outer join sys.extended_properties e on o.object_id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'OBJECT_OR_COLUMN'
 where i.is_primary_key = 0
   and i.type_desc <> 'HEAP'
   and i.is_unique_constraint = 1
   {0}
 order by i.object_id, i.index_id, ic.key_ordinal", include);

      using (IDataReader reader = DataProvider.ExecuteReader(script))
      {
        ukCols = new Dictionary<long, List<UKColumnsInfo>>();
        UKColumnsInfo info = null;
        List<UKColumnsInfo> ukList = null;
        // prevID tracks the table and prevIndexID the index within it; -1 matches no real id.
        long prevID = -1;
        long prevIndexID = -1;

        // Shared across all tables; each new constraint takes the current value and advances it,
        // so the first constraint read is 1.
        long indexId = 1;
        while (reader.Read())
        {
          string indexName = DatabaseUtils.GetValueFromReader(reader, 0, string.Empty).ToString();
          // Holds i.object_id, the table id, which is the grouping key of the result.
          long databaseId = reader.GetInt32(1);
          long tableIndex = reader.GetInt32(2);
          string name = reader.GetString(3);
          int keyOrdinal = DatabaseUtils.GetInt(reader, 4);
          bool isDesc = DatabaseUtils.GetBool(reader, 5);
          bool isClust = DatabaseUtils.GetBool(reader, 6);
          bool isInclude = DatabaseUtils.GetBool(reader, 7);
          string desc = DatabaseUtils.GetValueFromReader(reader, 8, string.Empty).ToString();

          // Rows are ordered by table, so a change of table id starts a new list. Resetting
          // prevIndexID makes the new table's first index open a new entry even when its index_id
          // equals the last index of the previous table.
          if (databaseId != prevID)
          {
            ukList = new List<UKColumnsInfo>();
            ukCols[databaseId] = ukList;
            prevID = databaseId;

            prevIndexID = -1;
          }
          if (tableIndex != prevIndexID)
          {
            info = new UKColumnsInfo(indexId++, indexName, isClust, desc);
            ukList.Add(info);
            prevIndexID = tableIndex;
          }

          // Each row contributes one key or included column to the current constraint, in
          // key_ordinal order.
          info.Columns.Add(new PKColumnInfo(databaseId, keyOrdinal, indexName,
            name, string.Empty, string.Empty, indexId, isDesc, isInclude));
        }
      }

      return ukCols;
    }

    /// <summary>
    /// Returns null when the table has no unique constraints or the id is -1.
    /// </summary>
    public List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<UKColumnsInfo>> ukCols = GetUniqueKeyColumns(objectID, databaseID, version);
      if (ukCols == null || !ukCols.ContainsKey(objectID))
        return null;

      return ukCols[objectID];
    }

    /// <summary>
    /// Same grouping as the unique-key reader but for ordinary indexes: primary keys, unique
    /// constraints and heap entries are excluded. The description comes from the INDEX-class
    /// extended property keyed by index_id, and is_unique marks unique indexes that are not
    /// constraints.
    /// </summary>
    public Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<IndexInfo>> indCols = null;

      string include = string.Empty;
      if (objectID != -1)
      {
        include = string.Format("and i.object_id = {0}", objectID);
      }

      string script = string.Format(@"
select i.name as IndexName, -- 0
       i.object_id,         -- 1
       ic.index_id,         -- 2
       c.name as ColumnName,-- 3
       ic.key_ordinal,      -- 4
       ic.is_descending_key,-- 5
       case i.type when 1 then 1 else 0 end as IsClustered, -- 6
       ic.is_included_column,-- 7
       i.is_unique,         -- 8
       e.value              -- 9
  from sys.indexes i
  join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id
  join sys.columns c on c.object_id = ic.object_id and c.column_id = ic.column_id
  left outer join sys.extended_properties e on i.object_id = e.major_id and i.index_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'INDEX'
 where i.is_primary_key = 0
   and i.type_desc <> 'HEAP'
   and i.is_unique_constraint = 0
   {0}
 order by i.object_id, i.index_id, ic.key_ordinal", include);

      using (IDataReader reader = DataProvider.ExecuteReader(script))
      {
        indCols = new Dictionary<long, List<IndexInfo>>();
        IndexInfo info = null;
        List<IndexInfo> indList = null;
        long prevID = -1;
        long prevIndexID = -1;

        // Starts at 0 and is raised before each new index, so the first index is 1 and every
        // column row of an index carries the same number as its IndexInfo.
        long indexId = 0;
        while (reader.Read())
        {
          string indexName = DatabaseUtils.GetValueFromReader(reader, 0, string.Empty).ToString();
          long databaseId = reader.GetInt32(1);
          long tableIndex = reader.GetInt32(2);
          string name = reader.GetString(3);
          int keyOrdinal = DatabaseUtils.GetInt(reader, 4);
          bool isDesc = DatabaseUtils.GetBool(reader, 5);
          bool isClust = DatabaseUtils.GetBool(reader, 6);
          bool isInclude = DatabaseUtils.GetBool(reader, 7);
          bool isUnique = DatabaseUtils.GetBool(reader, 8);
          string desc = DatabaseUtils.GetValueFromReader(reader, 9, string.Empty).ToString();

          // A new table id starts a new list and resets the index tracker, as in the unique-key
          // reader.
          if (databaseId != prevID)
          {
            indList = new List<IndexInfo>();
            indCols[databaseId] = indList;
            prevID = databaseId;

            prevIndexID = -1;
          }
          if (tableIndex != prevIndexID)
          {
            indexId++;
            info = new IndexInfo(indexId, indexName, isUnique, isClust, desc, string.Empty, string.Empty, string.Empty);
            indList.Add(info);
            prevIndexID = tableIndex;
          }

          info.Columns.Add(new PKColumnInfo(databaseId, keyOrdinal, indexName,
            name, string.Empty, string.Empty, indexId, isDesc, isInclude));
        }
      }

      return indCols;
    }

    /// <summary>
    /// Returns null when the table has no such indexes or the id is -1.
    /// </summary>
    public List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
    {
      Dictionary<long, List<IndexInfo>> indexes = GetIndexes(objectID, databaseID, version);
      if (indexes == null || !indexes.ContainsKey(objectID))
        return null;

      return indexes[objectID];
    }

    /// <summary>
    /// Groups triggers by the table they are defined on, so objectID is the parent table id, not a
    /// trigger id. includeBody decides whether the definition text is selected at all.
    /// </summary>
    public Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, List<TriggerInfo>> trigList = null;

      string include = string.Empty;
      if (objectID != -1)
      {
        include = string.Format("and o.parent_object_id = {0}", objectID);
      }

      // Without a body the query selects an empty string and a constant 0 named colid, so the
      // ORDER BY on colid resolves whether or not syscomments is joined.
      string body = !includeBody ? "'', 0 as colid" : @"sc.text,			-- 10
       sc.colid			-- 11";
      string joinPart = !includeBody ? string.Empty : @"left join sys.syscomments sc on sc.id = o.object_id";

      // Each trigger_events join picks one event type (1 insert, 2 update, 3 delete) and gives
      // NULL when the trigger does not fire on it. With the body included, a trigger yields one
      // row per syscomments chunk, ordered by colid.
      string script = string.Format(@"
select o.parent_object_id as TableID,-- 0
       o.object_id as TriggerID,   -- 1
       o.name as TriggerName,      -- 2
       s.name as TriggerOwner,     -- 3
       t.is_instead_of_trigger,    -- 4
       t.is_not_for_replication,   -- 5
       tei.type_desc as OnInsert,  -- 6
       teu.type_desc as OnUpdate,  -- 7
       ted.type_desc as OnDelete,  -- 8
       e.value,                    -- 9
       {1}
  from sys.objects o
  join sys.schemas s on s.schema_id = o.schema_id
  join sys.triggers t on t.object_id = o.object_id
  left join sys.extended_properties e on o.object_id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
  left join sys.trigger_events tei on tei.object_id = o.object_id and tei.type = 1
  left join sys.trigger_events teu on teu.object_id = o.object_id and teu.type = 2
  left join sys.trigger_events ted on ted.object_id = o.object_id and ted.type = 3
  {2}
 where o.type = 'TR'
   {0}
 order by o.parent_object_id, o.object_id, colid",
        include, body, joinPart);

      using (IDataReader reader = DataProvider.ExecuteReader(script))
      {
        trigList = new Dictionary<long, List<TriggerInfo>>();
        TriggerInfo info = null;
        List<TriggerInfo> trigs = null;
        long prevID = -1;
        long prevTriggerID = -1;

        while (reader.Read())
        {
          long tableID = reader.GetInt32(0);
          long trigID = reader.GetInt32(1);
          string name = reader.GetString(2);
          string owner = reader.GetString(3);
          // Owner and schema both receive the schema name.
          string schema = owner;
          bool isInstOf = DatabaseUtils.GetBool(reader, 4);
          bool isReplication = DatabaseUtils.GetBool(reader, 5);
          string ins = DatabaseUtils.GetValueFromReader(reader, 6, string.Empty).ToString();
          string upd = DatabaseUtils.GetValueFromReader(reader, 7, string.Empty).ToString();
          string del = DatabaseUtils.GetValueFromReader(reader, 8, string.Empty).ToString();
          string desc = DatabaseUtils.GetValueFromReader(reader, 9, string.Empty).ToString();
          // Column 10 is read only when the body was selected; otherwise the body stays empty.
          string bodyPart = includeBody ? DatabaseUtils.GetValueFromReader(reader, 10, string.Empty).ToString() : string.Empty;

          // A change of table id starts a new list and resets the trigger tracker so the first
          // trigger of that table always creates an entry.
          if (tableID != prevID)
          {
            trigs = new List<TriggerInfo>();
            trigList[tableID] = trigs;
            prevID = tableID;

            prevTriggerID = -1;
          }

          // The first row of a trigger builds its entry; empty event names are dropped, so a
          // trigger on insert and update alone gets a list of two. The timing is "INSTEAD OF" when
          // the flag is set and "AFTER" otherwise.
          if (trigID != prevTriggerID)
          {
            List<string> events = new List<string>();
            if (ins.Length > 0)
              events.Add(ins);
            if (upd.Length > 0)
              events.Add(upd);
            if (del.Length > 0)
              events.Add(del);

            info = new TriggerInfo(trigID, owner, schema, name, desc, isInstOf ? "INSTEAD OF" : "AFTER", isReplication, 
              bodyPart, events, false, true, string.Empty);
            trigs.Add(info);
            prevTriggerID = trigID;
          }
          else
          {
            // Later rows of the same trigger carry the next body chunk, appended in colid order.
            info.Body += bodyPart;
          }
        }
      }

      return trigList;
    }

    /// <summary>
    /// Returns null when the table has no triggers or the id is -1.
    /// </summary>
    public List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version)
    {
      Dictionary<long, List<TriggerInfo>> triggers = GetTriggers(objectID, databaseID, includeBody, version);
      if (triggers == null || !triggers.ContainsKey(objectID))
        return null;

      return triggers[objectID];
    }

    /// <summary>
    /// Filters by the referencing (child) table only; dbID and version are not used.
    /// </summary>
    public Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
    {
      return DoGetForeignKeys(objectID, -1);
    }

    /// <summary>
    /// objectID filters by the referencing table and parentObjectID by the referenced table. Both
    /// filters set the whole WHERE clause, so when both are given the referenced-table filter
    /// replaces the other. Results are always keyed by the referencing table id.
    /// </summary>
    private Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID)
    {
      Dictionary<long, List<FKInfo>> fkList = null;

      string include = string.Empty;
      if (objectID != -1)
      {
        include = string.Format("where od.object_id = {0}", objectID);
      }

      if (parentObjectID != -1)
      {
        include = string.Format("where om.object_id = {0}", parentObjectID);
      }

      // sysforeignkeys supplies one row per column pair (fkey, rkey, keyno), and sys.foreign_keys
      // supplies the referential action names. Ordering by child table, constraint id and keyno
      // keeps each key's pairs together and in key order.
      string script = string.Format(@"
select o.name as FKName,                  -- 0
       od.object_id as ChildTableID,      -- 1
       om.object_id as ParentTableID,     -- 2
       cd.name as ChildColumn,            -- 3
       cm.name as ParentColumn,           -- 4
       fkv.delete_referential_action_desc,-- 5
       fkv.update_referential_action_desc,-- 6
       od.name as ChildTable,             -- 7
       om.name as ParentTable,            -- 8
       fk.constid as ConstraintID,        -- 9
       DB_NAME(),                         -- 10
       sch.name as DbOwner,               -- 11
       e.value,                           -- 12
       schp.name as ParentOwner           -- 13
  from dbo.sysforeignkeys fk
  join sys.foreign_keys fkv on fk.constid = fkv.object_id
  join sys.objects o on o.object_id = fk.constid
  join sys.objects od on od.object_id = fk.fkeyid
  join sys.objects om on om.object_id = fk.rkeyid
  join sys.columns cd on cd.object_id = fk.fkeyid and cd.column_id = fk.fkey
  join sys.columns cm on cm.object_id = fk.rkeyid and cm.column_id = fk.rkey
  join sys.schemas sch on sch.schema_id = fkv.schema_id
  join sys.schemas schp on schp.schema_id = om.schema_id
  left outer join sys.extended_properties e on fk.constid = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
 {0}
 order by od.object_id, fk.constid, fk.keyno", include);

      using (IDataReader reader = DataProvider.ExecuteReader(script))
      {
        fkList = new Dictionary<long, List<FKInfo>>();
        // Holds the previous constraint id; -1 matches none, so the first row always creates a
        // key.
        long prevFKID = -1;
        List<string> columns = null;
        List<string> refColumns = null;

        while (reader.Read())
        {
          long objectIdChild = reader.GetInt32(1);
          string name = reader.GetString(0);
          string childColumn = reader.GetString(3);
          string tableName = reader.GetString(8);
          string refColumn = reader.GetString(4);
          string onUpdExact = reader.GetString(6);
          string onDelExecute = reader.GetString(5);
          Int64 refTableId = reader.GetInt32(2);
          long cID = reader.GetInt32(9);
          string dbName = reader.GetString(10);
          string schemaName = reader.GetString(11);
          string desc = reader.IsDBNull(12) ? string.Empty : reader.GetString(12);
          // The full name passed to FKInfo is just the current database name from DB_NAME().
          string fullName = dbName;
          string refSchemaName = DatabaseUtils.GetString(reader, 13);
          string childTablename = DatabaseUtils.GetString(reader, 7);

          if (prevFKID != cID)
          {
            prevFKID = cID;
            columns = new List<string>();
            refColumns = new List<string>();
            // Underscores in action names become spaces, e.g. SET_NULL becomes SET NULL. The
            // columns and refColumns lists created here stay current until the next constraint,
            // and later rows keep adding to them.
            FKInfo info = new FKInfo(name, columns, dbName, schemaName, 
              refTableId, tableName, refColumns, onUpdExact.Replace('_', ' '), onDelExecute.Replace('_', ' '), string.Empty, string.Empty, 
              string.Empty, desc, fullName, refSchemaName, objectIdChild, childTablename);

            List<FKInfo> infoList = fkList.ContainsKey(objectIdChild) ? fkList[objectIdChild] : null;
            if (infoList == null)
            {
              infoList = new List<FKInfo>();
              fkList[objectIdChild] = infoList;
            }
            infoList.Add(info);
          }
          // Each row adds one pair, so columns[i] matches refColumns[i] in keyno order.
          columns.Add(childColumn);
          refColumns.Add(refColumn);
        }
      }

      return fkList;
    }

    /// <summary>
    /// Returns only keys declared on objectID as the referencing table, or null when it has none.
    /// </summary>
    public List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version)
    {
      Dictionary<long, List<FKInfo>> foreignKeys = GetForeignKeys(objectID, dbID, version);
      if (foreignKeys == null || !foreignKeys.ContainsKey(objectID))
        return null;

      return foreignKeys[objectID];
    }

    /// <summary>
    /// Collects every foreign key from any table that references objectID and puts all of them in
    /// one list. Returns null, not an empty list, when nothing references the table; dbID and
    /// version are not used.
    /// </summary>
    public virtual List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
    {
      List<FKInfo> fkRefList = null;
      Dictionary<long, List<FKInfo>> fkList = DoGetForeignKeys(-1, objectID);

      if (fkList != null && fkList.Count > 0)
      {
        fkRefList = new List<FKInfo>();
        foreach (long key in fkList.Keys)
          fkRefList.AddRange(fkList[key]);
      }

      return fkRefList;
    }
  }
}
