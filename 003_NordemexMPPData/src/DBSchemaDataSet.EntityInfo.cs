/*
 * Turns rows of the typed schema dataset into the shared schema info objects for tables, views,
 * materialized views, external tables, sequences, routines, dictionaries and synonyms, and
 * compares pairs of rows. Each Assign method finds the owning row by ID with the generated
 * FindByID and builds its info object from that row. Child rows come either from the generated
 * relation getters (Get...Rows) or from DataTable.Select with a "ParentID=" filter string and a
 * sort column that fixes their order. Results are returned through out parameters. Optional
 * collections stay null when no child rows exist. The static Differ methods compare two rows field
 * by field and ignore owner and schema on request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using PartitionType = Nordemex.MPP.Common.SchemaEntities.PartitionType;

namespace Nordemex.MPP.Data {
  public partial class DBSchemaDataSet : DataSet {

    /// <summary>
    /// Reads only the first Databases row, so the dataset must hold at least one; with an empty
    /// table the indexer throws.
    /// </summary>
    public void AssignDbInfo(out DatabaseInfo db) {
      DatabasesRow row = Databases[0];
      db = new DatabaseInfo(row.ID, row.Owner, row.Owner, row.Name, row.Description, row.Collation, row.Charset);
    }

    /// <summary>
    /// The ID must exist in Tables, because the found row is dereferenced without a null check.
    /// Columns always comes back as a list, possibly empty. The other collections are built only
    /// when matching rows exist.
    /// </summary>
    public void AssignTableInfo(long tableID, out DBObjectInfo table, out List<ColumnInfo> columns, out List<PKColumnInfo> pKeys, out List<FKInfo> fKeys, out List<UKColumnsInfo> uKeys, out List<IndexInfo> indexes, out List<CheckConstraintInfo> checks, out List<TriggerInfo> triggers) {
      // Every out value starts as null, so a caller sees null, not an empty list, for keys,
      // indexes, checks and triggers the table lacks; callers must test for null.
      table = null;
      columns = null;
      pKeys = null;
      fKeys = null;
      uKeys = null;
      indexes = null;
      checks = null;
      triggers = null;

      TablesRow tablesRow = _Tables.FindByID(tableID);

      table = new DBObjectInfo(tablesRow.ID, tablesRow.Owner, tablesRow.Schema, tablesRow.Name, tablesRow.IsDescriptionNull() ? string.Empty : tablesRow.Description);
      table.StorageParams = StringUtils.StringToDictionary(tablesRow.StorageParams);
      // A null IsSecure column is read as false; the typed getter would throw on DBNull, hence the
      // Is...Null check first.
      table.IsSecure = !tablesRow.IsIsSecureNull() && tablesRow.IsSecure;

      // The filter string is built from the numeric ID, and the sort argument returns columns in
      // ascending AttNumber order, which sets the column order of the result.
      var rows = TableColumns.Select("ParentID=" + tablesRow.ID, "AttNumber");
      columns = new List<ColumnInfo>();

      foreach (var r in rows) {
        TableColumnsRow row = (TableColumnsRow)r;
        // Nullable fields get fixed fallbacks: empty description, -1 for OrganizeOnIndex,
        // AutoIncrementSeed and AutoIncrementStep, and false for AutoIncrement.
        var column = new ColumnInfo(row.Name, row.Type, row.IsNotNull, row.DefaultValue, row.IsDescriptionNull() ? string.Empty : row.Description, row.DistribOnIndex, row.AttNumber,
          row.IsOrganizeOnIndexNull() ? -1 : row.OrganizeOnIndex,
          !row.IsAutoIncrementNull() && row.AutoIncrement,
          row.IsAutoIncrementSeedNull() ? (long) - 1 : row.AutoIncrementSeed,
          row.IsAutoIncrementStepNull() ? (long)-1 : row.AutoIncrementStep) {
                        Options = StringUtils.StringToDictionary(row.Options)
                    };
        
        // Keeps the source row on the column so later code can get back to the dataset row that
        // produced it.
        column.Tag = row;
        columns.Add(column);
      }

      {
        // A primary key is read only when the table row names one; an empty PkName leaves pKeys
        // null even if columns carry PKIndex values.
        if (tablesRow.PkName.Length > 0) {
          // Columns not in the key hold PKIndex -1, so "PKIndex>-1" keeps only key members, sorted
          // by their key position.
          rows = TableColumns.Select("ParentID=" + tableID + " and PKIndex>-1", "PKIndex");
          pKeys = new List<PKColumnInfo>();
          // pkc gives each key column a 1-based ordinal in sort order, separate from PKIndex. For
          // example, PKIndex values 0 and 2 become ordinals 1 and 2.
          long pkc = 1;
          foreach (var r in rows) {
            TableColumnsRow row = (TableColumnsRow)r;
            pKeys.Add(new PKColumnInfo(tablesRow.ID, row.PKIndex, tablesRow.PkName, row.Name, tablesRow.PkDeferrable, tablesRow.PkDeferred, pkc++, false,false));
          }
        }

        {
          // Foreign keys come through the generated relation from the table row, not through a
          // Select filter.
          FKsRow[] fkRows = tablesRow.GetFKsRows();

          if (fkRows.Length > 0) {
            fKeys = new List<FKInfo>();
            foreach (FKsRow row in fkRows) {
              var fkCols = new List<string>();
              var fkRefCols = new List<string>();
              // The FKs row itself holds the first column pair; further pairs of a multi-column
              // key live in FKMore.
              fkCols.Add(row.PkField);
              fkRefCols.Add(row.Field);
              // The two lists are handed to FKInfo here, and the FKMore loop below then appends
              // more pairs to these same list objects.
              fKeys.Add(new FKInfo(row.Name, fkRefCols, row.PkDB, row.PkOwner, 0, row.PkTable, fkCols, row.OnUpdate, row.OnDelete, row.MatchType, row.Deferrable,
                row.Deferred, row.Description, string.Empty, string.Empty, 0, string.Empty));

              // Extra column pairs are read in FKIndex order; this reuses the outer rows variable,
              // which is not needed again afterwards.
              rows = FKMore.Select("ParentID=" + row.ID, "FKIndex");
              foreach (var r in rows) {
                FKMoreRow fm = (FKMoreRow)r;
                fkCols.Add(fm.PkField);
                fkRefCols.Add(fm.FkField);
              }
            }
          }
        }

        {
          UniqueConstraintsRow[] rows2 = tablesRow.GetUniqueConstraintsRows();

          if (rows2.Length > 0) {
            uKeys = new List<UKColumnsInfo>();
            foreach (UniqueConstraintsRow row in rows2) {
              // Each unique constraint gets its own column list, filled in Sequence order from
              // UniqueConstraintColumns.
              UKColumnsInfo uk = new UKColumnsInfo(row.ID, row.Name, false, string.Empty);
              var rows3 = UniqueConstraintColumns.Select("ParentID=" + row.ID, "Sequence");

              foreach (var r in rows3) {
                UniqueConstraintColumnsRow uk3row = (UniqueConstraintColumnsRow)r;
                // Unlike the primary key, each column entry carries the constraint row ID, not a
                // running ordinal, in that argument.
                uk.Columns.Add(new PKColumnInfo(tablesRow.ID, uk3row.Sequence, row.Name, uk3row.Name, row.Deferrable, row.Deferred, row.ID, false, false));
              }

              uKeys.Add(uk);
            }
          }
        }

        {
          IndexesRow[] rows2 = tablesRow.GetIndexesRows();

          if (rows2.Length > 0) {
            indexes = new List<IndexInfo>();
            foreach (IndexesRow row in rows2) {
              var indexinfo = new IndexInfo(row.ID, row.Name,
                                              !row.IsIsUniqueNull() && row.IsUnique,
                                              !row.IsIsClusteredNull() && row.IsClustered,
                                              row.IsDescriptionNull() ? string.Empty : row.Description,
                                              row.Algorithm,
                                              row.Tablespace,
                                              row.Predicate);

              // Storage options are parsed only when the string is non-empty; otherwise IndexInfo
              // keeps whatever its constructor set.
              if (!string.IsNullOrEmpty(row.StorageOptions)) indexinfo.StorageOptions = StringUtils.StringToDictionary(row.StorageOptions);

              rows = IndexColumns.Select("ParentID=" + row.ID, "Sequence");

              foreach (var r in rows) {
                IndexColumnsRow r2 = (IndexColumnsRow)r;
                // Index columns carry empty deferrable and deferred strings and take their
                // descending and included flags from each IndexColumns row.
                indexinfo.Columns.Add(new PKColumnInfo(tablesRow.ID, r2.Sequence, row.Name, r2.Name, string.Empty, string.Empty, row.ID, r2.IsDescending, r2.IsIncluded));
              }

              indexes.Add(indexinfo);
            }
          }
        }

        {
          ChecksRow[] rows2 = tablesRow.GetChecksRows();

          if (rows2.Length > 0) {
            checks = new List<CheckConstraintInfo>();
            foreach (ChecksRow row in rows2) {
              // Only the name, optional description and definition text come from the row; the
              // fourth argument is always empty here.
              CheckConstraintInfo con = new CheckConstraintInfo(row.ID, row.Name, row.IsDescriptionNull() ? string.Empty : row.Description, string.Empty, row.Definition);
              checks.Add(con);
            }
          }
        }

        {
          TriggersRow[] rows2 = tablesRow.GetTriggersRows();

          if (rows2.Length > 0) {
            triggers = new List<TriggerInfo>();
            foreach (TriggersRow row in rows2) {

              long ID = row.ID;
              string owner = row.Owner;
              string schema = row.Schema;
              string name = row.Name;
              string description = row.IsDescriptionNull() ? string.Empty : row.Description;

              string when = row.When;
              bool isNotForReplication = !row.IsIsNotForReplicationNull() && row.IsNotForReplication;
              string body = row.Body;

              // Actions is a comma-separated string split without trimming, so "INSERT, UPDATE"
              // gives "INSERT" and " UPDATE".
              List<string> actions = new List<string>(row.Actions.Split(','));
              // A null IsForEachRow counts as false. The argument after it is true unless
              // IsDisabled is set and true, so a null IsDisabled yields true.
              var trigger = new TriggerInfo(ID, owner, schema, name, description, when, isNotForReplication, body, actions, !row.IsIsForEachRowNull() && row.IsForEachRow, row.IsIsDisabledNull() || !row.IsDisabled, row.FunctionName);

              triggers.Add(trigger);
            }
          }
        }
      }

      {
        // Only level-0 partitions of this table are selected here; deeper levels are reached
        // through relations inside AssignPartitionRules.
        TablePartitionsRow[] tablePartitions = (TablePartitionsRow[])TablePartitions.Select(string.Format("ParentID={0} and Level=0", tablesRow.ID), "Level");

        if (tablePartitions != null && tablePartitions.Length > 0) {
          // The first level-0 row's type sets the type of the single root PartitionInfo that all
          // rules are added to.
          PartitionType partitionType = (PartitionType) tablePartitions[0].PartitionType;
          var partitionRule = new PartitionInfo(tablePartitions[0].ID, tablesRow.Owner, tablesRow.Schema, tablesRow.Name, string.Empty, partitionType);
          // A null parent rule marks the top level, which AssignPartitionRules turns into parent
          // rule ID 0.
          AssignPartitionRules(tablePartitions, partitionRule, null);
          table.Partitions = partitionRule;
        }
      }
    }

    /// <summary>
    /// Walks the partition tree recursively and flattens every rule into the one PartitionInfo
    /// passed in, linking each rule to its parent through parentRuleID. Child partitions are
    /// fetched from the partition row, so each non-default rule walks the same children again under
    /// its own ID. Example: a level-0 partition with rules A and B plus default D, and one level-1
    /// partition with rules x and y. This adds A, B and D, then x and y under A, then x and y again
    /// under B, and nothing under D.
    /// </summary>
    private void AssignPartitionRules(TablePartitionsRow[] partitions, PartitionInfo parentPartition, PartitionRulesRow parentRule) {
      // A null or empty array ends the recursion.
      if (partitions != null && partitions.Length > 0) {
        // 0 stands for "no parent rule" at the top level.
        long parentRuleID = parentRule == null ? 0 : parentRule.ID;

        foreach (TablePartitionsRow partition in partitions) {
          Common.SchemaEntities.PartitionType partitionType = (Common.SchemaEntities.PartitionType) partition.PartitionType;

          PartitionRulesRow[] partitionRules = partition.GetPartitionRulesRows();

          foreach (PartitionRulesRow partitionRule in partitionRules) {
            // Only List and Range types add rules; any other type adds nothing but still recurses
            // into child partitions below.
            switch (partitionType) {
                            case PartitionType.List:
                                // Partition columns are parsed from their stored string into a
                                // list, while rule values are passed as the raw string.
                                parentPartition.AddList(partition.ID, 
                                    partitionRule.ID, 
                                    parentRuleID, 
                                    StringUtils.StringToList(partition.Columns), 
                                    partitionRule.Values, 
                                    partitionRule.PartitionName, 
                                    partitionRule.IsDefault, 
                                    partitionRule.IsTemplate, 
                                    partitionRule.TableSpace, 
                                    string.Empty, 
                                    StringUtils.StringToDictionary(partitionRule.StorageOptions), 
                                    0, 
                                    (short) partition.Level);
                                break;
                            case PartitionType.Range:
                                // Range rules pass start, end, interval and the two inclusion
                                // flags where list rules pass their values.
                                parentPartition.AddRange(partition.ID, 
                                    partitionRule.ID, 
                                    parentRuleID, 
                                    StringUtils.StringToList(partition.Columns), 
                                    partitionRule.RangeStart, 
                                    partitionRule.RangeEnd,
                                    partitionRule.Interval,
                                    partitionRule.RangeStartIncluded,
                                    partitionRule.RangeEndIncluded,
                                    partitionRule.PartitionName, 
                                    partitionRule.IsDefault, 
                                    partitionRule.IsTemplate, 
                                    partitionRule.TableSpace, 
                                    string.Empty,
                                    StringUtils.StringToDictionary(partitionRule.StorageOptions),
                                    0, 
                                    (short) partition.Level);
                                break;
            }

            // Default rules are leaves: their sub-partitions are not walked.
            if (!partitionRule.IsDefault) {
              var partitionPartitons = partition.GetTablePartitionsRows();              
              AssignPartitionRules(partitionPartitons, parentPartition, partitionRule);
            }
          }
        }
      }
    }

    /// <summary>
    /// The ID must exist in Views. The view and its definition are always built, while indexes and
    /// triggers stay null when the view has none.
    /// </summary>
    public void AssignViewInfo(long viewID, out DBObjectInfo view, out ViewInfo viewDefinition, out List<IndexInfo> indexes, out List<TriggerInfo> triggers) {
      indexes = null;
      triggers = null;

      ViewsRow viewRow = Views.FindByID(viewID);
      view = new DBObjectInfo(viewRow.ID, viewRow.Owner, viewRow.Schema, viewRow.Name, viewRow.IsDescriptionNull() ? string.Empty : viewRow.Description);
      viewDefinition = new ViewInfo(viewRow.ID, viewRow.Owner, viewRow.Schema, viewRow.Name, viewRow.Definition);

      ViewIndexesRow[] rows2 = viewRow.GetViewIndexesRows();

      if (rows2.Length > 0) {
        indexes = new List<IndexInfo>();
        foreach (ViewIndexesRow row in rows2) {
          // View indexes have no algorithm, tablespace, predicate or storage options, so empty
          // strings fill those arguments.
          var indexinfo = new IndexInfo(row.ID, row.Name,
                                          !row.IsIsUniqueNull() && row.IsUnique,
                                          !row.IsIsClusteredNull() && row.IsClustered,
                                          row.IsDescriptionNull() ? string.Empty : row.Description,
                                          string.Empty,
                                          string.Empty,
                                          string.Empty);

          // Index columns are read in Sequence order from ViewIndexColumns.
          var rows = ViewIndexColumns.Select("ParentID=" + row.ID, "Sequence");

          foreach (var r in rows) {
            ViewIndexColumnsRow r2 = (ViewIndexColumnsRow)r;
            indexinfo.Columns.Add(new PKColumnInfo(viewRow.ID, r2.Sequence, row.Name, r2.Name, string.Empty, string.Empty, row.ID, r2.IsDescending, r2.IsIncluded));
          }

          indexes.Add(indexinfo);
        }
      }
      
      {
        ViewTriggersRow[] rows = viewRow.GetViewTriggersRows();

        if (rows.Length > 0) {
          triggers = new List<TriggerInfo>();
          foreach (ViewTriggersRow row in rows) {


            long ID = row.ID;
            string owner = row.Owner;
            string schema = row.Schema;
            string name = row.Name;
            string description = row.IsDescriptionNull() ? string.Empty : row.Description;

            string when = row.When;
            bool isNotForReplication = !row.IsIsNotForReplicationNull() && row.IsNotForReplication;
            string body = row.Body;

            // Same comma split as for table triggers, with no trimming of the parts.
            List<string> actions = new List<string>(row.Actions.Split(','));
            // View triggers are always built with for-each-row false, the flag after it true, and
            // an empty function name, whatever the row holds.
            var trigger = new TriggerInfo(ID, owner, schema, name, description, when, isNotForReplication, body, actions, false, true, string.Empty);

            triggers.Add(trigger);
          }
        }
      }
    }

    /// <summary>
    /// Reads only the row's own fields and definition; no indexes or triggers are gathered for
    /// materialized views.
    /// </summary>
    public void AssignMaterializedViewInfo(long viewID, out DBObjectInfo view, out ViewInfo viewDefinition) {
      MaterializedViewsRow viewRow = MaterializedViews.FindByID(viewID);
      view = new DBObjectInfo(viewRow.ID, viewRow.Owner, viewRow.Schema, viewRow.Name, viewRow.IsDescriptionNull() ? string.Empty : viewRow.Description);
      viewDefinition = new ViewInfo(viewRow.ID, viewRow.Owner, viewRow.Schema, viewRow.Name, viewRow.Definition);
    }
    
    /// <summary>
    /// The ID must exist in ExtTables. Which option type is built depends on the DBType of the
    /// database row that the external table links to through its relation.
    /// </summary>
    public void AssignExtTableInfo(long extTableID, out DBObjectInfo extTable, out ExtTableInfo extTableOptions, out List<ColumnInfo> columns) {
      ExtTablesRow extTableRow = ExtTables.FindByID(extTableID);
      extTable = new DBObjectInfo(extTableRow.ID, extTableRow.Owner, extTableRow.Schema, extTableRow.Name, extTableRow.IsDescriptionNull() ? string.Empty : extTableRow.Description);

      // On the Greenplum branch, a null RejectLimit becomes 1, a null RejectLimitInRows becomes
      // true, and a null IsWritable becomes false.
      if (DatabaseUtils.IsGreenPlum((DatabaseUtils.DataProviderType)extTableRow.DatabasesRow.DBType))
        extTableOptions = new ExtTableInfoGreenplum(extTableRow.ID,
          extTableRow.Name,
          extTableRow.Format,
          StringUtils.StringToList(extTableRow.Locations),
          extTableRow.FormatOptions,
          extTableRow.Command,
          extTableRow.IsRejectLimitNull() ? 1 : extTableRow.RejectLimit,
          extTableRow.IsRejectLimitInRowsNull() || extTableRow.RejectLimitInRows,
          extTableRow.ErrTableName,
          extTableRow.ErrTableSchema,
          extTableRow.CharEncoding,
          !extTableRow.IsIsWritableNull() && extTableRow.IsWritable);
      else {
        // Every other provider type gets the Netezza option set, copied column by column from the
        // row with no null handling.
        extTableOptions = new ExtTableInfoNetezza(extTableRow.ID,
          extTableRow.Name,
          extTableRow.DataObject,
          extTableRow.MaxErrors,
          extTableRow.Delimiter,
          extTableRow.RejectFile,
          extTableRow.DateStyle,
          extTableRow.CodeSet,
          extTableRow.QuotedValue,
          extTableRow.NullValue,
          extTableRow.Escape,
          extTableRow.CrInString,
          extTableRow.TruncString,
          extTableRow.DateDelim,
          extTableRow.TimeStyle,
          extTableRow.TimeDelim,
          extTableRow.BoolStyle,
          extTableRow.CtrlChars,
          extTableRow.LogDir,
          extTableRow.MaxRows,
          extTableRow.RequireQuotes,
          extTableRow.IgnoreZero,
          extTableRow.TimeExtraZeros,
          extTableRow.Y2Base,
          extTableRow.FillRecord,
          extTableRow.Format,
          extTableRow.Compress,
          extTableRow.Encoding,
          extTableRow.RemoteSource,
          extTableRow.SocketBufSize,
          extTableRow.AdjustDistZeroInt,
          extTableRow.SkipRows);
      }

      // Columns are read in AttNumber order and the list is always created, even when empty.
      var rows = ExtTableColumns.Select("ParentID=" + extTableRow.ID, "AttNumber");
      columns = new List<ColumnInfo>();

      foreach (var r in rows) {
        ExtTableColumnsRow row = (ExtTableColumnsRow)r;
        // External table columns carry no description, use -1 for the distribution, organize, seed
        // and step values, and have auto-increment off.
        var column = new ColumnInfo(row.Name, row.Type, row.IsNotNull, row.DefaultValue, string.Empty, -1, row.AttNumber,-1,false, -1, -1);
        columns.Add(column);
      }
    }

    public void AssignSequenceInfo(long sequenceID, out SequenceInfo sequence) {
      SequencesRow sRow = Sequences.FindByID(sequenceID);
      // The ID must exist in Sequences. The numeric settings are copied unchanged after
      // construction.
      sequence = new SequenceInfo(sRow.ID, sRow.Owner, sRow.Schema, sRow.Name, sRow.IsDescriptionNull() ? string.Empty : sRow.Description);

      sequence.StartWith = sRow.StartWith;
      sequence.IncrementBy = sRow.IncrementBy;
      sequence.MinValue = sRow.MinValue;
      sequence.MaxValue = sRow.MaxValue;
      sequence.Cycle = sRow.Cycle;
      sequence.DataTypeName = sRow.DataTypeName;
    }

    public void AssignSPInfo(long spID, out ProcedureInfo sp) {
      SPsRow spRow = SPs.FindByID(spID);
      // ExecAsOwner comes from the row; the last flag is false here, while the scalar and table
      // function methods below pass true.
      sp = new ProcedureInfo(spRow.ID, spRow.Owner, spRow.Schema, spRow.Name, spRow.IsDescriptionNull() ? string.Empty : spRow.Description, spRow.Result, spRow.NumArgs, spRow.Arguments, spRow.Signature, spRow.Body, spRow.ExecAsOwner, false);
    }

    public void AssignScalarFunctionInfo(long sfnID, out ProcedureInfo sp)
    {
      ScalarFunctionsRow spRow = ScalarFunctions.FindByID(sfnID);
      // Scalar functions never pass exec-as-owner and take their result type from the row.
      sp = new ProcedureInfo(spRow.ID, spRow.Owner, spRow.Schema, spRow.Name, spRow.IsDescriptionNull() ? string.Empty : spRow.Description, spRow.Result, spRow.NumArgs, spRow.Arguments, spRow.Signature, spRow.Body, false, true);
    }

    public void AssignTableFunctionInfo(long tfnID, out ProcedureInfo sp)
    {
      TableFunctionsRow spRow = TableFunctions.FindByID(tfnID);
      // Table functions use the fixed result string "table" instead of a row column.
      sp = new ProcedureInfo(spRow.ID, spRow.Owner, spRow.Schema, spRow.Name, spRow.IsDescriptionNull() ? string.Empty : spRow.Description, "table", spRow.NumArgs, spRow.Arguments, spRow.Signature, spRow.Body, false, true);
    }

    public void AssignFunctionInfo(long udfID, out UDFInfo udf) {
      FunctionsRow uRow = Functions.FindByID(udfID);
      // A null ReturnsNullOnNullInput is read as true, while a null Deterministic is read as
      // false.
      udf = new UDFInfo(uRow.ID, uRow.Owner, uRow.Schema, uRow.Name, uRow.Description, uRow.Result, uRow.NumArgs, uRow.Arguments, uRow.Signature,
        uRow.IsReturnsNullOnNullInputNull() || uRow.ReturnsNullOnNullInput, !uRow.IsDeterministicNull() && uRow.Deterministic, false, uRow.ExternalName, uRow.Dependencies);
      udf.Language = uRow.Language;
      udf.ReturnsSet = !uRow.IsReturnsSetNull() && uRow.ReturnsSet;
      udf.Volatile = uRow.VolatileDefinition;
      udf.Body = uRow.Body;
    }

    public void AssignAggregateInfo(long udaID, out AggregateInfo uda) {
      AggregatesRow uRow = Aggregates.FindByID(udaID);
      // The base, state, transition and return types and the dependencies go to the constructor;
      // the state and final functions and the other aggregate settings are assigned afterwards.
      uda = new AggregateInfo(uRow.ID, uRow.Owner, uRow.Schema, uRow.Name, uRow.Description, uRow.Result, uRow.Arguments, uRow.Signature, false, uRow.ExternalName, uRow.BaseType, uRow.AggrFunctionType, uRow.TransType, uRow.StateType, uRow.AggType, uRow.ReturnType, uRow.Dependencies);
      uda.Language = uRow.Language;
      uda.ReturnsSet = !uRow.IsReturnsSetNull() && uRow.ReturnsSet;
      uda.Volatile = uRow.VolatileDefinition;
      uda.Body = uRow.Body;
      uda.SFunc = uRow.SFunc;
      uda.SType = uRow.SType;
      uda.PreFunc = uRow.PreFunc;
      uda.FinalFunc = uRow.FinalFunc;
      uda.InitCond = uRow.InitCond;
      uda.SortOp = uRow.SortOp;
    }

    /// <summary>
    /// Builds the same UDFInfo shape as AssignFunctionInfo, with the same null fallbacks, but reads
    /// from the WindowFunctions table.
    /// </summary>
    public void AssignWindowFunctionInfo(long udwfID, out UDFInfo windowFunction) {
      WindowFunctionsRow uRow = WindowFunctions.FindByID(udwfID);
      windowFunction = new UDFInfo(uRow.ID, uRow.Owner, uRow.Schema, uRow.Name, uRow.Description, uRow.Result, uRow.NumArgs, uRow.Arguments, uRow.Signature,
        uRow.IsReturnsNullOnNullInputNull() || uRow.ReturnsNullOnNullInput, !uRow.IsDeterministicNull() && uRow.Deterministic, false, uRow.ExternalName, uRow.Dependencies);
      windowFunction.Language = uRow.Language;
      windowFunction.ReturnsSet = !uRow.IsReturnsSetNull() && uRow.ReturnsSet;
      windowFunction.Volatile = uRow.VolatileDefinition;
      windowFunction.Body = uRow.Body;
    }

    /// <summary>
    /// The only lookup here that allows a missing ID: the out value then stays null.
    /// </summary>
    public void AssignDictionaryInfo(long dictionaryID, out DictionaryInfo dictionary) {
      dictionary = null;
      DictionariesRow dRow = Dictionaries.FindByID(dictionaryID);
      if (dRow != null) {
        dictionary = new DictionaryInfo(dRow.ID, dRow.Owner, dRow.Schema, dRow.Name, dRow.ParentID);
        // The Data column holds XML that is loaded into a new DataSet. DtdProcessing.Prohibit
        // makes XmlReader throw on any DTD, and the null resolver stops it from fetching external
        // resources.
        using (TextReader tr = new StringReader(dRow.Data))
        using (XmlReader xr = XmlReader.Create(tr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })) {
          dictionary.Data = new DataSet();
          dictionary.Data.ReadXml(xr);
        }
      }
    }

    public void AssignSynonymInfo(long synonymID, out SynonymInfo synonym) {
      SynonymsRow sRow = Synonyms.FindByID(synonymID);
      synonym = new SynonymInfo(
        sRow.ID, sRow.Owner, sRow.Schema, sRow.Name, sRow.IsDescriptionNull() ? string.Empty : sRow.Description, sRow.RefDB, sRow.RefOwner, sRow.RefName);
    }

    /// <summary>
    /// Owner and schema are compared only when not ignored. Name and primary key name are compared
    /// case-insensitively, so "dbo" and "DBO" match; columns and constraints are not part of this
    /// check.
    /// </summary>
    public static bool TablesDiffer(TablesRow row1, TablesRow row2, bool ignoreOwner, bool ignoreSchema) {
      bool diff = (!ignoreOwner && string.Compare(row1.Owner, row2.Owner, true) != 0) ||
              (!ignoreSchema && string.Compare(row1.Schema, row2.Schema, true) != 0) ||
              (string.Compare(row1.Name, row2.Name, true) != 0) || string.Compare(row1.PkName, row2.PkName, true) != 0;
      return diff;
    }

    /// <summary>
    /// Names match case-insensitively, but the definition text is compared case-sensitively, so a
    /// case-only change in the SQL counts as a difference.
    /// </summary>
    public static bool ViewsDiffer(ViewsRow row1, ViewsRow row2, bool ignoreOwner, bool ignoreSchema) {
      bool diff = (!ignoreOwner && string.Compare(row1.Owner, row2.Owner, true) != 0) ||
        (!ignoreSchema && string.Compare(row1.Schema, row2.Schema, true) != 0) ||
        (string.Compare(row1.Name, row2.Name, true) != 0) ||
        string.Compare(row1.Definition, row2.Definition, false) != 0;
      return diff;
    }

    /// <summary>
    /// Uses the same rules as ViewsDiffer: names ignore case, and the definition text must match
    /// exactly in case.
    /// </summary>
    public static bool MaterializedViewsDiffer(MaterializedViewsRow row1, MaterializedViewsRow row2, bool ignoreOwner, bool ignoreSchema) {
      bool diff = (!ignoreOwner && string.Compare(row1.Owner, row2.Owner, true) != 0) ||
        (!ignoreSchema && string.Compare(row1.Schema, row2.Schema, true) != 0) ||
        (string.Compare(row1.Name, row2.Name, true) != 0) ||
        string.Compare(row1.Definition, row2.Definition, false) != 0;
      return diff;
    }

    /// <summary>
    /// Text options are compared case-sensitively except Name and NullValue; numeric and flag
    /// options must be equal. The first difference found ends the check through short-circuit
    /// evaluation.
    /// </summary>
    public static bool ExtTablesDiffer(ExtTablesRow row1, ExtTablesRow row2, bool ignoreOwner, bool ignoreSchema) {
      bool diff = (!ignoreOwner && string.Compare(row1.Owner, row2.Owner, true) != 0) ||
        (!ignoreSchema && string.Compare(row1.Schema, row2.Schema, true) != 0) ||
        (
          string.Compare(row1.Name, row2.Name, true) != 0 ||
            string.Compare(row1.DataObject, row2.DataObject, false) != 0 ||
            row1.MaxErrors != row2.MaxErrors ||
            string.Compare(row1.Delimiter, row2.Delimiter, false) != 0 ||
            string.Compare(row1.RejectFile, row2.RejectFile, false) != 0 ||
            string.Compare(row1.DateStyle, row2.DateStyle, false) != 0 ||
            string.Compare(row1.CodeSet, row2.CodeSet, false) != 0 ||
            string.Compare(row1.QuotedValue, row2.QuotedValue, false) != 0 ||
            string.Compare(row1.NullValue, row2.NullValue, true) != 0 ||
            string.Compare(row1.Escape, row2.Escape, false) != 0 ||
            row1.CrInString != row2.CrInString ||
            row1.TruncString != row2.TruncString ||
            string.Compare(row1.DateDelim, row2.DateDelim, false) != 0 ||
            string.Compare(row1.TimeStyle, row2.TimeStyle, false) != 0 ||
            string.Compare(row1.TimeDelim, row2.TimeDelim, false) != 0 ||
            string.Compare(row1.BoolStyle, row2.BoolStyle, false) != 0 ||
            row1.CtrlChars != row2.CtrlChars ||
            string.Compare(row1.LogDir, row2.LogDir, false) != 0 ||
            row1.MaxRows != row2.MaxRows ||
            row1.RequireQuotes != row2.RequireQuotes ||
            row1.IgnoreZero != row2.IgnoreZero ||
            row1.TimeExtraZeros != row2.TimeExtraZeros ||
            row1.Y2Base != row2.Y2Base ||
            row1.FillRecord != row2.FillRecord ||
            string.Compare(row1.Format, row2.Format, false) != 0 ||
            row1.Compress != row2.Compress ||
            string.Compare(row1.Encoding, row2.Encoding, false) != 0 ||
            string.Compare(row1.RemoteSource, row2.RemoteSource, false) != 0 ||
            row1.SocketBufSize != row2.SocketBufSize ||
            row1.AdjustDistZeroInt != row2.AdjustDistZeroInt
      ) || row1.SkipRows != row2.SkipRows;
      return diff;
    }

    /// <summary>
    /// Besides the names, all numeric settings and Cycle must match exactly, and DataTypeName is
    /// compared ignoring case.
    /// </summary>
    public static bool SequencesDiffer(SequencesRow row1, SequencesRow row2, bool ignoreOwner, bool ignoreSchema) {
      bool diff = (!ignoreOwner && string.Compare(row1.Owner, row2.Owner, true) != 0) ||
        (!ignoreSchema && string.Compare(row1.Schema, row2.Schema, true) != 0) ||
        (
        string.Compare(row1.Name, row2.Name, true) != 0 ||
        row1.StartWith != row2.StartWith ||
        row1.IncrementBy != row2.IncrementBy ||
        row1.MinValue != row2.MinValue ||
        row1.MaxValue != row2.MaxValue ||
        row1.Cycle != row2.Cycle
        ) || string.Compare(row1.DataTypeName, row2.DataTypeName, true) != 0;
      return diff;
    }
  }
}
