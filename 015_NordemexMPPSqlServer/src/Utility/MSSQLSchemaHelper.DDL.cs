/*
 * Generates SQL Server DDL and data scripts as text: ALTER TABLE constraint statements, index and
 * trigger scripts, view, procedure, function, synonym and database scripts, and INSERT statements
 * built from a dictionary's data. The per-kind list methods do nothing for a null or empty list
 * and otherwise call a single-item builder for each entry, all appending to the caller's
 * StringBuilder; the top-level methods create their own builder and return its text with a blank
 * line at the end. Most builders take the same flags: scriptOwner controls the owner prefix,
 * useQuotedIdentifiers controls quoting, and the two case flags are handed on to FormatName and
 * the SqlUtils helpers. When scriptComments is set and a description is non-empty, a comment
 * statement from GetCommentsDDL follows the object's own statement. Several interface members
 * return an empty string, so SQL Server produces no script for those object kinds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.SqlServer.Utility
{
    public partial class MSSQLSchemaHelper : ISchemaHelper, IDisposable
    {
        #region Gets create sp, view, function, synonym, table script

        /// <summary>
        /// Writes one FOREIGN KEY constraint as an ALTER TABLE ... ADD CONSTRAINT statement on the
        /// owning table, ended by a semicolon and a blank line, and then its description comment if
        /// one is asked for.
        /// </summary>
        private void GetForeignKeyDDL(StringBuilder sb, DBObjectInfo table, FKInfo fk, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendFormat("\tADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(fk.FkName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();

            string pkColumnsList = string.Empty;
            string fkColumnsList = string.Empty;
            // Both column lists come back already joined and formatted in one call: fkColumnsList
            // holds this table's columns and pkColumnsList the referenced columns, so their order
            // must match pair by pair.
            SqlUtils.GetFKColumnListStrings(fk, out pkColumnsList, out fkColumnsList, isLowerCaseSystem, isCaseSensitiveSystem);
            // The referenced table gets its owner only when scriptOwner is set; otherwise an empty
            // owner is passed, so the reference is written by table name alone.
            sb.AppendFormat("\t\tFOREIGN KEY ({0}) REFERENCES {1}({2})", fkColumnsList, SqlUtils.GetQualifiedName(scriptOwner ? fk.PkOwner : string.Empty, fk.PkTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem), pkColumnsList);
            // OnDelete and OnUpdate are inserted verbatim after the keywords, so they must already
            // hold valid SQL actions; an empty value simply leaves the clause out.
            if (!string.IsNullOrEmpty(fk.OnDelete))
                sb.AppendFormat(" ON DELETE {0}", fk.OnDelete);
            if (!string.IsNullOrEmpty(fk.OnUpdate))
                sb.AppendFormat(" ON UPDATE {0}", fk.OnUpdate);
            sb.AppendLine(";").AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(fk.Description))
            {
                // The comment target is always named with the owner and without quoting, whatever
                // scriptOwner and useQuotedIdentifiers say, followed by a dot and the raw
                // constraint name.
                string objFullName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), fk.FkName);
                GetCommentsDDL(sb, fk.Description, CommentableObjects.ForeignKeyConstraint, objFullName);
            }
        }

        /// <summary>
        /// Unlike the other list helpers this one is public, so callers can script foreign keys
        /// separately, for example after every table exists.
        /// </summary>
        public void GetForeignKeysDDL(StringBuilder sb, DBObjectInfo table, List<FKInfo> fKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool hasFKs = fKeys != null && fKeys.Count > 0;
            if (hasFKs)
            {
                for (int i = 0; i < fKeys.Count; i++)
                {
                    FKInfo fk = fKeys[i];
                    GetForeignKeyDDL(sb, table, fk, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
        }

        /// <summary>
        /// Writes one UNIQUE constraint; columns are listed in their stored order, with a comma
        /// only between entries, so columns A and B give "UNIQUE (A, B)" when quoting is off.
        /// </summary>
        private void GetUniqueKeyDDL(StringBuilder sb, DBObjectInfo table, UKColumnsInfo uKey, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(uKey.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.Append("UNIQUE (");
            for (int i = 0; i < uKey.Columns.Count; i++)
            {
                PKColumnInfo pkInfo = uKey.Columns[i];
                sb.Append(SqlUtils.GetQuotedIdentifier(pkInfo.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
                if (i < uKey.Columns.Count - 1)
                    sb.Append(", ");
            }
            sb.Append(")");
            sb.AppendLine(";").AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(uKey.Description))
            {
                string objFullName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), uKey.Name);
                GetCommentsDDL(sb, uKey.Description, CommentableObjects.UniqueConstraint, objFullName);
            }
        }

        private void GetUniqueKeysDDL(StringBuilder sb, DBObjectInfo table, List<UKColumnsInfo> uKeys, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool hasUKs = uKeys != null && uKeys.Count > 0;
            if (hasUKs)
            {
                foreach (UKColumnsInfo ukInfo in uKeys)
                {
                    GetUniqueKeyDDL(sb, table, ukInfo, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
        }

        private void GetIndexDDL(StringBuilder sb, OwnedNamedObject table, IndexInfo index, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
        {
            // UNIQUE is optional, but CLUSTERED or NONCLUSTERED is always spelled out, so the
            // script never depends on the server's default for the index type.
            sb.AppendFormat("CREATE{0}{1} INDEX {2}", index.IsUnique ? " UNIQUE" : string.Empty, index.IsClustered ? " CLUSTERED" : " NONCLUSTERED", SqlUtils.GetQuotedIdentifier(index.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendFormat("ON {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.Append("(");
            // Key columns are written straight into the builder while included columns are held
            // back here, because the INCLUDE clause can only follow the closed key list.
            List<string> includedColumns = new List<string>();
            int keyCount = 0;
            for (int i = 0; i < index.Columns.Count; i++)
            {
                PKColumnInfo pkInfo = index.Columns[i];
                string column = SqlUtils.GetQuotedIdentifier(pkInfo.ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);

                // Included columns are collected apart and written in the INCLUDE clause, not in
                // the key list. A comma is written before each key column after the first, so
                // included columns do not affect the separators of the key list.
                if (!pkInfo.IsIncluded)
                {
                    if (keyCount++ > 0)
                        sb.Append(", ");
                    sb.AppendFormat("{0}", column);
                    if (pkInfo.IsDescending)
                        sb.Append(" DESC");
                }
                else
                {
                    includedColumns.Add(column);
                }
            }
            sb.Append(")");
            if (includedColumns.Count > 0)
            {
                // Example with quoting off: key A, key B marked descending, and included C give
                // "(A, B DESC)", then a new line with "INCLUDE (C);".
                sb.AppendLine().AppendFormat("INCLUDE ({0})", string.Join(", ", includedColumns.ToArray()));
            }
            sb.AppendLine(";").AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(index.Description))
            {
                string objFullName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), index.Name);
                // The isView flag selects the comment kind: IndexPrimaryKey for an index on a
                // view, Index for an index on a table.
                GetCommentsDDL(sb, index.Description, isView ? CommentableObjects.IndexPrimaryKey : CommentableObjects.Index, objFullName);
            }
        }

        private void GetIndexesDDL(StringBuilder sb, DBObjectInfo table, List<IndexInfo> indexes, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
        {
            bool hasIndexes = indexes != null && indexes.Count > 0;
            if (hasIndexes)
            {
                foreach (IndexInfo index in indexes)
                {
                    GetIndexDDL(sb, table, index, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, isView);
                }
            }
        }

        /// <summary>
        /// The trigger's stored body is emitted as-is, so it must already be a complete statement;
        /// only the description comment is generated here.
        /// </summary>
        private void GetTriggerDDL(StringBuilder sb, OwnedNamedObject table, TriggerInfo trigger, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
        {
            sb.Append(trigger.Body).AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(trigger.Description))
            {
                string objFullName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), trigger.Name);
                // The comment kind depends on the isView flag: ViewTrigger for a view,
                // TableTrigger for a table.
                GetCommentsDDL(sb, trigger.Description, isView ? CommentableObjects.ViewTrigger : CommentableObjects.TableTrigger, objFullName);
            }
        }

        private void GetTriggersDDL(StringBuilder sb, DBObjectInfo table, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem, bool isView)
        {
            bool hasTriggers = triggers != null && triggers.Count > 0;
            if (hasTriggers)
            {
                foreach (TriggerInfo trigger in triggers)
                {
                    GetTriggerDDL(sb, table, trigger, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, isView);
                }
            }
        }

        /// <summary>
        /// Writes one CHECK constraint; Definition is placed verbatim inside the parentheses, so it
        /// must be a valid SQL Server expression.
        /// </summary>
        private void GetCheckConstraintDDL(StringBuilder sb, DBObjectInfo table, CheckConstraintInfo check, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            sb.AppendFormat("ALTER TABLE {0}", table.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendFormat("ADD CONSTRAINT {0}", SqlUtils.GetQuotedIdentifier(check.Name, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem)).AppendLine();
            sb.AppendFormat("CHECK ({0})", check.Definition);
            sb.AppendLine(";").AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(check.Description))
            {
                string objFullName = string.Format("{0}.{1}", table.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem), check.Name);
                GetCommentsDDL(sb, check.Description, CommentableObjects.CheckConstraint, objFullName);
            }
        }

        private void GetCheckConstraintsDDL(StringBuilder sb, DBObjectInfo table, List<CheckConstraintInfo> checks, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            bool hasChecks = checks != null && checks.Count > 0;
            if (hasChecks)
            {
                foreach (CheckConstraintInfo check in checks)
                {
                    GetCheckConstraintDDL(sb, table, check, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
                }
            }
        }
        #endregion

        #region Database specific views

        /// <summary>
        /// Builds the full script for a view in a fixed order: the view itself, its description,
        /// then its indexes and triggers, because indexes and triggers on a view can only be
        /// created once the view exists.
        /// </summary>
        private string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool isMaterialized, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            // When the stored definition is already a complete CREATE VIEW statement it is copied
            // unchanged; otherwise only the query is stored, so it is wrapped in CREATE VIEW name
            // AS.
            if (SqlUtils.IsCreateViewStatement(view.Definition, false))
            {
                sb.Append(view.Definition).AppendLine();
            }
            else
            {
                sb.AppendFormat("CREATE VIEW {0} AS {1}", view.FormatName(scriptOwner, useQuotedIdentifiers,
                                                                          isLowerCaseSystem, isCaseSensitiveSystem),
                                view.Definition).AppendLine();
            }

            // The description is taken from info, the general object record, while the comment
            // target name is taken from view.
            if (scriptComments && !string.IsNullOrEmpty(info.Description))
            {
                string objFullName = view.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem);
                GetCommentsDDL(sb, info.Description, CommentableObjects.ViewNotMaterialized, objFullName);
            }

            GetIndexesDDL(sb, info, indexes, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, true);
            GetTriggersDDL(sb, info, triggers, scriptOwner, useQuotedIdentifiers, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem, true);

            // The final AppendLine leaves a blank line, so scripts for consecutive objects stay
            // separated when they are joined.
            return sb.AppendLine().ToString();
        }

        public string GetViewDDL(DBObjectInfo info, ViewInfo view, List<IndexInfo> indexes, List<TriggerInfo> triggers, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return GetViewDDL(info, view, indexes, triggers, scriptOwner, useQuotedIdentifiers, false, scriptComments, isLowerCaseSystem, isCaseSensitiveSystem);
        }

        public string GetMaterializedViewDDL(DBObjectInfo info, ViewInfo view, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // SQL Server doesn't support materialized views.
            return string.Empty;
        }

        #endregion

        #region Proc, function, synonym, table script

        /// <summary>
        /// The procedure body is emitted verbatim; the generated part consists only of comments,
        /// first for the procedure and then one for each argument that has a description.
        /// </summary>
        public string GetSPDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(sp.Body).AppendLine();

            if (scriptComments)
            {
                // маємо вивести коментар до процедури
                if (!string.IsNullOrEmpty(sp.Description))
                {
                    // The blank line separates the procedure body from the comment statements that
                    // follow it.
                    sb.AppendLine();
                    string objFullName = sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem);
                    GetCommentsDDL(sb, sp.Description, CommentableObjects.StoredProcedure, objFullName);
                }
                // робимо те ж саме для аргументів процедури
                if (sp.ArgInfos != null)
                {
                    foreach (ProcedureArgInfo arg in sp.ArgInfos)
                    {
                        if (!string.IsNullOrEmpty(arg.Description))
                        {
                            // An argument's comment target is the owner-qualified procedure name,
                            // a dot, and the argument name, all unquoted; for example, argument Id
                            // of dbo.GetOrder becomes dbo.GetOrder.Id.
                            string objFullName = string.Format("{0}.{1}", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem),
                                                               SqlUtils.GetQuotedIdentifier(arg.Name, false, isLowerCaseSystem, isCaseSensitiveSystem));
                            // Argument comments use the StoredProcedure kind, the same as the
                            // procedure itself; only the dotted name tells them apart.
                            GetCommentsDDL(sb, arg.Description, CommentableObjects.StoredProcedure, objFullName);
                        }
                    }
                }
            }

            return sb.AppendLine().ToString();
        }

        public string GetDropSPDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The drop statement always includes the owner and is never quoted, whatever flags are
            // passed.
            return string.Format("DROP PROCEDURE {0};", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        /// <summary>
        /// Works like GetSPDDL: the body is verbatim, then comments for the function and its
        /// arguments, all with the Function comment kind.
        /// </summary>
        public string GetScalarFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(sp.Body).AppendLine();

            if (scriptComments)
            {
                // маємо вивести коментар до функції
                if (!string.IsNullOrEmpty(sp.Description))
                {
                    sb.AppendLine();
                    string objFullName = sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem);
                    GetCommentsDDL(sb, sp.Description, CommentableObjects.Function, objFullName);
                }
                // робимо те ж саме для аргументів функції
                if (sp.ArgInfos != null)
                {
                    foreach (ProcedureArgInfo arg in sp.ArgInfos)
                    {
                        if (!string.IsNullOrEmpty(arg.Description))
                        {
                            string objFullName = string.Format("{0}.{1}", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem),
                                                               SqlUtils.GetQuotedIdentifier(arg.Name, false, isLowerCaseSystem, isCaseSensitiveSystem));
                            GetCommentsDDL(sb, arg.Description, CommentableObjects.Function, objFullName);
                        }
                    }
                }
            }

            return sb.AppendLine().ToString();
        }

        public string GetDropScalarFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // A scalar function is dropped with DROP FUNCTION, using the same owner-qualified,
            // unquoted name as the comments.
            return string.Format("DROP FUNCTION {0};", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        /// <summary>
        /// Produces the same output as GetScalarFunctionDDL; table-valued and scalar functions
        /// share the Function comment kind.
        /// </summary>
        public string GetTableFunctionDDL(ProcedureInfo sp, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(sp.Body).AppendLine();

            if (scriptComments)
            {
                // маємо вивести коментар до функції
                if (!string.IsNullOrEmpty(sp.Description))
                {
                    sb.AppendLine();
                    string objFullName = sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem);
                    GetCommentsDDL(sb, sp.Description, CommentableObjects.Function, objFullName);
                }
                // робимо те ж саме для аргументів функції
                if (sp.ArgInfos != null)
                {
                    foreach (ProcedureArgInfo arg in sp.ArgInfos)
                    {
                        if (!string.IsNullOrEmpty(arg.Description))
                        {
                            string objFullName = string.Format("{0}.{1}", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem),
                                                               SqlUtils.GetQuotedIdentifier(arg.Name, false, isLowerCaseSystem, isCaseSensitiveSystem));
                            GetCommentsDDL(sb, arg.Description, CommentableObjects.Function, objFullName);
                        }
                    }
                }
            }

            return sb.AppendLine().ToString();
        }

        public string GetDropTableFunctionDDL(ProcedureInfo sp, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Format("DROP FUNCTION {0};", sp.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem));
        }

        /// <summary>
        /// For SQL Server this and the following user-defined function, aggregate, window function,
        /// external table and sequence members return an empty string, so callers receive no script
        /// for these object kinds.
        /// </summary>
        public string GetUDFDDL(UDFInfo udf, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropUDFDDL(UDFInfo udf, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetUDADDL(AggregateInfo uda, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropUDADDL(AggregateInfo uda, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetWindowFunctionDDL(UDFInfo windowFunction, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetDropWindowFunctionDDL(UDFInfo windowFunction, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetExtTableDDL(DBObjectInfo table, ExtTableInfo options, List<ColumnInfo> columns, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        public string GetSequenceDDL(SequenceInfo sequence, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            return string.Empty;
        }

        /// <summary>
        /// Turns the first DataTable of the dictionary's data into one INSERT statement per row;
        /// with no data set, no table, no rows or no columns, the result is an empty string.
        /// </summary>
        public string GetDictionaryScript(DictionaryInfo dictionary, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // У владельца есть данные - первая таблица в коллекции таблиц
            DataTable data = dictionary.Data != null && dictionary.Data.Tables.Count > 0 ? dictionary.Data.Tables[0] : null;

            // В таблице с данными есть строки - генерируем insert
            if (data != null && data.Rows != null && data.Rows.Count > 0 && data.Columns != null && data.Columns.Count > 0)
            {
                // The column-list part is built once as a template ending in the placeholder {0},
                // and each row's value list is formatted into it later.
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("INSERT INTO {0} (", dictionary.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                        .AppendLine();

                // Each column goes on its own line and gets a trailing comma unless it is the last
                // one, so for columns Id and Name the list reads Id, then Name.
                for (int i = 0; i < data.Columns.Count; i++)
                {
                    sb.AppendFormat("\t{0}{1}",
                                    SqlUtils.GetQuotedIdentifier(data.Columns[i].ColumnName, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem),
                                    i < data.Columns.Count - 1 ? "," : string.Empty).AppendLine();
                }

                sb.Append(") VALUES (")
                  .AppendLine();
                sb.Append("{0});")
                  .AppendLine();
                // The template is copied out and the builder is emptied so the same builder can
                // collect the finished statements.
                string stmt = sb.ToString();
                sb.Remove(0, sb.Length);

                // Each row's values are collected in a separate builder and passed to the template
                // as a single argument, so braces inside the data are never read as format
                // placeholders.
                foreach (DataRow row in data.Rows)
                {
                    StringBuilder sbRow = new StringBuilder();
                    for (int i = 0; i < data.Columns.Count; i++)
                    {
                        // Если значение не определено - NULL
                        if (row.IsNull(i))
                        {
                            // A database null becomes the bare NULL keyword with no quotes, and
                            // still gets the trailing comma unless it is in the last column.
                            sbRow.AppendFormat("\tNULL{0}", i < data.Columns.Count - 1 ? "," : string.Empty)
                                 .AppendLine();
                        }
                        else
                        {
                            // Получаем значение
                            var columnValue = row[i];

                            // Преобразуем его в строку
                            string columnValueAsString = Convert.ToString(columnValue);

                            // Если значение строка или даты - оборачиваем в кавычки и удваиваем кавычки в значении
                            bool isTextOrDate = false;

                            // Strings, dates and Guids are quoted; byte arrays and numbers are
                            // not. For numbers, a comma from the culture-dependent conversion is
                            // replaced by a dot and spaces are removed, so "1,5" becomes 1.5.
                            if (columnValue is string)
                            {
                                isTextOrDate = true;
                                // Before the value is quoted it is passed through
                                // SqlUtils.DoubleStringQuotes, so embedded quote characters do not
                                // end the literal early.
                                columnValueAsString = SqlUtils.DoubleStringQuotes(columnValueAsString);
                            }
                            else if (columnValue is DateTime)
                            {
                                isTextOrDate = true;
                                // The F specifiers drop trailing zeros in the fraction: a value
                                // with half a second prints ".5", and a whole second prints no
                                // fractional part and no dot.
                                columnValueAsString = ((DateTime) columnValue).ToString("yyyy-MM-dd HH:mm:ss.FFFFFF");
                            }
                            else if (columnValue is Guid)
                            {
                                // A Guid keeps its default string form and is only wrapped in
                                // quotes, because that form contains no quote characters.
                                isTextOrDate = true;
                            }
                            else if (columnValue is byte[])
                            {
                                // Binary values become a hex literal: bytes 0x0A and 0xFF give
                                // "0A-FF" from BitConverter, and with the dashes removed and the
                                // prefix added, 0x0AFF.
                                columnValueAsString = "0x" + BitConverter.ToString((byte[]) columnValue).Replace("-", string.Empty);
                            }
                            else if (columnValue is double || columnValue is float || columnValue is decimal ||
                                     columnValue is short || columnValue is int || columnValue is long)
                            {
                                // Десятичный разделитель - точка, целочисленный - запятая
                                columnValueAsString = columnValueAsString.Replace(',', '.').Replace(" ", string.Empty);
                            }

                            // Добавляем стоку в бащ значение с запятой в конце, если это не последняя запись
                            sbRow.AppendFormat("\t{2}{0}{2}{1}", columnValueAsString,
                                               i < data.Columns.Count - 1 ? "," : string.Empty,
                                               isTextOrDate ? "'" : string.Empty).AppendLine();
                        }
                    }

                    // Только теперь подставим строку в форматную строку, это позволит избежать неправильного форматирования
                    // если строка содержит {} (case 15851)
                    sb.AppendFormat(stmt, sbRow.ToString()).AppendLine();
                }

                // The result holds every row's INSERT, each followed by a blank line.
                return sb.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes CREATE SYNONYM name FOR target, where the target can include a database part.
        /// </summary>
        public string GetSynonymDDL(SynonymInfo synonym, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("CREATE SYNONYM {0}", synonym.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
            sb.AppendLine();
            // The referenced object's owner is always written when one is set, whatever
            // scriptOwner says; that flag only affects the synonym's own name.
            string refTable = SqlUtils.GetQualifiedName(synonym.RefOwner, synonym.RefTable, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem);
            // A database name, when set, is quoted by the same rules and is always followed by a
            // dot.
            string refDb = string.IsNullOrEmpty(synonym.RefDB) ? string.Empty : SqlUtils.GetQuotedIdentifier(synonym.RefDB, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem) + ".";
            // When the qualified reference has no dot, meaning no owner part, a second dot is
            // added: RefDB Sales with Orders gives Sales..Orders, while dbo.Orders gives
            // Sales.dbo.Orders, keeping the three-part form in both cases.
            string refTableFull = refDb +
                                  (refDb.Length > 0 && refTable.IndexOf('.') < 0 ? "." : string.Empty) +
                                  refTable;

            sb.AppendFormat("\tFOR {0};", refTableFull).AppendLine();

            if (scriptComments && !string.IsNullOrEmpty(synonym.Description))
            {
                sb.AppendLine();
                string objFullName = synonym.FormatName(true, false, isLowerCaseSystem, isCaseSensitiveSystem);
                GetCommentsDDL(sb, synonym.Description, CommentableObjects.Synonym, objFullName);
            }

            return sb.AppendLine().ToString();
        }

        public string GetDBDDL(DatabaseInfo db, bool scriptOwner, bool useQuotedIdentifiers, bool scriptComments, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            StringBuilder sb = new StringBuilder();

            // The COLLATE clause goes on a second, indented line only when a collation is known;
            // otherwise the statement is one line.
            sb.AppendFormat("CREATE DATABASE {0}", db.FormatName(scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem));
            if (!string.IsNullOrEmpty(db.Collation))
            {
                sb.AppendLine().AppendFormat("\tCOLLATE {0}", db.Collation);
            }
            sb.AppendLine(";");

            if (scriptComments && !string.IsNullOrEmpty(db.Description))
            {
                sb.AppendLine();
                // Unlike the other objects, the database comment target is named without an owner
                // part.
                string objFullName = db.FormatName(false, false, isLowerCaseSystem, isCaseSensitiveSystem);
                GetCommentsDDL(sb, db.Description, CommentableObjects.Database, objFullName);
            }

            return sb.AppendLine().ToString();
        }

        /// <summary>
        /// SQL Server reports no per-slice data distribution here: the result is always an empty
        /// dictionary, and supportsDeletedCount is always false.
        /// </summary>
        public Dictionary<long, DataSliceCountEntity> GetTableDistribution(long tableID, string tableName, int commandTimeout, VersionInfo version, out bool supportsDeletedCount)
        {
            supportsDeletedCount = false;
            return new Dictionary<long, DataSliceCountEntity>();
        }

        #endregion
    }
}
