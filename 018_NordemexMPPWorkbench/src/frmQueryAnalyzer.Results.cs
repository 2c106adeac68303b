/*
 * Runs SQL batches on a worker thread and builds the query analyzer's result tabs, output panel,
 * progress bar and statistics from what those batches return. ExecuteThreadProc receives an
 * ExecThreadParams object, sets the progress total and passes the same three lists (end times,
 * durations, rows affected) to either the file path or ExecuteThreadProcOrdinary, which executes
 * every SQL section on every connection string. The worker never touches controls directly: each
 * Async* wrapper uses Control.Invoke, which runs AddOutput, AddDataSetResult or SetProgress on the
 * UI thread and blocks the worker until that call returns. The queryTag held by the params object
 * is the shared state. The worker writes counters, session id, WB trace values and flags into it,
 * and AsyncAddOutput marks row-limit hits, aborts and errors there. When the worker ends, its
 * finally block invokes QueryExecuted, which chooses the tab to show, fills the status labels and
 * clears the executing state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Linq;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : System.Windows.Forms.Form
    {
        #region Functions

        /// <summary>
        /// Called from the worker thread. Because Invoke is synchronous, the grid tab is fully
        /// built before the worker goes on, so the worker's later ds.Tables.Clear() cannot run
        /// while the table is still being bound.
        /// </summary>
        private void AsyncAddDataSetResult(QueryAnalyzerHelpers.ExecThreadParams prm, DataTable table,
            string sql, long rowsAffected, double duration, string db)
        {
            Invoke(new AddDataSetResultDelegate(AddDataSetResult), prm, table, sql, rowsAffected, duration, db);
        }

        /// <summary>
        /// Finds the tab whose text is exactly "Output", or creates it, then appends the result as
        /// a trace line or an output line. The responder and tracing switches only configure a
        /// newly created panel. While the tab exists, the switches of later calls have no effect on
        /// it.
        /// </summary>
        private void AddTextResult(MyTabControl resultsTab, OutputResult outputResult,
            bool enableResponders, bool enableTracing, bool isTrace)
        {
            string tabName = "Output";

            TabPage outputTab = null;
            ctlOutputPanel outputPanel = null;

            if(!string.IsNullOrEmpty(tabName))
            {
                foreach (TabPage tab in resultsTab.TabPages)
                {
                    // string.Compare without options is case-sensitive. The loop does not break,
                    // so if several tabs carry the title, the last match is used.
                    if (string.Compare(tab.Text, tabName) == 0)
                    {
                        outputTab = tab;
                        // Relies on the panel being the tab's first child control, which holds
                        // because a new tab gets the panel as its only child below.
                        outputPanel = outputTab.Controls[0] as ctlOutputPanel;
                    }
                }
            }

            if (outputTab == null)
            {
                outputTab = new TabPage(tabName);
                outputTab.ImageIndex = 10;

                outputPanel = new ctlOutputPanel(resultsTab.Font, providerType);
                // Disabling responders strips them from the new panel. Enabling them opens the
                // panel's SPU page right away.
                if(!enableResponders)
                    outputPanel.RemoveResponders();
                else
                    outputPanel.GotoSPUPage();

                if (!enableTracing)
                    outputPanel.RemoveTracing();

                outputPanel.Parent = outputTab;
                
                // Inserting at index 0 keeps Output first. QueryExecuted depends on this: it
                // selects index 0 when errors were counted and looks for result tabs from index 1
                // on.
                resultsTab.TabPages.Insert(0, outputTab);

                // Output cannot be pinned or closed, so it stays at index 0 for as long as the
                // results control exists.
                resultsTab.RemovePinButton(outputTab);
                resultsTab.RemoveCloseButton(outputTab);
            }

            // -- append results
            if (isTrace)
                outputPanel.AddTraceResult(outputResult);
            else
                outputPanel.AddOutputResult(outputResult);
        }

        /// <summary>
        /// Unpacks the params for AddTextResult. Tracing counts as enabled exactly when TraceParams
        /// is not null.
        /// </summary>
        private void AddOutput(QueryAnalyzerHelpers.ExecThreadParams prm, OutputResult outputResult,
            bool isTrace)
        {
            AddTextResult(prm.ResultsTab, outputResult, 
                prm.queryTag.MonitorResponders, 
                prm.TraceParams != null,
                isTrace);
        }

        /// <summary>
        /// Runs on the worker thread. The output is shown first through a blocking Invoke. Then the
        /// queryTag is updated from the output type: row-limit notices set RowLimitReached, aborts
        /// set AbortedByUser, and successes and row counts add a query history entry. Exceptions
        /// raise ErrorCount. Other output types are only displayed.
        /// </summary>
        private void AsyncAddOutput(QueryAnalyzerHelpers.ExecThreadParams prm, OutputResult outputResult,
            bool isTrace = false)
        {
            Invoke(new AddOutputDelegate(AddOutput), prm, outputResult, isTrace);

            //
            // Catch the exceptions to fill the necessary props of the queryTag
            //
            switch (outputResult.OutputType)
            {
                case OutputInformationType.Notice:
                    // Only a notice that carries a MaxRowLimitReachedException marks the limit.
                    // Warnings and parameter write-back notices also arrive as notices but leave
                    // the flag alone.
                    if(outputResult.Error != null)
                        if(outputResult.Error is BaseDataProvider.MaxRowLimitReachedException)
                            prm.queryTag.RowLimitReached = true;
                    break;

                case OutputInformationType.AbortedByUser:
                    prm.queryTag.AbortedByUser = true;
                    break;

                case OutputInformationType.CommandCompletedSuccessfully:
                case OutputInformationType.RowsAffected:
                    // Host, database and user come from the output's own connection string. When
                    // one run targets several connection strings, each statement's history entry
                    // therefore names the server it ran on.
                    var host = DatabaseUtils.GetConnectionStringHost(outputResult.ConnectionString);
                    var database = DatabaseUtils.GetConnectionStringDBName(outputResult.ConnectionString);
                    var userId = DatabaseUtils.GetConnectionStringUserID(outputResult.ConnectionString);
                    Config.Cfg.AddQueryHistoryEntry(host, database, userId, outputResult.EndDate,
                        outputResult.Duration, outputResult.RowsAffected, outputResult.SqlStatement);
                    break;

                case OutputInformationType.Exception:
                    // A non-zero ErrorCount makes QueryExecuted bring the Output tab to the front
                    // instead of a result grid.
                    prm.ErrorCount++;
                    break;
            }
        }

        /// <summary>
        /// Only the query in the active editor drives the shared progress bar. Queries in
        /// background editors keep counting in their queryTag without moving the bar.
        /// </summary>
        private void SetProgress(QueryAnalyzerHelpers.ExecThreadParams prm)
        {
            // -- check if the query is active in foreground
            if (prm.SQLEdit == ActiveQueryEdit)
            {
                pbrProgress.Maximum = prm.queryTag.TotalSQLCount;
                // The clamp matters because the progress bar rejects a Value above Maximum.
                // Example: 2 tokens on 1 connection give a total of 2, but prepended pre-execute
                // SQL adds a third section. CurrentSQLIndex reaches 3, and the bar shows 2 of 2.
                pbrProgress.Value = Math.Min(prm.queryTag.CurrentSQLIndex, pbrProgress.Maximum);

                pbrProgress.ToolTipText = string.Format("{0} out of {1} statements executed",
                    pbrProgress.Value, pbrProgress.Maximum);
            }
        }

        private void AsyncSetProgress(QueryAnalyzerHelpers.ExecThreadParams prm)
        {
            // Blocks the worker until the bar is updated, so progress never lags behind the
            // counter it shows.
            Invoke(new SetProgressDelegate(SetProgress), prm);
        }

        /// <summary>
        /// Result tabs keep their number as an int Tag. Output and any tab without an int Tag are
        /// ignored. Example: tabs tagged 1 and 3 return 3, so the next tab becomes "Result 4";
        /// numbers freed by closed tabs are not reused. No numbered tab returns 0, which gives
        /// "Result 1".
        /// </summary>
        private int GetMaxResultNumber(TabControl tabResults)
        {
            int res = 0;
            foreach (TabPage tab in tabResults.TabPages)
            {
                if ((tab.Tag != null) && (tab.Tag is int))
                {
                    int num = (int)tab.Tag;
                    if (num > res)
                        res = num;
                }
            }
            return res;
        }

        private void AddDataSetResult(QueryAnalyzerHelpers.ExecThreadParams prm, DataTable table,
            string sql, long rowsAffected, double duration, string db)
        {
            // Unpacks the worker's params and forwards to the overload that works on a given tab
            // control.
            AddDataSetResult(prm.ResultsTab, table, sql, rowsAffected, duration, db);
        }
        /// <summary>
        /// Builds one result tab: a numbered page, a grid created through GridUtils with the form's
        /// menus and handlers, an info button whose tooltip holds the SQL and its figures, and for
        /// grids other than DataGridView a column search box. Any error is logged and rethrown.
        /// Invoke passes it back to the worker thread, where the per-connection handler reports it.
        /// </summary>
        private void AddDataSetResult(MyTabControl tabControl, DataTable table, string sql, 
            long rowsAffected, double duration, string db)
        {
            try
            {
                int resultNumber = GetMaxResultNumber(tabControl);
                resultNumber += 1;

                TabPage pageDataSet = new TabPage(string.Format("Result {0}", resultNumber) + ResultTabFillerString);
                pageDataSet.ImageIndex = 2;
                // The number in Tag is what GetMaxResultNumber reads to number the next tab.
                pageDataSet.Tag = resultNumber;
                Control grid = GridUtils.CreateGrid(pageDataSet, table, pmnuGrid,
                    new GridUtils.MyGridColumnMenuOpening(pmnuGridColumn_Opening),
                    new GridUtils.MyGridDataErrorDelegate(gv_DataError),
                    new GridUtils.MyGridCellDoubleClickDelegate(gv_CellDoubleClick),
                    new GridUtils.MyGridDataBindingCompleteDelegate(gv_DataBindingComplete),
                    new GridUtils.MyGridCellFormattingDelegate(gv_CellFormatting),
                    new GridUtils.MyGridSelectionChangedDelegate(gv_SelectionChanged));

                // Mouse and Enter handlers are attached here, in addition to the handlers
                // CreateGrid receives.
                grid.MouseDown += gv_MouseDown;
                grid.MouseMove += gv_MouseMove;
                grid.MouseUp += gv_MouseUp;
                grid.Enter += gv_Enter;

                // -- add info button to the results
                Button button = new Button();
                // The button is parented to the grid's container rather than to the grid, so it
                // floats over the grid. BringToFront below keeps it on top.
                button.Parent = grid.Parent;

                int widthHeader = 0, heightHeader = 0;
                GridUtils.GetHeadersDimensions(grid, out widthHeader, out heightHeader);

                button.Left = grid.Left + 3;
                button.Top = grid.Top + 3;

                // For a DataGridView the button fills the top-left header corner, 4 px smaller
                // each way. Example: a 40 px row header and a 23 px column header give a 36×19
                // button at the grid's corner plus 3.
                if (GridUtils.IsDGV(grid))
                {
                    button.Width = widthHeader - 4;
                    button.Height = heightHeader - 4;
                }
                else
                {
                    // Other grids get a 20×20 button in the top-right corner, anchored right so it
                    // follows resizing. It is shifted left by a scrollbar width unless grouping is
                    // allowed.
                    button.Width = 20;
                    button.Height = 20;
                    button.Left = button.Parent.Width - button.Width - 3 - (Config.Cfg.GridAllowGrouping 
                        ? 0 : SystemInformation.VerticalScrollBarWidth);
                    button.Anchor = AnchorStyles.Top | AnchorStyles.Right;

                    // -- add find field
                    TextBox edit = new TextBox();
                    edit.Parent = button.Parent;
                    // The search box is 50 px wide and ends 5 px left of the button, at the same
                    // top and height. Example: a button at X=480 gives a box spanning 425 to 475.
                    edit.SetBounds(button.Location.X - 55, button.Location.Y, 50, button.Height);
                    edit.Anchor = button.Anchor;
                    edit.BringToFront();
                    edit.TextChanged += edtSearchColumn_TextChanged;
                    edit.BorderStyle = BorderStyle.FixedSingle;
                    edit.MaxLength = 64;
                    tipSQLInfo.SetToolTip(edit, "Search for column");
                }

                button.FlatStyle = FlatStyle.Flat;
                // Setting every flat colour to the back colour hides the border and the hover and
                // press highlights, so only the image shows.
                button.FlatAppearance.BorderColor = button.BackColor;
                button.FlatAppearance.CheckedBackColor = button.BackColor;
                button.FlatAppearance.MouseOverBackColor = button.BackColor;
                button.FlatAppearance.MouseDownBackColor = button.BackColor;
                button.Cursor = Cursors.Hand;
                button.Text = string.Empty;
                button.ImageList = imlInfo;
                button.ImageIndex = 0;
                button.Click += InfoButton_Click;
                button.MouseDown += InfoButton_MouseDown;
                button.BringToFront();

                // A negative count, such as -1 for "no count", is shown as 0 and then replaced by
                // the table's row count. Example: rowsAffected -1 with a 250-row table shows "Rows
                // affected: 250".
                long numRecs = rowsAffected < 0 ? 0 : rowsAffected;
                if (numRecs == 0 && table != null)
                    numRecs = table.Rows.Count;

                string tip = string.Format("{0}\r\n\r\nRows affected: {1}\r\nDuration: {2} s.\r\nDB: {3}",
                    sql.Trim(), numRecs, duration, db);

                // The same text is kept in Tag, so it can be read back from the button itself and
                // not only from the tooltip.
                button.Tag = tip;
                tipSQLInfo.SetToolTip(button, tip);

                // The page is added last, so it appears only once the grid, button and search box
                // are in place.
                tabControl.TabPages.Add(pageDataSet);
            }
            catch (Exception ex)
            {
                Nordemex.MPP.Common.Utilities.Log.error(ex);
                throw;
            }
        }

        /// <summary>
        /// Runs on the UI thread through ExecThreadFinished. Because that call sits in the worker's
        /// finally block, this runs after failures and aborts too. It clears the thread reference,
        /// picks a tab, stores statistics and signals completion when the window is in the
        /// background. Its own finally always clears the executing state, even if a step above
        /// throws.
        /// </summary>
        private void QueryExecuted(QueryAnalyzerHelpers.ExecThreadParams prm, List<DateTime> queryEnds,
            List<TimeSpan> durations, List<long> rowsAffected)
        {
            // Captured before the try so the finally block can still use it.
            bool isActiveTab = (ActiveQueryEdit == prm.SQLEdit);

            try
            {
                prm.queryTag.ExecThread = null;
                Cursor.Current = Cursors.Default;

                // Tab choice goes in order: the SPU page if monitoring switched to it, else Output
                // when errors occurred, else the first unpinned result tab, else tab 1.
                bool needSelect = true;

                //
                // Select the SPU tab if there is one and the monitoring was enabled
                //
                if(prm.queryTag.MonitorResponders)
                {
                    ctlOutputPanel panel = GetOutputPanel(prm);
                    // GotoSPUPage reporting success leaves the result tabs unselected, so
                    // monitoring output wins over result grids.
                    if (panel != null)
                        needSelect = !panel.GotoSPUPage();
                }

                // A count above 1 means at least one tab exists besides Output. With Output alone,
                // the selection is left as it is.
                if (needSelect && prm.ResultsTab.TabCount > 1)
                {
                    //
                    // Is there are an error?
                    if (prm.ErrorCount > 0)
                    {
                        // Yey!! Output tab is at the first place
                        prm.ResultsTab.SelectTab(0);
                        needSelect = false;
                    }
                    else
                    {
                        //
                        // Actual results; what're we waiting for?!
                        for (int i = 1; i < prm.ResultsTab.TabCount; i++)
                        {
                            // Pinned tabs are skipped. Example: Output, pinned "Result 1" and
                            // "Result 2" leads to index 2 being selected.
                            if (!prm.ResultsTab.TabPinned(prm.ResultsTab.TabPages[i]))
                            {
                                prm.ResultsTab.SelectTab(i);
                                needSelect = false;
                                break;
                            }
                        }
                    }

                    //
                    // All result tabs are pinned - select the first one
                    if (needSelect)
                        prm.ResultsTab.SelectTab(1);
                }

                //
                // remember the timings/rows affected structure
                //
                prm.queryTag.LastDurations = durations;
                prm.queryTag.LastRowsAffected = rowsAffected;
                // The status and statistics labels belong to the whole form, so only a run from
                // the active editor updates them.
                if (isActiveTab)
                {
                    lblStatus.Text = "Ready";
                    UpdateLastExecStatistics(durations, rowsAffected);
                }

                //
                // Notify the user that we're done.
                //
                if ((((MdiParent != null) &&
                            (MdiParent.WindowState == FormWindowState.Minimized)) ||
                            (Form.ActiveForm == null)))
                {
                    // Fires when the MDI parent is minimized or no form of the application is
                    // active. The config switches decide whether the window flashes, beeps, or
                    // both.
                    if (Config.Cfg.QAFlashInactiveWindow)
                        Win32.FlashWindow(MdiParent, 14, 0, 0);

                    if (Config.Cfg.QAMessageBeepOnInactiveWindow)
                        Win32.MessageBeep(MessageBoxIcon.Asterisk);
                }
            }
            finally
            {
                // -- just in case    
                SetExecuting(prm.SQLEdit, prm, false);

                // Any exception from Focus is swallowed so nothing escapes the finally block.
                if (isActiveTab)
                {
                    try
                    {
                        prm.SQLEdit.Focus();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Adds up the positive row counts and every duration across the longer of the two lists.
        /// Example: rows [10, -1, 5] with durations 0.5, 1.2 and 0.3 s gives "3 queries, 2.000
        /// sec., 15 rows". A count of 1 reads "query", and a total of 0 rows reads "0 row". A null
        /// list clears the label.
        /// </summary>
        private void UpdateLastExecStatistics(List<TimeSpan> durations, List<long> rowsAffected)
        {
            if ((rowsAffected != null) && (durations != null))
            {
                long totalRows = 0;
                double totalMs = 0;
                // Using the larger count covers both lists when their lengths differ. An index
                // past the end of a list adds nothing from that list.
                var count = Math.Max(rowsAffected.Count, durations.Count);
                for (int i = 0; i < count; i++)
                {
                    if ((i < rowsAffected.Count) && (rowsAffected[i] > 0))
                        totalRows += rowsAffected[i];

                    if (i < durations.Count)
                        totalMs += durations[i].TotalMilliseconds;
                }

                lblExecStats.Text = string.Format("{0} quer{1}, {2} sec., {3} row{4}",
                                                  count, 
                                                  count > 1 ? "ies" : "y",
                                                  (totalMs/1000).ToString("0.000"), 
                                                  totalRows, 
                                                  totalRows > 0 ? "s" : string.Empty);
            }
            else
            {
                lblExecStats.Text = string.Empty;
            }
        }

        private void ExecThreadFinished(QueryAnalyzerHelpers.ExecThreadParams prm, List<DateTime> queryEnds,
            List<TimeSpan> durations, List<long> rowsAffected)
        {
            // Blocks the worker until QueryExecuted has finished on the UI thread.
            Invoke(new ThreadFinishedDelegate(QueryExecuted), prm, queryEnds, durations, rowsAffected);
        }

        #endregion

        /// <summary>
        /// Worker thread entry point. The argument must be an ExecThreadParams. The cast happens
        /// before the try, so QueryExecuted is guaranteed to run only once the cast has succeeded.
        /// </summary>
        public void ExecuteThreadProc(Object o)
        {
            // -- have this as a list in case the connection changes mid way...            
            var queryEndList = new List<DateTime>();
            var durationList = new List<TimeSpan>();
            var rowsAffectedList = new List<Int64>();

            var prm = (QueryAnalyzerHelpers.ExecThreadParams)o;

            try
            {
                // Without tokens, the whole batch counts as one section. The total is sections
                // times connections, e.g. 3 tokens on 2 connections gives 6. Prepended pre-execute
                // SQL is not part of this total.
                var sectionCount = prm.sqlTokens != null && 
                                       prm.sqlTokens.Length > 0 ? 
                                       prm.sqlTokens.Length : 1;
                prm.queryTag.TotalSQLCount = sectionCount*prm.connectionStrings.Count;
                prm.queryTag.CurrentSQLIndex = 0;
                AsyncSetProgress(prm);

                // Both paths fill the same three lists, which are handed to QueryExecuted
                // afterwards.
                if (prm.ExecToFile != null)
                    ExecuteThreadProcToFile(queryEndList, durationList, rowsAffectedList, prm);
                else
                {
                    ExecuteThreadProcOrdinary(queryEndList, durationList, rowsAffectedList, prm);
                }
            }
            finally
            {
                // Clearing the command before finishing leaves no command on the tag after the run
                // ends.
                prm.queryTag.ActiveCommand = null;
                ExecThreadFinished(prm, queryEndList, durationList, rowsAffectedList);
            }
        }

        /// <summary>
        /// For each connection string it opens a provider, reads the session id, starts the
        /// responder monitor once, runs the script prolog and then executes each section in turn.
        /// For each section it substitutes parameters, runs the statement prolog, executes the
        /// statement, reads back output parameters, runs the epilog, records timing and rows, posts
        /// the output and grids, and advances progress. A failure on one connection is reported,
        /// and the loop moves on to the next. An abort stops all remaining connections.
        /// </summary>
        private void ExecuteThreadProcOrdinary(List<DateTime> queryEndList, List<TimeSpan> durationList, List<Int64> rowsAffectedList, QueryAnalyzerHelpers.ExecThreadParams prm)
        {
            // Declared outside the loops so the per-connection handler can report the last
            // statement it was running.
            var query = string.Empty;
            var preExecSql = prm.queryTag.PreExecuteSQL;

            //
            // Let's do logging logic
            // 
            using (var logProvider = (prm.TraceParams == null) ? null : 
                Utilities.CreateDataProvider(prm.TraceParams.ConnectionString, Nordemex.MPP.Common.Utilities.Log))
            {
                // With tracing off, logProvider is null. A using block accepts null and simply
                // disposes nothing. One log provider serves every target connection.
                if (logProvider != null)
                {
                    logProvider.Tag = prm;
                    logProvider.DbInfoMessage += logProvider_DbInfoMessage;
                }

                //
                // Now run the real query!
                // 
                foreach (string connectionString in prm.connectionStrings)
                {
                    // Per-connection start time. The exception output uses it to cover the time
                    // from connecting to the failure.
                    var startTime = DateTime.Now;
                    // While this flag is true, the statement catch blocks run the epilog with the
                    // error flag. It is set false just before the success-path epilog, so a
                    // failure inside that epilog does not run it a second time.
                    bool epilogLogged = true;

                    try
                    {
                        var logConnectionString = connectionString;

                        //
                        // connect to database
                        // 
                        using (var provider = Utilities.CreateDataProvider(logConnectionString, Nordemex.MPP.Common.Utilities.Log))
                        {
                            // Recorded per connection, so after a multi-connection run the last
                            // connection's type remains.
                            prm.queryTag.ProviderType = provider.ProviderType;
                            provider.CommandCreated += provider_CommandCreated;

                            //
                            // set up logging for this connection
                            // 
                            var conn = provider;
                            conn.Tag = prm;
                            conn.DbInfoMessage += provider_DbInfoMessage;
                            // Each statement on this connection gets the timeout set on the query
                            // tag.
                            conn.CommandTimeout = prm.queryTag.QueryTimeout;

                            //
                            // get the session id
                            //                            
                            try
                            {
                                // A failure to read the session id does not stop the run. It
                                // stores -1 instead.
                                using (var sh = Utilities.CreateSchemaHelper(connectionString))
                                    prm.queryTag.sessionID = sh.GetSessionID(conn);
                            }
                            catch
                            {
                                prm.queryTag.sessionID = -1;
                            }

                            prm.queryTag.CurrentConnectionString = connectionString;

                            prm.queryTag.ActiveCommand = null;

                            //
                            // Start monitoring the responders
                            //
                            if (prm.queryTag.MonitorResponders && (prm.queryTag.RespondersThread == null))
                            {
                                // The stop event is created before the thread starts, and the null
                                // check starts at most one monitor per run, no matter how many
                                // connections follow.
                                prm.queryTag.StopRespondersEvent = new AutoResetEvent(false);
                                var thrStart = new ParameterizedThreadStart(this.MonitorRespondersThreadProc);
                                prm.queryTag.RespondersThread = new Thread(thrStart);
                                prm.queryTag.RespondersThread.Start(prm);
                            }

                            if (prm.TraceParams != null)
                            {
                                // The WB values are reset on every connection, so the prolog and
                                // the statements never see values left over from the previous
                                // connection.
                                prm.queryTag.WBPrologResult = 0;
                                prm.queryTag.WBStatementPrologResult = 0;

                                prm.queryTag.WBErrorCode = 0;
                                prm.queryTag.WBErrorMessage = string.Empty;
                                prm.queryTag.WBSqlText = string.Empty;
                                prm.queryTag.WBRowsAffected = -1;

                                // -- call query prolog logging
                                prm.queryTag.WBPrologResult = CallLoggingStatement(logProvider,
                                    prm.TraceParams.PrologScript, prm.Parameters, false, prm,
                                    prm.queryTag.WBPrologResult, true, "Script Prolog");
                            }

                            //
                            // Do I need to sub parameters here.
                            //
                            bool replaceParams = !prm.queryTag.IsSP && !prm.queryTag.IsView && 
                                prm.queryTag.EnableParameters && 
                                prm.Parameters != null && prm.Parameters.Count > 0;

                            //
                            // Prepare the batch of queries
                            //
                            var querySections = prm.sqlTokens != null && prm.sqlTokens.Length > 0 ? prm.sqlTokens : new string[] { prm.sqlBatch };

                            //
                            // Add the pre-execute SQL if exists
                            //
                            if(!string.IsNullOrEmpty(preExecSql))
                            {
                                // The pre-execute SQL is prepended on every connection. It then
                                // goes through the same preprocessing, substitution, timing and
                                // progress steps as the user's sections.
                                Nordemex.MPP.Common.Utilities.Log.trace("Injecting pre-execute SQL...");
                                var queries = new List<string>(querySections);
                                queries.Insert(0, preExecSql);  // prepend the pre-exec sql
                                querySections = queries.ToArray();
                            }
                            // Sections run one by one on the same provider. replaceParams was
                            // fixed once per connection: true only for plain queries, not SPs or
                            // views, with parameters enabled and a non-empty list.
                            foreach (var section in querySections)
                            {
                                // Becomes true when the single result row consists only of
                                // output-parameter columns. Such a row is used for write-back and
                                // gets no grid tab.
                                bool catchErrorsDuringFetch = false;
                                query = section.TrimEnd();

                                // Sections that are empty after trimming are skipped, but they
                                // still advance the progress counter below.
                                if (query.Length > 0)
                                {
                                    // Preprocessing may rewrite the query through ref before
                                    // anything is executed or logged.
                                    internalSchemaHelper.PreProcessSQL(ref query);

                                    var ds = new DataSet();

                                    var fromDate = System.DateTime.Now;
                                    var tillDate = System.DateTime.Now;
                                    // -1 means "no count". It stays -1 on the SP path, which then
                                    // reports a completed command instead of a row count.
                                    long affected = -1;

                                    try
                                    {
                                        // Reset for each statement, so the catch block below
                                        // decides afresh whether this statement's epilog is still
                                        // pending.
                                        epilogLogged = true;

                                        // SPs and views receive the query text without parameter
                                        // substitution. SPs go through ExecuteImmediate, views
                                        // through ExecuteNonQuery.
                                        if (prm.queryTag.IsSP || prm.queryTag.IsView)
                                        {
                                            //
                                            // Clean up
                                            prm.queryTag.InitWBParams(query);

                                            //
                                            // Log statement prolog
                                            if (prm.TraceParams != null)
                                            {
                                                prm.queryTag.WBStatementPrologResult = CallLoggingStatement(logProvider,
                                                    prm.TraceParams.StatementPrologScript, prm.Parameters, false, prm,
                                                    prm.queryTag.WBStatementPrologResult, true, "Statement Prolog");
                                            }

                                            fromDate = DateTime.Now;
                                            if (prm.queryTag.IsSP)
                                            {
                                                using (var sh = Utilities.CreateSchemaHelper(connectionString))
                                                {
                                                    // The negated flag lets the prompt warn only on the
                                                    // first SP of the tag; the flag is set once the call
                                                    // returns. useSSH is passed by ref, so the call can
                                                    // change it for later statements.
                                                    sh.ExecuteImmediate(this, new ExecImmediatelyPromptDelegate(Prompt),
                                                                        conn,
                                                                        query, string.Empty,
                                                                        !prm.queryTag.longSQLWarningShown, null,
                                                                        ref prm.queryTag.useSSH);
                                                }
                                                prm.queryTag.longSQLWarningShown = true;
                                            }
                                            else
                                            {  
                                                affected = conn.ExecuteNonQuery(query, CommandType.Text);
                                            }
                                        }
                                        else
                                        {
                                            //
                                            // Substitute workbench parameters if any first
                                            if (prm.HasWBParams && prm.queryTag.EnableParameters)
                                                query = ApplyWBParameters(query, prm.queryTag);

                                            // Workbench parameters are substituted first, then
                                            // user parameters. InitWBParams and the statement
                                            // prolog therefore see the final text.
                                            if (replaceParams)
                                                query = ApplyUserParameters(query, prm.Parameters, false);

                                            //
                                            // Clean up
                                            prm.queryTag.InitWBParams(query);

                                            //
                                            // Log query prolog
                                            if (prm.TraceParams != null)
                                            {
                                                prm.queryTag.WBStatementPrologResult = CallLoggingStatement(logProvider, 
                                                    prm.TraceParams.StatementPrologScript, 
                                                    prm.Parameters, false, prm, 
                                                    prm.queryTag.WBStatementPrologResult, 
                                                    true, "Statement Prolog");
                                            }

                                            // INSERT, UPDATE, DELETE and CREATE TABLE run as
                                            // non-queries and return a count. Everything else
                                            // fills the DataSet, capped by the tag's own row limit
                                            // when override is on, or by the configured limit
                                            // otherwise.
                                            if (SqlUtils.IsInsertStatement(query, false) || 
                                                SqlUtils.IsUpdateStatement(query, false) || 
                                                SqlUtils.IsDeleteStatement(query, false) || 
                                                SqlUtils.IsCreateTableStatement(query, false))
                                            {
                                                // Timing starts after substitution and the prolog,
                                                // so the duration covers only the statement itself.
                                                fromDate = DateTime.Now;
                                                affected = conn.ExecuteNonQuery(query.TrimEnd(),
                                                                                CommandType.Text);
                                            }
                                            else
                                            {
                                                fromDate = DateTime.Now;
                                                try
                                                {
                                                    affected = conn.FillDatasetEx(query.TrimEnd(),
                                                                                  CommandType.Text, ds,
                                                                                  prm.queryTag.OverrideDefaultRowLimit
                                                                                      ? prm.queryTag.RowLimit
                                                                                      : Config.Cfg.QAResultSetLimit);
                                                }
                                                catch (BaseDataProvider.MaxRowLimitReachedException ex)
                                                {
                                                    // Hitting the limit is not a failure. affected
                                                    // becomes the limit and a notice is posted, and that
                                                    // notice sets RowLimitReached on the tag.
                                                    affected = ex.RowLimit;
                                                    AsyncAddOutput(prm, OutputResult.GetNotice(ex, query, connectionString), false);
                                                }
                                            }

                                            // Only this branch stores the count in WBRowsAffected.
                                            // The output-parameter check below needs the value to
                                            // be exactly 1.
                                            prm.queryTag.WBRowsAffected = affected;
                                        }
                                        tillDate = DateTime.Now;
                                        prm.queryTag.ActiveCommand = null;

                                        //
                                        // Process the output parameters
                                        if (prm.queryTag.EnableParameters && 
                                            prm.Parameters != null && prm.Parameters.Count > 0 &&
                                            prm.queryTag.WBRowsAffected == 1 && ds != null &&
                                            ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1 &&
                                            ds.Tables[0].Columns.Count > 0)
                                        {
                                            // Output-parameter read-back applies only to exactly
                                            // one table with one row and at least one column.
                                            // Every column must be a set-parameter column whose
                                            // name matches a parameter, compared without case. The
                                            // first column that does not match cancels the
                                            // read-back, and the grid is shown normally.
                                            var table = ds.Tables[0];
                                            bool hasOutputParms = true;
                                            var parms = new Dictionary<SqlUtils.ParameterInfo, DataColumn>();
                                            for (int c = 0; c < table.Columns.Count; c++)
                                            {
                                                var column = table.Columns[c];
                                                string colName = column.ColumnName;
                                                var isSetParmName = SqlUtils.IsSetParameterColumnName(colName);
                                                var info = isSetParmName ? 
                                                    prm.Parameters.FirstOrDefault(
                                                        pp => string.Compare(
                                                            SqlUtils.GetSetParameterColumnName(pp.Name), 
                                                            colName, true) == 0)
                                                    : null;

                                                if (info != null)
                                                {
                                                    // A parameter returned twice, or an internal
                                                    // Workbench parameter, gets a notice and is not
                                                    // written. continue keeps the row counted as
                                                    // parameter output.
                                                    if (!parms.ContainsKey(info))
                                                    {
                                                        if (!SqlUtils.IsWBParameter(info.Name, false))
                                                            parms[info] = table.Columns[c];
                                                        else
                                                        {
                                                            var exception = new AppException(
                                                                "Parameter `{0}` is an internal Workbench parameter that cannot be modified by the user query",
                                                                info.Name);
                                                            AsyncAddOutput(prm, OutputResult.GetNotice(exception,
                                                                    query, connectionString), false);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        var exception = new AppException(
                                                            "Parameter `{0}` is returned more than once",
                                                            info.Name);
                                                        AsyncAddOutput(prm, OutputResult.GetNotice(exception,
                                                            query, connectionString), false);
                                                    }

                                                    continue;
                                                }

                                                // A single ordinary column means the row is real
                                                // data, so scanning stops and no parameter is
                                                // touched.
                                                hasOutputParms = false;
                                                break;
                                            }

                                            // If every column names a parameter but all of them
                                            // were rejected, parms is empty. Nothing is written,
                                            // yet the grid is still suppressed.
                                            catchErrorsDuringFetch = hasOutputParms;

                                            if (hasOutputParms && parms.Count > 0)
                                            {
                                                foreach (var key in parms.Keys)
                                                {
                                                    string origValue = key.SQLValue;
                                                    var column = parms[key];
                                                    var res = table.Rows[0][column];
                                                    // A text value for a non-string, non-object
                                                    // parameter is validated and parsed as the
                                                    // parameter's type. Any other value is assigned as
                                                    // it is. StringValue falls back to an empty string
                                                    // for null.
                                                    if (column.DataType == typeof(string) &&
                                                        !StringUtils.IsNull(res) &&
                                                        key.Type != DbType.String &&
                                                        key.Type != DbType.Object)
                                                    {
                                                        SqlUtils.ValidateParameterValue(key.Type, res.ToString());
                                                        key.Value = SqlUtils.ParameterValueFromString(key.Type, res.ToString());
                                                    }
                                                    else
                                                        key.Value = res;
                                                    key.StringValue = StringUtils.Coalesce(key.Value, string.Empty).ToString();

                                                    //
                                                    // Write back info
                                                    if (String.Compare(origValue, key.SQLValue, false) != 0)
                                                    {
                                                        // The SQL text of the value is compared
                                                        // case-sensitively before and after. Only real
                                                        // changes produce a "Parameter name: old => new"
                                                        // notice.
                                                        Exception ex = new AppException(
                                                            "Parameter {0}: {1} => {2}", key.Name, origValue, key.SQLValue);
                                                        AsyncAddOutput(prm, OutputResult.GetNotice(ex, query, connectionString), false);
                                                    }
                                                }
                                            }
                                        }

                                        if (prm.TraceParams != null)
                                        {
                                            // Cleared before the call, so a failure inside the
                                            // epilog does not run the epilog again from the catch
                                            // block.
                                            epilogLogged = false;
                                            // -- call query epilog logging script
                                            CallLoggingStatement(logProvider, prm.TraceParams.StatementEpilogScript,
                                                                 prm.Parameters,
                                                                 false, prm, 0, false,
                                                                 "Statement Epilog");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Every failure stores its message and a default code of
                                        // -1. OleDb and Odbc errors instead carry the provider's
                                        // ErrorCode. An exception rethrown from here leaves this
                                        // connection's sections and reaches the per-connection
                                        // handler.
                                        prm.queryTag.ActiveCommand = null;
                                        prm.queryTag.WBErrorMessage = ex.Message;
                                        prm.queryTag.WBErrorCode = -1;

                                        if (ex is OleDbException || ex is OdbcException)
                                        {
                                            prm.queryTag.WBErrorCode = (ex as DbException).ErrorCode;
                                            // Only this path stamps the end time, so a statement
                                            // that ended in a warning still gets a real duration.
                                            tillDate = DateTime.Now;

                                            // -- call query epilog logging script
                                            if (prm.TraceParams != null)
                                            {
                                                if (epilogLogged)
                                                {
                                                    CallLoggingStatement(logProvider, prm.TraceParams.StatementEpilogScript,
                                                                         prm.Parameters, true, 
                                                                         prm, 0, false, "Statement Epilog");
                                                }
                                            }

                                            using (var sh = Utilities.CreateSchemaHelper(connectionString))
                                            {
                                                // A warning becomes a notice, and the statement goes
                                                // on to timing and output as if it had succeeded.
                                                // Any other provider error is logged and rethrown.
                                                if (sh.IsWarning(ex))
                                                {
                                                    AsyncAddOutput(prm, OutputResult.GetNotice(ex, query, connectionString),
                                                        false);
                                                }
                                                else
                                                {
                                                    Nordemex.MPP.Common.Utilities.Log.error(ex);
                                                    throw;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Errors from providers other than OleDb and Odbc are
                                            // never treated as warnings: they are logged, the
                                            // epilog runs if still pending, and the error is
                                            // rethrown.
                                            Nordemex.MPP.Common.Utilities.Log.error(ex);

                                            // -- call query epilog logging script
                                            if (prm.TraceParams != null)
                                            {
                                                if (epilogLogged)
                                                {
                                                    CallLoggingStatement(logProvider, prm.TraceParams.StatementEpilogScript,
                                                                         prm.Parameters, true,
                                                                         prm, 0, false, "Statement Epilog");
                                                }
                                            }

                                            throw;
                                        }
                                    }

                                    //
                                    // Track query duration
                                    //
                                    var span = tillDate - fromDate;
                                    // The three lists gain one entry per non-empty section that
                                    // completed, in execution order.
                                    queryEndList.Add(tillDate);
                                    durationList.Add(span);

                                    if(ds != null && ds.Tables.Count > 0)
                                    {
                                        // With no count, affected takes the row count of the last
                                        // table, because the loop overwrites it. Example: tables
                                        // of 10 and 3 rows give 3.
                                        if (affected <= 0)
                                        {
                                            foreach (DataTable table in ds.Tables)
                                                affected = table.Rows.Count;
                                        }
                                    }

                                    rowsAffectedList.Add(affected);
                                    // Tables give one rows-affected output per table with that
                                    // table's own count. With no tables, a count of 0 or more
                                    // gives a single rows-affected output, and -1 gives "command
                                    // completed". Both kinds add a history entry.
                                    if (ds.Tables.Count > 0 || affected > -1)
                                    {
                                        if (ds.Tables.Count > 0)
                                        {
                                            foreach (DataTable dt in ds.Tables)
                                            {
                                                AsyncAddOutput(prm, 
                                                    OutputResult.GetRowsAffected(fromDate, tillDate, 
                                                        span, dt.Rows.Count, query, connectionString),
                                                    false);
                                            }
                                        }
                                        else
                                            AsyncAddOutput(prm, 
                                                OutputResult.GetRowsAffected(fromDate, tillDate, 
                                                    span, affected, query, connectionString),
                                                false);
                                    }
                                    else
                                        AsyncAddOutput(prm, 
                                            OutputResult.GetCommandComplete(fromDate, tillDate, 
                                                span, query, connectionString),
                                            false);

                                    //
                                    // Add the resultsets as a tabbed grid
                                    if ((ds.Tables.Count > 0) && !catchErrorsDuringFetch)
                                    {
                                        // One grid tab per table. Each Invoke finishes before the
                                        // next starts, and only then are the tables removed from
                                        // the DataSet.
                                        foreach (DataTable dataTable in ds.Tables)
                                        {
                                            AsyncAddDataSetResult(prm, dataTable,
                                                                  @query.TrimEnd(), affected,
                                                                  span.TotalSeconds,
                                                                  DatabaseUtils.GetConnectionStringDBName(connectionString));
                                        }

                                        ds.Tables.Clear();
                                    }
                                }

                                //
                                // Update the counter and progress
                                prm.queryTag.CurrentSQLIndex++;
                                // Progress advances after every section, including the pre-execute
                                // SQL and empty sections.
                                AsyncSetProgress(prm);
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        prm.queryTag.ActiveCommand = null;

                        // -- call query epilog logging script
                        Thread.ResetAbort();
                        // ResetAbort cancels the abort, so the thread can run the epilogs, post
                        // the abort output and return normally. The break skips all remaining
                        // connection strings. This epilog runs without checking the per-statement
                        // flag.
                        if (prm.TraceParams != null)
                        {
                            CallLoggingStatement(logProvider, prm.TraceParams.StatementEpilogScript,
                                                 prm.Parameters, true,
                                                 prm, 0, false, "Statement Epilog");
                        }

                        AsyncAddOutput(prm, OutputResult.GetAbortedByUser(), false);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Any other failure ends this connection's sections. It is logged, then
                        // reported as exception output, which raises ErrorCount, and the loop
                        // continues with the next connection string.
                        prm.queryTag.ActiveCommand = null;
                        Nordemex.MPP.Common.Utilities.Log.error(ex);

                        AsyncAddOutput(prm, OutputResult.GetException(ex, startTime, DateTime.Now, DateTime.Now - startTime, query, connectionString),
                                      false);
                    }
                    finally
                    {
                        // -- call query epilog logging script
                        if (prm.TraceParams != null)
                        {
                            // The script epilog runs once per connection after success, failure or
                            // abort, always with the same error-flag argument.
                            CallLoggingStatement(logProvider, prm.TraceParams.EpilogScript, prm.Parameters, true,
                                                 prm, 0, false, "Script Epilog");
                        }
                    }
                }
            }
        }
    }
}
