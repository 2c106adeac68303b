/*
 * Produces database-definition SQL text and runs a few direct statements through DataProvider.
 * GetRepopulateTableScript rebuilds one table: it copies the rows into a new table, swaps the two
 * tables by renaming, drops the old one and then re-adds keys, comments and statistics. CreateDDL
 * opens an output file and passes it to WriteDDL. WriteDDL writes scripts in a fixed order:
 * database, tables, foreign keys, views, materialized views, external tables, sequences,
 * procedures, dictionaries and synonyms. The remaining members load sample rows for dictionaries,
 * set object comments, and compare databases, table columns and view text for schema diffs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Data.Odbc;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Netezza 
{
	public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
	{
        /// <summary>
        /// The script must run in the order it is written. Its steps are: create an empty copy,
        /// copy the rows, copy privileges, rename the original away, rename the copy into the
        /// original name, set the owner, drop the old table, add keys and comments, and generate
        /// statistics. The keys are created after the swap, so they end up on the table that now
        /// holds the data.
        /// </summary>
        public virtual string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, 
            List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, 
            List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, List<ColumnInfo> orderBy, 
            bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            // Each name is the table name, an underscore and 32 hex digits from a new Guid with
            // its dashes removed, for example orders_9f1c...e2. Two separate Guids keep the
            // temporary name and the old name distinct from each other.
            string tempName = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
            string oldName = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);

            DBObjectInfo newInfo = new DBObjectInfo(tableInfo.ID, tableInfo.Owner, tableInfo.Schema, tempName, tableInfo.Description);
            DBObjectInfo oldInfo = new DBObjectInfo(tableInfo.ID, tableInfo.Owner, tableInfo.Schema, oldName, tableInfo.Description);

            StringBuilder sb = new StringBuilder();
            // Null is passed for every key and constraint list, so the copy gets only its columns
            // at this point. The constraints are added later under the original name.
            sb.Append(GetTableDDL(newInfo, columns, null, null, null, null, null, null, ShowSchema, UseQuotedIdentifiers, false, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();

            // SELECT * maps columns by position. The copy is built from the columns list, so that
            // list must be in the same order as the columns of the source table.
            sb.AppendFormat("INSERT INTO {0}\r\nSELECT * FROM {1}", 
                newInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), 
                tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers,  IsLowerCaseServer, IsCaseSensitiveServer));

            if (orderBy != null && orderBy.Count > 0)
            {
                // The ORDER BY only affects the order in which rows are inserted into the copy.
                // With two columns it produces " ORDER BY", then one tab-indented column per line,
                // with a comma ending every line except the last.
                sb.AppendLine().Append(" ORDER BY").AppendLine();
                for (int i = 0; i < orderBy.Count; i++)
                {
                    sb.AppendFormat("\t{0}", SqlUtils.GetQuotedIdentifier(orderBy[i].Name, false, IsLowerCaseServer, IsCaseSensitiveServer));
                    if (i < orderBy.Count - 1)
                    {
                        sb.Append(",").AppendLine();
                    }
                }
            }

            // The semicolon is appended whether or not an ORDER BY was added, and it ends the
            // INSERT statement.
            sb.Append(";").AppendLine().AppendLine();
            
            // The placeholders are swapped, so the statement reads ALTER TABLE copy SET PRIVILEGES
            // TO original. It must come before the renames, while the original still answers to
            // its own name.
            sb.AppendFormat(@"ALTER TABLE {1} SET PRIVILEGES TO {0};",
                            tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer),
                            newInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();                    

            // rename
            sb.AppendFormat(@"ALTER TABLE {0} RENAME TO {1};",
                            tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer),
                            oldInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();

            // This rename must follow the one above. Until the original has moved to oldName, its
            // name is still taken.
            sb.AppendFormat(@"ALTER TABLE {0} RENAME TO {1};",
                            newInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer),
                            tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();

            // tableInfo now names the copy, so the copy receives the owner recorded for the
            // original table.
            sb.AppendFormat(@"ALTER TABLE {0} OWNER TO {1};",
                            tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer),
                            tableInfo.GetOwner(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();

            // The drop comes last among the swap steps, so the rows survive in the renamed copy
            // and the old table is removed only after it has been replaced.
            sb.AppendFormat(@"DROP TABLE {0};", oldInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();

            // constraint (pks first)
            GetPrimaryKeyDDL(sb, tableInfo, pk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetForeignKeysDDL(sb, tableInfo, fk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetUniqueKeysDDL(sb, tableInfo, uk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);

            // The comments are written against tableInfo's name, which by this point belongs to
            // the copy.
            GetTableCommentsDDL(sb, tableInfo, columns, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
            
            // Statistics are generated after the data load and the constraints, so they describe
            // the final table.
            sb.AppendLine().AppendFormat(@"GENERATE EXPRESS STATISTICS ON {0};",
                            tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// FileMode.Create truncates any existing file of the same name. FileShare.Read lets other
        /// readers open the file while it is being written. Disposing the StreamWriter flushes the
        /// text and closes the FileStream.
        /// </summary>
        public void CreateDDL(string fileName, DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables,
            List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs,  List<AggregateInfo> udas,
            List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms,
            Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes,
            Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, ref bool outputFileCreated,
            bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            using (FileStream sw = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Read))
            {
                // The flag is set as soon as the file opens and before anything is written. If
                // WriteDDL throws, the caller still learns that a possibly partial file exists.
                outputFileCreated = true;
                using (StreamWriter strWriter = new StreamWriter(sw))
                {
                    WriteDDL(db, scriptDB, useQuotedIdentifiers, scriptOwner, tables, views, extTables, sequences, dictionaries, matViews, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, synonyms, 
                        columns, pKeys, fKeys, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers, viewDefinitions, extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionDefinitions, tableFunctionDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions,
                        warnings, strWriter, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
        }

        /// <summary>
        /// Only some of the lists and dictionaries received here produce output. Tables need an
        /// entry in columns to be scripted. Views, materialized views, external tables and
        /// procedures are each written only when their definition dictionary holds an entry for the
        /// object's ID.
        /// </summary>
        public void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables,
            List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews, List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas,
            List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms,
            Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes,
            Dictionary<long, List<CheckConstraintInfo>> checks, Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, ViewInfo> matViewDefinitions, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // This builder is used only for foreign keys. It is cleared before each table so that
            // output from earlier tables is not written again.
            StringBuilder sb = new StringBuilder();

            // add SQL to create a database
            if (scriptDB)
            {
                writer.Write(GetDBDDL(db, scriptDB, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));                
            }
        
            if (tables != null)
            {
                // add SQL to create tables
                foreach (DBObjectInfo t in tables)
                {
                    // This lookup assumes the columns dictionary itself is not null whenever
                    // tables is given. A table with no entry there is not scripted and produces a
                    // warning instead.
                    List<ColumnInfo> cols = columns.ContainsKey(t.ID) ? columns[t.ID] : null;

                    if (cols != null)
                    {
                        List<PKColumnInfo> PKCols = pKeys.ContainsKey(t.ID) ? pKeys[t.ID] : null;
                        List<UKColumnsInfo> UKCols = uKeys.ContainsKey(t.ID) ? uKeys[t.ID] : null;

                        // Foreign keys are passed as null here and written in the second loop.
                        // This means every table exists before any reference to it is created. For
                        // example, orders can reference customers even if orders comes first in
                        // the list.
                        string createTableScript = GetTableDDL(t, cols, PKCols, null, UKCols, null, null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        writer.Write(createTableScript);
                    }
                    else
                    {
                        string warning = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", t.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                        // The warnings list is optional. The warning is logged whether or not a
                        // list was supplied.
                        if (warnings != null)
                        {
                            warnings.Add(warning);
                        }
                        Log.warn(warning);
                    }
                }

                // now the references
                foreach (DBObjectInfo t in tables)
                {
                    // The columns check is repeated so that foreign keys are written only for
                    // tables whose CREATE statement was written in the first loop.
                    List<ColumnInfo> cols = columns.ContainsKey(t.ID) ? columns[t.ID] : null;

                    if (cols != null)
                    {
                        List<FKInfo> FKCols = fKeys.ContainsKey(t.ID) ? fKeys[t.ID] : null;
			
                        sb.Remove(0, sb.Length);
	
                        GetForeignKeysDDL(sb, t, FKCols, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);

                        writer.Write(sb.ToString());
                    }
                }
            }            
            if (views != null && viewDefinitions != null)
            {
                // add SQL to create views
                foreach (DBObjectInfo v in views)
                {
                    // A view with no entry in viewDefinitions is skipped silently. Unlike the
                    // table case, no warning is raised.
                    ViewInfo ddl = viewDefinitions.ContainsKey(v.ID) ? viewDefinitions[v.ID] : null;

                    if (ddl != null)
                    {
                        writer.WriteLine(GetViewDDL(v, ddl, null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                }
            }

            if (matViews != null && matViewDefinitions != null)
            {
                // add SQL to create materialized views
                foreach (DBObjectInfo mv in matViews)
                {
                    ViewInfo ddl = matViewDefinitions.ContainsKey(mv.ID) ? matViewDefinitions[mv.ID] : null;

                    if (ddl != null)
                    {
                        writer.WriteLine(GetMaterializedViewDDL(mv, ddl, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                }
            }

            if (extTables != null && extTableOptions != null)
            {
                // add SQL to create external tables
                foreach (DBObjectInfo t in extTables)
                {
                    ExtTableInfo opts = extTableOptions.ContainsKey(t.ID) ? extTableOptions[t.ID] : null;

                    if (opts != null)
                    {
                        // The indexer is used here without a ContainsKey check. Every external
                        // table that has options must therefore also have an entry in columns,
                        // otherwise a KeyNotFoundException is thrown.
                        List<ColumnInfo> cols = columns[t.ID];
                        writer.WriteLine(GetExtTableDDL(t, opts, cols, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                }
            }

            // Sequences carry their own definition, so they are written directly without any
            // dictionary lookup.
            if (sequences != null && sequences.Count > 0)
            {
                // add SQL to create sequences
                foreach (SequenceInfo s in sequences)
                {
                    writer.WriteLine(GetSequenceDDL(s, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            }

            if (sps != null && spsDefinitions != null)
            {
                // add SQL to create stored procedures
                foreach (ProcedureInfo sp in sps)
                {
                    ProcedureInfo ddl = spsDefinitions.ContainsKey(sp.ID) ? spsDefinitions[sp.ID] : null;

                    if (ddl != null)
                    {
                        // The definition object from spsDefinitions is passed, not the list entry.
                        // The list only selects which procedures to write.
                        writer.WriteLine(GetSPDDL(ddl, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                    }
                }
            }

            if (dictionaries != null && dictionaries.Count > 0)
            {
                // add SQL to create dictionaries
                foreach (DictionaryInfo d in dictionaries)
                {
                    string dictionarySQL = GetDictionaryScript(d, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                    // Dictionaries whose script comes back null or empty produce no output, not
                    // even a blank line.
                    if (!string.IsNullOrEmpty(dictionarySQL))
                    {
                        writer.WriteLine(dictionarySQL);
                    }
                }
            }

            if (synonyms != null && synonyms.Count > 0)
            {
                foreach (SynonymInfo syn in synonyms)
                {
                    string synonymDDL = GetSynonymDDL(syn, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                    // As with dictionaries, an empty synonym script is skipped.
                    if (!string.IsNullOrEmpty(synonymDDL))
                    {
                        writer.WriteLine(synonymDDL);
                    }
                }
            }
        }

        /// <summary>
        /// Runs one query per dictionary and attaches the result to that dictionary. The schema
        /// name and quoting are always used in the table name. Rows are capped at 5000 and sorted
        /// by the primary key when one exists.
        /// </summary>
        public void GetDictionariesData(List<DictionaryInfo> dicts, bool isLowerCaseSystem, bool isCaseSensitiveSystem, VersionInfo version)
        {
            foreach (DictionaryInfo d in dicts)
            {
                List<PKColumnInfo> PKCols = GetPrimaryKeyColumnsSingleTable(d.ID, d.DBID, d.Name, version);

                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("SELECT * FROM {0} ", d.FormatName(true, true, isLowerCaseSystem, isCaseSensitiveSystem));
                if (PKCols != null && PKCols.Count > 0)
                {
                    sb.Append("ORDER BY ");
                    for (int i = 0; i < PKCols.Count; i++)
                    {
                        // Key column names are inserted exactly as returned, with no quoting. For
                        // keys id and code the query becomes SELECT * FROM name ORDER BY id, code
                        // LIMIT 5000.
                        sb.AppendFormat("{0}{1} ", PKCols[i].ColumnName, i < PKCols.Count - 1 ? "," : string.Empty);
                    }
                }
                sb.AppendFormat(" LIMIT {0}", 5000);

                string query = sb.ToString();

                DataSet ds = new DataSet();
                DataProvider.FillDataset(query, CommandType.Text, ds, 0, null);
                // If the fill returns no table, d.Data is left unchanged and keeps any earlier
                // value.
                if (ds.Tables.Count > 0)
                {
                    d.Data = ds;
                }
            }
        }

        #region comments

        /// <summary>
        /// Splits the name into three parts. Columns use the middle and last parts, written as
        /// table.column; every other supported type uses only the last part. An enum value that is
        /// not mapped throws before any SQL runs. A null or empty comment produces IS NULL, which
        /// clears the comment.
        /// </summary>
        public virtual void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
        {
            string server = string.Empty;
            string db = string.Empty;
            string name = string.Empty;
            SqlUtils.SplitIdentifier(objectName, out server, out db, out name);
            // This is the default for every type except columns, and it drops any qualifier in
            // front of the last part.
            objectName = SqlUtils.GetQuotedIdentifier(name, false, IsLowerCaseServer(), IsCaseSensitiveServer());

            string object_type = string.Empty;
            switch (objectType)
            {
                case CommentableObjects.Database:
                    object_type = "DATABASE";
                    break;
                case CommentableObjects.Table:
                case CommentableObjects.ExternalTable:
                    object_type = DBTable;
                    break;
                case CommentableObjects.Column:
                case CommentableObjects.ExternalTableColumn:
                    object_type = "COLUMN";
                    objectName = SqlUtils.GetQuotedIdentifier(db, false, IsLowerCaseServer(), IsCaseSensitiveServer()) + "." + SqlUtils.GetQuotedIdentifier(name, false, IsLowerCaseServer(), IsCaseSensitiveServer());
                    break;
                case CommentableObjects.View:
                case CommentableObjects.MaterializedView:
                    object_type = DBView;
                    break;
                case CommentableObjects.Sequence:
                    object_type = DBSequence;
                    break;
                case CommentableObjects.StoredProcedure:
                    object_type = DBSP;
                    break;
                case CommentableObjects.LibFunction:
                    object_type = DBLibrary;
                    break;
                case CommentableObjects.UDF:
                    object_type = DBUDF;
                    break;
                case CommentableObjects.UDA:
                    object_type = DBUDA;
                    break;
                case CommentableObjects.Synonym:
                    object_type = DBSynonym;
                    break;
            }

            if (object_type.Length == 0)
            {
                throw new ApplicationException("Cannot edit comment for this object type.");
            }
            
            // The comment text goes through DoubleStringQuotes before it is placed between single
            // quotes in the statement.
            string sql = string.IsNullOrEmpty(comment) 
                    ? string.Format("COMMENT ON {0} {1} IS NULL", object_type, objectName)
                    : string.Format("COMMENT ON {0} {1} IS '{2}'", object_type, objectName, SqlUtils.DoubleStringQuotes(comment));

            DataProvider.ExecuteNonQuery(sql, CommandType.Text);
        }
        #endregion

        #region Server Object Diff
        /// <summary>
        /// When firstToSecond is false, the flag passed to GetDBs is true. Statements rename,
        /// re-own and change the charset of "second" to match "first". Name comparisons ignore
        /// case. The later statements use the name in effect after the rename in the first
        /// statement.
        /// </summary>
        private void CreateAlterDBScript(DiffContainer diff, bool firstToSecond, StringBuilder sb, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (diff.DBsDiffer)
            {
                DBSchemaDataSet.DatabasesRow first = null;
                DBSchemaDataSet.DatabasesRow second = null;
                diff.GetDBs(!firstToSecond, out first, out second);
                // dbName starts as the current name of the target database. If a rename is
                // emitted, dbName switches to the new name, so the OWNER and CHARACTER SET
                // statements refer to the renamed database.
                string dbName = second.Name;

                if (string.Compare(first.Name, second.Name, true) != 0)
                {
                    sb.AppendFormat("ALTER DATABASE {0} RENAME TO {1};", second.Name, first.Name).AppendLine().AppendLine();
                    dbName = first.Name;
                }

                if (string.Compare(first.Owner, second.Owner, true) != 0)
                {
                    sb.AppendFormat("ALTER DATABASE {0} OWNER TO {1};", dbName, first.Owner).AppendLine().AppendLine();
                }

                if (string.Compare(first.Charset, second.Charset, true) != 0)
                {
                    sb.AppendFormat("ALTER DATABASE {0} SET DEFAULT CHARACTER SET {1};", dbName, first.Charset).AppendLine().AppendLine();
                }
            }
        }
        
        /// <summary>
        /// Columns are compared by position, so reordering them counts as a change. A result of
        /// false is returned when the column counts differ, or when any position differs in
        /// nullability, distribution index, organize index, or a type change that is not a
        /// length-only change between varchar types.
        /// </summary>
        private bool CanBeAlteredInPlace(DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns)
        {
            if (srcColumns.Count != dstColumns.Count)
            {
                return false;
            }

            for (int i = 0; i < srcColumns.Count; i++)
            {
                if (srcColumns[i].IsNotNull != dstColumns[i].IsNotNull)
                {
                    return false;
                }

                if (srcColumns[i].DistribOnIndex != dstColumns[i].DistribOnIndex)
                {
                    return false;
                }

                if (srcColumns[i].OrganizeOnIndex != dstColumns[i].OrganizeOnIndex)
                {
                    return false;
                }

                if (string.Compare(srcColumns[i].Type, dstColumns[i].Type, true) != 0)
                {
                    // For varchar pairs, everything before the first parenthesis is compared.
                    // VARCHAR(10) against VARCHAR(20) gives index 7 for both, and the prefixes
                    // match, so the column passes. A type with a parenthesis against one without
                    // has different indexes and fails.
                    if (DataTypesHelper.IsVarchar(srcColumns[i].Type) && DataTypesHelper.IsVarchar(dstColumns[i].Type))
                    {
                        int srcStart = srcColumns[i].Type.IndexOf('(');
                        int dstStart = dstColumns[i].Type.IndexOf('(');

                        // missmatch - one is varchar with storage spec, the other is varchar, let's create new table
                        if (srcStart != dstStart)
                        {
                            return false;
                        }
                        else if (srcStart > 0)
                        {
                            if (string.Compare(srcColumns[i].Type.Substring(0, srcStart), dstColumns[i].Type.Substring(0, dstStart), true) != 0)
                            {
                                return false;
                            }
                        }
                        else if (string.Compare(srcColumns[i].Type, dstColumns[i].Type, true) != 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The comparison is case-sensitive and applies to the whole definition text. Any
        /// difference in whitespace or letter case means the view cannot be altered in place.
        /// </summary>
        private bool CanBeAlteredInPlace(DBObjectInfo srcView, ViewInfo srcDefinition, DBObjectInfo dstView, ViewInfo dstDefinition)
        {
            if (string.Compare(srcDefinition.Definition, dstDefinition.Definition, false) != 0)
            {
                return false;
            }

            return true;
        }

        #endregion Server Object Diff
    }
}
