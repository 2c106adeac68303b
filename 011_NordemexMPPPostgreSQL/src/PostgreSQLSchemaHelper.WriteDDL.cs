/*
 * Writes a PostgreSQL DDL script to a TextWriter, and holds the helpers that compare and alter
 * tables and edit object comments. WriteDDL orders its output so that objects exist before
 * anything that uses them: database, functions, sequences, tables, then foreign keys and triggers
 * in later passes, then views, external tables and dictionary scripts. GetDictionariesData and
 * CommentOnObject send SQL through DataProvider. GetIntersectingColumns, CanBeAlteredInPlace and
 * GetAlterTableInPlaceScript compare a source table with a destination table to build select
 * projections or ALTER statements. The lookup helpers match names case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;

using System.ComponentModel;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.PostgreSQL
{
    public partial class PostgreSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region ISchemaHelper Members

        /// <summary>
        /// Each object list holds the ids to script, and the matching dictionaries hold their
        /// details keyed by id. Objects are written to writer in the order they appear in their
        /// list. When tables is non-null, columns, pKeys, uKeys and fKeys are read without a null
        /// check, so the caller must supply them.
        /// </summary>
        public virtual void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner,
            List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries,
            List<DBObjectInfo> matViews,
            List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions,
            List<SynonymInfo> synonyms,
            Dictionary<long, List<ColumnInfo>> columns,
            Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes,
            Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers,
            Dictionary<long, ViewInfo> viewDefinitions,Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, ViewInfo> matViewDefinitions,
            Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions,
            Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions,
            List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // One builder is reused by the foreign-key and trigger passes below and cleared before
            // each table, so each table's text is written only once.
            StringBuilder sb = new StringBuilder();

            // The database statement comes first, so everything after it is created inside that
            // database.
            if (scriptDB)
                writer.Write(GetDBDDL(db, scriptDB, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

            // Only objects with an entry in the matching definitions dictionary are scripted; ids
            // without one are silently skipped.
            // Functions come before the tables, so a function body that reads a table is not
            // checked while the script creates it (as pg_dump does).
            if (udfs != null && udfs.Count > 0)
                writer.WriteLine("SET check_function_bodies = false;");
            // The SET line above is written whenever udfs is non-empty, even if none of them has a
            // definition.
            if (udfs != null && udfDefinitions != null)
                foreach (UDFInfo udfInfo in udfs)
                {
                    UDFInfo udf = udfDefinitions.ContainsKey(udfInfo.ID) ? udfDefinitions[udfInfo.ID] : null;
                    if (udf != null)
                        writer.WriteLine(GetUDFDDL(udf, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            if (udas != null && udaDefinitions != null)
                foreach (AggregateInfo udaInfo in udas)
                {
                    AggregateInfo uda = udaDefinitions.ContainsKey(udaInfo.ID) ? udaDefinitions[udaInfo.ID] : null;
                    if (uda != null)
                        writer.WriteLine(GetUDADDL(uda, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            if (windowFunctions != null && windowFunctionDefinitions != null)
            {
                foreach (UDFInfo wfInfo in windowFunctions)
                {
                    UDFInfo wf = windowFunctionDefinitions.ContainsKey(wfInfo.ID) ? windowFunctionDefinitions[wfInfo.ID] : null;
                    if (wf != null)
                        writer.WriteLine(GetWindowFunctionDDL(wf, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            }

            // Sequences before the tables, whose column defaults may draw on them
            if (sequences != null && sequences.Count > 0)
                foreach (SequenceInfo sequence in sequences)
                {
                    // Sequences are not looked up in a definitions dictionary: every entry in the
                    // list is scripted as given.
                    writer.WriteLine(GetSequenceDDL(sequence, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }

            List<ColumnInfo> tableColumns;
            List<PKColumnInfo> tablePKeys;
            List<UKColumnsInfo> tableUKeys;
            List<IndexInfo> tableIndexes;
            List<CheckConstraintInfo> tableChecks;
            string tabDDL;
            // Tables are walked three times: first CREATE TABLE for all of them, then foreign
            // keys, then triggers. A foreign key can then refer to a table that comes later in the
            // list, because every table is already created before any key is added.
            if (tables != null)
            {
                foreach (DBObjectInfo table in tables)
                {
                    // A table with no entry in columns gets no DDL. indexes and checks are
                    // null-checked here; pKeys and uKeys are not.
                    tableColumns = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
                    if (tableColumns != null)
                    {
                        tablePKeys = pKeys.ContainsKey(table.ID) ? pKeys[table.ID] : null;
                        tableUKeys = uKeys.ContainsKey(table.ID) ? uKeys[table.ID] : null;
                        tableIndexes = indexes != null && indexes.ContainsKey(table.ID) ? indexes[table.ID] : null;
                        tableChecks = checks != null && checks.ContainsKey(table.ID) ? checks[table.ID] : null;
                        tabDDL = GetTableDDL(table, tableColumns, tablePKeys, null, tableUKeys, tableIndexes, tableChecks, null,
                            scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        writer.Write(tabDDL);
                    }
                    else
                    {
                        // A missing column list becomes a warning, not an error. The warning is
                        // added to warnings only when that list is given, and it is logged in
                        // either case.
                        string warning = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                        if (warnings != null)
                            warnings.Add(warning);
                        Nordemex.MPP.Common.Utilities.Log.warn(warning);
                    }
                }

                List<ColumnInfo> tableFKColumns;
                List<FKInfo> tableFKeys;
                foreach (DBObjectInfo table in tables)
                {
                    // The same column check as the first pass, so a table that got no CREATE
                    // statement also gets no foreign keys.
                    tableFKColumns = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
                    if (tableFKColumns != null)
                    {
                        // tableFKeys may be null here when the table has no entry in fKeys; it is
                        // passed on as it is.
                        tableFKeys = fKeys.ContainsKey(table.ID) ? fKeys[table.ID] : null;
                        sb.Remove(0, sb.Length);
                        GetForeignKeysDDL(sb, table, tableFKeys, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        writer.Write(sb.ToString());
                    }
                }

                // Trigger scripting does not depend on the column check, so a table skipped in the
                // first pass can still get its triggers written.
                if (triggers != null)
                {
                    foreach (DBObjectInfo table in tables)
                    {
                        List<TriggerInfo> tableTriggers = triggers.ContainsKey(table.ID) ? triggers[table.ID] : null;
                        if (tableTriggers != null)
                        {
                            sb.Remove(0, sb.Length);
                            GetTriggersDDL(sb, table, tableTriggers, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem, false);
                            writer.Write(sb.ToString());
                        }
                    }
                }
            }

            // Views are written after all tables, foreign keys and triggers, so any table a view
            // selects from already exists in the script.
            if (views != null && viewDefinitions != null)
                foreach (DBObjectInfo view in views)
                {
                    ViewInfo viewInfo = viewDefinitions.ContainsKey(view.ID) ? viewDefinitions[view.ID] : null;
                    if (viewInfo != null)
                        writer.WriteLine(GetViewDDL(view, viewInfo, null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }

            if (extTables != null && extTableOptions != null)
            {
                foreach (DBObjectInfo table in extTables)
                {
                    ExtTableInfo tableInfo = extTableOptions.ContainsKey(table.ID) ? extTableOptions[table.ID] : null;
                    // An external table needs both an options entry and a column list; if either
                    // is missing, it is left out without a warning.
                    if (tableInfo != null && columns.ContainsKey(table.ID))
                    {
                        tableColumns = columns[table.ID];
                        writer.WriteLine(GetExtTableDDL(table, tableInfo, tableColumns, scriptOwner, useQuotedIdentifiers, true, 
                            isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                }
            }

            string dictInsert;
            // Dictionary scripts come last, after every table they may fill exists; an empty or
            // null script produces no line.
            if (dictionaries != null && dictionaries.Count > 0)
                foreach (DictionaryInfo dict in dictionaries)
                {
                    dictInsert = GetDictionaryScript(dict, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                    if (!string.IsNullOrEmpty(dictInsert))
                        writer.WriteLine(dictInsert);
                }
        }

        /// <summary>
        /// For each dictionary, this reads up to DatabaseUtils.DictionaryLimit rows and stores the
        /// DataSet in dict.Data. When the table has a primary key, rows are ordered by its columns,
        /// so the same rows are picked on each run. dicts must not be null, since foreach on null
        /// throws.
        /// </summary>
        public virtual void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version)
        {
            foreach (DictionaryInfo dict in dicts)
            {
                List<PKColumnInfo> tablePKs = GetPrimaryKeyColumnsSingleTable(dict.ID, dict.DBID, dict.Name, version);

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("select * from {0} ", dict.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem));
                if (tablePKs != null && tablePKs.Count > 0)
                {
                    sb.Append("order by ");
                    // Every key column but the last gets a trailing comma. For key columns a and b
                    // this yields "order by a, b " and then " limit N". Column names are appended
                    // without quoting.
                    for (int i = 0; i < tablePKs.Count; i++)
                        sb.AppendFormat("{0}{1} ", tablePKs[i].ColumnName, i < tablePKs.Count - 1 ? "," : string.Empty);
                }
                sb.AppendFormat(" limit {0}", DatabaseUtils.DictionaryLimit);

                string sql = sb.ToString();
                DataSet ds = new DataSet();

                DataProvider.FillDataset(sql, CommandType.Text, ds, 0, null);
                // dict.Data is replaced only when the query returned a table; otherwise it keeps
                // whatever it held before.
                if (ds.Tables.Count > 0)
                    dict.Data = ds;
            }
        }

        /// <summary>
        /// Maps objectType to the COMMENT ON keyword and runs the statement at once through
        /// DataProvider. By default only the last part of objectName is quoted and used; any
        /// database or schema part is dropped.
        /// </summary>
        public virtual void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
        {
            string database;
            string schema;
            string name;

            SqlUtils.SplitIdentifier(objectName, out database, out schema, out name);
            objectName = SqlUtils.GetQuotedIdentifier(name, false, IsLowerCaseServer(), IsCaseSensitiveServer());

            string types = string.Empty;
            switch (objectType)
            {
                case CommentableObjects.Database: types = "DATABASE"; break;
                case CommentableObjects.SynonymTable:
                case CommentableObjects.Table: types = "TABLE"; break;

                case CommentableObjects.ViewColumn:
                case CommentableObjects.Column:
                    types = "COLUMN";
                    // For columns, the two last parts of the split name are quoted separately and
                    // joined with a dot, which keeps the qualifier that COMMENT ON COLUMN needs.
                    objectName = SqlUtils.GetQuotedIdentifier(schema, false, IsLowerCaseServer(), IsCaseSensitiveServer()) + "." + SqlUtils.GetQuotedIdentifier(name, false, IsLowerCaseServer(), IsCaseSensitiveServer());
                    break;

                case CommentableObjects.SynonymView:
                case CommentableObjects.View: types = "VIEW"; break;
                case CommentableObjects.Sequence: types = "SEQUENCE"; break;
                case CommentableObjects.Procedure:
                case CommentableObjects.UDF: types = "FUNCTION"; break;
                case CommentableObjects.UDA: types = "AGGREGATE"; break;
                case CommentableObjects.ViewIndex:
                case CommentableObjects.Index: types = "INDEX"; break;
                case CommentableObjects.UDO: types = "OPERATOR"; break;
                case CommentableObjects.PrimaryKey:
                case CommentableObjects.ForeignKey:
                case CommentableObjects.CheckConstraint:
                case CommentableObjects.Constraint: types = "CONSTRAINT"; break;
                case CommentableObjects.Trigger: types = "TRIGGER"; break;
                case CommentableObjects.Schema: types = "SCHEMA"; break;
            }

            // Types without a case above leave types empty. They are rejected before any SQL is
            // sent.
            if (types.Length == 0)
                throw new ApplicationException("Cannot edit comment for this object type.");

            // A null or empty comment becomes IS NULL, which clears the comment in PostgreSQL. Any
            // other text goes through SqlUtils.DoubleStringQuotes before it is wrapped in single
            // quotes.
            string sql = string.IsNullOrEmpty(comment) ? string.Format("COMMENT ON {0} {1} IS NULL", types, objectName) :
                string.Format("COMMENT ON {0} {1} IS '{2}'", types, objectName, SqlUtils.DoubleStringQuotes(comment));
            DataProvider.ExecuteNonQuery(sql, CommandType.Text);
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Returns the first column whose name matches, ignoring case, so "ID" finds "id". A null
        /// list or no match returns null.
        /// </summary>
        protected ColumnInfo LookupColumn(string name, List<ColumnInfo> columns)
        {
            if (columns != null)
                foreach (ColumnInfo ci in columns)
                {
                    if (string.Compare(ci.Name, name, true) == 0)
                        return ci;
                }
            return null;
        }

        /// <summary>
        /// Same case-insensitive first-match search as LookupColumn, by FkName; a null list or no
        /// match gives null.
        /// </summary>
        protected FKInfo LookupFKey(string name, List<FKInfo> fKeys)
        {
            if (fKeys != null)
                foreach (FKInfo key in fKeys)
                {
                    if (string.Compare(key.FkName, name, true) == 0)
                        return key;
                }
            return null;
        }

        /// <summary>
        /// Same case-insensitive first-match search, by unique key Name; a null list or no match
        /// gives null.
        /// </summary>
        protected UKColumnsInfo LookupUKey(string name, List<UKColumnsInfo> uKeys)
        {
            if (uKeys != null)
                foreach (UKColumnsInfo key in uKeys)
                {
                    if (string.Compare(key.Name, name, true) == 0)
                        return key;
                }
            return null;
        }

        /// <summary>
        /// Builds a map from each destination column name to the select expression that fills it
        /// from the source. The source name is taken from mappings, keyed by destination name, or
        /// else is the same name. Destination columns with no matching source column are left out,
        /// so the result may have fewer entries than dstColumns.
        /// </summary>
        protected virtual Dictionary<string, string> GetIntersectingColumns(List<ColumnInfo> srcColumns, List<ColumnInfo> dstColumns, Dictionary<string, string> mappings, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            Dictionary<string, string> projections = new Dictionary<string, string>();
            string dstColumnName;
            string srcColumnName;
            ColumnInfo srcCol;
            foreach (ColumnInfo dstCol in dstColumns)
            {
                dstColumnName = dstCol.Name;
                srcColumnName = string.Empty;
                if (mappings != null && mappings.ContainsKey(dstColumnName))
                    srcColumnName = mappings[dstColumnName];
                else
                    srcColumnName = dstColumnName;

                srcCol = LookupColumn(srcColumnName, srcColumns);
                if (srcCol != null)
                {
                    string cast = string.Empty;
                    // The type names are compared ignoring case, so "INTEGER" and "integer" need
                    // no cast.
                    if (string.Compare(dstCol.Type, srcCol.Type, true) != 0)
                    {
                        bool isVCS = DataTypesHelper.IsVarchar(dstCol.Type) && DataTypesHelper.IsVarchar(srcCol.Type);
                        bool isTS = DataTypesHelper.IsTemporalType(dstCol.Type, DataProvider.ProviderType) && DataTypesHelper.IsTemporalType(srcCol.Type, DataProvider.ProviderType);
                        bool isNm = DataTypesHelper.IsNumericType(dstCol.Type) && DataTypesHelper.IsNumericType(srcCol.Type);

                        // No cast is added when both types are varchar, both temporal or both
                        // numeric. Otherwise the source is cast to the destination type. For
                        // example, destination "integer" with source "text" gives CAST("col" AS
                        // integer).
                        if (!(isVCS || isTS || isNm))
                        {
                            cast = dstCol.Type;
                            // A destination type of DOUBLE is written as DOUBLE PRECISION, the
                            // spelling PostgreSQL accepts.
                            if (string.Compare(cast, "DOUBLE", true) == 0)
                                cast += " PRECISION";
                        }
                    }

                    if (cast.Length == 0)
                        projections[dstColumnName] = SqlUtils.GetQuotedIdentifier(srcCol.Name, false, isLowerCaseSystem, isCaseSensitiveSystem);
                    else
                        projections[dstColumnName] = string.Format("CAST({0} AS {1})", SqlUtils.GetQuotedIdentifier(srcCol.Name, false, isLowerCaseSystem, isCaseSensitiveSystem), cast);
                }
            }

            return projections;
        }

        /// <summary>
        /// True only when the two tables differ in nothing that this method checks: columns,
        /// inheritance, storage parameters, tablespace and partitions. Owner, schema, name and
        /// description are not checked; GetAlterTableInPlaceScript is what scripts changes to
        /// those.
        /// </summary>
        protected virtual bool CanBeAlteredInPlace(DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns)
        {
            // Columns are matched by position, not by name. Reordering the same columns therefore
            // makes the result false. The loop stops at the first difference because canBe is part
            // of its condition.
            bool canBe = srcColumns.Count == dstColumns.Count;

            if (canBe)
            {
                for (int i = 0; i < srcColumns.Count && canBe; i++)
                {
                    // These string comparisons are case-sensitive, unlike the lookup helpers, so a
                    // type or default that differs only in case counts as different.
                    canBe = string.Compare(srcColumns[i].Name, dstColumns[i].Name, false) == 0
                        && string.Compare(srcColumns[i].Type, dstColumns[i].Type, false) == 0
                        && srcColumns[i].IsNotNull == dstColumns[i].IsNotNull
                        && string.Compare(srcColumns[i].DefaultValue, dstColumns[i].DefaultValue, false) == 0
                        && srcColumns[i].DistribOnIndex == dstColumns[i].DistribOnIndex
                        && srcColumns[i].IsAutoIncrement == dstColumns[i].IsAutoIncrement;
                }
            }

            if (canBe)
            {
                // Both tables must either have no parent list or both have one. Parents are then
                // compared in order, by schema and by name.
                canBe = (srcTable.InheritsFrom == null) == (dstTable.InheritsFrom == null);
                if (canBe && srcTable.InheritsFrom != null)
                {
                    canBe = srcTable.InheritsFrom.Count == dstTable.InheritsFrom.Count;
                    if (canBe)
                        for (int i = 0; i < srcTable.InheritsFrom.Count && canBe; i++)
                        {
                            canBe = string.Compare(srcTable.InheritsFrom[i].Schema, dstTable.InheritsFrom[i].Schema, false) == 0
                                && string.Compare(srcTable.InheritsFrom[i].Name, dstTable.InheritsFrom[i].Name, false) == 0;
                        }
                }
            }

            if (canBe)
            {
                // Storage parameters follow the same null rule. Their contents are compared with
                // Utilities.CompareDictionaries, where 0 means equal.
                canBe = (srcTable.StorageParams == null) == (dstTable.StorageParams == null);
                if (canBe && srcTable.StorageParams != null)
                    canBe = Utilities.CompareDictionaries(srcTable.StorageParams, dstTable.StorageParams, true, true) == 0;
            }

            if (canBe)
                canBe = string.Compare(srcTable.TableSpace, dstTable.TableSpace, false) == 0;

            // Any partitioning on either side rules out altering in place, even if both are
            // partitioned the same way.
            if (canBe)
                canBe = srcTable.Partitions == null && dstTable.Partitions == null;

            return canBe;
        }

        /// <summary>
        /// Appends statements that turn the destination table's owner, schema, name and comment
        /// into the source table's. Each statement is followed by a blank line. This changes
        /// dstTable.Schema as a side effect.
        /// </summary>
        protected virtual void GetAlterTableInPlaceScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Owner, schema and name are compared ignoring case, so a change in case alone
            // produces no statement.
            if (string.Compare(srcTable.Owner, dstTable.Owner, true) != 0)
                sb.AppendFormat("ALTER TABLE {0} OWNER TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcTable.Owner, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

            if (string.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
            {
                sb.AppendFormat("ALTER TABLE {0} SET SCHEMA {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcTable.Schema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
                // dstTable.Schema is updated so that the RENAME below qualifies the table by its
                // new schema. Without this, the rename would name the old schema, where the table
                // no longer is.
                dstTable.Schema = srcTable.Schema;
            }

            if (string.Compare(srcTable.Name, dstTable.Name, true) != 0)
            {
                // The rename comes after the schema move. After both, the table's qualified name
                // matches the source's.
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcTable.Name, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();
            }

            if (string.Compare(srcTable.Description, dstTable.Description, false) != 0)
            {
                // The source's qualified name is used because the earlier statements have already
                // given the table the source's schema and name. Descriptions are compared
                // case-sensitively, and an empty source description is written as NULL.
                sb.AppendFormat("COMMENT ON TABLE {0} IS ", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem));
                if (string.IsNullOrEmpty(srcTable.Description))
                    sb.Append("NULL");
                else
                    sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcTable.Description));
                sb.Append(";").AppendLine().AppendLine();
            }
        }
        #endregion
    }
}
