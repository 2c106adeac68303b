/*
 * Generates ParAccel SQL scripts and commands for schema work: table rebuilds, full create
 * scripts, object comments and alter scripts built from a schema diff. Each override first checks
 * IsPostgreSQL and, when it is true, hands every argument to the PostgreSQLSchemaHelper base and
 * returns its result unchanged. Otherwise the methods build SQL text in a StringBuilder or
 * TextWriter by calling shared helpers such as GetTableDDL, GetForeignKeysDDL and the
 * GetAlter*Script family. CommentOnObject is the only member here that sends SQL straight to the
 * server through DataProvider. CreateAlterScript drives the diff walk and reaches
 * GetAlterTableInPlaceScript through GetAlterTableScript, so column renames and default changes
 * come out in the order that walk sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using Nordemex.MPP.PostgreSQL;
using System.Data;
using System.IO;

namespace Nordemex.MPP.ParAccel
{
    public partial class ParAccelSchemaHelper : PostgreSQLSchemaHelper
    {
        #region ISchemaHelper

        /// <summary>
        /// Rebuilds a table by copy and swap. It creates an empty twin with the same columns,
        /// copies every row into it, moves the original aside under a throwaway name, gives the
        /// twin the original name, then drops the old copy and adds keys, comments and fresh
        /// statistics. The result is SQL text only; nothing is executed here.
        /// </summary>
        public override string GetRepopulateTableScript(DBObjectInfo tableInfo, List<ColumnInfo> columns, List<PKColumnInfo> pk, List<FKInfo> fk, List<UKColumnsInfo> uk, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, 
            List<ColumnInfo> orderBy, bool ShowSchema, bool UseQuotedIdentifiers, bool IsLowerCaseServer, bool IsCaseSensitiveServer)
        {
            if (IsPostgreSQL)
                return base.GetRepopulateTableScript(tableInfo, columns, pk, fk, uk, indexes, checks, triggers, orderBy, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);

            // Each name is the table name, an underscore and a GUID with its dashes removed, so
            // "orders" becomes "orders_" plus 32 hex digits. Two separate GUIDs keep the temporary
            // and parked names apart from each other and from existing tables.
            string tempTableName = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);
            string uniqueTableName = tableInfo.Name + "_" + Guid.NewGuid().ToString().Replace("-", string.Empty);

            // Only the name differs from the source info, so both copies qualify into the same
            // schema and keep the same owner and description when formatted.
            DBObjectInfo tempTableInfo = new DBObjectInfo(tableInfo.ID, tableInfo.Owner, tableInfo.Schema, tempTableName, tableInfo.Description);
            DBObjectInfo uniqueTableInfo = new DBObjectInfo(tableInfo.ID, tableInfo.Owner, tableInfo.Schema, uniqueTableName, tableInfo.Description);

            StringBuilder sb = new StringBuilder();
            // The temporary table is created with every constraint list null, so it has no keys
            // during the bulk copy. Keys are added near the end, once the table carries its final
            // name.
            sb.Append(GetTableDDL(tempTableInfo, columns, null, null, null, null, null, null, ShowSchema, UseQuotedIdentifiers, false, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();

            // SELECT * matches the temporary table by position, which works because both tables
            // come from the same columns list in the same order.
            sb.AppendFormat("INSERT INTO {0}\r\nSELECT * FROM {1}", tempTableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer));
            // An empty or null orderBy leaves the copy unordered. With columns id and name the
            // text becomes " ORDER BY", then "\tid," and "\tname" on separate lines, followed by
            // the closing semicolon.
            if (orderBy != null && orderBy.Count > 0)
            {
                sb.AppendLine().Append(" ORDER BY").AppendLine();
                for (int i = 0; i < orderBy.Count; i++)
                {
                    sb.AppendFormat("\t{0}", SqlUtils.GetQuotedIdentifier(orderBy[i].Name, false, IsLowerCaseServer, IsCaseSensitiveServer));
                    if (i < orderBy.Count - 1)
                        sb.Append(",").AppendLine();
                }
            }
            sb.Append(";").AppendLine().AppendLine();

            // The original must move aside before the temporary table can take its name, or the
            // second rename would collide. RENAME TO takes a bare name, so the target is formatted
            // without the schema and the table stays in its schema.
            sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), uniqueTableInfo.FormatName(false, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();
            sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", tempTableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.FormatName(false, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();
            // The temporary table was created by whoever runs the script, so ownership is set back
            // to the original table's owner after the swap.
            sb.AppendFormat("ALTER TABLE {0} OWNER TO {1};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), tableInfo.GetOwner(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine().AppendLine();

            // The old copy is dropped only after both renames, when its rows already live in the
            // renamed table. Keys, foreign keys, unique keys and comments are then written against
            // the original name.
            sb.AppendFormat("DROP TABLE {0};", uniqueTableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();
            GetPrimaryKeyDDL(sb, tableInfo, pk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetForeignKeysDDL(sb, tableInfo, fk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetUniqueKeysDDL(sb, tableInfo, uk, ShowSchema, UseQuotedIdentifiers, true, IsLowerCaseServer, IsCaseSensitiveServer);
            GetTableCommentsDDL(sb, tableInfo, columns, ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
            // ANALYZE refreshes planner statistics for the rebuilt table after the bulk insert.
            sb.AppendLine().AppendFormat("ANALYZE {0};", tableInfo.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)).AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Writes a full create script to the writer in a fixed order: database, UDFs, tables, then
        /// foreign keys, views and dictionaries. Each object is written as soon as its text is
        /// built. When tables is non-null, columns, pKeys, uKeys and fKeys are read without null
        /// checks, so they must be supplied.
        /// </summary>
        public override void WriteDDL(DatabaseInfo db, bool scriptDB, bool useQuotedIdentifiers, bool scriptOwner, List<DBObjectInfo> tables, List<DBObjectInfo> views, List<DBObjectInfo> extTables, List<SequenceInfo> sequences, List<DictionaryInfo> dictionaries, List<DBObjectInfo> matViews,
            List<ProcedureInfo> sps, List<ProcedureInfo> scalarFunctions, List<ProcedureInfo> tableFunctions, List<UDFInfo> udfs, List<AggregateInfo> udas, List<UDFInfo> windowFunctions, List<SynonymInfo> synonyms, 
            Dictionary<long, List<ColumnInfo>> columns, Dictionary<long, List<PKColumnInfo>> pKeys, Dictionary<long, List<FKInfo>> fKeys, Dictionary<long, List<UKColumnsInfo>> uKeys, Dictionary<long, List<IndexInfo>> indexes, Dictionary<long, List<IndexInfo>> viewIndexes, Dictionary<long, List<CheckConstraintInfo>> checks,             
            Dictionary<long, List<TriggerInfo>> triggers, Dictionary<long, List<TriggerInfo>> viewTriggers, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ExtTableInfo> extTableOptions, Dictionary<long, ViewInfo> matViewDefinitions, 
            Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> scalarFunctionDefinitions, Dictionary<long, ProcedureInfo> tableFunctionDefinitions, Dictionary<long, UDFInfo> udfDefinitions, Dictionary<long, AggregateInfo> udaDefinitions, 
            Dictionary<long, UDFInfo> windowFunctionDefinitions, List<string> warnings, TextWriter writer, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
            {
                base.WriteDDL(db, scriptDB, useQuotedIdentifiers, scriptOwner, tables, views, extTables, sequences, dictionaries, matViews, sps, scalarFunctions, tableFunctions, udfs, udas, windowFunctions, synonyms, columns, pKeys,
                    fKeys, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers, viewDefinitions, extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionDefinitions, tableFunctionDefinitions, udfDefinitions,
                    udaDefinitions, windowFunctionDefinitions, warnings, writer, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            // One buffer is reused for every table's foreign keys and cleared before each use, so
            // no table's text carries into the next.
            StringBuilder fkSb = new StringBuilder();

            // The database statement is written only when scriptDB is set.
            if (scriptDB)
                writer.Write(GetDBDDL(db, scriptDB, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));

            if (udfs != null && udfDefinitions != null)
            {
                // A UDF with no entry in udfDefinitions is skipped without a warning.
                foreach (UDFInfo udf in udfs)
                {
                    UDFInfo localUDF = udfDefinitions.ContainsKey(udf.ID) ? udfDefinitions[udf.ID] : null;

                    if (localUDF != null)
                        writer.WriteLine(GetUDFDDL(localUDF, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            }

            // Tables are scripted in two passes: every CREATE TABLE first, then all foreign keys.
            // A foreign key can therefore point at a table that comes later in the list.
            if (tables != null)
            {
                foreach (DBObjectInfo table in tables)
                {
                    List<ColumnInfo> columnList = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
                    if (columnList != null)
                    {
                        List<PKColumnInfo> pkList = pKeys.ContainsKey(table.ID) ? pKeys[table.ID] : null;
                        List<UKColumnsInfo> ukList = uKeys.ContainsKey(table.ID) ? uKeys[table.ID] : null;

                        // Foreign keys, indexes, checks and triggers go in as null here. Foreign
                        // keys come from the second pass, and only primary and unique keys are
                        // part of the CREATE text.
                        string tableText = GetTableDDL(table, columnList, pkList, null, ukList, null, null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);

                        writer.Write(tableText);
                    }
                    else
                    {
                        // A table with no column list gets no DDL. Its warning goes to the
                        // caller's list when one is given and always to the log.
                        string warning = string.Format("Table '{0}' does not have columns defined or you have no permissions to access it.", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                        if (warnings != null)
                            warnings.Add(warning);

                        Log.warn(warning);
                    }
                }

                foreach (DBObjectInfo table in tables)
                {
                    List<ColumnInfo> columnList = columns.ContainsKey(table.ID) ? columns[table.ID] : null;
                    // The same column check as the first pass, so no foreign keys are written for
                    // a table that was never created.
                    if (columnList != null)
                    {
                        List<FKInfo> fkList = fKeys.ContainsKey(table.ID) ? fKeys[table.ID] : null;

                        fkSb.Remove(0, fkSb.Length);
                        GetForeignKeysDDL(fkSb, table, fkList, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem);
                        writer.Write(fkSb.ToString());
                    }
                }
            }

            // Views are written after all tables and keys. A view with no entry in viewDefinitions
            // is skipped without a warning.
            if (views != null && viewDefinitions != null)
            {
                foreach (DBObjectInfo view in views)
                {
                    ViewInfo localView = viewDefinitions.ContainsKey(view.ID) ? viewDefinitions[view.ID] : null;
                    if (localView != null)
                        writer.WriteLine(GetViewDDL(view, localView, null, null, scriptOwner, useQuotedIdentifiers, true, isLowerCaseSystem, isCaseSensitiveSystem));
                }
            }

            // Scripting dictionaries
            if (dictionaries != null && dictionaries.Count > 0)
            {
                foreach (DictionaryInfo dictionary in dictionaries)
                {
                    // A dictionary whose script comes back null or empty writes nothing, not even
                    // a blank line.
                    string dictionaryScript = GetDictionaryScript(dictionary, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
                    if (!string.IsNullOrEmpty(dictionaryScript))
                        writer.WriteLine(dictionaryScript);
                }
            }
        }

        /// <summary>
        /// Runs COMMENT ON against the server at once instead of returning script text. Only the
        /// database, table, external table, column, view column, view, scalar function and
        /// constraint kinds are mapped; any other kind throws before any SQL is sent.
        /// </summary>
        public override void CommentOnObject(string objectName, CommentableObjects objectType, string comment)
        {
            if (IsPostgreSQL)
            {
                base.CommentOnObject(objectName, objectType, comment);
                return;
            }

            string schemaName = string.Empty;
            string ownerName = string.Empty;
            string shortName = string.Empty;
            // The owner part is discarded. By default only the short name, quoted, is used as the
            // object name.
            SqlUtils.SplitIdentifier(objectName, out ownerName, out schemaName, out shortName);
            objectName = SqlUtils.GetQuotedIdentifier(shortName, false, IsLowerCaseServer(), IsCaseSensitiveServer());

            string objectTypeName = string.Empty;
            switch (objectType)
            {
                case CommentableObjects.Database:
                    objectTypeName = "DATABASE";
                    break;
                case CommentableObjects.Table:
                case CommentableObjects.ExternalTable:
                    objectTypeName = "TABLE";
                    break;
                case CommentableObjects.Column:
                case CommentableObjects.ViewColumn:
                    objectTypeName = "COLUMN";
                    // For columns, the second part from SplitIdentifier is placed as a qualifier
                    // in front of the quoted column name, joined with a dot.
                    objectName = SqlUtils.GetQuotedIdentifier(schemaName, false, IsLowerCaseServer(), IsCaseSensitiveServer()) + "." +
                        SqlUtils.GetQuotedIdentifier(shortName, false, IsLowerCaseServer(), IsCaseSensitiveServer());
                    break;
                case CommentableObjects.View:
                    objectTypeName = "VIEW";
                    break;
                case CommentableObjects.ScalarFunction:
                    objectTypeName = "FUNCTION";
                    break;
                case CommentableObjects.PrimaryKey:
                case CommentableObjects.ForeignKey:
                case CommentableObjects.Constraint:
                    objectTypeName = "CONSTRAINT";
                    break;
            }

            // An empty type name means the switch matched no case, so the method throws.
            if (objectTypeName.Length == 0)
                throw new ApplicationException("Cannot edit comment for this object type.");

            // A null or empty comment clears it with IS NULL. Otherwise the text goes through
            // SqlUtils.DoubleStringQuotes and is placed between single quotes.
            string sql = string.IsNullOrEmpty(comment) ? string.Format("COMMENT ON {0} {1} IS NULL", objectTypeName, objectName) :
                string.Format("COMMENT ON {0} {1} IS '{2}'", objectTypeName, objectName, SqlUtils.DoubleStringQuotes(comment));

            // The statement is sent as plain text with an empty parameter array, since all values
            // are already in the SQL text.
            DataProvider.ExecuteNonQuery(sql, CommandType.Text, new IDataParameter[0]);
        }

        /// <summary>
        /// Builds one alter script from a diff. The database comes first, then tables in two
        /// passes, then views, functions and dictionaries. diffContainer must be a DiffContainer;
        /// with any other type the "as" cast gives null and the first member access throws. Every
        /// Assign*Info call gets !firstToSecond, which sets the direction of the comparison.
        /// </summary>
        public override string CreateAlterScript(object diffContainer, bool firstToSecond, bool showSchema, bool useQuotedIdentifiers, bool ignoreData, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
                return base.CreateAlterScript(diffContainer, firstToSecond, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);

            StringBuilder sb = new StringBuilder();

            DiffContainer dContainer = diffContainer as DiffContainer;
            CreateAlterDBScript(dContainer, firstToSecond, sb, isLowerCaseSystem, isCaseSensitiveSystem);

            #region Tables

            // These locals are only out targets, overwritten on each Assign call; declaring them
            // once lets both table loops reuse them.
            DBObjectInfo table = null;
            List<ColumnInfo> columnList = null;
            List<PKColumnInfo> pkList = null;
            List<FKInfo> fkList = null;
            List<UKColumnsInfo> ukList = null;
            List<IndexInfo> indexList = null;
            List<CheckConstraintInfo> checkConstraintList = null;
            List<TriggerInfo> triggerList = null;

            DBObjectInfo localTable = null;
            List<ColumnInfo> localColumnList = null;
            List<PKColumnInfo> localPkList = null;
            List<FKInfo> localFkList = null;
            List<UKColumnsInfo> localUkList = null;
            List<IndexInfo> localIndexList = null;
            List<CheckConstraintInfo> localCheckConstraintList = null;
            List<TriggerInfo> localTriggerList = null;

            for (int tableNum = 0; tableNum < dContainer.TableCount; tableNum++)
            {
                dContainer.AssignTablesInfo(tableNum, !firstToSecond, out table, out columnList, out pkList, out fkList, out ukList, out indexList, out checkConstraintList, out triggerList,
                                                                        out localTable, out localColumnList, out localPkList, out localFkList, out localUkList, out localIndexList, out localCheckConstraintList, out localTriggerList);

                // The first pass writes every table's column changes before any constraint change.
                // Constraints that refer to other tables are only applied after all tables have
                // their final shape.
                GetAlterTableScript(sb, table, columnList, localTable, localColumnList, showSchema, useQuotedIdentifiers, ignoreData, isLowerCaseSystem, isCaseSensitiveSystem);
            }
            for (int tableNum = 0; tableNum < dContainer.TableCount; tableNum++)
            {
                dContainer.AssignTablesInfo(tableNum, !firstToSecond, out table, out columnList, out pkList, out fkList, out ukList, out indexList, out checkConstraintList, out triggerList,
                                                                        out localTable, out localColumnList, out localPkList, out localFkList, out localUkList, out localIndexList, out localCheckConstraintList, out localTriggerList);

                // Constraints are scripted only when this index yields a table. Just primary,
                // foreign and unique keys are compared; indexes, checks and triggers go in as
                // null.
                if (table != null)
                    GetAlterTableConstraintsScript(sb, table, pkList, fkList, ukList, null, null, null, localPkList, localFkList, localUkList, null, null, null, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            #endregion

            #region Views

            DBObjectInfo view = null;
            ViewInfo localViewInfo = null;
            List<IndexInfo> localIndexesInfo = null;
            List<TriggerInfo> localTriggersInfo = null;

            DBObjectInfo localView = null;
            ViewInfo viewInfo = null;
            List<IndexInfo> indexesInfo = null;
            List<TriggerInfo> triggersInfo = null;

            for (int viewNum = 0; viewNum < dContainer.ViewCount; viewNum++)
            {
                // For views the local side comes first, both from AssignViewsInfo and into
                // GetAlterViewScript.
                dContainer.AssignViewsInfo(viewNum, !firstToSecond, out localView, out localViewInfo, out localIndexesInfo, out localTriggersInfo, out view, out viewInfo, out indexesInfo, out triggersInfo);
                GetAlterViewScript(sb, localView, localViewInfo, view, viewInfo, false, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            #endregion

            #region Functions

            UDFInfo function = null;
            UDFInfo localFunction = null;
            for (int functionNum = 0; functionNum < dContainer.FunctionCount; functionNum++)
            {
                // Functions follow the same pattern, with the local side first in both calls.
                dContainer.AssignFunctionsInfo(functionNum, !firstToSecond, out localFunction, out function);
                GetAlterFunctionScript(sb, localFunction, function, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            #endregion

            #region Dictionaries

            DictionaryInfo localDictionary = null, dictionary = null;
            for (int num = 0; num < dContainer.DictionaryCount; num++)
            {
                // Dictionaries come last in the script, one Assign and one alter call per index.
                dContainer.AssignDictionariesInfo(num, !firstToSecond, out localDictionary, out dictionary);
                GetAlterDictionariesScript(sb, localDictionary, dictionary, showSchema, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            }

            #endregion

            return sb.ToString();
        }
        #endregion


        #region ISchemaHelper internal

        /// <summary>
        /// Scripts changes that can be made on the existing table, moving it from dst (current) to
        /// src (wanted). A case-insensitive schema difference is written as an OWNER TO statement
        /// naming the source schema. A name difference is written as a rename from the dst name to
        /// the src name.
        /// </summary>
        protected override void GetAlterTableInPlaceScript(StringBuilder sb, DBObjectInfo srcTable, List<ColumnInfo> srcColumns, DBObjectInfo dstTable, List<ColumnInfo> dstColumns, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            if (IsPostgreSQL)
            {
                base.GetAlterTableInPlaceScript(sb, srcTable, srcColumns, dstTable, dstColumns, isLowerCaseSystem, isCaseSensitiveSystem);
                return;
            }

            #region Table properties

            if (string.Compare(srcTable.Schema, dstTable.Schema, true) != 0)
                sb.AppendFormat("ALTER TABLE {0} OWNER TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcTable.Schema, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

            // The table rename must come before the column statements below, because they already
            // address the table by its src name.
            if (string.Compare(srcTable.Name, dstTable.Name, true) != 0)
                sb.AppendFormat("ALTER TABLE {0} RENAME TO {1};", dstTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcTable.Name, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

            // Columns are paired by position, not by name, so dstColumns needs at least as many
            // entries as srcColumns. A position whose names differ only in case produces no
            // rename.
            for (int i = 0; i < srcColumns.Count; i++)
            {
                if (string.Compare(srcColumns[i].Name, dstColumns[i].Name, true) != 0)
                    sb.AppendFormat("ALTER TABLE {0} RENAME COLUMN {1} TO {2};", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(dstColumns[i].Name, false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcColumns[i].Name, false, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine().AppendLine();

                // Defaults are compared case-sensitively. A null or empty src default gives DROP
                // DEFAULT; any other value is inserted verbatim as a SET DEFAULT expression. A
                // null default against an empty one still counts as a change, because
                // string.Compare orders null before "".
                if (string.Compare(srcColumns[i].DefaultValue, dstColumns[i].DefaultValue, false) != 0)
                {
                    string alterText = string.Format("ALTER TABLE {0} ALTER COLUMN {1} ", srcTable.GetQualifiedName(false, isLowerCaseSystem, isCaseSensitiveSystem), SqlUtils.GetQuotedIdentifier(srcColumns[i].Name, false, isLowerCaseSystem, isCaseSensitiveSystem));
                    if (string.IsNullOrEmpty(srcColumns[i].DefaultValue))
                        sb.AppendFormat("{0} DROP DEFAULT;", alterText);
                    else
                        sb.AppendFormat("{0} SET DEFAULT {1};", alterText, srcColumns[i].DefaultValue);

                    sb.AppendLine().AppendLine();
                }
            }

            // The description check is case-sensitive. An empty src description clears the comment
            // with IS NULL; otherwise its quotes are doubled and it is written as a string
            // literal.
            if (string.Compare(srcTable.Description, dstTable.Description, false) != 0)
            {
                sb.AppendFormat("COMMENT ON TABLE {0} IS ", srcTable.GetName(false, isLowerCaseSystem, isCaseSensitiveSystem));

                if (string.IsNullOrEmpty(srcTable.Description))
                    sb.Append("NULL");
                else
                    sb.AppendFormat("'{0}'", SqlUtils.DoubleStringQuotes(srcTable.Description));

                sb.Append(";").AppendLine().AppendLine();
            }

            #endregion
        }
        #endregion

    }
}
