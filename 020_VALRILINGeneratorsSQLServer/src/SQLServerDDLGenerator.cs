/*
 * Reads table, view, synonym and identity-column metadata from a SQL Server database through its
 * catalog views, and turns it into scriptable entities for a Netezza or Greenplum target. Setting
 * the target database picks a type converter and the fallback type for unsupported columns, and
 * the column and sequence code uses that converter, so a target must be chosen before them.
 * GetObjectLists lists the objects by type; for Netezza it also lists synonyms and derives one
 * sequence per identity column of the listed tables. GetTables attaches columns to every table
 * first, because the foreign key, unique constraint, index and check loaders then look those
 * columns up by name. Row counts are applied last. Views and synonyms get their text from separate
 * queries keyed by object ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.TypesConversion;

using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.SQLServer
{
    /// <summary>
    /// Scripting generator for Microsoft SQL Server
    /// </summary>
    public class SQLServerDDLGenerator: BaseDDLGenerator
    {
        /// <summary>
        /// Static, so every instance shares one value. It starts as bare VARCHAR, and
        /// OnTargetDBChanged replaces it with a length-qualified form. Columns and sequences whose
        /// types the converter cannot map are scripted with it.
        /// </summary>
        private static string InvalidDataTypeSubstitution = "VARCHAR";

        /// <summary>
        /// Assigned only in OnTargetDBChanged and null until a supported target is set; GetColumns
        /// and the private GetSequences call it without a null check.
        /// </summary>
        protected DBTypeConvertor typeConvertor;

        /// <summary>
        /// When true, hierarchyid columns skip the unsupported-type warning and are scripted as a
        /// BIGINT column plus an added Parent_ column. When false they get the VARCHAR substitution
        /// like any other unsupported type.
        /// </summary>
        internal bool reaplaceHierarchyWithParentChild = true;

        #region BaseDDLGenerator properties

        public override string Title
        {
            get
            {
                return "Microsoft SQL Server";
            }
        }

        /// <summary>
        /// Source metadata is always read through the native SQL Server provider, whatever the
        /// target.
        /// </summary>
        public override DatabaseUtils.DataProviderType SourceDataProviderType { get { return DatabaseUtils.DataProviderType.SqlServerNative; } }

        /// <summary>
        /// Runs after the base handling of a target change, so the converter and the substitution
        /// type always follow the current TargetDB.
        /// </summary>
        protected override void OnTargetDBChanged()
        {
            base.OnTargetDBChanged();
            // Cleared before the switch, so an unsupported target leaves the converter null
            // instead of keeping the previous one.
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
                    // Any target outside the two cases throws, which matches the two entries
                    // reported by SupportedTargetDBs.
                    throw new ApplicationException(string.Format("Database `{0}` is not supported.", TargetDB));
            }
            // Example: a converter with MaxVarcharLength 1000 makes the substitution
            // "VARCHAR(1000)", and GetColumns prefixes an N for Unicode source columns.
            InvalidDataTypeSubstitution = string.Format("VARCHAR({0})", typeConvertor.MaxVarcharLength);
        }

        /// <summary>
        /// A new list is built on each read, so callers can change it without affecting the
        /// generator. It lists the same two targets that OnTargetDBChanged accepts.
        /// </summary>
        public override List<TargetDBType> SupportedTargetDBs
        {
            get
            {
                var result = new List<TargetDBType>();
                result.Add(TargetDBType.Netezza);
                result.Add(TargetDBType.Greenplum);

                return result;
            }
        }

        /// <summary>
        /// Returns the control for collecting credentials to connect to a source
        /// </summary>
        /// <returns>An IConnectionPropsControl-dervied control</returns>
        public override IConnectionPropsControl GetConnectionPropsControl()
        {
            // The caller gets a fresh control each time; it collects the values the generator
            // later uses through ConnectionString.
            return new ctlConnectionProps();
        }

        /// <summary>
        /// Returns additional options as controls
        /// </summary>
        /// <param name="stage">Refine or rewrite</param>
        /// <returns>An IDDLGeneratorWizardPage control to set the options, or null</returns>
        public override IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage)
        {
            // Options are offered only at the rewrite stage (before generating); the other stages show no options
            // page.
            switch(stage)
            {
                // Only this stage returns an options page; it receives this generator so the page
                // can work on its settings.
                case GeneratorWizardStage.BeforeGenerating:
                    return new ctlGeneratorOptions(this);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The connection is returned already open, and the caller owns it and must dispose it;
        /// GetObjectLists wraps it in using.
        /// </summary>
        public override System.Data.IDbConnection CreateConnection()
        {
            IDbConnection cn = new SqlConnection(ConnectionString);
            cn.Open();
            return cn;
        }

        /// <summary>
        /// Returns object lists keyed by type. A key is present only if at least one object of that
        /// type was found, so callers must check before indexing. Tables and views come first.
        /// Sequences are derived from the table list, and synonyms are added for Netezza only.
        /// Every query runs on the same open connection, one reader at a time.
        /// </summary>
        public override Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists()
        {
            var result = new Dictionary<TargetObjectType, ObjectListEntityList>();
            using (var cn = CreateConnection())
            {
                using (var cmd = cn.CreateCommand())
                {
                    // Only user tables (U) and views (V) that SQL Server did not ship are
                    // returned. Owner falls back to the schema name when no user row matches
                    // principal_id. Description is the MS_Description property at minor_id 0,
                    // which belongs to the object itself and not to one of its columns.
                    cmd.CommandText = string.Format(@"
select o.object_id, 
       s.name as [Schema],
       o.name as [Name],
       e.value as [Description],
       o.type,
       isnull(u.name, s.name) as [Owner]
  from sys.objects o 
  join sys.schemas s on s.schema_id = o.schema_id
  left outer join sys.sysusers u on u.uid = o.principal_id
  left outer join sys.extended_properties e on o.object_id = e.major_id and e.minor_id = 0 and e.name = N'MS_Description'
 where o.type in ('U', 'V')
   and objectproperty(o.object_id, 'IsMSShipped') = 0");
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            // Columns are read by position; the DatabaseUtils getters return the
                            // given default for NULL, for example -1 for the ID and an empty
                            // string for the description.
                            var id = DatabaseUtils.GetInt(rdr, 0, -1);
                            var schema = DatabaseUtils.GetString(rdr, 1, string.Empty);
                            var owner = DatabaseUtils.GetString(rdr, 5, string.Empty);
                            var name = DatabaseUtils.GetString(rdr, 2, string.Empty);
                            var desctiption = DatabaseUtils.GetString(rdr, 3, string.Empty);
                            var type = DatabaseUtils.GetString(rdr, 4, string.Empty);

                            var objType = TargetObjectType.Unknown;
                            // sys.objects.type is a padded two-character code, so it is trimmed
                            // before the match; "U " maps to Table and "V " to View.
                            switch (type.Trim().ToUpper())
                            {
                                case "U":
                                    objType = TargetObjectType.Table;
                                    break;
                                case "V":
                                    objType = TargetObjectType.View;
                                    break;
                            }
                            // The list for each type is created on its first object. Because the
                            // query only returns U and V rows, every row ends up in one of the two
                            // lists.
                            ObjectListEntityList lst = null;
                            if (objType != TargetObjectType.Unknown)
                            {
                                if (!result.ContainsKey(objType))
                                {
                                    lst = new ObjectListEntityList();
                                    result[objType] = lst;
                                }
                                else
                                {
                                    lst = result[objType];
                                }
                            }
                            if (lst != null)
                            {
                                lst.Add(new ObjectListEntity(id, owner, schema, name, desctiption));
                            }
                        }
                    }

                    // Sequeneses
                    //
                    if (result.ContainsKey(TargetObjectType.Table))
                    {
                        // Runs only when tables were found, since sequences are tied to table
                        // identity columns. For targets other than Netezza it returns null, and
                        // then no Sequence key is added.
                        var lst = GetSequences(cn, result[TargetObjectType.Table]);
                        if (lst != null)
                        {
                            result[TargetObjectType.Sequence] = lst;
                        }
                    }

                    // Materialized Views
                    //
                    // No matviews in Sql Server

                    // Synonyms
                    //
                    switch (TargetDB)
                    {
                        // Synonyms are listed for Netezza only; other targets get no Synonym
                        // entry.
                        case TargetDBType.Netezza:
                            using (var syncmd = cn.CreateCommand())
                            {
                                syncmd.CommandText = string.Format(@"
select o.object_id,
       s.name as [Schema],
       o.name as [Name],
       e.value as [Description],
       o.base_object_name,
       isnull(u.name, s.name) as [Owner]
  from sys.synonyms o 
  join sys.schemas s on s.schema_id = o.schema_id
  left outer join sys.sysusers u on u.uid = o.principal_id
  left outer join sys.extended_properties e on o.object_id = e.major_id and e.minor_id = 0 and e.name = N'MS_Description'
 where o.type in ('SN')", string.Empty);
                                using (var syncmdRdr = syncmd.ExecuteReader())
                                {
                                    while (syncmdRdr.Read())
                                    {
                                        // Unlike the table loop, these reads use typed getters
                                        // with no NULL default, except for the description, which
                                        // is checked with IsDBNull.
                                        var id = syncmdRdr.GetInt32(0);
                                        var schema = syncmdRdr.GetString(1);
                                        var owner = syncmdRdr.GetString(5);
                                        var name = syncmdRdr.GetString(2);
                                        var description = syncmdRdr.IsDBNull(3) ? string.Empty : syncmdRdr.GetString(3);
                                        var basename = syncmdRdr.GetString(4);

                                        ObjectListEntityList lst = null;
                                        // The Synonym list is created on the first row, so an
                                        // empty sys.synonyms leaves no Synonym key in the result.
                                        if (!result.ContainsKey(TargetObjectType.Synonym))
                                        {
                                            lst = new ObjectListEntityList();
                                            result[TargetObjectType.Synonym] = lst;
                                        }
                                        else
                                        {
                                            lst = result[TargetObjectType.Synonym];
                                        }
                                        if (lst != null)
                                        {
                                            lst.Add(new ObjectListEntity(id, owner, schema, name, description));
                                        }
                                    } //end of while reader
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// For Netezza, builds one sequence for each identity column that belongs to a table in the
        /// given list; any other target gets null. IDs count from 1 on each call. Example: identity
        /// column OrderId in table Orders gives SEQ_Orders_OrderId in the table's schema.
        /// </summary>
        private ObjectListEntityList GetSequences(IDbConnection connection, ObjectListEntityList tables)
        {
            ObjectListEntityList result = null;
            if (TargetDB == TargetDBType.Netezza)
            {
                result = new ObjectListEntityList();
                long seqCounter = 1;

                // sys.identity_columns is joined on the table only. SQL Server allows one identity
                // column per table, so each row gets its own table's seed and increment. The
                // sysdiagrams table is excluded by name.
                var strCmd = string.Format(@"
select c.object_id as [TableID],    -- 0
       c.name as [Name],						-- 1
       t.name as [Type],						-- 2
       ic.seed_value,								-- 3
       ic.increment_value						-- 4
  from sys.columns c
  join sys.objects o on o.object_id = c.object_id
  join sys.types t on c.user_type_id = t.user_type_id
  left outer join sys.identity_columns as ic on ic.object_id = o.object_id
 where o.type = 'U' and c.is_identity = 1 and o.name <> 'sysdiagrams'", string.Empty);

                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandText = strCmd;
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            long tableId = DatabaseUtils.GetInt(rdr, 0, -1);
                            string name = DatabaseUtils.GetString(rdr, 1, string.Empty);
                            string dataType = DatabaseUtils.GetString(rdr, 2, string.Empty);

                            // Identity columns of tables outside the given list are skipped, so
                            // sequences exist only for tables that are listed.
                            var tbl = tables.FindById(tableId);
                            if (tbl != null)
                            {
                                // ordinarily scripting generators should return values they collected
                                // as is without alternations
                                // this would preserve the values for the refine wizard and for purposes
                                // like DDL extraction by the Analyzer.
                                // transformation of values to a target format happens before building
                                // DDL scripts. 

                                int precision = -1;
                                // Set to -1 as "not specified" and passed by ref, so the converter
                                // can fill them in when it works out the target type.
                                short scale = -1;
                                short charLength = -1;

                                // When seed or increment is NULL the sequence starts at 1 and
                                // steps by 1. MinValue is fixed at 1, MaxValue is the largest
                                // value of the source data type, and it does not cycle. The source
                                // type name is kept next to its converted form.
                                ScriptableEntitySequence seq = new ScriptableEntitySequence
                                {
                                    ID = seqCounter++,
                                    Schema = tbl.Schema,
                                    Name = string.Format("SEQ_{0}_{1}", tbl.Name, name),
                                    Description = string.Format("Autogenerated for an identity column by the conversion wizard"),
                                    StartWith = DatabaseUtils.GetLong(rdr, 3, 1),
                                    IncrementBy = DatabaseUtils.GetInt(rdr, 4, 1),
                                    MinValue = 1,
                                    MaxValue = DataTypesHelper.GetMaxValueForDataType(dataType),
                                    Cycle = false,
                                    DataTypeName = dataType,
                                    TargetDataTypeName = typeConvertor.GetNativeType(dataType, ref precision, ref scale, ref charLength, false, SourceProvider, SQLServerDDLGenerator.InvalidDataTypeSubstitution)
                                };
                                result.Add(seq);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// One query returns the columns of every user table, ordered by table and column_id, and
        /// rows are grouped into per-table lists whenever the table ID changes. Each column is
        /// mapped to a target type. Warnings about truncated or substituted types, and about split
        /// hierarchyid columns, go to the table's Messages. A table ID missing from `tables` still
        /// gets an entry, but its list stays empty.
        /// </summary>
        protected Dictionary<long, List<ScriptableColumn>> GetColumns(ScriptableEntityList tables, IDbConnection connection)
        {
            Dictionary<long, List<ScriptableColumn>> result = new Dictionary<long, List<ScriptableColumn>>();
            // The primary key index is left-joined per column, so IsPrimaryKey is 1 and the key
            // name and ordinal are filled only for columns in that key. Default constraint text
            // comes from syscomments through default_object_id.
            string strCmd = string.Format(@"
select c.object_id as [TableID],    -- 0
       c.name as [Name],						-- 1
       t.name as [Type],						-- 2
       c.max_length as [Length],		-- 3
       c.is_nullable as Nullable,		-- 4
       c.precision as [Precision],	-- 5
       c.scale as [Scale],					-- 6
       e.value as [Description],		-- 7
       case ic.index_id when i.index_id then 1 else 0 end as [IsPrimaryKey],	-- 8
			 case ic.index_id when i.index_id then i.name else '' end as [PrimaryKeyName], -- 9
       ic.key_ordinal as [PrimaryKeyPosition],	-- 10
       sc.text as DefText,					-- 11
       c.is_identity								-- 12
  from sys.columns c
  join sys.objects o on o.object_id = c.object_id
  join sys.types t on c.user_type_id = t.user_type_id
  left outer join sys.extended_properties e on c.object_id = e.major_id and c.column_id = e.minor_id and e.name = N'MS_Description'
  left outer join sys.indexes i on i.object_id = c.object_id and i.is_primary_key = 1
  left outer join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id and ic.column_id = c.column_id
  left outer join dbo.syscomments sc on sc.id = c.default_object_id
  left outer join sys.objects scr on scr.object_id = c.default_object_id and scr.type = 'D'
 where o.type = 'U'
 order by c.object_id, c.column_id", string.Empty);
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                long lastTableId = -1;
                List<ScriptableColumn> lstColumns = null;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        long tableId = DatabaseUtils.GetInt(rdr, 0, -1);
                        // Correct only because of the ORDER BY on object_id; unsorted rows would
                        // start a new list and overwrite the earlier one for the same table.
                        if (tableId != lastTableId)
                        {
                            lstColumns = new List<ScriptableColumn>();
                            result[tableId] = lstColumns;
                            lastTableId = tableId;
                        }

                        // The list was created before this lookup, so columns of a table that is
                        // not wanted produce an empty entry and are not read.
                        var tbl = (ScriptableEntityTable)tables.FindById(tableId);
                        if (tbl != null)
                        {
                            var col = new ScriptableColumn();

                            col.Name = DatabaseUtils.GetString(rdr, 1, string.Empty);
                            string nativeType = DatabaseUtils.GetString(rdr, 2, string.Empty);
                            // max_length is in bytes, and -1 stands for MAX.
                            int length = DatabaseUtils.GetShort(rdr, 3, -1);
                            col.Nullable = DatabaseUtils.GetBool(rdr, 4, true);
                            // precision and scale are tinyint and never NULL in sys.columns, so
                            // they are read directly as bytes.
                            short precision = rdr.GetByte(5);
                            short scale = rdr.GetByte(6);
                            col.IsAutoincrement = DatabaseUtils.GetBool(rdr, 12, false);

                            bool isVarchar = DataTypesHelper.IsVarchar(nativeType);
                            bool isUnicode = false;
                            if (isVarchar)
                            {
                                // Types whose name starts with n store two bytes per character.
                                // For example nvarchar(100) has max_length 200, which becomes 100.
                                // The -1 of MAX is left unchanged.
                                isUnicode = nativeType.ToLower().StartsWith("n");
                                if (isUnicode && length > 0)
                                {
                                    length /= 2;
                                }
                            }
                            else if (string.Compare("INT", nativeType, true) == 0)
                            {
                                // The compare ignores case, so int or Int is also renamed to
                                // INTEGER before conversion, and the renamed name is what is
                                // stored as NativeType.
                                nativeType = "INTEGER";
                            }
                            // The converter returns the target type name, may change length,
                            // precision and scale through ref, and falls back to the substitution
                            // type for types it cannot map.
                            String typeMapped = typeConvertor.GetNativeType(nativeType, ref length, ref precision, ref scale, col.IsAutoincrement, SourceProvider, SQLServerDDLGenerator.InvalidDataTypeSubstitution);
                            // Length is clamped to the target maximum after the warning; the
                            // message shows the original length.
                            if (isVarchar && length > typeConvertor.MaxVarcharLength)
                            {
                                // the target system doesn't support VARCHARs longer than its maximum length
                                var msg = string.Format("[{0}].[{1}].[{2}] column length is too big ({3}) and will be scripted as {4}({5}).",
                                    tbl.Schema.Replace("]", "]]"), tbl.Name.Replace("]", "]]"), col.Name.Replace("]", "]]"),
                                        length, typeMapped, typeConvertor.MaxVarcharLength);
                                tbl.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));
                                length = typeConvertor.MaxVarcharLength;
                            }

                            // From here on, length is at most MaxVarcharLength for varchar types.
                            // The type name stored is the renamed one, for example INTEGER.
                            col.NativeType = nativeType;
                            // Supported types are reformatted from the target type catalogue.
                            // Unsupported ones get the substitution and a warning. A hierarchyid
                            // column with replacement on takes neither branch and is handled
                            // below.
                            if (typeConvertor.IsSupportedDataType(nativeType, length, precision, scale, SourceProvider))
                            {
                                var targetDataType = DataTypesHelper.GetDataType(typeMapped, targetProviderType);
                                // If the mapped name is not in the catalogue but contains VARCHAR,
                                // the lookup is retried under CHARACTER VARYING.
                                if (targetDataType == null && typeMapped.IndexOf("VARCHAR", StringComparison.InvariantCultureIgnoreCase) > -1)
                                {
                                    targetDataType = DataTypesHelper.GetDataType("CHARACTER VARYING", targetProviderType);
                                }
                                if (targetDataType != null)
                                {
                                    if (isVarchar)
                                    {
                                        // A varchar length of -1 (MAX) is formatted at the target
                                        // maximum, so nvarchar(max) becomes a varchar of
                                        // MaxVarcharLength.
                                        typeMapped = DataTypesHelper.FormatDataType(targetDataType.Index
                                            , ((int)length < 0 ? typeConvertor.MaxVarcharLength : (int)length)
                                            , -1, false, targetProviderType);
                                    }
                                    else
                                    {
                                        typeMapped = DataTypesHelper.FormatDataType(targetDataType.Index, precision, scale, false, targetProviderType);
                                    }
                                }
                                else
                                {
                                    // Unknown target names only log a warning, and the converter's
                                    // string is used as is.
                                    Utilities.Log.warn("Unkwnown data type `{0}`", typeMapped);
                                }
                            }
                            else if (!reaplaceHierarchyWithParentChild || string.Compare(col.NativeType, "hierarchyid", true) != 0)
                            {
                                typeMapped = (isUnicode ? "N" : string.Empty) + SQLServerDDLGenerator.InvalidDataTypeSubstitution;
                                var msg = string.Format("[{0}].[{1}].[{2}] data type [{3}] is not supported the target system and will be scripted as {4}.",
                                    tbl.Schema.Replace("]", "]]"), tbl.Name.Replace("]", "]]"), col.Name.Replace("]", "]]"),
                                    nativeType, typeMapped);
                                tbl.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));
                            }
                            // TargetType is set here, and for hierarchyid columns it is
                            // overwritten with BIGINT further down.
                            col.TargetType = typeMapped;

                            // Column 8 comes from the CASE expression as an int; PkIndex stays -1
                            // for columns outside the key.
                            bool isPrimaryKey = rdr.GetInt32(8) == 1;
                            col.PkIndex = -1;
                            // PkIndex is the key ordinal, which starts at 1. Each key column
                            // writes the same index name to PkName.
                            if (isPrimaryKey && !rdr.IsDBNull(9))
                            {
                                col.PkIndex = rdr.GetByte(10);
                                tbl.PkName = rdr.GetString(9);
                            }
                            col.Description = rdr.IsDBNull(7) ? string.Empty : rdr.GetString(7);
                            col.NativeDefault = rdr.IsDBNull(11) ? string.Empty : rdr.GetString(11);
                            if (!string.IsNullOrEmpty(col.NativeDefault))
                            {
                                // Only getdate() is translated, ignoring case, so "(getdate())"
                                // becomes "(now())". Other default expressions are copied
                                // unchanged, and columns without a default get no TargetDefault.
                                col.TargetDefault = System.Text.RegularExpressions.Regex.Replace(col.NativeDefault, @"getdate\(\)", "now()", RegexOptions.IgnoreCase | RegexOptions.IgnorePatternWhitespace);
                            }
                            // The column is added before the hierarchyid handling, so the added
                            // parent column directly follows it in the table.
                            lstColumns.Add(col);

                            // deal with complex data types:
                            if (reaplaceHierarchyWithParentChild && string.Compare(col.NativeType, "hierarchyid", true) == 0)
                            {
                                // SQL Server uses HierarchyID for optimized hierchical navigation
                                // Netezza has no such a data type, so the column is going to be replaced with a numeric data
                                // type, and another column will be added for a hierarchy parent node ID
                                col.TargetType = "BIGINT";
                                col.Nullable = false; // a hierarchy root node needs to reference itself
                                // Example: hierarchyid column OrgNode adds Parent_OrgNode, which
                                // has the same native type and a BIGINT target type.
                                var lcol = new ScriptableColumn() { Name = "Parent_" + col.Name, NativeType = col.NativeType, TargetType = col.TargetType };
                                lstColumns.Add(lcol);
                                var msg = string.Format("A HIERARCHY column [{0}].[{1}].[{2}] will be scripted as two columns (a {3} column added for specifying the hierarchy parent.)",
                                    tbl.Schema.Replace("]", "]]"), tbl.Name.Replace("]", "]]"), col.Name.Replace("]", "]]"),
                                    lcol.Name);
                                tbl.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, msg));
                            }
                        }
                    }//while colrdr
                }
            }//using colcmd
            return result;
        }

        /// <summary>
        /// Builds foreign keys from one row per column pair, ordered by child and parent table. A
        /// new group starts whenever the constraint name or either table changes. Both tables must
        /// be in the list, and both columns must already be attached by GetColumns, or the pair is
        /// skipped. A constraint with no matching pair gets no entry.
        /// </summary>
        protected void GetFKs(ScriptableEntityList tables, IDbConnection connection)
        {
            // The legacy sysforeignkeys view gives the column pairs, and sys.foreign_keys adds the
            // referential actions. The description is the MS_Description property of the
            // constraint object.
            string strCmd = string.Format(@"
select o.name as FKName,                  -- 0
       od.object_id as ChildTableID,      -- 1
       om.object_id as ParentTableID,     -- 2
       cd.name as ChildColumn,            -- 3
       cm.name as ParentColumn,           -- 4
       fkv.delete_referential_action_desc,-- 5
       fkv.update_referential_action_desc,-- 6
       e.value                            -- 7
  from dbo.sysforeignkeys fk
  join sys.foreign_keys fkv on fk.constid = fkv.object_id
  join sys.objects o on o.object_id = fk.constid
  join sys.objects od on od.object_id = fk.fkeyid
  join sys.objects om on om.object_id = fk.rkeyid
  join sys.columns cd on cd.object_id = fk.fkeyid and cd.column_id = fk.fkey
  join sys.columns cm on cm.object_id = fk.rkeyid and cm.column_id = fk.rkey
  left outer join sys.extended_properties e on fk.constid = e.major_id and 0 = e.minor_id and e.name = N'MS_Description'
 order by od.object_id, om.object_id");
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    string lastFKName = string.Empty;
                    // These start as sentinels so that the first row starts a new group.
                    long lastChildTableID = System.Int32.MinValue;
                    long lastParentTableID = System.Int32.MinValue;
                    ScriptableEntityTable lastParentTable = null;
                    ScriptableEntityTable lastChildTable = null;
                    ScriptableFKInfo fi = null;
                    while (rdr.Read())
                    {
                        string fkName = rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0);
                        long childTableID = rdr.GetInt32(1);
                        long parentTableID = rdr.GetInt32(2);
                        string childColumn = rdr.GetString(3);
                        string parentColumn = rdr.GetString(4);
                        string description = rdr.IsDBNull(7) ? string.Empty : rdr.GetString(7);

                        // The name compare is case-sensitive; a change in name or in either table
                        // ID starts a new group, and both tables are looked up again.
                        if (string.Compare(lastFKName, fkName, false) != 0 || parentTableID != lastParentTableID || childTableID != lastChildTableID)
                        {
                            lastParentTable = (ScriptableEntityTable)tables.FindById(parentTableID);
                            lastChildTable = (ScriptableEntityTable)tables.FindById(childTableID);
                            // Reset here so the constraint is created on the first pair whose
                            // columns both resolve.
                            fi = null;
                            lastFKName = fkName;
                            lastChildTableID = childTableID;
                            lastParentTableID = parentTableID;
                        }

                        if (lastParentTable != null && lastChildTable != null)
                        {
                            var pkCol = lastParentTable.FindColumn(parentColumn);
                            var fkCol = lastChildTable.FindColumn(childColumn);

                            if (pkCol != null && fkCol != null)
                            {
                                if (fi == null)
                                {
                                    string del_action = rdr.IsDBNull(5) ? string.Empty : rdr.GetString(5);
                                    string upd_action = rdr.IsDBNull(6) ? string.Empty : rdr.GetString(6);
                                    // Action names such as NO_ACTION and SET_NULL become NO ACTION
                                    // and SET NULL. Note that the update action comes before the
                                    // delete action in the constructor.
                                    fi = new ScriptableFKInfo(fkName, lastParentTable, upd_action.Replace('_', ' '), del_action.Replace('_', ' '), description);
                                    lastChildTable.FKs.Add(fi);
                                }
                                // The two lists are filled in step, so entries at the same
                                // position form one parent/child column pair.
                                fi.PkColumns.Add(pkCol);
                                fi.FkColumns.Add(fkCol);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds unique constraints, taking one row per key column ordered by table, index and key
        /// ordinal, so columns are added in key order. Each table and index ID pair found in the
        /// list adds one ScriptableUKInfo. Columns that cannot be found are skipped.
        /// </summary>
        protected void GetUKs(ScriptableEntityList tables, IDbConnection connection)
        {
            // Joining sys.objects of type UQ by parent table and name gives the constraint object,
            // which carries the MS_Description. Indexes behind primary keys are excluded.
            string strCmd = string.Format(@"
select i.name as IndexName, -- 0
       i.object_id,         -- 1
       ic.index_id,         -- 2
       c.name as ColumnName,-- 3
       e.value              -- 4
  from sys.indexes i
  join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id
  join sys.columns c on c.object_id = ic.object_id and c.column_id = ic.column_id
  join sys.objects o on o.parent_object_id = i.object_id and o.name = i.name and o.type = 'UQ'
  left outer join sys.extended_properties e on o.object_id = e.major_id and 0 = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'OBJECT_OR_COLUMN'
 where i.is_primary_key = 0
   and i.type_desc <> 'HEAP'
   and i.is_unique_constraint = 1
 order by i.object_id, i.index_id, ic.key_ordinal", string.Empty);
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    ScriptableEntityTable lastTable = null;
                    long lastIndexID = -1;
                    ScriptableUKInfo idxInfo = null;
                    while (rdr.Read())
                    {
                        string idxName = rdr.IsDBNull(0) ? string.Empty : rdr.GetString(0);
                        long tableId = rdr.GetInt32(1);
                        long indexId = rdr.GetInt32(2);
                        string columnName = rdr.GetString(3);
                        string desc = rdr.IsDBNull(4) ? string.Empty : rdr.GetString(4);

                        // A table not in the list sets lastTable to null. The next row then looks
                        // it up again, and the lastTable check below stops columns from going into
                        // the previous constraint.
                        if (lastTable == null || lastTable.ID != tableId || lastIndexID != indexId)
                        {
                            lastIndexID = indexId;
                            lastTable = (ScriptableEntityTable)tables.FindById(tableId);
                            if (lastTable != null)
                            {
                                idxInfo = new ScriptableUKInfo(idxName, desc);
                                lastTable.UKs.Add(idxInfo);
                            }
                        }
                        if (idxInfo != null && lastTable != null)
                        {
                            var col = lastTable.FindColumn(columnName);
                            if (col != null)
                            {
                                idxInfo.Columns.Add(col);
                            }
                        }
                    } // end of while
                }
            }
        }

        /// <summary>
        /// Builds ordinary indexes: neither primary key nor unique-constraint indexes, although
        /// unique indexes stay and get IsUnique. Grouping follows GetUKs. Only key columns are
        /// added; included columns are skipped. IsClustered comes from index type 1.
        /// </summary>
        protected void GetIndexes(ScriptableEntityList tables, IDbConnection connection)
        {
            string strCmd = string.Format(@"
select i.name as IndexName, -- 0
       i.object_id,         -- 1
       ic.index_id,         -- 2
       c.name as ColumnName,-- 3
       ic.key_ordinal,      -- 4
       ic.is_descending_key,-- 5
       case i.type when 1 then 1 else 0 end as IsClustered, -- 6
       ic.is_included_column,-- 7
       i.is_unique,         -- 8
       e.value              -- 9
  from sys.indexes i
  join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id
  join sys.columns c on c.object_id = ic.object_id and c.column_id = ic.column_id
  left outer join sys.extended_properties e on i.object_id = e.major_id and i.index_id = e.minor_id and e.name = N'MS_Description' and e.class_desc = N'INDEX'
 where i.is_primary_key = 0
   and i.type_desc <> 'HEAP'
   and i.is_unique_constraint = 0
 order by i.object_id, i.index_id, ic.key_ordinal", string.Empty);
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    ScriptableEntityTable lastTable = null;
                    long lastIndexID = -1;
                    ScriptableIndexInfo idxInfo = null;
                    while (rdr.Read())
                    {
                        string idxName = DatabaseUtils.GetString(rdr, 0, string.Empty);
                        long tableId = DatabaseUtils.GetInt(rdr, 1, -1);
                        long indexId = DatabaseUtils.GetInt(rdr, 2, -1);
                        string columnName = DatabaseUtils.GetString(rdr, 3, string.Empty);
                        bool clustered = DatabaseUtils.GetBool(rdr, 6, false);
                        bool included = DatabaseUtils.GetBool(rdr, 7, false);
                        bool unique = DatabaseUtils.GetBool(rdr, 8, false);
                        string desc = DatabaseUtils.GetString(rdr, 9, string.Empty);

                        // Example: an index with an empty name, index 2 on table 1234, is named
                        // IDX_1234_2.
                        if (string.IsNullOrEmpty(idxName))
                        {
                            idxName = string.Format("IDX_" + tableId + "_" + indexId);
                        }
                        if (lastTable == null || lastTable.ID != tableId || lastIndexID != indexId)
                        {
                            lastIndexID = indexId;
                            lastTable = (ScriptableEntityTable)tables.FindById(tableId);
                            if (lastTable != null)
                            {
                                idxInfo = new ScriptableIndexInfo(idxName, desc)
                                {
                                    IsUnique = unique,
                                    IsClustered = clustered,
                                };
                                lastTable.Indexes.Add(idxInfo);
                            }
                        }
                        if (idxInfo != null && lastTable != null)
                        {
                            var col = lastTable.FindColumn(columnName);
                            // Included columns still reach this loop and keep the index open, but
                            // are left out of its column list.
                            if (col != null && !included)
                            {
                                idxInfo.Columns.Add(col);
                            }
                        }
                    } // end of while
                }
            }
        }

        /// <summary>
        /// Adds check constraints to their tables. Table-level checks have parent_column_id 0,
        /// which matches no column, so the outer join leaves the column name empty. Rows with an
        /// empty definition, or for tables not in the list, are ignored.
        /// </summary>
        protected void GetChecks(ScriptableEntityList tables, IDbConnection connection)
        {
            string strCmd = string.Format(@"
select cc.parent_object_id as TableID, 
       cc.name as ConstraintName, 
       c.name as ColumnName, 
       cc.definition
  from sys.check_constraints cc
  left outer join sys.columns c on c.object_id = cc.parent_object_id and c.column_id = cc.parent_column_id
 where type = 'C'", string.Empty);
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        long tableId = DatabaseUtils.GetLong(rdr, 0, -1);
                        string name = DatabaseUtils.GetString(rdr, 1, string.Empty);
                        string column = DatabaseUtils.GetString(rdr, 2, string.Empty);
                        string definition = DatabaseUtils.GetString(rdr, 3, string.Empty);
                        if (!string.IsNullOrEmpty(definition))
                        {
                            var table = (ScriptableEntityTable)tables.FindById(tableId);
                            if (table != null)
                            {
                                // The fallback name is CHK_, then the table ID, then a GUID with
                                // its dashes removed. It differs on every run.
                                if (string.IsNullOrEmpty(name))
                                {
                                    name = string.Format("CHK_{0}_{1}",
                                        table.ID,
                                        Guid.NewGuid().ToString().Replace("-", string.Empty)
                                        );
                                }
                                // The second argument is passed empty, so checks never carry a
                                // description.
                                table.Checks.Add(new ScriptableCheckInfo(name, string.Empty, column, definition));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets RowCount for each user table in the list. Tables without a partition-stats row keep
        /// their existing value.
        /// </summary>
        private void UpdateTableRowCounts(ScriptableEntityList tables, IDbConnection connection)
        {
            // Only index_id 0 (heap) and 1 (clustered) are summed, so rows in nonclustered indexes
            // are not counted twice. Example: a clustered table with two partitions of 50 rows and
            // one nonclustered index gives 100. The bigint cast matches the GetInt64 read.
            string strCmd = string.Format(@"
SELECT ps.object_id,
       cast(SUM(CASE WHEN (ps.index_id < 2) THEN row_count ELSE 0 END) as bigint) AS [RowCount]
  FROM sys.dm_db_partition_stats ps
  JOIN sys.objects o on o.object_id = ps.object_id
 WHERE o.type in ('U')
 GROUP BY ps.object_id");
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        long tableId = rdr.GetInt32(0);
                        long numRows = rdr.IsDBNull(1) ? 0 : rdr.GetInt64(1);
                        var tbl = (ScriptableEntityTable)tables.FindById(tableId);
                        if (tbl != null)
                        {
                            tbl.RowCount = numRows;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: the entities are created, then columns are attached, then the loaders
        /// that look columns up by name run. Tables with no column rows keep an empty column list.
        /// </summary>
        protected override ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection)
        {
            ScriptableEntityList result = new ScriptableEntityList();
            foreach (ObjectListEntity item in allTables)
            {
                var entity = new ScriptableEntityTable(item);
                result.Add(entity);
            }

            {
                // One query returns the columns of every table, which are then spread over the
                // entities by ID instead of being queried per table.
                var tableColumns = GetColumns(result, connection);
                foreach (ScriptableEntityTable entity in result)
                {
                    List<ScriptableColumn> lstColumns = null;
                    if (tableColumns.TryGetValue(entity.ID, out lstColumns) && lstColumns != null)
                    {
                        entity.Columns.AddRange(lstColumns);
                    }
                }

                GetFKs(result, connection);
                GetUKs(result, connection);
                GetIndexes(result, connection);
                GetChecks(result, connection);
                UpdateTableRowCounts(result, connection);
                return result;
            }
        }

        /// <summary>
        /// Maps view ID to its module text, with trailing whitespace trimmed and a semicolon added
        /// if missing. Example: "CREATE VIEW v AS SELECT 1\r\n" becomes "CREATE VIEW v AS SELECT
        /// 1;". Views with a NULL or empty definition, such as encrypted ones, get no entry.
        /// </summary>
        private Dictionary<long, string> GetViewDefinitions(IDbConnection connection)
        {
            Dictionary<long, string> result = new Dictionary<long, string>();
            string strCmd = string.Format(@"
select distinct v.object_id, m.definition
  from sys.views v
  join sys.sql_modules m on m.object_id = v.object_id");

            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        long viewId = rdr.GetInt32(0);
                        string text = rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1).TrimEnd();
                        if (!string.IsNullOrEmpty(text))
                        {
                            // The semicolon check runs after TrimEnd, so a definition ending in
                            // ";" followed by whitespace does not get a second one.
                            if (!text.EndsWith(";"))
                            {
                                result[viewId] = text + ";";
                            }
                            else
                            {
                                result[viewId] = text;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only listed views with a non-empty definition are returned; the others are dropped
        /// without a message.
        /// </summary>
        protected override ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection)
        {
            ScriptableEntityList result = new ScriptableEntityList();
            var viewDefs = GetViewDefinitions(connection);
            if (viewDefs != null)
            {
                foreach (ObjectListEntity item in allViews)
                {
                    string viewText = string.Empty;
                    if (viewDefs.TryGetValue(item.ID, out viewText) && !string.IsNullOrEmpty(viewText))
                    {
                        var entity = new ScriptableEntityView(item, viewText);
                        result.Add(entity);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null rather than an empty list, so callers must handle null for this type.
        /// </summary>
        protected override ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection)
        {
            return null; // no matviews in Sql Server
        }

        /// <summary>
        /// No query runs here. The sequences were already built by the private GetSequences and
        /// stored in the object list, so this returns the entries that are ScriptableEntitySequence
        /// and drops any others.
        /// </summary>
        protected override ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection)
        {
            ScriptableEntityList result = new ScriptableEntityList();
            foreach (ObjectListEntity item in allSequences)
            {
                if (item is ScriptableEntitySequence)
                {
                    result.Add(item as ScriptableEntitySequence);
                }
            }
            return result;
        }

        /// <summary>
        /// Maps synonym ID to base_object_name, the possibly multi-part name the synonym points to.
        /// Empty names are skipped.
        /// </summary>
        private Dictionary<long, string> GetSynonymDefinitions(IDbConnection connection)
        {
            Dictionary<long, string> result = new Dictionary<long, string>();
            string strCmd = string.Format(@"
select o.object_id, o.base_object_name
  from sys.synonyms o 
 where o.type in ('SN')");
            using (var cmd = connection.CreateCommand())
            {
                cmd.CommandText = strCmd;
                using (var rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        long siynonymId = rdr.GetInt32(0);
                        string text = rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1);
                        if (!string.IsNullOrEmpty(text))
                        {
                            result[siynonymId] = text;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Like GetViews, only listed synonyms whose base name was found are turned into entities;
        /// the rest are dropped.
        /// </summary>
        protected override ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection)
        {
            ScriptableEntityList result = new ScriptableEntityList();
            var synDefs = GetSynonymDefinitions(connection);
            if (synDefs != null)
            {
                foreach (ObjectListEntity item in allSynonyms)
                {
                    string def = string.Empty;
                    if (synDefs.TryGetValue(item.ID, out def) && !string.IsNullOrEmpty(def))
                    {
                        var entity = new ScriptableEntitySynonym(item, def);
                        result.Add(entity);
                    }
                }
            }
            return result;
        }
        #endregion

    }
}
