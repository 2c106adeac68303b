/*
 * Copies externally supplied scriptable entity lists into this typed dataset's tables. One
 * database row is created first, and every table, view, materialized view, sequence and synonym
 * row added afterwards points back at it. Each table also brings its columns, foreign keys, unique
 * constraints, indexes and checks, numbered by ordinal. A recursive pair of helpers turns a table
 * partition entity into partition and rule rows, following the first real partition's first
 * sub-partition one level at a time. Two helpers split a table inheritance entry into schema and
 * name and can build a qualified name from it.
 */
namespace Nordemex.MPP.Data {
    using System;
    using System.Collections.Generic;
    using System.Data;

    public partial class DBSchemaDataSet : DataSet {

        /// <summary>
        /// Adds one TablePartitions row for this partition level, then its rules, then recurses
        /// into the next level with this row as parent. For example, a range partition whose first
        /// rule has a sub-partition yields two TablePartitions rows, the second linked to the
        /// first.
        /// </summary>
        private void AddTablePartitionFromEntities(TablesRow table, Nordemex.MPP.Common.SchemaEntities.TablePartition partition, TablePartitionsRow parentRow) {
            Nordemex.MPP.Common.SchemaEntities.PartitionRule firstRule =
                partition.FirstRealPartition;

            // With no real partition nothing is added for this level or any level below it: no
            // partition row, no default rule and no recursion.
            if (firstRule != null) {
                // The partition type and level come from the first real rule, and the partition's
                // columns are flattened into one string by ListToString.
                TablePartitionsRow thisPartitionRow =
                    TablePartitions.AddTablePartitionsRow(table, parentRow,
                        (int)firstRule.Type, Nordemex.MPP.Common.StringUtils.ListToString(
                            partition.Columns), (int)firstRule.Level);

                // add real partition
                AddTablePartitionRuleFromEntities(firstRule, partition, thisPartitionRow);

                // add default partition
                Nordemex.MPP.Common.SchemaEntities.PartitionRule defRule =
                    partition.DefaultPartition;
                // The default rule may be null; the helper ignores a null rule, so a partition
                // without a default adds no row here.
                AddTablePartitionRuleFromEntities(defRule, partition, thisPartitionRow);

                // Only the first sub-partition of the first rule is followed, and recursion stops
                // at the first level that has none.
                if (firstRule.SubPartitions != null && firstRule.SubPartitions.Count > 0) {
                    AddTablePartitionFromEntities(table, firstRule.SubPartitions[0], thisPartitionRow);
                }
            }
        }

