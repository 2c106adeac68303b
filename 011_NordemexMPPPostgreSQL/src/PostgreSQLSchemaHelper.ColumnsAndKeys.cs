/*
 * Reads column, key and index metadata for PostgreSQL tables from the system catalogs and returns
 * it grouped by table OID. Each multi-table method builds SQL text, narrows it to one relation
 * when given a non-negative object ID, reads the rows through DataProvider.ExecuteReader and files
 * each row under its table in a dictionary. Key and index methods first load attnum-to-name maps
 * through GetConstraintColumns or GetIndexesColumns, then use them to turn the attnum arrays
 * stored in pg_constraint and pg_index into column names. The single-table variants call the
 * matching multi-table method and return that table's entry, or null when it has none.
 * GetUniqueKeyColumns regroups the flat per-column list from GetKeyColumns into one entry per
 * constraint.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;

using Npgsql;

namespace Nordemex.MPP.PostgreSQL
{
    /// <summary>
    /// PostgresSchemaHelper base class.
    /// </summary>
    public partial class PostgreSQLSchemaHelper : ISchemaHelper
    {
        #region ISchemaHelper interface members

        #region GetColumns

        /// <summary>
        /// Возвращает список столбцов для указанного объекта
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        public virtual Dictionary<long, List<ColumnInfo>> GetColumns(long objectID, VersionInfo version)
        {
            // Stays null only until the query runs; once the reader opens, the method returns a
            // dictionary, which is empty when no rows match.
            Dictionary<long, List<ColumnInfo>> result = null;

            StringBuilder strB = new StringBuilder();
            // The CASE follows the information_schema.columns rules: a domain is reported through
            // its base type, an array type as 'ARRAY', and a type outside pg_catalog as
            // 'USER-DEFINED'. The information_schema helper functions give length, precision and
            // scale from the true type and typmod, and return null when the type has none. attnum
            // >= 0 drops system columns, which have negative attnums, and attisdropped drops
            // deleted columns.
            strB.Append(
@"
select a.attrelid, -- 0
       a.attname,  -- 1
       (CASE 
          WHEN (t.typtype = 'd') THEN 
            CASE 
		          WHEN ((bt.typelem <> (0)::oid) AND (bt.typlen = (-1))) THEN 'ARRAY'::text 
              WHEN (nbt.nspname = 'pg_catalog'::name) THEN format_type(t.typbasetype, NULL::integer) 
              ELSE 'USER-DEFINED'::text 
            END 
          ELSE 
            CASE 
              WHEN ((t.typelem <> (0)::oid) AND (t.typlen = (-1))) THEN 'ARRAY'::text 
              WHEN (nt.nspname = 'pg_catalog'::name) THEN format_type(a.atttypid, NULL::integer) 
              ELSE 'USER-DEFINED'::text 
            END 
          END
       ) AS data_type, -- 2
       (information_schema._pg_char_max_length(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*))) 
            AS character_maximum_length, -- 3
       (information_schema._pg_numeric_precision(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*))) 
            AS numeric_precision,        -- 4
       (information_schema._pg_numeric_scale(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*)))
            AS numeric_scale,            -- 5
       (information_schema._pg_datetime_precision(information_schema._pg_truetypid(a.*, t.*), information_schema._pg_truetypmod(a.*, t.*)))
            AS datetime_precision,       -- 6
	   a.attnotnull,                       -- 7
	   (pg_get_expr(ad.adbin, ad.adrelid)) 
            AS column_default,           -- 8
       dsc.description,                  -- 9
       a.attnum,                         -- 10
       format_type(t.typelem, NULL::integer) as ArrayElemType -- 11
  from pg_catalog.pg_attribute a
  LEFT JOIN pg_catalog.pg_attrdef ad ON a.attrelid = ad.adrelid AND a.attnum = ad.adnum
  join pg_catalog.pg_class c on c.oid = a.attrelid
  left join pg_catalog.pg_namespace nc ON nc.oid = c.relnamespace and NOT pg_is_other_temp_schema(nc.oid)
  join (
              pg_catalog.pg_type t 
		 JOIN pg_catalog.pg_namespace nt ON t.typnamespace = nt.oid
    LEFT JOIN (pg_type bt JOIN pg_catalog.pg_namespace nbt ON bt.typnamespace = nbt.oid) ON t.typtype = 'd' AND t.typbasetype = bt.oid) 
	ON a.atttypid = t.oid
   left join pg_catalog.pg_description dsc on dsc.objoid = a.attrelid and dsc.objsubid = a.attnum
  where a.attnum >= 0
    and not a.attisdropped
");

            // A negative objectID leaves the filter off and loads the columns of every relation.
            // Because objectID is a long, only digits are written into the SQL.
            if (objectID > -1)
            {
                strB.AppendFormat(" and a.attrelid = {0}", objectID).AppendLine();
            }

            // In pg_attribute, tableoid is the system column naming the catalog table itself, so
            // it has the same value on every row and the rows come out ordered by attnum. Each row
            // is appended to its own table's list, so every list still ends up in attnum order.
            strB.Append(" order by a.tableoid, a.attnum");

            //
            // for each column, find out at which position (if any) is it distributed on
            //
            Dictionary<long, List<short>> distrColumns = GetDistributionColumns(objectID);

            // The reader is disposed when the using block ends, including when a row throws while
            // it is being read.
            using (IDataReader reader = DataProvider.ExecuteReader(strB.ToString(), CommandType.Text))
            {
                result = new Dictionary<long, List<ColumnInfo>>();
                while (reader.Read())
                {
                    // Column 0 is the table OID and becomes the dictionary key. Columns 3 to 6 are
                    // null when the type has no such property, and the code below only uses values
                    // greater than zero.
                    long parentID = DatabaseUtils.GetLong(reader, 0);
                    string columnName = reader.GetString(1);
                    string columnType = reader.GetString(2);
                    int charMaxLength = DatabaseUtils.GetInt(reader, 3);
                    int intPrecision = DatabaseUtils.GetInt(reader, 4);
                    int intScale = DatabaseUtils.GetInt(reader, 5);
                    int datetimePrecision = DatabaseUtils.GetInt(reader, 6);

                    // full the column type
                    if (!string.IsNullOrEmpty(columnType))
                    {
                        // For arrays the catalog gives only 'ARRAY', so the element type from
                        // column 11 is used instead; for example, an int4 array gets element text
                        // "integer" and becomes "integer[]". If t has no element type, as with a
                        // domain over an array, format_type returns a one-character placeholder,
                        // the length check fails and "ARRAY" is kept.
                        if (columnType == "ARRAY")
                        {
                            string elemType = DatabaseUtils.GetString(reader, 11);
                            if (elemType.Length > 1)
                            {
                                elemType = elemType.UnQuoteIdentifier();
                                columnType = elemType + "[]";
                            }
                        }
                        // Looks the name up in the table of native PostgreSQL types. If nothing is
                        // found and the name changes when unquoted, the lookup is tried again with
                        // the unquoted form.
                        var dataType = DataTypesHelper.GetDataType(columnType, DatabaseUtils.DataProviderType.PostgreSQLNative);
                        if (dataType == null && SqlUtils.UnQuoteIdentifier(columnType) != columnType)
                        {
                            dataType = DataTypesHelper.GetDataType(SqlUtils.UnQuoteIdentifier(columnType), DatabaseUtils.DataProviderType.PostgreSQLNative);
                        }

                        if (dataType != null)
                        {
                            // The size argument is the character length if it is above zero,
                            // otherwise the datetime precision if it is above zero, otherwise the
                            // numeric precision. The scale is -1 whenever a length or datetime
                            // precision was used. For example, varchar(50) gives (50, -1),
                            // timestamp(3) gives (3, -1), and numeric(10,2), with no length or
                            // datetime precision above zero, gives (10, 2).
                            columnType = DataTypesHelper.FormatDataType(dataType.Index, charMaxLength > 0 ? charMaxLength : datetimePrecision > 0 ? datetimePrecision : intPrecision, charMaxLength > 0 || datetimePrecision > 0 ? -1 : intScale, false, DatabaseUtils.DataProviderType.PostgreSQLNative);
                        }
                        else
                        {
                            // An unknown type keeps its raw catalog text, such as "USER-DEFINED",
                            // and the column is still added.
                            Log.warn("Unrecognized data type `{0}`", columnType);
                        }
                    }

                    // A null not-null flag is read as nullable, and a null default or description
                    // becomes an empty string.
                    bool notNull = !reader.IsDBNull(7) && reader.GetBoolean(7);
                    string columnDefault = reader.IsDBNull(8) ? string.Empty : reader.GetString(8);
                    string description = reader.IsDBNull(9) ? string.Empty : reader.GetString(9);

                    // distrPosition stays -1 when the table has no distribution entry or the
                    // column is not one of its distribution columns.
                    int distrPosition = -1;
                    List<short> distrCols = null;
                    short attNum = reader.GetInt16(10);
                    if (distrColumns.TryGetValue(parentID, out distrCols))
                    {
                        // The list holds attnums in distribution order, so a match gives a
                        // zero-based index that is then made one-based. For example, distrCols [3,
                        // 1] with attNum 1 gives IndexOf 1 and a stored position of 2.
                        distrPosition = distrCols.IndexOf(attNum);
                        if (distrPosition > -1)
                        {
                            distrPosition++;//position for print
                        }
                    }

                    var newColumn = new ColumnInfo(columnName, columnType, notNull, columnDefault, description, distrPosition, attNum);

                    //
                    // insert it in proper list
                    //
                    var columns = result.ContainsKey(parentID) ? result[parentID] : null;
                    // A table's list is created when its first column is read, so every key in the
                    // result has at least one column.
                    if (columns == null)
                    {
                        columns = new List<ColumnInfo>();
                        result[parentID] = columns;
                    }
                    columns.Add(newColumn);
                }
            }
            return result;
        }

        /// <summary>
        /// Получить список колонок из одной таблицы.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="objectOwner">Владелец объекта</param>
        /// <param name="objectName">Имя объекта</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <param name="parentObjType">Тип родительского объекта</param>
        /// <returns>Список объектов класса ColumnInfo</returns>
        public virtual List<ColumnInfo> GetColumnsSingleTable(ref long objectID, string objectOwner, string objectName, VersionInfo version, NodeKind parentObjType)
        {
            // result stays null when neither the ID nor the schema and name lookup finds any
            // columns.
            List<ColumnInfo> result = null;

            // With objectID -1 this loads every table's columns, and the TryGetValue below then
            // finds nothing under -1, so only the name lookup can give a result.
            var columns = GetColumns(objectID, version);
            if (columns != null)
            {
                columns.TryGetValue(objectID, out result);
            }

            //
            // if no results were found and we have some more info about the object, look again
            //
            if (result == null && !String.IsNullOrEmpty(objectOwner) && !String.IsNullOrEmpty(objectName) && parentObjType != NodeKind.None)
            {
                // Looks the object up by owner and name alone, with -1 for its ID.
                var objects = GetDBObjects(-1, parentObjType, objectOwner, objectName, false, version);
                // The result is used only when exactly one object matches.
                if (objects != null && objects.Count == 1)
                {//may return more than one cnames but in this case they all point to this one
                    var dbObject = objects[0]; //it points back to us
                    // Passing false makes both comparisons case-sensitive, so the schema and name
                    // must match exactly.
                    if (0 == string.Compare(dbObject.Schema, objectOwner, false) &&
                        0 == string.Compare(dbObject.Name, objectName, false))
                    {
                        columns = GetColumns(dbObject.ID, version);
                        if (columns != null && columns.TryGetValue(dbObject.ID, out result))
                        {
                            // objectID is passed by ref, and it is changed to the resolved ID only
                            // when columns were actually found for it, so the caller learns which
                            // object the columns belong to.
                            objectID = dbObject.ID;
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Key Columns

        /// <summary>
        /// Builds a map from table OID to an attnum-to-name map for the columns used by constraints
        /// whose contype equals constraintType, such as "p", "u" or "f". Attributes are joined from
        /// both the constrained table (conrelid) and the referenced table (confrelid); for
        /// non-foreign-key constraints confrelid is 0 and matches no attribute.
        /// </summary>
        protected virtual Dictionary<long, Dictionary<short, string>> GetConstraintColumns(long objectID, string constraintType)
        {
            var result = new Dictionary<long, Dictionary<short, string>>();

            string whereStr = String.Empty;
            // The filter matches the object on either side of a constraint, so a table that is
            // only referenced by a foreign key is also included.
            if (objectID > -1)
            {
                whereStr = string.Format("   and (con.conrelid = {0} or con.confrelid = {0})", objectID);
            }

            StringBuilder sb = new StringBuilder();
            // constraintType is written into the SQL text as the contype letter and compared with
            // lower(contype).
            sb.AppendFormat(
@"
select distinct
       a.attrelid, -- 0
       a.attname,  -- 1
       a.attnum,   -- 2
       con.conkey -- 3
  from pg_catalog.pg_constraint con
  join pg_catalog.pg_attribute a on a.attrelid = con.conrelid or a.attrelid = con.confrelid
 where lower(contype) = '{0}'
   and a.attnum >= 0
   and not a.attisdropped
   {1}
", constraintType, whereStr);
            // Sorting by attrelid and attnum keeps each table's rows together, which the
            // grouping below relies on; every row carries its constraint's key list in column 3.
            sb.Append(" order by attrelid, attnum");


            using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text))
            {
                // curParent and cols track the table currently being filled. A new map is stored
                // each time the table OID changes, which depends on the ordering above.
                long curParent = -1;
                Dictionary<short, string> cols = null;
                List<short> keys = null;

                while (reader.Read())
                {
                    long parentID = DatabaseUtils.GetLong(reader, 0);
                    string columnName = reader.GetString(1);
                    short attnum = reader.GetInt16(2);

                    // The key array is read from every row, so a column is kept when any
                    // constraint of this type on the table uses it.
                    keys = DatabaseUtils.GetShortArray(reader, 3);
                    if (curParent != parentID)
                    {
                        cols = new Dictionary<short, string>();
                        result[parentID] = cols;
                        curParent = parentID;
                    }

                    //
                    // if it's a foreign key index or it's used in this index
                    //
                    if (constraintType == "f" || keys.Contains(attnum))
                    {
                        // For foreign keys every live column of both tables is kept, because
                        // conkey lists only the referencing side's attnums. For other types only
                        // attnums found in some constraint's key are kept; for example, a primary
                        // key on attnum 1 of a three-column table gives {1: "id"}.
                        cols[attnum] = columnName;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Возвращает колонки первичных или уникальных ключей
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="constraintType">Тип ограничения: PK или UK</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        protected virtual Dictionary<long, List<PKColumnInfo>> GetKeyColumns(long objectID, long databaseID, string constraintType)
        {
            // The result is null only if GetConstraintColumns returns null; the implementation
            // shown here always returns a dictionary.
            Dictionary<long, List<PKColumnInfo>> result = null;
            var constrColumns = GetConstraintColumns(objectID, constraintType);
            if (constrColumns != null)
            {
                //
                // not perfect, but at least we don't need to pull all this info separately
                //
                StringBuilder sb = new StringBuilder();
                // pg_depend links each constraint to the index that depends on it, which supplies
                // the index's tablespace and reloptions. The description is the constraint's own,
                // taken with objsubid 0. Unlike GetConstraintColumns, the object filter below
                // matches only the constrained table.
                sb.AppendFormat(
@"
select con.oid as ConstraintID,       -- 0
       con.conname as ConstraintName, -- 1
       con.condeferrable,             -- 2
       con.condeferred,               -- 3
       con.conrelid as TableID,       -- 4
       con.conkey as Columns,         -- 5
       u.nspname as ConstraintOwner,  -- 6
       d.description,                 -- 7
       ts.spcname as TableSpace,      -- 8
       c.reloptions                   -- 9
  from pg_catalog.pg_constraint con
  join pg_catalog.pg_depend dep on dep.refobjid = con.oid
  left join pg_catalog.pg_namespace u on u.oid = con.connamespace
  left join pg_catalog.pg_description d on d.objoid = con.oid and d.objsubid = 0
  join pg_catalog.pg_index i on i.indrelid = con.conrelid and i.indexrelid = dep.objid -- and i.indisprimary
  join pg_catalog.pg_class c on c.oid = i.indexrelid
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
 where lower(contype) = '{0}'
", constraintType);


                if (objectID > -1)
                {
                    sb.AppendFormat("   and con.conrelid = {0}", objectID);
                }

                using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text))
                {
                    result = new Dictionary<long, List<PKColumnInfo>>();
                    while (reader.Read())
                    {
                        // Column 0 is the constraint OID, read with -1 as its default, and it is
                        // passed as the last PKColumnInfo constructor argument.
                        long parentID = DatabaseUtils.GetLong(reader, 0, -1);
                        string constraintName = DatabaseUtils.GetString(reader, 1);
                        bool deferrable = DatabaseUtils.GetBool(reader, 2);
                        bool deferred = DatabaseUtils.GetBool(reader, 3);
                        long tableID = DatabaseUtils.GetLong(reader, 4);
                        var attnums = DatabaseUtils.GetShortArray(reader, 5);
                        string description = DatabaseUtils.GetString(reader, 7);
                        string tableSpace = DatabaseUtils.GetString(reader, 8);
                        var relOptions = DatabaseUtils.GetStringArray(reader, 9);


                        // colPos is the constrained table's attnum-to-name map from
                        // GetConstraintColumns, which was filled from the same contype.
                        var colPos = constrColumns[tableID];

                        //
                        // Insert in proper list
                        //
                        var pk = result.ContainsKey(tableID) ? result[tableID] : null;
                        if (pk == null)
                        {
                            pk = new List<PKColumnInfo>();
                            result[tableID] = pk;
                        }

                        // Positions are one-based and follow conkey order, not table order. For
                        // example, conkey {2, 1} puts attnum 2's column at position 1 and attnum
                        // 1's column at position 2.
                        int index = 1;
                        foreach (var attnum in attnums)
                        {
                            string colName = colPos[attnum];
                            // Each row is one constraint, so all of its columns are added in a row
                            // to the table's list. Every column entry repeats the constraint-level
                            // name, deferral settings, description, tablespace and options.
                            var pkInfo = new PKColumnInfo(tableID, index++, constraintName, colName, GetDeferrable(deferrable), GetDeferred(deferred), parentID);
                            pkInfo.Description = description;
                            pkInfo.TableSpace = tableSpace;
                            // Converts the backing index's reloptions, which PostgreSQL stores as
                            // "name=value" strings, into the options dictionary.
                            pkInfo.Options = OptionsListToDict(relOptions);
                            pk.Add(pkInfo);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Возвращает колонки первичных ключей.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        public virtual Dictionary<long, List<PKColumnInfo>> GetPrimaryKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            // "p" selects primary-key constraints in both the constraint-column query and the key
            // query.
            return GetKeyColumns(objectID, databaseID, "p");
        }

        /// <summary>
        /// Возвращает колонки первичных ключей.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="objectName">Название объекта</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Список объектов класса PKInfo</returns>
        public virtual List<PKColumnInfo> GetPrimaryKeyColumnsSingleTable(long objectID, long databaseID, string objectName, VersionInfo version)
        {
            // Loads with the same ID filter; with -1 every table is loaded but no entry exists
            // under -1, so null is returned.
            var pks = GetPrimaryKeyColumns(objectID, databaseID, version);
            if (pks == null || !pks.ContainsKey(objectID))
            {
                // null means the table has no primary key, or the ID matched nothing.
                return null;
            }
            return pks[objectID];
        }

        /// <summary>
        /// Возвращает колонки уникального ключа.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        public virtual Dictionary<long, List<UKColumnsInfo>> GetUniqueKeyColumns(long objectID, long databaseID, VersionInfo version)
        {
            var result = new Dictionary<long, List<UKColumnsInfo>>();

            // "u" selects unique constraints. Their rows have the same shape as primary-key rows,
            // so the same reader code produces them.
            var pks = GetKeyColumns(objectID, databaseID, "u");
            if (pks != null)//sure it's not really PKColumnInfo but it has alll we need
            {
                // Each table's flat column list is regrouped into one UKColumnsInfo per
                // constraint. This works because GetKeyColumns adds all columns of one constraint
                // together.
                foreach (var tableID in pks.Keys)
                {
                    var keyCols = pks[tableID];
                    List<UKColumnsInfo> res = null;
                    if (keyCols != null && keyCols.Count > 0)
                    {
                        // Both trackers start at -1, so for non-negative IDs the first entry
                        // always opens a new list and a new constraint group.
                        long curParent = -1;
                        long curPk = -1;
                        UKColumnsInfo curUKColInfo = null;
                        foreach (var col in keyCols)
                        {
                            // Each time ParentID differs from the previous entry, a new list is
                            // started and stored under the table, replacing the one stored before.
                            if (col.ParentID != curParent)
                            {
                                res = new List<UKColumnsInfo>();
                                result[tableID] = res;
                                curParent = col.ParentID;
                            }

                            // A new group is opened whenever ConstraintID changes; columns then
                            // join the current group in their key-position order.
                            if (curPk != col.ConstraintID)
                            {
                                curUKColInfo = new UKColumnsInfo(col.ConstraintID, col.PkName, false, string.Empty);
                                res.Add(curUKColInfo);
                                curPk = col.ConstraintID;
                            }

                            curUKColInfo.Columns.Add(col);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Возвращает колонки уникального ключа.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        public virtual List<UKColumnsInfo> GetUniqueKeyColumnsSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            var pks = GetUniqueKeyColumns(objectID, databaseID, version);
            if (pks == null || !pks.ContainsKey(objectID))
            {
                // null means the table has no unique constraint, or the ID matched nothing.
                return null;
            }
            return pks[objectID];
        }

        #endregion

        #region Indexes

        /// <summary>
        /// Maps each indexed table's OID to an attnum-to-name map of all its live columns, not just
        /// the indexed ones. DISTINCT removes the repeated rows that appear when a table has more
        /// than one index.
        /// </summary>
        protected Dictionary<long, Dictionary<short, string>> GetIndexesColumns(long objectID)
        {
            var result = new Dictionary<long, Dictionary<short, string>>();


            string whereStr = String.Empty;
            if (objectID > -1)
            {
                whereStr = string.Format("   and i.indrelid = {0}", objectID);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(
@"
select distinct
       a.attrelid, -- 0
       a.attname,  -- 1
       a.attnum    -- 2
  from pg_catalog.pg_index i
  join pg_catalog.pg_attribute a on a.attrelid = i.indrelid
 where a.attnum >= 0
   and not a.attisdropped
   {0}
", whereStr);
            // Sorting by table and attnum keeps each table's rows together, which the curParent
            // grouping below relies on.
            sb.Append(" order by attrelid, attnum");


            using (IDataReader reader = DataProvider.ExecuteReader(sb.ToString(), CommandType.Text))
            {
                long curParent = -1;
                Dictionary<short, string> cols = null;


                while (reader.Read())
                {
                    long parentID = DatabaseUtils.GetLong(reader, 0);
                    string columnName = reader.GetString(1);
                    // Because rows are grouped by table, each table's map is created once and
                    // stored only at that point.
                    short attnum = DatabaseUtils.GetShort(reader, 2);

                    if (curParent != parentID)
                    {
                        cols = new Dictionary<short, string>();
                        result[parentID] = cols;
                        curParent = parentID;
                    }

                    cols[attnum] = columnName;
                }
            }
            return result;
        }

        /// <summary>
        /// Возвращает список индексов.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID объекта</returns>
        public virtual Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
        {
            Dictionary<long, List<IndexInfo>> result = null;
            var indexCols = GetIndexesColumns(objectID);
            string whereStr = string.Empty;
            if (objectID != -1)
            {
                whereStr = string.Format(" and i.indrelid = {0}", objectID);
            }

            // The left join with the IS NULL test leaves out every index that a constraint depends
            // on, such as the indexes behind primary and unique keys; those come from
            // GetKeyColumns instead. relkind 'i' keeps plain indexes, pg_am gives the access
            // method name, and the ordering by table and then index drives the grouping below.
            var sql = string.Format(@"
select i.indexrelid as IndexID,      -- 0
       c.relname as IndexName,       -- 1
       i.indrelid as TableID,        -- 2
       i.indisunique as IsUnique,    -- 3
       i.indisprimary as IsPrimary,  -- 4
       i.indisclustered as IsClustered, -- 5
       i.indkey as AttNums,          -- 6
       pg_get_expr(i.indexprs, i.indrelid) as Expression, -- 7
       pg_get_expr(i.indpred, i.indrelid) as Predicate,   -- 8
       ts.spcname as IndexTableSpace, -- 9
       c.reloptions as StorageOptions,-- 10
       d.description,                 -- 11
       a.amname                       --12
  from pg_catalog.pg_index i
  left join ( -- ignore indexes induced by constraints
    select distinct ii.indexrelid as ConstraintIndexID
      from pg_catalog.pg_constraint con
	  join pg_catalog.pg_depend dep on dep.refobjid = con.oid
	  join pg_catalog.pg_index ii on ii.indrelid = con.conrelid and ii.indexrelid = dep.objid) conIdx 
	    on conIdx.ConstraintIndexID = i.indexrelid
  join pg_catalog.pg_class c on c.oid = i.indexrelid and c.relkind = 'i'
  left join pg_catalog.pg_tablespace ts on ts.oid = c.reltablespace
  left join pg_catalog.pg_description d on d.objoid = i.indexrelid and d.objsubid = 0
  join pg_catalog.pg_am a on a.OID = c.relam
 where conIdx.ConstraintIndexID is null
   {0}
 order by i.indrelid, i.indexrelid", whereStr);

            using (IDataReader reader = DataProvider.ExecuteReader(sql, CommandType.Text))
            {
                result = new Dictionary<long, List<IndexInfo>>();
                // curIndex, indexList, tableID, indexID, columnIndex and colPos carry state across
                // rows. They are valid only because rows arrive grouped by table and index.
                IndexInfo curIndex = null;
                List<IndexInfo> indexList = null;

                long tableID = -1;
                long indexID = -1;
                int columnIndex = 1;

                Dictionary<short, string> colPos = null;

                while (reader.Read())
                {
                    var indID = DatabaseUtils.GetLong(reader, 0);
                    var indName = DatabaseUtils.GetValueFromReader(reader, 1, string.Empty).ToString();
                    var indTableID = DatabaseUtils.GetLong(reader, 2);
                    var unique = DatabaseUtils.GetBool(reader, 3);
                    bool bIndexPrimary = DatabaseUtils.GetBool(reader, 4);
                    var clustered = DatabaseUtils.GetBool(reader, 5);
                    // Npgsql 4 and later return int2vector as short[], older drivers as its text form.
                    object attnums = reader.GetValue(6);
                    // Both forms end up as a space-separated string before splitting. For example,
                    // short[] {1, 0, 3} becomes "1 0 3", which splits into "1", "0" and "3".
                    string index_attnum = attnums is short[] ? string.Join(" ", (short[])attnums) : DatabaseUtils.GetString(reader, 6);
                    var aAttnums = index_attnum.Split(' ');
                    var expression = DatabaseUtils.GetString(reader, 7);
                    var predicate = DatabaseUtils.GetString(reader, 8);
                    var indexTableSpace = DatabaseUtils.GetString(reader, 9);
                    var relOptions = DatabaseUtils.GetStringArray(reader, 10);
                    var description = DatabaseUtils.GetString(reader, 11);
                    var indexType = DatabaseUtils.GetString(reader, 12);

                    // A new table starts a new index list and resets the index tracker. It also
                    // switches colPos to that table's column map, which GetIndexesColumns fills
                    // for every table that has an index.
                    if (indTableID != tableID)
                    {
                        indexList = new List<IndexInfo>();
                        result[indTableID] = indexList;
                        tableID = indTableID;
                        indexID = -1;
                        columnIndex = 1;

                        colPos = indexCols[indTableID];
                    }

                    // Each pg_index row is one index, so every row opens a new IndexInfo, and
                    // columnIndex restarts at 1.
                    if (indID != indexID)
                    {
                        curIndex = new IndexInfo(indID, indName, unique, clustered, description, indexType, indexTableSpace, predicate);
                        curIndex.StorageOptions = OptionsListToDict(relOptions);
                        indexList.Add(curIndex);
                        indexID = indID;
                        columnIndex = 1;
                    }

                    // PostgreSQL stores expression columns as attnum 0 in indkey and keeps their
                    // expressions, in the same order, in indexprs. exprpos walks that list as each
                    // 0 is met.
                    var exprList = expression.SplitExpressions();
                    int exprpos = 0;
                    foreach (string sAttnum in aAttnums)
                    {
                        short attnum = 0;

                        // A token that does not parse leaves attnum at 0, so it is handled as an
                        // expression column.
                        short.TryParse(sAttnum, out attnum);

                        string colName = string.Empty;
                        if (attnum > 0) //ignore 0, expressions
                        {
                            colName = colPos[attnum];
                        }
                        else
                        {
                            // For example, indkey "2 0" with expression "lower(name)" gives attnum
                            // 2's column name and then "lower(name)". When there are more zeros
                            // than split expressions, the text "expression" is used instead.
                            colName = exprList.Count > exprpos ? exprList[exprpos++] : "expression";//take the expression, put expression on error
                        }
                        // Index columns reuse PKColumnInfo with empty deferral values. columnIndex
                        // gives each column a one-based position within its index.
                        curIndex.Columns.Add(new PKColumnInfo(indTableID, columnIndex++, indName, colName, string.Empty, string.Empty, indID));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Возвращает список индексов из одной таблицы.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="databaseID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Список объектов класса IndexInfo</returns>
        public virtual List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            var inds = GetIndexes(objectID, databaseID, version);
            if (inds == null || !inds.ContainsKey(objectID))
            {
                // null means the table has no index that is independent of a constraint, or the ID
                // matched nothing.
                return null;
            }
            return inds[objectID];
        }

        #endregion

        #region Foreign Keys

        /// <summary>
        /// Возвращает полный список Foreign Keys (FK) для заданной таблицы.
        /// </summary>
        /// <param name="objectID">ID объекта</param>
        /// <param name="dbID">ID базы данных</param>
        /// <param name="version">Объект класса VersionInfo</param>
        /// <returns>Словарь, ключ -- ID родителя</returns>
        public virtual Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            // Passes objectID and -1 to DoGetForeignKeys; dbID and version are not forwarded.
            return DoGetForeignKeys(objectID, -1);
        }

        #endregion

        #endregion
    }
}
