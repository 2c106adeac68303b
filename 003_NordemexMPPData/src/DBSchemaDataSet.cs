/*
 * Copies database schema metadata, already loaded into entity objects, into this typed dataset's
 * tables under a single database row. The entity lists decide which objects are added and in what
 * order, and each object's details (columns, keys, indexes, definitions, options) are looked up by
 * its ID in the matching dictionary. For views, materialized views, external tables, procedures
 * and every function kind, an object is skipped when its ID has no entry in the details
 * dictionary. Child rows are added after their parent row and receive that row object as their
 * parent. The whole load runs between BeginLoadData and EndLoadData, and messages about tables
 * without columns are collected in the optional warnings list.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Data
{
    partial class DBSchemaDataSet
    {
        /// <summary>
        /// Data loaded and put into entities Db, Tables, Views, MaterilizedViews, ExternalTables, Sequences, Procedures, ScalarFncions, Libraries, Table Function, Dictionaries
        /// is assigned to the dataset
        /// </summary>
        public void AssignFromDataEntities(DatabaseInfo dbToAdd,
            List<DBObjectInfo> tablesToAdd,
            List<DBObjectInfo> viewsToAdd,
            List<DBObjectInfo> matViewsToAdd,
            List<DBObjectInfo> extTablesToAdd,
            List<SequenceInfo> sequencesToAdd,
            List<ProcedureInfo> spsToAdd,
            List<DictionaryInfo> dictionaries,
            List<SynonymInfo> synonyms,
            List<ProcedureInfo> scalarFunctionsToAdd,
            List<ProcedureInfo> tableFunctionsToAdd,
            List<UDFInfo> udfsToAdd,
            List<AggregateInfo> udasToAdd,
            List<UDFInfo> windowFunctionsToAdd,
            Dictionary<long,List<ColumnInfo>> columns,
            Dictionary<long,List<PKColumnInfo>> pKeys,
            Dictionary<long,List<FKInfo>> fKeys,
            Dictionary<long,ViewInfo> viewDefinitions,
            Dictionary<long, ViewInfo> matViewDefinitions,
            Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, List<UKColumnsInfo>> uKeys,
            Dictionary<long, List<IndexInfo>> indexes,
            Dictionary<long, List<CheckConstraintInfo>> checks,
            Dictionary<long, List<TriggerInfo>> triggers,
            Dictionary<long, ProcedureInfo> spsDefinitions,
            Dictionary<long, ProcedureInfo> scalarFunctionsDefinitions,
            Dictionary<long, ProcedureInfo> tableFunctionsDefinitions,
            Dictionary<long, UDFInfo> udfDefinitions,
            Dictionary<long, AggregateInfo> udaDefinitions,
            Dictionary<long, UDFInfo> windowFunctionDefinitions, 
            bool isLowerCaseSystem, 
            bool isCaseSensitiveSystem,
            List<string> warnings)
        {

            // EndLoadData sits in the finally block, so it runs even when an Add call throws
            // partway through; rows added before the failure stay in the dataset.
            this.BeginLoadData();
            try
            {
                // database
                DBSchemaDataSet.DatabasesRow dbRow = this.Databases.AddDatabasesRow(
                    dbToAdd.ID, dbToAdd.Owner, dbToAdd.Name, dbToAdd.Description, 
                    dbToAdd.Collation, dbToAdd.Charset, 
                    (int)ProviderType, isLowerCaseSystem, isCaseSensitiveSystem);

                // tables
                if (tablesToAdd != null)
                {
                    // Each table row is added before its columns, constraints, indexes, triggers
                    // and partitions, because every one of those rows takes the table row as its
                    // parent.
                    foreach (DBObjectInfo tableInfo in tablesToAdd)
                    {
                        // Each detail is fetched by the table's ID, and a missing key gives null,
                        // which later makes the code skip that kind of child row. The dictionaries
                        // themselves must be non-null, because ContainsKey is called on them
                        // without a check.
                        List<PKColumnInfo> tablePK = pKeys.ContainsKey(tableInfo.ID) ? pKeys[tableInfo.ID] : null;
                        List<FKInfo> tableFK = fKeys.ContainsKey(tableInfo.ID) ? fKeys[tableInfo.ID] : null;
                        List<UKColumnsInfo> tableUKeys = uKeys.ContainsKey(tableInfo.ID) ? uKeys[tableInfo.ID] : null;
                        List<IndexInfo> tableIX = indexes.ContainsKey(tableInfo.ID) ? indexes[tableInfo.ID] : null;
                        List<CheckConstraintInfo> tableChecks = checks.ContainsKey(tableInfo.ID) ? checks[tableInfo.ID] : null;
                        List<TriggerInfo> tableTriggers = triggers.ContainsKey(tableInfo.ID) ? triggers[tableInfo.ID] : null;
                        // Non-inherited tables store an empty string in the inheritance column.
                        string inherited = string.Empty;
                        if (tableInfo.IsInherited)
                        {
                            StringBuilder sbInher = new StringBuilder();
                            // Each parent becomes one line of the form schema, splitter, name,
                            // followed by a line break. For example, parents public.base and
                            // public.audit give two lines, each joined by InneritanceSplitter[0].
                            foreach (DBObjectInfo inherit in tableInfo.InheritsFrom)
                                sbInher.AppendFormat("{0}{2}{1}", inherit.Schema, inherit.Name, InneritanceSplitter[0]).AppendLine();
                            inherited = sbInher.ToString();
                        }

                        // The PK name, deferrability, tablespace, options and description are read
                        // from the first PK column entry, so they are expected to be the same on
                        // every entry. A table without a PK gets empty strings for all of these.
                        DBSchemaDataSet.TablesRow tRow = this._Tables.AddTablesRow(tableInfo.ID, dbRow, tableInfo.Owner, tableInfo.Name, tableInfo.Description,
                             tablePK == null || tablePK.Count == 0 ? string.Empty : tablePK[0].PkName,
                             tablePK == null || tablePK.Count == 0 ? string.Empty : tablePK[0].Deferrable,
                             tablePK == null || tablePK.Count == 0 ? string.Empty : tablePK[0].Deferred,
                             tableInfo.Schema, inherited, StringUtils.DictionaryToString(tableInfo.StorageParams), tableInfo.TableSpace,
                             tablePK == null || tablePK.Count == 0 ? string.Empty : tablePK[0].TableSpace,
                             tablePK == null || tablePK.Count == 0 ? string.Empty : StringUtils.DictionaryToString(tablePK[0].Options),
                             tablePK == null || tablePK.Count == 0 ? string.Empty : tablePK[0].Description,
                             tableInfo.IsSecure);

                        // columns
                        List<ColumnInfo> tableColumns = columns.ContainsKey(tableInfo.ID) ? columns[tableInfo.ID] : null;
                        // Foreign keys, unique keys, indexes, checks and triggers are added only
                        // inside this branch. A table with no column list gets only its table row,
                        // a warning and any partitions.
                        if (tableColumns != null)
                        {

                            foreach (ColumnInfo colInfo in tableColumns)
                            {

                                // A value of -1 means the column is not in the primary key;
                                // otherwise the column's sequence in the PK is stored. For
                                // example, with PK columns id (sequence 1) and code (sequence 2),
                                // the column named CODE gets 2.
                                int colPKSequence = -1;
                                if (tablePK != null)
                                {
                                    foreach (PKColumnInfo colPK in tablePK)
                                    {
                                        // Names are compared without regard to case, and the first
                                        // matching PK entry wins.
                                        if (string.Compare(colPK.ColumnName, colInfo.Name, true) == 0)
                                        {
                                            colPKSequence = colPK.Sequence;
                                            break;
                                        }
                                    }
                                }

                                this.TableColumns.AddTableColumnsRow(tRow, colInfo.AttNumber,
                                        colInfo.Name, colInfo.Type, colInfo.IsNotNull, colInfo.DefaultValue, colInfo.Description,
                                        colInfo.DistribOnIndex, colPKSequence, colInfo.OrganizeOnIndex, colInfo.IsAutoIncrement,
                                        colInfo.autoIncrementSeed, colInfo.AutoIncrementStep, StringUtils.DictionaryToString(colInfo.Options)
                                        );
                            }


                            // foreign keys
                            if (tableFK != null)
                            {

                                foreach (FKInfo fkInfo in tableFK)
                                {

                                    // A foreign key with no referenced columns produces no rows at
                                    // all.
                                    if (fkInfo.PkFields != null && fkInfo.PkFields.Count > 0)
                                    {
                                        // Only the first referencing/referenced column pair goes
                                        // on the FK row itself. FkFields is indexed in step with
                                        // PkFields, so it must be at least as long.
                                        DBSchemaDataSet.FKsRow fkRow = this.FKs.AddFKsRow(tRow, fkInfo.FkName, fkInfo.FkFields[0],
                                            fkInfo.PkDB, fkInfo.PkOwner, fkInfo.PkTable, fkInfo.PkFields[0],
                                            fkInfo.OnUpdate, fkInfo.OnDelete, fkInfo.MatchType, fkInfo.Deferrable, fkInfo.Deferred, fkInfo.Description);

                                        // The remaining pairs go to FKMore, numbered from 1. For
                                        // example, a three-column key gives one FKs row holding
                                        // pair 0 and FKMore rows with ordinals 1 and 2.
                                        for (int ifk = 1; ifk < fkInfo.PkFields.Count; ifk++)
                                        {
                                            this.FKMore.AddFKMoreRow(fkRow, ifk, fkInfo.PkFields[ifk], fkInfo.FkFields[ifk]);
                                        }
                                    }
                                }
                            }

                            // unique keys
                            if (tableUKeys != null)
                            {
                                foreach (UKColumnsInfo uKeyInfo in tableUKeys)
                                {
                                    // Deferrability, tablespace and options are constraint-level
                                    // values read from the first column entry of the unique key.
                                    DBSchemaDataSet.UniqueConstraintsRow uRow = this.UniqueConstraints.AddUniqueConstraintsRow(tRow, uKeyInfo.Name,
                                         uKeyInfo.Columns[0].Deferrable, uKeyInfo.Columns[0].Deferred, uKeyInfo.Description, string.Empty,
                                        uKeyInfo.Columns == null || uKeyInfo.Columns.Count == 0 ? string.Empty : uKeyInfo.Columns[0].TableSpace,
                                         uKeyInfo.Columns == null || uKeyInfo.Columns.Count == 0 ? string.Empty : StringUtils.DictionaryToString(uKeyInfo.Columns[0].Options));

                                    // Each key column gets its own row, carrying its sequence,
                                    // under the constraint row.
                                    foreach (PKColumnInfo ukColumn in uKeyInfo.Columns)
                                    {
                                        this.UniqueConstraintColumns.AddUniqueConstraintColumnsRow(uRow, ukColumn.Sequence, ukColumn.ColumnName);
                                    }
                                }
                            }

                            // indexes
                            if (tableIX != null)
                            {
                                foreach (IndexInfo ixInfo in tableIX)
                                {
                                    // Storage options are flattened to a string with
                                    // StringUtils.DictionaryToString, the same way as the table's
                                    // storage parameters.
                                    DBSchemaDataSet.IndexesRow ixRow = this.Indexes.AddIndexesRow(tRow, ixInfo.Name, ixInfo.IsUnique, ixInfo.IsClustered,
                                        ixInfo.Description, ixInfo.Algorithm, ixInfo.TableSpace, ixInfo.Predicate, StringUtils.DictionaryToString(ixInfo.StorageOptions), string.Empty);

                                    // The column rows keep each index column's position, sort
                                    // direction and whether it is an included column rather than a
                                    // key column.
                                    foreach (PKColumnInfo ixColumn in ixInfo.Columns)
                                    {
                                        this.IndexColumns.AddIndexColumnsRow(ixRow, ixColumn.Sequence, ixColumn.ColumnName, ixColumn.IsDescending, ixColumn.IsIncluded);
                                    }
                                }
                            }

                            // checks
                            if (tableChecks != null)
                            {
                                foreach (CheckConstraintInfo checkInfo in tableChecks)
                                {
                                    this.Checks.AddChecksRow(tRow, checkInfo.Name, checkInfo.Description, checkInfo.Definition);
                                }
                            }

                            // Triggers
                            if (tableTriggers != null)
                            {
                                foreach (TriggerInfo triggerInfo in tableTriggers)
                                {
                                    // Actions are joined with commas; for example, INSERT and
                                    // UPDATE are stored as "INSERT,UPDATE". The stored flag is the
                                    // inverse of IsEnabled, so true means the trigger is disabled.
                                    this.Triggers.AddTriggersRow(tRow, triggerInfo.Owner, triggerInfo.Name, triggerInfo.When, triggerInfo.IsNotForReplication,
                                        triggerInfo.Body, triggerInfo.Description, string.Join(",", triggerInfo.Actions.ToArray()), !triggerInfo.IsEnabled,
                                        triggerInfo.ForEachRow, triggerInfo.FunctionName, triggerInfo.Schema);
                                }
                            }
                        }
                        else
                        {
                            // попытка получить таблицу без колонок или нет прав
                            string msg = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", tableInfo.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem));
                            // Passing null for the warnings list skips collecting the message, but
                            // the message is still logged.
                            if (warnings != null)
                                warnings.Add(msg);

                            Utilities.Log.warn(msg);
                        }

                        // partitions
                        if(tableInfo.Partitions != null && tableInfo.Partitions.Partition != null
                            && tableInfo.Partitions.Partition.Rules != null && tableInfo.Partitions.Partition.Rules.Count > 0)
                        {
                            // Partition rows are added only when the main partition has at least
                            // one rule. It is passed with a null partition row, and
                            // AddTablePartitionFromEntities receives the table row.
                            TablePartition mainPartition = tableInfo.Partitions.Partition;
                            TablePartitionsRow partRow = null;
                            AddTablePartitionFromEntities(tRow, mainPartition, partRow);
                        }
                    }
                }


                // views
                if (viewsToAdd != null && viewDefinitions != null)
                {
                    // Views are processed only when both the list and the definitions dictionary
                    // are non-null.
                    foreach (DBObjectInfo viewInfo in viewsToAdd)
                    {
                        ViewInfo definition = viewDefinitions.ContainsKey(viewInfo.ID) ? viewDefinitions[viewInfo.ID] : null;
                        // A view whose ID has no definition entry is left out entirely, along with
                        // its indexes and triggers.
                        if (definition != null)
                        {
                            DBSchemaDataSet.ViewsRow tViewRow = this.Views.AddViewsRow(viewInfo.ID, dbRow, viewInfo.Owner, viewInfo.Name, viewInfo.Description, definition.Definition, viewInfo.Schema);

                            // View indexes and triggers share the same ID-keyed dictionaries as
                            // tables, so view IDs and table IDs are expected not to collide.
                            List<IndexInfo> viewIX = indexes.ContainsKey(viewInfo.ID) ? indexes[viewInfo.ID] : null;
                            List<TriggerInfo> viewTriggers = triggers.ContainsKey(viewInfo.ID) ? triggers[viewInfo.ID] : null;

                            // indexes
                            if (viewIX != null)
                            {
                                foreach (IndexInfo ixInfo in viewIX)
                                {
                                    // View index rows record fewer attributes than table index
                                    // rows: no algorithm, tablespace, predicate or storage
                                    // options.
                                    DBSchemaDataSet.ViewIndexesRow ixRow = this.ViewIndexes.AddViewIndexesRow(tViewRow, ixInfo.Name, ixInfo.IsUnique, ixInfo.IsClustered,
                                        ixInfo.Description, string.Empty);

                                    foreach (PKColumnInfo ixColumn in ixInfo.Columns)
                                    {
                                        this.ViewIndexColumns.AddViewIndexColumnsRow(ixRow, ixColumn.Sequence, ixColumn.ColumnName, ixColumn.IsDescending, ixColumn.IsIncluded);
                                    }
                                }
                            }

                            // Triggers
                            if (viewTriggers != null)
                            {
                                foreach (TriggerInfo triggerInfo in viewTriggers)
                                {
                                    // View trigger rows carry no enabled flag, row-level flag or
                                    // function name, unlike table trigger rows.
                                    this.ViewTriggers.AddViewTriggersRow(tViewRow, triggerInfo.Owner, triggerInfo.Name, triggerInfo.When, triggerInfo.IsNotForReplication,
                                        triggerInfo.Body, triggerInfo.Description, string.Join(",", triggerInfo.Actions.ToArray()), triggerInfo.Schema);
                                }
                            }
                        }

                    }
                }

                // materlized views
                if (matViewsToAdd != null && matViewDefinitions != null)
                {
                    foreach (DBObjectInfo viewInfo in matViewsToAdd)
                    {
                        ViewInfo definition = matViewDefinitions.ContainsKey(viewInfo.ID) ? matViewDefinitions[viewInfo.ID] : null;
                        if (definition != null)
                        {
                            // The schema stored here comes from the definition object, whereas
                            // plain views take their schema from the list entry.
                            this.MaterializedViews.AddMaterializedViewsRow(viewInfo.ID, dbRow, viewInfo.Owner, viewInfo.Name, viewInfo.Description, definition.Definition, definition.Schema);
                        }
                    }
                }

                // external tables
                if (extTablesToAdd != null && extTableOptions != null)
                {
                    foreach (DBObjectInfo toAdd in extTablesToAdd)
                    {
                        // The options object in the dictionary is either the Netezza or the
                        // Greenplum kind. Entries without options are skipped.
                        ExtTableInfo exTableInfoOld = extTableOptions.ContainsKey(toAdd.ID) ? extTableOptions[toAdd.ID] : null;
                        if (exTableInfoOld != null)
                        {
                            // The external-table row holds both option sets, so both objects are
                            // needed here: one comes from the loaded options and the other is
                            // filled with defaults.
                            ExtTableInfoNetezza eTableInfo = null;
                            ExtTableInfoGreenplum eTableNzInfo = null;
                            LoadDataParams lp = new LoadDataParams();
                            // When the loaded options are the Netezza kind, the Greenplum-side
                            // fields are filled from a new LoadDataParams.
                            if (exTableInfoOld is ExtTableInfoNetezza)
                            {
                                eTableInfo = (ExtTableInfoNetezza)exTableInfoOld;
                                eTableNzInfo = new ExtTableInfoGreenplum(toAdd.ID, toAdd.Name, lp.Format, lp.Locations, lp.FormatOptions, lp.Command, lp.RejectLimit, lp.RejectLimitInRows, lp.ErrTableName, lp.ErrTableSchema, lp.CharEncoding, lp.IsWritable);
                            }
                            else
                            {
                                eTableNzInfo = (ExtTableInfoGreenplum)exTableInfoOld;
                                // Otherwise the options are cast to the Greenplum kind, which
                                // throws if they are some other ExtTableInfo type, and the
                                // Netezza-side fields are filled from the LoadDataParams defaults.
                                eTableInfo = new ExtTableInfoNetezza(toAdd.ID, toAdd.Name, string.Empty, lp.MaxErrors,
                                    lp.Delimiter, string.Empty, lp.DateStyle, string.Empty, lp.QuotedValue, lp.NullValue, "\\", lp.CrInString, lp.TruncString,
                                    lp.DateDelim, lp.TimeStyle, lp.TimeDelim, lp.BoolStyle, lp.CtrlChars, lp.LogDir, lp.MaxRows,
                                    lp.RequireQuotes, lp.IgnoreZero, lp.TimeExtraZeros, lp.Y2Base, false, lp.Format, false, lp.Encoding, string.Empty,
                                    lp.SocketBufSize, lp.AdjustDistZeroInt, lp.SkipRows);
                            }

                            List<ColumnInfo> tableColumns = columns.ContainsKey(toAdd.ID) ? columns[toAdd.ID] : null;
                            // The Greenplum locations list is flattened with
                            // StringUtils.ListToString; all other values are copied field by
                            // field.
                            DBSchemaDataSet.ExtTablesRow extRow = this.ExtTables.AddExtTablesRow(toAdd.ID, dbRow, toAdd.Owner, toAdd.Name, toAdd.Description,
                                eTableInfo.DataObject, eTableInfo.MaxErrors, eTableInfo.Delimiter, eTableInfo.RejectFile, eTableInfo.DateStyle,
                                eTableInfo.CodeSet, eTableInfo.QuotedValue, eTableInfo.NullValue, eTableInfo.Escape, eTableInfo.CrInString, eTableInfo.TruncString,
                                eTableInfo.DateDelim, eTableInfo.TimeStyle, eTableInfo.TimeDelim, eTableInfo.BoolStyle, eTableInfo.CtrlChars,
                                eTableInfo.LogDir, eTableInfo.MaxRows, eTableInfo.RequireQuotes, eTableInfo.IgnoreZero, eTableInfo.TimeExtraZeros, eTableInfo.Y2Base,
                                eTableInfo.FillRecord, eTableInfo.Format, eTableInfo.Compress, eTableInfo.Encoding, eTableInfo.RemoteSource,
                                eTableInfo.SocketBufSize, eTableInfo.AdjustDistZeroInt, eTableInfo.SkipRows, toAdd.Schema,
                                StringUtils.ListToString(eTableNzInfo.Locations), eTableNzInfo.FormatOptions, eTableNzInfo.Command,
                                eTableNzInfo.RejectLimit, eTableNzInfo.RejectLimitInRows, eTableNzInfo.ErrTableSchema, eTableNzInfo.ErrTableName,
                                eTableNzInfo.IsWritable, eTableNzInfo.Encoding);

                            // External table columns store only position, name, type, nullability
                            // and default, with no description, PK sequence or options.
                            if (tableColumns != null)
                            foreach (ColumnInfo colInfo in tableColumns)
                            {

                                this.ExtTableColumns.AddExtTableColumnsRow(extRow, colInfo.AttNumber,
                                        colInfo.Name, colInfo.Type, colInfo.IsNotNull, colInfo.DefaultValue);
                            }
                            // no constraints and options in external tables
                        }
                    }
                }

                // sequences
                if (sequencesToAdd != null && sequencesToAdd.Count > 0)
                {
                    // Sequences need no definitions dictionary, so every list entry is added
                    // directly.
                    foreach (SequenceInfo sqInfo in sequencesToAdd)
                    {
                        this.Sequences.AddSequencesRow(sqInfo.ID, dbRow, sqInfo.Owner, sqInfo.Name, sqInfo.Description,
                            sqInfo.StartWith, sqInfo.IncrementBy, sqInfo.MinValue, sqInfo.MaxValue, sqInfo.Cycle,sqInfo.DataTypeName, 
                            sqInfo.Schema, sqInfo.CacheCount, sqInfo.DependsOnSchema, sqInfo.DependsOnTable, sqInfo.DependsOnColumn);
                    }
                }

                // SPs
                if (spsToAdd != null && spsDefinitions != null)
                {
                    foreach (ProcedureInfo spInfo in spsToAdd)
                    {
                        // The list entry supplies only the ID; every stored value, including the
                        // ID, is taken from the definition object.
                        ProcedureInfo spDef = spsDefinitions.ContainsKey(spInfo.ID) ? spsDefinitions[spInfo.ID] : null;
                        if (spDef != null)
                        {
                            this.SPs.AddSPsRow(spDef.ID, dbRow, spDef.Owner, spDef.Name, spDef.Description, spDef.Result, spDef.NumArgs,
                                spDef.Arguments, spDef.Signature, spDef.Body, spDef.ExecAsOwner, spDef.Schema);
                        }
                    }
                }

                // scalar functions
                if (scalarFunctionsToAdd != null && scalarFunctionsDefinitions != null)
                {
                    foreach (ProcedureInfo spInfo in scalarFunctionsToAdd)
                    {
                        ProcedureInfo fncDef = scalarFunctionsDefinitions.ContainsKey(spInfo.ID) ? scalarFunctionsDefinitions[spInfo.ID] : null;
                        if (fncDef != null)
                        {
                            // Scalar function rows are not given an ID.
                            this.ScalarFunctions.AddScalarFunctionsRow(dbRow, fncDef.Owner, fncDef.Name, fncDef.Description, fncDef.Result, fncDef.NumArgs,
                                fncDef.Arguments, fncDef.Signature, fncDef.Body, fncDef.Schema);
                        }
                    }
                }

                // table functions
                if (tableFunctionsToAdd != null && tableFunctionsDefinitions != null)
                {
                    foreach (ProcedureInfo spInfo in tableFunctionsToAdd)
                    {
                        ProcedureInfo fncDef = tableFunctionsDefinitions.ContainsKey(spInfo.ID) ? tableFunctionsDefinitions[spInfo.ID] : null;
                        if (fncDef != null)
                        {
                            // Table function rows store no Result value, unlike scalar functions
                            // and procedures.
                            this.TableFunctions.AddTableFunctionsRow(dbRow, fncDef.Owner, fncDef.Name, fncDef.Description, fncDef.NumArgs,
                                fncDef.Arguments, fncDef.Signature, fncDef.Body, fncDef.Schema);
                        }
                    }
                }

                // dictionaries
                if (dictionaries != null)
                {
                    foreach (DictionaryInfo dInfo in dictionaries)
                    {
                        // Dictionaries without data produce no row.
                        if (dInfo.Data != null)
                        {
                            using (System.IO.TextWriter tw = new System.IO.StringWriter())
                            {
                                // The data is written with its schema, so the stored XML string
                                // keeps the column definitions along with the values.
                                dInfo.Data.WriteXml(tw, XmlWriteMode.WriteSchema);
                                Dictionaries.AddDictionariesRow(dInfo.ID, dbRow, dInfo.Owner, dInfo.Name, tw.ToString(), dInfo.Schema);
                            }
                        }
                    }
                }

                // Synonyms
                if(synonyms != null)
                {
                    // Synonym IDs are generated here, starting at 1, instead of being taken from
                    // the entities.
                    long synonymIndex = 1;
                    foreach(SynonymInfo synInfo in synonyms)
                    {
                        // Only synonyms with a referenced table are added, and the counter moves
                        // only for those. For example, three synonyms where the second has no
                        // RefTable get IDs 1 and 2.
                        if(!string.IsNullOrEmpty(synInfo.RefTable))
                            Synonyms.AddSynonymsRow(synonymIndex++, dbRow, synInfo.Owner, synInfo.Name, synInfo.Description, 
                                synInfo.RefDB, synInfo.RefOwner, synInfo.RefTable, synInfo.Schema);
                    }
                }

                // UDFs
                if (udfsToAdd != null && udfDefinitions != null)
                {
                    foreach (UDFInfo uInfo in udfsToAdd)
                    {
                        // The lookup key is the ID read through a cast to LibraryInfo. As with the
                        // other object kinds, the stored values come from the definition object,
                        // not the list entry.
                        UDFInfo fncDef = udfDefinitions.ContainsKey(((LibraryInfo)uInfo).ID) ? udfDefinitions[((LibraryInfo)uInfo).ID] : null;
                        if (fncDef != null)
                        {
                            this.Functions.AddFunctionsRow(dbRow, fncDef.Owner, fncDef.Schema, fncDef.Name, fncDef.Language, fncDef.Body,
                                fncDef.Description, fncDef.Result, fncDef.Arguments,
                                fncDef.ReturnsNullOnNullInput, fncDef.Deterministic, fncDef.ExternalName, fncDef.ReturnsSet,
                                fncDef.Volatile, fncDef.Signature, fncDef.NumArgs, fncDef.Dependencies);
                        }
                    }
                }
                
                // UDAs
                if (udasToAdd != null && udaDefinitions != null)
                {
                    foreach (AggregateInfo uInfo in udasToAdd)
                    {
                        AggregateInfo fncDef = udaDefinitions.ContainsKey(((LibraryInfo)uInfo).ID) ? udaDefinitions[((LibraryInfo)uInfo).ID] : null;
                        if (fncDef != null)
                        {
                            // Aggregate rows store the same fields as function rows, followed by
                            // the state, transition, final-function and type fields specific to
                            // aggregates.
                            this.Aggregates.AddAggregatesRow(dbRow, fncDef.Owner, fncDef.Schema, fncDef.Name, fncDef.Language, fncDef.Body,
                                fncDef.Description, fncDef.Result, fncDef.Arguments,
                                fncDef.ReturnsNullOnNullInput, fncDef.Deterministic, fncDef.ExternalName, fncDef.ReturnsSet,
                                fncDef.Volatile, fncDef.Signature, fncDef.NumArgs, fncDef.Dependencies,
                                fncDef.SFunc, fncDef.SType, fncDef.PreFunc, fncDef.FinalFunc, fncDef.InitCond, fncDef.SortOp, fncDef.BaseType, 
                                fncDef.AggrFunctionType, fncDef.TransType, fncDef.StateType, fncDef.AggType, fncDef.ReturnType);
                        }
                    }
                }

                // Window Functions
                if (windowFunctionsToAdd != null && windowFunctionDefinitions != null)
                {
                    foreach (UDFInfo uInfo in windowFunctionsToAdd)
                    {
                        // Window functions are stored with exactly the same fields as UDFs, but in
                        // their own table.
                        UDFInfo fncDef = windowFunctionDefinitions.ContainsKey(((LibraryInfo)uInfo).ID) ? windowFunctionDefinitions[((LibraryInfo)uInfo).ID] : null;
                        if (fncDef != null)
                        {
                            this.WindowFunctions.AddWindowFunctionsRow(dbRow, fncDef.Owner, fncDef.Schema, fncDef.Name, fncDef.Language, fncDef.Body,
                                fncDef.Description, fncDef.Result, fncDef.Arguments,
                                fncDef.ReturnsNullOnNullInput, fncDef.Deterministic, fncDef.ExternalName, fncDef.ReturnsSet,
                                fncDef.Volatile, fncDef.Signature, fncDef.NumArgs, fncDef.Dependencies);
                        }
                    }
                }
            }
            finally
            {
                // Runs after a normal finish or after an exception, closing the load started by
                // BeginLoadData.
                this.EndLoadData();
            }
        }

    }

}