        /// <summary>
        /// Adds PartitionRules rows under thisPartitionRow. A default rule adds exactly one row.
        /// Otherwise the rule's Type only selects which of the partition's collections to copy:
        /// every entry of Ranges or of ListValues becomes its own row. Any other type adds nothing.
        /// </summary>
        private void AddTablePartitionRuleFromEntities(Nordemex.MPP.Common.SchemaEntities.PartitionRule rule,
                Nordemex.MPP.Common.SchemaEntities.TablePartition partition, TablePartitionsRow thisPartitionRow) {
            if (rule != null) {
                if (rule.IsDefault) {
                    // The fixed trailing arguments fill the range and list fields with
                    // placeholders: empty start, start-included true, empty end, end-included
                    // false, empty interval and empty values.
                    PartitionRules.AddPartitionRulesRow(thisPartitionRow,
                        rule.PartitionName,
                        rule.IsDefault,
                        rule.IsTemplate,
                        rule.TableSpace,
                        Nordemex.MPP.Common.StringUtils.DictionaryToString(rule.StorageOptions),
                        String.Empty, true, String.Empty, false, String.Empty, String.Empty);
                }
                else {
                    switch (rule.Type) {
                        case Nordemex.MPP.Common.SchemaEntities.PartitionType.Range:
                            List<Nordemex.MPP.Common.SchemaEntities.PartitionRange> ranges = partition.Ranges;
                            foreach (Nordemex.MPP.Common.SchemaEntities.PartitionRange range in ranges) {
                                // Range bounds and their inclusion flags are copied as given; the
                                // list values field is left empty.
                                PartitionRules.AddPartitionRulesRow(thisPartitionRow,
                                    range.PartitionName,
                                    range.IsDefault,
                                    range.IsTemplate,
                                    range.TableSpace,
                                    Nordemex.MPP.Common.StringUtils.DictionaryToString(range.StorageOptions),
                                    range.RangeStart,
                                    range.RangeStartIncluded,
                                    range.RangeEnd,
                                    range.RangeEndIncluded,
                                    range.Interval,
                                    String.Empty);
                            }
                            break;

                        case Nordemex.MPP.Common.SchemaEntities.PartitionType.List:
                            List<Nordemex.MPP.Common.SchemaEntities.PartitionList> lists = partition.ListValues;
                            foreach (Nordemex.MPP.Common.SchemaEntities.PartitionList list in lists) {
                                // The list's values go into the last field, while the range fields
                                // get the same placeholders as the default row.
                                PartitionRules.AddPartitionRulesRow(thisPartitionRow,
                                    list.PartitionName,
                                    list.IsDefault,
                                    list.IsTemplate,
                                    list.TableSpace,
                                    Nordemex.MPP.Common.StringUtils.DictionaryToString(list.StorageOptions),
                                    String.Empty, true, String.Empty, false, String.Empty,
                                    list.Values);
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each list may be null and is then skipped. Entries are cast to the concrete entity type
        /// for their list, so an entry of another type throws InvalidCastException partway through;
        /// EndLoadData still runs, and rows already added stay in the dataset.
        /// </summary>
        public void AssignFromForeignDataEntities(
            VALRILIN.Generators.Base.ScriptableEntityList tablesToAdd,
            VALRILIN.Generators.Base.ScriptableEntityList viewsToAdd,
            VALRILIN.Generators.Base.ScriptableEntityList matViewsToAdd,
            VALRILIN.Generators.Base.ScriptableEntityList sequencesToAdd,
            VALRILIN.Generators.Base.ScriptableEntityList synonymsToAdd) {

            // Paired with EndLoadData in the finally block so the end call runs even if an add
            // throws.
            BeginLoadData();
            try {

                // The single database row gets id 1 and fixed name strings; provider type and the
                // case flags come from this dataset's own properties.
                DatabasesRow dbRow = Databases.AddDatabasesRow(1,
                    "ADMIN", 
                    "CONVERTED", String.Empty, String.Empty, String.Empty,
                    (int)ProviderType, IsLowerCaseSystem, IsCaseSensitiveSystem);

                if (tablesToAdd != null) {
                    foreach (VALRILIN.Generators.Base.ScriptableEntity entity in tablesToAdd) {
                        VALRILIN.Generators.Base.ScriptableEntityTable table = (VALRILIN.Generators.Base.ScriptableEntityTable)entity;
                        // The entity's ID is used as the row key, and the remaining text fields
                        // are filled with empty strings.
                        TablesRow tableRow = _Tables.AddTablesRow(
                            table.ID, dbRow, table.Owner, table.Name, table.Description,
                            table.PkName, String.Empty, String.Empty, table.Schema, String.Empty,
                            String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, false);

                        // Column ordinals start at 1 for every table. Nullable is inverted before
                        // it is stored, and the two -1 values and the empty string are fixed for
                        // each column.
                        int ordinal = 1;
                        foreach (VALRILIN.Generators.Base.ScriptableColumn column in table.Columns) {
                            TableColumns.AddTableColumnsRow(tableRow, ordinal++,
                                column.Name, column.TargetType, column.Nullable == false, column.TargetDefault, column.Description,
                                column.DistribOnIndex, column.PkIndex, column.OrganizeOnIndex, column.IsAutoincrement,
                                -1, -1, String.Empty);
                        }

                        if (table.FKs != null) {
                            foreach (VALRILIN.Generators.Base.ScriptableFKInfo fk in table.FKs) {
                                // A foreign key is added only when it has at least one column and
                                // the key and referenced column counts match; otherwise it is
                                // skipped with no error.
                                if (fk.FkColumns.Count > 0 && fk.PkColumns.Count == fk.FkColumns.Count) {
                                    // The first column pair is stored on the FK row itself, and
                                    // the referenced database name is taken from the single
                                    // database row.
                                    FKsRow fkRow = FKs.AddFKsRow(tableRow, fk.FkName, fk.FkColumns[0].Name,
                                        dbRow.Name, fk.PkTable.Owner, fk.PkTable.Name, fk.PkColumns[0].Name,
                                        fk.OnUpdate, fk.OnDelete, String.Empty, fk.Deferrable, fk.Deferred, fk.Description);

                                    // The remaining column pairs go to FKMore, numbered from 1.
                                    // For example, a three-column key puts pair 0 on the FK row
                                    // and pairs 1 and 2 in FKMore.
                                    for (ordinal = 1; ordinal < fk.PkColumns.Count; ordinal++) {
                                        FKMore.AddFKMoreRow(fkRow, ordinal, fk.PkColumns[ordinal].Name, fk.FkColumns[ordinal].Name);
                                    }
                                }
                            }
                        }

                        if (table.UKs != null) {
                            foreach (VALRILIN.Generators.Base.ScriptableUKInfo uk in table.UKs) {
                                UniqueConstraintsRow ukRow = UniqueConstraints.AddUniqueConstraintsRow(
                                    tableRow, uk.Name, String.Empty, String.Empty, uk.Description, String.Empty, String.Empty, String.Empty);

                                // The ordinal variable was reused by the foreign key loop, so it
                                // is reset to 1 before each constraint's columns.
                                ordinal = 1;
                                foreach (VALRILIN.Generators.Base.ScriptableColumn column in uk.Columns) {
                                    UniqueConstraintColumns.AddUniqueConstraintColumnsRow(ukRow, ordinal++, column.Name);
                                }
                            }
                        }

                        if (table.Indexes != null) {
                            foreach (VALRILIN.Generators.Base.ScriptableIndexInfo index in table.Indexes) {
                                // Storage options are flattened into one string by
                                // DictionaryToString.
                                IndexesRow ixRow = Indexes.AddIndexesRow(tableRow, index.Name, index.IsUnique, index.IsClustered,
                                    index.Description, index.Algorithm, index.TableSpace,
                                    index.Predicate, Nordemex.MPP.Common.StringUtils.DictionaryToString(
                                        index.StorageOptions), String.Empty);

                                // Reset again so each index numbers its columns from 1.
                                ordinal = 1;
                                foreach (VALRILIN.Generators.Base.ScriptableColumn column in index.Columns) {
                                    // Both flags are always false for index columns built here.
                                    IndexColumns.AddIndexColumnsRow(ixRow, ordinal++, column.Name, false, false);
                                }
                            }
                        }
                        
                        if (table.Checks != null) {
                            foreach (VALRILIN.Generators.Base.ScriptableCheckInfo check in table.Checks) {
                                Checks.AddChecksRow(
                                    tableRow, check.Name, check.Description, check.Definition);
                            }
                        }
                    }
                }

                if (viewsToAdd != null) {
                    foreach (VALRILIN.Generators.Base.ScriptableEntity entity in viewsToAdd) {
                        VALRILIN.Generators.Base.ScriptableEntityView view = (VALRILIN.Generators.Base.ScriptableEntityView)entity;
                        Views.AddViewsRow(view.ID, dbRow, view.Owner, view.Name, view.Description, view.Definition, view.Schema);
                    }
                }

                // Materialized views are cast to the same view entity type as plain views but land
                // in their own table.
                if (matViewsToAdd != null) {
                    foreach (VALRILIN.Generators.Base.ScriptableEntity entity in matViewsToAdd) {
                        VALRILIN.Generators.Base.ScriptableEntityView view = (VALRILIN.Generators.Base.ScriptableEntityView)entity;
                        MaterializedViews.AddMaterializedViewsRow(view.ID, dbRow, view.Owner, view.Name, view.Description, view.Definition, view.Schema);
                    }
                }

                // The Count check only skips the loop early; an empty list would add nothing
                // anyway.
                if (sequencesToAdd != null && sequencesToAdd.Count > 0) {
                    foreach (VALRILIN.Generators.Base.ScriptableEntity entity in sequencesToAdd) {
                        VALRILIN.Generators.Base.ScriptableEntitySequence seq = (VALRILIN.Generators.Base.ScriptableEntitySequence)entity;
                        // The constant 1 is converted to a 64-bit value to match that field's
                        // type.
                        Sequences.AddSequencesRow(
                            seq.ID, dbRow, seq.Owner, seq.Name, seq.Description,
                            seq.StartWith, seq.IncrementBy, seq.MinValue, seq.MaxValue, seq.Cycle, seq.TargetDataTypeName, seq.Schema, 
                            Convert.ToInt64(1),
                            String.Empty, String.Empty, String.Empty);
                    }
                }

                if (synonymsToAdd != null) {
                    foreach (VALRILIN.Generators.Base.ScriptableEntity entity in synonymsToAdd) {
                        VALRILIN.Generators.Base.ScriptableEntitySynonym synonym = (VALRILIN.Generators.Base.ScriptableEntitySynonym)entity;
                        string db = String.Empty, schema = String.Empty, name = String.Empty;
                        // Splits the referenced object name into database, schema and name parts,
                        // which are stored as separate fields of the synonym row.
                        Nordemex.MPP.Common.SqlUtils.ReadIdentifierFromStringReverse(synonym.RefObjectName, out db, out schema, out name);
                        Synonyms.AddSynonymsRow(synonym.ID, dbRow, synonym.Owner, synonym.Name, synonym.Description,
                            db, schema, name, synonym.Schema);
                    }
                }

            }
            finally {
                EndLoadData();
            }
        }

        /// <summary>
        /// Clears the list only when it is not null, so a missing collection is not an error; the
        /// dictionary overload below follows the same rule.
        /// </summary>
        private void ClearCollection(System.Collections.IList collection) {
            if (collection != null) {
                collection.Clear();
            }
        }

        private void ClearCollection(System.Collections.IDictionary collection) {
            if (collection != null) {
                collection.Clear();
            }
        }

        /// <summary>
        /// Split is limited to two items, so only the first separator counts: a line "a" sep "b"
        /// sep "c" gives schema "a" and name "b" sep "c". Without any separator it returns false
        /// and both outputs are empty strings. A null line throws.
        /// </summary>
        public static bool SplitTableInheritanceItem(string line, out string schema, out string name) {
            string[] items = line.Split(InneritanceSplitter, 2, StringSplitOptions.None);
            bool OK = (items != null) && (items.Length > 1);

            schema = String.Empty;
            name = String.Empty;

            if (OK) {
                schema = items[0];
                name = items[1];
            }
            return (OK);
        }

        /// <summary>
        /// Returns an empty string when the line has no separator. Otherwise it returns the name
        /// qualified by GetQualifiedName with this dataset's case flags, passing an empty schema
        /// when includeSchema is false.
        /// </summary>
        public String SplitTableInheritanceItem(string line, bool includeSchema) {
            string schema = String.Empty;
            string name = String.Empty;
            string result = String.Empty;

            bool OK = SplitTableInheritanceItem(line, out schema, out name);

            if (OK) {
                result = Nordemex.MPP.Common.SqlUtils.GetQualifiedName(includeSchema ? schema : String.Empty, (String)name,
                    false, IsLowerCaseSystem, IsCaseSensitiveSystem);
            }
            return result;
        }
    }
}
