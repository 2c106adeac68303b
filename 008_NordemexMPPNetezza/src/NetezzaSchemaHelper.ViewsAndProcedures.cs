/*
 * Reads Netezza catalog metadata for foreign keys, sequences, views and stored procedures. It
 * builds SQL text against the _V_ system views, runs it through DataProvider, and maps each reader
 * row into an FKInfo, SequenceInfo, ViewInfo or ProcedureInfo. Foreign-key rows are grouped into
 * constraints as they stream in, and that grouping depends on the query's ordering. View and
 * procedure source is fetched in two 32000-character chunks; objects whose text exceeds 64000
 * characters come from a second query into a separate dictionary without their text. The
 * single-object methods call the dictionary methods and pick the entry by object ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Statistics Management Functions

        #region Foreign Keys

        /// <summary>
        /// Builds the foreign-key query and returns constraints keyed by the referencing table's
        /// object ID. Pass -1 for objectID or parentObjectID to leave that side unfiltered. The {0}
        /// slot becomes the literal current_db when dbID equals CurrentDB, and the numeric ID
        /// otherwise.
        /// </summary>
        private Dictionary<long, List<FKInfo>> DoGetForeignKeys(long objectID, long parentObjectID, long dbID)
        {
            Dictionary<long, List<FKInfo>> result = null;

            var sb = new StringBuilder();
            // Both joins map a table or its base table to an OBJID. r matches the referenced (PK)
            // side and r1 matches the referencing side. Placeholders {1} and {2} pick schema
            // columns or owner columns depending on SupportsSchema.
            sb.AppendFormat(@"
select r1.OBJID, k.CONSTRAINTNAME, k.ATTNAME, k.PKDATABASE, k.{1}, 
  k.PKRELATION, k.PKATTNAME, k.UPDT_TYPE, k.DEL_TYPE, k.MATCH_TYPE, k.""DEFERRABLE"", k.DEFERRED, r.OBJID, k.CONSTR_OID,
  k.DATABASE, k.{2}, k.RELATION
  from _V_RELATION_KEYDATA k
  join 
  (
    SELECT objid, nvl(base_table, objid) as base_table
      FROM _V_OBJ_RELATION
     WHERE upper(tabletype) = 'TABLE'
  ) r on r.BASE_TABLE = k.PKOBJID
  join 
  (
    SELECT objid, nvl(base_table, objid) as base_table
      FROM _V_OBJ_RELATION
     WHERE upper(tabletype) = 'TABLE'
  ) r1 on r1.BASE_TABLE = k.OBJID
 where k.OBJDB = {0} 
   and (k.CONTYPE = 'F' or k.CONTYPE = 'f')", dbID == CurrentDB ? "current_db" : dbID.ToString(), SupportsSchema ? "PKSCHEMA" : "PKOWNER", SupportsSchema ? "SCHEMA" : "OWNER");
            // A non-negative objectID keeps only keys declared on that referencing table.
            if (objectID > -1)
            {
                sb.AppendFormat(" and r1.OBJID = {0}", objectID);
            }
            // Any value other than -1 keeps only keys that point at that referenced table, which
            // is how GetReferencingForeignKeys finds incoming keys.
            if (parentObjectID != -1)
            {
                sb.AppendFormat(" and r.OBJID = {0}", parentObjectID);
            }
            // This ordering keeps all rows of one constraint adjacent and in column-sequence
            // order. The grouping in DoGetForeignKeys(string) relies on it.
            sb.Append(" order by r1.OBJID, k.CONSTR_OID, k.CONSEQ");

            string sql = sb.ToString();
            try
            {
                result = DoGetForeignKeys(sql);
            }
            catch
            {
                // If the first query throws for any reason, the same query is rebuilt with
                // lower-case identifiers and run once more. An exception from this second attempt
                // is not caught here and reaches the caller.
                sb.Remove(0, sb.Length);
                sb.AppendFormat(@"
select r1.objid, k.constraintname, k.attname, k.pkdatabase, k.{1}, 
  k.pkrelation, k.pkattname, k.updt_type, k.del_type, k.match_type, k.""deferrable"", k.deferred, r.objid, k.constr_oid,
  k.database, k.{2}, k.relation
  from _v_relation_keydata k
  join 
  (
    select objid, nvl(base_table, objid) as base_table
      from _v_obj_relation
     where upper(tabletype) = 'TABLE'
  ) r on r.base_table = k.pkobjid
  join 
  (
    select objid, nvl(base_table, objid) as base_table
      from _v_obj_relation
     WHERE upper(tabletype) = 'TABLE'
  ) r1 on r1.base_table = k.objid
 where k.objdb = {0} 
   and (k.contype = 'F' or k.contype = 'f')", dbID == CurrentDB ? "current_db" : dbID.ToString(), SupportsSchema ? "pkschema" : "pkowner", SupportsSchema ? "schema" : "owner");
                if (objectID > -1)
                {
                    sb.AppendFormat(" and r1.objid = {0}", objectID);
                }
                if (parentObjectID != -1)
                {
                    sb.AppendFormat(" and r.objid = {0}", parentObjectID);
                }
                sb.Append(" order by r1.objid, k.constr_oid, k.conseq");

                sql = sb.ToString();
                if (sql.Length > 0)
                {
                    result = DoGetForeignKeys(sql);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the query and returns a dictionary, empty when no rows come back. Each entry is
        /// keyed by column 0 and holds that table's constraints in query order.
        /// </summary>
        private Dictionary<long, List<FKInfo>> DoGetForeignKeys(string sql)
        {
            Dictionary<long, List<FKInfo>> result = null;
            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                result = new Dictionary<long, List<FKInfo>>();
                // Tracks the constraint currently being filled, so that consecutive rows sharing a
                // CONSTR_OID merge into one FKInfo.
                long currentConstrOID = -1;
                List<string> srcFields = null;
                List<string> refFields = null;

                while (reader.Read())
                {
                    long id = reader.GetInt32(0);
                    string name = reader.GetString(1);
                    string srcField = reader.GetString(2);
                    string refDatabase = reader.GetString(3);
                    string refSchema = reader.GetString(4);
                    string refTable = reader.GetString(5);
                    string refField = reader.GetString(6);
                    string updateTypeStr = reader.GetString(7);
                    string deleteTypeStr = reader.GetString(8);
                    string matchTypeStr = reader.GetString(9);
                    string deferrable = reader.GetString(10);
                    string deferred = reader.GetString(11);
                    long refID = reader.GetInt32(12);
                    long constrOID = reader.GetInt32(13);
                    string srcDatabase = DatabaseUtils.GetString(reader, 14, String.Empty);
                    string srcSchema = DatabaseUtils.GetString(reader, 15, String.Empty);
                    string srcTable = DatabaseUtils.GetString(reader, 16, String.Empty);

                    // A new constraint OID starts a fresh FKInfo. Its two field lists are handed
                    // to the constructor and then filled by this and later rows. For example, two
                    // rows with OID 500 for columns a and b produce one FKInfo with two entries in
                    // each list.
                    if (currentConstrOID != constrOID)
                    {
                        currentConstrOID = constrOID;

                        srcFields = new List<string>();
                        refFields = new List<string>();

                        FKInfo fkInfo = new FKInfo(name, refFields, refDatabase,
                                                   refSchema, refID,
                                                   refTable, srcFields, updateTypeStr,
                                                   deleteTypeStr, matchTypeStr, deferrable, deferred,
                                                   String.Empty, srcDatabase, srcSchema, id, srcTable);

                        // Creates the per-table list on first use, so a table with several
                        // constraints gets one list holding all of them.
                        var resultItem = result.ContainsKey(id) ? result[id] : null;
                        if (resultItem == null)
                        {
                            resultItem = new List<FKInfo>();
                            result[id] = resultItem;
                        }
                        resultItem.Add(fkInfo);
                    }

                    srcFields.Add(refField);
                    refFields.Add(srcField);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when no foreign keys were found for the table, rather than an empty list.
        /// </summary>
        public List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version)
        {
            Dictionary<long, List<FKInfo>> result = GetForeignKeys(objectID, dbID, version);
            if (result == null || !result.ContainsKey(objectID))
                return null;

            return result[objectID];
        }

        /// <summary>
        /// Passes -1 as the referencing filter and this object as the referenced table. It then
        /// flattens the per-table lists into one list, or returns null when nothing references the
        /// table.
        /// </summary>
        public virtual List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            List<FKInfo> resultList = null;
            Dictionary<long, List<FKInfo>> result = DoGetForeignKeys(-1, objectID, dbID);
            if (result != null && result.Count > 0)
            {
                resultList = new List<FKInfo>();
                foreach (long objID in result.Keys)
                {
                    resultList.AddRange(result[objID]);
                }
            }

            return resultList;
        }

        #endregion

        #region Sequences

        /// <summary>
        /// Lists the sequences of one database, ordered by owner and then name. Unlike the
        /// foreign-key query, dbID is always written as a number here.
        /// </summary>
        public List<SequenceInfo> GetSequences(long dbID, VersionInfo version)
        {
            List<SequenceInfo> result = new List<SequenceInfo>();

            var sb = new StringBuilder();
            sb.AppendFormat(@"
select OBJNAME, OBJID, DESCRIPTION, OWNER{1}
  from _v_object_data
 where UPPER(OBJTYPE) = 'SEQUENCE' and OBJDB = {0}
 order by OWNER, OBJNAME", dbID, SupportsSchema ? ", SCHEMA" : String.Empty);

            string sql = sb.ToString();

            if (sql.Length > 0)
            {
                using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
                {
                    while (reader.Read())
                    {
                        long objID = DatabaseUtils.GetLong(reader, 1, -1);
                        string name = DatabaseUtils.GetString(reader, 0, String.Empty);
                        string owner = DatabaseUtils.GetString(reader, 3, String.Empty);
                        string description = DatabaseUtils.GetString(reader, 2, String.Empty);
                        // The SCHEMA column is selected only when SupportsSchema is set; owner is
                        // the default passed for the schema value.
                        string schema = DatabaseUtils.GetString(reader, 4, owner);

                        SequenceInfo info = new SequenceInfo(objID, owner, schema, name, description);
                        result.Add(info);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs one query per sequence, selecting directly from the sequence object, and fills its
        /// start, increment, min, max, cycle and data type. The loop stops at the first sequence
        /// whose query returns no row.
        /// </summary>
        public bool GetSequenceDetails(List<SequenceInfo> infos, VersionInfo version)
        {
            bool hasDetails = false;
            List<DataTypeInfo> dataTypes = GetDataTypes();

            foreach (SequenceInfo info in infos)
            {
                // The numeric columns are cast to varchar(30) in SQL and then read through
                // DatabaseUtils.GetLong or GetInt, which use the given defaults.
                string sql = string.Format(@"
SELECT s.LAST_VALUE::varchar(30), s.INCREMENT_BY::varchar(30), s.MIN_VALUE::varchar(30), s.MAX_VALUE::varchar(30), 
       case istrue(s.IS_CYCLED) when true then 1 else 0 end as IS_CYCLED, s.DATATYPE
  FROM {0} s", info.GetQualifiedName(false, IsLowerCaseServer(), IsCaseSensitiveServer()));

                using(IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
                {
                    // hasDetails is overwritten by every query, so its final value describes only
                    // the last sequence queried.
                    hasDetails = reader.Read();

                    if (hasDetails)
                    {
                        // LAST_VALUE is stored as StartWith. StartWith, IncrementBy and MinValue
                        // each default to 1, and Cycle defaults to false.
                        info.StartWith = DatabaseUtils.GetLong(reader, 0, 1);
                        info.IncrementBy = DatabaseUtils.GetInt(reader, 1, 1);
                        info.MinValue = DatabaseUtils.GetLong(reader, 2, 1);
                        info.Cycle = DatabaseUtils.GetInt(reader, 4, 0) == 1;
                        int dataTypeID = DatabaseUtils.GetInt(reader, 5, -1);

                        // Matches the DATATYPE ID against GetDataTypes. A match supplies the type
                        // name and that type's maximum as the fallback MaxValue; without a match
                        // the fallback is 1.
                        var dataType = dataTypes.FirstOrDefault(t => t.ID == dataTypeID);
                        if (dataType != null)
                        {
                            info.DataTypeName = dataType.Name;
                            info.MaxValue = DatabaseUtils.GetLong(reader, 3,
                                                                  DataTypesHelper.GetMaxValueForDataType(dataType.Name));
                        }
                        else
                            info.MaxValue = DatabaseUtils.GetLong(reader, 3, 1);
                    }
                    else
                    {
                        break;
                    }
                }

            }

            // Returns true only when every sequence in infos returned a row. An empty list returns
            // false.
            return hasDetails;
        }

        #endregion

        #region Views

        /// <summary>
        /// Builds the view query. With greaterThan64 false it selects the definition as two
        /// 32000-character chunks plus its length and keeps views up to 64000 characters. With true
        /// it selects no definition columns and keeps only longer views.
        /// </summary>
        private string GetObtainViewsSQL(long objectID, long databaseID, string viewType, bool greaterThan64)
        {
            StringBuilder sb = new StringBuilder();
            // The requested type is compared case-insensitively. SCHEMA, when present, is the last
            // column, after the definition columns.
            sb.AppendFormat(@"
select OBJID, VIEWNAME, OWNER{0}{3} 
  from _v_view
 where UPPER(OBJTYPE) = UPPER('{2}')", 
   !greaterThan64 ? ", SUBSTRING(DEFINITION,0,32000), LENGTH(DEFINITION), SUBSTRING(DEFINITION,32000,32000)" : string.Empty,
   databaseID, viewType, SupportsSchema ? ", SCHEMA" : String.Empty);
            if (objectID > -1)
            {
                sb.AppendFormat(" AND OBJID = {0}", objectID);
            }
            // The two length conditions split the views into disjoint sets, so each view lands in
            // exactly one of the two result dictionaries.
            sb.AppendFormat(" AND LENGTH(DEFINITION) {0} 64000", greaterThan64 ? ">" : "<=");
            sb.Append(" order by objid");

            string sql = sb.ToString();
            return sql;
        }

        /// <summary>
        /// Clears the caller's large-view dictionary first. The large-view query runs only when
        /// that dictionary is non-null; passing null skips it.
        /// </summary>
        private Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, NodeKind viewType, ref Dictionary<long, ViewInfo> greater64k)
        {
            Dictionary<long, ViewInfo> result = null;
            if (greater64k != null)
                greater64k.Clear();

            // Any NodeKind not listed below falls back to the plain view type.
            string viewTypeValue = NetezzaSchemaHelper.DBView;
            switch (viewType)
            {
                case NodeKind.MaterializedView:
                    viewTypeValue = NetezzaSchemaHelper.DBMaterializedView;
                    break;
                case NodeKind.SystemView:
                    viewTypeValue = NetezzaSchemaHelper.DBSystemView;
                    break;
                case NodeKind.ManagementView:
                    viewTypeValue = NetezzaSchemaHelper.DBManagementView;
                    break;
            }

            string sql = GetObtainViewsSQL(objectID, databaseID, viewTypeValue, false);
            if (sql.Length > 0)
            {
                ReadViewsFromReader(sql, ref result, true);
                // ReadViewsFromReader assigns a new dictionary through ref, so greater64k
                // afterwards refers to that new instance, not the one that was cleared.
                if (greater64k != null)
                {
                    sql = GetObtainViewsSQL(objectID, databaseID, viewTypeValue, true);
                    if (sql.Length > 0)
                    {
                        ReadViewsFromReader(sql, ref greater64k, false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces result with a new dictionary and fills it keyed by OBJID. A repeated ID keeps
        /// the last row. Columns 3 to 5 are read only when includeDefinition is set.
        /// </summary>
        private void ReadViewsFromReader(string sql, ref Dictionary<long, ViewInfo> result, bool includeDefinition)
        {
            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                result = new Dictionary<long, ViewInfo>();
                while (reader.Read())
                {
                    long id = DatabaseUtils.GetLong(reader, 0, -1);
                    string name = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string definition = includeDefinition ? DatabaseUtils.GetString(reader, 3, String.Empty) : String.Empty;
                    // Schema is read by column name because its position changes with the
                    // definition columns; owner is the fallback.
                    string schema = DatabaseUtils.GetString(reader, @"SCHEMA", owner);
                    int dataLength = includeDefinition ? DatabaseUtils.GetInt(reader, 4, -1) : -1;
                    // Joins the second chunk only when the length passes the first chunk's size.
                    // For example, a length of 40000 gives the first 32000 characters plus the
                    // second chunk.
                    if (includeDefinition && dataLength > 32000)
                    {
                        Log.warn(@"dataLength: {0} > {1}", dataLength, 32000);
                        definition += DatabaseUtils.GetValueFromReader(reader, 5, String.Empty).ToString();
                    }
                    var info = new ViewInfo(id, owner, schema, name, definition);
                    result[id] = info;
                }
            }
        }

        /// <summary>
        /// Fetches plain views through the shared NodeKind-based method.
        /// </summary>
        public Dictionary<long, ViewInfo> GetViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return GetViewDefinitions(objectID, databaseID, NodeKind.View, ref greater64k);
        }

        /// <summary>
        /// Always passes a non-null large-view dictionary so that both queries run.
        /// </summary>
        public ViewInfo GetViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            var greater64k = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> result = GetViewDefinitions(objectID, databaseID, ref greater64k);
            ViewInfo greater64kViewInfo = null;
            // If the view is over 64000 characters, its entry from the large set, which has an
            // empty definition, is placed in the result and isGreater64k is set.
            isGreater64k = greater64k.TryGetValue(objectID, out greater64kViewInfo);
            if (isGreater64k)
            {
                result[objectID] = greater64kViewInfo;
            }
            // Returns null when the ID appears in neither query's result.
            if (result == null || !result.ContainsKey(objectID))
                return null;

            return result[objectID];
        }

        #region Materialized Views

        /// <summary>
        /// Same as GetViewDefinitions but for materialized views.
        /// </summary>
        public Dictionary<long, ViewInfo> GetMaterializedViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return GetViewDefinitions(objectID, databaseID, NodeKind.MaterializedView, ref greater64k);
        }

        /// <summary>
        /// Same lookup as GetViewDefinition, applied to materialized views.
        /// </summary>
        public ViewInfo GetMaterializedViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            var greater64k = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> result = GetMaterializedViewDefinitions(objectID, databaseID, ref greater64k);
            ViewInfo greater64kViewInfo = null;
            isGreater64k = greater64k.TryGetValue(objectID, out greater64kViewInfo);
            if (isGreater64k)
            {
                result[objectID] = greater64kViewInfo;
            }
            if (result == null || !result.ContainsKey(objectID))
                return null;

            return result[objectID];
        }

        #endregion

        #region System Views

        /// <summary>
        /// Same as GetViewDefinitions but for system views.
        /// </summary>
        public Dictionary<long, ViewInfo> GetSystemViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return GetViewDefinitions(objectID, databaseID, NodeKind.SystemView, ref greater64k);
        }

        /// <summary>
        /// Same lookup as GetViewDefinition, applied to system views.
        /// </summary>
        public ViewInfo GetSystemViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            var greater64k = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> result = GetSystemViewDefinitions(objectID, databaseID, ref greater64k);
            ViewInfo greater64kViewInfo = null;
            isGreater64k = greater64k.TryGetValue(objectID, out greater64kViewInfo);
            if (isGreater64k)
            {
                result[objectID] = greater64kViewInfo;
            }
            if (result == null || !result.ContainsKey(objectID))
                return null;

            return result[objectID];
        }

        #endregion
        #region Management Views

        /// <summary>
        /// Same as GetViewDefinitions but for management views.
        /// </summary>
        public Dictionary<long, ViewInfo> GetManagementViewDefinitions(long objectID, long databaseID, ref Dictionary<long, ViewInfo> greater64k)
        {
            return GetViewDefinitions(objectID, databaseID, NodeKind.ManagementView, ref greater64k);
        }

        /// <summary>
        /// Same lookup as GetViewDefinition, applied to management views.
        /// </summary>
        public ViewInfo GetManagementViewDefinition(long objectID, long databaseID, out bool isGreater64k)
        {
            isGreater64k = false;
            var greater64k = new Dictionary<long, ViewInfo>();
            Dictionary<long, ViewInfo> result = GetManagementViewDefinitions(objectID, databaseID, ref greater64k);
            ViewInfo greater64kViewInfo = null;
            isGreater64k = greater64k.TryGetValue(objectID, out greater64kViewInfo);
            if (isGreater64k)
            {
                result[objectID] = greater64kViewInfo;
            }
            if (result == null || !result.ContainsKey(objectID))
                return null;

            return result[objectID];
        }

        #endregion
        #endregion

        #region UDFs

        /// <summary>
        /// Returns 1 if at least one catalog object matches the type and name, ignoring case, and 0
        /// otherwise. It is an existence test, not a count. Single quotes in both inputs are
        /// doubled before they are placed in the literals.
        /// </summary>
        private int GetObjectCount(string objectType, string objectName)
        {
            int result = (int)DataProvider.ExecuteScalar(String.Format(@"
select case when exists (
select *
  from _v_object_data 
 where UPPER(OBJTYPE) = UPPER('{0}') 
   and UPPER(OBJNAME) = UPPER('{1}')
) then 1 else 0 end", SqlUtils.DoubleStringQuotes(objectType), SqlUtils.DoubleStringQuotes(objectName)), CommandType.Text, null);
            return result;
        }

        #endregion

        #endregion

        #region Tables/Views etc Management Functions

        #region Stored Procedures

        /// <summary>
        /// Stored procedures are treated as supported when the _V_PROCEDURE system view exists.
        /// </summary>
        public bool SupportsStoredProcedures()
        {
            return GetObjectCount(NetezzaSchemaHelper.DBSystemView, @"_V_PROCEDURE") > 0;
        }

        /// <summary>
        /// The version flag is checked first, and the &amp;&amp; short-circuit skips the catalog
        /// query when it is false; the same pattern is used for UDAs and shared libraries.
        /// </summary>
        public bool SupportsUDF(VersionInfo version)
        {
            return version.SupportsUDF && GetObjectCount(NetezzaSchemaHelper.DBSystemView, @"_V_FUNCTION") > 0;
        }

        public bool SupportsUDA(VersionInfo version)
        {
            return version.SupportsUDA && GetObjectCount(NetezzaSchemaHelper.DBSystemView, @"_V_AGGREGATE") > 0;
        }

        public bool SupportsSharedLibrary(VersionInfo version)
        {
            return version.SupportsSharedLibraries && GetObjectCount(NetezzaSchemaHelper.DBSystemView, @"_V_LIBRARY") > 0;
        }

        /// <summary>
        /// Returns null when stored procedures are unsupported. This check runs an extra catalog
        /// query on every call.
        /// </summary>
        public virtual Dictionary<long, ProcedureInfo> GetSPsDefinitions(long objectID, bool includeBody, ref Dictionary<long, ProcedureInfo> spsGreater64k)
        {
            Dictionary<long, ProcedureInfo> result = null;
            if (spsGreater64k != null)
                spsGreater64k.Clear();

            string sql = GetObtainSPsSQL(objectID, includeBody, false);

            // The SQL is built before the support check, but it runs only if _V_PROCEDURE exists.
            if (sql.Length > 0 && SupportsStoredProcedures())
            {
                ReadSPsFromReader(sql, ref result, includeBody);

                // The large-procedure query runs only when a dictionary was supplied and bodies
                // were requested. Without bodies there is no length filter, so the first query
                // already returns every procedure.
                if (spsGreater64k != null && includeBody)
                {
                    sql = GetObtainSPsSQL(objectID, includeBody, true);
                    if (sql.Length > 0)
                    {
                        ReadSPsFromReader(sql, ref spsGreater64k, false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds rows into result, creating it only if null, so an existing dictionary keeps its
        /// earlier entries. Columns 9 to 11 hold the body chunks and length and are read only when
        /// includeBody is set.
        /// </summary>
        private void ReadSPsFromReader(string sql, ref Dictionary<long, ProcedureInfo> result, bool includeBody)
        {
            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                if (result == null)
                {
                    result = new Dictionary<long, ProcedureInfo>();
                }

                while (reader.Read())
                {
                    long id = DatabaseUtils.GetLong(reader, 0, -1);
                    string name = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string owner = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string description = DatabaseUtils.GetString(reader, 3, string.Empty);
                    string result_type = DatabaseUtils.GetString(reader, 4, string.Empty);
                    int retargs = DatabaseUtils.GetInt(reader, 5, 0);
                    string args = DatabaseUtils.GetString(reader, 6, string.Empty);
                    string signature = DatabaseUtils.GetString(reader, 7, string.Empty);
                    bool ownerDefined = DatabaseUtils.GetInt(reader, 8, 0) == 1;
                    string definition = includeBody ? DatabaseUtils.GetString(reader, 9, String.Empty) : String.Empty;
                    int dataLength = includeBody ? DatabaseUtils.GetInt(reader, 10, -1) : -1;
                    // As with views, the second 32000-character chunk is appended only when the
                    // body length exceeds the first chunk.
                    if (includeBody && dataLength > 32000)
                    {
                        Log.warn(@"dataLength: {0} > {1}", dataLength, 32000);
                        definition += DatabaseUtils.GetString(reader, 11, String.Empty);
                    }
                    // Schema is read by name, with owner as the fallback, because its position
                    // depends on whether the body columns are present.
                    string schema = DatabaseUtils.GetString(reader, @"SCHEMA", owner);

                    var info = new ProcedureInfo(id, owner, schema, name, 
                        signature, args, retargs, result_type, description, definition, ownerDefined, false);
                    result[id] = info;
                }
            }
        }

        /// <summary>
        /// Builds the procedure query ordered by procedure name. The length split at 64000 applies
        /// only when includeBody is set.
        /// </summary>
        private string GetObtainSPsSQL(long objectID, bool includeBody, bool greaterThan64)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"
select OBJID, PROCEDURE, OWNER, DESCRIPTION, RESULT, NUMARGS, ARGUMENTS, PROCEDURESIGNATURE, 
    CASE ISTRUE(EXECUTEDASOWNER) WHEN TRUE THEN 1 ELSE 0 END{0}{1}
  from _v_procedure",
    includeBody && !greaterThan64 ? ", SUBSTRING(PROCEDURESOURCE,0,32000), LENGTH(PROCEDURESOURCE), SUBSTRING(PROCEDURESOURCE,32000,32000)" : string.Empty,
    SupportsSchema ? ", SCHEMA" : string.Empty);
            // hasWhere decides whether the length condition starts with WHERE or AND. For example,
            // objectID 42 with a body gives "WHERE OBJID = 42 AND LENGTH(PROCEDURESOURCE) <=
            // 64000".
            bool hasWhere = false;
            if (objectID > -1)
            {
                sb.AppendFormat(" WHERE OBJID = {0}", objectID);
                hasWhere = true;
            }
            if (includeBody)
            {
                sb.AppendFormat(" {0} LENGTH(PROCEDURESOURCE) {1} 64000", hasWhere ? "AND" : "WHERE", greaterThan64 ? ">" : "<=");
                hasWhere = true;
            }
            sb.Append(" order by PROCEDURE");

            string sql = sb.ToString();
            return sql;
        }

        /// <summary>
        /// Lists all procedures. Passing a null spsGreater64k skips the large-procedure query; a
        /// non-null list has those procedures appended without being cleared first.
        /// </summary>
        public List<ProcedureInfo> GetSPsDefinitions(bool includeBody, ref List<ProcedureInfo> spsGreater64k)
        {
            // The large-procedure dictionary is created only when the caller asked for that list,
            // which keeps the large query off otherwise.
            Dictionary<long, ProcedureInfo> greater64kStoredProcs = spsGreater64k == null ? null : new Dictionary<long, ProcedureInfo>();
            Dictionary<long, ProcedureInfo> storedProcs = GetSPsDefinitions(-1, includeBody, ref greater64kStoredProcs);

            List<ProcedureInfo> result = new List<ProcedureInfo>();
            if (storedProcs != null)
            {
                foreach (ProcedureInfo spInfo in storedProcs.Values)
                {
                    result.Add(spInfo);
                }
            }
            if (spsGreater64k != null)
            {
                foreach (ProcedureInfo spInfo in greater64kStoredProcs.Values)
                {
                    spsGreater64k.Add(spInfo);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the procedure only if its body is 64000 characters or less, because the first
        /// query excludes longer ones. For a longer body the return value is null and
        /// greater64kSPInfo holds its entry with an empty definition.
        /// </summary>
        public ProcedureInfo GetSPDefinition(long objectID, long databaseID, out ProcedureInfo greater64kSPInfo)
        {
            var greater64kStoredProcs = new Dictionary<long, ProcedureInfo>();
            Dictionary<long, ProcedureInfo> storedProcs = GetSPsDefinitions(objectID, true, ref greater64kStoredProcs);
            // greater64kSPInfo is set to null when the procedure is not in the large set.
            greater64kStoredProcs.TryGetValue(objectID, out greater64kSPInfo);
            if (storedProcs == null || !storedProcs.ContainsKey(objectID))
                return null;

            return storedProcs[objectID];
        }

        #endregion

        #endregion
    }
}
