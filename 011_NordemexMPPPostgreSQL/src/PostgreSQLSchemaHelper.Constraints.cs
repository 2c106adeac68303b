/*
 * Reads foreign keys, check constraints, triggers, sequences and views from the PostgreSQL system
 * catalogs and turns the rows into the shared info objects the schema layer uses. Most readers
 * build SQL text that can be narrowed by an object ID, where -1 means no filter, run it through
 * DataProvider, and group the rows into dictionaries keyed by table or object ID. The SingleTable
 * and single-definition methods call a bulk reader with one ID and pick out that entry, returning
 * null when it is absent. Foreign-key reading relies on GetConstraintColumns to turn column
 * numbers into names, and sequence details combine a dependency map with per-sequence settings.
 * Several procedure, function and non-ordinary view members return empty or null results without
 * querying.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.PostgreSQL
{
    /// <summary>
    /// Class to finding data specific to a PostgreSQL database.
    /// </summary>
    public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Returns foreign keys grouped by child table ID. A value other than -1 in objectID keeps
        /// only constraints defined on that table, and one in parentObjectID keeps only those
        /// referencing that table; -1 drops that filter. Returns null when GetConstraintColumns
        /// gives null, otherwise a dictionary that may be empty.
        /// </summary>
        protected virtual Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID)
        {
            Dictionary<long, List<FKInfo>> foreignKeys = null;

            // Per-table maps from column number to column name, built for foreign-key constraints;
            // the loop indexes it by both the parent and the child table ID, so both tables of
            // every returned constraint must be keys in it.
            var constraintColumns = GetConstraintColumns(objectID, "f");
            if (constraintColumns != null)
            {
                var sb = new StringBuilder();
                // The numbered column comments are the reader ordinals used below. The inner joins
                // to pg_class drop a constraint whose parent or child relation has no row, while
                // the namespace and description joins are left joins, so those values can be null
                // and are read with empty-string defaults.
                sb.AppendFormat(@"
select con.oid as ConstraintID,       -- 0
       con.conname as ConstraintName, -- 1
       con.conkey as ChildColumns,    -- 2
       con.conrelid as ChildTableID,  -- 3
       con.confrelid as ParentTableID,-- 4
       up.nspname as ParentOwner,     -- 5
       cp.relname as ParentTable,     -- 6
       con.confkey as ParentColumns,  -- 7
       con.confupdtype as OnUpdate,   -- 8
       con.confdeltype as OnDelete,   -- 9
       con.confmatchtype as MatchType,-- 10
       u.nspname as ConstraintOwner,  -- 11
       con.condeferrable,             -- 12
       con.condeferred,               -- 13
       d.description,                 -- 14
       uc.nspname as ChildOwner,      -- 15
       cc.relname as ChildTable       -- 16
  from pg_catalog.pg_constraint con
  left join pg_catalog.pg_namespace u on u.oid = con.connamespace
  left join pg_catalog.pg_description d on d.objoid = con.oid and d.objsubid = 0
  join pg_catalog.pg_class cp on cp.oid = con.confrelid
  left join pg_catalog.pg_namespace up on up.oid = cp.relnamespace
  join pg_catalog.pg_class cc on cc.oid = con.conrelid
  left join pg_catalog.pg_namespace uc on uc.oid = cc.relnamespace
 where lower(contype) = '{0}'
", "f");
                // Each filter extends the where clause of the base query, so passing both IDs
                // returns only keys from objectID's table that point at parentObjectID's table.
                if (objectID > -1)
                    sb.AppendFormat(" and con.conrelid = {0}", objectID);
                if (parentObjectID > -1)
                    sb.AppendFormat(" and con.confrelid = {0}", parentObjectID);
                using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text, null))
                {
                    foreignKeys = new Dictionary<long, List<FKInfo>>();
                    // Holds the OID of the previous row's constraint; a row with the same OID as
                    // the row before it is skipped, so adjacent duplicates produce a single
                    // FKInfo.
                    var curKeyID = -1L;
                    while (reader.Read())
                    {
                        long subID = DatabaseUtils.GetLong(reader, 0, -1L);
                        string name = reader.GetString(1);
                        // conkey and confkey are smallint arrays of attribute numbers, and the
                        // same position in both arrays pairs a child column with the parent column
                        // it references.
                        List<short> childColumns = DatabaseUtils.GetShortArray(reader, 2, null);
                        long childTableID = DatabaseUtils.GetLong(reader, 3, -1L);
                        long parentTableID = DatabaseUtils.GetLong(reader, 4, -1L);
                        var parentOwner = DatabaseUtils.GetString(reader, 5, string.Empty);
                        var parentTable = reader.GetString(6);
                        List<short> parentColumns = DatabaseUtils.GetShortArray(reader, 7, null);
                        var onUpdate = GetFKAction(DatabaseUtils.GetString(reader, 8, string.Empty));
                        var onDelete = GetFKAction(DatabaseUtils.GetString(reader, 9, string.Empty));
                        var matchType = GetMatchType(DatabaseUtils.GetString(reader, 10, string.Empty));
                        var constraintOwner = DatabaseUtils.GetString(reader, 11, string.Empty);
                        var isDeferrable = DatabaseUtils.GetBool(reader, 12, false);
                        var isDeferred = DatabaseUtils.GetBool(reader, 13, false);
                        var description = DatabaseUtils.GetString(reader, 14, string.Empty);
                        var childOwner = DatabaseUtils.GetString(reader, 15, string.Empty);
                        var childTable = DatabaseUtils.GetString(reader, 16, string.Empty);
                        var body = string.Empty;

                        if (curKeyID != subID)
                        {
                            curKeyID = subID;
                            var parentColumnsNames = new List<string>();
                            var chilrenColumnsNames = new List<string>();
                            // Turns attribute numbers into names in array order, e.g. confkey
                            // {1,3} with the parent map {1:id, 3:code} gives [id, code]; the child
                            // list is built the same way from conkey, so the two name lists stay
                            // paired by position.
                            Dictionary<short, string> columnsNames = constraintColumns[parentTableID];
                            foreach (short column in parentColumns) parentColumnsNames.Add(columnsNames[column]);
                            columnsNames = constraintColumns[childTableID];
                            foreach (short column in childColumns) chilrenColumnsNames.Add(columnsNames[column]);

                            // GetDeferrable and GetDeferred turn the condeferrable and condeferred
                            // flags into the values FKInfo takes; body stays empty because the
                            // query reads no constraint text.
                            var fkInfo = new FKInfo(name, chilrenColumnsNames, body, parentOwner, parentTableID, parentTable, parentColumnsNames, onUpdate,
                                                    onDelete, matchType, GetDeferrable(isDeferrable), GetDeferred(isDeferred), description, string.Empty, childOwner, childTableID, childTable);

                            // Appends to the child table's list, creating it on first use, so a
                            // table with two foreign keys ends up with one entry holding both.
                            List<FKInfo> fki;
                            if (foreignKeys.ContainsKey(childTableID))
                                fki = foreignKeys[childTableID];
                            else
                                fki = new List<FKInfo>();
                            fki.Add(fkInfo);
                            foreignKeys[childTableID] = fki;
                        }
                    }
                }
            }
            return foreignKeys;
        }

        /// <summary>
        /// Picks objectID's list out of the GetForeignKeys result, returning null when that result
        /// is null or holds no foreign keys for the table.
        /// </summary>
        public virtual List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version)
        {
            var result = GetForeignKeys(objectID, dbID, version);
            if (result == null || !result.ContainsKey(objectID))
                return null;
            return result[objectID];
        }

        /// <summary>
        /// Finds keys in other tables that point at objectID by filtering on the parent side only,
        /// then flattens the per-child-table lists into one list. Returns null rather than an empty
        /// list when nothing references the table; dbID and version are not used.
        /// </summary>
        public virtual List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            List<FKInfo> fKInfos = null;
            Dictionary<long, List<FKInfo>> foreignKeys = DoGetForeignKeys(-1L, objectID);
            if (foreignKeys != null && foreignKeys.Count > 0)
            {
                fKInfos = new List<FKInfo>();
                foreach (long childTableID in foreignKeys.Keys)
                    fKInfos.AddRange(foreignKeys[childTableID]);
            }
            return fKInfos;
        }

        /// <summary>
        /// Bit tests on pg_trigger.tgtype: 1 row-level, 2 BEFORE, 4 INSERT, 16 UPDATE, with 8 and
        /// 32 tested further down. For example tgtype 23 (1+2+4+16) is a row-level BEFORE trigger
        /// on INSERT and UPDATE.
        /// </summary>
        protected bool IsRowTrigger(int trigger)
        {
            return (((byte)(trigger & 1) != 0));
        }

        protected bool IsBeforeTrigger(int trigger)
        {
            return (((byte)(trigger & 2) != 0));
        }

        protected bool IsInsertTrigger(int trigger)
        {
            return (((byte)(trigger & 4) != 0));
        }

        protected bool IsUpdateTrigger(int trigger)
        {
            return (((byte)(trigger & 16) != 0));
        }

        /// <summary>
        /// IsDeleteUpdate tests the DELETE bit (8) and IsTruncateUpdate the TRUNCATE bit (32).
        /// </summary>
        protected bool IsDeleteUpdate(int trigger)
        {
            return (((byte)(trigger & 8) != 0));
        }

        protected bool IsTruncateUpdate(int trigger)
        {
            return (((byte)(trigger & 32) != 0));
        }

        /// <summary>
        /// Lists events in INSERT, UPDATE, DELETE order whatever the bit order, e.g. tgtype 28
        /// (4+8+16) gives INSERT, UPDATE, DELETE; a type with none of those three bits gives an
        /// empty list.
        /// </summary>
        protected List<string> GetTriggerActions(int trigger)
        {
            var l = new List<string>();
            if (IsInsertTrigger(trigger)) l.Add("INSERT");
            if (IsUpdateTrigger(trigger)) l.Add("UPDATE");
            if (IsDeleteUpdate(trigger)) l.Add("DELETE");
            return l;
        }

        /// <summary>
        /// Returns triggers grouped by table ID, with -1 meaning all tables. includeBody picks
        /// between pg_get_triggerdef and an empty literal, so the server only builds definitions
        /// when they are asked for; databaseID and version are not used.
        /// </summary>
        public virtual Dictionary<long, List<TriggerInfo>> GetTriggers(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            Dictionary<long, List<TriggerInfo>> result = null;
            var where = string.Empty;
            if (objectID != -1L)
                where = string.Format("and t.tgrelid = {0}", objectID);

            var bodyColumn = !includeBody ? "''" : "pg_get_triggerdef(t.oid)";
            // The left join to pg_depend with deptype 'i' plus the objid-is-null test keeps only
            // triggers with no internal dependency, which leaves out those the server created
            // itself. Ordering by table and then trigger OID is what lets the loop group rows by
            // watching for a change of table ID.
            var sql = string.Format(@"
select t.oid as TriggerID,       -- 0
       t.tgrelid as TableID,     -- 1
       t.tgname as TriggerName,  -- 2
       t.tgtype as Conditions,   -- 3
       t.tgenabled as IsEnabled, -- 4
       p.proname as FuntionName, -- 5
       d.description,            -- 6
       {1} as Body  -- 7
  from pg_catalog.pg_trigger t
  left join pg_catalog.pg_depend dep on dep.objid = t.oid and dep.deptype = 'i'
  join pg_catalog.pg_proc p on p.oid = t.tgfoid
  left join pg_catalog.pg_description d on d.objoid = t.oid and d.objsubid = 0
 where dep.objid is null -- excluded auto-created triggers
   {0}
 order by t.tgrelid, t.oid", where, bodyColumn);

            using (IDataReader reader = DataProvider.ExecuteReader(sql))
            {
                result = new Dictionary<long, List<TriggerInfo>>();

                List<TriggerInfo> triggers = null;
                TriggerInfo trigger = null;
                var curTableID = -1L;
                var curTriggerID = -1L;
                while (reader.Read())
                {
                    long id = DatabaseUtils.GetLong(reader, 0, -1L);
                    long tableID = DatabaseUtils.GetLong(reader, 1, -1L);
                    string name = reader.GetString(2);
                    short type = DatabaseUtils.GetShort(reader, 3, -1);
                    // tgenabled is boolean before 8.3 and "char" since (O, R, A enabled; D disabled).
                    object enabled = reader.GetValue(4);
                    // A boolean value is used as is; otherwise every char except D counts as
                    // enabled.
                    bool isEnabled = enabled is bool ? (bool)enabled : !"D".Equals(enabled.ToString());
                    var functionName = DatabaseUtils.GetString(reader, 5, string.Empty);
                    var description = DatabaseUtils.GetString(reader, 6, string.Empty);
                    string body = includeBody ? DatabaseUtils.GetString(reader, 7, string.Empty) : string.Empty;
                    var enabledFor = string.Empty;

                    // A new table ID starts a new list. Because rows arrive ordered by table, each
                    // table is stored once, and resetting curTriggerID stops the first trigger of
                    // the next table from matching the last one of the previous table.
                    if (curTableID != tableID)
                    {
                        triggers = new List<TriggerInfo>();
                        result[tableID] = triggers;
                        curTableID = tableID;
                        curTriggerID = -1;
                    }

                    // A row repeating the previous trigger OID adds its body text to the existing
                    // TriggerInfo instead of creating a second entry.
                    if (id != curTriggerID)
                    {
                        var actionsList = GetTriggerActions(type);
                        // Timing is BEFORE when bit 2 is set, otherwise AFTER; enabledFor stays
                        // empty.
                        trigger = new TriggerInfo(id, enabledFor, string.Empty, name, description,
                            IsBeforeTrigger(type) ? "BEFORE" : "AFTER", false, body, actionsList, IsRowTrigger(type),
                            isEnabled, functionName);
                        triggers.Add(trigger);
                        curTriggerID = id;
                    }
                    else
                        trigger.Body += body;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the trigger query for objectID only and returns that table's list, or null when the
        /// table has no triggers.
        /// </summary>
        public virtual List<TriggerInfo> GetTriggersSingleTable(long objectID, long databaseID, bool includeBody, VersionInfo version)
        {
            var result = GetTriggers(objectID, databaseID, includeBody, version);
            if (result == null || !result.ContainsKey(objectID))
                return null;
            return result[objectID];
        }

        /// <summary>
        /// Returns check constraints grouped by table ID, with -1 meaning all tables. ColumnName is
        /// the name of the single constrained column only when conkey has exactly one element; for
        /// multi-column checks it is NULL and read with an empty-string default. The definition
        /// text comes from con.consrc.
        /// </summary>
        public virtual Dictionary<long, List<CheckConstraintInfo>> GetCheckConstraints(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<CheckConstraintInfo>> result = null;
            var where = string.Empty;
            if (objectID != -1L)
                where = string.Format("and con.conrelid = {0}", objectID);

            var sql = string.Format(
@"
select con.oid as ConstraintID,
       con.conrelid as TableID,
       con.conname as ConstraintName,
       case array_upper(con.conkey, 1) when 1 then a.attname else NULL::text end as ColumnName,
       con.consrc as Definition,
       d.description
  from pg_catalog.pg_constraint con
  left join pg_catalog.pg_description d on d.objoid = con.oid and d.objsubid = 0
  left join pg_catalog.pg_attribute a on a.attrelid = con.conrelid and a.attnum = con.conkey[1]
 where lower(con.contype) = 'c'
 {0}", where);
            using (var reader = DataProvider.ExecuteReader(sql))
            {
                result = new Dictionary<long, List<CheckConstraintInfo>>();
                while (reader.Read())
                {
                    long cheksID = DatabaseUtils.GetLong(reader, 0, -1L);
                    long objID = DatabaseUtils.GetLong(reader, 1, -1L);
                    var cheksName = DatabaseUtils.GetValueFromReader(reader, 2, string.Empty).ToString();
                    var columnName = DatabaseUtils.GetValueFromReader(reader, 3, string.Empty).ToString();
                    var definition = DatabaseUtils.GetValueFromReader(reader, 4, string.Empty).ToString();
                    var description = DatabaseUtils.GetValueFromReader(reader, 5, string.Empty).ToString();

                    var newSubObject = new CheckConstraintInfo(cheksID, cheksName, description, columnName, definition);

                    List<CheckConstraintInfo> subObjects;
                    // Looks the table up for every row, so unlike the trigger reader it needs no
                    // ordering; a list is created on the first check of each table.
                    if (result.ContainsKey(objID) && result[objID] != null)
                    {
                        subObjects = result[objID];
                    }
                    else
                    {
                        subObjects = new List<CheckConstraintInfo>();
                        result[objID] = subObjects;
                    }
                    subObjects.Add(newSubObject);
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the check-constraint query for objectID and returns that table's list, or null when
        /// it has none.
        /// </summary>
        public virtual List<CheckConstraintInfo> GetCheckConstraintsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<CheckConstraintInfo>> subObjectsDict = GetCheckConstraints(objectID, databaseID, version);
            if (subObjectsDict == null || !subObjectsDict.ContainsKey(objectID))
                return null;
            return subObjectsDict[objectID];
        }

        /// <summary>
        /// Copies ID, owner, schema, name and description of each sequence from GetDBObjects with
        /// NodeKind.Sequence; GetSequenceDetails fills in the settings later. Returns an empty
        /// list, never null.
        /// </summary>
        public virtual List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
        {
            var result = new List<SequenceInfo>();
            var seqList = GetDBObjects(dbID, NodeKind.Sequence, string.Empty, string.Empty, false, version);
            if (seqList != null)
            {
                foreach (var seq in seqList)
                {
                    result.Add(new SequenceInfo(seq.ID, seq.Owner, seq.Schema, seq.Name, seq.Description));
                }
            }
            return result;
        }

        /// <summary>
        /// Maps a sequence OID to the table column it depends on, using pg_depend rows whose objid
        /// is a relation of kind S. The object is built from table name, schema and column, and
        /// GetSequenceDetails reads them back as Owner, Schema and Name. If one sequence has
        /// several such rows, the last one read wins.
        /// </summary>
        protected Dictionary<long, OwnedNamedObject> GetSequenceDependencies()
        {
            var dependencies = new Dictionary<long, OwnedNamedObject>();
            const string sql = @"
select d.objid as ""Sequence ID"",
       c.relname as ""Table"",
       a.attname as ""Column"",
       u.nspname as ""Schema""
  from pg_catalog.pg_depend d
  join pg_catalog.pg_class c on c.oid = d.refobjid
  join pg_catalog.pg_attribute a on a.attrelid = c.oid and a.attnum = d.refobjsubid
  join pg_catalog.pg_namespace u on u.oid = c.relnamespace
 where d.objid in (select oid from pg_catalog.pg_class where relkind = 'S')";
            using (var reader = DataProvider.ExecuteReader(sql))
            {
                while (reader.Read())
                {
                    long sequenceId = DatabaseUtils.GetLong(reader, 0, -1L);
                    var tableName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    var columnName = DatabaseUtils.GetString(reader, 2, string.Empty);
                    var schemaName = DatabaseUtils.GetString(reader, 3, string.Empty);
                    dependencies[sequenceId] = new OwnedNamedObject(tableName, schemaName, columnName);
                }
            }
            return dependencies;
        }

        /// <summary>
        /// Fills the settings of each SequenceInfo in infos in place, matching result rows back by
        /// the OID in column 0. Returns true once the query has run, or at once when there is
        /// nothing to query.
        /// </summary>
        public virtual bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
        {
            bool result = false;
            Dictionary<long, OwnedNamedObject> deps = GetSequenceDependencies();
            var sb = new StringBuilder();
            // Builds one statement that reads every sequence relation at once. Two sequences give
            // "select 11::bigint,* from s.a union all select 12::bigint,* from s.b", so each row
            // carries its oid in column 0.
            // Since PostgreSQL 10 a sequence relation holds only last_value, log_cnt and is_called;
            // the settings come from pg_sequences under the old column names instead.
            if (version != null && version.Major >= 10 && infos.Count > 0)
                sb.Append(@"select c.oid::bigint, s.sequencename as sequence_name, coalesce(s.last_value, s.start_value) as last_value,
       s.min_value, s.max_value, s.increment_by, s.cache_size as cache_value, s.cycle as is_cycled
  from pg_catalog.pg_sequences s
  join pg_catalog.pg_namespace n on n.nspname = s.schemaname
  join pg_catalog.pg_class c on c.relnamespace = n.oid and c.relname = s.sequencename");
            else
            foreach (SequenceInfo info in infos)
            {
                // Every select after the first is joined to the one before with union all.
                if (sb.Length > 0)
                {
                    sb.Append("union all").AppendLine();
                }
                sb.AppendFormat("select {0}::bigint,* from {1}", info.ID, info.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer())).AppendLine();
            }

            // With an empty infos list there is no statement to run (the driver refuses an empty one).
            if (sb.Length == 0)
                return true;
            // On version 10 and later the query returns every sequence in pg_sequences, not just
            // those in infos.
            using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString()))
            {
                result = true;
                while (reader.Read())
                {
                    long id = DatabaseUtils.GetLong(reader, 0, -1L);
                    var sequenceName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    // Settings are read by column name, so both the sequence-relation columns and
                    // the pg_sequences aliases match; 1, or long.MaxValue for max_value, are the
                    // defaults passed to DatabaseUtils.
                    var lastValue = DatabaseUtils.GetLong(reader, "last_value", 1);
                    var minValue = DatabaseUtils.GetLong(reader, "min_value", 1);
                    var maxValue = DatabaseUtils.GetLong(reader, "max_value", long.MaxValue);
                    var incrementBy = DatabaseUtils.GetInt(reader, "increment_by", 1);
                    int cacheCount = DatabaseUtils.GetInt(reader, "cache_value", 1);
                    bool isCycled = DatabaseUtils.GetBool(reader, "is_cycled", false);
                    // Linear search per row; rows with no matching info, such as extra sequences
                    // from pg_sequences, are skipped.
                    SequenceInfo info = infos.FirstOrDefault(s => s.ID == id);
                    if (info != null)
                    {
                        OwnedNamedObject dep = null;
                        deps.TryGetValue(id, out dep);
                        info.Name = sequenceName;
                        info.MinValue = minValue;
                        info.MaxValue = maxValue;
                        info.IncrementBy = incrementBy;
                        // StartWith gets the current last value rather than the original start, so
                        // a sequence created from this info continues from where it stood; on
                        // version 10+ a never-used sequence has a null last_value and falls back
                        // to start_value through the coalesce.
                        info.StartWith = lastValue;
                        info.CacheCount = cacheCount;
                        info.Cycle = isCycled;
                        // Dependency fields are set only for sequences found in the dependency
                        // map.
                        if (dep != null)
                        {
                            info.DependsOnSchema = dep.Schema;
                            info.DependsOnTable = dep.Owner;
                            info.DependsOnColumn = dep.Name;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns views keyed by OID, with -1 meaning all views, each body taken from
        /// pg_get_viewdef in pretty-printed form. greater64k is only cleared and never filled, so
        /// every definition lands in the returned dictionary whatever its length.
        /// </summary>
        public virtual Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            Dictionary<long, ViewInfo> viewDefinitions = null;
            if (greater64k != null) greater64k.Clear();
            var where = objectID != -1L ? string.Format("and c.oid = {0}", objectID) : string.Empty;
            var sql = string.Format(
@"
select c.oid as ViewID,         -- 0
       c.relname as Name,       -- 1
       u.nspname as ViewSchema, -- 2
       pg_get_viewdef(c.oid, true), -- 3
       uo.rolname as ObjectOwner -- 4
  from pg_catalog.pg_class c 
  join pg_catalog.pg_namespace u on u.oid = c.relnamespace
  join pg_catalog.pg_roles uo on uo.oid = c.relowner
 where c.relkind = 'v'
   {0}", where);
            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                viewDefinitions = new Dictionary<long, ViewInfo>();

                while (reader.Read())
                {
                    long viewId = DatabaseUtils.GetLong(reader, 0, -1L);
                    string viewName = reader.GetString(1);
                    string owner = reader.GetString(4);
                    string viewSchema = reader.GetString(2);
                    string body = reader.GetString(3);

                    var viewInfo = new ViewInfo(viewId, owner, viewSchema, viewName, body);
                    // IsSystem is decided from the schema name alone.
                    viewInfo.IsSystem = IsSystemSchema(viewSchema);
                    viewDefinitions[viewId] = viewInfo;
                }
            }
            return viewDefinitions;
        }

        /// <summary>
        /// Runs the view query for one OID and returns its entry or null; isGreater64k stays false
        /// and the side dictionary is discarded.
        /// </summary>
        public virtual ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            var greater64kP = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> viewDefinitions = GetViewDefinitions(objectID, databaseID, ref greater64kP);
            if (viewDefinitions == null || !viewDefinitions.ContainsKey(objectID))
                return null;
            return viewDefinitions[objectID];
        }

        /// <summary>
        /// Returns an empty dictionary without querying, and leaves greater64k as passed in.
        /// </summary>
        public virtual Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return new Dictionary<long, ViewInfo>();
        }

        /// <summary>
        /// Returns null with isGreater64k false, without querying.
        /// </summary>
        public virtual ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary without querying, as the materialized-view reader does.
        /// </summary>
        public virtual Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return new Dictionary<long, ViewInfo>();
        }

        public virtual ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary without querying; the single-definition method below returns
        /// null.
        /// </summary>
        public virtual Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return new Dictionary<long, ViewInfo>();
        }

        public virtual ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            return null;
        }

        /// <summary>
        /// Returns null without querying; callers must allow for null here, where the
        /// system-procedure readers give empty collections.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        public virtual List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        /// <summary>
        /// Returns null and sets the out parameter to null.
        /// </summary>
        public virtual ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Returns an empty dictionary, not null, and leaves spsGreater64k as passed in.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetSystemSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return new Dictionary<long, ProcedureInfo>();
        }

        /// <summary>
        /// Returns an empty list, not null.
        /// </summary>
        public virtual List<ProcedureInfo> GetSystemSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return new List<ProcedureInfo>();
        }

        public virtual ProcedureInfo GetSystemSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// The scalar-function readers return null without querying, including the system variants,
        /// and set any out parameter to null.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        public virtual List<ProcedureInfo> GetScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        public virtual ProcedureInfo GetScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        public virtual Dictionary<long, ProcedureInfo> GetSystemScalarFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        public virtual List<ProcedureInfo> GetSystemScalarFunctions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            return null;
        }

        public virtual ProcedureInfo GetSystemScalarFunction(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            greater64kSPInfo = null;
            return null;
        }

        /// <summary>
        /// Returns null without querying.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetTableFunctions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            return null;
        }
    }
}
