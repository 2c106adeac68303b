/*
 * Builds PostgreSQL DDL text for table and column comments, primary, foreign and unique keys,
 * partition clauses, views, user functions and aggregates. Methods that take a StringBuilder
 * append to the caller's buffer, while the ones that return a string build their own and pass it
 * to OnScriptCreated at the Creation stage before writing and at the Completion stage after.
 * Plural key methods loop over their singular counterparts, and the partition methods recurse by
 * level and share GetWithOptionsDDL for WITH and TABLESPACE clauses. The server Features value,
 * checked through ServerFeatureEvaluator, decides whether tablespace and partition clauses are
 * written at all. Descriptions go between single quotes after passing through
 * SqlUtils.DoubleStringQuotes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Text;
using System.Threading;
using Npgsql;
using System.Linq;

namespace Nordemex.MPP.PostgreSQL {
    public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Utility methods

        /// <summary>
        /// Appends one COMMENT ON TABLE statement and one COMMENT ON COLUMN statement per described
        /// column, each on its own line. There is no scriptComments flag here, so text is written
        /// whenever a description is non-empty. A null column list writes only the table comment,
        /// if there is one.
        /// </summary>
        protected void GetTableCommentsDDL(StringBuilder sb, DBObjectInfo table, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (!string.IsNullOrEmpty(table.Description))
            {
                sb.AppendFormat(
                    "COMMENT ON TABLE {0} IS '{1}';",
                    ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.DoubleStringQuotes(table.Description))
                    .AppendLine();
            }
            // Columns with an empty or null description are skipped, so a table with three columns
            // of which only one is described gives just one COMMENT ON COLUMN line.
            if (columns != null)
                for (int colIdx = 0; colIdx < columns.Count; ++colIdx)
                    if (!string.IsNullOrEmpty(columns[colIdx].Description))
                    {
                        // The column name goes through GetQuotedIdentifier on its own and is
                        // joined to the formatted table name with a dot, so the owner prefix comes
                        // only from the table part.
                        sb.AppendFormat(
                            "COMMENT ON COLUMN {0}.{1} IS '{2}';",
                            ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                            SqlUtils.GetQuotedIdentifier(columns[colIdx].Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                            SqlUtils.DoubleStringQuotes(columns[colIdx].Description))
                            .AppendLine();
                    }
        }
        /// <summary>
        /// Writes one ALTER TABLE ... ADD CONSTRAINT ... PRIMARY KEY statement from the whole list.
        /// Each entry is one key column in list order. The constraint name, index tablespace,
        /// options and description are all read from the first entry. A null or empty list writes
        /// nothing, not even the leading blank line.
        /// </summary>
        public virtual void GetPrimaryKeyDDL(StringBuilder sb, DBObjectInfo table, List<PKColumnInfo> pKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool pkIsEmpty = pKeys == null || pKeys.Count == 0;
            if (!pkIsEmpty)
            {
                sb.AppendLine();
                sb.AppendFormat(
                    "ALTER TABLE {0}",
                    ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                    .AppendLine();
                sb.AppendFormat(
                    "ADD CONSTRAINT {0}",
                    SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                    .AppendLine();
                sb.Append("PRIMARY KEY (");
                // The separator is added only before the last index, so the keys id and code give
                // "PRIMARY KEY (id, code)" with no trailing comma.
                for (int colIdx = 0; colIdx < pKeys.Count; ++colIdx)
                {
                    PKColumnInfo colInfo = pKeys[colIdx];
                    sb.Append(SqlUtils.GetQuotedIdentifier(colInfo.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                    if (colIdx < pKeys.Count - 1)
                        sb.Append(", ");
                }
                sb.Append(")");
                // The tablespace clause needs both a non-empty value on the first entry and server
                // support. AppendLine("\t") ends the current line with a tab, so USING INDEX
                // TABLESPACE starts a new line.
                if (!string.IsNullOrEmpty(pKeys[0].TableSpace)
                    && ServerFeatureEvaluator.Supports(Features, ServerFeatures.SupportsTableSpaceDesignate))
                {
                    sb.AppendLine("\t").AppendFormat(
                        "USING INDEX TABLESPACE {0}",
                        SqlUtils.GetQuotedIdentifier(pKeys[0].TableSpace, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                }
                // An empty tablespace and indent false are passed, so only a WITH clause can come
                // from this call. The tablespace was handled above as USING INDEX TABLESPACE.
                GetWithOptionsDDL(sb, pKeys[0].Options, string.Empty, false, isLowerCaseSystem, isCaseSensitiveSystem);
                // The semicolon comes after any WITH clause so that the options stay part of the
                // same statement. The extra blank line separates it from what follows.
                sb.AppendLine(";")
                    .AppendLine();
                if (scriptComments && !string.IsNullOrEmpty(pKeys[0].Description))
                {
                    // The placeholders are out of order on purpose: {0} is the constraint name,
                    // {2} the table and {1} the quoted description.
                    sb.AppendFormat(
                        "COMMENT ON CONSTRAINT {0} ON {2} IS '{1}';",
                        SqlUtils.GetQuotedIdentifier(pKeys[0].PkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                        SqlUtils.DoubleStringQuotes(pKeys[0].Description),
                        ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                            .AppendLine();
                }
            }
        }
        /// <summary>
        /// Writes one ALTER TABLE ... ADD CONSTRAINT ... FOREIGN KEY ... REFERENCES statement, plus
        /// an optional COMMENT ON CONSTRAINT, using the same table name in both.
        /// </summary>
        protected virtual void GetForeignKeyDDL(StringBuilder sb, DBObjectInfo table, FKInfo fk, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            string tableName = ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // When the table being scripted is only the referenced side, the statement has to
            // target the referencing table instead. For example, with table.ID 5, PkTableID 5 and
            // FkTableID 9, the name is rebuilt from FkOwner and FkTable. A self-reference, where
            // both IDs equal 5, keeps the formatted name. With scriptOwner false, an empty owner
            // is passed, so no schema prefix is written.
            if (table.ID == fk.PkTableID && table.ID != fk.FkTableID)
                tableName = SqlUtils.GetQualifiedName(scriptOwner ? fk.FkOwner : string.Empty, fk.FkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.AppendFormat("ALTER TABLE {0}", tableName).AppendLine();
            sb.AppendFormat(
                "\tADD CONSTRAINT {0}",
                SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                .AppendLine();
            string fkCols, pkCols;
            // Both column lists come back from GetFKColumnListStrings as ready-made comma-joined
            // text, and the method does no further quoting.
            SqlUtils.GetFKColumnListStrings(fk, out fkCols, out pkCols, isLowerCaseSystem, isCaseSensitiveSystem);
            sb.AppendFormat(
                "\t\tFOREIGN KEY ({0}) REFERENCES {1}({2})",
                pkCols,
                SqlUtils.GetQualifiedName(scriptOwner ? fk.PkOwner : string.Empty, fk.PkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                fkCols);
            // OnDelete and OnUpdate are inserted verbatim, so they must already hold valid action
            // text such as CASCADE or SET NULL. If either is empty, its clause is left out and the
            // server default applies.
            if (!string.IsNullOrEmpty(fk.OnDelete))
                sb.AppendFormat(" ON DELETE {0}", fk.OnDelete);
            if (!string.IsNullOrEmpty(fk.OnUpdate))
                sb.AppendFormat(" ON UPDATE {0}", fk.OnUpdate);
            sb.AppendLine(";").AppendLine();
            // tableName here may be the rebuilt referencing-table name from above, which keeps the
            // comment on the same table as the constraint.
            if (scriptComments && !string.IsNullOrEmpty(fk.Description))
            {
                sb.AppendFormat(
                    "COMMENT ON CONSTRAINT {0} ON {2} IS '{1}';",
                    SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.DoubleStringQuotes(fk.Description),
                    tableName)
                        .AppendLine();
            }
        }
        /// <summary>
        /// Writes every foreign key in list order through GetForeignKeyDDL. A null or empty list
        /// writes nothing.
        /// </summary>
        public virtual void GetForeignKeysDDL(StringBuilder sb, DBObjectInfo table, List<FKInfo> fKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool fkIsEmpty = fKeys == null || fKeys.Count == 0;
            if (!fkIsEmpty)
                for (int keyIdx = 0; keyIdx < fKeys.Count; ++keyIdx)
                {
                    FKInfo fk = fKeys[keyIdx];
                    GetForeignKeyDDL(
                        sb,
                        table,
                        fk,
                        scriptOwner,
                        useQuotedIdentifiers,
                        scriptComments,
                        isLowerCaseSystem,
                        isCaseSensitiveSystem);
                }
        }
        /// <summary>
        /// Writes one ALTER TABLE ... ADD CONSTRAINT ... UNIQUE statement for a single key. Unlike
        /// the primary key, the constraint name and description come from the key object itself,
        /// and no blank line is written before it.
        /// </summary>
        protected virtual void GetUniqueKeyDDL(StringBuilder sb, DBObjectInfo table, UKColumnsInfo uKey, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            sb.AppendFormat(
                "ALTER TABLE {0}",
                ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                .AppendLine();
            sb.AppendFormat(
                "ADD CONSTRAINT {0}",
                SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                .AppendLine();
            sb.Append("UNIQUE (");
            // Columns are joined with ", " in list order. Columns is used without a null check, so
            // it must be set.
            for (int colIdx = 0; colIdx < uKey.Columns.Count; ++colIdx)
            {
                PKColumnInfo colInfo = uKey.Columns[colIdx];
                sb.Append(SqlUtils.GetQuotedIdentifier(colInfo.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                if (colIdx < uKey.Columns.Count - 1)
                    sb.Append(", ");
            }
            sb.Append(")");
            // Tablespace and options are stored on the first column. The Count guard skips both
            // when the key has no columns, while the statement itself is still closed with ";".
            if (uKey.Columns.Count > 0)
            {
                if (!string.IsNullOrEmpty(uKey.Columns[0].TableSpace)
                    && ServerFeatureEvaluator.Supports(Features, ServerFeatures.SupportsTableSpaceDesignate))
                {
                    sb.AppendLine("\t").AppendFormat(
                        "USING INDEX TABLESPACE {0}",
                        SqlUtils.GetQuotedIdentifier(uKey.Columns[0].TableSpace, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                }
                GetWithOptionsDDL(sb, uKey.Columns[0].Options, string.Empty, false, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            sb.AppendLine(";").AppendLine();
            // Same COMMENT ON CONSTRAINT layout as the primary key: {0} is the name, {2} the table
            // and {1} the description.
            if (scriptComments && !string.IsNullOrEmpty(uKey.Description))
            {
                sb.AppendFormat(
                    "COMMENT ON CONSTRAINT {0} ON {2} IS '{1}';",
                    SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.DoubleStringQuotes(uKey.Description),
                    ((OwnedNamedObject)table).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                        .AppendLine();
            }
        }
        /// <summary>
        /// Writes each unique key in list order through GetUniqueKeyDDL. A null or empty list
        /// writes nothing.
        /// </summary>
        public virtual void GetUniqueKeysDDL(StringBuilder sb, DBObjectInfo table, List<UKColumnsInfo> uKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool ukIsEmpty = uKeys == null || uKeys.Count == 0;
            if (!ukIsEmpty)
                foreach (UKColumnsInfo uKey in uKeys)
                    GetUniqueKeyDDL(sb, table, uKey, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
        }
        /// <summary>
        /// Writes the PARTITION BY block and recurses for subpartition levels. Nothing is written
        /// when there is no partition, no rules, or the server lacks partitioning support. The kind
        /// of the first real rule (or of the default rule when it is the only one) decides LIST,
        /// HASH or RANGE for the whole level; any type other than List or Hash is treated as RANGE.
        /// </summary>
        protected void GetTablePartitionsDDL(StringBuilder sb, TablePartition partition, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (partition != null && partition.Rules.Count > 0 && ServerFeatureEvaluator.Supports(Features, ServerFeatures.SupportsPartitioning))
            {
                // FirstRealPartition is preferred, and DefaultPartition is the fallback. Its Type
                // picks the keyword and its Level decides whether this call writes the top level
                // or a subpartition level.
                PartitionRule rule = partition.FirstRealPartition ?? partition.DefaultPartition;
                var isSub = rule.Level > 0;
                if (isSub)
                    sb.AppendLine();
                // At level 0 this gives a line like "PARTITION BY RANGE (a, b)". At deeper levels
                // it gives "\tSUBPARTITION BY LIST (c)", because {2} adds the tab and SUB prefix.
                sb.AppendFormat(
                    "{2}PARTITION BY {0} ({1})",
                    (rule.Type == PartitionType.List ? "LIST" : (rule.Type == PartitionType.Hash ? "HASH" : "RANGE")),
                    string.Join(", ", partition.Columns.ToArray()),
                    (isSub ? "\tSUB" : string.Empty))
                    .AppendLine();
                // Top-level and sub-levels differ in order. At level 0, the first subpartition
                // level is written now, between PARTITION BY and the top-level entry list. Each
                // sub-level writes its SUBPARTITION TEMPLATE and entries first and recurses
                // afterwards. With three levels, the output is PARTITION BY, then SUBPARTITION BY
                // with the level-1 template, then SUBPARTITION BY with the level-2 template, and
                // finally the top-level list.
                if (!isSub)
                {
                    if (rule.SubPartitions != null && rule.SubPartitions.Count > 0)
                        GetTablePartitionsDDL(sb, rule.SubPartitions[0], isLowerCaseSystem, isCaseSensitiveSystem);
                }
                else
                    sb.Append("\tSUBPARTITION TEMPLATE").AppendLine();
                sb.AppendFormat(
                    "{0}(",
                    (isSub ? "\t" : string.Empty))
                    .AppendLine();
                // The buffer length after the opening parenthesis is recorded, so that later code
                // can tell whether any entries were written.
                int entriesStart = sb.Length;
                // There is no Hash case, so a hash level writes only its default partition, if
                // there is one, inside the parentheses.
                switch (rule.Type)
                {
                    case PartitionType.Range:
                        List<PartitionRange> ranges = partition.Ranges;
                        GetRangesDDL(sb, ranges, isLowerCaseSystem, isCaseSensitiveSystem);
                        break;
                    case PartitionType.List:
                        List<PartitionList> list = partition.ListValues;
                        GetListDDL(sb, list, isLowerCaseSystem, isCaseSensitiveSystem);
                        break;
                }
                PartitionRule def = partition.DefaultPartition;
                if (def != null)
                {
                    // The comma separates the default partition from the entries written above. It
                    // is left out when the range or list produced no entries.
                    if (sb.Length > entriesStart)
                        sb.Append(",").AppendLine();
                    sb.AppendFormat(
                        "{1}\tDEFAULT {2}PARTITION {0}",
                        SqlUtils.GetQuotedIdentifier(def.PartitionName, false, isLowerCaseSystem, isCaseSensitiveSystem),
                        (isSub ? "\t" : string.Empty),
                        (isSub ? "SUB" : string.Empty));
                    // The default partition's storage options and tablespace follow its name,
                    // using the same indent as its level.
                    GetWithOptionsDDL(sb, def.StorageOptions, def.TableSpace, isSub, isLowerCaseSystem, isCaseSensitiveSystem);
                    sb.AppendLine();
                }
                sb.AppendFormat(
                    "{0})",
                    (isSub ? "\t" : string.Empty))
                    .AppendLine();
                // The next sub-level is written only after this level's template is closed, which
                // keeps the templates in level order.
                if (isSub && rule.SubPartitions != null && rule.SubPartitions.Count > 0)
                    GetTablePartitionsDDL(sb, rule.SubPartitions[0], isLowerCaseSystem, isCaseSensitiveSystem);
            }
        }
        /// <summary>
        /// Writes comma-separated list partition entries: an optional PARTITION name line, then a
        /// VALUES line with the values inserted verbatim. For Level above 0, an extra tab and the
        /// SUB prefix are added. A null or empty list writes nothing, which the caller detects
        /// through the buffer length.
        /// </summary>
        protected void GetListDDL(StringBuilder sb, List<PartitionList> list, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (list != null && list.Count > 0)
                for (int idx = 0; idx < list.Count; ++idx)
                {
                    // The comma goes before every entry but the first. For example, two level-0
                    // entries named p1 and p2 with values 1 and 2 give "\tPARTITION p1", "\tVALUES
                    // (1)," then "\tPARTITION p2", "\tVALUES (2)".
                    if (idx > 0)
                        sb.Append(",").AppendLine();
                    if (!string.IsNullOrEmpty(list[idx].PartitionName))
                    {
                        // Partition names go through GetQuotedIdentifier with useQuotedIdentifiers
                        // false, whatever the caller's own quoting setting.
                        sb.AppendFormat(
                            "\t{1}PARTITION {0}",
                            SqlUtils.GetQuotedIdentifier(list[idx].PartitionName, false, isLowerCaseSystem, isCaseSensitiveSystem),
                            (list[idx].Level > 0 ? "\tSUB" : string.Empty))
                            .AppendLine();
                    }
                    sb.AppendFormat(
                        "{1}\tVALUES ({0})",
                        list[idx].Values,
                        (list[idx].Level > 0 ? "\t" : string.Empty));
                    GetWithOptionsDDL(sb, list[idx].StorageOptions, list[idx].TableSpace, list[idx].Level > 0, isLowerCaseSystem, isCaseSensitiveSystem);
                }
        }
        /// <summary>
        /// Writes comma-separated range partition entries in the same layout as GetListDDL, with a
        /// START/END line in place of VALUES. Bounds and interval are inserted verbatim.
        /// </summary>
        protected void GetRangesDDL(StringBuilder sb, List<PartitionRange> ranges, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (ranges != null && ranges.Count > 0)
                for (int idx = 0; idx < ranges.Count; ++idx)
                {
                    if (idx > 0)
                        sb.Append(",").AppendLine();
                    if (!string.IsNullOrEmpty(ranges[idx].PartitionName))
                    {
                        sb.AppendFormat(
                            "\t{1}PARTITION {0}",
                            SqlUtils.GetQuotedIdentifier(ranges[idx].PartitionName, false, isLowerCaseSystem, isCaseSensitiveSystem),
                            (ranges[idx].Level > 0 ? "\tSUB" : string.Empty))
                            .AppendLine();
                    }
                    // EVERY is written only when an interval is given, and it expands the range
                    // into steps of that size.
                    string every = string.IsNullOrEmpty(ranges[idx].Interval) ? string.Empty : string.Format(" EVERY ({0})", ranges[idx].Interval);
                    // The start bound is inclusive unless marked otherwise, and the end bound is
                    // exclusive unless marked otherwise, so only a deviation adds a keyword. For
                    // example, start 1 included, end 10 not included and interval 1 give "\tSTART
                    // (1) END (10) EVERY (1)". With both flags reversed, the line becomes "\tSTART
                    // (1) EXCLUSIVE END (10) INCLUSIVE".
                    sb.AppendFormat(
                        "{5}\tSTART ({0}){1} END ({2}){3}{4}",
                        ranges[idx].RangeStart,
                        (ranges[idx].RangeStartIncluded ? string.Empty : " EXCLUSIVE"),
                        ranges[idx].RangeEnd,
                        (ranges[idx].RangeEndIncluded ? " INCLUSIVE" : string.Empty),
                        every,
                        (ranges[idx].Level > 0 ? "\t" : string.Empty));
                    GetWithOptionsDDL(sb, ranges[idx].StorageOptions, ranges[idx].TableSpace, ranges[idx].Level > 0, isLowerCaseSystem, isCaseSensitiveSystem);
                }
        }
        /// <summary>
        /// Appends an optional WITH (...) clause built from an options dictionary, then an optional
        /// TABLESPACE clause. indent adds one extra tab to each clause for subpartition levels.
        /// </summary>
        protected void GetWithOptionsDDL(StringBuilder sb, Dictionary<string, string> with, string tableSpace, bool indent, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (with != null)
            {
                // OptionsDictToSql turns the dictionary into option text. If the result is empty,
                // for example for an empty dictionary, no WITH clause is written.
                string dict = OptionsDictToSql(with);
                // StringUtils.TrimEnd is applied to the builder before the new line is started,
                // and the WITH clause then goes on its own line after a tab.
                if (!string.IsNullOrEmpty(dict))
                    StringUtils.TrimEnd(sb).AppendLine().AppendFormat(
                        "\t{1}WITH ({0})",
                        dict.Trim(),
                        (indent ? "\t" : string.Empty));
            }
            // The tablespace is written only when it is non-empty and the server supports
            // tablespace designation. Otherwise the value is dropped without a message.
            if (!string.IsNullOrEmpty(tableSpace) && ServerFeatureEvaluator.Supports(Features, ServerFeatures.SupportsTableSpaceDesignate))
            {
                sb.AppendFormat(
                    "{1}TABLESPACE {0}",
                    SqlUtils.GetQuotedIdentifier(tableSpace, false, isLowerCaseSystem, isCaseSensitiveSystem),
                    (indent ? "\t" : string.Empty))
                    .AppendLine();
            }
        }
        /// <summary>
        /// Returns a CREATE OR REPLACE VIEW statement and an optional COMMENT ON VIEW. The Creation
        /// and Completion calls to OnScriptCreated receive the same builder before and after, so
        /// anything they append surrounds the statement.
        /// </summary>
        public virtual string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var sb = new StringBuilder();
            OnScriptCreated(NodeKind.View, view.ID, ScriptGenerationStage.Creation, sb);
            // A definition that is already a full CREATE VIEW statement is copied verbatim, so it
            // is not wrapped a second time. Any other definition is treated as the query and
            // prefixed with CREATE OR REPLACE VIEW name AS.
            if (SqlUtils.IsCreateViewStatement(view.Definition, false))
                sb.AppendFormat(
                    "{0}",
                        view.Definition)
                    .AppendLine();
            else
                sb.AppendFormat(
                    "CREATE OR REPLACE VIEW {0} AS \r\n{1}",
                    ((OwnedNamedObject)view).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    view.Definition)
                    .AppendLine();
            
            // The comment's name is formatted from info, not from view, and the comment is written
            // only when scriptComments is set.
            if (!string.IsNullOrEmpty(info.Description))
            {
                if (scriptComments)
                    sb.AppendFormat(
                        "COMMENT ON VIEW {0} IS '{1}';",
                        ((OwnedNamedObject)info).FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                        SqlUtils.DoubleStringQuotes(info.Description))
                        .AppendLine();
            }
            OnScriptCreated(NodeKind.View, view.ID, ScriptGenerationStage.Completion, sb);

            // A final blank line separates this script from the next one when the results are
            // concatenated.
            return sb.AppendLine().ToString();
        }
        public virtual string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        public virtual string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }
        /// <summary>
        /// Returns a CREATE OR REPLACE FUNCTION statement and an optional COMMENT ON FUNCTION,
        /// bracketed by the OnScriptCreated Creation and Completion stages.
        /// </summary>
        public virtual string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var sb = new StringBuilder();
            OnScriptCreated(NodeKind.UDFs, udf.ID, ScriptGenerationStage.Creation, sb);
            // At most one leading and one trailing "\n" are removed, so a body of "\nselect 1;\n"
            // becomes "select 1;". With a "\r\n" ending, only the "\n" is removed and the "\r"
            // stays.
            string body = udf.Body;
            if (body.StartsWith("\n"))
                body = body.Substring(1, body.Length - 1);
            if (body.EndsWith("\n"))
                body = body.Substring(0, body.Length - 1);
            // The language is matched in lower case, so "PLpgSQL" takes the dollar-quoted branch,
            // but it is written back in the statement exactly as given.
            switch (udf.Language.ToLower())
            {
                case "sql":
                case "plpgsql":
                    // A body that itself contains $BODY$ would end the dollar quote early. The
                    // line breaks put back are the ones stripped above, so the body reads back the same.
                    body = string.Format("$BODY$\n{0}\n$BODY$", body);
                    break;
                // For C functions, the two single-quoted literals are the external name first and
                // the body second, each with its quotes doubled.
                case "c":
                    body = string.Format("'{1}', '{0}'", SqlUtils.DoubleStringQuotes(body), SqlUtils.DoubleStringQuotes(udf.ExternalName));
                    break;
                // Any other language gets its body as a single ordinary string literal with its
                // quotes doubled.
                default:
                    body = string.Format("'{0}'", SqlUtils.DoubleStringQuotes(body));
                    break;
            }
            string result = udf.Result;
            // Arguments is appended straight after the name with no parentheses added, so it must
            // already carry them, as in "(integer, text)". SETOF is prefixed when the function
            // returns a set. The volatility word gets a leading space only when present, and
            // STRICT is added when ReturnsNullOnNullInput is set.
            sb.AppendFormat(
                "CREATE OR REPLACE FUNCTION {0}{1}\r\nRETURNS {2}{3} AS\r\n{4}\r\nLANGUAGE {5}{6}{7};",
                udf.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                udf.Arguments,
                (udf.ReturnsSet ? "SETOF " : string.Empty),
                result,
                body,
                udf.Language,
                (string.IsNullOrEmpty(udf.Volatile) ? string.Empty : " " + udf.Volatile),
                (udf.ReturnsNullOnNullInput ? " STRICT" : string.Empty))
                .AppendLine();

            // COMMENT ON FUNCTION needs the argument list to pick the right overload. The name is
            // written as in the CREATE statement above.
            if (scriptComments && !string.IsNullOrEmpty(udf.Description))
                sb.AppendLine().AppendFormat(
                    "COMMENT ON FUNCTION {0}{2} IS '{1}';",
                    udf.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.DoubleStringQuotes(udf.Description),
                    udf.Arguments)
                    .AppendLine();
            OnScriptCreated(NodeKind.UDFs, udf.ID, ScriptGenerationStage.Completion, sb);

            return sb.AppendLine().ToString();
        }
        /// <summary>
        /// Builds the drop statement from GetQualifiedName plus the argument list, which selects
        /// the right overload. IF EXISTS makes the statement succeed when the function is absent.
        /// </summary>
        public virtual string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Format("DROP FUNCTION IF EXISTS {0}{1};", udf.GetQualifiedName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), udf.Arguments);
        }
        /// <summary>
        /// Returns a CREATE AGGREGATE statement whose option list holds only the options that are
        /// set, one per line, and an optional COMMENT ON AGGREGATE. The whole output is bracketed
        /// by the OnScriptCreated stages.
        /// </summary>
        public virtual string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            var sb = new StringBuilder();
            OnScriptCreated(NodeKind.Aggregates, uda.ID, ScriptGenerationStage.Creation, sb);
            var options = new List<string>();
            // Function names go through GetQuotedIdentifier with quoting off. STYPE is inserted
            // verbatim as a type name.
            if (!string.IsNullOrEmpty(uda.SFunc))
                options.Add(string.Format("SFUNC = {0}", SqlUtils.GetQuotedIdentifier(uda.SFunc, false, isLowerCaseSystem, isCaseSensitiveSystem)));
            if (!string.IsNullOrEmpty(uda.SType))
                options.Add(string.Format("STYPE = {0}", uda.SType));
            if (!string.IsNullOrEmpty(uda.PreFunc))
                options.Add(string.Format("PREFUNC = {0}", SqlUtils.GetQuotedIdentifier(uda.PreFunc, false, isLowerCaseSystem, isCaseSensitiveSystem)));
            if (!string.IsNullOrEmpty(uda.FinalFunc))
                options.Add(string.Format("FINALFUNC = {0}", SqlUtils.GetQuotedIdentifier(uda.FinalFunc, false, isLowerCaseSystem, isCaseSensitiveSystem)));
            // InitCond is checked for null only, not for empty, so an empty string still writes
            // INITCOND = ''. That is a real initial value, unlike leaving the option out.
            if (uda.InitCond != null)
                options.Add(string.Format("INITCOND = '{0}'", SqlUtils.DoubleStringQuotes(uda.InitCond)));
            // The sort operator is wrapped in double quotes, and any embedded double quote is
            // doubled.
            if (!string.IsNullOrEmpty(uda.SortOp))
                options.Add(string.Format("SORTOP = \"{0}\"", uda.SortOp.Replace("\"", "\"\"")));

            // Options are joined with a comma, a line break and a tab. For example, SFunc int4pl,
            // SType int4 and InitCond 0 give three indented lines between the parentheses, with no
            // comma after the last.
            sb.AppendFormat(
                "CREATE AGGREGATE {0}{1}\r\n(\r\n\t{2}\r\n);",
                uda.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                uda.Arguments,
                string.Join(",\r\n\t", options.ToArray()))
                .AppendLine();

            // As with functions, the argument list follows the name so that the comment reaches
            // the right aggregate overload.
            if (scriptComments && !string.IsNullOrEmpty(uda.Description))
                sb.AppendLine().AppendFormat(
                    "COMMENT ON AGGREGATE {0}{2} IS '{1}';",
                    uda.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                    SqlUtils.DoubleStringQuotes(uda.Description),
                    uda.Arguments)
                    .AppendLine();
            OnScriptCreated(NodeKind.Aggregates, uda.ID, ScriptGenerationStage.Completion, sb);

            return sb.AppendLine().ToString();
        }
        /// <summary>
        /// Mirrors GetDropUDFDDL: qualified name plus argument list, with IF EXISTS.
        /// </summary>
        public virtual string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Format("DROP AGGREGATE IF EXISTS {0}{1};", uda.GetQualifiedName(useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), uda.Arguments);
        }
        /// <summary>
        /// Window functions are scripted through GetUDFDDL, so the output is the same CREATE OR
        /// REPLACE FUNCTION text, with no window-specific keyword added here.
        /// </summary>
        public virtual string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetUDFDDL(windowFunction, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
        }
        #endregion
    }
}
