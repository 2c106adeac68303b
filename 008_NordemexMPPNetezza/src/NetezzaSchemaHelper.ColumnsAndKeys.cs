/*
 * Reads the Netezza catalog views to describe a database's contents: object counts per database,
 * lists of objects of one kind, primary and unique key columns, column details and per-object
 * column counts, plus a helper that runs a set of explain statements. Each query is assembled as
 * SQL text, run through DataProvider.ExecuteReader, and its rows are folded into dictionaries
 * keyed by database ID or object ID. SupportsSchema decides whether objects are grouped and
 * filtered by schema or by owner, and version.SupportsOrganizeOn decides whether organize-on
 * columns are joined in. The key and column lookups retry with an alternate statement when the
 * first one throws, and the unique-key grouping depends on the row order set by the primary-key
 * query.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Netezza
{
    public partial class NetezzaSchemaHelper : ISchemaHelper
    {
        /// <summary>
        /// Returns a map from database ID to a DBEntityCounts holding one count per object kind and
        /// schema (or owner). A databaseID of 0 drops the filter, so every database is counted in
        /// one pass.
        /// </summary>
        public virtual Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
        {
            var map = new Dictionary<long, DBEntityCounts>();
            // OBJDB 0 is folded into database 1 before grouping, so objects reported with database
            // 0 are counted under database 1. The fourth column is SCHEMAID when schemas are
            // supported and OBJOWNER otherwise. The filter compares against the DBID alias, so it
            // applies to the folded value.
            string cmd = string.Format(SupportsSchema ? @"
select case OBJDB when 0 then 1 else OBJDB end as DBID, OBJTYPE, count(1), SCHEMAID
  from _v_object_data
 {0}
 group by DBID, OBJTYPE, SCHEMAID;" : @"
select case OBJDB when 0 then 1 else OBJDB end as DBID, OBJTYPE, count(1), OBJOWNER
  from _v_object_data
 {0}
 group by DBID, OBJTYPE, OBJOWNER;",
            databaseID == 0 ? string.Empty : "where DBID = " + databaseID.ToString());

            using (IDataReader rdr = DataProvider.ExecuteReader(cmd, CommandType.Text, new IDataParameter[0]))
            {
                while (rdr.Read())
                {
                    long dbId = DatabaseUtils.GetInt(rdr, 0, 0);
                    string objTypeStr = DatabaseUtils.GetValueFromReader(rdr, 1, string.Empty).ToString();
                    // The textual OBJTYPE is mapped to a NodeKind here, so the counts are keyed by
                    // tree node kind rather than by the catalog's type string.
                    NodeKind objType = GetNodeKindForDBEntity(objTypeStr);
                    int cnt = DatabaseUtils.GetInt(rdr, 2, 0);
                    // This holds a schema ID or an owner ID depending on which query ran. Both are
                    // read with GetInt and widened to long.
                    long ownerId = DatabaseUtils.GetInt(rdr, 3, 0);

                    DBEntityCounts dec = null;
                    // The first row seen for a database creates its DBEntityCounts. Later rows for
                    // the same database add their (kind, owner, count) triple to that same entry.
                    if (!map.TryGetValue(dbId, out dec))
                    {
                        dec = new DBEntityCounts();
                        map[dbId] = dec;
                    }
                    dec.Add(objType, ownerId, cnt);
                }
            }

            return map;
        }

        /// <summary>
        /// Runs every template in ExplainStatements against the given SQL on a new provider built
        /// from the connection string. The first table of each result is collected into one DataSet
        /// in template order. The provider is disposed when the loop ends.
        /// </summary>
        public static DataSet GetExplainQuery(string connectionString, string sql)
        {
            DataSet explainResult = new DataSet();
            using (var dataProvider = Utilities.CreateDataProvider(connectionString, Utilities.Log))
            {
                // The configured query timeout is applied to this provider, because it is created
                // here rather than taken from the instance's DataProvider.
                dataProvider.CommandTimeout = BaseConfig.Cfg.QueryTimeout;

                // Trailing spaces, CR, LF and semicolons are stripped so the statement can be
                // embedded in each template. For example, "select * from t;\r\n" becomes "select *
                // from t".
                sql = sql.TrimEnd(' ', '\r', '\n', ';');
                for (int i = 0; i < ExplainStatements.Length; i++)
                {
                    var explainDs = new DataSet();
                    String explainQuery = String.Format(ExplainStatements[i], sql);
                    dataProvider.FillDataset(explainQuery, CommandType.Text, explainDs, -1, null);
                    // The loop stops at the first template that yields no table. Later templates
                    // are then not run, and the tables gathered so far are returned.
                    if (explainDs.Tables.Count <= 0)
                        break;
                    var table = explainDs.Tables[0];
                    // A DataTable can belong to only one DataSet, so the table is detached from
                    // explainDs before it is added to explainResult.
                    explainDs.Tables.RemoveAt(0);
                    // make sure the table name is unique
                    table.TableName += i.ToString();
                    explainResult.Tables.Add(table);
                } // for 
            } // using

            return explainResult;
        } // GetExplainQuery

        #region DB Objects

        /// <summary>
        /// Lists the objects of one NodeKind, optionally filtered by database, name mask and owner
        /// or schema mask, ordered by owner or schema and then by name. When getColumnCounts is
        /// set, it attaches column, distribute-on and organize-on counts from a second query. A
        /// failure in that second step is logged and the list is still returned.
        /// </summary>
        protected virtual List<DBObjectInfo> GetDBObjects(long databaseID, NodeKind objType, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            List<DBObjectInfo> res = null;
            string objCatType = GetDBEntityForNodeKind(objType);

            var sb = new StringBuilder();
            // The column order is OBJNAME, OBJID, DESCRIPTION, OWNER, then SCHEMA only when
            // schemas are supported, then OBJTYPE. Because OBJTYPE's position shifts, it is read
            // by name below. The type list comes from GetDBEntityForNodeKind and is matched
            // against the upper-cased OBJTYPE.
            sb.AppendFormat(@"
select OBJNAME, OBJID, DESCRIPTION, OWNER{1}, OBJTYPE
  from _V_OBJECT_DATA 
 where UPPER(OBJTYPE) in ('{0}') AND OBJID IS NOT NULL"
                                , objCatType
                                , SupportsSchema ? ", SCHEMA" : string.Empty);

            // A non-negative ID filters on OBJDB directly. A negative ID equal to CurrentDB
            // filters on current_db. Any other negative ID adds no database filter, which is how
            // GetColumnsSingleTable searches with -1.
            if (databaseID > -1)
            {
                // A bit of a catch-22
                // System objects report OBJDB = 0
                // in order to show system objects with 0, you have to
                // qualify the query on OBJDB = 1
                // Since system tables can ONLY be in database 1
                // we have to kludge in a NodeTag.IsSystemObject check
                if ((databaseID == 1) && NodeTag.IsSystemObjectType(objType))
                    sb.AppendFormat(" and OBJDB in (0, {0})", databaseID);
                else
                    sb.AppendFormat(" and OBJDB = {0}", databaseID);
            }
            else if (CurrentDB == databaseID)
                sb.Append(" and OBJDB = current_db");

            // Both masks are used as LIKE patterns after their single quotes are doubled, so '%'
            // and '_' in a mask act as wildcards.
            if (!String.IsNullOrEmpty(nameMask))
                sb.AppendFormat(" AND OBJNAME LIKE '{0}' ", SqlUtils.DoubleStringQuotes(nameMask));

            // The owner mask is matched against SCHEMA when schemas are supported and against
            // OWNER otherwise, the same column used for ordering.
            if (!string.IsNullOrEmpty(ownerMask))
                sb.AppendFormat(SupportsSchema ? " AND SCHEMA LIKE '{0}' " : " AND OWNER LIKE '{0}' ", SqlUtils.DoubleStringQuotes(ownerMask));

            sb.Append(SupportsSchema ? " order by SCHEMA, OBJNAME" : " order by OWNER, OBJNAME");
            var sql = sb.ToString();

            using (var rdr = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                res = new List<DBObjectInfo>();
                while (rdr.Read())
                {
                    // Rows whose OBJID is null are skipped with a warning and never reach the
                    // result list.
                    if (!rdr.IsDBNull(1))
                    {
                        string objName = DatabaseUtils.GetString(rdr, 0, string.Empty);
                        string owner = DatabaseUtils.GetString(rdr, 3, string.Empty);
                        // SCHEMA is read by name with the owner as its default. When
                        // SupportsSchema is false and the query has no SCHEMA column, Schema
                        // therefore carries the owner.
                        string ownerSchema = DatabaseUtils.GetString(rdr, "SCHEMA", owner);
                        long id = DatabaseUtils.GetLong(rdr, 1, -1);
                        string description = DatabaseUtils.GetString(rdr, 2, string.Empty);

                        string deftype = DatabaseUtils.GetString(rdr, "OBJTYPE", string.Empty);
                        // Object types whose text starts with "SECURE " (any case) are flagged as
                        // secure. For example, "SECURE TABLE" sets IsSecure, and "TABLE" does not.
                        var isSecure = deftype.StartsWith("SECURE ", StringComparison.InvariantCultureIgnoreCase);
                        res.Add(new DBObjectInfo(id, owner, ownerSchema, objName, description) { IsSecure = isSecure });
                    }
                    else
                    {
                        Utilities.Log.warn("OBJID IS NULL");
                    }
                }
            }

            // The counts come from one query over every object of this kind, not only the listed
            // ones, and are matched to the list by ID. Objects with no entry in the map keep their
            // default counts.
            if (getColumnCounts)
            {
                try
                {
                    var map = GetColumnCounts(GetDBEntityForNodeKind(objType), version);
                    if (map != null)
                    {
                        ColumnCountsEntry cc;
                        foreach (DBObjectInfo t in res)
                        {
                            cc = null;
                            if (map.TryGetValue(t.ID, out cc))
                            {
                                t.ColumnCount = cc.count;
                                t.DistributeOnCount = cc.distributeOnCount;
                                t.OrganizeOnCount = cc.organizeOnCount;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                }
            }

            return res;
        }

        /// <summary>
        /// Each public Get*Tables/Get*Views overload forwards to GetDBObjects with a fixed
        /// NodeKind. The overloads without getColumnCounts pass false, so they make no column-count
        /// query.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.TABLE, ownerMask, nameMask, getColumnCounts, version);
        }

        /// <summary>
        /// Same as the overload above with column counts turned off.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetTables(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.SYSTABLE, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetSystemTables(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.EXTERNALTABLE, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetExternalTables(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.MGMTTABLE, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetManagementTables(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.VIEW, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetViews(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.MATVIEW, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetMaterializedViews(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.SYSVIEW, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetSystemViews(databaseID, ownerMask, nameMask, false, version);
        }

        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return GetDBObjects(databaseID, NodeKind.MGMTVIEW, ownerMask, nameMask, getColumnCounts, version);
        }

        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetManagementViews(databaseID, ownerMask, nameMask, false, version);
        }

        #endregion

        #region Primary Key

        /// <summary>
        /// Reads the key columns of constraint type constraintType (for example "p" or "u") for one
        /// table, or for every table when objectID is -1, and groups them by the r.OBJID value. If
        /// the first statement throws, a variant with lower-case key-data column names is run. An
        /// exception from that second attempt propagates to the caller.
        /// </summary>
        private Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, string constraintType, VersionInfo version)
        {
            Dictionary<long, List<PKColumnInfo>> res = null;

            var sb = new StringBuilder();
            // nvl(base_table, objid) makes an object with no base table match on its own ID. Rows
            // are reported under r.OBJID, so any relation of table type whose base table is
            // k.OBJID receives that table's key columns. The database is written as current_db
            // when it equals CurrentDB.
            sb.AppendFormat(@"
select r.OBJID, k.CONSEQ, k.ATTNAME, k.CONSTRAINTNAME, k.""DEFERRABLE"", k.DEFERRED, k.CONSTR_OID 
  from _V_RELATION_KEYDATA k
  join 
  (
    SELECT objid, nvl(base_table, objid) as base_table
      FROM _V_OBJ_RELATION
     WHERE upper(tabletype) = 'TABLE'
  ) r on r.BASE_TABLE = k.OBJID
 where k.OBJDB = {0}"
                , (databaseID == CurrentDB) ? "current_db" : databaseID.ToString());

            if (objectID > -1)
            {
                sb.AppendFormat(@"
   and r.OBJID = {0}", objectID);
            }

            // The constraint type is matched in upper and lower case. The order by object,
            // constraint OID and sequence keeps each constraint's columns contiguous and in key
            // order, which GetUniqueKeyColumns relies on.
            sb.AppendFormat(@"
   and (k.CONTYPE = '{0}' OR k.CONTYPE = '{1}')
 order by r.OBJID, k.CONSTR_OID, k.CONSEQ", constraintType.ToUpper(), constraintType.ToLower());

            string sql = sb.ToString();

            try
            {
                res = DoGetPrimaryKeyColumns(sql);
            }
            catch
            {
                // The builder is emptied so the fallback statement replaces, rather than extends,
                // the failed one.
                sb.Remove(0, sb.Length);

                sb.AppendFormat(@"
select r.objid, k.conseq, k.attname, k.constraintname, k.""deferrable"", k.deferred, k.constr_oid 
  from _v_relation_keydata k
  join 
  (
    SELECT objid, nvl(base_table, objid) as base_table
      FROM _V_OBJ_RELATION
     WHERE upper(tabletype) = 'TABLE'
  ) r on r.BASE_TABLE = k.OBJID
 where k.objdb = {0}"
                    , (databaseID == CurrentDB) ? "current_db" : databaseID.ToString());

                if (objectID > -1)
                {
                    sb.AppendFormat(@"
   and r.objid = {0}", objectID);
                }

                sb.AppendFormat(@"
   and (k.contype = '{0}' or k.contype = '{1}')
 order by r.objid, k.constr_oid, k.conseq", constraintType.ToUpper(), constraintType.ToLower());

                sql = sb.ToString();
                res = DoGetPrimaryKeyColumns(sql);
            }

            return res;
        }

        /// <summary>
        /// Runs the key query and returns a map from the first column's ID to its key columns in
        /// reader order. The map is empty, not null, when there are no rows.
        /// </summary>
        private Dictionary<long, List<PKColumnInfo>> DoGetPrimaryKeyColumns(string sql)
        {
            Dictionary<long, List<PKColumnInfo>> res = null;

            using (var rdr = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                res = new Dictionary<long, List<PKColumnInfo>>();
                while (rdr.Read())
                {
                    // PkID == -1 means that table doesn't have PK
                    long pkID = DatabaseUtils.GetLong(rdr, 0, -1);
                    // A null first column reads as -1, so this skips rows that have no usable ID
                    // as well as any non-positive ID.
                    if (pkID <= 0)
                        continue;

                    int seqNo = DatabaseUtils.GetInt(rdr, 1, -1);
                    string colName = DatabaseUtils.GetString(rdr, 2, string.Empty);
                    string pkName = DatabaseUtils.GetString(rdr, 3, string.Empty);
                    string deferrable = DatabaseUtils.GetString(rdr, 4, string.Empty);
                    string deferred = DatabaseUtils.GetString(rdr, 5, string.Empty);
                    long constraintId = DatabaseUtils.GetLong(rdr, 6, -1);

                    PKColumnInfo pc = new PKColumnInfo(pkID, seqNo, pkName, colName, deferrable, deferred, constraintId, false, false);

                    // Navigate to the list of columns of required PK
                    List<PKColumnInfo> pkcols = res.ContainsKey(pkID) ? res[pkID] : null;
                    // The first column of an ID creates its list, and each later row for the same
                    // ID is appended in query order.
                    if (null == pkcols)
                    {
                        pkcols = new List<PKColumnInfo>();
                        res[pkID] = pkcols;
                    }
                    pkcols.Add(pc);
                }
            }

            return res;
        }

        /// <summary>
        /// Get primary key columns
        /// </summary>
        /// <param name="objectID">if objectID is -1 then do for all tables</param>
        /// <returns>Dictionary(objectID, List of PKColumnInfo)</returns>
        public virtual Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            // Uses constraint type "p". A table with no primary key has no entry in the map.
            return GetPrimaryKeyColumns(objectID, databaseID, "p", version);
        }

        /// <summary>
        /// Get primary key columns of single table
        /// </summary>
        /// <param name="objectID">Table's ID</param>
        /// <returns>List of PKColumnInfo</returns>
        public virtual List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version)
        {
            // This queries only this table's ID, then returns its list. It returns null when the
            // table has no primary-key rows.
            Dictionary<long, List<PKColumnInfo>> map = GetPrimaryKeyColumns(objectID, databaseID, version);

            if (map == null)
                return null;
            if (!map.ContainsKey(objectID))
                return null;

            return map[objectID];
        }

        #endregion

        #region Unique Key
        /// <summary>
        /// Get unique key columns
        /// </summary>
        /// <param name="objectID">if objectID is -1 then do for all tables</param>
        /// <returns>Dictionary(objectID, List of (List of PKColumnInfo))</returns>
        public Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            // Turns the flat "u" key rows into, for each table, a list of unique constraints with
            // their columns. It depends on the rows arriving sorted by constraint ID, as the key
            // query orders them. Example: rows for table 100 with constraint 7 (columns a, b) and
            // constraint 9 (column c) give res[100] = [UK 7 {a, b}, UK 9 {c}].
            Dictionary<long, List<UKColumnsInfo>> res = new Dictionary<long, List<UKColumnsInfo>>();

            // Reuses the primary-key reader with constraint type "u", so each unique column
            // arrives as a PKColumnInfo and is wrapped in UKColumnsInfo below.
            var map = GetPrimaryKeyColumns(objectID, databaseID, "u", version);

            if (null != map)
            {
                foreach (long id in map.Keys)
                {
                    List<PKColumnInfo> pqlist = map[id];
                    List<UKColumnsInfo> list = null;

                    if ((null != pqlist) && (pqlist.Count > 0))
                    {
                        // Both trackers restart at -1 for each table. A table's first row
                        // therefore starts a new list and a new constraint, unless its ParentID or
                        // ConstraintID is itself -1.
                        long parentId = -1;
                        long prevConstraintID = -1;
                        UKColumnsInfo uk = null;

                        // primary keys are sorted by parent id then by constraint id
                        foreach (PKColumnInfo pk in pqlist)
                        {
                            // Whenever ParentID differs from the previous row, a fresh list
                            // replaces res[id]. If ParentID varied within one table's rows, only
                            // the constraints after the last change would remain under that ID.
                            if (pk.ParentID != parentId)
                            {
                                list = new List<UKColumnsInfo>();
                                res[id] = list;

                                parentId = pk.ParentID;
                            }

                            // A new UKColumnsInfo starts only when the constraint ID changes. If
                            // the rows for one constraint were not contiguous, that constraint
                            // would appear more than once.
                            if (prevConstraintID != pk.ConstraintID)
                            {
                                uk = new UKColumnsInfo(pk.ConstraintID, pk.PkName,
                                    false, string.Empty);
                                list.Add(uk);

                                prevConstraintID = pk.ConstraintID;
                            }

                            uk.Columns.Add(pk);
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Get unique key columns of single table
        /// </summary>
        /// <param name="objectID">Table's ID</param>
        /// <returns>List of (List of PKColumnInfo)</returns>
        public List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<UKColumnsInfo>> map = GetUniqueKeyColumns(objectID, databaseID, version);

            if (map == null)
                return null;
            if (!map.ContainsKey(objectID))
                return null;

            return map[objectID];
        }
        #endregion

        #region Table/View columns

        /// <summary>
        /// Returns the columns of one object, or of every object when objectID is -1, keyed by
        /// object ID and ordered by ATTNUM. Each column carries its distribution sequence and, when
        /// the version supports it, its organize sequence.
        /// </summary>
        public Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
        {
            Dictionary<long, List<ColumnInfo>> res = null;
            // Build sql cmd to get columns
            var sb = new StringBuilder();

            // get columns info
            sb.Append(@"
select c.OBJID, c.ATTNAME, c.FORMAT_TYPE, case istrue(c.ATTNOTNULL) when true then 1 else 0 end, c.COLDEFAULT, c.DESCRIPTION, d.DISTSEQNO, c.ATTNUM, ");

            // A NULL placeholder keeps ORGSEQNO in the ninth position when organize-on is not
            // supported, so DoGetColumns can always read index 8 and get -1.
            if (version != null && version.SupportsOrganizeOn)
                sb.Append("o.ORGSEQNO");
            else
                sb.Append("NULL as ORGSEQNO");

            sb.AppendLine(@"
  from _V_RELATION_COLUMN c 
  left join _V_TABLE_DIST_MAP d on d.OBJID = c.OBJID and d.ATTNUM = c.ATTNUM");

            // The organize join is added only together with the o.ORGSEQNO column above. The two
            // checks must stay in step, or the statement refers to an unjoined alias.
            if (version != null && version.SupportsOrganizeOn)
                sb.AppendLine(@"left join _V_TABLE_ORGANIZE_COLUMN o on o.OBJID = c.OBJID and o.ATTNUM = c.ATTNUM");

            if (objectID > -1)
            {
                sb.AppendFormat(" where c.OBJID = {0}", objectID);
            }

            sb.Append(" order by c.OBJID, c.ATTNUM");

            var sql = sb.ToString();
            if (sql.Length > 0)
            {
                // If the first query fails, the fallback joins _V_TABLE_DIST on RELID in place of
                // _V_TABLE_DIST_MAP. In the fallback the organize join is also a left join, so
                // columns without an organize entry are still returned when SupportsOrganizeOn is set.
                try
                {
                    res = DoGetColumns(sql);
                }
                catch
                {
                    // The failed statement is discarded, and the fallback is built from scratch
                    // with the same column list, so DoGetColumns reads it the same way.
                    sb.Remove(0, sb.Length);

                    // get columns info
                    sb.Append(@"
select c.OBJID, c.ATTNAME, c.FORMAT_TYPE, case istrue(c.ATTNOTNULL) when true then 1 else 0 end, c.COLDEFAULT, c.DESCRIPTION, d.DISTSEQNO, c.ATTNUM, ");

                    if (version != null && version.SupportsOrganizeOn)
                        sb.Append("o.ORGSEQNO");
                    else
                        sb.Append("NULL as ORGSEQNO");

                    sb.AppendLine(@"
  from _V_RELATION_COLUMN c 
  left join _V_TABLE_DIST d on d.RELID = c.OBJID and d.ATTNUM = c.ATTNUM");

                    if (version != null && version.SupportsOrganizeOn)
                        sb.AppendLine(@"left join _V_TABLE_ORGANIZE_COLUMN o on o.OBJID = c.OBJID and o.ATTNUM = c.ATTNUM");

                    if (objectID > -1)
                    {
                        sb.AppendFormat(" where c.OBJID = {0}", objectID);
                    }

                    sb.Append(" order by c.OBJID, c.ATTNUM");

                    sql = sb.ToString();
                    if (sql.Length > 0)
                    {
                        res = DoGetColumns(sql);
                    }
                    else
                        throw;
                }
            }

            return res;
        }

        /// <summary>
        /// Reads the column rows positionally and groups them by object ID in reader order. Null
        /// distribution and organize sequences become -1, and null defaults and descriptions become
        /// empty strings.
        /// </summary>
        private Dictionary<long, List<ColumnInfo>> DoGetColumns(string sql)
        {
            Dictionary<long, List<ColumnInfo>> res = null;

            using (IDataReader rdr = DataProvider.ExecuteReader(sql, CommandType.Text, null))
            {
                res = new Dictionary<long, List<ColumnInfo>>();
                while (rdr.Read())
                {
                    // These typed getters expect the provider to return OBJID as a 32-bit integer
                    // and ATTNUM and the sequence numbers as 16-bit integers. A different type or
                    // a null in those columns throws.
                    long colObjId = rdr.GetInt32(0);
                    string name = rdr.GetString(1);
                    string dataType = rdr.GetString(2);
                    // The SQL turns ATTNOTNULL into 1 or 0, so only 1 sets notNull. For example, a
                    // value of 0 or a null gives false.
                    bool notNull = (!rdr.IsDBNull(3) && Convert.ToInt32(rdr.GetValue(3)) == 1); // only know "1" === "true", not positive about other formats
                    string defValue = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4);
                    string description = rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5);
                    int distSeqNo = -1;
                    if (!rdr.IsDBNull(6))
                        distSeqNo = rdr.GetInt16(6);
                    int attNum = rdr.GetInt16(7);
                    int orgSeqNo = -1;

                    if (!rdr.IsDBNull(8))
                        orgSeqNo = rdr.GetInt16(8);

                    ColumnInfo cc = new ColumnInfo(name, dataType, notNull, defValue, description
                                            , distSeqNo, attNum, orgSeqNo, false, -1, -1);

                    // Navigate to the list of columns of required table/view
                    List<ColumnInfo> colList = res.ContainsKey(colObjId) ? res[colObjId] : null;
                    if (null == colList)
                    {
                        colList = new List<ColumnInfo>();
                        res[colObjId] = colList;
                    }
                    colList.Add(cc);
                }
            }

            return res;
        }

        /// <summary>
        /// Looks up a single object's columns by ID. If none come back, and an owner, a name and a
        /// non-root parent kind are given, it finds the object by owner and name instead. On that
        /// path objectID is rewritten to the ID that was found, so the caller learns it through the
        /// ref parameter.
        /// </summary>
        public virtual List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName, VersionInfo version, NodeKind parentObjType)
        {
            List<ColumnInfo> columns = null;
            var map = GetColumns(objectID, version);
            if (map != null)
                map.TryGetValue(objectID, out columns);

            // The fallback runs only when the ID lookup found nothing and both the owner and the
            // name are non-empty. NodeKind.ROOT is excluded because it is not a kind GetDBObjects
            // can list.
            if ((null == columns) && (!string.IsNullOrEmpty(objectOwner) && (!string.IsNullOrEmpty(objectName))) && (parentObjType != NodeKind.ROOT))
            {
                // try to get collumns by container found
                var lst = GetDBObjects(-1, parentObjType, objectOwner, objectName, false, version);
                // Owner and name are passed as LIKE masks across all databases. The match is used
                // only if exactly one object comes back, so a mask containing wildcards that hits
                // several objects gives no result.
                if (null != lst && lst.Count == 1)
                {
                    var dob = lst[0];

                    // The exact check is case-sensitive (ignoreCase false). It compares Schema,
                    // which holds the owner when schemas are not supported, so a row that matched
                    // only through LIKE wildcards is rejected.
                    if (string.Compare(dob.Schema, objectOwner, false) == 0 && string.Compare(dob.Name, objectName, false) == 0)
                    {
                        map = GetColumns(dob.ID, version);
                        // objectID changes only when columns were actually found for the resolved
                        // ID. Otherwise the caller's value is left as it was.
                        if (map != null && map.TryGetValue(dob.ID, out columns))
                            objectID = dob.ID;
                    }
                }
            }

            return columns;
        }

        /// <summary>
        /// Builds a map from object ID to column counts for every object whose type is in
        /// objectTypeName. The column count is max(ATTNUM), and the distribute-on and organize-on
        /// counts are the number of columns that matched each left join. Example: a table with
        /// ATTNUM 1 to 5 distributed on one column and organized on two gives count 5,
        /// distributeOnCount 1, organizeOnCount 2.
        /// </summary>
        private Dictionary<long, ColumnCountsEntry> GetColumnCounts(string objectTypeName, VersionInfo version)
        {
            Dictionary<long, ColumnCountsEntry> res = null;

            var sb = new StringBuilder();

            // get columns info
            sb.Append(@"
select c.OBJID, max(c.ATTNUM), count(d.OBJID), ");

            // COUNT ignores the nulls a left join produces, so only columns present in the
            // organize view are counted. When organize-on is unsupported, a NULL is selected
            // instead, and it reads back as 0.
            if (version != null && version.SupportsOrganizeOn)
                sb.AppendLine("count(o.OBJID)");
            else
                sb.AppendLine("NULL");

            sb.AppendLine(@"
  from _V_RELATION_COLUMN c
	left join _V_TABLE_DIST_MAP d on d.OBJID = c.OBJID and d.ATTNUM = c.ATTNUM");

            if (version != null && version.SupportsOrganizeOn)
                sb.AppendLine(@"left join _V_TABLE_ORGANIZE_COLUMN o on o.OBJID = c.OBJID and o.ATTNUM = c.ATTNUM");

            // objectTypeName is the same type list GetDBObjects filters on, so the counts cover
            // the same kinds of objects.
            sb.AppendFormat(@"
 where UPPER(c.TYPE) in ('{0}')
 group by c.OBJID;", objectTypeName);

            var sql = sb.ToString();
            using (var rdr = DataProvider.ExecuteReader(sql, CommandType.Text, new IDataParameter[0]))
            {
                res = new Dictionary<long, ColumnCountsEntry>();
                while (rdr.Read())
                {
                    // The ID is read with GetInt and widened. A null ID or column count reads as
                    // 0, and such rows are dropped by the check below.
                    long id = DatabaseUtils.GetInt(rdr, 0, 0);
                    int num = DatabaseUtils.GetInt(rdr, 1, 0);
                    int distOnNum = DatabaseUtils.GetInt(rdr, 2, 0);
                    int orgOnNum = DatabaseUtils.GetInt(rdr, 3, 0);
                    // Only objects with a positive ID and at least one column get an entry. A
                    // later row with the same ID would overwrite the earlier one.
                    if ((id > 0) && (num > 0))
                    {
                        ColumnCountsEntry ce = new ColumnCountsEntry();
                        ce.count = num;
                        ce.distributeOnCount = distOnNum;
                        ce.organizeOnCount = orgOnNum;
                        res[id] = ce;
                    }
                }
            }
            return res;
        }

        #endregion

        /// <summary>
        /// Forwards objectID and dbID to DoGetForeignKeys with -1 as its second argument. The
        /// version is not passed on.
        /// </summary>
        public virtual Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            return DoGetForeignKeys(objectID, -1, dbID);
        }
    }
}
