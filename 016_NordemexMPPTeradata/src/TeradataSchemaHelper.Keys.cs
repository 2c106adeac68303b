/*
 * Reads primary-key, unique-key, index and foreign-key metadata from the Teradata DBC dictionary
 * tables into maps keyed by table ID, and fills in the columns for a single table or view. The
 * key, index and foreign-key SingleTable wrappers each call their map-building counterpart, take
 * the entry for objectID, and return null when that entry is absent. Every key, index and
 * reference gets a composite identifier: its per-table number is shifted left 48 bits and the
 * table ID is OR-ed in. Each query sorts by table, index and field position, and the grouping
 * loops depend on that order to tell when a new table or key begins. GetIndexes makes up to two
 * passes: the second reads the backing tables of hash and join indexes, and a final step attaches
 * ordered-index columns to the nearest lower-numbered index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Teradata
{
	public partial class TeradataSchemaHelper : ISchemaHelper, IDisposable
	{
		/// <summary>
		/// Gets teradata columns for passed-in object <see cref="ISchemaHelper.GetColumnsSingleTable"/>.
		/// </summary>
		/// <remarks>
		/// For views it uses HELP COLUMN command to fill in column types
		/// that are returned empty by <see cref="GetColumns"/>.
		/// </remarks>
	    public System.Collections.Generic.List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName,
			  VersionInfo version, NodeKind parentObjType)
        {
            // result stays null unless the ID lookup or the name fallback below finds the object's
            // columns.
            List<ColumnInfo> result = null;
            Dictionary<long, List<ColumnInfo>> objMap = GetColumns(objectID, version);
            if (objMap != null)
            {
                // GetColumns returns a map keyed by object ID, so only the entry for objectID is
                // taken.
                objMap.TryGetValue(objectID, out result);
            }

            // Fallback for when the ID found nothing: resolve the object by owner and name, but
            // only when a name and a parent kind are supplied.
            if (result == null && !String.IsNullOrEmpty(objectName) && parentObjType != NodeKind.None)
            {
                // The identifier is unquoted so that GetDBObjects and the exact name comparison
                // below both see the bare name.
                objectName = SqlUtils.UnQuoteIdentifier(objectName);
                DBObjectResult objects = GetDBObjects(-1, parentObjType, objectOwner, objectName, false, version);
                // Only a single match is used; zero or several matches leave result null.
                if (objects != null && objects.objects != null && objects.objects.Count == 1)
                {
                    DBObjectInfo obj = objects.objects[0];
                	// When the first object type code is "O", SetIsNoPITable is called on the
                	// found object before its columns are read.
                	if (objects.objectTypes[0].ToUpper() == "O")
                	{
                		SetIsNoPITable(obj);
                	}
                    // ignoreCase is false, so the found name must match exactly, case included,
                    // before columns are fetched under the found ID.
                    if (String.Compare(obj.Name, objectName, false) == 0)
                    {
                        objMap = GetColumns(obj.ID, version);
                        if (objMap != null && objMap.TryGetValue(obj.ID, out result))
                        {
                            // objectID is a ref parameter, so the caller receives the resolved ID
                            // only when columns were actually found for it.
                            objectID = obj.ID;
                        }
                    }
                }
            }


            // The HELP COLUMN round trip runs only for views where at least one column has an
            // empty type; tables never reach it.
            if (result != null && parentObjType == NodeKind.View && result.FirstOrDefault(c => string.IsNullOrEmpty(c.type)) != null)
            {
                // view always returns an empty type
                string db = DataProvider.ExecuteScalar("select database", CommandType.Text).ToString();
                // The database part comes from "select database", the session's current database,
                // not from objectOwner, and both parts are quoted according to the server's case
                // settings.
                string sqlType = String.Format("HELP COLUMN {0}.{1}.*", SqlUtils.GetQuotedIdentifier(db, false, IsLowerCaseServer(), IsCaseSensitiveServer()),
                      SqlUtils.GetQuotedIdentifier(objectName, false, IsLowerCaseServer(), IsCaseSensitiveServer()));
                using (IDataReader dr = DataProvider.ExecuteReader(sqlType, CommandType.Text))
                {
                	while (dr.Read())
                	{
                		// The name is trimmed before the exact match against result; output rows
                		// with no matching column are skipped.
                		string name = DatabaseUtils.GetString(dr, "Column Name", String.Empty).Trim();
                		var column = result.FirstOrDefault(c => c.Name == name);
                		if (column != null)
                		{
                			string type = DatabaseUtils.GetString(dr, "Type", String.Empty).Trim();
                			// Missing length and digit values default to -1 and the char type
                			// defaults to 1 before all of them go to GetDataType.
                			int colLen = DatabaseUtils.GetInt(dr, "Max Length", -1);
                			short decDigits = DatabaseUtils.GetShort(dr, "Decimal Total Digits", -1);
                			short decFracDigits = DatabaseUtils.GetShort(dr, "Decimal Fractional Digits", -1);
                			short charType = DatabaseUtils.GetShort(dr, "Char Type", 1);
                			type = GetDataType(type, charType, ref colLen, decDigits, decFracDigits);
                			// When GetDataType returns an empty string, the column keeps its
                			// existing type.
                			if (!String.IsNullOrEmpty(type))
                				column.type = type;
                		}
                	}
                }

            }

            return result;
        }

        /// <summary>
        /// Shared reader for primary and unique keys: constraintType is inserted verbatim into the
        /// IndexType IN list, so callers pass quoted literals such as "'K'". It returns the columns
        /// grouped by table ID, and the map is empty rather than null when no rows match.
        /// </summary>
        private Dictionary<long, List<PKColumnInfo>> GetKeyColumns(long objectID, long databaseID, string constraintType)
        {
            Dictionary<long, List<PKColumnInfo>> objMap = null;
            // Placeholder {0} is the database filter, {1} is the object filter on f.tableid, and
            // {2} is the index type list.
            string sql = String.Format(@"
SELECT i.Name,
       f.TableId,
       i.IndexNumber,
       f.FieldName,
       i.IndexParameterString,
       i.FieldPosition
  FROM DBC.TVFields f 
  JOIN DBC.Indexes i on i.DatabaseId = f.DatabaseId and i.TableId = f.TableId and i.FieldId = f.FieldId and i.IndexType in ({2})
 {0}{1}
 ORDER BY i.TableId, i.IndexNumber, i.FieldPosition", GetDbFilter(databaseID, "f"), GetObjectFilter(objectID, "tableid", "f", true), constraintType);

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                objMap = new Dictionary<long, List<PKColumnInfo>>();

                while (reader.Read())
                {
                    string name = DatabaseUtils.GetString(reader, 0, String.Empty);
                    long parentID = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
                    short indexID = DatabaseUtils.GetShort(reader, 2, -1);
                    string columnName = DatabaseUtils.GetString(reader, 3, String.Empty);
                    string parameterString = DatabaseUtils.GetString(reader, 4, String.Empty);
                    short order = DatabaseUtils.GetShort(reader, 5, -1);
                    // The index number fills the top 16 bits and the table ID the low 48. For
                    // example, index number 2 on table ID 0x1234 gives 0x0002000000001234. A table
                    // ID wider than 48 bits would overlap the index bits.
                    long constraintID = (long)indexID << 48;
                    constraintID |= parentID;

                    // Within each table's list, columns keep the ORDER BY sequence of index
                    // number, then field position.
                    List<PKColumnInfo> list = objMap.ContainsKey(parentID) ? objMap[parentID] : null;
                    if (list == null)
                    {
                        list = new List<PKColumnInfo>();
                        objMap[parentID] = list;
                    }

                    // The index name goes in as the key name, and constraintID is what separates
                    // two keys on the same table.
                    PKColumnInfo key = new PKColumnInfo(parentID, order, name, columnName, String.Empty, String.Empty, constraintID, false, false);

                    list.Add(key);
                }
            }
            return objMap;
        }

        public Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            // Primary keys are the DBC.Indexes rows with IndexType 'K'.
            return GetKeyColumns(objectID, databaseID, "'K'");
        }

        public List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version)
        {
            Dictionary<long, List<PKColumnInfo>> objMap = GetPrimaryKeyColumns(objectID, databaseID, version);
            // Returns null when the table has no primary-key rows.
            if (objMap == null || !objMap.ContainsKey(objectID))
                return null;
            return objMap[objectID];
        }

        /// <summary>
        /// Reads the 'U' rows through GetKeyColumns, then splits each table's flat column list into
        /// one UKColumnsInfo per constraint ID.
        /// </summary>
        public Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<UKColumnsInfo>> objMap = new Dictionary<long, List<UKColumnsInfo>>();

            Dictionary<long, List<PKColumnInfo>> map = GetKeyColumns(objectID, databaseID, "'U'");
            if (map != null)
            {
                foreach (long parentID in map.Keys)
                {
                    List<PKColumnInfo> ukColumns = map[parentID];
                    List<UKColumnsInfo> list = null;

                    if (ukColumns != null && ukColumns.Count > 0)
                    {
                        // Both trackers are declared inside the table loop, so they restart at -1
                        // for every table.
                        long indexID = -1;
                        long constraintID = -1;
                        UKColumnsInfo key = null;

                        foreach (PKColumnInfo column in ukColumns)
                        {
                            // All columns in one table's list share the same ParentID, so the
                            // table's list is created on its first column only.
                            if (column.ParentID != indexID)
                            {
                                list = new List<UKColumnsInfo>();
                                objMap[parentID] = list;
                                indexID = column.ParentID;
                            }

                            // Columns of one constraint arrive together because of the
                            // index-number ordering. For example, rows with index numbers 3, 3, 5
                            // produce two keys, with two columns and one column.
                            if (constraintID != column.ConstraintID)
                            {
                                key = new UKColumnsInfo(column.ConstraintID, column.PkName, false, String.Empty);
                                list.Add(key);
                                constraintID = column.ConstraintID;
                            }

                            key.Columns.Add(column);
                        }
                    }
                }
            }
            // Tables without unique-key rows have no entry, and the map is empty rather than null
            // when nothing matches.
            return objMap;
        }

        public List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<UKColumnsInfo>> objMap = GetUniqueKeyColumns(objectID, databaseID, version);
            // Returns null when the table has no unique keys.
            if (objMap == null || !objMap.ContainsKey(objectID))
                return null;
            return objMap[objectID];
        }

        /// <summary>
        /// Reads secondary, hash and join indexes. The query excludes primary-index, key,
        /// reference, statistics and hash/join field-1-and-2 types. Rows of type "I" are held apart
        /// and later become the ORDER BY columns of another index.
        /// </summary>
        public Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<IndexInfo>> objMap = null;
            string sql = String.Format(@"
SELECT i.Name,				-- 0
       i.IndexType,		-- 1
       f.TableId,			-- 2
       i.IndexNumber,	-- 3
       f.FieldName,		-- 4
       i.UniqueFlag,	-- 5
       i.IndexMode,		-- 6
       i.IndexParameterString,	-- 7
       i.FieldPosition,	-- 8
       i.JoinIndexTableId -- 9
  FROM DBC.TVFields f 
  JOIN DBC.Indexes i on i.DatabaseId = f.DatabaseId and i.TableId = f.TableId and i.FieldId = f.FieldId 
   and i.IndexType NOT IN ('P', 'Q', /* primary index */
                           'R',      /* reference */
                           'U',      /* unique constraint */
                           'K',      /* primary key */
                           '1', '2', /* fields 1 and 2 of a hash or join index */
                           'M',      /* multi-column statistics */
                           'D'       /* Derived column partition statistics */
                           )
 {0}{1}
 ORDER BY i.TableId, i.IndexNumber, i.FieldPosition", GetDbFilter(databaseID, "i"), GetObjectFilter(objectID, "tableid", "i", true));

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                objMap = new Dictionary<long, List<IndexInfo>>();
                IndexInfo prevInfo = null;
                List<IndexInfo> list = null;
                long prevObjId = -1;
                long prevIndID = -1;

                Dictionary<long, List<IndexOrderByColumns>> orderByColumns = new Dictionary<long, List<IndexOrderByColumns>>();
                List<IndexParentTables> joinTableIDs = new List<IndexParentTables>();
                while (reader.Read())
                {
                    string name = DatabaseUtils.GetString(reader, 0, String.Empty);
                    string indexType = DatabaseUtils.GetString(reader, 1, String.Empty);
                    long parentID = DatabaseUtils.GetLongFromBytes(reader, 2, -1);
                    short indexID = DatabaseUtils.GetShort(reader, 3, -1);
                    string columnName = DatabaseUtils.GetString(reader, 4, String.Empty);
                    bool unique = DatabaseUtils.GetBool(reader, 5, false);
                    string indexMode = DatabaseUtils.GetString(reader, 6, String.Empty);
                    short order = DatabaseUtils.GetShort(reader, 8, -1);
                    string indexExpr = DatabaseUtils.GetString(reader, 7, String.Empty);
                    long joinParentID = DatabaseUtils.GetLongFromBytes(reader, 9, -1);
                    // A type "I" row describes ordering columns, not an index of its own.
                    bool isOrdered = String.Compare(indexType, "I", true) == 0;

                    long indexNum = (long)indexID << 48;    // we need an identifier but indexID is not unique across entire database, only within parentID
                    // Example: index number 4 on table ID 16 gives 4 * 2^48 + 16. Within one
                    // table, these IDs sort in the same order as the index numbers.
                    indexNum |= parentID;

                    if (isOrdered)
                    {
                        List<IndexOrderByColumns> orderByList = null;
                        if (!orderByColumns.TryGetValue(parentID, out orderByList))
                        {
                            orderByList = new List<IndexOrderByColumns>();
                            orderByColumns[parentID] = orderByList;
                        }

                        // Several "I" rows share one index number and are gathered into a single
                        // entry, in field-position order.
                        IndexOrderByColumns col = orderByList.FirstOrDefault(c => c.indexID == indexNum);
                        if (col == null)
                        {
                            col = new IndexOrderByColumns();
							col.indexID = indexNum;
							orderByList.Add(col);
                        }
                        col.columnNames.Add(columnName);
                    }
					else
					{
						// Because rows are sorted by TableId, a new table ID starts a fresh list.
						// Resetting prevIndID makes sure the table's first index is created.
						if (parentID != prevObjId)
						{
							list = new List<IndexInfo>();
							objMap[parentID] = list;
							prevObjId = parentID;
							prevIndID = -1;
						}

						// A change in the composite ID starts a new IndexInfo; the following rows
						// with the same ID only add columns.
						if (indexNum != prevIndID)
						{
							prevInfo = new IndexInfo(indexNum, name, unique, false, String.Empty, indexType, String.Empty, String.Empty);
							prevInfo.IndexType = indexType;
							// IndexType "N" marks a hash index, "J" a join index, "S", "H" and "O"
							// set HasALL, and "H" also sets IsHashOrdered.
							prevInfo.IsHash = String.Compare(indexType, "N", true) == 0;
							prevInfo.IsJoin = String.Compare(indexType, "J", true) == 0;
							prevInfo.HasALL = String.Compare(indexType, "S", true) == 0 || String.Compare(indexType, "H", true) == 0 || String.Compare(indexType, "O", true) == 0;
							prevInfo.IsHashOrdered = String.Compare(indexType, "H", true) == 0;
						    // Hash and join indexes are recorded together with their
						    // JoinIndexTableId so the second query can read their backing table's
						    // columns.
						    if (prevInfo.IsHash || prevInfo.IsJoin)
						    {
                                joinTableIDs.Add(new IndexParentTables{tableID = parentID, indexID = indexNum, parentTableID = joinParentID});
						    }
							list.Add(prevInfo);
							prevIndID = indexNum;
						}

                        // Every non-ordered row adds one column to the current index.
                        prevInfo.Columns.Add(new PKColumnInfo(parentID, order, name, columnName, String.Empty, String.Empty, indexNum, false, false));
                    }
                }

                // The second query runs only if at least one hash or join index was seen.
                if (joinTableIDs.Count > 0)
                {
                    // The derived table "parent" maps each JoinIndexTableId in the database to its
                    // owning table and index number. Joining it on f.TableId pulls the fields of
                    // the backing table. The database ID is written as a byte literal by
                    // LongToBytesString, and the object filter {1} sits inside the subquery.
                    sql = String.Format(@"
SELECT i.IndexType,		-- 0
       f.TableId,			-- 1
       i.IndexNumber,	-- 2
       f.FieldName,		-- 3
       i.FieldPosition,	-- 4
       parent.TableId as OriginalTableID, -- 5
       parent.IndexNumber as OriginalIndexNumber -- 6
  FROM DBC.TVFields f 
  JOIN (select distinct JoinIndexTableId, TableId, IndexNumber from DBC.Indexes i where DatabaseId = '{2}'XBV{1}) as parent on parent.JoinIndexTableId = f.TableId
  JOIN DBC.Indexes i on i.DatabaseId = f.DatabaseId and i.TableId = f.TableId and i.FieldId = f.FieldId 
 {0}
 ORDER BY i.TableId, i.IndexNumber, i.FieldPosition", GetDbFilter(databaseID, "i"), GetObjectFilter(objectID, "tableid", "i", true), LongToBytesString(databaseID, 4));

                    using (IDataReader hashIndexReader = DataProvider.ExecuteReader(sql, CommandType.Text))
                    {
                        var hashByColumns = new Dictionary<long, List<string>>();
                        while (hashIndexReader.Read())
                        {
                            string indexType = DatabaseUtils.GetString(hashIndexReader, 0, String.Empty);
                            long tableID = DatabaseUtils.GetLongFromBytes(hashIndexReader, 1, -1);
                            short indexID = DatabaseUtils.GetShort(hashIndexReader, 2, -1);
                            string columnName = DatabaseUtils.GetString(hashIndexReader, 3, String.Empty);
                            short fieldPos = DatabaseUtils.GetShort(hashIndexReader, 4, -1);
                            long originalTableID = DatabaseUtils.GetLongFromBytes(hashIndexReader, 5, -1);
                            short originalIndexNumber = DatabaseUtils.GetShort(hashIndexReader, 6, -1);
                            // Rebuilds the composite ID from the first pass so this row maps back
                            // to the IndexInfo of the owning table.
                            long originalTableIndexID = (long) originalIndexNumber << 48;
                            originalTableIndexID |= originalTableID;

                            // Takes the owning table's index list built in the first pass.
                            list = objMap[originalTableID];
                            var ji = list.FirstOrDefault(i => i.ConstraintID == originalTableIndexID);
                            if (ji != null)
                            {
                                switch (indexType.ToUpper())
                                {
                                    // "P" rows of the backing table are appended to the index's
                                    // HashBy list.
                                    case "P":
                                        {
                                            if (ji.HashBy == null)
                                                ji.HashBy = new List<string>();
                                            ji.HashBy.Add(columnName);
                                        }
                                        break;
                                    // "1" rows are gathered per index ID and are used below to
                                    // trim that index's columns.
                                    case "1":
                                        {
                                            List<string> hashColumns = null;
                                            if (!hashByColumns.TryGetValue(ji.ConstraintID, out hashColumns))
                                            {
                                                hashColumns = new List<string>();
                                                hashByColumns[ji.ConstraintID] = hashColumns;
                                            }
                                            hashColumns.Add(columnName);
                                        }
                                        break;
                                }
                            }
                        }

                        // Keeps only the columns named in the "1" rows. Iterating backwards lets
                        // RemoveAt run without skipping elements; for example, columns a, b, c
                        // with hash columns [b] leave just b.
                        foreach (long key in objMap.Keys)
                        {
                            foreach (IndexInfo ii in objMap[key])
                            {
                                List<string> hashColumns = null;
                                if (hashByColumns.TryGetValue(ii.ConstraintID, out hashColumns))
                                {
                                    for (int i = ii.Columns.Count - 1; i >= 0; i--)
                                    {
                                        if (hashColumns.IndexOf(ii.Columns[i].ColumnName) == -1)
                                            ii.Columns.RemoveAt(i);
                                    }
                                }
                            }
                        }
                    }
                }

                // Each ordered entry is attached to the index on the same table with the largest
                // composite ID below its own. For example, with indexes 4 and 8 and an "I" entry
                // numbered 6, index 4 receives the columns.
                foreach (long tableID in orderByColumns.Keys)
                {
                    // Ordered entries for tables that have no other index in the map are dropped.
                    if (objMap.TryGetValue(tableID, out list))
                    {
                        var orderedList = orderByColumns[tableID];
                        foreach (var columns in orderedList)
                        {
                            var ii = list.Where(i => i.ConstraintID < columns.indexID).OrderByDescending(i => i.ConstraintID).FirstOrDefault();
                            if (ii != null)
                            {
                                // Copies the names; a later entry that resolves to the same index
                                // replaces them.
                                ii.OrderByColumns = new List<string>(columns.columnNames); 
                            }
                        }
                    }
                }
            }
            return objMap;
        }

        public List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<IndexInfo>> objMap = GetIndexes(objectID, databaseID, version);
            if (objMap == null || !objMap.ContainsKey(objectID))
                return null;
            // Returns null when the table has no indexes in the map.
            return objMap[objectID];
        }

        public Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            // DoGetForeignKeys takes the database first and then the child table, and -1 means no
            // filter on the referenced table.
            return DoGetForeignKeys(dbID, objectID, -1);
        }

        /// <summary>
        /// Builds foreign keys from DBC.ReferencedTbls, one row per column pair, grouped into
        /// FKInfo objects keyed by the child (referencing) table ID.
        /// </summary>
        private Dictionary<long, List<FKInfo>> DoGetForeignKeys(long databaseID, long objectID, long parentObjectID)
        {
            Dictionary<long, List<FKInfo>> objMap = null;
            
            string sql = String.Format(@"
SELECT r.ReferenceIdxName as Name,
       r.ReferencingTblId as ChildID,
       r.ReferencedTblId as ParentID,
       fc.FieldName as ChildName,
       fp.FieldName as ParentName,
       r.ReferenceIdx,
       tc.TVMName as ChildTable,
       tp.TVMName as ParentTable,
       bc.DatabaseName as ChildDB,
       bp.DatabaseName as ParentDB
  FROM DBC.ReferencedTbls r
  JOIN DBC.TVFields fp on fp.DatabaseId = r.ReferencedDbID and fp.TableId = r.ReferencedTblId and fp.FieldId = r.ParentKeyFID 
  JOIN DBC.TVFields fc on fc.DatabaseId = r.ReferencingDbID and fc.TableId = r.ReferencingTblId and fc.FieldId = r.ForeignKeyFID
  JOIN DBC.TVM tp on tp.DatabaseId = r.ReferencedDbID and tp.TVMId = r.ReferencedTblId
  JOIN DBC.TVM tc on tc.DatabaseId = r.ReferencingDbID and tc.TVMId = r.ReferencingTblId
  JOIN DBC.DBase bp on bp.DatabaseId = tp.DatabaseID
  JOIN DBC.DBase bc on bc.DatabaseId = tc.DatabaseID
");

            StringBuilder strB = new StringBuilder(sql);
            // useAnd is set after each appended filter and passed to the next one, so a later
            // filter knows an earlier one is already present.
            bool useAnd = false;

            // The database filter applies only when neither ID is positive; otherwise the child
            // and/or parent table filters are used and databaseID is ignored.
            if (databaseID > -1 && objectID <= 0 && parentObjectID <= 0)
            {
                strB.Append(GetDbFilter(databaseID, "ReferencingDbId", "r", useAnd));
                useAnd = true;
            }
            else
            {
                if (objectID > -1)
                {
                    strB.Append(GetObjectFilter(objectID, "ReferencingTblId", "r", useAnd));
                    useAnd = true;
                }

                if (parentObjectID > -1)
                {
                    strB.Append(GetObjectFilter(parentObjectID, "ReferencedTblId", "r", useAnd));
                    useAnd = true;
                }
            }

            // Sorting by child table and reference index keeps each foreign key's column pairs in
            // consecutive rows.
            strB.AppendLine().AppendFormat(" ORDER BY r.ReferencingTblId, r.ReferenceIdx", parentObjectID);

            using(IDataReader reader = DataProvider.ExecuteReader(strB.ToString(), CommandType.Text, null))
            {
                objMap = new Dictionary<long, List<FKInfo>>();

                long indexID = -1;
                List<string> childCols = null, parentCols = null;
                while (reader.Read())
                {
                    string name = DatabaseUtils.GetString(reader, 0, String.Empty);
                    long childID = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
                    long parentID = DatabaseUtils.GetLongFromBytes(reader, 2, -1);
                    string childColumnName = DatabaseUtils.GetString(reader, 3, String.Empty);
                    string parentColumnName = DatabaseUtils.GetString(reader, 4, String.Empty);
                    short rIdx = DatabaseUtils.GetShort(reader, 5, -1);
                    string childTableName = DatabaseUtils.GetString(reader, 6, String.Empty);
                    string parentTableName = DatabaseUtils.GetString(reader, 7, String.Empty);
                    string childDBName = DatabaseUtils.GetString(reader, 8, String.Empty);
                    string parentDBName = DatabaseUtils.GetString(reader, 9, String.Empty);

                    // Same packing as for indexes: the reference index goes in the top 16 bits and
                    // the child table ID below it.
                    long constraintID = (long)rIdx << 48;
                    constraintID |= childID;

                    // A new composite ID starts a new FKInfo. Later rows with the same ID append
                    // to the childCols and parentCols lists that were created for it and passed to
                    // its constructor.
                    if (indexID != constraintID)
                    {
                        indexID = constraintID;
                        childCols = new List<string>();
                        parentCols = new List<string>();

                        FKInfo key = new FKInfo(name, childCols, parentDBName, string.Empty, parentID, parentTableName, parentCols, string.Empty, 
                            string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, childDBName, string.Empty, childID, childTableName);
                 
                        // Foreign keys are grouped under the child table ID, which
                        // GetForeignKeysSingleTable later looks up.
                        List<FKInfo> list = objMap.ContainsKey(childID) ? objMap[childID] : null;
                        if (list == null)
                        {
                            list = new List<FKInfo>();
                            objMap[childID] = list;
                        }
                        list.Add(key);
                    }

                    // Child and parent names are added in the same step, so the two lists stay
                    // paired by position.
                    parentCols.Add(parentColumnName);
                    childCols.Add(childColumnName);
                }
            }
            return objMap;
        }

        public List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version)
        {
            Dictionary<long, List<FKInfo>> objMap = GetForeignKeys(objectID, dbID, version);
            // Returns null when the table declares no foreign keys.
            if (objMap == null || !objMap.ContainsKey(objectID))
                return null;
            return objMap[objectID];
        }

        /// <summary>
        /// Returns foreign keys in any table that reference objectID, flattened from every child
        /// table into one list. It returns null when there are none.
        /// </summary>
        public virtual List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            List<FKInfo> list = null;
            Dictionary<long, List<FKInfo>> objMap = DoGetForeignKeys(dbID, -1, objectID);
            if (objMap != null && objMap.Count > 0)
            {
                list = new List<FKInfo>();
                foreach (long key in objMap.Keys)
                {
                    list.AddRange(objMap[key]);
                }
            }
            return list;
        }

        /// <summary>
        /// The code is trimmed and lowercased before matching, and any value other than "i" or "u",
        /// an empty one included, yields "DELETE". The argument must not be null, because Trim is
        /// called on it.
        /// </summary>
        private string GetTriggerActions(string triggerAction)
        {
            /*
             I -> insert
             U -> update
             D -> delete
             */
            switch(triggerAction.Trim().ToLower())
            {
                case "i":
                    return "INSERT";
                case "u":
                    return "UPDATE";
                default:
                    return "DELETE";
            }
        }
	}
}
