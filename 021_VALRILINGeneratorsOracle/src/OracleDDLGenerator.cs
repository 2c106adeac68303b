/*
 * Reads schema metadata from an Oracle database through its ALL_* catalog views and turns it into
 * scriptable tables, views, materialized views, sequences and synonyms, with column types mapped
 * for a Netezza target. GetObjectLists classifies catalog objects into per-type lists of
 * ObjectListEntity, and the Get* overrides take lists of that type and an open connection, query
 * the catalog again and match rows back by OBJECT_ID. For tables, columns are attached before
 * foreign and unique keys are read, because those passes look columns up by name on the tables.
 * Each catalog query adds the same owner exclusion, built from SchemasToIgnore.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using System.Data.OracleClient;
using System.Text.RegularExpressions;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.Oracle
{
  /// <summary>
  /// Oracle source generator: builds the catalog SQL, maps Oracle types to Netezza types and
  /// records a warning on a table for each column whose type cannot be carried over.
  /// </summary>
  public class OracleDDLGenerator : BaseDDLGenerator
  {
    /// <summary>
    /// Target type given to object and collection columns and to Oracle types with no Netezza
    /// counterpart (long, lob, bfile, raw without a size, long raw, xmltype).
    /// </summary>
    private const string InvalidDataTypeSubstitution = "VARCHAR(16000)";
    #region Dialect handling

    /// <summary>
    /// Owners left out of every catalog query. The setter is private, but the list itself can be
    /// changed; if it is emptied, the queries run with no owner filter at all.
    /// </summary>
    public List<string> SchemasToIgnore { get; private set; }

    /// <summary>
    /// When true, external tables are listed with ordinary tables. When false, GetObjectLists drops
    /// them.
    /// </summary>
    public bool IncludeExtTables { get; set; }

    public OracleDDLGenerator()
    {
      // Default exclusions are Oracle-supplied system and tool schemas, so only application
      // schemas are read.
      SchemasToIgnore = new List<string>(new string[] { "MDSYS", "FLOWS_020100", "DBSNMP", "PUBLIC", "CTXSYS", "SYSTEM", "XDB", "SYS" });
      IncludeExtTables = true;
    }

    /// <summary>
    /// Gets available list of target DBs for converting
    /// </summary>
    public override List<TargetDBType> SupportedTargetDBs
    {
      get
      {
        // A new list is built on each get, with Netezza as its only entry.
        List<TargetDBType> targets = new List<TargetDBType>();
        targets.Add(TargetDBType.Netezza);
        return targets;
      }
    }

    public override IConnectionPropsControl GetConnectionPropsControl()
    {
      // Returns a new control on every call; nothing is cached here.
      return new ctlConnectionProps();
    }

    /// <summary>
    /// Builds the body of a NOT IN list, e.g. MDSYS and SYS give 'MDSYS','SYS'; each name goes
    /// through SqlUtils.DoubleStringQuotes first. An empty SchemasToIgnore gives an empty string,
    /// and every caller then omits the clause rather than emitting NOT IN ().
    /// </summary>
    private string ExcludeSchemasList
    {
      get
      {
        StringBuilder sb = new StringBuilder();
        foreach (string schema in SchemasToIgnore)
        {
          if (sb.Length > 0)
            sb.Append(",");
          sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(schema));
        }
        return sb.ToString();
      }
    }

    public override Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists()
    {
      Dictionary<TargetObjectType, ObjectListEntityList> lists = new Dictionary<TargetObjectType, ObjectListEntityList>();

      using (IDbConnection con = CreateConnection())
      using (IDbCommand cmd = con.CreateCommand())
      {
        // The clause starts with "and" because it is appended after the query's own WHERE
        // conditions.
        string ownerTest = ExcludeSchemasList;
        if (!String.IsNullOrEmpty(ownerTest))
        {
          ownerTest = String.Format("   and ALL_OBJECTS.OWNER NOT IN ({0})", ownerTest);
        }

        // ORDER IMPORTANT
        cmd.CommandText = String.Format(@"
select ALL_OBJECTS.OBJECT_ID,     -- 0
       ALL_OBJECTS.OWNER,         -- 1
       ALL_OBJECTS.OBJECT_NAME,   -- 2
       ALL_TAB_COMMENTS.COMMENTS, -- 3
       case 
         when ALL_MVIEWS.OWNER IS NULL and ALL_EXTERNAL_TABLES.OWNER IS NULL 
           then ALL_OBJECTS.OBJECT_TYPE 
         when ALL_MVIEWS.OWNER IS NULL 
           then 'EXTERNAL TABLE' 
         else 'MATERIALIZED VIEW' 
       end as ObjectTypeFinal     -- 4
  from ALL_OBJECTS
  left outer join ALL_TAB_COMMENTS on 
       ALL_TAB_COMMENTS.TABLE_NAME = ALL_OBJECTS.OBJECT_NAME 
   AND ALL_TAB_COMMENTS.OWNER = ALL_OBJECTS.OWNER
   AND ALL_TAB_COMMENTS.TABLE_TYPE = ALL_OBJECTS.OBJECT_TYPE
  left outer join ALL_MVIEWS on
       ALL_MVIEWS.MVIEW_NAME = ALL_OBJECTS.OBJECT_NAME 
   AND ALL_MVIEWS.OWNER = ALL_OBJECTS.OWNER
  left outer join ALL_EXTERNAL_TABLES on
       ALL_EXTERNAL_TABLES.TABLE_NAME = ALL_OBJECTS.OBJECT_NAME 
   AND ALL_EXTERNAL_TABLES.OWNER = ALL_OBJECTS.OWNER
 where ALL_OBJECTS.OBJECT_TYPE in ('TABLE', 'SEQUENCE', 'VIEW', 'SYNONYM')
   and UPPER(ALL_OBJECTS.TEMPORARY) = 'N'
 {0}", ownerTest);

        // The reader reads by ordinal, so the select list order must not change. ObjectTypeFinal
        // reports a row matching ALL_MVIEWS as MATERIALIZED VIEW, otherwise a row matching
        // ALL_EXTERNAL_TABLES as EXTERNAL TABLE, otherwise the raw OBJECT_TYPE. Temporary objects
        // are excluded by the TEMPORARY = 'N' test.
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          long id = DatabaseUtils.GetInt(rdr, 0);
          string schema = rdr.GetString(1);
          string schema0 = schema;
          string objName = rdr.GetString(2);
          // A table without a comment gets an empty string, not null.
          string comment = rdr.IsDBNull(3) ? String.Empty : rdr.GetString(3);
          string objType = rdr.GetString(4);

          TargetObjectType tot = TargetObjectType.Unknown;
          // Type text is trimmed and uppercased before matching. Any type not listed, and external
          // tables when IncludeExtTables is false, stays Unknown and the row is dropped.
          switch (objType.Trim().ToUpper())
          {
            case "TABLE": tot = TargetObjectType.Table; break;
            case "EXTERNAL TABLE": tot = IncludeExtTables ? TargetObjectType.Table : TargetObjectType.Unknown; break;
            case "VIEW": tot = TargetObjectType.View; break;
            case "SEQUENCE": tot = TargetObjectType.Sequence; break;
            case "SYNONYM": tot = TargetObjectType.Synonym; break;
            case "MATERIALIZED VIEW": tot = TargetObjectType.MaterializedView; break;
            default: 
              break;
          }
          // Lists are created on the first object of each type, so the returned dictionary has
          // keys only for types that had at least one object; callers must handle a missing key.
          ObjectListEntityList ll = null;
          if (tot != TargetObjectType.Unknown)
          {
            if (!lists.ContainsKey(tot))
            {
              ll = new ObjectListEntityList();
              lists[tot] = ll;
            }
            else
            {
              ll = lists[tot];
            }
          }
          if (ll != null) {
            ll.Add(new ObjectListEntity(id, schema, schema0, objName, comment));
          }
        }
      }

      return lists;
    }

    #endregion

    public override IDbConnection CreateConnection()
    {
      // The connection is opened before it is returned, and the caller owns it and must dispose
      // it, as GetObjectLists does with its using block.
      IDbConnection con = new OracleConnection(ConnectionString);
      con.Open();
      return con;
    }

    /// <summary>
    /// Case-insensitive test. Most names must match exactly, but raw and long raw are prefix tests,
    /// so text with a size such as "RAW(16)" still counts. "VARCHAR2(10)" gives false.
    /// </summary>
    private bool IsNotSupportedType(string nativeDataType)
    {
      string testType = nativeDataType.ToLower();
      return testType == "long" || testType == "clob" || testType == "nclob" || testType == "blob" || testType == "bfile"
        || testType.StartsWith("raw") || testType.StartsWith("long raw") || testType == "rowid" || testType == "urowid"
        || testType == "xmltype";
    }

    /// <summary>
    /// Maps an Oracle type text, as built by GetColumns with any size suffix, to Netezza type text
    /// in lower case; the caller uppercases it. The renames run first, so "VARCHAR2(100)" becomes
    /// "varchar(100)", "NVARCHAR2" becomes "nvarchar", and NUMBER and DECIMAL become "numeric".
    /// </summary>
    private string GetNetezzaDataType(string nativeDataType)
    {
        string result = nativeDataType.ToLower().Replace("char2", "char").Replace("number", "numeric").Replace("decimal", "numeric");

        string nt = result;
        int precision = 0;
        int scale = 0;

        // DataTypesHelper fills nt, precision and scale from the renamed text; the branches below
        // test nt as the bare type name and precision and scale as numbers.
        DataTypesHelper.ExtractPrecionsAndScale(result, out precision, out scale, out nt);

        // && binds tighter than ||, so this branch takes unsupported types other than rowid, plus
        // any interval. Here the size is dropped unless the type is a raw with a positive
        // precision, which becomes varchar of that length. A bare "raw" or "blob" is left for the
        // switch below to substitute.
        if (IsNotSupportedType(nt) && !nt.StartsWith("rowid") || nt.StartsWith("interval"))
        {
            // HANDLED LATER, add desiered type substitutions here
            if (nt == "raw" && precision > 0)
            {
                result = String.Format("varchar({0})", precision);
            }
            else
            {
                result = nt;
            }
        }
        else if (DataTypesHelper.IsNumericType(nt))
        {
            // binary_float and binary_double both become double, and the three PL/SQL integer
            // names become int.
            if (nt == "binary_float" || nt == "binary_double")
            {
                result = "double";
            }
            else if (nt == "simple_integer" || nt == "pls_integer" || nt == "binary_integer")
            {
                result = "int";
            }
            else if (nt == "float" || scale > 0)
            {
                // OMAP the same
            }
            else
            {
                // NUMBER / DECIMAL / NUMERIC
                if (precision < 0)
                {
                    // A missing precision is treated as 18, which the ladder below turns into
                    // bigint.
                    precision = 18;
                }
                // Integer NUMBER widths map to the smallest fitting target type: 1–2 byteint, 3–4
                // smallint, 5–9 int, 10–18 bigint. A precision of 0 or above 18 keeps the numeric
                // text as it is.
                if (precision > 0)
                {
                  if (precision <= 2)
                  {
                    result = "byteint";
                  }
                  else if (precision <= 4)
                  {
                    result = "smallint";
                  }
                  else if (precision <= 9)
                  {
                    result = "int";
                  }
                  else if (precision <= 18)
                  {
                    result = "bigint";
                  }
                }
            }
        }
        else if (result.Contains("with local time zone") || result.Contains("with time zone"))
        {
            result = "timestamp";
        }
        else if (result.Contains("date"))
        {
            result = "timestamp";
        }
        else if (result.StartsWith("timestamp"))
        {
            // Plain timestamps take nt, the bare name, in place of the full text.
            result = nt;
        }

        // Final pass over the mapped text: lob-like names get the wide varchar substitution and
        // rowid gets varchar(18). urowid gets varchar of its precision when positive, otherwise it
        // breaks out to varchar(4000). Any other text is returned unchanged.
        switch (result)
        {
            case "long":
            case "blob":
            case "clob":
            case "nclob":
            case "bfile":
            case "raw":
            case "long raw":
            case "xmltype":
                return InvalidDataTypeSubstitution;
            case "rowid":
                return "varchar(18)";
            case "urowid":
                if (precision > 0)
                {
                    return String.Format("varchar({0})", precision);
                }
                break;
            default:
                return result;
        }
        return "varchar(4000)";
    }

    /// <summary>
    /// Reads the columns of all non-excluded objects in one query and groups them by OBJECT_ID.
    /// Ordering by OBJECT_ID and then COLUMN_ID keeps the rows of one object together and in
    /// declared column order.
    /// </summary>
    protected Dictionary<long, List<ScriptableColumn>> GetColumns(ScriptableEntityList tables, IDbConnection connection)
    {
      Dictionary<long, List<ScriptableColumn>> dict = new Dictionary<long, List<ScriptableColumn>>();

      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE O.OWNER NOT IN ({0})", ownerTest);
      }

      string sql = String.Format(@"
SELECT O.OBJECT_ID,                  /* 0 */
       C.COLUMN_NAME,                /* 1 */
       C.DATA_TYPE,                  /* 2 */
       C.DATA_LENGTH,                /* 3 */
       C.DATA_PRECISION,             /* 4 */
       C.DATA_SCALE,                 /* 5 */
       C.NULLABLE,                   /* 6 */
       C.COLUMN_ID,                  /* 7 */
       C.DATA_DEFAULT,               /* 8 */
       C.CHAR_COL_DECL_LENGTH,       /* 9 */
       CC.COMMENTS,                  /* 10 */
       CN.CONSTRAINT_NAME as PK_NAME,/* 11 */
       PK.POSITION as PK_POSITION,   /* 12 */
       T.TYPECODE,                   /* 13 */
       case when T.TYPECODE in ('OBJECT', 'COLLECTION') then 1 else 0 end as IsObject
  FROM ALL_OBJECTS O
  JOIN ALL_TAB_COLUMNS C on C.OWNER = O.OWNER and C.TABLE_NAME = O.OBJECT_NAME
  LEFT OUTER JOIN ALL_COL_COMMENTS CC on CC.OWNER = C.OWNER and CC.TABLE_NAME = C.TABLE_NAME and CC.COLUMN_NAME = C.COLUMN_NAME
  LEFT OUTER JOIN ALL_CONSTRAINTS CN on CN.OWNER = C.OWNER and CN.TABLE_NAME = C.TABLE_NAME and UPPER(CN.CONSTRAINT_TYPE) = 'P'
  LEFT OUTER JOIN ALL_CONS_COLUMNS PK on PK.OWNER = C.OWNER and PK.TABLE_NAME = C.TABLE_NAME and PK.COLUMN_NAME = C.COLUMN_NAME AND PK.CONSTRAINT_NAME = CN.CONSTRAINT_NAME
  LEFT OUTER JOIN ALL_TYPES T on T.TYPE_NAME = C.DATA_TYPE -- and T.OWNER = C.DATA_TYPE_OWNER
 {0}
 ORDER BY O.OBJECT_ID, C.COLUMN_ID", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        // -1 serves as a sentinel so the first row always starts a new group. Grouping relies on
        // the ORDER BY: if an ID reappeared later, its dictionary entry would be replaced by a new
        // list.
        long objID = -1;
        List<ScriptableColumn> cols = null;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          long id = DatabaseUtils.GetInt(rdr, 0);
          if (id != objID)
          {
            // The list is stored before the table lookup, so the dictionary can also hold empty
            // lists for objects that are not in the table list; GetTables reads only the IDs it
            // asked for.
            cols = new List<ScriptableColumn>();
            dict[id] = cols;
            objID = id;
          }

          // Rows for objects outside the given table list, such as columns of views, return null
          // here and are skipped.
          ScriptableEntityTable tbl = (ScriptableEntityTable)tables.FindById(id);

          if (tbl != null)
          {
            ScriptableColumn col = new ScriptableColumn();
            col.Name = rdr.GetString(1);

            string nativeType = rdr.GetString(2);
            string typeName = nativeType.ToLower();

            int length = DatabaseUtils.GetInt(rdr, 3);
            int charLength = DatabaseUtils.GetInt(rdr, 9);

            col.Nullable = DatabaseUtils.GetBool(rdr, 6, true);

            // -1 stands for a null precision or scale, so the > 0 tests below can tell "absent"
            // from a real value.
            int precision = DatabaseUtils.GetInt(rdr, 4, -1);
            int scale = DatabaseUtils.GetInt(rdr, 5, -1);

            string typeOwner = DatabaseUtils.GetValueFromReader(rdr, 13, String.Empty).ToString();
            // Columns whose type is an object or collection skip size formatting and get the
            // substitution type and a warning.
            bool isObject = DatabaseUtils.GetInt(rdr, 14) == 1;

            if (!isObject)
            {
              // Character, raw and urowid types get a length. The declared character length wins
              // over the byte length, e.g. a VARCHAR2 declared as 50 characters becomes
              // "VARCHAR2(50)" even if DATA_LENGTH is larger.
              bool typeHasLength = typeName.Contains("char") || typeName.StartsWith("raw") || typeName.StartsWith("urowid");
              if (typeHasLength)
              {
                if (charLength > 0)
                {
                  nativeType += String.Format("({0})", charLength);
                }
                else
                {
                  nativeType += String.Format("({0})", length);
                }
              }
              else if (!typeName.StartsWith("timestamp") && !typeName.StartsWith("interval"))
              {
                // Precision 10 with scale 2 gives "NUMBER(10, 2)" and precision 10 alone gives
                // "NUMBER(10)". A scale with no precision adds nothing, so a NUMBER with null
                // precision stays "NUMBER".
                if (precision > 0 || scale > 0)
                {
                  if (precision > 0)
                  {
                    nativeType += String.Format("({0}", precision);
                    if (scale > 0)
                    {
                      nativeType += String.Format(", {0})", scale);
                    }
                    else
                    {
                      nativeType += ")";
                    }
                  }
                }
              }
            }

            col.NativeType = nativeType;
            // Object types skip the mapper entirely and go straight to the substitution type.
            col.TargetType = isObject ? InvalidDataTypeSubstitution : GetNetezzaDataType(nativeType).ToUpper();

            // Closing brackets in the names are doubled so the bracketed names in the message stay
            // well formed.
            if (isObject || IsNotSupportedType(nativeType))
            {
                string msg = String.Format("[{0}].[{1}].[{2}] data type [{3}] is not supported by Netezza and will be scripted as {4}."
                  , tbl.Schema.Replace("]", "]]")
                  , tbl.Name.Replace("]", "]]")
                  , col.Name.Replace("]", "]]")
                  , nativeType
                  , col.TargetType);
                tbl.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));
            }

            // -1 means the column is not in the primary key; otherwise the value is its key
            // position. Each key column writes the same constraint name to PkName.
            col.PkIndex = DatabaseUtils.GetInt(rdr, 12, -1);

            if (col.PkIndex > -1)
            {
              tbl.PkName = rdr.GetString(11);
            }

            col.Description = rdr.IsDBNull(10) ? String.Empty : rdr.GetString(10);
            col.NativeDefault = rdr.IsDBNull(8) ? String.Empty : rdr.GetString(8);

            if (!String.IsNullOrEmpty(col.NativeDefault))
            {
              // Only sysdate is rewritten, in any letter case. A column with no default keeps
              // TargetDefault unset.
              col.TargetDefault = Regex.Replace(col.NativeDefault, @"sysdate", @"CURRENT_TIMESTAMP",
                RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
            }

            col.IsAutoincrement = false;
            // cols is never null here: the first row of every ID creates it above.
            cols.Add(col);
          }
        }
      }
      return dict;
    }

    /// <summary>
    /// Attaches foreign keys to child tables already in the list. The query pairs each child column
    /// with the parent key column at the same POSITION in the referenced constraint, and the ORDER
    /// BY makes the rows of one foreign key consecutive in column order.
    /// </summary>
    protected void GetFKs(ScriptableEntityList tables, IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE O.OWNER NOT IN ({0})", ownerTest);
      }
      string sql = String.Format(@"
SELECT CN.CONSTRAINT_NAME,            -- 0
       O.OBJECT_ID as ChildID,        -- 1
       PO.OBJECT_ID as ParentID,      -- 2
       C.COLUMN_NAME as ChildColumn,  -- 3
       PK.COLUMN_NAME as ParentColumn,-- 4
       CN.DELETE_RULE,                -- 5
       CN.DEFERRABLE,                 -- 6
       CN.DEFERRED,                   -- 7
       FK.POSITION as FKPosition      -- 8
  FROM ALL_OBJECTS O
  JOIN ALL_TAB_COLUMNS C on C.OWNER = O.OWNER and C.TABLE_NAME = O.OBJECT_NAME
  JOIN ALL_CONSTRAINTS CN on CN.OWNER = C.OWNER and CN.TABLE_NAME = C.TABLE_NAME and UPPER(CN.CONSTRAINT_TYPE) = 'R'
  JOIN ALL_CONS_COLUMNS FK on FK.OWNER = C.OWNER and FK.TABLE_NAME = C.TABLE_NAME and FK.COLUMN_NAME = C.COLUMN_NAME AND FK.CONSTRAINT_NAME = CN.CONSTRAINT_NAME
  -- join parent constraint tables to get correct refs
  JOIN ALL_CONSTRAINTS PCN on PCN.OWNER = CN.R_OWNER and PCN.CONSTRAINT_NAME = CN.R_CONSTRAINT_NAME
  JOIN ALL_OBJECTS PO on PO.OWNER = PCN.OWNER and PO.OBJECT_NAME = PCN.TABLE_NAME
  JOIN ALL_CONS_COLUMNS PK on PK.OWNER = PCN.OWNER and PK.TABLE_NAME = PCN.TABLE_NAME and PK.CONSTRAINT_NAME = PCN.CONSTRAINT_NAME and PK.POSITION = FK.POSITION
 {0}
 ORDER BY O.OBJECT_ID, CN.CONSTRAINT_NAME, FK.POSITION", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        {
          string lastName = String.Empty;
          // MinValue sentinels make the first row always count as a new group.
          long lastOID = Int32.MinValue;
          long lastPOID = Int32.MinValue;

          ScriptableEntityTable pTbl = null, tbl = null;
          ScriptableFKInfo info = null;
          while (rdr.Read())
          {
            string name = rdr.IsDBNull(0) ? String.Empty : rdr.GetString(0);
            long oid = DatabaseUtils.GetInt(rdr, 1);
            long pOID = DatabaseUtils.GetInt(rdr, 2);
            string childCol = rdr.GetString(3);
            string parentCol = rdr.GetString(4);
            // A new group starts when the constraint name, the child ID or the parent ID changes.
            // Its tables are looked up once, and info is reset so the next usable row creates a
            // new FK.
            if (0 != String.Compare(lastName, name) || pOID != lastPOID || oid != lastOID)
            {
              pTbl = (ScriptableEntityTable)tables.FindById(pOID);
              tbl = (ScriptableEntityTable)tables.FindById(oid);
              info = null;

              lastName = name;
              lastOID = oid;
              lastPOID = pOID;
            }

            // A key is kept only when both parent and child tables are among the tables being
            // scripted; keys to other tables are dropped silently.
            if (pTbl != null && tbl != null)
            {
              ScriptableColumn pCol = pTbl.FindColumn(parentCol);
              ScriptableColumn fCol = tbl.FindColumn(childCol);

              if (pCol != null && fCol != null)
              {
                // The FK is created on the first row whose two columns are both found. A row with
                // a column missing on either side is skipped, and the key is kept with the
                // remaining columns.
                if (info == null)
                {
                  string deleteRule = rdr.IsDBNull(5) ? String.Empty : rdr.GetString(5);
                  // Underscores in the delete rule become spaces, and the result is passed for
                  // both rule arguments.
                  info = new ScriptableFKInfo(name, pTbl, deleteRule.Replace('_', ' '), deleteRule.Replace('_', ' '), String.Empty);
                  tbl.FKs.Add(info);

                  info.Deferrable = rdr.IsDBNull(6) ? String.Empty : rdr.GetString(6);
                  info.Deferred = rdr.IsDBNull(7) ? String.Empty : rdr.GetString(7);
                }

                info.PkColumns.Add(pCol);
                info.FkColumns.Add(fCol);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Attaches unique constraints to the tables in the list, grouping consecutive rows by table ID
    /// and constraint name. Rows come in constraint column order because of the UK.POSITION sort.
    /// </summary>
    protected void GetUKs(ScriptableEntityList tables, IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE O.OWNER NOT IN ({0})", ownerTest);
      }
      string sql = String.Format(@"
SELECT CN.CONSTRAINT_NAME,            -- 0
       O.OBJECT_ID,                   -- 1
       C.COLUMN_NAME                  -- 2
  FROM ALL_OBJECTS O
  JOIN ALL_TAB_COLUMNS C on C.OWNER = O.OWNER and C.TABLE_NAME = O.OBJECT_NAME
  JOIN ALL_CONSTRAINTS CN on CN.OWNER = C.OWNER and CN.TABLE_NAME = C.TABLE_NAME and UPPER(CN.CONSTRAINT_TYPE) = 'U'
  JOIN ALL_CONS_COLUMNS UK on UK.OWNER = C.OWNER and UK.TABLE_NAME = C.TABLE_NAME and UK.COLUMN_NAME = C.COLUMN_NAME AND UK.CONSTRAINT_NAME = CN.CONSTRAINT_NAME
 {0}
 ORDER BY O.OBJECT_ID, CN.CONSTRAINT_NAME, UK.POSITION", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        {
          ScriptableEntityTable tbl = null;
          string lastName = String.Empty;
          ScriptableUKInfo info = null;

          while (rdr.Read())
          {
            string name = rdr.IsDBNull(0) ? String.Empty : rdr.GetString(0);
            long oid = DatabaseUtils.GetInt(rdr, 1);
            string childCol = rdr.GetString(2);

            // tbl == null forces a lookup on the first row and on every row after an unknown
            // table. In that case info can still point to the previous table's constraint, but the
            // tbl check below stops columns from being added to it.
            if (tbl == null || tbl.ID != oid || lastName != name)
            {
              lastName = name;
              tbl = (ScriptableEntityTable)tables.FindById(oid);

              if (tbl != null)
              {
                // A constraint is added even if none of its columns are found later, which leaves
                // it with no columns.
                info = new ScriptableUKInfo(name, String.Empty);
                tbl.UKs.Add(info);
              }
            }

            if (info != null && tbl != null)
            {
              ScriptableColumn col = tbl.FindColumn(childCol);
              if (col != null)
              {
                info.Columns.Add(col);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// The row count comes from the NUM_ROWS optimizer statistic in ALL_TABLES, not from counting
    /// rows, so it is only as current as the table's last statistics gathering.
    /// </summary>
    private void UpdateTableRowCounts(ScriptableEntityList tables, IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE T.OWNER NOT IN ({0})", ownerTest);
      }

      // ORDER IMPORTANT
      string sql = String.Format(@"
SELECT O.OBJECT_ID, T.NUM_ROWS
  FROM ALL_TABLES T
  JOIN ALL_OBJECTS O on O.OWNER = T.OWNER and O.OBJECT_NAME = T.TABLE_NAME
 {0}", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          long id = DatabaseUtils.GetInt(rdr, 0);
          long val = DatabaseUtils.GetLong(rdr, 1);
          ScriptableEntityTable tbl = (ScriptableEntityTable)tables.FindById(id);
          if (tbl != null)
          {
            tbl.RowCount = val;
          }
        }
      }
    }

    /// <summary>
    /// The order of steps matters: columns must be attached before GetFKs and GetUKs, which find
    /// columns by name on both parent and child tables. Row counts are read last and change only
    /// RowCount.
    /// </summary>
    protected override ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection)
    {
      ScriptableEntityList ret = new ScriptableEntityList();
      foreach (ObjectListEntity item in allTables)
      {
        ScriptableEntityTable row = new ScriptableEntityTable(item);
        ret.Add(row);
      }

      Dictionary<long, List<ScriptableColumn>> cols = GetColumns(ret, connection);
      foreach (ScriptableEntityTable tbl in ret)
      {
        List<ScriptableColumn> colc = null;
        // A table with no column rows keeps an empty column collection.
        if (cols.TryGetValue(tbl.ID, out colc) && colc != null)
        {
          tbl.Columns.AddRange(colc);
        }
      }

      GetFKs(ret, connection);
      GetUKs(ret, connection);
      UpdateTableRowCounts(ret, connection);

      return ret;
    }

    /// <summary>
    /// Maps each view's OBJECT_ID to its query text with trailing whitespace removed and a single
    /// semicolon at the end, e.g. "select 1 from dual" becomes "select 1 from dual;". Views whose
    /// text is null or empty get no entry.
    /// </summary>
    private Dictionary<long, string> GetViewDefinitions(IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE V.OWNER NOT IN ({0})", ownerTest);
      }

      Dictionary<long, string> views = new Dictionary<long, string>();

      // ORDER VERY IMPORTANT!
      string sql = String.Format(@"
SELECT O.OBJECT_ID, V.TEXT
  FROM ALL_VIEWS V
  JOIN ALL_OBJECTS O on O.OWNER = V.OWNER and O.OBJECT_NAME = V.VIEW_NAME
 {0}", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          // ID
          long id = DatabaseUtils.GetInt(rdr, 0);
          
          // DDL
          string text = rdr.IsDBNull(1) ? String.Empty : rdr.GetString(1).TrimEnd();
          
          if (!String.IsNullOrEmpty(text))
          {
            if (!text.EndsWith(";"))
            {
              views[id] = text + ";";
            }
            else
            {
              views[id] = text;
            }
          }
        }
      }

      return views;
    }

    protected override ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection)
    {
      ScriptableEntityList ret = new ScriptableEntityList();

      // The helper always returns a dictionary, so the null test never fails. Views with no
      // definition are left out of the result without a message.
      Dictionary<long, string> defs = GetViewDefinitions(connection);
      if (defs != null)
      {
          foreach (ObjectListEntity item in allViews)
          {
              string def = String.Empty;
              if (defs.TryGetValue(item.ID, out def) && !String.IsNullOrEmpty(def))
              {
                  ScriptableEntityView view = new ScriptableEntityView(item, def);
                  ret.Add(view);
              }
          }
      }
      return ret;
    }

    /// <summary>
    /// Same as GetViewDefinitions, but takes the defining query from ALL_MVIEWS.
    /// </summary>
    private Dictionary<long, string> GetMatViewDefinitions(IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE V.OWNER NOT IN ({0})", ownerTest);
      }

      Dictionary<long, string> views = new Dictionary<long, string>();

      // ORDER VERY IMPORTANT!
      string sql = String.Format(@"
SELECT O.OBJECT_ID, V.QUERY
  FROM ALL_MVIEWS V
  JOIN ALL_OBJECTS O on O.OWNER = V.OWNER and O.OBJECT_NAME = V.MVIEW_NAME
 {0}", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          // ID
          long id = DatabaseUtils.GetInt(rdr, 0);
          
          // DDL
          string text = rdr.IsDBNull(1) ? String.Empty : rdr.GetString(1).TrimEnd();
          
          if (!String.IsNullOrEmpty(text))
          {
            if (!text.EndsWith(";"))
            {
              views[id] = text + ";";
            }
            else
            {
              views[id] = text;
            }
          }
        }
      }

      return views;
    }

    /// <summary>
    /// Materialized views are scripted with the same view entity type as plain views, carrying the
    /// query text from GetMatViewDefinitions.
    /// </summary>
    protected override ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection)
    {
      ScriptableEntityList ret = new ScriptableEntityList();

      Dictionary<long, string> defs = GetMatViewDefinitions(connection);
      if (defs != null)
      {
        foreach (ObjectListEntity item in allMatViews)
        {
          string def = String.Empty;
          if (defs.TryGetValue(item.ID, out def) && !String.IsNullOrEmpty(def))
          {
              ScriptableEntityView view = new ScriptableEntityView(item, def);
              ret.Add(view);
          }
        }
      }
      return ret;
    }

    /// <summary>
    /// Reads sequence settings in one query and keeps only those whose ID is in allSequences. Every
    /// sequence is given BIGINT as its target type.
    /// </summary>
    protected override ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE V.SEQUENCE_OWNER NOT IN ({0})", ownerTest);
      }
      string sql = String.Format(@"
SELECT O.OBJECT_ID,
       V.MIN_VALUE,
       V.MAX_VALUE,
       V.INCREMENT_BY,
       V.CYCLE_FLAG
  FROM ALL_SEQUENCES V
  JOIN ALL_OBJECTS O on O.OWNER = V.SEQUENCE_OWNER and O.OBJECT_NAME = V.SEQUENCE_NAME
 {0}", ownerTest);

      ScriptableEntityList ret = new ScriptableEntityList();

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          long id = DatabaseUtils.GetInt(rdr, 0);

          ObjectListEntity item = allSequences.FindById(id);
          if (item != null)
          {
              ScriptableEntitySequence seq = new ScriptableEntitySequence(item);
              // The fallbacks here are the full Int64 range, an increment of 1 and no cycling.
              seq.MinValue = DatabaseUtils.GetLong(rdr, 1, Int64.MinValue);
              seq.MaxValue = DatabaseUtils.GetLong(rdr, 2, Int64.MaxValue);
              seq.IncrementBy = DatabaseUtils.GetInt(rdr, 3, 1);
              seq.Cycle = DatabaseUtils.GetBool(rdr, 4, false);
              seq.TargetDataTypeName = "BIGINT";
              ret.Add(seq);
          }
        }
      }

      return ret;
    }

    /// <summary>
    /// Maps each synonym's OBJECT_ID to the qualified name of the object it points to, built from
    /// the target owner and name. Synonyms with no target name get no entry.
    /// </summary>
    private Dictionary<long, string> GetSynonymDefinitions(IDbConnection connection)
    {
      string ownerTest = ExcludeSchemasList;
      if (!String.IsNullOrEmpty(ownerTest))
      {
        ownerTest = String.Format("WHERE V.OWNER NOT IN ({0})", ownerTest);
      }

      Dictionary<long, string> views = new Dictionary<long, string>();

      // ORDER VERY IMPORTANT!
      string sql = String.Format(@"
SELECT O.OBJECT_ID,
       V.TABLE_OWNER,
       V.TABLE_NAME
  FROM ALL_SYNONYMS V
  JOIN ALL_OBJECTS O on O.OWNER = V.OWNER and O.OBJECT_NAME = V.SYNONYM_NAME
 {0}", ownerTest);

      using (IDbCommand cmd = connection.CreateCommand())
      {
        cmd.CommandText = sql;
        using (IDataReader rdr = cmd.ExecuteReader())
        while (rdr.Read())
        {
          // ID
          long id = DatabaseUtils.GetInt(rdr, 0);

          // Def
          string target_owner = rdr.IsDBNull(1) ? String.Empty : rdr.GetString(1);
          string target_name = rdr.IsDBNull(2) ? String.Empty : rdr.GetString(2);

          if (!String.IsNullOrEmpty(target_name))
          {
            views[id] = SqlUtils.GetQualifiedName(target_owner, target_name, true, false, false);
          }

        }
      }

      return views;
    }

    /// <summary>
    /// Synonyms with no resolved target are left out of the result without a message.
    /// </summary>
    protected override ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection)
    {
      ScriptableEntityList ret = new ScriptableEntityList();

      Dictionary<long, string> defs = GetSynonymDefinitions(connection);
      if (defs != null)
      {
        foreach (ObjectListEntity item in allSynonyms)
        {
          string def = String.Empty;
          if (defs.TryGetValue(item.ID, out def) && !String.IsNullOrEmpty(def))
          {
              ScriptableEntitySynonym view = new ScriptableEntitySynonym(item, def);
              ret.Add(view);
          }
        }
      }

      return ret;
    }

    #region GUI Members

    /// <summary>
    /// Display name of this generator.
    /// </summary>
    public override String Title
    {
      get { return "Oracle"; }
    }

    /// <summary>
    /// Passes itself to the options page so the page can work on this generator instance.
    /// </summary>
    public override IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage)
    {
      // Only the object selection stage (before the object list is read) has an options page. Other stages get null.
      if (stage == GeneratorWizardStage.BeforeRetrievingObjectList)
        return new ctlGeneratorOptions(parent, this);

      return null;
    }
    #endregion
  }
}
