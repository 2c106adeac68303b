/*
 * Runs SQL statements one at a time on a dedicated worker thread and reports progress through
 * events. Start launches the thread, and ExecuteStatementAsync stores a statement under syncObject
 * and signals execEvent. The thread waits on the stop and exec handles and runs ExecuteStatement
 * while holding the same lock. The data provider is created on the first statement and reused
 * until RestartSession or shutdown disposes it. Stop signals stopEvent, after which the worker
 * disposes the provider and both wait handles and raises Stopped. All events are raised on the
 * worker thread, and the statement-level ones fire while syncObject is held.
 */
using System;
using Nordemex.MPP.Common;
using System.Data;
using System.Threading;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Simple Query Dump runner.
    /// The use is:
    /// - Construct instance
    /// - Start() ( pair the runner with your listener, listen to status )
    /// </summary>
    internal class DumpRunnerThread
    {
        /// <summary>
        /// Handlers run on the worker thread, not on the caller's thread, so handlers that touch UI
        /// state have to switch threads themselves.
        /// </summary>
        internal event DumpRunnerStatementStartingHandler StatementStarting;
        internal event DumpRunnerStatementFinishedHandler StatementFinished;
        internal event DumpRunnerOutputAvailHandler OutputAvailable;
        internal event DumpRunnerDataAvailHandler DataAvailable;
        internal event DumpRunnerTableCreatedHandler TableCreated;
        internal event DumpRunnerTableDroppedHandler TableDropped;
        internal event DumpRunnerStartingHandler Starting;
        internal event DumpRunnerStoppedHandler Stopped;
        internal event DumpRunnerErrorHandler ErrorOccured;

        private BaseDataProvider provider;
        private string connectionString = string.Empty;
        /// <summary>
        /// Written by ExecuteStatementAsync and read by ExecuteStatement, both under syncObject. A
        /// second call before the worker wakes overwrites them, and only the latest statement runs.
        /// </summary>
        private int statementIndex = -1;
        private string statement = string.Empty;
        private string lastError = string.Empty;
        private Thread execThread;
        /// <summary>
        /// Auto-reset handles: each Set releases one WaitAny and is consumed by it, and repeated
        /// Sets before that collapse into a single signal.
        /// </summary>
        private AutoResetEvent stopEvent = new AutoResetEvent(false);
        private AutoResetEvent execEvent = new AutoResetEvent(false);
        private System.Threading.WaitHandle[] eventsToWaitFor;
        private object syncObject = new object();

        internal DumpRunnerThread(string connectionString, BaseDataProvider.CommandCreatedEventHandler commandCreated)
        {
            this.connectionString = connectionString;
            this.commandCreated = commandCreated;

            // The order matters: WaitAny reports the lowest signaled index, so with stopEvent at 0
            // a pending stop wins over a pending statement.
            this.eventsToWaitFor = new System.Threading.WaitHandle[] { this.stopEvent, this.execEvent };

        }
        /// <summary>
        /// Attached to every provider this runner creates, including the ones rebuilt after
        /// RestartSession.
        /// </summary>
        private BaseDataProvider.CommandCreatedEventHandler commandCreated;

        internal void Start()
        {
            // Favor the execution thread to start/stop the thing, as it has
            // some bearings over the object's state, for proper access/cleanup.
            if (execThread == null)
            {
                // The check is repeated under the lock so that only one worker thread is created.
                // execThread is never cleared, so calling Start after the worker has exited does
                // nothing.
                lock (syncObject)
                {
                    if (execThread == null)
                    {
                        ThreadStart pts = new ThreadStart(Execute);
                        execThread = new Thread(pts);
                        execThread.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Only signals and returns without waiting for shutdown. While a statement runs it blocks,
        /// because the worker holds syncObject for the whole execution.
        /// </summary>
        internal void Stop()
        {
            lock (syncObject)
            {
                stopEvent.Set();
            }
        }

        /// <summary>
        /// Drops the provider so the next statement opens a fresh one. Taking the lock makes this
        /// wait for any running statement to finish first.
        /// </summary>
        internal void RestartSession()
        {
            lock (syncObject)
            {
                DisposeProvider();
            }
        }
        /// <summary>
        /// Null or empty sql is ignored and raises no event.
        /// </summary>
        internal void ExecuteStatementAsync(int index, string sql)
        {
            if (!string.IsNullOrEmpty(sql))
            {
                lock (syncObject)
                {
                    this.statementIndex = index;
                    // Every event raised for this statement carries the comment-stripped text
                    // stored here, not the caller's original sql.
                    this.statement = SqlUtils.RemoveComments(sql, true);
                    execEvent.Set();
                }
            }
        }

        /// <summary>
        /// Runs on the worker with syncObject held. Whitespace-only text raises nothing at all.
        /// Otherwise StatementStarting fires first, and StatementFinished fires last through the
        /// finally block, even when execution throws.
        /// </summary>
        private void ExecuteStatement()
        {
            if (this.statement != null && this.statement.TrimEnd().Length > 0)
            {
                // The provider is created on first use with the configured timeout and the
                // caller's CommandCreated handler, and is kept for later statements.
                if (this.provider == null)
                {
                    this.provider = Utilities.CreateDataProvider(this.connectionString, Utilities.Log);
                    this.provider.CommandTimeout = Config.Cfg.QueryTimeout;
                    if (this.commandCreated != null)
                    {
                        this.provider.CommandCreated += this.commandCreated;
                    }
                }
                BaseDataProvider localProvider = this.provider;
                DumpRunnerStatementEventArgs args = 
                    new DumpRunnerStatementEventArgs(statement, statementIndex);
                this.OnStatementStarting(args);
                int rowsAffected = 0;
                // Stays MinValue when execution throws something other than an OleDb or Odbc
                // exception.
                TimeSpan duration = TimeSpan.MinValue;
                Exception error = null;
                try
                {
                    DateTime start = DateTime.MinValue;
                    DataSet ds = null;
                    try
                    {
                        string normalizedStatement = SqlUtils.NormalizeStatement(this.statement);
                        string tableName = string.Empty;
                        bool isTempTable = false;

                        bool isCreate = SqlUtils.IsCreateTableStatement(normalizedStatement,
                            true, out tableName, out isTempTable);

                        // Short-circuiting keeps the drop check from running after a create match,
                        // so the create's tableName is not overwritten.
                        bool isDrop = !isCreate && 
                            SqlUtils.IsDropTableStatement(normalizedStatement, 
                            true, out tableName);

                        // Anything not recognized as create, drop, insert, update or delete runs
                        // as a query through FillDataset.
                        bool isQuery = !(isCreate || isDrop) && 
                            !(SqlUtils.IsInsertStatement(normalizedStatement, true) ||
                            SqlUtils.IsUpdateStatement(normalizedStatement, true) ||
                            SqlUtils.IsDeleteStatement(normalizedStatement, true));

                        start = DateTime.Now;
                        if (isQuery)
                        {
                            ds = new DataSet();
                            // The provider gets the right-trimmed text, while the events keep
                            // this.statement untrimmed.
                            string sql = this.statement.TrimEnd();
                            try
                            {
                                // Config.Cfg.DumpResultSetLimit caps the rows, and hitting the cap
                                // surfaces as MaxRowLimitReachedException.
                                rowsAffected = localProvider.FillDataset(
                                    sql, CommandType.Text, ds, Config.Cfg.DumpResultSetLimit, null);
                            }
                            catch (BaseDataProvider.MaxRowLimitReachedException ex)
                            {
                                // Hitting the cap is reported as output rather than as an error.
                                // rowsAffected becomes the limit, error stays null, and ds still
                                // reaches DataAvailable below if it holds any table.
                                rowsAffected = ex.RowLimit;
                                DumpRunnerOutputAvailEventArgs 
                                    e = new DumpRunnerOutputAvailEventArgs(this.statement,
                                    this.statementIndex, ex.Message, ex);
                                OnOutputAvailable(e);
                            }
                        }
                        else
                        {
                            rowsAffected = localProvider.ExecuteNonQuery(
                                this.statement.TrimEnd(), CommandType.Text, null);
                            // Table events fire only after ExecuteNonQuery returns, so a create or
                            // drop that throws raises none.
                            if (isCreate || isDrop)
                            {
                                DumpRunnerTableCreatedOrDroppedEventArgs e =
                                    new DumpRunnerTableCreatedOrDroppedEventArgs(this.statement, this.statementIndex,
                                    tableName, isTempTable);

                                if (isCreate)
                                {
                                    OnTableCreated(e);
                                }
                                else
                                {
                                    OnTableDropped(e);
                                }
                            }
                        }

                        duration = DateTime.Now - start;
                    }
                    catch (Exception ex)
                    {
                        if (ex is System.Data.OleDb.OleDbException ||
                            ex is System.Data.Odbc.OdbcException)
                        {
                            // Duration is measured for driver exceptions as well, so a notice
                            // still reports real timing.
                            duration = DateTime.Now - start;
                            // Notices arrive as exceptions; pass them on to the output
                            // instead of treating them as errors.
                            if (ex.Message.StartsWith("NOTICE:"))
                            {
                                // The notice is output only: error stays null, so
                                // StatementFinished reports success.
                                DumpRunnerOutputAvailEventArgs e = new DumpRunnerOutputAvailEventArgs(this.statement,
                                    this.statementIndex, ex.Message, null);
                                this.OnOutputAvailable(e);
                            }
                            else
                            {
                                error = ex;
                            }
                        }
                        else
                        {
                            // Any other exception becomes the statement's error and leaves
                            // duration at MinValue.
                            error = ex;
                        }
                    }
                    // Data is published only when no error was recorded, which includes the
                    // row-limit and notice cases.
                    if (error == null && ds != null && ds.Tables.Count > 0)
                    {
                        DumpRunnerDataAvailEventArgs e = new DumpRunnerDataAvailEventArgs(
                            this.statement, this.statementIndex, ds);
                        OnDataAvailable(e);
                    }
                }
                finally
                {
                    DumpRunnerStatementFinishedEventArgs
                        stmtArgs =
                            new DumpRunnerStatementFinishedEventArgs(this.statement, this.statementIndex,
                                duration, rowsAffected, error);
                    Utilities.Log.error(error);
                    OnStatementFinished(stmtArgs);
                }
            }
        }

        /// <summary>
        /// Body of the worker thread. It raises Starting, then loops on WaitAny until stop is
        /// signaled or the thread is aborted. An exception in one iteration is logged and raised as
        /// ErrorOccured, and the loop keeps waiting for the next statement.
        /// </summary>
        private void Execute()
        {
            try
            {
                OnStarting(new DumpRunnerStartingEventArgs());
                bool shouldStop = false;
                while (!shouldStop)
                {
                    int eventIndex;
                    try
                    {
                        eventIndex = System.Threading.WaitHandle.WaitAny(eventsToWaitFor);
                        switch (eventIndex)
                        {
                            // if we are told to stop, then stop...
                            case 0:
                                {
                                    shouldStop = true;
                                    break;
                                }
                            case 1:
                                {
                                    // Holding the lock for the whole execution keeps the statement
                                    // fields stable and stops RestartSession from disposing the
                                    // provider mid-statement.
                                    lock (syncObject)
                                    {
                                        this.ExecuteStatement();
                                    }
                                    break;
                                }
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                        // ResetAbort keeps the abort from being rethrown at the end of this catch,
                        // so the loop exits normally through shouldStop.
                        System.Threading.Thread.ResetAbort();
                        shouldStop = true;
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        DumpRunnerErrorEventArgs e = new DumpRunnerErrorEventArgs(ex);
                        OnErrorOccured(e);
                    }
                }    // while (!shouldStop)
            }
            finally
            {
                // Cleanup runs on the worker, so the wait handles are closed only once nothing
                // waits on them. Stopped is raised after all resources are released.
                this.Dispose();
                OnStopped(new DumpRunnerStoppedEventArgs());
            }
        }

        /// <summary>
        /// Each On* helper invokes its event only when it has subscribers.
        /// </summary>
        private void OnStatementStarting(DumpRunnerStatementEventArgs e)
        {
            if (this.StatementStarting != null)
                this.StatementStarting(this, e);
        }

        private void OnStatementFinished(DumpRunnerStatementFinishedEventArgs e)
        {
            if (this.StatementFinished != null)
                this.StatementFinished(this, e);
        }

        private void OnOutputAvailable(DumpRunnerOutputAvailEventArgs e)
        {
            if (this.OutputAvailable != null)
                this.OutputAvailable(this, e);
        }

        private void OnDataAvailable(DumpRunnerDataAvailEventArgs e)
        {
            if (this.DataAvailable != null)
                this.DataAvailable(this, e);
        }

        private void OnTableCreated(DumpRunnerTableCreatedOrDroppedEventArgs e)
        {
            if (this.TableCreated != null)
                this.TableCreated(this, e);
        }

        private void OnTableDropped(DumpRunnerTableCreatedOrDroppedEventArgs e)
        {
            if (this.TableDropped != null)
                this.TableDropped(this, e);
        }

        private void OnStarting(DumpRunnerStartingEventArgs e)
        {
            if (this.Starting != null)
                this.Starting(this, e);
        }

        private void OnStopped(DumpRunnerStoppedEventArgs e)
        {
            if (this.Stopped != null)
                this.Stopped(this, e);
        }

        private void OnErrorOccured(DumpRunnerErrorEventArgs e)
        {
            if (this.ErrorOccured != null)
                this.ErrorOccured(this, e);
        }

        /// <summary>
        /// The field is cleared before Dispose so that the next ExecuteStatement builds a new
        /// provider.
        /// </summary>
        private void DisposeProvider()
        {
            if (this.provider != null)
            {
                BaseDataProvider tmp = this.provider;
                this.provider = null;
                tmp.Dispose();
            }
        }

        private void Dispose()
        {
            this.DisposeProvider();
            this.stopEvent.Close();
            this.execEvent.Close();
        }
    }
}
