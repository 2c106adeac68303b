/*
 * Reads the catalog of a DB2 source database and turns it into the entity model the base DDL
 * generator scripts for a Netezza target. GetObjectLists runs first and lists the tables, views,
 * materialized views, synonyms and sequences found outside the system schemas. Sequence entries
 * already carry their full definition at that stage. GetTables then loads the columns for the
 * chosen tables and attaches foreign keys, unique constraints, indexes and checks by looking up
 * those columns. The type convertor chosen in OnTargetDBChanged maps column and sequence types, so
 * a target must be set before columns or sequences are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using VALRILIN.Generators.Base;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.TypesConversion;
using IBM.Data.DB2;

namespace VALRILIN.Generators.DB2
{
    /// <summary>
    /// DDL generation component for IBM DB2
    /// </summary>
    public class DB2DDLGenerator : BaseDDLGenerator
    {
        /// <summary>
        /// Maps DB2 type names to target type names. OnTargetDBChanged sets it, and GetColumns and
        /// the sequence reader both depend on it being non-null.
        /// </summary>
        protected DBTypeConvertor typeConvertor;

        /// <summary>
        /// Component Title
        /// </summary>
        public override string Title
        {
            get { return "IBM DB2"; }
        }

        /// <summary>
        /// A new list is built on each read; the Netezza target is its one entry, matching the one
        /// case OnTargetDBChanged accepts.
        /// </summary>
        public override List<TargetDBType> SupportedTargetDBs
        {
            get { return new List<TargetDBType> { TargetDBType.Netezza }; }
        }

        protected override void OnTargetDBChanged()
        {
            base.OnTargetDBChanged();

            // Cleared before the switch so a convertor left over from an earlier target cannot
            // stay in use when the new target is rejected.
            typeConvertor = null;

            switch (TargetDB)
            {
                case TargetDBType.Netezza:
                    typeConvertor = new NetezzaTypeConvertor();
                    break;
                default:
                    // Any target other than Netezza fails here, with typeConvertor left null.
                    throw new ApplicationException(String.Format("Database `{0}` is not supported.", TargetDB));
            }

            // Once a target is known, types that cannot be converted are scripted as a VARCHAR at
            // the convertor's largest length, not as a bare VARCHAR.
            InvalidDataTypeSubstitution = String.Format("VARCHAR({0})", typeConvertor.MaxVarcharLength);
        }

        /// <summary>
        /// Fallback type text for unsupported columns and sequence types. Being static, it is
        /// shared by all instances, and the last OnTargetDBChanged to run decides its value.
        /// </summary>
        private static string InvalidDataTypeSubstitution = "VARCHAR";

        /// <summary>
        /// Connection Options tab control
        /// </summary>
        /// <returns></returns>
        public override IConnectionPropsControl GetConnectionPropsControl()
        {
            // A new control is created on each call.
            return new ctlConnectionProps();
        }


        /// <summary>
        /// SQL literal list for the NOT IN filters below. Every catalog query here uses it to leave
        /// out DB2's own system schemas.
        /// </summary>
        private string SysSchemasList
        {
            get { return "'SYSIBM', 'SYSTOOLS', 'SYSCAT', 'SYSIBMADM', 'SYSSTAT', 'SYSPUBLIC'"; }
        }

        /// <summary>
        /// Lists objects
        /// </summary>
        /// <returns></returns>
        public override Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists()
        {
            // Maps each object kind to its list. A kind with no objects gets no key, so callers
            // must check with ContainsKey or TryGetValue.
            var res = new Dictionary<TargetObjectType, ObjectListEntityList>();
            using (IDbConnection connection = CreateConnection())
            using (IDbCommand command = connection.CreateCommand())
            {
                // COALESCE turns a NULL schema into an empty string before NOT IN. A NULL would
                // make NOT IN unknown and drop the row, while an empty string is kept. The
                // BASE_TABSCHEMA test also drops synonyms whose base object sits in a system
                // schema.
                command.CommandText = String.Format(@"
SELECT t.TABLEID,				-- 0
       t.TABSCHEMA,				-- 1
       t.DEFINER,					-- 2
       t.TABNAME,					-- 3
       t.TYPE,						-- 4
       t.BASE_TABSCHEMA,	-- 5
       t.BASE_TABNAME,		-- 6
       t.REMARKS					-- 7
  FROM SYSCAT.TABLES t
 WHERE COALESCE(t.TABSCHEMA, '') NOT IN ({0})
   AND COALESCE(t.BASE_TABSCHEMA, '') NOT IN ({0})
 ORDER BY t.TABNAME", SysSchemasList);

                using (IDataReader reader = command.ExecuteReader())
                {
                    // IDs are handed out only to rows that are kept, so the listed objects of all
                    // kinds share one run 1, 2, 3 … in TABNAME order.
                    long currentId = 1;
                    while (reader.Read())
                    {
                        // Schema names are trimmed at the end in every query here, so later
                        // Schema/Name lookups compare the trimmed text.
                        string schema = DatabaseUtils.GetString(reader, 1, String.Empty).TrimEnd();
                        string owner = DatabaseUtils.GetString(reader, 2, String.Empty);
                        string name = DatabaseUtils.GetString(reader, 3, String.Empty);
                        // Catalog TYPE codes are trimmed and upper-cased before matching. Codes
                        // other than T, V, S and A stay Unknown and are skipped without using up
                        // an ID.
                        string nativeType = DatabaseUtils.GetString(reader, 4, String.Empty).Trim().ToUpper();
                        string description = DatabaseUtils.GetString(reader, 7, String.Empty);

                        TargetObjectType type = TargetObjectType.Unknown;
                        switch (nativeType)
                        {
                            case "T":
                                type = TargetObjectType.Table;
                                break;
                            case "V":
                                type = TargetObjectType.View;
                                break;
                            case "S":
                                type = TargetObjectType.MaterializedView;
                                break;
                            case "A":
                                type = TargetObjectType.Synonym;
                                break;
                        }

                        ObjectListEntityList entities = null;
                        // The list for a kind is created lazily the first time an object of that
                        // kind is seen.
                        if (type != TargetObjectType.Unknown)
                        {
                            if (!res.ContainsKey(type))
                            {
                                entities = new ObjectListEntityList();
                                res[type] = entities;
                            }
                            else
                            {
                                entities = res[type];
                            }
                        }

                        if (entities != null)
                        {
                            entities.Add(new ObjectListEntity(currentId++, owner, schema, name, description));
                        }
                    }
                }

                // Sequences are read only when at least one table was listed. Their IDs come from
                // a separate counter starting at 1, so a sequence may share an ID with a table.
                if (res.ContainsKey(TargetObjectType.Table))
                {
                    ObjectListEntityList sequences = GetSequences(connection);
                    if (sequences != null)
                        res[TargetObjectType.Sequence] = sequences;
                }
            }

            return res;
        }

        /// <summary>
        /// Builds sequence entities from SYSCAT.SEQUENCES on the caller's open connection. The full
        /// definition is stored now, so GetSequences(ObjectListEntityList, …) later only filters
        /// the list.
        /// </summary>
        private ObjectListEntityList GetSequences(IDbConnection connection)
        {
            var sequences = new ObjectListEntityList();

            // The LEFT JOIN resolves a user-defined type to its source type. COALESCE prefers that
            // source type name, so a distinct type over INTEGER is reported as INTEGER.
            string cmdText = String.Format(@"
SELECT s.SEQID,				-- 0
       s.SEQSCHEMA,		-- 1
       s.DEFINER,			-- 2
       s.SEQNAME,			-- 3
       s.INCREMENT,		-- 4
       s.START,				-- 5
       s.MAXVALUE,		-- 6
       s.MINVALUE,		-- 7
       s.CYCLE,				-- 8
       s.PRECISION,		-- 9
       COALESCE(t1.TYPENAME, t.TYPENAME),		-- 10
       s.REMARKS			-- 11
  FROM SYSCAT.SEQUENCES s
  JOIN SYSCAT.DATATYPES t ON t.TYPEID = s.DATATYPEID
  LEFT OUTER JOIN SYSCAT.DATATYPES t1 on t1.TYPEID = t.SOURCETYPEID
 WHERE COALESCE(s.SEQSCHEMA, '') NOT IN ({0})
 ORDER BY s.SEQNAME", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    long currentId = 1;
                    while (reader.Read())
                    {
                        string schema            = DatabaseUtils.GetString(reader, 1, String.Empty).TrimEnd();
                        string owner             = DatabaseUtils.GetString(reader, 2, String.Empty);
                        string name              = DatabaseUtils.GetString(reader, 3, String.Empty);
                        decimal incrementBy      = DatabaseUtils.GetDecimal(reader, 4, 0);
                        decimal startWith        = DatabaseUtils.GetDecimal(reader, 5, 0);
                        decimal maxValue         = DatabaseUtils.GetDecimal(reader, 6, 0);
                        decimal minValue         = DatabaseUtils.GetDecimal(reader, 7, 0);
                        bool cycle               = DatabaseUtils.GetBool(reader, 8, false);
                        // A missing precision becomes -1. The value is passed by ref to the
                        // convertor and may be changed there.
                        short precision          = DatabaseUtils.GetShort(reader, 9, -1);
                        string dataTypeName      = DatabaseUtils.GetString(reader, 10, string.Empty);
                        string description       = DatabaseUtils.GetString(reader, 11, string.Empty);

                        // Length and scale do not apply to sequences. These -1 values exist only
                        // to fill the convertor's ref parameters.
                        int dummyPrecision = -1;
                        short dummyScale   = -1;

                        // A sequence whose type is not integral, such as DECIMAL, is treated as
                        // BIGINT for both the source and target type names.
                        if (!dataTypeName.IsIntegralType())
                            dataTypeName = "BIGINT";

                        // Each bound is rounded to a whole number, turned into text and parsed
                        // back with 1 as the fallback argument. For example, an increment of 5
                        // becomes "5" and then 5.
                        ObjectListEntity entity = new ScriptableEntitySequence
                                                      {
                                                          ID = currentId++,
                                                          Schema = schema,
                                                          Owner = owner,
                                                          Name = name,
                                                          Description = description,
                                                          StartWith = StringUtils.StrToLong(Math.Round(startWith).ToString(), 1),
                                                          IncrementBy = StringUtils.StrToInt(Math.Round(incrementBy).ToString(), 1),
                                                          MinValue = StringUtils.StrToLong(Math.Round(minValue).ToString(), 1),
                                                          MaxValue = StringUtils.StrToLong(Math.Round(maxValue).ToString(), 1),
                                                          Cycle = cycle,
                                                          DataTypeName = dataTypeName,
                                                          TargetDataTypeName = typeConvertor.GetNativeType(dataTypeName, ref dummyPrecision, ref precision, ref dummyScale, true, DatabaseUtils.DataProviderType.DB2Native, InvalidDataTypeSubstitution)
                                                      };
                        
                        sequences.Add(entity);
                    }
                }
            }

            return sequences;
        }

        /// <summary>
        /// Creates connection to the source database
        /// </summary>
        /// <returns></returns>
        public override IDbConnection CreateConnection()
        {
            // The connection is opened before it is returned, and the caller owns it.
            // GetObjectLists disposes its connection through a using block.
            IDbConnection connection = new DB2Connection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Returns column lists keyed by table ID for the tables in the given list; catalog rows
        /// for other tables are ignored. A table with no matching rows gets no key. Each column
        /// receives a target type, warnings on its table, primary key position, description and
        /// default.
        /// </summary>
        protected Dictionary<long, List<ScriptableColumn>> GetColumns(ScriptableEntityList tables, IDbConnection connection)
        {
            var res = new Dictionary<long, List<ScriptableColumn>>();

            // Only base tables (TYPE 'T') are joined. The primary key index name comes from the
            // one index per table with UNIQUERULE 'P', and the LEFT JOIN keeps columns of tables
            // without a primary key. Ordering by schema, table and COLNO keeps each table's
            // columns together and in their declared order.
            string cmdText = String.Format(@"
SELECT t.TABLEID,				-- 0
       c.COLNAME,				-- 1
       c.TYPENAME,			-- 2
       c.LENGTH,				-- 3
       c.NULLS,					-- 4
       0,								-- 5
       c.SCALE,					-- 6
       c.REMARKS,				-- 7
       c.KEYSEQ as PkPosition,	-- 8
       i.INDNAME as PkName,	-- 9
       c.DEFAULT,				-- 10
       c.IDENTITY,			-- 11
       c.TABSCHEMA,			-- 12
       c.TABNAME				-- 13
  FROM SYSCAT.COLUMNS c
  JOIN SYSCAT.TABLES t ON t.TABSCHEMA = c.TABSCHEMA and t.TABNAME = c.TABNAME and t.TYPE in ('T'/*, 'U'*/)
  LEFT OUTER JOIN (SELECT DISTINCT INDNAME, TABSCHEMA, TABNAME FROM SYSCAT.INDEXES WHERE UNIQUERULE = 'P') i 
    ON i.TABSCHEMA = c.TABSCHEMA and i.TABNAME = c.TABNAME
 WHERE COALESCE(c.TABSCHEMA, '') NOT IN ({0})
 ORDER BY c.TABSCHEMA, c.TABNAME, c.COLNO", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                // Tracks which table the current list belongs to. Because rows are grouped by
                // table, a new list is started only when the table ID changes.
                long currentTableId = -1;
                List<ScriptableColumn> columns = null;

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string schema = DatabaseUtils.GetString(reader, 12, String.Empty).TrimEnd();
                        string name = DatabaseUtils.GetString(reader, 13, String.Empty);

                        //Checking if this column belongs to a table we're about to migrate
                        ScriptableEntityTable table = (ScriptableEntityTable) tables.FirstOrDefault(t => t.Schema == schema && t.Name == name);
                        // Rows for tables not chosen for migration are skipped here.
                        if (table != null)
                        {
                            if (table.ID != currentTableId)
                            {
                                columns = new List<ScriptableColumn>();
                                res[table.ID] = columns;
                                currentTableId = table.ID;
                            }

                            ScriptableColumn column = new ScriptableColumn();
                            column.Name              = DatabaseUtils.GetString(reader, 1, String.Empty);
                            string nativeType        = DatabaseUtils.GetString(reader, 2, String.Empty).Trim();
                            int length               = DatabaseUtils.GetInt(reader, 3, -1);
                            column.Nullable          = DatabaseUtils.GetBool(reader, 4, true);

                            // Precision is parsed from the type name text. Scale comes from the
                            // catalog's SCALE column. The constant column 5 of the query is not
                            // read.
                            int p = -1, s = -1;
                            DataTypesHelper.ExtractPrecionsAndScale(nativeType, out p, out s);
                            short precision = (short)p;
                            short scale              = DatabaseUtils.GetShort(reader, 6, -1);


                            // Checked on the source type name before conversion, because the
                            // length clamp and the formatting branch below depend on whether the
                            // source is a varchar.
                            bool isVarchar = DataTypesHelper.IsVarchar(nativeType);
                            
                            column.NativeType        = nativeType;
                            column.IsAutoincrement   = DatabaseUtils.GetBool(reader, 11, false);

                            // The convertor receives length, precision and scale by ref, so it may
                            // adjust them before the checks below. The autoincrement flag is
                            // passed so the convertor can choose a type suited to identity
                            // columns.
                            string targetType = typeConvertor.GetNativeType(nativeType, ref length, ref precision, ref scale, column.IsAutoincrement, DatabaseUtils.DataProviderType.DB2Native, InvalidDataTypeSubstitution);

                            // Over-long varchars are clamped, not rejected. For example, with a
                            // maximum of 1000, a 2000-character column adds a warning to its table
                            // and is scripted with length 1000.
                            if (isVarchar && length > typeConvertor.MaxVarcharLength)
                            {
                                // Each name in the message is bracketed, and any "]" inside a name
                                // is doubled so the bracketed text stays unambiguous.
                                string message = String.Format("[{0}].[{1}].[{2}] column length is too big ({3}) and will be scripted as {4}({5}).",
                                                               table.Schema.Replace("]", "]]"),
                                                               table.Name.Replace("]", "]]"),
                                                               column.Name.Replace("]", "]]"),
                                                               length,
                                                               targetType, typeConvertor.MaxVarcharLength);

                                table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, message));

                                length = typeConvertor.MaxVarcharLength;
                            }

                            // Support is checked with the source type and the already-clamped
                            // length.
                            bool supported = typeConvertor.IsSupportedDataType(nativeType, length, precision, scale, DatabaseUtils.DataProviderType.DB2Native);

                            if (supported)
                            {
                                // The converted type is looked up among the target provider's
                                // types so it can be re-rendered with the final sizes. If the
                                // lookup fails, the convertor's text is kept and only a log entry
                                // is made.
                                DataTypesHelper.DataTypeInfo info = DataTypesHelper.GetDataType(targetType, targetProviderType);

                                if (info != null)
                                {
                                    if (isVarchar)
                                    {
                                        // Varchars are formatted with the clamped length and no
                                        // scale. Other types use precision and scale.
                                        targetType = DataTypesHelper.FormatDataType(info.Index, length, -1, false, targetProviderType);
                                    }
                                    else
                                    {
                                        targetType = DataTypesHelper.FormatDataType(info.Index, precision, scale, false, targetProviderType);
                                    }
                                }
                                else
                                {
                                    Log.warn("Unkwnown data type `{0}`", targetType);
                                }
                            }
                            else
                            {
                                // An unsupported type is replaced by the fallback VARCHAR text,
                                // and a warning naming the original source type is attached to the
                                // table.
                                targetType = InvalidDataTypeSubstitution;

                                string message = String.Format("[{0}].[{1}].[{2}] data type [{3}] is not supported by the target system and will be scripted as {4}.",
                                                               table.Schema.Replace("]", "]]"),
                                                               table.Name.Replace("]", "]]"),
                                                               column.Name.Replace("]", "]]"),
                                                               column.NativeType,
                                                               targetType);

                                table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, message));
                            }

                            column.TargetType = targetType;

                            // KEYSEQ is NULL for columns outside the primary key, so those read as
                            // -1. Any key column also records the table's primary key name.
                            column.PkIndex = DatabaseUtils.GetShort(reader, 8, -1);
                            if (column.PkIndex > -1)
                            {
                                table.PkName = DatabaseUtils.GetString(reader, 9, String.Empty);
                            }

                            column.Description       = DatabaseUtils.GetString(reader, 7, String.Empty);

                            column.NativeDefault = DatabaseUtils.GetString(reader, 10, String.Empty);

                            if (!String.IsNullOrEmpty(column.NativeDefault))
                            {
                                // A non-empty DB2 default is copied to the target unchanged. No
                                // translation of default expressions is done.
                                column.TargetDefault = column.NativeDefault;
                            }

                            // The list is non-null here because the first row accepted for a table
                            // always creates it above.
                            columns.Add(column);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Maps DB2's one-letter referential rule codes, compared without regard to case, to SQL
        /// action text. For example, "C" becomes "CASCADE". Any other code yields an empty string.
        /// </summary>
        private string GetFKAction(string code)
        {
            switch (code.ToLower())
            {
                case "a":
                    return "NO ACTION";
                case "c":
                    return "CASCADE";
                case "r":
                    return "RESTRICT";
                case "n":
                    return "SET NULL";
                default:
                    return String.Empty;
            }
        }
        /// <summary>
        /// Adds a foreign key to each referencing table, but only when both the referencing and the
        /// referenced table are in the list. Columns must already be loaded, because each key
        /// column is resolved with FindColumn.
        /// </summary>
        protected void GetFKs(ScriptableEntityList tables, IDbConnection connection)
        {
            // KEYCOLUSE is joined twice and paired on COLSEQ, so each row holds one child column
            // together with the parent column at the same position. Ordering by constraint and
            // COLSEQ keeps a key's columns together and in order.
            string cmdText = String.Format(@"
SELECT r.CONSTNAME,										-- 0
       r.TABSCHEMA as ReferencingSchema,	-- 1
       r.TABNAME as ReferencingTable,			-- 2
       r.REFTABSCHEMA as ReferencedSchema,-- 3
       r.REFTABNAME as ReferencedName,		-- 4
       fc.COLNAME as ChildName,					-- 5
       fp.COLNAME as ParentName,				-- 6
       r.DELETERULE,											-- 7
       r.UPDATERULE												-- 8
  FROM SYSCAT.REFERENCES r
  JOIN SYSCAT.KEYCOLUSE fp on fp.CONSTNAME = r.REFKEYNAME and fp.TABSCHEMA = r.REFTABSCHEMA and fp.TABNAME = r.REFTABNAME 
  JOIN SYSCAT.KEYCOLUSE fc on fc.CONSTNAME = r.CONSTNAME and fc.TABSCHEMA = r.TABSCHEMA and fc.TABNAME = r.TABNAME and fc.COLSEQ = fp.COLSEQ
 WHERE COALESCE(r.TABSCHEMA, '') NOT IN ({0})
 ORDER BY r.TABSCHEMA, r.TABNAME, r.CONSTNAME, fc.COLSEQ", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    string currentConstraintName = String.Empty;
                    // Starting values no table ID can equal, so the first matching row always
                    // begins a new key.
                    long currentFkTableId = int.MinValue;
                    long currentPkTableId = int.MinValue;

                    ScriptableFKInfo currentFKInfo = null;
                    while (reader.Read())
                    {
                        string constraintName = DatabaseUtils.GetString(reader, 0, String.Empty);

                        string fkSchema = DatabaseUtils.GetString(reader, 1, String.Empty).TrimEnd();
                        string fkTable = DatabaseUtils.GetString(reader, 2, String.Empty);

                        string pkSchema = DatabaseUtils.GetString(reader, 3, String.Empty).TrimEnd();
                        string pkTable = DatabaseUtils.GetString(reader, 4, String.Empty);

                        var fkTableEntity = (ScriptableEntityTable) tables.FirstOrDefault(t => t.Schema == fkSchema && t.Name == fkTable);
                        if (fkTableEntity != null)
                        {
                            var pkTableEntity = (ScriptableEntityTable) tables.FirstOrDefault(t => t.Schema == pkSchema && t.Name == pkTable);
                            if (pkTableEntity != null)
                            {
                                string childColumn = DatabaseUtils.GetString(reader, 5, String.Empty);
                                string parentColumn = DatabaseUtils.GetString(reader, 6, String.Empty);

                                // A new key starts whenever the constraint name or either table
                                // changes. Clearing currentFKInfo delays creating the key until a
                                // row whose columns both resolve.
                                if ((String.Compare(currentConstraintName, constraintName, false) != 0)
                                    || (pkTableEntity.ID != currentPkTableId)
                                    || (fkTableEntity.ID != currentFkTableId))
                                {
                                    currentFKInfo = null;

                                    currentConstraintName = constraintName;
                                    currentPkTableId = pkTableEntity.ID;
                                    currentFkTableId = fkTableEntity.ID;
                                }

                                ScriptableColumn pkColumn = pkTableEntity.FindColumn(parentColumn);
                                ScriptableColumn fkColumn = fkTableEntity.FindColumn(childColumn);

                                if (pkColumn != null && fkColumn != null)
                                {
                                    // The key is created on its first resolvable column pair. Its
                                    // delete and update rules are read from that row. A pair whose
                                    // columns are not found is skipped, and the rest of the key is
                                    // still built.
                                    if (currentFKInfo == null)
                                    {
                                        string onDelete = GetFKAction(DatabaseUtils.GetString(reader, 7, String.Empty));
                                        string onUpdate = GetFKAction(DatabaseUtils.GetString(reader, 8, String.Empty));

                                        currentFKInfo = new ScriptableFKInfo(constraintName, pkTableEntity, onUpdate, onDelete, String.Empty);
                                        fkTableEntity.FKs.Add(currentFKInfo);
                                    }

                                    // Parent and child columns are added together, so both lists
                                    // stay the same length and match by position.
                                    currentFKInfo.PkColumns.Add(pkColumn);
                                    currentFKInfo.FkColumns.Add(fkColumn);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches unique constraints, TYPE 'U', to tables in the list. Their columns are resolved
        /// with FindColumn, so GetColumns must have filled the tables first.
        /// </summary>
        protected void GetUKs(ScriptableEntityList tables, IDbConnection connection)
        {
            // Ordering by table, constraint and column sequence keeps each constraint's columns
            // together, in key order.
            string cmdText = String.Format(@"
SELECT c.CONSTNAME,	-- 0
       c.TABSCHEMA,	-- 1
       c.TABNAME,		-- 2
       c.REMARKS,		-- 3
       fc.COLNAME		-- 4
  FROM SYSCAT.TABCONST c
  JOIN SYSCAT.KEYCOLUSE fc on fc.CONSTNAME = c.CONSTNAME and fc.TABSCHEMA = c.TABSCHEMA and fc.TABNAME = c.TABNAME
 WHERE c.TYPE = 'U'
   AND COALESCE(c.TABSCHEMA, '') NOT IN ({0})
 ORDER BY c.TABSCHEMA, c.TABNAME, c.CONSTNAME, fc.COLSEQ", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    ScriptableEntityTable tableEntity = null;
                    string currentConstraintName         = String.Empty;
                    ScriptableUKInfo constraint          = null;

                    while (reader.Read())
                    {
                        string constraintName            = DatabaseUtils.GetString(reader, 0, String.Empty);

                        string schema                    = DatabaseUtils.GetString(reader, 1, String.Empty).TrimEnd();
                        string name                      = DatabaseUtils.GetString(reader, 2, String.Empty);

                        // Constraints on tables not being migrated are skipped without changing
                        // the current grouping state.
                        ScriptableEntityTable tableEnt   = (ScriptableEntityTable) tables.FirstOrDefault(t => t.Schema == schema && t.Name == name);

                        if (tableEnt != null)
                        {
                            string description              = DatabaseUtils.GetString(reader, 3, String.Empty);

                            string columnName                = DatabaseUtils.GetString(reader, 4, String.Empty);

                            // A new unique constraint starts whenever the table or constraint name
                            // changes; rows are ordered by table, constraint name then column sequence.
                            if ((tableEntity == null) || (tableEntity.ID != tableEnt.ID) || (currentConstraintName != constraintName))
                            {
                                currentConstraintName               = constraintName;

                                tableEntity = tableEnt;

                                if (tableEntity != null)
                                {
                                    constraint = new ScriptableUKInfo(constraintName, description);
                                    tableEntity.UKs.Add(constraint);
                                }
                            }

                            // Columns are added in COLSEQ order. A name FindColumn cannot resolve
                            // is left out, and the constraint is still kept.
                            if ((constraint != null) && (tableEntity != null))
                            {
                                ScriptableColumn column = tableEntity.FindColumn(columnName);
                                if (column != null)
                                {
                                    constraint.Columns.Add(column);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches user-defined indexes, USER_DEFINED = 1, to tables in the list, with key columns
        /// in COLSEQ order. System-generated indexes are not read.
        /// </summary>
        protected void GetIndexes(ScriptableEntityList tables, IDbConnection connection)
        {
            // Rows are ordered by index schema, index name and column position, so each index's
            // columns arrive together.
            string cmdText = String.Format(@"
SELECT i.INDSCHEMA,	-- 0
       i.INDNAME,		-- 1
       i.TABSCHEMA,	-- 2
       i.TABNAME,		-- 3
       i.UNIQUERULE,-- 4
       i.INDEXTYPE,	-- 5
       i.REMARKS,		-- 6
       c.COLNAME,		-- 7
       c.COLSEQ,		-- 8
       c.COLORDER		-- 9
  FROM SYSCAT.INDEXES i 
  JOIN SYSCAT.INDEXCOLUSE c ON c.INDSCHEMA = i.INDSCHEMA and c.INDNAME = i.INDNAME
 WHERE COALESCE(i.TABSCHEMA, '') NOT IN ({0})
   AND i.USER_DEFINED = 1
 ORDER BY i.INDSCHEMA, i.INDNAME, c.COLSEQ", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    ScriptableEntityTable tableEntity = null;
                    string currentConstraintName         = String.Empty;
                    ScriptableIndexInfo index            = null;

                    while (reader.Read())
                    {
                        DatabaseUtils.GetString(reader, 0, String.Empty).TrimEnd();
                        string constraintName    = DatabaseUtils.GetString(reader, 1, String.Empty);

                        string tableSchema       = DatabaseUtils.GetString(reader, 2, String.Empty).TrimEnd();
                        string tableName         = DatabaseUtils.GetString(reader, 3, String.Empty);

                        //see if this table is to be migrated
                        ScriptableEntityTable tableEnt = (ScriptableEntityTable)tables.FirstOrDefault(t => t.Schema == tableSchema && t.Name == tableName);
                        if (tableEnt != null)
                        {
                            string uniqueRule        = DatabaseUtils.GetString(reader, 4, String.Empty);
                            // Only UNIQUERULE 'D' marks a non-unique index. 'U' and also 'P', the
                            // primary key index, both give IsUnique = true.
                            bool unique              = uniqueRule.ToUpper() != "D";

                            DatabaseUtils.GetString(reader, 5, String.Empty);

                            string description       = DatabaseUtils.GetString(reader, 6, String.Empty);

                            string columnName        = DatabaseUtils.GetString(reader, 7, String.Empty);
                            // COLORDER I marks an INCLUDE column, which is no key column.
                            bool included            = DatabaseUtils.GetString(reader, 9, String.Empty) == "I";

                            // A new index starts when the table or index name changes. The index
                            // schema is not part of the test, so two adjacent same-named indexes
                            // on one table would merge.
                            if ((tableEntity == null) || (tableEntity.ID != tableEnt.ID) || (currentConstraintName != constraintName))
                            {
                                currentConstraintName              = constraintName;
                                tableEntity = tableEnt;

                                if (tableEntity != null)
                                {
                                    index = new ScriptableIndexInfo(constraintName, description);
                                    index.IsUnique = unique;
                                    tableEntity.Indexes.Add(index);
                                }
                            }

                            if ((index != null) && (tableEntity != null))
                            {
                                ScriptableColumn column = tableEntity.FindColumn(columnName);
                                // INCLUDE columns are dropped, so only key columns are scripted.
                                // An index whose first row is an INCLUDE column is still created
                                // by that row.
                                if (column != null && !included)
                                {
                                    index.Columns.Add(column);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Attaches check constraints (TYPE 'C') to tables in the list, one entry per row. The
        /// condition text is copied from the catalog unchanged.
        /// </summary>
        protected void GetChecks(ScriptableEntityList tables, IDbConnection connection)
        {
            string cmdText = String.Format(@"
SELECT c.CONSTNAME,	-- 0
       c.TABSCHEMA,	-- 1
       c.TABNAME,		-- 2
       c.TEXT				-- 3
  FROM SYSCAT.CHECKS c
 WHERE COALESCE(c.TABSCHEMA, '') NOT IN ({0})
   AND c.TYPE = 'C'
 ORDER BY c.TABNAME, c.CONSTNAME", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string constraintName = DatabaseUtils.GetString(reader, 0, string.Empty);
                        string schema         = DatabaseUtils.GetString(reader, 1, string.Empty).TrimEnd();
                        string name           = DatabaseUtils.GetString(reader, 2, string.Empty);
                        string condition      = DatabaseUtils.GetString(reader, 3, string.Empty);

                        // A row with an empty condition is skipped, so no check with empty text is
                        // added.
                        if (!string.IsNullOrEmpty(condition))
                        {
                            var table = (ScriptableEntityTable) tables.FirstOrDefault(t => t.Schema == schema && t.Name == name);

                            if (table != null)
                            {
                                // The two empty strings leave the constraint's other descriptive
                                // fields blank.
                                table.Checks.Add(new ScriptableCheckInfo(constraintName, string.Empty, string.Empty, condition));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets implementation of IScriptableEntityList that contains all data needed to generate tables and their DDLs in target database
        /// </summary>
        /// <returns></returns>
        protected override ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection)
        {
            // One scriptable table is made for each listed table, keeping its ID, schema and name.
            // Later lookups match on these values.
            var res = new ScriptableEntityList();
            foreach (ObjectListEntity tableEntity in allTables)
            {
                var newTable = new ScriptableEntityTable(tableEntity);
                
                res.Add(newTable);
            }

            // Columns are loaded in one catalog pass and then spread over the tables by ID. This
            // must happen before the key, index and check readers, because they resolve columns on
            // these tables.
            Dictionary<long, List<ScriptableColumn>> columns = GetColumns(res, connection);
            List<ScriptableColumn> cols = null;

            foreach (ScriptableEntityTable table in res)
            {
                cols = null;
                if (columns.TryGetValue(table.ID, out cols))
                {
                    if (cols != null)
                        table.Columns.AddRange(cols);
                }
            }


            // Foreign keys come first so a referenced table is found by Schema/Name whether or not
            // its other constraints have been read. Each reader runs its own query on the shared
            // connection.
            GetFKs(res, connection);
            GetUKs(res, connection);
            GetIndexes(res, connection);
            GetChecks(res, connection);

            return res;
        }

        /// <summary>
        /// Gets implementation of IScriptableEntityList that contains all data needed to generate views and their DDLs in target database
        /// </summary>
        /// <returns></returns>
        protected override ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection)
        {
            // Builds a view entity for each listed view whose definition text is non-empty. Views
            // not in allViews are ignored.
            var res = new ScriptableEntityList();

            string cmdText = String.Format(@"
SELECT v.VIEWSCHEMA,
       v.VIEWNAME,
       v.TEXT
  FROM SYSCAT.VIEWS v
 WHERE v.VIEWSCHEMA not in ({0})", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string schema            = DatabaseUtils.GetString(reader, 0, String.Empty).TrimEnd();
                        string name              = DatabaseUtils.GetString(reader, 1, String.Empty);
                        // The trimmed schema and name from SYSCAT.VIEWS must match the object list
                        // exactly to be kept.
                        var entity = allViews.FirstOrDefault(e => e.Schema == schema && e.Name == name);
                        if (entity != null)
                        {
                            string definition        = DatabaseUtils.GetString(reader, 2, String.Empty);
                            if (!String.IsNullOrEmpty(definition))
                            {
                                // The stored text gets a closing semicolon when it lacks one, so
                                // "… FROM T" becomes "… FROM T;".
                                var view = new ScriptableEntityView(entity, definition.EndsWith(";") ? definition : definition + ";");
                                res.Add(view);
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Reads definitions for the listed materialized views from SYSCAT.VIEWS and cuts each
        /// definition down to its query part.
        /// </summary>
        protected override ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection)
        {
            var res = new ScriptableEntityList();

            string cmdText = String.Format(@"
SELECT v.VIEWSCHEMA,
       v.VIEWNAME,
       v.TEXT
  FROM SYSCAT.VIEWS v
 WHERE v.VIEWSCHEMA not in ({0})", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string schema            = DatabaseUtils.GetString(reader, 0, String.Empty).TrimEnd();
                        string name              = DatabaseUtils.GetString(reader, 1, String.Empty);
                        var entity = allMatViews.FirstOrDefault(e => e.Schema == schema && e.Name == name);
                        if (entity != null)
                        {
                            string definition        = DatabaseUtils.GetString(reader, 2, String.Empty);
                            if (!String.IsNullOrEmpty(definition))
                            {
                                // cmdText is reused as a work buffer. The running command already
                                // holds its query text, so reassigning it does not affect the
                                // reader.
                                cmdText = SqlUtils.NormalizeStatement(definition);
        
                                // The match ignores case. pos must be greater than 0, so a
                                // definition that starts with the marker keeps its text whole.
                                int pos = cmdText.IndexOf("AS (SELECT", 0, StringComparison.InvariantCultureIgnoreCase);
                                if (pos > 0)
                                {
                                    // Skipping 3 characters drops "AS ". For example, "CREATE
                                    // TABLE S AS (SELECT A FROM T) DATA INITIALLY DEFERRED" leaves
                                    // "(SELECT A FROM T) DATA INITIALLY DEFERRED".
                                    cmdText = cmdText.Substring(pos + 3).Trim();
                                    // Outer parentheses are removed only when the remaining text
                                    // both starts and ends with one, as in "(SELECT A FROM T)"
                                    // becoming "SELECT A FROM T".
                                    if (cmdText.StartsWith("(") && cmdText.EndsWith(")"))
                                    {
                                        cmdText = cmdText.Substring(1, cmdText.Length - 2);
                                    }

                                }

                                // Everything after the last ") " is cut, keeping the parenthesis.
                                // In the example above, this leaves "(SELECT A FROM T)".
                                pos = cmdText.LastIndexOf(") ");
                                if (pos > 0)
                                {
                                    cmdText = cmdText.Remove(pos+1);
                                }

                                var view = new ScriptableEntityView(entity, cmdText);
                                res.Add(view);
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns the sequence entities that GetObjectLists already built in full. Entries that
        /// are not ScriptableEntitySequence are skipped, and no query is run.
        /// </summary>
        protected override ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection)
        {
            var res = new ScriptableEntityList();
            foreach (ObjectListEntity o in allSequences)
            {
                if (o is ScriptableEntitySequence)
                    res.Add(o as ScriptableEntitySequence);
            }

            return res;
        }

        /// <summary>
        /// Builds a synonym entity for each listed alias, pointing at its base object's
        /// schema-qualified name.
        /// </summary>
        protected override ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection)
        {
            var res = new ScriptableEntityList();

            // Only TYPE 'A' rows are read. Their base schema and name give the object the alias
            // points to.
            string cmdText = String.Format(@"
SELECT t.TABSCHEMA,				-- 0
       t.TABNAME,					-- 1
       t.TYPE,						-- 2
       t.BASE_TABSCHEMA,	-- 3
       t.BASE_TABNAME			-- 4
  FROM SYSCAT.TABLES t
 WHERE COALESCE(t.TABSCHEMA, '') NOT IN ({0})
   AND t.TYPE = 'A'
 ORDER BY t.TABNAME", SysSchemasList);

            using (IDbCommand command = connection.CreateCommand())
            {
                command.CommandText = cmdText;

                using (IDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string schema              = DatabaseUtils.GetString(reader, 0, String.Empty).TrimEnd();
                        string name                = DatabaseUtils.GetString(reader, 1, String.Empty);

                        var entity = allSynonyms.FirstOrDefault(e => e.Schema == schema && e.Name == name);
                        if (entity != null)
                        {
                            string baseSchema      = DatabaseUtils.GetString(reader, 3, string.Empty).TrimEnd();
                            string baseName        = DatabaseUtils.GetString(reader, 4, string.Empty);

                            // The base schema is trimmed like every other schema here before the
                            // qualified name is built.
                            var serverEntity   = new ScriptableEntitySynonym(entity, SqlUtils.GetQualifiedName(baseSchema, baseName, false, false, false));
                            res.Add(serverEntity);
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Returns Control (tab page) for this database-specific options (if this feature is supported by the implementation)
        /// </summary>
        /// <returns></returns>
        public override IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage)
        {
            // No database-specific options page is offered for this source.
            return null;
        }
    }
}
