/*
 * Builds the Netezza SQL that this class sends or returns: rename statements, a load of a
 * delimited stream into a table, and a password change after the server reports an expired
 * password. Rename requests for external tables, sequences and synonyms all pass to
 * GetRenameEntityDDL, and only the entity-type argument differs between them. ImportStream runs in
 * a BEGIN…COMMIT block. It can drop or truncate the table, can create it, then runs a single
 * INSERT … SELECT FROM EXTERNAL statement. Before that statement runs, the caller's callback is
 * asked to supply the named stream. GetImportLogs then gathers any server log files. For an
 * expired password, subscribers to NewPasswordNeeded supply a new password, which is set on the
 * server through a separate connection to the system database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Common.Jobs;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// Provides methods through which Data Definition Language (DDL) can be generated for objects of <i>MPP Database System</i>. The methods generate server-specific DDL.
    /// </summary>
    public partial class NetezzaSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// Returns an SQL statement that renames an external table.
        /// </summary>
        /// <param name="oldOwner">Identifier of the original external table owner.</param>
        /// <param name="oldSchema">Not used.</param>
        /// <param name="oldName">Identifier of the original external table.</param>
        public virtual string GetRenameExtTableDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // The schema arguments are dropped; the owner, the names, an empty string and DBTable
            // as the object type are passed to the shared rename builder.
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBTable);
        }

        /// <summary>
        /// Returns an SQL statement that renames a sequence.
        /// </summary>
        /// <param name="oldOwner">Identifier of the original sequence owner.</param>
        /// <param name="oldSchema">Not used.</param>
        /// <param name="oldName">Identifier of the original sequence.</param>
        public virtual string GetRenameSequenceDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Same delegation as the external-table rename, with DBSequence as the object type.
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBSequence);
        }

        /// <summary>
        /// Returns an SQL statement that renames a synonym.
        /// </summary>
        /// <param name="oldOwner">Identifier of the original synonym owner.</param>
        /// <param name="oldSchema">Not used.</param>
        /// <param name="oldName">Identifier of the original synonym.</param>
        public virtual string GetRenameSynonymDDL(string oldOwner, string oldSchema, string oldName, string newOwner, string newSchema, string newName, bool scriptOwner, bool useQuotedIdentifiers, bool isLowerCaseSystem, bool isCaseSensitiveSystem)
        {
            // Same delegation as the other rename methods, with DBSynonym as the object type.
            return GetRenameEntityDDL(oldOwner, oldName, newOwner, newName, string.Empty, scriptOwner, useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem, DBSynonym);
        }

        /// <summary>
        /// Hands the generating stage, object kind, object ID and the script builder to
        /// ScriptCreated subscribers through EntityScriptCreatedEventArgs.
        /// </summary>
        protected void OnScriptCreated(NodeKind objectKind, long objectID, ScriptGenerationStage stage, StringBuilder sb)
        {
            // An event with no subscribers is null, so invoking it without this check would throw
            // NullReferenceException.
            if(ScriptCreated != null)
            {
                EntityScriptCreatedEventArgs e = new EntityScriptCreatedEventArgs(objectKind, objectID, stage, sb);
                ScriptCreated(this, e);
            }
        }
        /// <summary>
        /// Holds list of all DB entityes possible in Netezza.
        /// </summary>
        public static readonly string[] AllDBEntityTypes =
        {
            "TABLE",
            "SYSTEM TABLE",
            "EXTERNAL TABLE",
            "MANAGEMENT TABLE",
            "VIEW",
            "MATERIALIZED VIEW",
            "SYSTEM VIEW",
            "MANAGEMENT VIEW",
            "LIBRARY",
            "FUNCTION",
            "AGGREGATE",
            "SEQUENCE",
            "PROCEDURE",
            "SYNONYM",
            "SECURE TABLE"
        };
        
        /// <summary>
        /// Holds list of all DB entityes possible in Netezza.
        /// </summary>
        public static readonly NodeKind[] AllDBEntityNodeKinds =
        {
            NodeKind.Table,
            NodeKind.SystemTable,
            NodeKind.ExtTable,
            NodeKind.ManTable,
            NodeKind.View,
            NodeKind.MView,
            NodeKind.SystemView,
            NodeKind.ManView,
            NodeKind.Plugin,
            NodeKind.Function,
            NodeKind.UDA,
            NodeKind.Sequence,
            NodeKind.StProc,
            NodeKind.Synonym,
            NodeKind.Table, // no such type
        };

        /// <summary>
        /// Upper-case names of server configuration variables, held as a fixed static list.
        /// </summary>
        private static string[] configVariableNames =
        {
            "MAX_CONNECTIONS",
            "ENABLE_INDEX_PAGE_CAL",
            "INDEX_COST_BIAS",
            "ENABLE_MIXED_QUERY",
            "MAX_QUERY_RESTARTS",
            "SHOW_DELETED_RECORDS",
            "SORT_MEM",
            "HOST_SORT_MEM",
            "SHARED_BUFFERS",
            "ENABLE_THINTABLE",
            "ENABLE_MVIEW",
            "ENABLE_ABT",
            "ENABLE_SEQSCAN",
            "ENABLE_INDEXSCAN",
            "ENABLE_TIDSCAN",
            "ENABLE_SORT",
            "ENABLE_NESTLOOP",
            "ENABLE_MERGEJOIN",
            "ENABLE_HASHJOIN",
            "ENABLE_FILTER_NULLS",
            "ENABLE_SCHEMA_DBO_CHECK",
            "ENABLE_EXECUTE_AS",
            "GEQO_THRESHOLD",
            "GEQO_POOL_SIZE",
            "GEQO_EFFORT",
            "GEQO_GENERATIONS",
            "GEQO_RANDOM_SEED",
            "DEADLOCK_TIMEOUT",
            "MAX_EXPR_DEPTH",
            "DEFAULT_PRECISION",
            "MIN_QUOTIENT_SCALE",
            "ENABLE_LAZY_VACUUM",
            "VACUUM_PCT",
            "AUTH_TIMEOUT",
            "ENABLE_COLLECT_HISTORY",
            "ENABLE_ROW_SECURITY",
            "ENABLE_AUDIT",
            "ENABLE_EXECUTE_AS",
            "ROWSETLIMIT_LEVEL",
        };
        
        /// <summary>
        /// Format templates for the EXPLAIN variants; string.Format puts the statement text in
        /// place of {0}, e.g. "explain verbose select 1".
        /// </summary>
        private static string[] ExplainStatements =
        {
            "explain {0}",
            "explain verbose {0}",
            "explain plangraph {0}",
            "explain distribution {0}",
        };

        /// <summary>
        /// Method that allows to preprocess one client's sql query, if that's required (all cursors declarations should be updated, for example).
        /// </summary>
        /// <param name="sql">In: unprocessed sql text, out: client's sql text ready to be sent to the server</param>
        public void PreProcessSQL(ref string sql)
        {
            //no actions needed
        }

        /// <summary>
        /// Inserts rows from the stream into the specified table (optionally creages the table and/or truncates it).
        /// </summary>
        public void ImportStream(string streamName, DBObjectInfo table, bool createTable, bool dropTable, bool truncateTable, List<ColumnInfo> columns, Dictionary<string, string> columnMapping, List<PKColumnInfo> pKeys, List<FKInfo> fKeys, List<UKColumnsInfo> uKeys, List<IndexInfo> indexes, List<CheckConstraintInfo> checks, List<TriggerInfo> triggers, char fieldDelimiter, string nullValue, DataImportStreamRequiredDelegate onStreamRequired, string logDir, JobProgressDelegate jobProgress)
        {
            // The table name in the entry log is formatted with the server's lower-case and
            // case-sensitivity rules, the same formatting later used in the DROP, TRUNCATE and
            // INSERT statements.
            Utilities.Log.enter("NetezzaSchemaHelper.ImportStream(stream: `{0}`, table: {1}, create: {2}, drop: {3}, truncate: {4}, delim: `{5}`, null: `{6}`)", streamName, table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer()), createTable, dropTable, truncateTable, fieldDelimiter, nullValue);

            // Stays null when no log directory is given, and GetImportLogs then collects nothing.
            var capturedTextFiles = string.IsNullOrEmpty(logDir) ? null : new Dictionary<string, string>();

            try
            {
                Utilities.Log.trace("Starting a transaction");
                // An explicit BEGIN places the drop, truncate, create and load statements inside
                // one transaction, which the COMMIT or ROLLBACK below ends.
                DataProvider.ExecuteNonQuery("BEGIN", CommandType.Text);
                try
                {
                    string tableName = table.FormatName(true, false, IsLowerCaseServer(), IsCaseSensitiveServer());

                    // Drop takes precedence: when both dropTable and truncateTable are true, only
                    // DROP TABLE runs.
                    if(dropTable)
                    {
                        Utilities.Log.trace("Dropping the target table");
                        DataProvider.ExecuteNonQuery(string.Format("DROP TABLE {0};", tableName), CommandType.Text);
                    }
                    else if(truncateTable)
                    {
                        Utilities.Log.trace("Truncating the target table");
                        DataProvider.ExecuteNonQuery(string.Format("TRUNCATE TABLE {0};", tableName), CommandType.Text);
                    }

                    if(createTable)
                    {
                        // The table is created with its keys, indexes, checks and triggers, with
                        // no owner prefix and unquoted identifiers, using the server's case rules.
                        string createTableDDL = GetTableDDL(table, columns, pKeys, fKeys, uKeys, indexes, checks, triggers,
                                                            true /* addDDLCreateTableModifiers */,
                                                            false /* scriptOwner */,
                                                            false /* useQuotedIdentifiers */,
                                                            IsLowerCaseServer(),
                                                            IsCaseSensitiveServer());
                        DataProvider.ExecuteNonQuery(createTableDDL, CommandType.Text);
                    }

                    // The statement takes the shape INSERT INTO t (cols) SELECT * FROM EXTERNAL
                    // 'stream' (column definitions) USING (...).
                    StringBuilder sql = new StringBuilder();

                    sql.AppendFormat("INSERT INTO {0} (", tableName);
                    IEnumerable<string> insertColumnNames = null;
                    // columnMapping maps each source column name to a target column name; the
                    // Dictionary indexer throws KeyNotFoundException for a source column that has
                    // no entry, but only when ToArray enumerates the query below. Both branches
                    // order by AttNumber, so the target list matches the order of the external
                    // column definitions.
                    if(columnMapping != null)
                    {
                        //specify target columns
                        insertColumnNames = from c in columns
                                            orderby c.AttNumber
                                            select columnMapping[c.Name];
                    }
                    else
                    {
                        //no specific column mapping, just use source column names
                        insertColumnNames = from c in columns
                                            orderby c.AttNumber
                                            select c.Name;
                    }
                    if(!string.IsNullOrEmpty(logDir))
                    {
                        capturedTextFiles = new Dictionary<string, string>();
                    }

                    // ToArray runs the deferred LINQ query here, and the ordered names are joined
                    // into the INSERT column list using the server's case rules.
                    SqlUtils.JoinColumnsForSQL(sql, insertColumnNames.ToArray(), true, IsLowerCaseServer(), IsCaseSensitiveServer());

                    // Single quotes in the stream name are doubled to keep the SQL literal intact,
                    // e.g. a'b becomes 'a''b'.
                    sql.AppendFormat(")\r\nSELECT *\r\n  FROM EXTERNAL '{0}'\r\n(", streamName.Replace("'", "''")).AppendLine();

                    // Describes the incoming stream's columns, in AttNumber order, so SELECT *
                    // lines up with the INSERT column list.
                    GetColumnsListDDL(columns, false /* allowFormatExtensions */, IsLowerCaseServer(), IsCaseSensitiveServer(), sql);

                    sql.AppendLine(")");

                    // These settings make up the USING clause: the delimiter character becomes a
                    // string, and the null marker and log directory are passed through unchanged.
                    var lp = new LoadDataParams
                                 {
                                     Delimiter = fieldDelimiter.ToString(),
                                     NullValue = nullValue,
                                     CrInString = true,
                                     CtrlChars = true,
                                     QuotedValue = "DOUBLE",
                                     LogDir = logDir
                                 };

                    var usingClause = GetExtTableUsingClause(lp, true);

                    sql.AppendLine(usingClause);

                    Utilities.Log.trace("Invoking a callback to initiate data streaming");
                    // The callback gets the same delimiter and null marker as the USING clause,
                    // plus "\n" and '\\', so the data it produces matches what the server expects
                    // to parse. It also gets capturedTextFiles, so it can record files in that
                    // dictionary.
                    DataImportStreamRequiredEventArgs ea = new DataImportStreamRequiredEventArgs(fieldDelimiter, nullValue, "\n", '\\', true, false, false, null, capturedTextFiles);
                    // The callback is invoked before the INSERT is executed, because that
                    // statement reads from the named stream. onStreamRequired must not be null.
                    onStreamRequired(this, ea);

                    var ddl = sql.ToString();

                    Utilities.Log.trace("Loading the data from stream");
                    // This single statement performs the whole load; any server rejection surfaces
                    // as an exception and leads to the rollback below.
                    DataProvider.ExecuteNonQuery(ddl, CommandType.Text);

                    Utilities.Log.trace("Committing the transaction");
                    DataProvider.ExecuteNonQuery("COMMIT", CommandType.Text);

                    // Logs are gathered both after COMMIT and, in the catch block, after ROLLBACK,
                    // so they are available whether the load succeeds or fails.
                    GetImportLogs(logDir, capturedTextFiles);
                }
                catch(Exception ex)
                {
                    // Thread.ResetAbort cancels the pending abort, so the rollback and log
                    // collection finish and the method then returns normally. Without it, the
                    // runtime would raise the abort again at the end of the catch block.
                    if(ex is ThreadAbortException)
                    {
                        Thread.ResetAbort();
                    }
                    Utilities.Log.error(ex);
                    Utilities.Log.trace("Rolling the transaction back");
                    // A failed ROLLBACK is only logged, so it cannot replace the original
                    // exception.
                    try
                    {
                        DataProvider.ExecuteNonQuery("ROLLBACK", CommandType.Text);
                    }
                    catch(Exception innerex)
                    {
                        Utilities.Log.error(innerex);
                    }
                    GetImportLogs(logDir, capturedTextFiles);
                    if(!(ex is ThreadAbortException))
                    {
                        // A bare throw rethrows the original exception with its stack trace
                        // intact.
                        throw;
                    }
                }
            }
            finally
            {
                Utilities.Log.leave("NetezzaSchemaHelper.ImportStream()");
            }
        }

        /// <summary>
        /// Adds each file in logDir to additionalLogFiles keyed by its full path; a file whose
        /// extension ends in "nzlog" is keyed "NZLog File" instead, so with several such files the
        /// last one enumerated wins. Any exception is logged and not propagated, so collecting logs
        /// cannot mask the import's own outcome.
        /// </summary>
        private static void GetImportLogs(string logDir, Dictionary<string, string> additionalLogFiles)
        {
            try
            {
                // Attempt to read log files from logDir and add them to captured files
                if(additionalLogFiles != null && FileUtils.DirectoryExists(logDir))
                {
                    var logDirFiles = Directory.GetFiles(logDir);
                    if(logDirFiles != null)
                    {
                        foreach(string logFile in logDirFiles)
                        {
                            var fileKey = logFile;
                            var ext = Path.GetExtension(logFile);
                            if(ext.EndsWith("nzlog", StringComparison.InvariantCultureIgnoreCase)) fileKey = "NZLog File";

                            additionalLogFiles[fileKey] = logFile;

                            // Only files under 16384 bytes are rewritten; WriteAllLines ends each
                            // line with the platform newline, and larger files are left unchanged.
                            if(FileUtils.GetFileSize(logFile) < 16384L)
                            {
                                // Windows may report line endings differently, so just rewrite the whole file
                                // with the appropriate line endings...
                                var fileLines = File.ReadAllLines(logFile);
                                File.WriteAllLines(logFile, fileLines);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                Utilities.Log.error(ex);
            }
        }

        #region Password expired
        /// <summary>
        /// Code snippets associated with the server.
        /// </summary>
        protected static Nordemex.MPP.Common.CodeSnippets codeSnippets = null;

        /// <summary>
        /// Method, that is called when provider throws PasswordExpired exception and checks if password was changed through the methods provided by the DDL engine. If so, the method notifies provider that it should retry the interrupted request.
        /// </summary>
        protected virtual bool GetNewPassword(out string newPassword)
        {
            // Returns true only when a subscriber exists, does not set Cancel and does not throw.
            // A true result can still come with a null password, which the caller checks for.
            bool result = false;
            newPassword = null;
            if(NewPasswordNeeded != null)
            {
                // The current connection string goes to subscribers so they can tell which
                // connection needs the new password.
                var ev = new NewPasswordNeededEventArgs(ConnectionString);
                try
                {
                    NewPasswordNeeded(this, ev);
                    result = !ev.Cancel;
                    if(result)
                    {
                        newPassword = ev.NewPassword;
                    }
                }
                catch(Exception ex)
                {
                    Utilities.Log.error(ex);
                    result = false;
                }
            }
            return result;
        }

        private void provider_PasswordExpired(object sender, BaseDataProvider.PasswordExpiredEventArgs e)
        {
            string password = null;
            // Marked as handled only when a subscriber accepted the request and supplied a
            // non-null password.
            e.Handled = GetNewPassword(out password) && (password != null);
            if(e.Handled)
            {
                //need to change the password on the server first
                try
                {
                    DatabaseUtils.GetConnectionStringDBName(ConnectionString);
                    // The user ID and password both pass through DoubleStringQuotes before being
                    // formatted into the ALTER USER statement.
                    string userid = DatabaseUtils.GetConnectionStringUserID(ConnectionString);
                    string sql = string.Format("ALTER USER {0} WITH PASSWORD '{1}'", SqlUtils.DoubleStringQuotes(userid), SqlUtils.DoubleStringQuotes(password));
                    // The password change runs on a new provider connected to SystemDBName; the
                    // using block disposes it once the statement finishes.
                    string connString = DatabaseUtils.ReplaceConnectionStringDB(ConnectionString, SystemDBName);
                    using(BaseDataProvider provider = Utilities.CreateDataProvider(connString, null))
                    {
                        provider.ExecuteNonQuery(sql, CommandType.Text);
                    }
                    // PasswordChanged is fired only after the server has accepted the ALTER USER
                    // statement.
                    EventDispatcher.FirePasswordChanged(this, ConnectionString, password, true);
                }
                catch(Exception ex)
                {
                    Utilities.Log.error(ex);
                    // The error is shown through MainForm.Invoke so the message box runs on the UI
                    // thread; with no main form, the error is only logged.
                    if(BaseConfig.Cfg.MainForm != null)
                    {
                        try
                        {
                            BaseConfig.Cfg.MainForm.Invoke((MethodInvoker)delegate()
                            {
                                Utilities.ShowErrorDefault(ex.Message);
                            });
                        }
                        catch(Exception innerex)
                        {
                            Utilities.Log.error(innerex);
                        }
                    }
                    // Clearing Handled after a failure tells the provider not to treat the expired
                    // password as resolved.
                    e.Handled = false;
                }
            }
        }
        #endregion
    }
}
