/*
 * Reads the Teradata data dictionary (DBC.TVM, DBC.TVFields, DBC.Indexes, DBC.TableConstraints,
 * DBC.IdCol) and turns its rows into object, partition and column descriptions. GetDBObjects
 * builds one filtered SELECT over DBC.TVM and fills a result with two parallel lists, names and
 * TableKind codes. Before reading, it fetches partition text once through GetTablePartitions and
 * attaches it by table ID. Afterwards it can optionally add column counts. GetTables and GetViews
 * wrap it, and GetTables uses the parallel kind list to flag kind 'O' rows through the IsNoPI
 * property. GetColumns runs one large joined query, normalises each type through GetDataType, then
 * assigns distribution indexes per table once all rows are read. The remaining ISchemaHelper
 * members shown return empty collections or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.TypesConversion;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Teradata
{
    public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Protected and Private members

        /// <summary>
        /// Returns null when NodeKindToObjectType yields an empty string for objType. Otherwise it
        /// returns a DBObjectResult whose objects and objectTypes lists stay index-aligned, one
        /// entry per catalog row. A failure while adding column counts is logged and does not
        /// discard the objects already read.
        /// </summary>
        private DBObjectResult GetDBObjects(long databaseID, NodeKind objType, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            DBObjectResult result = null;
            // The mapped kind list is pasted upper-cased into the IN (...) clause, so it must
            // already be a valid SQL list of quoted TableKind codes.
            string objectType = NodeKindToObjectType(objType);
            if (!string.IsNullOrEmpty(objectType))
            {

                StringBuilder query = new StringBuilder();

                // The trailing column comments give the reader ordinals used below. Rows flagged
                // TempFlag 'Y' are dropped, and coalesce keeps rows whose flag is NULL.
                // Placeholder {1} receives the database filter for alias t.
                query.AppendFormat(@"
SELECT t.TVMName,	-- 0
       t.TVMId,	-- 1
       t.CommentString,	-- 2
       t.CreatorName, 	-- 3
       t.TableKind -- 4      
  FROM DBC.TVM t
 WHERE coalesce(t.TempFlag, '') <> 'Y'
   AND t.TableKind in ({0}){1}
",objectType.ToUpper(), GetDbFilter(databaseID, "t", true));

                if (!string.IsNullOrEmpty(nameMask))
                {
                    // The name mask is unquoted before use, then single quotes are doubled so the
                    // literal stays closed. For example, O'Hara% becomes 'O''Hara%'. The owner
                    // mask below only gets the quote doubling.
                    nameMask = SqlUtils.UnQuoteIdentifier(nameMask);
                    query.AppendFormat(" AND t.TVMName LIKE '{0}' ", SqlUtils.DoubleStringQuotes(nameMask));

                }
                if (!string.IsNullOrEmpty(ownerMask))
                {
                    query.AppendFormat(" AND t.CreatorName LIKE '{0}' ", SqlUtils.DoubleStringQuotes(ownerMask));
                }

                // Sorting by owner and then name fixes the order of both result lists, which
                // callers index in step.
                query.Append(" ORDER BY t.CreatorName, t.TVMName");
                string sql = query.ToString();
                // Partitions are loaded in one query before the loop and keyed by table ID, so
                // each object row costs only a dictionary lookup.
                Dictionary<long, PartitionInfo> parts = GetTablePartitions(-1, version);
                using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text, null))
                {
                    result = new DBObjectResult();

                    while (reader.Read())
                    {
                        string name = DatabaseUtils.GetString(reader, 0, string.Empty);
                        // The ID is read with GetLongFromBytes, the same conversion
                        // GetTablePartitions uses, so partition keys and object IDs compare equal.
                        // A NULL gives 0.
                        long ID = DatabaseUtils.GetLongFromBytes(reader, 1, 0);
                        string descr = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string owName = DatabaseUtils.GetString(reader, 3, string.Empty);
                        string tableKind = DatabaseUtils.GetString(reader, 4, string.Empty);

                        // The creator name fills both owner arguments.
                        DBObjectInfo info = new DBObjectInfo(ID, owName, owName, name, descr);
                        if(parts != null){
                            PartitionInfo part=null;
                            if(parts.TryGetValue(ID, out part))
                            {
                                info.Partitions = part;
                            }
                        }
                        result.objects.Add(info);
                        // The TableKind code is stored at the same index as its object. GetTables
                        // reads rez.objectTypes[i] to decide per-object flags.
                        result.objectTypes.Add(tableKind);
                    }
                }
                // Counts are fetched after the reader is disposed and matched to objects by ID.
                // Objects missing from the counts dictionary keep their initial values.
                if (getColumnCounts)
                {
                    try
                    {
                        Dictionary<long, ColumnCountsEntry> counts = GetColumnCounts(databaseID);
                        if (counts != null)
                        {
                            ColumnCountsEntry ent;
                            foreach (DBObjectInfo info in result.objects)
                            {
                                ent = null;
                                if (counts.TryGetValue(info.ID, out ent))
                                {
                                    info.ColumnCount = ent.count;
                                    info.DistributeOnCount = ent.distributeOnCount;
                                    info.OrganizeOnCount = ent.organizeOnCount;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is only logged, so callers receive objects without counts
                        // rather than an error.
                        Log.error(ex);
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// When Properties exists but lacks the key, TryGetValue sets value to null. defValue is
        /// therefore returned only when Properties itself is null.
        /// </summary>
        private static string GetPropertyValue(DBObjectInfo info, string name, string defValue)
        {
            string value = defValue;
            if (info.Properties != null)
            {
                info.Properties.TryGetValue(name, out value);
            }
            return value;
        }
        /// <summary>
        /// Creates the dictionary on first write. An existing entry with the same name is
        /// overwritten.
        /// </summary>
        private static void SetPropertyValue(DBObjectInfo info, string name, string value)
        {
            if (info.Properties == null)
            {
                info.Properties = new Dictionary<string, string>();
            }
            info.Properties[name] = value;
        }

        /// <summary>
        /// Reads the IsNoPI property written by SetIsNoPITable, using false as the conversion
        /// default. An object with no properties yields the empty-string default passed to
        /// StrToBool.
        /// </summary>
        private static bool IsNoPITable(DBObjectInfo info)
        {
            return StringUtils.StrToBool(GetPropertyValue(info, "IsNoPI", string.Empty),false);
        }
        private static void SetIsNoPITable(DBObjectInfo info)
        {
            SetPropertyValue(info, "IsNoPI", "Y");
        }
        #endregion

        #region ISchemaHelper Members

        #region Tables

        /// <summary>
        /// Lists tables through GetDBObjects and marks those whose TableKind is 'O' as NoPI.
        /// Returns null when the table kind has no object-type mapping.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            DBObjectResult rez = GetDBObjects(databaseID, NodeKind.Table, ownerMask, nameMask, getColumnCounts, version);
            if (rez != null && rez.objects != null)
            {
                for (int i = 0; i < rez.objects.Count; i++)
                {
                    string type = rez.objectTypes[i];
                    // The kind comparison is upper-cased, so 'o' and 'O' both trigger the NoPI
                    // property, stored as "Y".
                    if (type.ToUpper() == "O")
                    {
                        SetIsNoPITable(rez.objects[i]);
                    }

                }
                return rez.objects;
            }
            return null;
        }
        /// <summary>
        /// Overload without column counts; it forwards false.
        /// </summary>
        public List<DBObjectInfo> GetTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetTables(databaseID, ownerMask, nameMask, false, version);
        }

        /// <summary>
        /// Returns one PartitionInfo per table that has a partition constraint, ConstraintType 'Q'.
        /// Results are keyed by TVMId and limited to rows whose database name equals DATABASE, the
        /// session's default database. The dictionary is never null and is empty when nothing
        /// matches.
        /// </summary>
        public Dictionary<long, PartitionInfo> GetTablePartitions(long tableID, VersionInfo version)
        {
            Dictionary<long, PartitionInfo> parts = new Dictionary<long, PartitionInfo>();
            string query = string.Format(@"
SELECT t.TVMId,
       ic.Name,
       ic.TableCheck,
       t.CreatorName,
       t.TVMName
  FROM DBC.TVM t
  JOIN DBC.DBase d ON d.DatabaseId = t.DatabaseId
  JOIN DBC.TableConstraints ic on ic.DBaseId = t.DatabaseId AND ic.TVMId = t.TVMId AND ic.ConstraintType = 'Q' -- Partition by
 WHERE d.DatabaseName = database
   AND coalesce(t.TempFlag, '') <> 'Y'{0}", GetObjectFilter(tableID, "tvmid", "t", true));

            using (IDataReader reader = DataProvider.ExecuteReader(query, CommandType.Text, new IDataParameter[0]))
            {
                while (reader.Read())
                {
                    // A NULL table ID becomes -1 here, unlike the default of 0 in GetDBObjects.
                    long id = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
                    string partName = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string partCheck = DatabaseUtils.GetString(reader, 2, string.Empty);
                    string ownerName = DatabaseUtils.GetString(reader, 3, string.Empty);
                    string tableName = DatabaseUtils.GetString(reader, 4, string.Empty);

                    // The owner name is passed twice, the same way GetDBObjects fills
                    // DBObjectInfo. The partition type is always Unknown, and the text is kept in
                    // PartitionString.
                    PartitionInfo pi = new PartitionInfo(id, ownerName, ownerName, tableName, string.Empty,PartitionType.Unknown );

                    // Drops a leading "CHECK " prefix of six characters. For example, "CHECK (x >
                    // 0)" becomes "(x > 0)", and text without the prefix is kept unchanged.
                    pi.PartitionString = partCheck.StartsWith("CHECK ")?partCheck.Substring(6):partCheck;
                    // The indexer is used rather than Add, so if a table returns several
                    // constraint rows, the last one read replaces earlier ones instead of
                    // throwing.
                    parts[id] = pi;
                }
            }

            return parts;
        }

        /// <summary>
        /// Runs the partition query filtered to one table. Returns null when that table has no
        /// partition row.
        /// </summary>
        public PartitionInfo GetTablePartitionsSingleTable(long tableID, VersionInfo version)
        {
            Dictionary<long, PartitionInfo> parts = GetTablePartitions(tableID, version);
            if (parts == null || !parts.ContainsKey(tableID)) return null;
            return parts[tableID];
        }

        /// <summary>
        /// Returns a new empty list whatever the arguments. The other system, external, management
        /// and materialized-view overloads below behave the same way.
        /// </summary>
        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetSystemTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetExternalTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        #region Ext tables

        /// <summary>
        /// Always an empty dictionary. GetExtTable likewise always returns null.
        /// </summary>
        public Dictionary<long, ExtTableInfo> GetExtTables(long objectID, long databaseID, VersionInfo version)
        {
            return new Dictionary<long,ExtTableInfo>();
        }
        public ExtTableInfo GetExtTable(long objectID, long databaseID, VersionInfo version)
        {
            return null;
        }
        #endregion


        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetManagementTables(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        #endregion
        #region Views
        /// <summary>
        /// Lists views through GetDBObjects. Null is returned only when GetDBObjects returns null,
        /// that is, when the view kind has no object-type mapping.
        /// </summary>
        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            DBObjectResult rez = GetDBObjects(databaseID, NodeKind.View, ownerMask, nameMask, getColumnCounts, version);
            if (rez != null)
            {
                return rez.objects;
            }
            return null;
        }
        /// <summary>
        /// Overload without column counts; it forwards false.
        /// </summary>
        public List<DBObjectInfo> GetViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return GetViews(databaseID, ownerMask, nameMask, false, version);
        }
      
        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetMaterializedViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }

        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetSystemViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, bool getColumnCounts, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        public List<DBObjectInfo> GetManagementViews(long databaseID, string ownerMask, string nameMask, VersionInfo version)
        {
            return new List<DBObjectInfo>();
        }
        #endregion

        #region Columns
        /// <summary>
        /// Maps an UpperCaseFlag code to its description after trimming and upper-casing. For
        /// example, " u" gives the 'U' text. Any other code, including empty, falls to the last
        /// line. The argument must not be null, because Trim is called on it.
        /// </summary>
        public static string GetCaseSensitivityDefinition(string upperCaseFlag)
        {
            switch (upperCaseFlag.Trim().ToUpper())
            {
                case "U" :
                    return "Uppercase, Not Case Specific";
                case "C" :
                    return "Not Uppercase, Case Specific";
                case "B" :
                    return "Uppercase, Case Specific";

            }
            return "Not Uppercase, Not Case Specific";
        }

        /// <summary>
        /// Codes 2, 3 and 4 have their own names, and every other value, including 1 and 0, yields
        /// LATIN. GetColumns calls this only when charType &gt; 1.
        /// </summary>
        public static string GetCharsetDefinition(short charType)
        {
            switch (charType) {
                case 2 :
                    return "Character Set UNICODE";
                case 3 :
                    return "Character Set KANJISJIS";
                case 4 :
                    return "Character Set GRAPHIC";
            }
            return "Character Set LATIN";
        }

        /// <summary>
        /// Returns columns grouped by table ID for the tables selected by GetObjectFilter. Each
        /// table's list is ordered by FieldId. For tables not of kind 'O', distribution indexes are
        /// set after all rows are read.
        /// </summary>
        public Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
        {
            Dictionary<long, List<ColumnInfo>> colInfo = null;
            StringBuilder sb = new StringBuilder();

            // The mi subquery takes the lowest IndexNumber per table across every index type. As a
            // result, FirstUKPos is filled only when that lowest-numbered index is a 'U' index. PK
            // positions come from 'K' rows and distribution positions from 'P' or 'Q' rows. The
            // left joins leave these NULL for columns outside such indexes.
            sb.AppendFormat(@"
SELECT f.TableId,			-- 0
       f.FieldName,		-- 1
		   f.FieldType,		-- 2
		   f.MaxLength,		-- 3
		   f.Nullable,		-- 4
		   f.TotalDigits,	-- 5
		   f.ImpliedPoint,	-- 6
		   f.CommentString,	-- 7
		   f.DefaultValue,	-- 8
		   f.IdColType,		-- 9
		   f.CharType,		-- 10
		   f.UDTName,			-- 11
		   f.FieldFormat,	-- 12
		   f.FieldTitle,	-- 13
		   f.CollationFlag,	-- 14
		   f.UpperCaseFlag,	-- 15
		   ip.FieldPosition as DistribPos,	-- 16
       i.FieldPosition as PKPos,				-- 17
       iu.FieldPosition as FirstUKPos,	-- 18
       f.FieldId,			-- 19
       ai.AvailValue,	-- 20
       ai.StartValue,	-- 21
       ai.MinValue,		-- 22
       ai.MaxValue,		-- 23
       ai.Increment,	-- 24
       ai.Cyc,				-- 25
       t.TableKind    -- 26
  FROM DBC.TVFields f
  JOIN DBC.TVM t on t.DatabaseId = f.DatabaseId and t.TVMId = f.TableId
  JOIN DBC.DBase d ON d.DatabaseId = f.DatabaseId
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
   AND ip.IndexType in ('P', 'Q') -- Distribution
  LEFT OUTER JOIN DBC.IdCol ai on ai.TableId = f.TableID
 WHERE d.DatabaseName = DATABASE{0}", GetObjectFilter(objectID, "tableid", "f", true));

            // Ordering by table and field keeps each table's rows contiguous and makes each list
            // follow FieldId order. The fallback that marks cols[0] as the distribution column
            // depends on this.
            sb.Append(" ORDER BY f.TableId, f.FieldId");
            // Collects IDs of tables with kind 'O', the same code GetTables treats as NoPI. These
            // tables are skipped when distribution indexes are assigned.
            List<long> viewIDlist = new List<long>();

            using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text, new IDataParameter[0]))
            {
                colInfo = new Dictionary<long, List<ColumnInfo>>();
                KeyColumnsList keyCols = new KeyColumnsList();
                while (reader.Read())
                {
                    long tableID = DatabaseUtils.GetLongFromBytes(reader, 0, 0);
                    string name = DatabaseUtils.GetString(reader, 1, string.Empty);
                    string type = DatabaseUtils.GetString(reader, 2, string.Empty);
                    // Defaults apply when a value is NULL: length -1, nullable true, precision and
                    // scale -1, and charType 1, which produces no charset text.
                    int length = DatabaseUtils.GetInt(reader, 3, -1);
                    bool nullable = DatabaseUtils.GetBool(reader, 4, true);
                    short precision = DatabaseUtils.GetShort(reader, 5, -1);
                    short scale = DatabaseUtils.GetShort(reader, 6, -1);
                    string descr = DatabaseUtils.GetString(reader, 7, string.Empty);
                    string defVal = DatabaseUtils.GetString(reader, 8, string.Empty);
                    bool isIdentity = TDDataTypes.IsIdentity(DatabaseUtils.GetString(reader, 9, string.Empty));
                    short charType = DatabaseUtils.GetShort(reader, 10, 1);
                    string format = DatabaseUtils.GetString(reader, 12, string.Empty);
                    string title = DatabaseUtils.GetString(reader, 13, string.Empty);
                    string upcase = DatabaseUtils.GetString(reader, 15, string.Empty);
                    string comType = DatabaseUtils.GetString(reader, 26, string.Empty);

                    if (comType.ToUpper() == "O" && !viewIDlist.Contains(tableID))
                    {
                        viewIDlist.Add(tableID);
                    }

                    // GetDataType may halve length for multi-byte character types and returns the
                    // formatted type text. The length variable is passed by ref.
                    type = GetDataType(type, charType, ref length, precision, scale);
                    // For user-defined types, the formatted text is replaced by the UDTName
                    // column. If that column is NULL, the formatted text stays.
                    if (!string.IsNullOrEmpty(type) && TDDataTypes.IsUserDefinedType(type))
                    {
                        type = DatabaseUtils.GetString(reader, 11, type);
                    }

                    // Key positions are gathered per table in keyCols, so GetDistribColumns can
                    // later work on one table at a time.
                    List<KeyColumnsInfo> keys = null;
                    if(!keyCols.TryGetValue(tableID, out keys))
                    {
                        keys  = new List<KeyColumnsInfo>();
                        keyCols[tableID] = keys;
                    }

                    KeyColumnsInfo info = new KeyColumnsInfo();
                    // A value of -1 means the column did not match the corresponding left join, so
                    // it is not part of that key.
                    info.distribOnPosition = DatabaseUtils.GetShort(reader, 16, -1);
                    info.pkPosition = DatabaseUtils.GetShort(reader, 17, -1);
                    info.firstUkPosition = DatabaseUtils.GetShort(reader, 18, -1);
                    info.columnPosition =DatabaseUtils.GetShort(reader, 19, -1);

                    keys.Add(info);
                    ColumnInfo ci = new ColumnInfo(name, type, !nullable, defVal, descr, -1, info.columnPosition, -1, false, -1, -1);

                    ci.UppercaseFlag = upcase;
                    // An empty flag is not "N", so it still gets a definition: the default "Not
                    // Uppercase, Not Case Specific". Only an explicit N, in any case, leaves the
                    // definition unset.
                    if (upcase.ToUpper() != "N")
                    {
                        ci.CaseSensitivityDefinition = GetCaseSensitivityDefinition(upcase);
                    }
                    if (charType > 1)
                    {
                        ci.CharsetDefinition = GetCharsetDefinition(charType);
                    }
                    ci.Title = title;
                    ci.Format = format;
                    ci.CharType = charType;

                    ci.IsAutoIncrement = isIdentity;
                    if (isIdentity)
                    {
                        // Identity settings come from the DBC.IdCol join, columns 21 to 25. NULL
                        // values fall back to 1 for seed, step, min and max, and to false for
                        // cycle.
                        ci.AutoIncrementSeed = DatabaseUtils.GetLong(reader, 21, 1);
                        ci.AutoIncrementStep = DatabaseUtils.GetInt(reader, 24, 1);
                        ci.AutoIncrementMinValue = DatabaseUtils.GetLong(reader, 22, 1);
                        ci.AutoIncrementMaxValue = DatabaseUtils.GetLong(reader, 23, 1);
                        ci.AutoIncrementCycle = DatabaseUtils.GetBool(reader, 25, false);
                    }

                    // Columns are appended to their table's list in reader order, which creates
                    // the per-table grouping.
                    List<ColumnInfo> cols = colInfo.ContainsKey(tableID) ? colInfo[tableID] : null;

                    if (cols == null)
                    {
                        cols = new List<ColumnInfo>();
                        colInfo[tableID] = cols;
                    }
                    cols.Add(ci);
                }

                // Kind 'O' tables and empty lists are left without distribution indexes. For each
                // other table, either the query's distribution positions are applied or the first
                // column becomes the distribution column.
                foreach (long id in colInfo.Keys)
                {
                    if (!viewIDlist.Contains(id))
                    {
                        List<ColumnInfo> cols = colInfo[id];
                        if (cols.Count > 0)
                        {
                            Dictionary<short, short> distribOns = keyCols.GetDistribColumns(id);
                            if (distribOns == null || distribOns.Count == 0)
                            {
                                // With no 'P' or 'Q' rows for the table, the column with the
                                // lowest FieldId gets DistribOnIndex 1.
                                cols[0].DistribOnIndex = 1;
                            }
                            else
                            {
                                foreach (short pos in distribOns.Keys)
                                {
                                    // Each key from GetDistribColumns is matched against
                                    // attNumber, and its value becomes that column's
                                    // DistribOnIndex. Keys with no matching column are skipped.
                                    ColumnInfo col = cols.FirstOrDefault(c=>c.attNumber == pos);
                                    if(col != null){
                                        col.DistribOnIndex = distribOns[pos];
                                    }
                                    
                                }
                            }
                        }
                    }
                }


            }


            return colInfo;
        }




        /// <summary>
        /// Converts a Teradata type code to formatted type text. The code is translated by
        /// TDDataTypes, looked up in DataTypesHelper with an unquoted retry, then formatted.
        /// Character and byte types use length; other types use precision and scale. A null or
        /// empty type is returned unchanged. An unrecognized type is logged and returned as
        /// translated, without formatting.
        /// </summary>
        private static string GetDataType(string type, short charType, ref int length, short precision, short scale)
        {
            bool varcharLike = false;

            if (!string.IsNullOrEmpty(type))
            {
                type = TDDataTypes.CodeToDataType(type);
                varcharLike = DataTypesHelper.IsVarchar(type);
                if (varcharLike)
                {
                    if (charType > 1 && length > 0)
                    {
                        // For multi-byte character sets the stored length is halved with integer
                        // division. For example, MaxLength 200 with charType 2 reports 100, and
                        // 201 would also give 100. Non-positive lengths are left alone.
                        length = length/2;
                    }
                }
            }

            if (!string.IsNullOrEmpty(type))
            {
                DataTypesHelper.DataTypeInfo dtInfo = DataTypesHelper.GetDataType(type, DatabaseUtils.DataProviderType.TeradataNative);
                // The lookup is retried with the unquoted name only when unquoting actually
                // changes the text.
                if (dtInfo == null && SqlUtils.UnQuoteIdentifier(type) != type)
                {
                    dtInfo = DataTypesHelper.GetDataType(SqlUtils.UnQuoteIdentifier(type), DatabaseUtils.DataProviderType.TeradataNative);
                }
                if (dtInfo != null)
                {
                    // These types take a length, with -1 passed for scale. Every other recognized
                    // type is formatted from precision and scale.
                    if (varcharLike || dtInfo.Name == "BLOB" || dtInfo.Name == "BYTE" || dtInfo.Name == "VARBYTE" || dtInfo.Name == "GRAPHIC" || dtInfo.Name == "VARGRAPHIC")
                    {
                        type = DataTypesHelper.FormatDataType(dtInfo.Index, length, -1, false, DatabaseUtils.DataProviderType.TeradataNative);
                    }
                    else
                    {
                        type = DataTypesHelper.FormatDataType(dtInfo.Index, precision, scale, false, DatabaseUtils.DataProviderType.TeradataNative);
                    }
                }

                else
                {
                    // The type keeps its translated name, so callers still receive text for
                    // unrecognized codes.
                    Log.warn("Unrecognized data type `{0}`", type);
                }

            }
            return type;
        }

        #endregion




        #endregion
    }
}
