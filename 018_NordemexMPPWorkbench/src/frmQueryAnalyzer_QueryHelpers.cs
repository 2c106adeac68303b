using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Threading;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.FileArchiver;
using static Nordemex.MPP.Common.SqlUtils;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Groups the per-tab state, export and trace settings and thread arguments used by the query
    /// analyzer form.
    /// </summary>
    public class QueryAnalyzerHelpers
    {
        /// <summary>
        /// Describes a query to open in a new tab. FileName, SQL and TabCaption are virtual so that
        /// QuerySetEntry and QueryEditTag can raise events or swap the file watcher when they
        /// change.
        /// </summary>
        public class InitialSQLs
        {
            /// <summary>
            /// Full path to the folder and to file on disk.
            /// </summary>
            public virtual string FileName { get; set; }

            /// <summary>
            /// SQL text to execute
            /// </summary>
            public virtual string SQL { get; set; }

            /// <summary>
            /// Tab caption to use
            /// </summary>
            public virtual string TabCaption { get; set; }

            /// <summary>
            /// Indicates a stored procedure.
            /// </summary>
            public virtual bool IsSP { get; set; }

        
            public virtual bool IsView { get; set; }

            public virtual int ImageIndex { get; set; }
        }

        /// <summary>
        /// Holds the runtime state of one query tab. Dispose must be called when the tab closes,
        /// because it releases this tab's share of the shared file watcher and closes the
        /// responders event.
        /// </summary>
        public class QueryEditTag: QuerySetEntry, IDisposable
        {
            /// <summary>
            /// Is currently executing
            /// </summary>
            public bool IsExecuting = false;

            /// <summary>
            /// The WB* values are exposed to scripts through LastWBParams. WBRowsAffected stays at
            /// -1 until a statement reports a count.
            /// </summary>
            public long WBRowsAffected { get; set; }
            public int WBErrorCode { get; set; }
            public string WBErrorMessage { get; set; }
            public string WBSqlText { get; set; }
            public long WBPrologResult { get; set; }
            public long WBStatementPrologResult { get; set; }
            public DatabaseUtils.DataProviderType ProviderType { get; set; }
            public string PreExecuteSQL { get; set; }


            /// <summary>
            /// Timestamp of the last modification of the query text 
            /// </summary>
            public DateTime LastModifiedTime = DateTime.Now;

            /// <summary>
            /// Timestamp of the last recovery save of query text 
            /// </summary>
            public DateTime LastRecoverySaveTime = DateTime.MinValue;

            /// <summary>
            /// Indicates that last execution of the quer was stopped because
            /// rowset exceeded the limit
            /// </summary>
            public bool RowLimitReached = false;

            /// <summary>
            /// Limit for the number of rows retrieved for the query. 
            /// </summary>
            public int RowLimit = Config.Cfg.QAResultSetLimit;

            /// <summary>
            /// Indicates if the Row Limit for this tab was explicitly set by the user
            /// </summary>
            public bool OverrideDefaultRowLimit = false;

            /// <summary>
            /// Indicates that query was canceled by the user
            /// </summary>
            public bool AbortedByUser = false;

            /// <summary>
            /// Time when the batch started
            /// </summary>
            public DateTime BatchStartTime = DateTime.MinValue;

            /// <summary>
            /// Thread that contains executing query.
            /// </summary>
            public Thread ExecThread;

            /// <summary>
            /// Current connection string.
            /// </summary>
            private string currentConnectionString = string.Empty;

            /// <summary>
            /// Gets or sets the current connectio string.
            /// </summary>
            /// <value>The current connection string.</value>
            public string CurrentConnectionString
            {
                // The accessors only copy a string field. An empty connection string is still
                // passed to the DatabaseUtils parsers by LastWBParams.
                get { try { return currentConnectionString; } catch { return string.Empty; } }
                set { try { currentConnectionString = value; } catch { } }
            }

            /// <summary>
            /// Tag for storing database to be used to run the query
            /// </summary>
            public string SelectedDB = string.Empty;

            /// <summary>
            /// Total number of SQL statements to be run.
            /// </summary>
            public int TotalSQLCount;

            /// <summary>
            /// Index of Sql statement currenttly being executed.
            /// </summary>
            public int CurrentSQLIndex;
            
            /// <summary>
            /// Enables/Disables SyntaxHilite
            /// </summary>
            public bool EnableSyntaxHilite = Config.Cfg.QAEnableSyntaxHilite;

            /// <summary>
            /// Enables/Disables Autocomplete
            /// </summary>
            public bool EnableAutocomplete = true;

            /// <summary>
            /// Monitor the use of parameters in SQL
            /// </summary>
            public bool EnableParameters = true;
            
            /// <summary>
            /// Query execution timeout in seconds.
            /// </summary>
            public int QueryTimeout = Config.Cfg.QueryTimeout;
      
           
            /// <summary>
            /// Monitor responders in the background.
            /// </summary>
            public bool MonitorResponders = false;

            /// <summary>
            /// Stop responders event.
            /// </summary>
            public System.Threading.AutoResetEvent StopRespondersEvent;

            /// <summary>
            /// The monitor responders thread.
            /// </summary>
            public Thread RespondersThread;

            /// <summary>
            /// Active QueryCommand.
            /// </summary>
            public IDbCommand ActiveCommand;

            /// <summary>
            /// The last execution time of each statement if more than one executed.
            /// </summary>
            public List<TimeSpan> LastDurations = new List<TimeSpan>();

            /// <summary>
            /// The rows affected reported by the driver.
            /// </summary>
            public List<long> LastRowsAffected = new List<long>();

            /// <summary>
            /// Handle to query tab owner's window
            /// </summary>
            private IntPtr ownerHwnd = IntPtr.Zero;

            /// <summary>
            /// Utility tag for stroting active SessionID for TD
            /// </summary>
            public long sessionID = 0;

            /// <summary>
            /// Utility tag for storing currently used SPDataSet.DefinitionRow
            /// </summary>
            public SPDataSet.DefinitionRow spRow;

            /// <summary>
            /// The flags below are plain public fields with no locking. IsBeingSaved and the
            /// watcher handler both write ModifiedExternally.
            /// </summary>
            public bool longSQLWarningShown;

            public bool useSSH;

            public bool isBeingSaved;

            public bool ModifiedExternally;

            private frmQueryAnalyzer owner;

            /// <summary>
            /// Ctor
            /// </summary>
            /// <param name="owner"></param>
            public QueryEditTag(frmQueryAnalyzer owner)
            {
                this.owner = owner;
                // These defaults match InitWBParams, except that WBPrologResult is reset only here
                // and so keeps its value across statements.
                WBRowsAffected = -1;
                WBErrorCode = 0;
                WBErrorMessage = string.Empty;
                WBSqlText = string.Empty;
                WBPrologResult = 0;
                WBStatementPrologResult = 0;

                if (owner != null)
                {
                    // Reading Handle creates the owner's window handle if it does not exist yet,
                    // so the tag should be built on the UI thread.
                    ownerHwnd = owner.Handle;
                }
                ProviderType = DatabaseUtils.DataProviderType.None;
            }

            /// <summary>
            /// Builds a new list on every read. Reading Environment values can throw, so each is
            /// read in its own try and the exception message is stored as the value. This keeps all
            /// eleven session parameters present.
            /// </summary>
            public List<ParameterInfo> LastWBParams
            {
                get
                {
                    List<ParameterInfo> parms = new List<ParameterInfo>();

                    parms.Add(new ParameterInfo("$WB_ROWS_AFFECTED") {Type = DbType.Int64, Value = WBRowsAffected, StringValue = WBRowsAffected.ToString()});
                    parms.Add(new ParameterInfo("$WB_ERROR_CODE") {Type = DbType.Int32, Value = WBErrorCode, StringValue = WBErrorCode.ToString()});
                    parms.Add(new ParameterInfo("$WB_ERROR_MESSAGE") {Type = DbType.String, Value = WBErrorMessage, StringValue = WBErrorMessage});
                    parms.Add(new ParameterInfo("$WB_SQL_TEXT") {Type = DbType.String, Value = WBSqlText, StringValue = WBSqlText});
                    parms.Add(new ParameterInfo("$WB_SCRIPT_PROLOG_RETURN_VALUE") { Type = DbType.Int64, Value = WBPrologResult, StringValue = WBPrologResult.ToString() });
                    parms.Add(new ParameterInfo("$WB_STATEMENT_PROLOG_RETURN_VALUE") { Type = DbType.Int64, Value = WBStatementPrologResult, StringValue = WBStatementPrologResult.ToString() });
                    parms.Add(new ParameterInfo("$WB_SESSION_PROVIDER") { Type = DbType.String, Value = ProviderType.ToString(), StringValue = ProviderType.ToString() });
                    parms.Add(new ParameterInfo("$WB_SESSION_ID") { Type = DbType.Int64, Value = sessionID, StringValue = sessionID.ToString() });

                    string hostname = DatabaseUtils.GetConnectionStringHost(currentConnectionString);
                    parms.Add(new ParameterInfo("$WB_SESSION_DBHOSTNAME") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    // A port of 0 means the connection string has no port, so the provider's
                    // default is used instead. For example, a string with no port and a known
                    // provider yields that provider's standard port.
                    ushort port = DatabaseUtils.GetConnectionStringPort(currentConnectionString);
                    if (port == 0)
                    {
                        port = ConnectionInfo.GetDefaultPort(ProviderType);
                    }
                    parms.Add(new ParameterInfo("$WB_SESSION_DBPORT") { Type = DbType.UInt16, Value = port, StringValue = port.ToString() });

                    // The hostname variable is reused here to hold the user ID and the database
                    // name. It does not hold a host.
                    hostname = DatabaseUtils.GetConnectionStringUserID(currentConnectionString);
                    parms.Add(new ParameterInfo("$WB_SESSION_DBUSERNAME") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    hostname = DatabaseUtils.GetConnectionStringDBName(currentConnectionString);
                    parms.Add(new ParameterInfo("$WB_SESSION_DBNAME") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    try
                    {
                        hostname = Environment.MachineName;
                    }
                    catch (Exception eX)
                    {
                        hostname = eX.Message;
                    }

                    parms.Add(new ParameterInfo("$WB_SESSION_WINHOSTNAME") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    try
                    {
                        hostname = Environment.UserName;
                    }
                    catch (Exception eX)
                    {
                        hostname = eX.Message;
                    }

                    parms.Add(new ParameterInfo("$WB_SESSION_WINUSERNAME") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    try
                    {
                        // Coalesce turns a null domain into an empty string before ToString, so
                        // the parameter value is never null.
                        hostname = StringUtils.Coalesce(Environment.UserDomainName, string.Empty).ToString();
                    }
                    catch (Exception eX)
                    {
                        hostname = eX.Message;
                    }

                    parms.Add(new ParameterInfo("$WB_SESSION_WINUSERDOMAIN") { Type = DbType.String, Value = hostname, StringValue = hostname });

                    return parms;
                }
            }

            /// <summary>
            /// Call this before each statement. It clears the per-statement results and stores the
            /// trimmed text, with null becoming an empty string. WBPrologResult is left as it is.
            /// </summary>
            public void InitWBParams(string sql)
            {
                WBRowsAffected = -1;
                WBErrorCode = 0;
                WBErrorMessage = string.Empty;
                WBSqlText = sql != null ? sql.Trim() : string.Empty;
                WBStatementPrologResult = 0;
            }

            #region File watcher
            /// <summary>
            /// Watchers live in a static map keyed by FileName, so tabs that open the same file
            /// share one watcher. The getter returns null when no file is set.
            /// </summary>
            public Nordemex.MPP.Workbench.Monitoring.FileWatcher Watcher
            {
                get
                {
                    Nordemex.MPP.Workbench.Monitoring.FileWatcher res = null;
                    if (!string.IsNullOrEmpty(FileName) && Config.QueriesModificationWatchers.ContainsKey(FileName))
                       res = Config.QueriesModificationWatchers[FileName];
                    return res;
                }

                // The private setter writes to the shared map. Assigning null leaves the key in
                // the map with a null value, and the getter then returns null.
                private set
                {
                    if (Config.QueriesModificationWatchers.ContainsKey(FileName))
                        Config.QueriesModificationWatchers[FileName] = value;
                    else
                        Config.QueriesModificationWatchers.Add(FileName, value);
                }
            }

            public override string FileName
            {
                get
                {
                    return base.FileName;
                }
                set
                {
                    // The order matters: the watcher for the old name must be released before the
                    // base setter changes the key that Watcher looks up. Setting the same name
                    // again does nothing, so the reference count is not raised twice.
                    if (this.FileName != value)
                    {
                        DisposeOfWatcher();
                        base.FileName = value;
                        SetupWatcher();
                    }
                }
            }

            /// <summary>
            /// Creates the watcher for the first tab on a file. Later tabs on the same file add an
            /// instance and their own Changed handler, so every tab on the file is notified. Any
            /// failure is logged and the tab has no watcher.
            /// </summary>
            private void SetupWatcher()
            {
                if (!string.IsNullOrEmpty(FileName))
                {
                    try
                    {
                        String fullPath;
                        String directory;
                        String file;

                        fullPath = Path.GetFullPath(FileName);
                        directory = Path.GetDirectoryName(fullPath);
                        file = Path.GetFileName(fullPath);
                        //watcher variable stays the same - we assume the settings such as include sub filters and filename array are done for all type of query tab
                        if (Watcher == null)
                        {
                            Watcher = new Monitoring.FileWatcher(directory, file);

                            // Only renames and writes to this one file in this one folder raise
                            // events.
                            Watcher.IncludeSubdirectories = false;
                            Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;

                            Watcher.Changed += new FileSystemEventHandler(FileChangedExternallyHandler);
                            SetEnableRisingEvents(Watcher, true);
                        }
                        else
                        {
                            Watcher.AddInstance();
                            Watcher.Changed += new FileSystemEventHandler(FileChangedExternallyHandler);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                        return;
                    }
                }
            }

            /// <summary>
            /// This flag is critical to avoid several user query execution threads be run in a race
            /// for a single file.
            /// </summary>
            public bool IsBeingSaved
            {
                get
                {
                    return isBeingSaved;
                }
                set
                {
                    // Events are muted while this tab saves, so its own write is not reported as
                    // an outside change. Setting the flag in either direction also clears
                    // ModifiedExternally.
                    isBeingSaved = value;
                    ModifiedExternally = false;
                    if (Watcher != null)
                    {
                        SetEnableRisingEvents(Watcher, !value);
                    }
                }
            }

            /// <summary>
            /// Errors from EnableRaisingEvents, for example on a disposed watcher, are logged and
            /// not thrown.
            /// </summary>
            public static void SetEnableRisingEvents(FileSystemWatcher watcher, bool value)
            {
                try
                {
                    watcher.EnableRaisingEvents = value;
                }
                catch (Exception eX)
                {
                    Log.error(eX);
                }
            }

            /// <summary>
            /// Runs on a watcher thread. Events are turned off while the owner is notified and
            /// turned back on in finally, so repeated writes do not stack up prompts. Invoke blocks
            /// until the UI thread has handled the change.
            /// </summary>
            private void FileChangedExternallyHandler(object sender, FileSystemEventArgs e)
            {
                if (!IsBeingSaved)
                {
                    SetEnableRisingEvents(Watcher, false);
                    try
                    {
                        ModifiedExternally = true;
                        if (owner != null)
                            owner.Invoke(new FileModifiedExternallyDelegate(owner.tag_FileModifiedExternally), this);
                    }
                    catch (Exception eX)
                    {
                        Log.error(eX);
                    }
                    finally
                    {
                        SetEnableRisingEvents(Watcher, true);
                    }
                }
            }

            public delegate void FileModifiedExternallyDelegate(QueryEditTag sender);

            /// <summary>
            /// Closes the event but leaves RespondersThread and ExecThread untouched. Stopping them
            /// is up to the caller.
            /// </summary>
            public void Dispose()
            {
                DisposeOfWatcher();
                if (StopRespondersEvent != null)
                {
                    try
                    {
                        StopRespondersEvent.Close();
                    }
                    catch (Exception eX)
                    {
                        Log.error(eX);
                    }
                    finally
                    {
                        StopRespondersEvent = null;
                    }
                }
            }

            private void DisposeOfWatcher()
            {
                if (Watcher != null)
                {
                    try
                    {
                        // Dispose is expected to lower the shared reference count. The map entry
                        // is cleared only when no tab still uses the watcher.
                        Watcher.Changed -= new FileSystemEventHandler(FileChangedExternallyHandler);
                        Watcher.Dispose();

                        if (Watcher.ReferenceCount == 0)
                            Watcher = null;
                    }
                    catch (Exception eX)
                    {
                        Log.error(eX);
                    }
                }
            }
            #endregion
        }


        /// <summary>
        /// Structure that contains all info needed to export data from query session/tab to file.
        /// </summary>
        public class ExecToFileParams
        {
            /// <summary>
            /// Gets/sets the filename.
            /// </summary>
            public string FileName { get; set; }

            /// <summary>
            /// Gets / Sets the field delimiter
            /// </summary>
            public char FieldDelimiter { get; set; }

            /// <summary>
            /// Gets / Sets the null-value representation
            /// </summary>
            public string NullValue { get; set; }

            /// <summary>
            /// Gets / Sets whether the column names must be included as the first line into the exported file
            /// </summary>
            public bool AddHeaders { get; set; }

            /// <summary>
            /// Gets / Sets whether the empty lines must be ignored from the output
            /// </summary>
            public bool IgnoreEmptyLines { get; set; }

            /// <summary>
            /// Get / Sets the type of ending lines
            /// </summary>
            public string LineEndings { get; set; }

            /// <summary>
            /// Gets / Sets the file encoding
            /// </summary>
            public string FileEncoding { get; set; }

            /// <summary>
            /// Gets / Sets the flag of writing the UTF Preamble
            /// </summary>
            public bool WritePreamble { get; set; }

            /// <summary>
            /// Gets / Sets the flag of writing one file for multiple queries
            /// </summary>
            public bool SingleFile { get; set; }

            /// <summary>
            /// Gets / Sets the type of the compresssion
            /// </summary>
            public ArchiveType Compression { get; set; }

            /// <summary>
            /// Gets / Sets whether need to use individual archive initialy for each data file
            /// </summary>
            public bool IndividualArchives { get; set; }

            /// <summary>
            /// Gets / Sets escape char.
            /// </summary>
            public char EscapeChar { get; set; }
        }

        /// <summary>
        /// Structure that contains all info needed to organize execution with trace
        /// </summary>
        public class ExecWithTraceParams
        {
            /// <summary>
            /// Gets \ Sets the connection string
            /// </summary>
            public string ConnectionString { get; set; }

            /// <summary>
            /// Gets \ Sets DB Type
            /// </summary>
            public DatabaseUtils.DataProviderType DBType { get; set; }

            /// <summary>
            /// Gets \ Sets script that need to be executed before Batch/Statements\
            /// </summary>
            public string PrologScript { get; set; }

            /// <summary>
            /// Gets \ Sets script that need to be executed after Batch/Statements\
            /// </summary>
            public string EpilogScript { get; set; }

            /// <summary>
            /// Gets \ Sets script that need to be executed prior to qurey execution.
            /// </summary>
            public string StatementPrologScript { get; set; }

            /// <summary>
            /// Gets \ Sets script that need to be executed after query execution.
            /// </summary>
            public string StatementEpilogScript { get; set; }

            /// <summary>
            /// Gets \ Sets prolog file name
            /// </summary>
            public string PrologFileName { get; set; }

            /// <summary>
            /// Gets \ Sets epilog file name
            /// </summary>
            public string EpilogFileName { get; set; }

            /// <summary>
            /// Gets \ Sets statement prolog file name
            /// </summary>
            public string StatementPrologFileName { get; set; }

            /// <summary>
            /// Gets \ Sets statement epilog file name
            /// </summary>
            public string StatementEpilogFileName { get; set; }

            /// <summary>
            /// Indicates if prolog is provided via file
            /// </summary>
            public bool IsPrologFile
            {
                get { return !string.IsNullOrEmpty(PrologFileName); }
            }

            /// <summary>
            /// Indicates if epilog is provided via file.
            /// </summary>
            public bool IsEpilogFile
            {
                get { return !string.IsNullOrEmpty(EpilogFileName); }
            }

            /// <summary>
            /// Indicates if setmtent prolog is provided via file.
            /// </summary>
            public bool IsStatementPrologFile
            {
                get { return !string.IsNullOrEmpty(StatementPrologFileName); }
            }

            /// <summary>
            /// Indicates if statement epilog is provided via file.
            /// </summary>
            public bool IsStatementEpilogFile
            {
                get { return !string.IsNullOrEmpty(StatementEpilogFileName); }
            }

            public bool IsEmpty
            {
                // Returns true only when every connection, script and file field is null or empty.
                // DBType is not checked.
                get { return string.IsNullOrEmpty(ConnectionString) && string.IsNullOrEmpty(PrologScript) && string.IsNullOrEmpty(EpilogScript) && string.IsNullOrEmpty(StatementPrologScript) && string.IsNullOrEmpty(StatementEpilogScript) && string.IsNullOrEmpty(PrologFileName) && string.IsNullOrEmpty(EpilogFileName) && string.IsNullOrEmpty(StatementPrologFileName) && string.IsNullOrEmpty(StatementEpilogFileName); }
            }
        }

        /// <summary>
        /// Arguments passed to an execution thread. ErrorCount is updated while the batch runs.
        /// </summary>
        public class ExecThreadParams
        {
            public string[] sqlTokens;
            public string sqlBatch;
            public QueryEditTag queryTag;
            public TabPage QueryTabPage;
            public MyTabControl ResultsTab;
            public Control SQLEdit;
            public int ErrorCount = 0;
            public ExecToFileParams ExecToFile;
            public ExecWithTraceParams TraceParams;
    		
            public List<String> connectionStrings = new List<string>();

            public List<ParameterInfo> Parameters { get; set; }
            public bool HasWBParams { get; set; }
        }
    }

    /// <summary>
    /// Raises TabRenamed and FileNameChanged only when the value really changes. The comparison is
    /// an ordinal string comparison, so a change in letter case alone still counts as a change.
    /// </summary>
    public class QuerySetEntry : QueryAnalyzerHelpers.InitialSQLs
    {
        public override string TabCaption
        {
            get { return base.TabCaption;}
            set
                                      { 
                                          if (value != TabCaption)
                                          {
                                              base.TabCaption = value;

                                              if (TabRenamed != null)
                                                  TabRenamed(this, EventArgs.Empty);
                                          }
            }
        }

        public override string FileName
        {
            get { return base.FileName; }
            set
            {
                if (value != FileName)
                {
                    base.FileName = value;

                    if (FileNameChanged != null)
                        FileNameChanged(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TabRenamed;
        public event EventHandler FileNameChanged;
    }

}
