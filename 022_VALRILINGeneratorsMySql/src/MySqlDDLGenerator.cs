/*
 * Reads one MySQL schema's catalog from information_schema and turns it into scriptable tables,
 * views and sequences for a Netezza or Greenplum target. The schema name comes from the connection
 * string and is bound as @dbName in each information_schema query. GetObjectLists lists tables and
 * views, plus sequences for a Netezza target. GetTables, GetViews and GetSequences then build
 * entities from those lists. GetTables loads columns first, then foreign keys, unique keys,
 * indexes and row counts, because the later steps look up columns on the tables. Choosing the
 * target picks the type convertor and the fallback VARCHAR type, and both column and sequence
 * mapping depend on them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nordemex.MPP.Common;
using System.Data;
using VALRILIN.Generators.Base;
using Nordemex.MPP.Common.TypesConversion;
using static Nordemex.MPP.Common.SchemaEntities;
using MySql.Data.MySqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace VALRILIN.Generators.MySql
{
    public class MySqlDDLGenerator : BaseDDLGenerator
    {
        /// <summary>
        /// Static, so every instance of this generator shares one value, and each target change
        /// overwrites it. Until a target is chosen it is the bare VARCHAR. After that it carries
        /// the convertor's maximum length, and it is scripted for any column whose type the target
        /// can't take.
        /// </summary>
        private static string InvalidDataTypeSubstitution = "VARCHAR";
        /// <summary>
        /// Null until OnTargetDBChanged picks a convertor, so a target must be chosen before
        /// columns or sequences are read.
        /// </summary>
        protected DBTypeConvertor typeConvertor;

        private string dbName = string.Empty;

        #region IDDLGenerator Members

        public override string Title { get { return "MySql"; } }
        public override DatabaseUtils.DataProviderType SourceDataProviderType { get { return DatabaseUtils.DataProviderType.MySqlNative; } }

        protected override void OnConnectionStringChanged()
        {
            base.OnConnectionStringChanged();
            // Keeps dbName in step with the connection string, so later queries filter on the
            // schema it names.
            dbName = DatabaseUtils.GetConnectionStringDBName(ConnectionString);
        }

        protected override void OnTargetDBChanged()
        {
            base.OnTargetDBChanged();

            // Cleared first, so an unsupported target does not keep a convertor left over from an
            // earlier choice when the exception is thrown.
            typeConvertor = null;

            switch (TargetDB)
            {
                case TargetDBType.Netezza:
                    typeConvertor = new NetezzaTypeConvertor();
                    break;
                case TargetDBType.Greenplum:
                    typeConvertor = new GreenplumTypeConvertor();
                    break;
                default:
                    throw new ApplicationException(string.Format("Database `{0}` is not supported.", TargetDB));
            }

            // Reached only after a supported case, so typeConvertor is set here. For example, a
            // maximum length of 1000 gives VARCHAR(1000).
            InvalidDataTypeSubstitution = string.Format("VARCHAR({0})", typeConvertor.MaxVarcharLength);
        }

        public override IConnectionPropsControl GetConnectionPropsControl()
        {
            return new ctlConnectionProps();
        }

        /// <summary>
        /// Builds a fresh list on each read, with the same two targets that OnTargetDBChanged
        /// accepts.
        /// </summary>
        public override List<TargetDBType> SupportedTargetDBs
        {
            get
            {
                List<TargetDBType> ret = new List<TargetDBType>();
                ret.Add(TargetDBType.Netezza);
                ret.Add(TargetDBType.Greenplum);
                return ret;
            }
        }

        private void AddDbNameParameter(IDbCommand cmd)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = "@dbName";
            param.Value = dbName ?? string.Empty;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Lists the schema's base tables and views, keyed by object type. A type with no rows gets
        /// no key. For a Netezza target, it also adds a Sequence entry built from the
        /// auto-increment columns of listed tables.
        /// </summary>
        public override Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists()
        {
            Dictionary<TargetObjectType, ObjectListEntityList> ret = new Dictionary<TargetObjectType, ObjectListEntityList>();

            using (IDbConnection conn = CreateConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = @"
SELECT TABLE_NAME, TABLE_COMMENT, TABLE_TYPE
  FROM information_schema.TABLES
 WHERE TABLE_SCHEMA = @dbName
 ORDER BY TABLE_NAME";
                AddDbNameParameter(cmd);

                Utilities.Log.trace("Executing: `{0}`", cmd.CommandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    // Tables and views share one counter, so IDs are unique across the whole
                    // listing. For example, with tables A and C and view B, sorted by name, A gets
                    // 1, B gets 2 and C gets 3.
                    int id = 1;
                    while (reader.Read())
                    {
                        string name = DatabaseUtils.GetString(reader, 0, string.Empty);
                        string comment = DatabaseUtils.GetString(reader, 1, string.Empty);
                        string tType = DatabaseUtils.GetString(reader, 2, string.Empty);

                        TargetObjectType tot = TargetObjectType.Unknown;
                        // Only BASE TABLE and VIEW are kept. Any other TABLE_TYPE stays Unknown and
                        // is skipped.
                        switch (tType.Trim().ToUpper())
                        {
                            case "BASE TABLE":
                                tot = TargetObjectType.Table;
                                break;
                            case "VIEW":
                                tot = TargetObjectType.View;
                                break;
                        }

                        //skip System & Temp. tables
                        ObjectListEntityList list = null;
                        // A list is created the first time its type is seen, so the dictionary
                        // never holds an empty list.
                        if (tot != TargetObjectType.Unknown)
                        {
                            if (!ret.ContainsKey(tot))
                            {
                                list = new ObjectListEntityList();
                                ret[tot] = list;
                            }
                            else
                            {
                                list = ret[tot];
                            }
                        }

                        if (list != null)
                        {
                            // Schema and catalog are left empty. The later lookups by FindByName
                            // pass empty strings for them, so only the name has to match.
                            list.Add(new ObjectListEntity(id++, string.Empty, string.Empty, name, comment));
                        }
                    }
                }

                // Sequences are looked for only when at least one base table was listed. The
                // reader above is disposed by now, before the same connection runs the next query.
                if (ret.ContainsKey(TargetObjectType.Table))
                {
                    ObjectListEntityList seqs = GetSequences(conn, ret[TargetObjectType.Table]);
                    // GetSequences returns null for any target except Netezza, and then the
                    // Sequence key stays absent.
                    if (seqs != null) ret[TargetObjectType.Sequence] = seqs;
                }
            }

            return ret;
        }

        /// <summary>
        /// Turns each auto-increment column into a sequence description: start 1, step 1, minimum
        /// 1, no cycling, and a maximum taken from the column's MySQL type. Rows whose table is not
        /// in the given list are skipped. The result is null for any target except Netezza.
        /// </summary>
        private ObjectListEntityList GetSequences(IDbConnection connection, ObjectListEntityList tables)
        {
            ObjectListEntityList seqList = null;

            //ATTENTION: MySql doesn't have sequences. It has Auto_Incremented columns which 
            //could be converted into Netezza sequences. Nothing like that in GreenPlum
            if (TargetDB == TargetDBType.Netezza)
            {
                seqList = new ObjectListEntityList();
                int id = 1;

                string cmdText = @"
select TABLE_NAME,    -- 0
       COLUMN_NAME,   -- 1
       DATA_TYPE      -- 2
  from information_schema.COLUMNS
 where TABLE_SCHEMA = @dbName
   and EXTRA like '%auto_increment%'";

                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = cmdText;
                    AddDbNameParameter(cmd);
                    Utilities.Log.trace("Executing: `{0}`", cmd.CommandText);
                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            string tName = DatabaseUtils.GetString(reader, 0, string.Empty);
                            string cName = DatabaseUtils.GetString(reader, 1, string.Empty);
                            string type = DatabaseUtils.GetString(reader, 2, string.Empty);

                            // Matches on table name with empty schema and catalog, the same way
                            // the entries were built in GetObjectLists.
                            ObjectListEntity table = tables.FindByName(string.Empty, string.Empty, tName);
                            if (table != null)
                            {
                                // Unset markers that the convertor takes by reference; no length
                                // or scale is read for a sequence's type.
                                int precision = -1;
                                short scale = -1;
                                short intPrecesion = -1;
                                ScriptableEntitySequence seq;
                                // The sequence is named SEQ_<table>_<column>; for example, column
                                // id of table orders gives SEQ_orders_id. The target type comes
                                // from the same convertor and fallback used for ordinary columns.
                                seqList.Add(seq = new ScriptableEntitySequence
                                {
                                    ID = id++,
                                    Schema = table.Schema,
                                    Name = string.Format("SEQ_{0}_{1}", table.Name, cName),
                                    Description = string.Format("Autogenerated for an auto incrementing column by the conversion wizard"),
                                    StartWith = 1,
                                    IncrementBy = 1,
                                    MinValue = 1,
                                    MaxValue = DataTypesHelper.GetMaxValueForDataType(type),
                                    Cycle = false,
                                    DataTypeName = type,
                                    TargetDataTypeName = typeConvertor.GetNativeType(type, ref precision, ref scale, ref intPrecesion,
                                                                                     false, DatabaseUtils.DataProviderType.MySqlNative, InvalidDataTypeSubstitution)
                                });
                            }
                        }
                    }
                }
            }

            return seqList;
        }

        /// <summary>
        /// Returns a connection that is already open. The caller owns it and disposes it, as
        /// GetObjectLists does with its using block.
        /// </summary>
        public override IDbConnection CreateConnection()
        {
            IDbConnection ret = new MySqlConnection(ConnectionString);
            ret.Open();
            return ret;
        }

        /// <summary>
        /// Reads every column of the schema in one query and returns the columns grouped by table
        /// name. Each carries its MySQL type, mapped target type, nullability, primary-key
        /// position, comment and default. Columns of tables not in the given list are not added,
        /// though their table name still gets an empty list in the result.
        /// </summary>
        protected Dictionary<string, List<ScriptableColumn>> GetColumns(ScriptableEntityList tables, IDbConnection connection)
        {
            Dictionary<string, List<ScriptableColumn>> ret = new Dictionary<string, List<ScriptableColumn>>();

            string commandText = @"
SELECT c.TABLE_NAME, -- 0
       c.COLUMN_NAME, -- 1
       c.ORDINAL_POSITION, -- 2 
       c.COLUMN_DEFAULT, -- 3
       c.IS_NULLABLE, -- 4
       c.DATA_TYPE, -- 5
       c.COLUMN_TYPE, -- 6
       c.COLUMN_COMMENT, -- 7
       cu.ORDINAL_POSITION AS ORDINAL_POSITION_IN_PK, -- 8
       c.EXTRA -- 9
  FROM information_schema.COLUMNS c
  LEFT JOIN information_schema.KEY_COLUMN_USAGE cu ON cu.TABLE_SCHEMA = c.TABLE_SCHEMA 
        AND cu.TABLE_NAME = c.TABLE_NAME 
        AND cu.COLUMN_NAME = c.COLUMN_NAME 
        AND cu.CONSTRAINT_NAME = 'PRIMARY'
 where c.TABLE_SCHEMA = @dbName
 order by c.TABLE_NAME, c.ORDINAL_POSITION";

            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);

                // Relies on the ORDER BY table name: a new list starts whenever the name changes,
                // so all rows of one table must be adjacent.
                string lastTableName = string.Empty;
                List<ScriptableColumn> newColumns = null;

                Utilities.Log.trace("Executing: `{0}`", commandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tableName = DatabaseUtils.GetString(reader, 0, string.Empty);

                        if (tableName != lastTableName)
                        {
                            newColumns = new List<ScriptableColumn>();
                            ret[tableName] = newColumns;
                            lastTableName = tableName;
                        }

                        ScriptableEntityTable table = tables.FindByName(string.Empty, tableName) as ScriptableEntityTable;

                        if (table != null)
                        {
                            ScriptableColumn newCol = new ScriptableColumn();

                            newCol.Name = DatabaseUtils.GetString(reader, 1, string.Empty);
                            newCol.NativeType = DatabaseUtils.GetString(reader, 6, string.Empty);
                            // EXTRA is lowered before matching, so AUTO_INCREMENT in any case sets
                            // the flag.
                            newCol.IsAutoincrement = DatabaseUtils.GetString(reader, 9, string.Empty).ToLower().Contains("auto_increment");
                            newCol.Nullable = DatabaseUtils.GetBool(reader, 4, true);

                            int precision = -1;
                            int sPrecision = -1;
                            string tp = string.Empty;
                            // The -1 values mean "not given". The helper fills precision, scale
                            // and the base type name tp from COLUMN_TYPE, the full type text such
                            // as decimal(10,2).
                            DataTypesHelper.ExtractPrecionsAndScale(newCol.NativeType, out precision, out sPrecision, out tp);
                            // MySQL's BOOL is TINYINT(1), and its reader hands such a column on as a Boolean.
                            if (string.Compare(newCol.NativeType, "tinyint(1)", true) == 0) { tp = "boolean"; precision = -1; }
                            bool isVarchar = DataTypesHelper.IsVarchar(tp);

                            int intPrecision = -1;
                            // For character types the number in parentheses is a length, not a
                            // precision. It therefore moves to intPrecision and precision is
                            // reset: varchar(255) ends with intPrecision 255 and precision -1.
                            if (isVarchar)
                            {
                                intPrecision = precision;
                                precision = -1;
                            }

                            // The convertor takes precision and scale as short; -1 stays -1
                            // through the cast.
                            short sh_precision = (short)precision;
                            short sh_sPrecision = (short)sPrecision;

                            // First mapping of the type. The convertor may change the three
                            // numbers by reference, and the auto-increment flag and the fallback
                            // type are passed on to it.
                            string targetDT = typeConvertor.GetNativeType(tp, ref intPrecision, ref sh_precision, ref sh_sPrecision, newCol.IsAutoincrement,
                                                DatabaseUtils.DataProviderType.MySqlNative, InvalidDataTypeSubstitution);
                            // ntp is the base type with MySQL's unsigned and zerofill attributes
                            // removed; for example, "int unsigned zerofill" becomes "int". The
                            // removal is case-sensitive.
                            string ntp = tp;
                            ntp = System.Text.RegularExpressions.Regex.Replace(ntp, @"unsigned", string.Empty);
                            ntp = System.Text.RegularExpressions.Regex.Replace(ntp, @"zerofill", string.Empty);
                            ntp = ntp.Trim();

                            //The field is too big -- convert it to a text
                            if (isVarchar && intPrecision > typeConvertor.MaxVarcharLength)
                            {
                                string msg = "[{0}].[{1}].[{2}] column length is too big ({3}) and will be scripted as {4}({5}).";
                                // Each ] inside a name is doubled, so a column named a]b is shown
                                // as [a]]b].
                                msg = string.Format(msg, (table.Schema).Replace("]", "]]"), (table.Name).Replace("]", "]]"),
                                    (newCol.Name).Replace("]", "]]"), intPrecision, targetDT, typeConvertor.MaxVarcharLength);

                                table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));

                                intPrecision = typeConvertor.MaxVarcharLength;
                            }

                            // Support is judged on the cleaned type name and the possibly capped
                            // length.
                            bool isSupported = typeConvertor.IsSupportedDataType(ntp, intPrecision, sh_precision, sh_sPrecision, DatabaseUtils.DataProviderType.MySqlNative);

                            if (isSupported)
                            {
                                // The cleaned MySQL type name is looked up among the target
                                // provider's types. If it is unknown there, two fallbacks follow:
                                // any target type containing VARCHAR maps to CHARACTER VARYING,
                                // and datetime maps to TIMESTAMP.
                                DataTypesHelper.DataTypeInfo dataType = DataTypesHelper.GetDataType(ntp, targetProviderType);

                                //Try if there is a substitution for the type
                                if (dataType == null && targetDT.IndexOf("VARCHAR", StringComparison.InvariantCultureIgnoreCase) > -1)
                                    dataType = DataTypesHelper.GetDataType("CHARACTER VARYING", targetProviderType);

                                if (dataType == null && string.Compare(ntp, "datetime", true) == 0)
                                    dataType = DataTypesHelper.GetDataType("TIMESTAMP", targetProviderType);

                                if (dataType != null)
                                {
                                    // Character types are formatted with their length only. Other
                                    // types keep precision and scale, so decimal(10,2) keeps both
                                    // numbers.
                                    if (isVarchar)
                                    {
                                        targetDT = DataTypesHelper.FormatDataType(dataType.Index, intPrecision, -1, false, targetProviderType);
                                    }
                                    else
                                    {
                                        targetDT = DataTypesHelper.FormatDataType(dataType.Index, sh_precision, sh_sPrecision, false, targetProviderType);
                                    }
                                }
                                else
                                {
                                    // With no match, targetDT keeps the convertor's result and
                                    // only a log warning is written.
                                    Utilities.Log.warn("Unkwnown data type `{0}`", targetDT);
                                }
                            }
                            else
                            {
                                // An unsupported type falls back to the VARCHAR substitution, and
                                // the table gets a warning that quotes the full MySQL type.
                                targetDT = InvalidDataTypeSubstitution;

                                string msg = "[{0}].[{1}].[{2}] data type [{3}] is not supported by the target system and will be scripted as {4}.";
                                msg = string.Format(msg, (table.Schema).Replace("]", "]]"), (table.Name).Replace("]", "]]"), (newCol.Name).Replace("]", "]]"), newCol.NativeType, targetDT);

                                table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));
                            }
                            newCol.TargetType = targetDT;

                            // Column 8 comes from the LEFT JOIN on the PRIMARY key. It is null,
                            // read as -1, for columns outside the key; positions in the key start
                            // at 1.
                            newCol.PkIndex = DatabaseUtils.GetInt(reader, 8, -1);
                            // Any primary-key column names the key PK_<table>, for example
                            // PK_orders. In MySQL the primary key's own constraint name is always
                            // PRIMARY.
                            if (newCol.PkIndex > -1) table.PkName = string.Format("PK_{0}", tableName);

                            newCol.Description = DatabaseUtils.GetString(reader, 7, string.Empty);
                            newCol.NativeDefault = DatabaseUtils.GetString(reader, 3, string.Empty);
                            if (!string.IsNullOrEmpty(newCol.NativeDefault))
                            {
                                // Only non-empty defaults are mapped, and the match ignores case.
                                // For a BOOL column the next line turns a default of '1' into true
                                // and '0' into false.
                                newCol.TargetDefault = Regex.Replace(newCol.NativeDefault, @"GetDate()", @"CURRENT_TIMESTAMP", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                                // A BOOL (TINYINT(1)) column's default is a number; scripted as a boolean, it is true or false.
                                if (tp == "boolean" && int.TryParse(newCol.TargetDefault.Trim('\''), out int number)) newCol.TargetDefault = number != 0 ? "true" : "false";
                            }
                            // newColumns is set by this point, because each row's table name
                            // either matched lastTableName or started a new list.
                            newColumns.Add(newCol);
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Reads foreign keys and attaches each one to the table that holds the referencing
        /// columns, pairing referenced and referencing columns in key order. A key is added only if
        /// at least one of its column pairs is found on the loaded tables, so the columns from
        /// GetColumns must already be on the tables.
        /// </summary>
        protected void GetFKs(ScriptableEntityList tables, IDbConnection connection)
        {
            // The server version decides the query. From 5.1.16 on, REFERENTIAL_CONSTRAINTS
            // supplies the update and delete rules; before that, the rules come back as empty
            // strings. Version 5.1.16 passes the test (major 5, minor 1, release 16), while 5.1.15
            // and any 5.0 release do not.
            bool useSchemaInfoTable = false;
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "select version()";
                string ver = (StringUtils.Coalesce(cmd.ExecuteScalar(), string.Empty)).ToString();
                VersionInfo vInfo = new VersionInfo(ver.ToString(), ver.ToString(), connection.ConnectionString);
                useSchemaInfoTable = (vInfo.Major > 5) ||
                                     (vInfo.Major == 5 && (vInfo.Minor > 1 ||
                                                    vInfo.Minor == 1 && vInfo.Release >= 16));
            }
            string commandText = useSchemaInfoTable ? @"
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
 WHERE c.CONSTRAINT_SCHEMA = @dbName
 ORDER BY c.CONSTRAINT_NAME, c.TABLE_NAME, cu.ORDINAL_POSITION" :
           @"
SELECT cu.CONSTRAINT_NAME, -- 0
       cu.TABLE_NAME, -- 1
       cu.REFERENCED_TABLE_NAME, -- 2
       '', -- 3
       '', -- 4
       cu.COLUMN_NAME, -- 5
       cu.REFERENCED_COLUMN_NAME -- 6
  FROM information_schema.KEY_COLUMN_USAGE cu
 where cu.TABLE_SCHEMA = @dbName
   and cu.REFERENCED_TABLE_SCHEMA = @dbName
   and cu.REFERENCED_TABLE_NAME IS NOT NULL
 order by cu.CONSTRAINT_NAME, cu.TABLE_NAME, cu.ORDINAL_POSITION";

            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);
                Utilities.Log.trace("Executing: `{0}`", commandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    // The current key is tracked by its name, referencing table and referenced
                    // table. The ORDER BY keeps a key's rows together and in column order.
                    string curFkName = string.Empty;
                    string curFkTableName = string.Empty;
                    string curFkRefTableName = string.Empty;

                    ScriptableEntityTable fkTable = null;
                    ScriptableEntityTable refTable = null;
                    ScriptableFKInfo curFk = null;

                    while (reader.Read())
                    {
                        string FKName = reader.IsDBNull(0) ? string.Empty : reader.GetString(0);
                        string fkTableName = reader.GetString(1);
                        string refTableName = reader.GetString(2);
                        string fkColName = reader.GetString(5);
                        string refColName = reader.GetString(6);

                        if (string.Compare(curFkName, FKName, false) != 0 ||
                            string.Compare(curFkTableName, fkTableName, false) != 0 ||
                            string.Compare(curFkRefTableName, refTableName, false) != 0)
                        {
                            // fkTable holds the referenced table and refTable the referencing one,
                            // both found by name in the loaded list.
                            fkTable = tables.FindByName(string.Empty, refTableName) as ScriptableEntityTable;
                            refTable = tables.FindByName(string.Empty, fkTableName) as ScriptableEntityTable;

                            // curFk is reset so that the key is created only when its first
                            // matching column pair is found.
                            curFk = null;
                            curFkName = FKName;
                            curFkTableName = fkTableName;
                            curFkRefTableName = refTableName;
                        }

                        if (fkTable != null && refTable != null)
                        {
                            // fkCol is the column in the referenced table, and refCol the column
                            // in the referencing table.
                            ScriptableColumn fkCol = fkTable.FindColumn(refColName);
                            ScriptableColumn refCol = refTable.FindColumn(fkColName);

                            if (fkCol != null && refCol != null)
                            {
                                if (curFk == null)
                                {
                                    string onDelete = reader.IsDBNull(4) ? string.Empty : reader.GetString(4);
                                    string onUpdate = reader.IsDBNull(3) ? string.Empty : reader.GetString(3);
                                    // The key records the referenced table and its update and
                                    // delete rules, which are empty strings when the older query
                                    // ran.
                                    curFk = new ScriptableFKInfo(FKName, fkTable, onUpdate, onDelete, string.Empty);

                                    refTable.FKs.Add(curFk);
                                }

                                // Both lists grow together, so index i in PkColumns and in
                                // FkColumns forms one column pair. For example, with key (a,b)
                                // referencing (x,y), PkColumns becomes [x,y] and FkColumns becomes
                                // [a,b].
                                curFk.PkColumns.Add(fkCol);
                                curFk.FkColumns.Add(refCol);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads UNIQUE constraints other than the primary key, excluding rows whose column
        /// references another table. Each constraint is added to its table as UK_&lt;constraint
        /// name&gt;, for example UK_email for constraint email, with its columns in key order.
        /// </summary>
        protected void GetUKs(ScriptableEntityList tables, IDbConnection connection)
        {
            string commandText = @"
SELECT cs.TABLE_NAME, -- 0
       cs.CONSTRAINT_NAME, -- 1 
       cu.COLUMN_NAME, -- 2
       cu.ORDINAL_POSITION -- 3
  FROM information_schema.TABLE_CONSTRAINTS cs
  JOIN information_schema.KEY_COLUMN_USAGE cu ON 
            cu.TABLE_SCHEMA = cs.TABLE_SCHEMA 
        AND cu.TABLE_NAME = cs.TABLE_NAME 
        AND cu.CONSTRAINT_NAME <> 'PRIMARY'
        AND cu.CONSTRAINT_NAME = cs.CONSTRAINT_NAME
WHERE cs.TABLE_SCHEMA = @dbName
  AND cs.CONSTRAINT_TYPE = 'UNIQUE'
  AND cu.REFERENCED_TABLE_NAME IS NULL
ORDER BY cs.TABLE_NAME, cs.CONSTRAINT_NAME, cu.ORDINAL_POSITION";
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);
                Utilities.Log.trace("Executing: `{0}`", commandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    ScriptableEntityTable curTable = null;
                    string curIndexName = string.Empty;
                    ScriptableUKInfo curIndex = null;

                    while (reader.Read())
                    {
                        string indexName = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                        string tableName = reader.GetString(0);
                        string colName = reader.GetString(2);

                        // A new key begins whenever the table or constraint name changes; the
                        // ORDER BY makes the rows of each key adjacent.
                        if (curTable == null || curTable.Name != tableName || curIndexName != indexName)
                        {
                            curIndexName = indexName;
                            curTable = tables.FindByName(string.Empty, tableName) as ScriptableEntityTable;

                            // For an unknown table curIndex keeps its old value, but the curTable
                            // check below stops columns from being added to it.
                            if (curTable != null)
                            {
                                curIndex = new ScriptableUKInfo(string.Format("UK_{0}", indexName), string.Empty);

                                curTable.UKs.Add(curIndex);
                            }
                        }

                        if (curIndex != null && curTable != null)
                        {
                            // Columns not found on the table are skipped, so a key can end with
                            // fewer columns than it has in MySQL, or with none.
                            ScriptableColumn tableCol = curTable.FindColumn(colName);
                            if (tableCol != null)
                            {
                                curIndex.Columns.Add(tableCol);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads every index except PRIMARY, with its columns in index order, and adds it to its
        /// table under MySQL's index name. The LEFT JOIN looks for a foreign-key column at the same
        /// name and position, and HAVING keeps only rows without one, so indexes that are
        /// foreign-key constraints drop out.
        /// </summary>
        protected void GetIndexes(ScriptableEntityList tables, IDbConnection connection)
        {
            string commandText = @"
select s.TABLE_SCHEMA, 
       s.TABLE_NAME, 
       s.INDEX_NAME, 
       s.COLUMN_NAME,
       s.NON_UNIQUE,
       s.INDEX_TYPE,
       s.COMMENT,
       k.REFERENCED_TABLE_NAME
  from information_schema.STATISTICS s
  LEFT JOIN information_schema.KEY_COLUMN_USAGE k 
    on k.TABLE_SCHEMA = s.TABLE_SCHEMA 
   and k.TABLE_NAME = s.TABLE_NAME 
   and k.CONSTRAINT_NAME = s.INDEX_NAME 
   and k.ORDINAL_POSITION = s.SEQ_IN_INDEX
 where s.TABLE_SCHEMA = @dbName
   and s.INDEX_NAME <> 'PRIMARY'
having k.REFERENCED_TABLE_NAME is null
 order by s.TABLE_NAME, s.INDEX_NAME, s.SEQ_IN_INDEX";
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);

                Utilities.Log.trace("Executing: `{0}`", commandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    ScriptableEntityTable curTable = null;
                    string curIndexName = string.Empty;
                    ScriptableIndexInfo curIndex = null;

                    while (reader.Read())
                    {
                        string tSchema = DatabaseUtils.GetString(reader, 0, string.Empty);
                        string tableName = DatabaseUtils.GetString(reader, 1, string.Empty);
                        string indexName = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string colName = DatabaseUtils.GetString(reader, 3, string.Empty);
                        // NON_UNIQUE is 0 for a unique index, hence the negation. The fallback
                        // true makes an unreadable value count as non-unique.
                        bool isUnique = !DatabaseUtils.GetBool(reader, 4, true);
                        string comment = DatabaseUtils.GetString(reader, 6, string.Empty);

                        // The uniqueness flag and comment are taken from the first row of each
                        // index.
                        if (curTable == null || curTable.Name != tableName || curIndexName != indexName)
                        {
                            curIndexName = indexName;
                            curTable = tables.FindByName(string.Empty, tableName) as ScriptableEntityTable;
                            if (curTable != null)
                            {
                                curIndex = new ScriptableIndexInfo(indexName, comment);
                                curIndex.IsUnique = isUnique;
                                curTable.Indexes.Add(curIndex);
                            }
                        }

                        if (curIndex != null && curTable != null)
                        {
                            ScriptableColumn tableCol = curTable.FindColumn(colName);
                            if (tableCol != null)
                            {
                                curIndex.Columns.Add(tableCol);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies TABLE_ROWS into each loaded table's RowCount; for InnoDB tables this figure is an
        /// estimate. Rows with a null count are filtered out in SQL, so those tables keep whatever
        /// RowCount they had.
        /// </summary>
        private void UpdateTableRowCounts(ScriptableEntityList tables, IDbConnection connection)
        {
            string commandText = @"
select TABLE_NAME, TABLE_ROWS
  from information_schema.TABLES
 where TABLE_SCHEMA = @dbName
   AND TABLE_ROWS IS NOT NULL";

            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);

                Utilities.Log.trace("Executing: `{0}`", commandText);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);
                        long rowCount = DatabaseUtils.GetLong(reader, 1, -1);

                        ScriptableEntityTable table = tables.FindByName(string.Empty, tableName) as ScriptableEntityTable;

                        if (table != null)
                        {
                            table.RowCount = rowCount;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one table entity per listed table, then fills them in steps. Columns must come
        /// first: foreign keys, unique keys and indexes find their columns by name on the tables,
        /// and a lookup on a table with no columns finds nothing.
        /// </summary>
        protected override ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection)
        {
            ScriptableEntityList ret = new ScriptableEntityList();
            foreach (ObjectListEntity o in allTables)
            {
                ScriptableEntityTable newTable = new ScriptableEntityTable(o);
                ret.Add(newTable);
            }

            Dictionary<string, List<ScriptableColumn>> columns = GetColumns(ret, connection);
            foreach (ScriptableEntityTable table in ret)
            {
                List<ScriptableColumn> tableColumns = null;
                // Tables for which no columns came back keep an empty column list.
                if (columns.TryGetValue(table.Name, out tableColumns) && tableColumns != null)
                    table.Columns.AddRange(tableColumns);
            }

            GetFKs(ret, connection);
            GetUKs(ret, connection);
            GetIndexes(ret, connection);
            UpdateTableRowCounts(ret, connection);

            return ret;
        }

        /// <summary>
        /// Maps each view name to its definition, adding a trailing ; when it is missing; for
        /// example, "select 1" becomes "select 1;". Trailing whitespace is trimmed first, so
        /// "select 1; " does not get a second ;. Views with a null or empty definition are left
        /// out.
        /// </summary>
        private Dictionary<string, string> GetViewDefinitions(IDbConnection connection)
        {
            Dictionary<string, string> ret = new Dictionary<string, string>();

            string commandText = @"
select TABLE_NAME, VIEW_DEFINITION
  from information_schema.VIEWS
 where TABLE_SCHEMA = @dbName";
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = commandText;
                AddDbNameParameter(cmd);
                Utilities.Log.trace("Executing: `{0}`", commandText);

                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string name = reader.GetString(0);
                        string definition = reader.IsDBNull(1) ? string.Empty : reader.GetString(1).TrimEnd();

                        if (!string.IsNullOrEmpty(definition))
                        {
                            if(!definition.EndsWith(";")) {
                                ret[name] = definition + ";";
                            }
                            else
                            {
                                ret[name] = definition;
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Only listed views that have a non-empty definition become entities. A view missing from
        /// the definitions map is skipped without any message.
        /// </summary>
        protected override ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection)
        {
            ScriptableEntityList ret = new ScriptableEntityList();

            Dictionary<string, string> viewDefs = GetViewDefinitions(connection);

            if (viewDefs != null)
            {
                foreach (ObjectListEntity o in allViews)
                {
                    string def = string.Empty;
                    if (viewDefs.TryGetValue(o.Name, out def) && !string.IsNullOrEmpty(def))
                    {
                        ScriptableEntityView view = new ScriptableEntityView(o, def);
                        ret.Add(view);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns null rather than an empty list; no materialized views are read from MySQL.
        /// </summary>
        protected override ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection)
        {
            //We do not currently need it for MySql
            return null;
        }

        /// <summary>
        /// Keeps only entries that are already sequence entities, which are the ones GetObjectLists
        /// built from auto-increment columns. They are passed on without another query.
        /// </summary>
        protected override ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection)
        {
            ScriptableEntityList ret = new ScriptableEntityList();

            foreach (ObjectListEntity o in allSequences)
            {
                if (o is ScriptableEntitySequence) ret.Add(o as ScriptableEntity);
            }

            return ret;
        }

        /// <summary>
        /// Returns null; synonyms are not read.
        /// </summary>
        protected override ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection)
        {
            //We do not currently support synonyms
            return null;
        }

        /// <summary>
        /// Returns null, so this generator offers no options page at any wizard stage.
        /// </summary>
        public override IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage)
        {
            return null;
        }

        #endregion
    }
}
