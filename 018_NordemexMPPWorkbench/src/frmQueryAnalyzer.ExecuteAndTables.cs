/*
 * Runs the SQL in the active query tab and builds the database object tree, table nodes included.
 * DoExecute connects and reads the editor text and its parameters. For plain SQL it passes them
 * through ApplyParameters, which can prompt for values. It then splits the text into statements,
 * or keeps one block, packs everything into an ExecThreadParams and starts ExecuteThreadProc on a
 * new thread kept on the query tag. The cachedParameters dictionary lives across runs, so values
 * entered earlier are offered again. PopulateObjects fills a tree branch from allObjects with
 * lazily expanded placeholder children, and PopulateTables adds per-table containers chosen by
 * server feature.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Linq;
using System.Runtime;
using System.Threading;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;
using Nordemex.MPP.Sql;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using ParameterInfo = Nordemex.MPP.Common.SqlUtils.ParameterInfo;
using Nordemex.MPP.UI;
using Nordemex.MPP.Data;
using Infragistics.Win;
using VALRILIN.Generators.Base;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : System.Windows.Forms.Form
    {
        #region Query instance processing
        /// <summary>
        /// Returns the SQL to run, or string.Empty when the user cancels the parameter dialog,
        /// which tells DoExecute to stop. With doMerge true the returned text has the dialog values
        /// merged in. With doMerge false the input text comes back unchanged and the edited values
        /// are copied onto the caller's parameter objects instead. With no parameters and no
        /// traceParams the input is returned as is.
        /// </summary>
        private string ApplyParameters(string sql, List<ParameterInfo> parameters, QueryAnalyzerHelpers.ExecWithTraceParams traceParams, bool doMerge)
        {
            var res = sql;
            // && binds tighter than ||, so this reads as (a non-empty parameter list) or (trace
            // settings present).
            if (parameters != null && parameters.Count > 0 || traceParams != null)
            {
                var thisParameters = new List<ParameterInfo>();
                if (parameters != null && parameters.Count > 0)
                {
                    foreach (var p in parameters)
                    {
                        // Workbench parameters are left out of the dialog list; only ordinary
                        // parameters are cached and edited here.
                        if (!SqlUtils.IsWBParameter(p.Name))
                        {
                            ParameterInfo pi = null;
                            // A name already in cachedParameters reuses the cached object, so the
                            // Type and Value entered on an earlier run are offered again. A new
                            // name stores the freshly parsed object.
                            cachedParameters.TryGetValue(p.Name, out pi);
                            if (pi == null)
                            {
                                pi = p;
                                cachedParameters[p.Name] = pi;
                            }
                            else
                            {
                                // Only the positions come from the current parse, because offsets
                                // belong to this run's text, not the text in which the parameter
                                // was first seen.
                                pi.Positions.Clear();
                                pi.Positions.AddRange(p.Positions);
                            }
                            thisParameters.Add(pi);
                        }
                    }
                }
                var traceOnlyParams = new List<ParameterInfo>();
                if (traceParams != null)
                {
                    // The four trace scripts are joined with ";" and a newline so one
                    // PrepareStatement call collects the parameters of all of them.
                    var script = string.Join(";" + Environment.NewLine, new string[] { traceParams.PrologScript, traceParams.EpilogScript, traceParams.StatementPrologScript, traceParams.StatementEpilogScript });
                    List<ParameterInfo> traceParameters = null;
                    SqlUtils.PrepareStatement(script, out traceParameters, false, true);
                    if (traceParameters != null && traceParameters.Count > 0)
                    {
                        traceParameters.ForEach(p =>
                        {
                            // Names match case-insensitively, so a trace parameter that the query
                            // already uses is not added a second time.
                            var targetParam = thisParameters.FirstOrDefault(up => string.Compare(up.Name, p.Name, true) == 0);
                            if (targetParam == null)
                            {
                                ParameterInfo cachedTargetParam = null;
                                cachedParameters.TryGetValue(p.Name, out cachedTargetParam);
                                if (cachedTargetParam == null)
                                {
                                    // A trace parameter seen for the first time gets a new object
                                    // copied from the parsed one; it is not put into
                                    // cachedParameters here.
                                    cachedTargetParam = new ParameterInfo(p.Name) { Type = p.Type, Value = p.Value, StringValue = p.StringValue };
                                }
                                else
                                {
                                    // Positions are cleared because a trace-only parameter does
                                    // not occur in the query text, so merging into that text must
                                    // not substitute it anywhere.
                                    cachedTargetParam.Positions.Clear();
                                }
                                thisParameters.Add(cachedTargetParam);
                                // Adding it to the caller's list as well hands the trace-only
                                // values to the execution thread through thrdParams.Parameters.
                                parameters.Add(cachedTargetParam);
                                // Tracked separately so that only trace-only parameters get
                                // SaveHisoricValue after the dialog is confirmed.
                                traceOnlyParams.Add(cachedTargetParam);
                            }
                        });
                    }
                }
                // The dialog opens only when something is editable. A query whose only parameters
                // are workbench parameters, run without trace settings, leaves this list empty and
                // returns sql unchanged.
                if (thisParameters.Count > 0)
                {
                    using (var f = new frmEditParameters(thisParameters))
                    {
                        if (f.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                        {
                            if (doMerge)
                            {
                                res = SqlUtils.MergeParameters(sql, thisParameters, true);
                            }
                            else
                            {
                                // The merge result is discarded on this path; the dialog-edited
                                // Type, Value and StringValue are then copied onto the caller's
                                // non-workbench parameters by case-insensitive name.
                                SqlUtils.MergeParameters(sql, thisParameters, true);
                                parameters.ForEach(pp =>
                                {
                                    if (!SqlUtils.IsWBParameter(pp.Name))
                                    {
                                        var targetParam = thisParameters.FirstOrDefault(ppp => string.Compare(ppp.Name, pp.Name, true) == 0);
                                        if (targetParam != null)
                                        {
                                            pp.Type = targetParam.Type;
                                            pp.Value = targetParam.Value;
                                            pp.StringValue = targetParam.StringValue;
                                        }
                                    }
                                });
                            }
                            traceOnlyParams.ForEach(tp => { tp.SaveHisoricValue(); });
                        }
                        else
                        {
                            // Cancel yields an empty string, which DoExecute treats as "do not
                            // run".
                            res=string.Empty;
                        }
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Plain execution with no output file and no trace settings.
        /// </summary>
        private void DoExecute(List<string> databases, bool singleBatch, bool monitorResponders)
        {
            DoExecute(databases, singleBatch, monitorResponders, null, null);
        }
        private void DoExecute(List<string> databases, bool singleBatch, bool monitorResponders, QueryAnalyzerHelpers.ExecToFileParams execToFile, QueryAnalyzerHelpers.ExecWithTraceParams traceParams)
        {
            // Execution needs a live connection; if DoConnect does not establish one, the method
            // returns without any message of its own.
            DoConnect();
            if (!Connected) return;

            IsFullScreen = false;
            var queryTag = ActiveQueryTag;
            var isSPorView = queryTag.IsSP || queryTag.IsView;
            var isSQL = !queryTag.IsSP && !queryTag.IsView;
            string singleBatchCmd = string.Empty;
            List<ParameterInfo> parameters = null;
            singleBatchCmd = GetSQL(out parameters);
            // True when at least one parsed parameter is a workbench parameter; false when GetSQL
            // gave no parameter list.
            var hasWBParams = parameters == null ? false : parameters.FirstOrDefault(p => SqlUtils.IsWBParameter(p.Name)) != null;
            if (queryTag.EnableParameters)
            {
                // Stored procedures, views and single-block runs refuse workbench parameters: an
                // error is shown and nothing is executed.
                if (isSPorView || singleBatch)
                {
                    if (hasWBParams)
                    {
                        Utilities.ShowErrorDefault("Workbench parameters cannot be used with the `Execute as Single Block` command.");
                        return;
                    }
                }
            }
            // Only plain SQL goes through parameter prompting. For procedures and views the
            // parameters are dropped and SQLWithComments is sent as is.
            if (isSQL)
            {
                if (queryTag.EnableParameters)
                {
                    if (parameters == null)
                    {
                        // A non-null list is needed because ApplyParameters appends trace-only
                        // parameters to it.
                        parameters = new List<ParameterInfo>();
                    }
                    // doMerge is false, so the text keeps its parameter markers and the values
                    // travel separately in thrdParams.Parameters.
                    singleBatchCmd = ApplyParameters(singleBatchCmd, parameters, traceParams, false);
                }
                // Empty here means the parameter dialog was cancelled, or there was no text to
                // run.
                if (string.IsNullOrEmpty(singleBatchCmd))
                {
                    return;
                }
            }
            else
            {

                parameters = null;
                hasWBParams = false;
                singleBatchCmd = SQLWithComments;
            }
            ClearResults(false);

            Cursor.Current = Cursors.WaitCursor;
            lblStatus.Text = "Executing...";
            // The bar is reset to 0 of 100, so the tooltip first reads "0 out of 100 statements
            // executed".
            pbrProgress.Maximum = 100;
            pbrProgress.Value = 0;
            pbrProgress.ToolTipText = string.Format("{0} out of {1} statements executed", pbrProgress.Value, pbrProgress.Maximum);
            statusStrip1.Update();
            // The start time is recorded on the tag before the worker thread exists.
            queryTag.BatchStartTime = DateTime.Now;
            var thrdParams = new QueryAnalyzerHelpers.ExecThreadParams();
            thrdParams.SQLEdit = ActiveQueryEdit;
            thrdParams.queryTag = queryTag;
            thrdParams.QueryTabPage = thrdParams.SQLEdit.Parent as TabPage;
            thrdParams.ResultsTab = ActiveResultsTab;
            thrdParams.ExecToFile = execToFile;
            thrdParams.TraceParams = traceParams;
            thrdParams.Parameters = parameters;
            thrdParams.HasWBParams = hasWBParams;
            try
            {
                // A procedure or view is sent as one trimmed statement; anything else is split
                // into separate statements.
                string[] sqls = queryTag.IsSP || queryTag.IsView
                                    ?
                                    new string[] { singleBatchCmd.Trim() }
                                    :
                                    SqlUtils.SplitSQLStatement(singleBatchCmd);
                if (sqls != null && sqls.Length > 0)
                {
                    // Flags from a previous run are reset so its row-limit or abort status does
                    // not carry over.
                    queryTag.RowLimitReached = false;
                    queryTag.AbortedByUser = false;
                    // The editor is marked as executing before the thread is created; the catch
                    // block reverses this with false if setup fails.
                    SetExecuting(thrdParams.SQLEdit, thrdParams, true);

                    ParameterizedThreadStart job = new ParameterizedThreadStart(ExecuteThreadProc);
                    // The thread is stored on the query tag but not started until every field of
                    // thrdParams is filled in.
                    queryTag.ExecThread = new Thread(job);

                    queryTag.MonitorResponders = monitorResponders;
                    queryTag.RespondersThread = null;

                    // The split result is always computed for the emptiness check, but in
                    // single-batch mode the thread gets the whole text instead of the tokens.
                    if (!singleBatch)
                    {
                        thrdParams.sqlTokens = sqls;
                    }
                    else
                    {
                        thrdParams.sqlBatch = singleBatchCmd;
                    }

                    // One connection string is added for each requested database; otherwise only
                    // the form's current connection is used.
                    if ((databases != null) && (databases.Count > 0))
                    {
                        foreach (string db in databases)
                            thrdParams.connectionStrings.Add(GetConnectionString(db));
                    }
                    else
                    {
                        thrdParams.connectionStrings.Add(ConnectionString);
                    }

                    // adding 'initialize' output to be written in progress to the output window
                    AddOutput(thrdParams, OutputResult.GetInitialize(), false);
                    // Started last, with thrdParams as its argument to ExecuteThreadProc.
                    queryTag.ExecThread.Start(thrdParams);
                }
                else
                {
                    // Reached when splitting yields a null or empty array.
                    MessageBox.Show(MdiParent, "Nothing to execute.", "No SQL", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception x)
            {
                // A setup failure is logged, the executing state is cleared, and the message is
                // shown in the output together with the SQL text.
                Utilities.Log.error(x);
                SetExecuting(thrdParams.SQLEdit, thrdParams, false);
                AddOutput(thrdParams, OutputResult.GetException(x.Message, singleBatchCmd, null), false);
            }

        }
        /// <summary>
        /// The menu command reuses the execute-at-cursor handler through PerformClick.
        /// </summary>
        private void mnuQueryExecute_Click(object sender, EventArgs e)
        {
            this.mnuExecuteAtCursor.PerformClick();
        }
        #endregion
        #region SQL Edit Event Handling

        /// <summary>
        /// Shows the caret position in the status bar with row and column converted to 1-based. Row
        /// 0, column 4 shows as "row: 1, col: 5". Errors are ignored, and CheckControls runs in
        /// finally either way.
        /// </summary>
        private void UpdateCursorPosStatus(Control textbox)
        {
            try
            {
                int pos, row, col;
                pos = row = col = 0;
                SQLEditor.GetCursorPos(textbox, ref pos, ref row, ref col);

                this.lblPos.Text = string.Format("Pos: {0} (row: {1}, col: {2})", pos, row + 1, col + 1);
            }
            catch
            {
                // ignore
            }
            finally
            {
                CheckControls();
            }
        }

        private void edtQuery_SelectionChanged(object sender, EventArgs e)
        {
            UpdateCursorPosStatus(sender as Control);
        }

        #endregion

        #region QueryAnalyzer Form Event Handling

        /// <summary>
        /// Closing is refused while any tab is executing. Otherwise this window is activated and
        /// all tabs are closed; if CloseAllTabs returns false the close is cancelled.
        /// </summary>
        private void frmQueryAnalyzer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = IsExecutingAnyTab;
            if (!e.Cancel)
            {
                try
                {
                    // A failure while activating this window is logged and closing continues.
                    if (this != MdiParent.ActiveMdiChild)
                    {
                        frmMain.TryActivateChild(this);
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                }
                e.Cancel = !CloseAllTabs(null);
            }
            if (!e.Cancel)
            {
                // Window registrations, the object cache and plugins are released only once
                // closing is certain to go ahead.
                RecoveryManager.RemoveWindow(this);
                WindowManager.RemoveWindow(this);
                ObjectCacheManager.ReleaseObjectCache(connectionString);
                ReleasePlugins();
            }
        }

        /// <summary>
        /// Ctrl+E without Alt runs the execute button and returns. Escape leaves full screen. While
        /// the hidden game is undiscovered and discovery is enabled, any Ctrl+Alt+Shift+letter goes
        /// to CheckEgg. Any other key clears the recorded sequence. Ctrl+Alt+Shift+S reaches the
        /// statement-selection branch only when it is not captured by that earlier test.
        /// </summary>
        private void frmQueryAnalyzer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && !e.Alt && e.KeyCode == Keys.E)
            {
                this.btnExecute.PerformButtonClick();
                return;
            }
            if (e.KeyCode == Keys.Escape && IsFullScreen)
            {
                IsFullScreen = false;
            }
            else if (!Config.Cfg.TetrisDiscovered && Config.Cfg.EnableTetrisDiscovery && e.Control && e.Alt && e.Shift && e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                CheckEgg(e);
            }
            else
            {
                this.keysPressed.Clear();
                if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.S)
                {
                    int where = -1;
                    // Returns the word under the caret and its start offset in where; the offset
                    // stays -1 when none is found.
                    var colName = SQLEditor.GetCurrentWord(this.ActiveQueryEdit, out where);
                    if (string.Compare(colName, "select", true) == 0 && where > -1)
                    {
                        var txt = SQLEditor.GetSelectionOrText(this.ActiveQueryEdit, true);
                        if (where < txt.Length)
                        {
                            // The text is cut at the word so that statement bounds are searched
                            // from the "select" onward, starting at offset 0 of the cut text.
                            txt = txt.Substring(where);
                            var stmtStart = 0;
                            var stmtLength = 0;
                            SqlUtils.GetQueryBoundsAt(txt, 0, out stmtStart, out stmtLength);
                            if (stmtStart > -1 && stmtLength <= txt.Length)
                            {
                                txt = txt.Substring(stmtStart, stmtLength);
                                int token_end = 0;
                                string last_token = string.Empty;
                                // Parse errors are swallowed; token_end then stays 0 and the
                                // selection is not changed.
                                try { StatementBase.Parse(txt, 0, txt.Length, out token_end, out last_token); }
                                catch { }
                                if (token_end > 0 && last_token != null)
                                {
                                    SQLEditor.SetSelectionStart(this.ActiveQueryEdit, where);
                                    // The selection runs from the word up to token_end minus the
                                    // length of last_token. For example, token_end 30 with a
                                    // 5-character last token selects 25 characters starting at
                                    // where.
                                    SQLEditor.SetSelectionLength(this.ActiveQueryEdit, token_end - last_token.Length);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the last six letters typed with Ctrl+Alt+Shift and compares them, ignoring case,
        /// with the word in the code. A match reveals the hidden game once and then opens it.
        /// </summary>
        private void CheckEgg(KeyEventArgs e)
        {
            while (this.keysPressed.Count >= 6) this.keysPressed.Dequeue();

            // Keys.A through Keys.Z have the values of the uppercase ASCII letters, so the cast
            // yields 'A' to 'Z'; the comparison ignores case.
            this.keysPressed.Enqueue((char)e.KeyCode);
            if (this.keysPressed.Count == 6)
            {
                var keysText = new string(this.keysPressed.ToArray());
                if (string.Compare(keysText, "tetris", true) == 0)
                {
                    // The discovery message appears only once, because the flag is saved in the
                    // configuration.
                    if (!Config.Cfg.TetrisDiscovered)
                    {
                        Config.Cfg.TetrisDiscovered = true;
                        MessageBox.Show(Config.Cfg.MainForm, "You have just found a secret place in Workbench where you can play games. It's Tetris time now!", "A secret place revealed", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    frmMain.ShowTetris();
                    // The queue is cleared, so the full sequence has to be typed again to reopen
                    // the game.
                    this.keysPressed.Clear();
                }
            }
        }

        #endregion
        /// <summary>
        /// The label follows the form's current schema display, identifier quoting and server case
        /// settings.
        /// </summary>
        private string GetDisplayLabel(Nordemex.MPP.Common.SchemaEntities.OwnedNamedObject info)
        {
            return info.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
        }
        /// <summary>
        /// Rebuilds the children of parentNode from the object list of one kind. It returns false
        /// when parentNode is null or fetching throws, in which case a message is shown. Each
        /// object node gets a columns container holding a placeholder, so its columns load only
        /// when expanded.
        /// </summary>
        private bool PopulateObjects(NodeKind objType, TreeNode parentNode, TreeNode dbNode, ContextMenu parentContextMenu, ContextMenu itemContextMenu, out List<DBObjectInfo> entities)
        {
            bool res = false;
            entities = null;
            if (parentNode != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    var nodeTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
                    // Without a database node, the id is 0, the name is empty and the form's own
                    // connection string is used.
                    var dbId = (nodeTag == null) ? 0 : nodeTag.id;
                    var dbName = dbNode == null ? string.Empty : ((Nordemex.MPP.Common.SchemaEntities.OwnedNamedObject)nodeTag).GetName(false, IsLowerCaseServer, IsCaseSensitiveServer);
                    var lst = allObjects.GetDBObjects(dbId, (parentNode.Tag as NodeTag).kind, objType, (dbNode == null) ? ConnectionString : GetConnectionString(dbName), false, Version);
                    res = true;
                    parentNode.Nodes.Clear();
                    parentNode.ContextMenu = parentContextMenu;
                    entities = lst;
                    TreeNode schemaNode = GetSchemaNode(parentNode);
                    // When a schema node sits above parentNode, only objects of that schema are
                    // listed.
                    string desiredSchemaName = schemaNode == null ? null : (schemaNode.Tag as SchemaNodeTag).Name;
                    int entitiesFound = 0;
                    if (lst != null)
                    {
                        foreach (var info in lst)
                        {
                            if (ConformsToSchema(info, desiredSchemaName))
                            {
                                // The count covers schema matches before the filter. With 10
                                // objects in the schema and 3 passing the filter, 3 nodes are
                                // added but 10 is reported to UpdateParentEntityCount.
                                ++entitiesFound;
                                if (ConformsToFilter(info))
                                {
                                    var tag = NodeTag.CreateDBObjTag(objType, info.ID, info.Owner, info.Schema, info.Name, info.Description, info.ColumnCount, info.DistributeOnCount, info.OrganizeOnCount, info.IsInherited ? info.InheritsFrom : null, info.StorageParams, info.TableSpace, info.IsSystem);
                                    // Supported DML is copied for both table and external table
                                    // tags.
                                    if (tag is ExternalTableNodeTag || tag is TableNodeTag)
                                    {
                                        (tag as Nordemex.MPP.Common.TableNodeTag).supportedDML = info.SupportedDML;
                                    }
                                    if (tag is TableNodeTag && info.HasInheritedChildren)
                                    {
                                        (tag as TableNodeTag).inheritedBy = info.InheritedBy;
                                    }
                                    var itemNode = new TreeNode(GetDisplayLabel(info));
                                    itemNode.Tag = tag;
                                    itemNode.ImageIndex = EntityImageIndexes.ContainsKey(objType) ? EntityImageIndexes[objType] : -1;
                                    itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                    itemNode.ContextMenu = itemContextMenu;
                                    itemNode.ToolTipText = GetNodeTooltip(info);
                                    parentNode.Nodes.Add(itemNode);

                                    // A known column count is shown in brackets, for example
                                    // "(5)"; a count of 0 or less shows the plain container text.
                                    var childText = info.ColumnCount > 0 ? string.Format("{0} ({1})", ColumnsNodeText, info.ColumnCount) : ColumnsNodeText;
                                    var childNode = itemNode.Nodes.Add(childText);
                                    childNode.Tag = new NodeTag(NodeKind.ColumnsContainer, string.Empty);
                                    childNode.ContextMenu = itemContextMenu;
                                    // The placeholder child makes the node expandable before any
                                    // column has been read.
                                    childNode.Nodes.Add(ObtainingInfoCaption);
                                }
                            }
                        }
                    }
                    UpdateParentEntityCount(parentNode, entitiesFound);
                    // Children are sorted only when schemas are hidden; otherwise they keep the
                    // order of the returned list.
                    if (!ShowSchema)
                    {
                        Utilities.Tree_SortChildren(trvDB.Handle, parentNode.Handle, false, null);
                    }
                }
                catch (Exception x)
                {
                    Utilities.Log.error(x);
                    MessageBox.Show(MdiParent, x.Message, "Error reading list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            return res;
        }
        /// <summary>
        /// Same as the overload above, with the object list discarded.
        /// </summary>
        private bool PopulateObjects(NodeKind objType, TreeNode parentNode, TreeNode dbNode, ContextMenu parentContextMenu, ContextMenu itemContextMenu)
        {
            List<DBObjectInfo> dummy = null;
            return PopulateObjects(objType, parentNode, dbNode, parentContextMenu, itemContextMenu, out dummy);
        }
        /// <summary>
        /// Fills the tables branch through PopulateObjects and returns its result unchanged when
        /// that fails. Then each table node gets one container per server feature the helper
        /// reports. Most containers hold a placeholder, while inheritance and storage details are
        /// built at once from the node tag.
        /// </summary>
        private bool PopulateTables(TreeNode tablesNode, TreeNode dbNode)
        {
            List<DBObjectInfo> lst = null;
            var res = PopulateObjects(NodeKind.Table, tablesNode, dbNode, this.pmnuEntities, this.pmnuTable, out lst);
            if (!res) return res;
            using (var schemaHelper = Utilities.CreateSchemaHelper(connectionString))
            {
                // Checked once before the loop because the answer is the same for every table.
                var supportsInherits = ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsInherits);

                foreach (TreeNode child in tablesNode.Nodes)
                {
                    var childTag = child.Tag as TableNodeTag;
                    var colText = string.Empty;
                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsTableDistribution))
                    {
                        // A count of -1 means unknown and shows the bare name; a count such as 2
                        // shows "(2)".
                        colText = childTag.distributeOnCount > -1 ? string.Format("{0} ({1})", schemaHelper.DistributeOnName, childTag.distributeOnCount) : schemaHelper.DistributeOnName;
                        var distribNode = child.Nodes.Add(colText);
                        distribNode.Tag = new NodeTag(NodeKind.DistributionColumnsContainer, string.Empty);
                        // With zero distribution columns, a random-distribution leaf with id -1 is
                        // shown directly instead of a placeholder.
                        if (childTag.distributeOnCount == 0)
                        {
                            var randomDistrCol = new TreeNode(string.Format("< {0} >", schemaHelper.DistributeOnRandom));
                            randomDistrCol.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.DistributionColumn) ? EntityImageIndexes[NodeKind.DistributionColumn] : -1;
                            randomDistrCol.SelectedImageIndex = randomDistrCol.ImageIndex;
                            randomDistrCol.Tag = new DistribColumnNodeTag(-1, string.Empty, string.Empty);
                            distribNode.Nodes.Add(randomDistrCol);
                        }
                        else
                        {
                            distribNode.Nodes.Add(ObtainingInfoCaption);
                        }
                    }
                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsTableOrganization) && Version.SupportsOrganizeOn && Version.SupportsOrganizeOn)
                    {
                        colText = childTag.organizeOnCount > -1 ? string.Format("{0} ({1})", schemaHelper.OrganizeOnName, childTag.organizeOnCount) : schemaHelper.OrganizeOnName;
                        var organizeNode = child.Nodes.Add(colText);
                        organizeNode.Tag = new NodeTag(NodeKind.OrganizeColumnsContainer, string.Empty);
                        // As with distribution, zero organize columns show a "< none >" leaf with
                        // id -1 instead of a placeholder.
                        if (childTag.organizeOnCount == 0)
                        {
                            var nolOrganizeCol = new TreeNode("< none >");
                            nolOrganizeCol.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.OrganizeColumn) ? EntityImageIndexes[NodeKind.OrganizeColumn] : -1;
                            nolOrganizeCol.SelectedImageIndex = nolOrganizeCol.ImageIndex;
                            nolOrganizeCol.Tag = new OrganizeColumnNodeTag(-1, string.Empty, string.Empty);
                            organizeNode.Nodes.Add(nolOrganizeCol);
                        }
                        else
                        {
                            organizeNode.Nodes.Add(ObtainingInfoCaption);
                        }
                    }
                    // Unique constraints, check constraints, references and zone maps are listed
                    // only as placeholder containers, each filled in when expanded.
                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsUniqueConstraints))
                    {
                        var childNode = child.Nodes.Add("Unique Constraints");
                        childNode.Tag = new NodeTag(NodeKind.UniqueConstraintsContainer, string.Empty);
                        childNode.Nodes.Add(ObtainingInfoCaption);
                    }
                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsCheckConstraints))
                    {
                        var childNode = child.Nodes.Add("Check Constraints");
                        childNode.Tag = new NodeTag(NodeKind.CheckConstraintsContainer, string.Empty);
                        childNode.Nodes.Add(ObtainingInfoCaption);
                    }
                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsReferences))
                    {
                        var refChildNode = child.Nodes.Add("References");
                        refChildNode.Tag = new NodeTag(NodeKind.ReferencesContainer, string.Empty);
                        refChildNode.Nodes.Add(ObtainingInfoCaption);

                        refChildNode = child.Nodes.Add("Referenced By");
                        refChildNode.Tag = new NodeTag(NodeKind.ReferencedByContainer, string.Empty);
                        refChildNode.Nodes.Add(ObtainingInfoCaption);
                    }

                    if (ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SupportsTableZoneMaps))
                    {
                        TreeNode zoneMapNode = child.Nodes.Add("Zone Maps");
                        zoneMapNode.Tag = new NodeTag(NodeKind.ZoneMapsContainer, string.Empty);
                        zoneMapNode.Nodes.Add(ObtainingInfoCaption);
                    }

                    // Indexes, triggers and partitions are checked against the form's
                    // internalSchemaHelper, not the local schemaHelper.
                    if (ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.SupportsTableIndexes))
                    {
                        var indexNode = child.Nodes.Add("Indexes");
                        indexNode.Tag = new NodeTag(NodeKind.IndexContainer, string.Empty);
                        indexNode.Nodes.Add(ObtainingInfoCaption);
                    }
                    if (ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.SupportsTriggers))
                    {
                        var indexNode = child.Nodes.Add("Triggers");
                        indexNode.Tag = new NodeTag(NodeKind.TriggerContainer, string.Empty);
                        indexNode.Nodes.Add(ObtainingInfoCaption);
                    }
                    if (supportsInherits)
                    {
                        // Parent tables come from the tag, so this container is filled at once
                        // rather than through a placeholder.
                        var inheritsFrom = childTag.inheritsFrom;
                        if (inheritsFrom != null)
                        {
                            var inheritedFromNode = child.Nodes.Add(string.Format("Inherited From ({0})", inheritsFrom.Count));
                            inheritedFromNode.Tag = new NodeTag(NodeKind.InheritsFromContainer, string.Empty);
                            foreach (var ii in inheritsFrom)
                            {
                                var inheritedNode = inheritedFromNode.Nodes.Add(GetDisplayLabel(ii));
                                inheritedNode.Tag = new NodeTag(NodeKind.InheritsFrom, ((Nordemex.MPP.Common.SchemaEntities.OwnedNamedObject)ii).Owner, ((Nordemex.MPP.Common.SchemaEntities.OwnedNamedObject)ii).Schema, ((Nordemex.MPP.Common.SchemaEntities.OwnedNamedObject)ii).Name, ii.Description);
                                inheritedNode.ImageIndex = child.ImageIndex;
                                inheritedNode.SelectedImageIndex = child.SelectedImageIndex;
                            }
                        }
                        var inheritedBy = childTag.inheritedBy;
                        if (inheritedBy != null)
                        {
                            // Count() is used because inheritedBy is only enumerated here;
                            // PopulateInheritedBy then adds its entries.
                            var inheritedByNode = child.Nodes.Add(string.Format("Inherited By ({0})", inheritedBy.Count()));
                            inheritedByNode.Tag = new NodeTag(NodeKind.InheritedByContainer, string.Empty);
                            PopulateInheritedBy(inheritedByNode, inheritedBy);
                        }
                    }
                    var hasParams = childTag.storageParams != null && childTag.storageParams.Count > 0;
                    var hasTableSpace = !string.IsNullOrEmpty(childTag.tableSpace);
                    if (hasParams || hasTableSpace)
                    {
                        // The count is the number of storage parameters plus one for a tablespace.
                        // Two parameters and a tablespace give "Storage Options (3)".
                        var storageNode = child.Nodes.Add(string.Format("Storage Options ({0})", (hasParams ? childTag.storageParams.Count : 0) + (hasTableSpace ? 1 : 0)));
                        storageNode.Tag = new NodeTag(NodeKind.StorageOptionContainer, string.Empty);
                        if (hasParams)
                        {
                            foreach (var p in childTag.storageParams.Keys)
                            {
                                var v = childTag.storageParams[p];
                                // Shown as "key: value", or just the key when the value is empty.
                                var paramNode = storageNode.Nodes.Add((p + (string.IsNullOrEmpty(v) ? string.Empty : ": " + v)));
                                paramNode.Tag = new NodeTag(NodeKind.StorageOption, string.Empty);
                                paramNode.ImageIndex = child.ImageIndex;
                                paramNode.SelectedImageIndex = child.SelectedImageIndex;
                            }
                        }
                        if (hasTableSpace)
                        {
                            var tsNode = storageNode.Nodes.Add(string.Format("Table Space: {0}", childTag.tableSpace));
                            tsNode.Tag = new NodeTag(NodeKind.StorageOption, string.Empty);
                            tsNode.ImageIndex = child.ImageIndex;
                            tsNode.SelectedImageIndex = child.SelectedImageIndex;
                        }
                    }
                    // Partitions get a placeholder container, filled in when expanded.
                    if (ServerFeatureEvaluator.Supports(this.internalSchemaHelper, ServerFeatures.SupportsTablePartitions))
                    {
                        var indexNode = child.Nodes.Add("Partitions");
                        indexNode.Tag = new NodeTag(NodeKind.PartitionContainer, string.Empty);
                        indexNode.Nodes.Add(ObtainingInfoCaption);
                    }
                }
            }
            return res;
        }
    }
}
