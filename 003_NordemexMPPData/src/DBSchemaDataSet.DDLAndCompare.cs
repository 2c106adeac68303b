using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Data {
  public partial class DBSchemaDataSet : DataSet {

    /// <summary>
    /// Largest ID among the current rows of the table, 0 when there is none; new rows take the next one.
    /// </summary>
    public long GetMaxID(DataTable table) {
      // Starting at 0 means an empty table, or one with only null IDs, gives 0, so the first new
      // row takes 1. With IDs 3, 7 and a deleted 9, the result is 7.
      long max = 0;
      foreach (DataRow row in table.Rows) {
        // Deleted rows are skipped because reading a field of a deleted row throws. An ID held
        // only by a deleted row can therefore be handed out again.
        if (row.RowState != DataRowState.Deleted && !row.IsNull("ID"))
          max = Math.Max(max, Convert.ToInt64(row["ID"]));
      }
      return max;
    }

    /// <summary>
    /// Column lists of a foreign key, comma separated: the referenced (PkField) side and the
    /// referencing (Field) side, first pair from the key row, the rest from FKMore in FKIndex order.
    /// </summary>
    public void GetFKColumnListStrings(FKsRow fk, ref string pkColumns, ref string fkColumns) {
      List<string> pk = new List<string> { fk.PkField };
      List<string> fkc = new List<string> { fk.Field };
      // Child rows come back in insertion order, so sorting by FKIndex keeps the column pairs in
      // key order.
      foreach (FKMoreRow more in fk.GetFKMoreRows().OrderBy(r => r.FKIndex)) {
        pk.Add(more.PkField);
        fkc.Add(more.FkField);
      }
      // FKsDiffer compares these joined strings, so the ", " separator and the order are part of
      // the comparison.
      pkColumns = string.Join(", ", pk);
      fkColumns = string.Join(", ", fkc);
    }

    /// <summary>
    /// The reverse of AssignFromDataEntities: every list and map is cleared and refilled from the
    /// rows of this data set (objects keyed by their IDs). Returns the database.
    /// </summary>
    public DatabaseInfo AssignToDataEntities(List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> matViews, List<DBObjectInfo> extTables,
        List<SequenceInfo> sequences, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions,
        List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<DictionaryInfo> dictionaries, List<SynonymInfo> synonyms,
        Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys,
        Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions,
        Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes,
        Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers) {
      // Everything is emptied first so that calling this again does not append to earlier results.
      foreach (System.Collections.IList l in new System.Collections.IList[] { tables, views, matViews, extTables, sequences, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, dictionaries, synonyms })
        ClearCollection(l);
      foreach (System.Collections.IDictionary d in new System.Collections.IDictionary[] { columns, pKeys, fKeys, viewDefinitions, matViewDefinitions, extTableOptions, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers })
        ClearCollection(d);

      // Stays null when the data set has no Databases row.
      DatabaseInfo db = null;
      if (Databases.Count > 0) AssignDbInfo(out db);

      foreach (TablesRow row in _Tables) {
        DBObjectInfo t; List<ColumnInfo> c; List<PKColumnInfo> pk; List<FKInfo> fk; List<UKColumnsInfo> uk; List<IndexInfo> ix; List<CheckConstraintInfo> ch; List<TriggerInfo> tr;
        AssignTableInfo(row.ID, out t, out c, out pk, out fk, out uk, out ix, out ch, out tr);
        tables.Add(t);
        // Maps are filled through the indexer, so a repeated ID replaces the entry instead of
        // throwing. Key maps get an entry only when the table has that part, so a missing key
        // means none.
        columns[t.ID] = c;
        if (pk != null) pKeys[t.ID] = pk;
        if (fk != null) fKeys[t.ID] = fk;
        if (uk != null) uKeys[t.ID] = uk;
        if (ix != null) indexes[t.ID] = ix;
        if (ch != null) checks[t.ID] = ch;
        if (tr != null) triggers[t.ID] = tr;
      }
      foreach (ViewsRow row in Views) {
        DBObjectInfo v; ViewInfo def; List<IndexInfo> ix; List<TriggerInfo> tr;
        AssignViewInfo(row.ID, out v, out def, out ix, out tr);
        views.Add(v);
        viewDefinitions[v.ID] = def;
        if (ix != null) viewIndexes[v.ID] = ix;
        if (tr != null) viewTriggers[v.ID] = tr;
      }
      foreach (MaterializedViewsRow row in MaterializedViews) {
        DBObjectInfo v; ViewInfo def;
        AssignMaterializedViewInfo(row.ID, out v, out def);
        matViews.Add(v);
        matViewDefinitions[v.ID] = def;
      }
      foreach (ExtTablesRow row in ExtTables) {
        DBObjectInfo t; ExtTableInfo options; List<ColumnInfo> c;
        AssignExtTableInfo(row.ID, out t, out options, out c);
        extTables.Add(t);
        extTableOptions[t.ID] = options;
        // External tables share the columns map with tables, keyed by the same kind of ID.
        columns[t.ID] = c;
      }
      foreach (SequencesRow row in Sequences) { SequenceInfo s; AssignSequenceInfo(row.ID, out s); sequences.Add(s); }
      foreach (SPsRow row in SPs) { ProcedureInfo p; AssignSPInfo(row.ID, out p); sps.Add(p); }
      foreach (ScalarFunctionsRow row in ScalarFunctions) { ProcedureInfo p; AssignScalarFunctionInfo(row.ID, out p); scalarFunctions.Add(p); }
      foreach (TableFunctionsRow row in TableFunctions) { ProcedureInfo p; AssignTableFunctionInfo(row.ID, out p); tableFunctions.Add(p); }
      foreach (FunctionsRow row in Functions) { UDFInfo u; AssignFunctionInfo(row.ID, out u); udfs.Add(u); }
      foreach (AggregatesRow row in Aggregates) { AggregateInfo a; AssignAggregateInfo(row.ID, out a); udas.Add(a); }
      foreach (WindowFunctionsRow row in WindowFunctions) { UDFInfo u; AssignWindowFunctionInfo(row.ID, out u); windowFunctions.Add(u); }
      // Unlike the other kinds, a dictionary that yields null is left out of the list.
      foreach (DictionariesRow row in Dictionaries) { DictionaryInfo d; AssignDictionaryInfo(row.ID, out d); if (d != null) dictionaries.Add(d); }
      foreach (SynonymsRow row in Synonyms) { SynonymInfo s; AssignSynonymInfo(row.ID, out s); synonyms.Add(s); }
      return db;
    }

    /// <summary>
    /// DDL of the object a row stands for, made by the schema helper of this data set's provider.
    /// A row inside a table or view (column, key, index, trigger, partition, ...) gives the DDL of
    /// that table or view. scriptCreated, when given, is hooked to the helper's ScriptCreated.
    /// </summary>
    public string GenerateDDLFromRow(DataRow row, bool showSchema, bool useQuotedIdentifiers, EntityScriptCreatedDelegate scriptCreated) {
      // Walk up to the object row: Tables, Views and ExtTables hold their parts as children.
      while (row != null && !(row.Table.ParentRelations.Count == 0 || row.Table.ParentRelations[0].ParentTable == Databases))
        row = row.GetParentRow(row.Table.ParentRelations[0]);
      // Reached when null was passed in or a parent row along the walk was missing.
      if (row == null) return string.Empty;

      bool lc = IsLowerCaseSystem, cs = IsCaseSensitiveSystem;
      // The helper is created for this call and disposed at the end, so scriptCreated is attached
      // only to this call's helper.
      using (ISchemaHelper helper = Utilities.CreateSchemaHelper(ProviderType)) {
        if (scriptCreated != null) helper.ScriptCreated += scriptCreated;
        // Every object row needs a non-null ID here, since Convert.ToInt64 throws on DBNull. A
        // Databases row reads it but does not use it.
        long id = Convert.ToInt64(row["ID"]);
        if (row is DatabasesRow) {
          DatabaseInfo db; AssignDbInfo(out db);
          return helper.GetDBDDL(db, showSchema, useQuotedIdentifiers, true, lc, cs);
        }
        if (row is TablesRow) {
          DBObjectInfo t; List<ColumnInfo> c; List<PKColumnInfo> pk; List<FKInfo> fk; List<UKColumnsInfo> uk; List<IndexInfo> ix; List<CheckConstraintInfo> ch; List<TriggerInfo> tr;
          AssignTableInfo(id, out t, out c, out pk, out fk, out uk, out ix, out ch, out tr);
          return helper.GetTableDDL(t, c, pk, fk, uk, ix, ch, tr, showSchema, useQuotedIdentifiers, true, lc, cs);
        }
        if (row is ViewsRow) {
          DBObjectInfo v; ViewInfo def; List<IndexInfo> ix; List<TriggerInfo> tr;
          AssignViewInfo(id, out v, out def, out ix, out tr);
          return helper.GetViewDDL(v, def, ix, tr, showSchema, useQuotedIdentifiers, true, lc, cs);
        }
        if (row is MaterializedViewsRow) {
          DBObjectInfo v; ViewInfo def; AssignMaterializedViewInfo(id, out v, out def);
          return helper.GetMaterializedViewDDL(v, def, showSchema, useQuotedIdentifiers, true, lc, cs);
        }
        if (row is ExtTablesRow) {
          DBObjectInfo t; ExtTableInfo options; List<ColumnInfo> c; AssignExtTableInfo(id, out t, out options, out c);
          return helper.GetExtTableDDL(t, options, c, showSchema, useQuotedIdentifiers, true, lc, cs);
        }
        if (row is SequencesRow) { SequenceInfo s; AssignSequenceInfo(id, out s); return helper.GetSequenceDDL(s, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is SPsRow) { ProcedureInfo p; AssignSPInfo(id, out p); return helper.GetSPDDL(p, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is ScalarFunctionsRow) { ProcedureInfo p; AssignScalarFunctionInfo(id, out p); return helper.GetScalarFunctionDDL(p, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is TableFunctionsRow) { ProcedureInfo p; AssignTableFunctionInfo(id, out p); return helper.GetTableFunctionDDL(p, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is FunctionsRow) { UDFInfo u; AssignFunctionInfo(id, out u); return helper.GetUDFDDL(u, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is AggregatesRow) { AggregateInfo a; AssignAggregateInfo(id, out a); return helper.GetUDADDL(a, showSchema, useQuotedIdentifiers, true, lc, cs); }
        if (row is WindowFunctionsRow) { UDFInfo u; AssignWindowFunctionInfo(id, out u); return helper.GetWindowFunctionDDL(u, showSchema, useQuotedIdentifiers, true, lc, cs); }
        // A dictionary that yields null gives an empty script.
        if (row is DictionariesRow) { DictionaryInfo d; AssignDictionaryInfo(id, out d); return d == null ? string.Empty : helper.GetDictionaryScript(d, showSchema, useQuotedIdentifiers, lc, cs); }
        if (row is SynonymsRow) { SynonymInfo s; AssignSynonymInfo(id, out s); return helper.GetSynonymDDL(s, showSchema, useQuotedIdentifiers, true, lc, cs); }
      }
      // A row of any other table gives an empty string.
      return string.Empty;
    }

    /// <summary>
    /// True when the two rows differ in one of the named columns. Owner and Schema drop out with
    /// their ignore flags; identifiers (names, owners, types) compare without regard to case, the
    /// columns listed after "|" (definitions, bodies) with it. DBNull counts as an empty value.
    /// </summary>
    private static bool RowsDiffer(DataRow row1, DataRow row2, bool ignoreOwner, bool ignoreSchema, string columns) {
      bool exact = false;
      // Names must be separated by single spaces. An empty token would be looked up as a column
      // name and throw.
      foreach (string column in columns.Split(' ')) {
        // Every column after "|" compares case-sensitively. There is no way back to
        // case-insensitive.
        if (column == "|") { exact = true; continue; }
        // Only columns named exactly Owner or Schema follow the ignore flags. PkOwner, RefOwner
        // and the like are always compared.
        if ((column == "Owner" && ignoreOwner) || (column == "Schema" && ignoreSchema)) continue;
        // Convert.ToString turns DBNull into "", so null and empty are equal. Before "|", "Orders"
        // equals "ORDERS". After it, they differ.
        if (string.Compare(Convert.ToString(row1[column]), Convert.ToString(row2[column]), !exact) != 0) return true;
      }
      return false;
    }

    public static bool DatabasesDiffer(DatabasesRow row1, DatabasesRow row2, bool ignoreOwner, bool ignoreSchema) {
      // There is no Schema column in this list, so ignoreSchema has no effect here.
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Name Collation Charset");
    }

    public static bool TableColumnsDiffer(TableColumnsRow row1, TableColumnsRow row2) {
      // DefaultValue comes after "|", so defaults differing only in case count as different.
      return RowsDiffer(row1, row2, false, false, "Name Type IsNotNull DistribOnIndex PKIndex OrganizeOnIndex AutoIncrement AutoIncrementSeed AutoIncrementStep Options | DefaultValue");
    }

    public static bool ExtTableColumnsDiffer(ExtTableColumnsRow row1, ExtTableColumnsRow row2) {
      return RowsDiffer(row1, row2, false, false, "Name Type IsNotNull | DefaultValue");
    }

    public static bool FKsDiffer(FKsRow row1, FKsRow row2) {
      // Each row is read through its own data set, since the two rows may come from different data
      // sets.
      string pk1 = null, fk1 = null, pk2 = null, fk2 = null;
      ((DBSchemaDataSet)row1.Table.DataSet).GetFKColumnListStrings(row1, ref pk1, ref fk1);
      ((DBSchemaDataSet)row2.Table.DataSet).GetFKColumnListStrings(row2, ref pk2, ref fk2);
      // Column lists compare ignoring case but keeping order, so "A, B" and "B, A" differ.
      return RowsDiffer(row1, row2, false, false, "Name PkOwner PkTable OnUpdate OnDelete MatchType Deferrable Deferred")
        || string.Compare(pk1, pk2, true) != 0 || string.Compare(fk1, fk2, true) != 0;
    }

    public static bool UKsDiffer(UniqueConstraintsRow row1, UniqueConstraintsRow row2) {
      return RowsDiffer(row1, row2, false, false, "Name Deferrable Deferred");
    }

    public static bool UKColsDiffer(UniqueConstraintColumnsRow row1, UniqueConstraintColumnsRow row2) {
      return RowsDiffer(row1, row2, false, false, "Sequence Name");
    }

    public static bool IndexesDiffer(IndexesRow row1, IndexesRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Name IsUnique IsClustered Algorithm | Predicate");
    }

    public static bool IndexColsDiffer(IndexColumnsRow row1, IndexColumnsRow row2) {
      return RowsDiffer(row1, row2, false, false, "Sequence Name IsDescending IsIncluded");
    }

    public static bool ViewIndexesDiffer(ViewIndexesRow row1, ViewIndexesRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Name IsUnique IsClustered");
    }

    public static bool ViewIndexColsDiffer(ViewIndexColumnsRow row1, ViewIndexColumnsRow row2) {
      return RowsDiffer(row1, row2, false, false, "Sequence Name IsDescending IsIncluded");
    }

    public static bool ChecksDiffer(ChecksRow row1, ChecksRow row2) {
      return RowsDiffer(row1, row2, false, false, "Name | Definition");
    }

    public static bool TriggersDiffer(TriggersRow row1, TriggersRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name When IsNotForReplication Actions IsDisabled IsForEachRow FunctionName | Body");
    }

    public static bool ViewTriggersDiffer(ViewTriggersRow row1, ViewTriggersRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name When IsNotForReplication Actions | Body");
    }

    public static bool PartitionsDiffer(TablePartitionsRow row1, TablePartitionsRow row2) {
      // Columns is compared as one string, so the same columns listed in another order count as a
      // difference.
      return RowsDiffer(row1, row2, false, false, "PartitionType Columns Level");
    }

    public static bool DictionariesDiffer(DictionariesRow row1, DictionariesRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name | Data");
    }

    public static bool SynonymsDiffer(SynonymsRow row1, SynonymsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name RefDB RefOwner RefName");
    }

    public static bool SPsDiffer(SPsRow row1, SPsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name Result Arguments ExecAsOwner | Body");
    }

    public static bool ScalarFunctionsDiffer(ScalarFunctionsRow row1, ScalarFunctionsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name Result Arguments | Body");
    }

    public static bool TableFunctionsDiffer(TableFunctionsRow row1, TableFunctionsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, "Owner Schema Name Arguments | Body");
    }

    /// <summary>
    /// Shared by FunctionsDiffer, WindowFunctionsDiffer and AggregatesDiffer. Each of them appends
    /// its own "|" part.
    /// </summary>
    private const string UDFColumns = "Owner Schema Name Language Result Arguments ReturnsNullOnNullInput Deterministic ExternalName ReturnsSet VolatileDefinition";

    public static bool FunctionsDiffer(FunctionsRow row1, FunctionsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, UDFColumns + " | Body");
    }

    public static bool WindowFunctionsDiffer(WindowFunctionsRow row1, WindowFunctionsRow row2, bool ignoreOwner, bool ignoreSchema) {
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, UDFColumns + " | Body");
    }

    public static bool AggregatesDiffer(AggregatesRow row1, AggregatesRow row2, bool ignoreOwner, bool ignoreSchema) {
      // The aggregate columns are added before "|", so they compare ignoring case. InitCond and
      // Body both compare exactly.
      return RowsDiffer(row1, row2, ignoreOwner, ignoreSchema, UDFColumns + " SFunc SType PreFunc FinalFunc SortOp BaseType AggrFunctionType TransType StateType AggType ReturnType | InitCond Body");
    }
  }
}
