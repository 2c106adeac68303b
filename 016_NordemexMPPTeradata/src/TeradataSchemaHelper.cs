/*
 * Reads schema metadata from the DBC dictionary tables through a lazily created data provider and
 * turns the rows into database, schema, entity-count, column-count and object-text results. Static
 * lookup tables map one-letter TableKind and index codes to descriptions and node kinds;
 * Initialize fills them once, and the static code-mapping helpers call it before each lookup.
 * Queries are built as strings, and GetDbFilter and GetObjectFilter append an optional WHERE or
 * AND clause that compares an ID column with a hex byte literal built by LongToBytesString.
 * DataProvider and ServerVersion are cached in fields after first use, so a connection string set
 * later does not reach them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Teradata
{
    public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Created on first read of DataProvider and reused by every query in this class.
        /// </summary>
        protected BaseDataProvider provider;
        /// <summary>
        /// Cached server version; stays null until ServerVersion is first read.
        /// </summary>
        protected VersionInfo version;

        public event EntityScriptCreatedDelegate ScriptCreated;
        public event NewPasswordNeededDelegate NewPasswordNeeded;

        /// <summary>
        /// Fills the shared lookup tables using double-checked locking. The unlocked Count test
        /// skips the lock once the tables are filled. The second test inside the lock stops a
        /// thread that waited on the lock from writing the entries a second time. Only
        /// objectKindDescriptions is checked and locked, so objectKinds and indexTypes are filled
        /// in the same pass.
        /// </summary>
        private static void Initialize()
        {
            if (objectKindDescriptions.Count == 0)
            {
                lock (objectKindDescriptions)
                {
                    if (objectKindDescriptions.Count == 0)
                    {
                        objectKindDescriptions["A"] = "Aggregate UDF";
                        objectKindDescriptions["B"] = "Combined Aggregate Function and ordered analytical function";
                        objectKindDescriptions["D"] = "JAR";
                        objectKindDescriptions["E"] = "External Stored Procedure";
                        objectKindDescriptions["F"] = "Scalar UDF";
                        objectKindDescriptions["G"] = "Trigger";
                        objectKindDescriptions["H"] = "Instance or Constructor Method";
                        objectKindDescriptions["I"] = "Join Index Table";
                        objectKindDescriptions["J"] = "Journal Table";
                        objectKindDescriptions["M"] = "Macro";
                        objectKindDescriptions["N"] = "Hash Index";
                        objectKindDescriptions["O"] = "No Primary Index (Table)";
                        objectKindDescriptions["P"] = "Stored Procedure";
                        objectKindDescriptions["Q"] = "Queue Table";
                        objectKindDescriptions["R"] = "Table Function";
                        objectKindDescriptions["S"] = "Ordered Analytical Function";
                        objectKindDescriptions["T"] = "Data Table";
                        objectKindDescriptions["U"] = "User-defined data type";
                        objectKindDescriptions["V"] = "View";
                        objectKindDescriptions["X"] = "Authorization";
                        objectKindDescriptions["Y"] = "GLOP Set";

                        // Only the codes listed here map to a NodeKind. Other TableKind codes,
                        // such as macros or join indexes, do not map, and GetEntityCounts skips
                        // rows with those codes.
                        objectKinds["T"] = NodeKind.Table;
                        // Both ordinary tables and no-primary-index tables count as Table, so
                        // NodeKindToObjectType(NodeKind.Table) returns both codes.
                        objectKinds["O"] = NodeKind.Table;
                        objectKinds["V"] = NodeKind.View;
                        objectKinds["P"] = NodeKind.Procedure;
                        objectKinds["G"] = NodeKind.Trigger;
                        objectKinds["F"] = NodeKind.UDF;
                        objectKinds["A"] = NodeKind.Aggregate;
                        objectKinds["B"] = NodeKind.Aggregate;
                        objectKinds["S"] = NodeKind.Aggregate;
                        // External stored procedures are grouped with ordinary stored procedures.
                        objectKinds["E"] = NodeKind.Procedure;
                        objectKinds["R"] = NodeKind.TableFunction;

                        indexTypes["P"] = "Nonpartitioned Primary Index";
                        indexTypes["Q"] = "Partitioned Primary Index";
                        indexTypes["S"] = "Hash-Ordered Secondary Index without ALL";
                        indexTypes["J"] = "Join index";
                        indexTypes["N"] = "Hash index";
                        indexTypes["K"] = "Primary Key"; //(implicitly unique)
                        indexTypes["U"] = "Unique constraint"; //(non-primary unique)
                        indexTypes["V"] = "Value-Ordered Secondary Index without ALL";
                        indexTypes["H"] = "Hash-Ordered Secondary Index with ALL";
                        indexTypes["O"] = "Value-Ordered Secondary with ALL";
                        indexTypes["I"] = "Ordering column of a composite secondary index";
                        indexTypes["R"] = "References constraint";
                        indexTypes["M"] = "Multi-column statistics";
                        indexTypes["D"] = "Derived column partition statistics";
                        indexTypes["1"] = "field1 column of a join or hash index";
                        indexTypes["2"] = "field2 column of a join or hash index";
                    }
                }
            }
        }

        /// <summary>
        /// Matches the two library database names without regard to case; GetDatabases uses it to
        /// set IsSystem.
        /// </summary>
        private bool IsSystemDB(string db)
        {
            return String.Compare(db, "SYSUDTLIB", true) == 0 || String.Compare(db, "TD_SYSFNLIB", true) == 0;
        }

        public string DistributeOnName
        {
            get { return "Primary Index"; }
        }

        public string OrganizeOnName
        {
            get { return string.Empty; }
        }

        public string DistributeOnRandom
        {
            get { return "none"; }
        }

        public string DistributionUnits
        {
            get { return "AMPs"; }
        }

        public string SystemDBName
        {
            get { return "DBC"; }
        }

        public string GroomDBMenuText
        {
            get { return string.Empty; }
        }

        public string GroomTableCommandName
        {
            get { return string.Empty; }
        }

        public string ConnectionString
        {
            get;
            set;
        }

        /// <summary>
        /// Falls back to the configured query timeout until a value is set. The provider copies
        /// this value only once, when it is created, so a later set does not reach an existing
        /// provider.
        /// </summary>
        public int CommandTimeout
        {
            get
            {
                if (!commandTimeout.HasValue)
                    return BaseConfig.Cfg.QueryTimeout;
                return commandTimeout.Value;
            }
            set
            {
                commandTimeout = value;
            }
        }

        /// <summary>
        /// Created on first access from the current ConnectionString. Later changes to
        /// ConnectionString or CommandTimeout leave this cached instance unchanged.
        /// </summary>
        public BaseDataProvider DataProvider
        {
            get
            {
                if (provider == null)
                {
                    provider = Utilities.CreateDataProvider(ConnectionString, Utilities.Log);
                    provider.CommandTimeout = CommandTimeout;
                }
                return provider;
            }
        }

        public VersionInfo ServerVersion
        {
            get
            {
                if (version == null)
                {
                    // Reads the VERSION row from DBCInfo. The raw string serves as both values
                    // passed to VersionInfo.
                    string sql = "\r\nselect InfoData\r\n  from DBC.DBCInfo\r\n where InfoKey = 'VERSION'";
                    using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
                    {
                        if (reader.Read())
                        {
                            string s = reader.GetString(0, string.Empty);
                            version = new VersionInfo(s, s, ConnectionString);
                        }
                    }
                    // With no VERSION row an empty VersionInfo is cached, so the query is not
                    // repeated on later reads.
                    if (version == null)
                        version = new VersionInfo(string.Empty, string.Empty, string.Empty);
                }
                return version;
            }
        }

        public ServerFeatures Features {
            get { return (ServerFeatures)563088030963935; }
        }

        public Tools SupportedTools {
            get { return (Tools)25307648; }
        }

        public virtual ServerOS ServerOS {
            get { return ServerOS.Windows; }
        }

        public CommentableObjects CommentableObjectTypes {
            get { return CommentableObjects.None; }
        }

        public UserGroupAttribute SupportedGroupAttributes {
            get { return UserGroupAttribute.None; }
        }

        public UserGroupAttribute SupportedUserAttributes {
            get { return UserGroupAttribute.None; }
        }

        /// <summary>
        /// Collects the stored text of objects, grouped by object ID and then by text type.
        /// objectType is placed inside an IN list as it stands, so it must already be a quoted code
        /// list such as the output of NodeKindToObjectType, for example 'T', 'O'. A databaseID or
        /// objectID of zero or less adds no filter on that column.
        /// </summary>
        private Dictionary<long, List<ObjectTextRecord>> GetBigText(long databaseID, long objectID, string objectType)
        {
            Dictionary<long, List<ObjectTextRecord>> objTextCache = new Dictionary<long, List<ObjectTextRecord>>();
            string sql = string.Format(@"
select tx.TextId,
       tx.TextType,
       tx.LineNo,
       tx.TextString
  from DBC.TextTbl tx
  join DBC.TVM t on t.DatabaseId = tx.DatabaseId and t.TVMId = tx.TextId
 where t.TableKind in ({0}){1}{2}
 order by tx.TextId, tx.TextType, tx.LineNo", objectType
            , GetDbFilter(databaseID, "tx", true)
            , GetObjectFilter(objectID, "textid", "tx", true)
                );

            // The grouping relies on the ORDER BY. Rows for one TextId arrive together and lines
            // arrive in LineNo order, so appending gives each text in the right sequence.
            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                long oldTextID = -1;
                while (reader.Read())
                {
                    long textID = reader.GetLongFromBytes(0, -1);
                    string textType = reader.GetString(1, string.Empty);
                    short lineNo = reader.GetShort(2, -1);
                    string textString = reader.GetString(3, string.Empty);
                    List<ObjectTextRecord> records = null;
                    ObjectTextRecord record = null;
                    // The first row of a new TextId starts a new list. A later row with the same
                    // ID reuses the list and looks for an existing record with the same text type.
                    if (oldTextID != textID)
                    {//new id
                        records = new List<ObjectTextRecord>();
                        objTextCache[textID] = records; //it will contain list of all known text types of any object by id
                    }
                    else
                    {
                        records = objTextCache[textID];
                        record = records.FirstOrDefault(r => r.TextType == textType);
                    }
                    
                    // No record for this text type yet, either because the ID is new or because
                    // the type is new within the ID.
                    if (record == null)
                    {
                        record = new ObjectTextRecord();
                        record.TextType = textType;
                        records.Add(record);
                    }

                    record.Text.Append(textString);
                    oldTextID = textID;
                }
            }
            return objTextCache;
        }

        /// <summary>
        /// No file spaces are reported; callers get an empty list rather than null.
        /// </summary>
        public List<FileSpaceInfo> GetFileSpaces()
        {
            return new List<FileSpaceInfo>();
        }

        /// <summary>
        /// fileSpaceID is ignored and the list is always empty.
        /// </summary>
        public List<TableSpaceInfo> GetTableSpaces(long fileSpaceID)
        {
            return new List<TableSpaceInfo>();
        }

        /// <summary>
        /// No resource queues are reported; the list is always empty.
        /// </summary>
        public List<ResourceQueueInfo> GetResourceQueues()
        {
            return new List<ResourceQueueInfo>();
        }

        /// <summary>
        /// Writes the low byteCount bytes of val as uppercase hex, most significant byte first,
        /// using at most 8 bytes. Each pass takes the lowest byte, inserts it at the front and
        /// shifts the value right. Example: 298 (0x12A) with byteCount 4 gives "0000012A". The
        /// shift keeps the sign, so -1 with byteCount 4 gives "FFFFFFFF".
        /// </summary>
        public static string LongToBytesString(long val, int byteCount)
        {
            StringBuilder sb = new StringBuilder();
            long v = val;
            for (int i = 0; i < Math.Min(byteCount, 8); i++)
            {
                sb.Insert(0, (v & 0xFF).ToString("X2"));
                v >>= 8;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps a TableKind code to a NodeKind after trimming and upper-casing it, so " t" matches
        /// "T". A null or empty code returns NodeKind.None. An unmapped code leaves res at the
        /// default value that TryGetValue writes.
        /// </summary>
        public static NodeKind ObjectTypeToNodeKind(string objectType)
        {
            NodeKind res = NodeKind.None;
            Initialize();

            if (!string.IsNullOrEmpty(objectType))
                objectKinds.TryGetValue(objectType.Trim().ToUpper(), out res);

            return res;
        }

        /// <summary>
        /// Builds a quoted, comma-separated list of every code that maps to the kind, ready to use
        /// inside an SQL IN clause. Example: Aggregate gives three codes, such as 'A', 'B', 'S'. A
        /// kind with no codes gives two quote characters, which matches nothing.
        /// </summary>
        public static string NodeKindToObjectType(NodeKind kind)
        {
            Initialize();
            var keys = from ok in objectKinds.Keys
                           where objectKinds[ok] == kind
                           select ok;
            List<string> keyList = new List<string>(keys);
            return string.Format("'{0}'", string.Join("', '", keyList.ToArray()));
        }

        /// <summary>
        /// Lists the distinct creators of objects, filtered to one database when databaseID is
        /// positive. The creator's user ID serves as the schema ID and the creator name as the
        /// schema name.
        /// </summary>
        public List<SchemaInfo> GetSchemas(long databaseID)
        {
            List<SchemaInfo> res = null;
            string sql = string.Format(@"
SELECT DISTINCT a.UserId, t.CreatorName
  FROM DBC.TVM t
  JOIN DBC.Accounts a on a.UserId = t.CreateUID{0}
 ORDER BY t.CreatorName", GetDbFilter(databaseID, "t", false));


            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                res = new List<SchemaInfo>();
                while (reader.Read())
                {
                    long id = reader.GetLongFromBytes(0, 0);
                    string name = reader.GetString(1, string.Empty);
                    // If a user ID appears again with another name, the first row kept, in
                    // CreatorName order, wins and later rows are dropped.
                    SchemaInfo info = res.FirstOrDefault(s => s.ID == id);
                    if (info == null)
                    {
                        info = new SchemaInfo(id, string.Empty, name, string.Empty);
                        res.Add(info);
                    }
                }
            }
            return res;
        }

        #region Entity Counts

        /// <summary>
        /// Counts objects per database, creator and mapped node kind, leaving out temporary
        /// objects. Passing 0 counts every database. The result is keyed by database ID.
        /// </summary>
        public Dictionary<long, DBEntityCounts> GetEntityCounts(long databaseID)
        {
            Dictionary<long, DBEntityCounts> res = new Dictionary<long, DBEntityCounts>();
            string sql = string.Format(@"
SELECT t.DatabaseId,
       t.CreateUID,
       t.TableKind, 
       count(1) as Cnt
  FROM DBC.TVM t  
 WHERE coalesce(t.TempFlag, '') <> 'Y'{0}
 GROUP BY t.DatabaseId, t.CreateUID, t.TableKind
 ORDER BY t.DatabaseId, t.TableKind, t.CreateUID", GetDbFilter(databaseID, "t", true));

            using (var reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                while (reader.Read())
                {
                    string ot = reader.GetString(2, string.Empty);
                    NodeKind ok = ObjectTypeToNodeKind(ot);
                    // Rows whose TableKind has no NodeKind mapping are skipped and add nothing to
                    // the counts.
                    if (ok != NodeKind.None)
                    {
                        long dbid = reader.GetLongFromBytes(0, 0);
                        long schemaID = reader.GetLongFromBytes(1, 0);
                        int count = reader.GetInt(3, 0);
                        DBEntityCounts dbCounts = null;
                        // Each database gets one DBEntityCounts, created on its first row; later
                        // rows for the same database add to it.
                        if (!res.TryGetValue(dbid, out dbCounts))
                        {
                            dbCounts = new DBEntityCounts();
                            res[dbid] = dbCounts;
                        }
                        dbCounts.Add(ok, schemaID, count);
                    }
                }
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Overloads that build an optional filter on a database ID column. The instance overloads
        /// take the case settings from IsLowerCaseServer and IsCaseSensitiveServer, while the
        /// static ones take them from the caller.
        /// </summary>
        internal static string GetDbFilter(long databaseID, string alias, bool addAnd, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            return GetDbFilter(databaseID, "databaseid", alias, addAnd, isLowerCaseServer, isCaseSensitiveServer);
        }
        private string GetDbFilter(long databaseID, string alias, bool addAnd)
        {
            return GetDbFilter(databaseID, "databaseid", alias, addAnd);
        }
        /// <summary>
        /// Returns an empty string for an ID of zero or less, which leaves the query unfiltered.
        /// Otherwise it returns a new line plus a clause such as "  AND t.databaseid =
        /// '0000012A'XBV", where the ID is written as a 4-byte hex literal. addAnd chooses between
        /// AND and WHERE, depending on whether the query already has a WHERE clause.
        /// </summary>
        internal static string GetDbFilter(long databaseID, string colName, string alias, bool addAnd, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string res = string.Empty;
            if (databaseID > 0)
                res = string.Format("\r\n {2} {0}.{3} = '{1}'XBV", alias
                , LongToBytesString(databaseID, 4)
                , addAnd ? "  AND" : "WHERE"
                , SqlUtils.GetQuotedIdentifier(colName, false, isLowerCaseServer, isCaseSensitiveServer));

            return res;
        }
        private string GetDbFilter(long databaseID, string colName, string alias, bool addAnd)
        {
            return GetDbFilter(databaseID, colName, alias, addAnd, IsLowerCaseServer(), IsCaseSensitiveServer());
        }
        /// <summary>
        /// Same pattern as GetDbFilter, except that the object ID is written as 6 bytes. Example: 5
        /// becomes '000000000005'XBV.
        /// </summary>
        internal static string GetObjectFilter(long objectID, string colName, string alias, bool addAnd, bool isLowerCaseServer, bool isCaseSensitiveServer)
        {
            string res = string.Empty;
            if (objectID > 0)
                res = string.Format("\r\n {2} {0}.{3} = '{1}'XBV", alias
                , LongToBytesString(objectID, 6)
                , addAnd ? "  AND" : "WHERE"
                , SqlUtils.GetQuotedIdentifier(colName, false, isLowerCaseServer, isCaseSensitiveServer));

            return res;
        }
        private string GetObjectFilter(long objectID, string colName, string alias, bool addAnd)
        {
            return GetObjectFilter(objectID, colName, alias, addAnd, IsLowerCaseServer(), IsCaseSensitiveServer());
        }

        /// <summary>
        /// Sums CurrentPerm per database name across rows. Names are trimmed of trailing blanks
        /// before they are used as keys.
        /// </summary>
        private static Dictionary<string, decimal> GetDbSizes(BaseDataProvider provider)
        {
            var res = new Dictionary<string, decimal>();
            string sql = @"
SELECT DatabaseName,
       SUM(CurrentPerm)
  FROM DBC.DiskSpace
 GROUP BY DatabaseName";
            using (IDataReader reader = provider.ExecuteReader(sql, CommandType.Text))
            {
                while (reader.Read())
                {
                    string dbname = reader.GetString(0, string.Empty).TrimEnd();
                    decimal dbsize = reader.GetDecimal(1, 0);
                    res[dbname] = dbsize;
                }
            }

            return res;
        }

        /// <summary>
        /// Lists databases, optionally filtered by a LIKE mask with its single quotes doubled. Rows
        /// whose ID does not read as a positive value are skipped. A non-null dbSizes is cleared
        /// first and then filled by database ID. If reading sizes fails, the error is logged and
        /// dbSizes is set to null, so callers can tell that sizes are missing from an empty result.
        /// </summary>
        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts, ref Dictionary<long, decimal> dbSizes)
        {
            List<DatabaseInfo> res = null;
            if (dbSizes != null)
                dbSizes.Clear();

            string sql = string.Format(@"
SELECT d.DatabaseId,
       d.DatabaseName,
       d.OwnerName,
       d.CommentString
  FROM DBC.DBase d{0}
 ORDER BY d.DatabaseName", string.IsNullOrEmpty(nameMask) ? string.Empty : string.Format(@"
 WHERE d.DatabaseName like '{0}' ", SqlUtils.DoubleStringQuotes(nameMask)));

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                res = new List<DatabaseInfo>();
                while (reader.Read())
                {
                    long id = reader.GetLongFromBytes(0, -1);
                    if (id <= 0)
                        continue;
                    string name = reader.GetString(1, string.Empty);
                    string owner = reader.GetString(2, string.Empty);
                    string comment = reader.GetString(3, string.Empty);
                    // The owner name is passed in two constructor positions, and the last two
                    // strings are left empty.
                    DatabaseInfo info = new DatabaseInfo(id, owner, owner, name, comment, string.Empty, string.Empty);
                    info.IsSystem = IsSystemDB(name);
                    res.Add(info);
                }
            }
            if (res != null && res.Count > 0)
            {
                // Counts for all databases are read in one query and then joined to the listed
                // databases by ID. A database with no counted objects keeps its EntityCounts
                // unchanged.
                if (includeEntityCounts)
                {//0 - for all databases
                    var entityCounts = GetEntityCounts(0);
                    if (entityCounts != null)
                    {//bind
                        DBEntityCounts entityCount;
                        foreach (DatabaseInfo info in res)
                        {
                            entityCount = null;
                            if (entityCounts.TryGetValue(info.ID, out entityCount))
                                info.EntityCounts = entityCount;
                        }
                    }
                }

                // Sizes are requested only when the caller passed a non-null dictionary and at
                // least one database was found.
                if (dbSizes != null)
                {
                    try
                    {
                        var sizes = GetDbSizes(this.DataProvider);
                        if (sizes != null)
                        {
                            foreach (var pair in sizes.Keys)
                            {
                                // Sizes are keyed by name, so each one is matched to a listed
                                // database by exact name equality. Sizes for databases outside the
                                // mask are dropped.
                                var info = res.FirstOrDefault(d => d.Name == pair);
                                if (info != null)
                                {
                                    dbSizes[info.ID] = sizes[pair];
                                }
                            }
                        }
                        else
                            dbSizes = null;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        dbSizes = null;
                    }
                }
            }
            return res;
        }

        public List<DatabaseInfo> GetDatabases(string nameMask, bool includeEntityCounts)
        {
            // Passing null for the sizes dictionary skips the size query.
            Dictionary<long, decimal> emptyRef = null;
            return GetDatabases(nameMask, includeEntityCounts, ref emptyRef);
        }

        public List<DatabaseInfo> GetDatabases(string nameMask)
        {
            return GetDatabases(nameMask, false);
        }

        /// <summary>
        /// For each table, counts its columns and the columns taken by the primary index, the
        /// primary key and a unique constraint. The unique-constraint count only includes a
        /// constraint whose IndexNumber equals the lowest IndexNumber among all of the table's
        /// indexes. From these counts it derives how many columns the table is distributed on.
        /// </summary>
        private Dictionary<long, ColumnCountsEntry> GetColumnCounts(long databaseID)
        {
            Dictionary<long, ColumnCountsEntry> res = null;
            string sql = string.Format(@"
SELECT f.TableId,
       COUNT(1) as ColumnCount,
       SUM(case when ip.TableId is null then 0 else 1 end) as DistribCount,
       SUM(case when i.TableId is null then 0 else 1 end) as PKColumnCount,
       SUM(case when iu.TableId is null then 0 else 1 end) as FirstUKColumnCount,
       t.TableKind
  FROM DBC.TVFields f
  JOIN DBC.TVM t on t.DatabaseId = f.DatabaseId and t.TVMId = f.TableId
  LEFT OUTER JOIN DBC.Indexes i ON i.DatabaseId = f.DatabaseId 
   AND i.TableId = f.TableId 
   AND i.FieldId = f.FieldId 
   AND i.IndexType = 'K' -- PK
  LEFT OUTER JOIN 
  (
    SELECT TableId, MIN(IndexNumber) as MinIndex
      FROM DBC.Indexes
     GROUP BY TableId
  ) mi on mi.TableId = f.TableId
  LEFT OUTER JOIN DBC.Indexes iu ON iu.DatabaseId = f.DatabaseId 
   AND iu.TableId = f.TableId 
   AND iu.FieldId = f.FieldId 
   AND iu.IndexType = 'U' -- UC
   AND iu.IndexNumber = mi.MinIndex
  LEFT OUTER JOIN DBC.Indexes ip ON ip.DatabaseId = f.DatabaseId 
   AND ip.TableId = f.TableId 
   AND ip.FieldId = f.FieldId 
   AND ip.IndexType in ('P', 'Q') -- Distribution{0}
 GROUP BY f.TableId, t.TableKind", GetDbFilter(databaseID, "f", false));

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                res = new Dictionary<long, ColumnCountsEntry>();
                while (reader.Read())
                {
                    long tableID = reader.GetLongFromBytes(0, 0);
                    int count = reader.GetInt(1, 0);
                    int distribCount = reader.GetInt(2, 0);
                    int pkCount = reader.GetInt(3, 0);
                    int ukCount = reader.GetInt(4, 0);
                    string kind = reader.GetString(5, string.Empty);
                    if (tableID > 0)
                    {
                        var info = new ColumnCountsEntry();
                        info.count = count;
                        info.distributeOnCount = 0;
                        // A table of kind 'O' has no primary index, so its distribution count
                        // stays 0.
                        if (kind.ToUpper() != "O")
                        {
                            // Starts at 1, then takes the first of the primary index, primary key
                            // and unique counts that is above 1. Example: primary index 1, primary
                            // key 3 and unique 2 gives 3.
                            info.distributeOnCount = 1;
                            if (distribCount > 1)
                                info.distributeOnCount = distribCount;
                            else if (pkCount > 1)
                                info.distributeOnCount = pkCount;
                            else if (ukCount > 1)
                                info.distributeOnCount = ukCount;
                        }
                        // A table ID that appears twice replaces the earlier entry.
                        res[tableID] = info;
                    }
                }
            }

            return res;
        }

    }
}
