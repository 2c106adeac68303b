/*
 * Reads schema metadata from the DBC catalog views of one Teradata database and turns it into
 * scriptable tables, views and sequences, with column types converted for a Netezza or Greenplum
 * target. Setting the connection string fills dbName, which every catalog query filters on.
 * Choosing the target picks typeConvertor and sizes the static VARCHAR substitution, so the target
 * must be set before columns or sequences are read. GetObjectLists lists tables and views, then
 * derives one sequence per identity column. GetTables then fills the chosen tables in a fixed
 * order: columns first, because the key, index and check readers look columns up by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.TypesConversion;
using static Nordemex.MPP.Common.SchemaEntities;

using Teradata.Client.Provider;

using VALRILIN.Generators.Base;

namespace VALRILIN.Generators.Teradata
{
  public class TeradataDDLGenerator : BaseDDLGenerator
  {
    /// <summary>
    /// Stays null until OnTargetDBChanged picks a convertor; GetColumns and the private
    /// GetSequences call into it without checking for null.
    /// </summary>
    protected DBTypeConvertor typeConvertor = null;
    /// <summary>
    /// Taken from the connection string and passed through SqlUtils.DoubleStringQuotes before it is
    /// embedded as the DatabaseName literal in every catalog query.
    /// </summary>
    protected string dbName = string.Empty;

    /// <summary>
    /// Static, so one value is shared by all instances; it starts as bare VARCHAR and is replaced
    /// with a sized form each time any instance changes target, the most recent change winning.
    /// </summary>
    private static string InvalidDataTypeSubstitution = "VARCHAR";

    public TeradataDDLGenerator()
    {
    }

    public override string Title
    {
      get
      {
        return "Teradata";
      }
    }

    public override DatabaseUtils.DataProviderType SourceDataProviderType
    {
      get
      {
        return DatabaseUtils.DataProviderType.TeradataNative;
      }
    }

    /// <summary>
    /// Connection string has changed
    /// </summary>
    protected override void OnConnectionStringChanged()
    {
      base.OnConnectionStringChanged();
      // Re-derived on every connection string change so later queries follow the newly named
      // database.
      dbName = DatabaseUtils.GetConnectionStringDBName(ConnectionString);
    }

    protected override void OnTargetDBChanged()
    {
      base.OnTargetDBChanged();
      // Cleared first so an unsupported target cannot keep a convertor left from an earlier
      // target.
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
          // Only Netezza and Greenplum are accepted; any other target throws here, leaving
          // typeConvertor null.
          throw new ApplicationException(string.Format("Database `{0}` is not supported.", TargetDB));
        
      }

      // Sized from the chosen convertor, for example a MaxVarcharLength of 1000 gives
      // VARCHAR(1000); this runs only after the switch has set typeConvertor.
      InvalidDataTypeSubstitution = string.Format("VARCHAR({0})", typeConvertor.MaxVarcharLength);

    }

    public override string FormatName(string db, string schema, string name, bool force, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
    {
      // The schema argument is not passed on; the qualified name is built from db and name only.
      return SqlUtils.GetQualifiedName(db, name, force, isLowerCaseSystem, isCaseSensitiveSystem);
    }


    public override List<TargetDBType> SupportedTargetDBs
    {
      get
      {
        // A new list is built on each read, so a caller may change it without affecting later
        // reads.
        List<TargetDBType> sourceDBs = new List<TargetDBType>();
        sourceDBs.Add(TargetDBType.Netezza);
        sourceDBs.Add(TargetDBType.Greenplum);
        return sourceDBs;
      }
    }

    /// <summary>
    /// Returns provider specific properties user control
    /// </summary>
    /// <returns></returns>
    public override IConnectionPropsControl GetConnectionPropsControl()
    {
      return new ctlConnectionProps();
    }


    public override Dictionary<TargetObjectType, ObjectListEntityList> GetObjectLists()
    {
      // A type key is added only once an object of that kind is read, so an empty database returns
      // an empty dictionary.
      Dictionary<TargetObjectType, ObjectListEntityList> lists = new Dictionary<TargetObjectType, ObjectListEntityList>();
      using (IDbConnection connection = CreateConnection())
      {
        using (IDbCommand command = connection.CreateCommand())
        {
          // Lists the database's non-temporary catalog objects ordered by name; the kind code in
          // column 3 decides below which ones are kept.
          command.CommandText =
string.Format(@"
SELECT t.TVMId, 
       t.CreatorName, 
       t.TVMName, 
       t.TableKind, 
       t.CommentString 
  FROM DBC.TVM t  
  JOIN DBC.DBase d ON d.DatabaseId = t.DatabaseId
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'
 ORDER BY t.TVMName", SqlUtils.DoubleStringQuotes(dbName));

          using (IDataReader reader = command.ExecuteReader())
          {

            while (reader.Read())
            {
              long id = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
              // The creator is read but then blanked together with schema, so every listed entry
              // carries an empty creator and schema.
              string creator = DatabaseUtils.GetString(reader, 1, string.Empty).TrimEnd();
              string schema = creator;
              schema = creator = string.Empty;
              string name = DatabaseUtils.GetString(reader, 2, string.Empty).TrimEnd();
              // Trimmed and upper-cased so padded or lower-case kind codes still match the switch.
              string kindCode = DatabaseUtils.GetString(reader, 3, string.Empty).Trim().ToUpper();
              string description = DatabaseUtils.GetString(reader, 4, string.Empty).TrimEnd();
              TargetObjectType type = TargetObjectType.Unknown;
              // Only kinds T and V are mapped; every other kind stays Unknown and is skipped at
              // the null check below.
              switch (kindCode)
              {
                case "T":
                  type = TargetObjectType.Table;
                  break;
                case "V":
                  type = TargetObjectType.View;
                  break;
                  
              }

              ObjectListEntityList list = null;
              if (type != TargetObjectType.Unknown)
              {
                // The list for a kind is created on the first object of that kind and reused
                // afterwards.
                if (!lists.ContainsKey(type))
                {
                  list = new ObjectListEntityList();
                  lists[type] = list;
                }
                else
                  list = lists[type];
              }
              if (list != null)
                list.Add(new ObjectListEntity(id, creator, schema, name, description));

            }
            
          }

          //get sequences
          if (lists.ContainsKey(TargetObjectType.Table))
          {
            // Sequences come from identity columns of the tables just listed, so this runs only
            // when at least one table was found; a null result (any target but Netezza) leaves no
            // Sequence key.
            ObjectListEntityList sequnces = GetSequences(connection, lists[TargetObjectType.Table]);
            if (sequnces != null)
            {
              lists[TargetObjectType.Sequence] = sequnces;
            }
          }
        }
      }
      return lists;
    }
    
    /// <summary>
    /// Builds one sequence entity per identity column of a listed table when the target is Netezza;
    /// for other targets it returns null instead of an empty list.
    /// </summary>
    private ObjectListEntityList GetSequences(IDbConnection connection, ObjectListEntityList tables)
    {
      ObjectListEntityList sequences = null;
      if (TargetDB == TargetDBType.Netezza)
      {
        sequences = new ObjectListEntityList();
        // Sequence IDs are generated locally, counting from 1 within one call, and are unrelated
        // to catalog ids.
        int sequenceId = 1;
        // Joins identity-column settings to the field rows whose IdColType is GA or GD; the
        // trailing numbers name the column ordinals, of which only 0 to 2 and 5 to 9 are read
        // below.
        string query =
          string.Format(@"
SELECT i.TableID,			-- 0
       f.FieldName,		-- 1
       f.FieldType,		-- 2
       t.TVMName as TableName,	-- 3
       i.AvailValue,	-- 4
       i.StartValue,	-- 5
       i.MinValue,		-- 6
       i.MaxValue,		-- 7
       i.Increment,		-- 8
       i.Cyc,					-- 9
       f.MaxLength,		-- 10
       f.TotalDigits,	-- 11
       f.ImpliedPoint	-- 12
  FROM DBC.IdCol i 
  JOIN DBC.DBase d ON d.DatabaseId = i.DatabaseId
  JOIN DBC.TVFields f on f.TableId = i.TableID and f.IdColType in ('GA', 'GD')
  JOIN DBC.TVM t on t.DatabaseId = d.DatabaseId and t.TVMId = f.TableId
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'", SqlUtils.DoubleStringQuotes(dbName));

        using (IDbCommand command = connection.CreateCommand())
        {
          command.CommandText = query;
          using (IDataReader reader = command.ExecuteReader())
          {
            while (reader.Read())
            {
              long tableId = DatabaseUtils.GetLongFromBytes(reader, 0, 0);
              string fieldName = DatabaseUtils.GetString(reader, 1, string.Empty);
              string typeCode = DatabaseUtils.GetString(reader, 2, string.Empty).Trim();
              // The catalog type code becomes a type name, which the convertor then maps to the
              // target type stored on the sequence.
              string dataType = TDDataTypes.CodeToDataType(typeCode);

              // Identity columns of tables not in the passed list produce no sequence.
              ObjectListEntity table = tables.FindById(tableId);
              if (table != null)
              {
                // Start at -1 and are passed by reference so the convertor can adjust them; their
                // values are not used afterwards.
                int precision = -1;
                short scale = -1;
                short charType = -1;
                string tgType = typeConvertor.GetNativeType(dataType, ref precision, ref scale, ref charType, true, DatabaseUtils.DataProviderType.TeradataNative, InvalidDataTypeSubstitution);

                ScriptableEntitySequence seq = new ScriptableEntitySequence();
                seq.ID = sequenceId++;
                seq.Schema = string.Empty;
                // The name joins table and column, for example table ORDERS with identity column
                // ID gives SEQ_ORDERS_ID.
                seq.Name = string.Format("SEQ_{0}_{1}", table.Name, fieldName);
                seq.Description = string.Format("Autogenerated for an identity column by the conversion wizard");
                // Start, increment, minimum and maximum each fall back to 1 when the catalog value
                // is missing; Cycle falls back to false.
                seq.StartWith = DatabaseUtils.GetLong(reader, 5, 1);
                seq.IncrementBy = DatabaseUtils.GetInt(reader, 8, 1);
                seq.MinValue = DatabaseUtils.GetLong(reader, 6, 1);
                seq.MaxValue = DatabaseUtils.GetLong(reader, 7, 1);
                seq.Cycle = DatabaseUtils.GetBool(reader, 9, false);

                seq.DataTypeName = dataType;
                seq.TargetDataTypeName = tgType;
                sequences.Add(seq);

              }

            }

          }
        }
      }
      return sequences;
    }

    public override IDbConnection CreateConnection()
    {
      // Returned already open; the caller owns it and must dispose it, as GetObjectLists does with
      // a using block.
      IDbConnection connection = new TdConnection(ConnectionString);
      connection.Open();
      return connection;
    }

    /// <summary>
    /// Returns a map from table id to that table's columns in FieldId order, converting each
    /// column's type for the target and adding warnings to the table as it goes.
    /// </summary>
    protected Dictionary<long, List<ScriptableColumn>> GetColumns(ScriptableEntityList tables, IDbConnection connection)
    {
      Dictionary<long, List<ScriptableColumn>> result = new Dictionary<long, List<ScriptableColumn>>();
      // Only permanent tables of kind T are read; the two left joins keep columns that are in no
      // PK or distribution index, leaving ordinals 8, 9, 13 and 14 null for them.
      string query =
        string.Format(@"
SELECT f.TableId,				-- 0
       f.FieldName,			-- 1		
       f.FieldType,			-- 2 
       f.MaxLength,			-- 3
       f.Nullable,			-- 4
       f.TotalDigits,		-- 5
       f.ImpliedPoint,		-- 6
       f.CommentString,		-- 7
       i.FieldPosition as PkPosition,	-- 8
       i.Name as PkName,	-- 9
       f.DefaultValue,		-- 10
       f.IdColType,			-- 11
       f.CharType,				-- 12
       ip.FieldPosition as DistrPosition,	-- 13
       ip.Name as DistrIdxName,	-- 14
       f.UDTName				-- 15
  FROM DBC.TVFields f 
  JOIN DBC.DBase d ON d.DatabaseId = f.DatabaseId
  JOIN DBC.TVM t ON t.DatabaseId = d.DatabaseId and t.TVMId = f.TableId
  LEFT OUTER JOIN DBC.Indexes i ON i.DatabaseId = f.DatabaseId AND i.TableId = f.TableId AND i.FieldId = f.FieldId AND i.IndexType = 'K' -- PK
  LEFT OUTER JOIN DBC.Indexes ip on ip.DatabaseId = f.DatabaseId and ip.TableId = f.TableId and ip.FieldId = f.FieldId and ip.IndexType in ('P', 'Q') -- Distribution
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'
   AND t.TableKind = 'T'
 ORDER BY f.TableId, f.FieldId", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;

        // -1 is the start value so the first valid row always opens a new group.
        long curTableId = -1;
        List<ScriptableColumn> curColumns = null;
        using (IDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            long tableId = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
            // Rows whose table id cannot be read are skipped entirely.
            if (tableId != -1)
            {
              // Grouping relies on the ORDER BY on TableId: each run of rows for one table fills
              // one list, and a table met again later would have its earlier list replaced in the
              // map.
              if (tableId != curTableId)
              {
                curColumns = new List<ScriptableColumn>();
                result[tableId] = curColumns;
                curTableId = tableId;
              }

              // A table read from the catalog but absent from the passed list still gets an entry
              // in the map, but with an empty list, because the column is only built when the
              // lookup succeeds.
              ScriptableEntityTable table = (ScriptableEntityTable)tables.FindById(tableId);
              if (table != null)
              {
                ScriptableColumn column = new ScriptableColumn();
                column.Name = DatabaseUtils.GetString(reader, 1, string.Empty);
                string typeCode = DatabaseUtils.GetString(reader, 2, string.Empty).Trim();
                string dataType = TDDataTypes.CodeToDataType(typeCode);
                if (
                  TDDataTypes.IsUserDefinedType(dataType))
                { //if UDT then get actual data type name from column
                  // For a user-defined type the generic name is replaced by the UDT name in
                  // ordinal 15, falling back to the generic name when that is null.
                  dataType = DatabaseUtils.GetString(reader, 15, dataType);
                }

                int maxLength = DatabaseUtils.GetInt(reader, 3, -1);
                
                column.Nullable = DatabaseUtils.GetBool(reader, 4, true);

                short precision = DatabaseUtils.GetShort(reader, 5, -1);
                short scale = DatabaseUtils.GetShort(reader, 6, -1);

                bool wasNvarchar = false;
                bool isVarchar = DataTypesHelper.IsVarchar(dataType);

                if (isVarchar)
                {
                  // A missing CharType counts as 1; any value above 1 halves the length, for
                  // example MaxLength 200 with CharType 2 gives 100, and marks the column so its
                  // fallback type gets an N prefix.
                  short ct = DatabaseUtils.GetShort(reader, 12, 1);
                  if (ct > 1)
                  {
                    maxLength = maxLength / 2;
                    wasNvarchar = true;
                  }
                }

                // NativeType records the source type text built from the raw code, using the
                // length after any halving.
                column.NativeType = TDDataTypes.FormatDataTypeFromCode(typeCode, maxLength, precision, scale);

                string idType = DatabaseUtils.GetString(reader, 11, string.Empty);

                column.IsAutoincrement = TDDataTypes.IsIdentity(idType);

                // Length, precision and scale are passed by reference and may be adjusted by the
                // convertor before they are used below.
                string columnType = typeConvertor.GetNativeType(dataType, ref maxLength, ref precision, ref scale, column.IsAutoincrement, DatabaseUtils.DataProviderType.TeradataNative, InvalidDataTypeSubstitution);

                if (isVarchar)
                {
                  // Lengths over the target limit are clamped with a warning, for example a limit
                  // of 1000 and a length of 1500 give a warning and a length of 1000.
                  if (maxLength > typeConvertor.MaxVarcharLength)
                  {
                    string s = "[{0}].[{1}].[{2}] column length is too big ({3}) and will be scripted as {4}({5}).";
                    // Each ] in a name is doubled so the bracketed names in the message stay
                    // unambiguous.
                    string message = string.Format(s, table.Schema.Replace("]", "]]"), table.Name.Replace("]", "]]"), column.Name.Replace("]", "]]"), maxLength, columnType, typeConvertor.MaxVarcharLength);
                    table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, message));
                    maxLength = typeConvertor.MaxVarcharLength;
                  }
                }

                // Support is judged on the possibly clamped length and the convertor-adjusted
                // precision and scale.
                bool isSupported =
                  typeConvertor.IsSupportedDataType(dataType, maxLength, precision, scale, DatabaseUtils.DataProviderType.TeradataNative);

                if (isSupported)
                {
                  DataTypesHelper.DataTypeInfo ti = DataTypesHelper.GetDataType(columnType, targetProviderType);
                  // When the target lookup finds nothing for a VARCHAR-like type, the lookup is
                  // retried under the name CHARACTER VARYING.
                  if (ti == null && 
                      columnType.IndexOf("VARCHAR", StringComparison.InvariantCultureIgnoreCase) > -1)
                    {
                      ti = DataTypesHelper.GetDataType("CHARACTER VARYING", targetProviderType);
                    }
                  if (ti != null)
                  {

                    // Character types are formatted with their length; all other types with
                    // precision and scale.
                    if (isVarchar)
                    {
                      columnType = DataTypesHelper.FormatDataType(ti.Index, maxLength, -1, false, targetProviderType);
                    }
                    else
                      columnType = DataTypesHelper.FormatDataType(ti.Index, precision, scale, false, targetProviderType);
                  }
                  else
                  {
                    // An unresolved type is only logged; the column keeps the type text the
                    // convertor returned.
                    Utilities.Log.warn("Unkwnown data type `{0}`", columnType);
                  }
                }
                else
                {
                  // Unsupported types fall back to the sized substitution, prefixed with N when
                  // the halving above took place, and the table gets a warning naming the source
                  // type.
                  columnType = (wasNvarchar ? "N" : string.Empty) + InvalidDataTypeSubstitution;
                  string message = string.Format("[{0}].[{1}].[{2}] data type [{3}] is not supported by the target system and will be scripted as {4}.",  table.Schema.Replace("]", "]]"), table.Name.Replace("]", "]]"), column.Name.Replace("]", "]]"), column.NativeType, columnType);
                  table.Messages.Add(new GeneratorMessage(GeneratorMessage.MessageSeverity.Warning, message));
                }
                
                column.TargetType = columnType;

                // A value above -1 means the column belongs to the primary key; PkName is
                // overwritten from each such row, so the last PK row read sets it.
                column.PkIndex = DatabaseUtils.GetShort(reader, 8, -1);
                if (column.PkIndex > -1)
                {
                  table.PkName = DatabaseUtils.GetString(reader, 9, string.Empty);
                }
                // -1 when the column is in no distribution index; UpdateDistributionKeys may
                // assign one later.
                column.DistribOnIndex = DatabaseUtils.GetShort(reader, 13, -1);
                column.Description = DatabaseUtils.GetString(reader, 7, string.Empty);
                column.NativeDefault = DatabaseUtils.GetString(reader, 10, string.Empty);
                // A source default is copied unchanged to the target default only when it is
                // non-empty.
                if (!string.IsNullOrEmpty(column.NativeDefault))
                  column.TargetDefault = column.NativeDefault;
                curColumns.Add(column);
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Groups consecutive rows into one foreign key per change of name, referencing table or
    /// referenced table, pairing child and parent columns by row order; rows come sorted by
    /// referencing table and ReferenceIdx.
    /// </summary>
    protected void GetFKs(ScriptableEntityList tables, IDbConnection connection)
    {
      //TableID, RefTblID, FK fields, PK fields

      string query =
        string.Format(@"
SELECT r.ReferenceIdxName,
       r.ReferencingTblId,
       r.ReferencedTblId,
       fc.FieldName as ChildName,
       fp.FieldName as ParentName
  FROM DBC.ReferencedTbls r
  JOIN DBC.TVFields fp on fp.DatabaseId = r.ReferencedDbID and fp.TableId = r.ReferencedTblId and fp.FieldId = r.ParentKeyFID 
  JOIN DBC.TVFields fc on fc.DatabaseId = r.ReferencingDbID and fc.TableId = r.ReferencingTblId and fc.FieldId = r.ForeignKeyFID
  JOIN DBC.DBase d ON d.DatabaseId = r.ReferencingDbId
 WHERE d.DatabaseName = '{0}'
 ORDER BY r.ReferencingTblId, r.ReferenceIdx", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;

        using (IDataReader reader = command.ExecuteReader())
        {
          string fkPrevName = string.Empty;
          // int.MinValue cannot equal the -1 fallback or a real id, so the first row always starts
          // a new group.
          long prevTableId = int.MinValue;
          long prevRefTableId = int.MinValue;
          ScriptableEntityTable curTable = null;
          ScriptableEntityTable curRefTable = null;
          
          ScriptableFKInfo fk = null;

          while (reader.Read())
          {
            string fkName = DatabaseUtils.GetString(reader, 0, string.Empty);
            long tableId = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
            long refTableId = DatabaseUtils.GetLongFromBytes(reader, 2, -1);
            string fkFieldName = DatabaseUtils.GetString(reader, 3, string.Empty);
            string pkFieldName = DatabaseUtils.GetString(reader, 4, string.Empty);

            // A new group resets fk, so the key object is created again by the first resolvable
            // column pair of that group.
            if (string.Compare(fkPrevName, fkName) != 0 || refTableId != prevRefTableId || tableId != prevTableId)
            {
              curRefTable = (ScriptableEntityTable)tables.FindById(refTableId);
              curTable = (ScriptableEntityTable)tables.FindById(tableId);
              fk = null;
              fkPrevName = fkName;
              prevTableId = tableId;
              prevRefTableId = refTableId;
            }

            // Keys that reference, or belong to, a table outside the passed list are ignored.
            if (curRefTable != null && curTable != null)
            {
              ScriptableColumn pkColumn = curRefTable.FindColumn(pkFieldName);
              ScriptableColumn fkColumn = curTable.FindColumn(fkFieldName);

              if (pkColumn != null && fkColumn != null)
              {
                // The key object is added only when at least one column pair is found on both
                // tables; a pair with a missing column is dropped while the other pairs are kept.
                if (fk == null)
                {
                  fk = new ScriptableFKInfo(fkName, curRefTable, string.Empty, string.Empty, string.Empty);
                  curTable.FKs.Add(fk);
                }
                fk.PkColumns.Add(pkColumn);
                fk.FkColumns.Add(fkColumn);
              }


            }
          }


        }
      }
    }

    /// <summary>
    /// Reads unique constraints, ordered by table, index number and field position, so each
    /// constraint's columns are added in key order.
    /// </summary>
    protected void GetUKs(ScriptableEntityList tables, IDbConnection connection)
    {
      string query =
          string.Format(@"
SELECT i.Name,
       f.TableId,
       i.IndexNumber,
       f.FieldName
  FROM DBC.TVFields f 
  JOIN DBC.DBase d ON d.DatabaseId = f.DatabaseId
  JOIN DBC.TVM t on t.DatabaseId = d.DatabaseId and t.TVMId = f.TableId
  JOIN DBC.Indexes i on i.DatabaseId = f.DatabaseId and i.TableId = f.TableId and i.FieldId = f.FieldId and i.IndexType in ('U') -- Unique Constraint
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'
 ORDER BY i.TableId, i.IndexNumber, i.FieldPosition", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;

        using (IDataReader reader = command.ExecuteReader())
        {
          ScriptableEntityTable curTable = null;
          long curNumber = -1;
          ScriptableUKInfo uk = null;

          while (reader.Read())
          {
            string ukName = DatabaseUtils.GetString(reader, 0, string.Empty);
            long tableId = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
            long number = DatabaseUtils.GetShort(reader, 2, -1);
            string fieldName = DatabaseUtils.GetString(reader, 3, string.Empty);

            // Unnamed constraints get a name from table id and index number, for example table
            // 1234, index 4 gives UNQ_1234_4; Format only returns the concatenated string, as it
            // has no placeholders.
            if (string.IsNullOrEmpty(ukName))
              ukName = string.Format("UNQ_" + tableId + "_" + number);
            
            // A change of table or index number starts a new constraint; while curTable is null
            // every row repeats the lookup.
            if (curTable == null || curTable.ID != tableId || curNumber != number)
            {
              curNumber = number;
              curTable = (ScriptableEntityTable)tables.FindById(tableId);

              if (curTable != null)
              {
                uk = new ScriptableUKInfo(ukName, string.Empty);
                curTable.UKs.Add(uk);
              }

            }

            // Requiring curTable as well as uk keeps columns of an unknown table from being added
            // to the constraint built for the previous table.
            if (uk != null && curTable != null)
            {
              ScriptableColumn column = curTable.FindColumn(fieldName);
              if (column != null)
              {
                uk.Columns.Add(column);
              }
            }

          }
        }
      }
    }

    /// <summary>
    /// Reads all other index types, leaving out P, Q, K, U, M and D; the distribution, PK and
    /// unique kinds among these are read by GetColumns and GetUKs.
    /// </summary>
    protected void GetIndexes(ScriptableEntityList tables, IDbConnection connection)
    {
      string query =
        string.Format(@"
SELECT i.Name,
       f.TableId,
       i.IndexNumber,
       f.FieldName,
       i.UniqueFlag
  FROM DBC.TVFields f 
  JOIN DBC.DBase d ON d.DatabaseId = f.DatabaseId
  JOIN DBC.TVM t on t.DatabaseId = d.DatabaseId and t.TVMId = f.TableId
  JOIN DBC.Indexes i on i.DatabaseId = f.DatabaseId and i.TableId = f.TableId and i.FieldId = f.FieldId 
   and i.IndexType not in ('P', 'Q', 'K', 'U', 'M', 'D')
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'
 ORDER BY i.TableId, i.IndexNumber, i.FieldPosition", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;

        using (IDataReader reader = command.ExecuteReader())
        {
          ScriptableEntityTable curTable = null;
          long curNumber = -1;
          ScriptableIndexInfo idx = null;

          while (reader.Read())
          {
            string IdxName = DatabaseUtils.GetString(reader, 0, string.Empty);
            long tableId = DatabaseUtils.GetLongFromBytes(reader, 1, -1);
            long number = DatabaseUtils.GetShort(reader, 2, -1);
            string fieldName = DatabaseUtils.GetString(reader, 3, string.Empty);
            bool unique = DatabaseUtils.GetBool(reader, 4, false);

            // Unnamed indexes are named from table id and index number, for example IDX_1234_4.
            if (string.IsNullOrEmpty(IdxName))
              IdxName = string.Format("IDX_" + tableId + "_" + number);

            if (curTable == null || curTable.ID != tableId || curNumber != number)
            {
              curNumber = number;
              curTable = (ScriptableEntityTable)tables.FindById(tableId);

              if (curTable != null)
              {
                idx = new ScriptableIndexInfo(IdxName, string.Empty);
                // Uniqueness is taken from the group's first row only.
                idx.IsUnique = unique;
                curTable.Indexes.Add(idx);
              }

            }

            if (idx != null && curTable != null)
            {
              ScriptableColumn column = curTable.FindColumn(fieldName);
              if (column != null)
              {
                idx.Columns.Add(column);
              }
            }

          }
        }
      }
    }

    protected void GetChecks(ScriptableEntityList tables, IDbConnection connection)
    {
      // Two passes with one loop body: pass 0 reads named table-level constraints of type C, pass
      // 1 reads column-level checks, whose query has no temporary-table filter; rows for tables
      // outside the list are dropped below.
      for (int q = 0; q <= 1; q++)
      {
        string query = q == 0 ?
        string.Format(@"
SELECT c.TVMId as TableId,
       c.Name as ConstraintName,
       '' as FieldName,
       c.TableCheck as CheckValue
  FROM DBC.TableConstraints c 
  JOIN DBC.DBase d ON d.DatabaseId = c.DBaseId
  JOIN DBC.TVM t on t.DatabaseId = c.DBaseId and t.TVMId = c.TVMId
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'
   AND c.ConstraintType = 'C'"
, SqlUtils.DoubleStringQuotes(dbName))
: 
string.Format(@"
SELECT f.TableId,
       '' as ConstraintName,
       f.FieldName,
       f.ColumnCheck as CheckValue
  FROM DBC.TVFields f
  JOIN DBC.DBase d ON d.DatabaseId = f.DatabaseId
 WHERE d.DatabaseName = '{0}'
   AND f.ColumnCheck is not null"
, SqlUtils.DoubleStringQuotes(dbName));


        using (IDbCommand command = connection.CreateCommand())
        {
          command.CommandText = query;

          using (IDataReader reader = command.ExecuteReader())
          {

            while (reader.Read())
            {
              long tableId = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
              string checkName = DatabaseUtils.GetString(reader, 1, string.Empty);
              string fieldName = DatabaseUtils.GetString(reader, 2, string.Empty);
              string checkValue = DatabaseUtils.GetString(reader, 3, string.Empty);

              // Rows with empty check text are skipped.
              if (!string.IsNullOrEmpty(checkValue))
              {
                ScriptableEntityTable curTable = (ScriptableEntityTable)tables.FindById(tableId);

                if (curTable != null)
                {
                  // The prefix is built from the catalog name before any generated name replaces
                  // it; text starting with it is stripped, for example a column check stored as
                  // CHECK (x > 0) keeps (x > 0).
                  string checkPrefix = q == 1 ? "CHECK " : string.Format("CONSTRAINT {0} CHECK ", SqlUtils.GetQuotedIdentifier(checkName, false, true, false));
                  if (string.IsNullOrEmpty(checkName))
                    checkName = string.Format("CHK_{0}_{1}", curTable.ID, Guid.NewGuid().ToString().Replace("-", string.Empty));

                  curTable.Checks.Add(new ScriptableCheckInfo(checkName, string.Empty, fieldName, checkValue.StartsWith(checkPrefix) ? checkValue.Substring(checkPrefix.Length) : checkValue));
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Sets one partition name and expression per table; if a table has several rows, the last row
    /// read wins.
    /// </summary>
    protected void GetParititions(ScriptableEntityList tables, IDbConnection connection)
    {
      string query =
        string.Format(@"
SELECT t.TVMId, 
       ic.Name,
       ic.TableCheck
  FROM DBC.TVM t  
  JOIN DBC.DBase d ON d.DatabaseId = t.DatabaseId
  JOIN DBC.TableConstraints ic on ic.DBaseId = t.DatabaseId AND ic.TVMId = t.TVMId AND ic.ConstraintType = 'Q' -- Partition by
 WHERE d.DatabaseName = '{0}'
   AND coalesce(t.TempFlag, '') <> 'Y'", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;

        using (IDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            long tableId = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
            string partName = DatabaseUtils.GetString(reader, 1, string.Empty);
            string partExpr = DatabaseUtils.GetString(reader, 2, string.Empty);

            ScriptableEntityTable curTable = (ScriptableEntityTable)tables.FindById(tableId);

            if (curTable != null)
            {
              if (string.IsNullOrEmpty(partName))
                partName = string.Format("PART_" + tableId);
              curTable.PartitionName = partName;
              // A leading CHECK plus space (6 characters) is removed from the stored expression.
              curTable.PartitionExpression = partExpr.StartsWith("CHECK ") ? partExpr.Substring(6) : partExpr;

            }


          }
        }
      }
    }

    /// <summary>
    /// Gives every table that has no distribution column one: PK columns copy their PkIndex, which
    /// leaves non-key columns at -1; failing that, the first unique key's columns are numbered by
    /// key position from 1; failing that, the first column alone gets 1.
    /// </summary>
    private void UpdateDistributionKeys(ScriptableEntityList tables)
    {
      if (tables != null)
      {
        foreach (ScriptableEntityTable table in tables)
        {
          if (!table.HasDistributionColumns && table.Columns != null)
          {
            if (table.HasPrimaryKey)
            {
              foreach (ScriptableColumn column in table.Columns)
                column.DistribOnIndex = column.PkIndex;
            }
            else
              if (table.UKs != null && table.UKs.Count > 0 && table.UKs[0] != null && table.UKs[0].Columns != null)
              {
                foreach (ScriptableColumn column in table.Columns)
                {
                  // For example, with a first unique key on (B, A), B gets 1 and A gets 2, and
                  // other columns keep their value.
                  int index = table.UKs[0].Columns.IndexOf(column);
                  if (index > -1)
                    column.DistribOnIndex = index + 1;
                }
              }
              else
              {
                if (table.Columns.Count > 0)
                  table.Columns[0].DistribOnIndex = 1;
              }
          }
        }
      }
    }

    /// <summary>
    /// Main function that gets actual table structures with distribution keys
    /// </summary>
    /// <param name="allTables"></param>
    /// <param name="connection"></param>
    /// <returns></returns>
    protected override ScriptableEntityList GetTables(ObjectListEntityList allTables, IDbConnection connection)
    {

      // Each listed object becomes a table entity first, so the readers below can find tables by
      // ID.
      ScriptableEntityList scriptableTables = new ScriptableEntityList();

      foreach (ObjectListEntity table in allTables)
      {
        ScriptableEntityTable scriptableTable = new ScriptableEntityTable(table);
        scriptableTables.Add(scriptableTable);
      }

      Dictionary<long, List<ScriptableColumn>> columnsMap = GetColumns(scriptableTables, connection);

      foreach (ScriptableEntityTable scriptableTable in scriptableTables)
      {
        List<ScriptableColumn> curColumns = null;
        // Tables that returned no column rows keep an empty Columns list.
        if (columnsMap.TryGetValue(scriptableTable.ID, out curColumns) && curColumns != null)
        {
          scriptableTable.Columns.AddRange(curColumns);
        }
      }

      // The key, index and check readers need the columns attached above, because they look
      // columns up by name.
      GetFKs(scriptableTables, connection);
      GetUKs(scriptableTables, connection);
      GetIndexes(scriptableTables, connection);
      GetChecks(scriptableTables, connection);

      // Must run after GetUKs, because its fallback takes the first unique key when a table has no
      // primary key.
      UpdateDistributionKeys(scriptableTables);

      GetParititions(scriptableTables, connection);
      
      return scriptableTables;
    }

    /// <summary>
    /// Maps each view's id to its stored RequestText, adding a trailing semicolon when missing, for
    /// example SELECT 1 becomes SELECT 1;. Empty texts are left out.
    /// </summary>
    private Dictionary<long, string> GetViewDefinitions(IDbConnection connection)
    {
      Dictionary<long, string> viewsDDL = new Dictionary<long, string>();

      string query =
        string.Format(@"
SELECT v.TVMId,
       v.RequestText
  FROM DBC.TVM v
  JOIN DBC.DBase d ON d.DatabaseId = v.DatabaseId
 WHERE d.DatabaseName = '{0}'
   AND v.TableKind = 'V'", SqlUtils.DoubleStringQuotes(dbName));

      using (IDbCommand command = connection.CreateCommand())
      {
        command.CommandText = query;
        using (IDataReader reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            long id = DatabaseUtils.GetLongFromBytes(reader, 0, -1);
            string def = DatabaseUtils.GetString(reader, 1, string.Empty);
            if (!string.IsNullOrEmpty(def))
            {
              if (!def.EndsWith(";"))
                viewsDDL[id] = def + ";";
              else
                viewsDDL[id] = def;
            }
          }
        }
      }

      return viewsDDL;
    }

    protected override ScriptableEntityList GetViews(ObjectListEntityList allViews, IDbConnection connection)
    {
      ScriptableEntityList eViews = new ScriptableEntityList();

      Dictionary<long, string> viewDDl = GetViewDefinitions(connection);
      if (viewDDl != null)
      {
        foreach (ObjectListEntity view in allViews)
        {
          string ddl = string.Empty;
          // Views with no stored text are dropped without a message.
          if (viewDDl.TryGetValue(view.ID, out ddl) && !string.IsNullOrEmpty(ddl))
          {
            ScriptableEntityView sView = new ScriptableEntityView(view, ddl);
            eViews.Add(sView);
          }
        }
      }
      return eViews;
    }

    protected override ScriptableEntityList GetMateraializedViews(ObjectListEntityList allMatViews, IDbConnection connection)
    {
      // Returns null instead of an empty list.
      return null;
    }

    /// <summary>
    /// The sequence entities were built earlier by GetObjectLists, so this only keeps the list
    /// items that are sequences and does not use the connection.
    /// </summary>
    protected override ScriptableEntityList GetSequences(ObjectListEntityList allSequences, IDbConnection connection)
    {
      ScriptableEntityList eSequences = new ScriptableEntityList();

      foreach (ObjectListEntity sequence in allSequences)
      {
        if (sequence is ScriptableEntitySequence)
          eSequences.Add(sequence as ScriptableEntitySequence);
      }
      return eSequences;
    }

    protected override ScriptableEntityList GetSynonyms(ObjectListEntityList allSynonyms, IDbConnection connection)
    {
      // Returns null instead of an empty list.
      return null;
    }

    #region IDDLGenerator members
    public override IDDLGeneratorWizardPage GetOptionsControl(IConversionWizard parent, GeneratorWizardStage stage)
    {
      // Returns null, so this generator provides no options page.
      return null;
    }
    #endregion


  }
}
