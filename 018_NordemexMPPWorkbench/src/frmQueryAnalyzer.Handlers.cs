/*
 * Handles the query analyzer window's startup, timers, menus, toolbar and object tree, and builds
 * object scripts. Load sets up the tree and plugins, then reopens the query set, recovered queries
 * and files, makes sure at least one tab exists, and registers the window with crash recovery.
 * Every execute command ends in DoExecute with its own database list, batch flag, file target or
 * trace; btnExecute repeats the last command through its DefaultItem. Tree commands go from the
 * selected node to its database node and object tag, open a schema helper on that database, and
 * build DDL through GetDDL or DoGetRepopulateTableScript. Single takes one table's rows out of the
 * per-table dictionaries those lookups return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Extensibility;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.SqlUtils;
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

namespace Nordemex.MPP.Workbench
{
    // The handlers of the analyzer's menus, toolbar, timers and tree that no piece declares, its
    // Load, and the object scripts they need.
    public partial class frmQueryAnalyzer
    {
        #region Load, timers

        /// <summary>
        /// Opens what the window was created with (initial SQL, files, mail attachments, the query
        /// set's queries); an analyzer with nothing to open starts with one empty tab.
        /// </summary>
        private void frmQueryAnalyzer_Load(object sender, EventArgs e)
        {
            // Subscribed first, so the shared objects drop their references to this window when it
            // is disposed, whatever happens later in Load.
            Disposed += UnhookSharedEvents;
            PrepareServerNode();
            LoadPlugins();
            RebindEntityFilters();
            // The named query set is reloaded before the recovered queries are placed, so the
            // lookup below can find the set's tabs by caption and file.
            if (!string.IsNullOrEmpty(querySetFileName))
            {
                ctlQuerySetTree1.Queries.IsNew = false;   // the set's file is named: its name titles the window
                ReloadQuerySet();
                // Cleared after the reload so that a set that has just been opened does not report
                // itself as changed.
                ctlQuerySetTree1.Queries.IsDirty = false;
            }
            // The initial SQLs are the queries crash recovery kept: unsaved work, each back in the set's tab of its
            // caption and file, else in a tab of its own.
            if (initSQLs != null)
                foreach (QueryAnalyzerHelpers.InitialSQLs sql in initSQLs)
                {
                    // A tab matches when its caption is exactly equal and its file name is equal
                    // ignoring case. A null file name counts as empty, so a recovered unnamed
                    // "Query 1" matches an unnamed tab captioned "Query 1".
                    Control edit = GetAllQueryEdit().FirstOrDefault(q => q.Tag is QueryEditTag tag && tag.TabCaption == sql.TabCaption
                        && string.Compare(tag.FileName ?? string.Empty, sql.FileName ?? string.Empty, true) == 0);
                    // With no matching tab but an existing file, the file is opened under the
                    // recovered caption with its procedure or view kind, and the edit is read back
                    // from ActiveQueryEdit.
                    if (edit == null && !string.IsNullOrEmpty(sql.FileName) && File.Exists(sql.FileName))
                    {
                        OpenFile(sql.FileName, sql.TabCaption, true, sql.IsSP, sql.IsView);
                        edit = ActiveQueryEdit;
                    }
                    // If no tab was found or opened, OpenInitialSQL creates one. Otherwise the
                    // recovered text replaces the editor's text, but the file on disk is not
                    // changed.
                    if (edit == null)
                        edit = OpenInitialSQL(sql);
                    else
                        SQLEditor.SetText(edit, sql.SQL);
                    // Every recovered query is flagged modified, so it counts as unsaved work even
                    // when its text equals the file's.
                    SQLEditor.SetModified(edit, true);
                }
            // Files passed to the window are opened after the recovered queries, and mail
            // attachments after those.
            if (filesToOpen != null && filesToOpen.Count > 0)
                OpenFiles(filesToOpen.ToArray());
            if (filesToOpenFromOutlook != null && filesToOpenFromOutlook.Count > 0)
                OpenFilesFromOutlook(filesToOpenFromOutlook);
            // Guarantees at least one query tab, even when there is nothing to open.
            if (ActiveQueryEdit == null)
                AddNewTab();
            // Runs once all tabs exist, so it sees the final active tab.
            CheckControls();
            // Registers this analyzer with crash recovery, with callbacks that supply and acknowledge its unsaved queries.
            RecoveryManager.AddQueryAnalyzer(this, connectionString, querySetFileName, GetModifiedQueries, QueriesRecoverySaved);
        }

        /// <summary>The shared objects the window listens to forget it once it is gone.</summary>
        private void UnhookSharedEvents(object sender, EventArgs e)
        {
            // Each removal matches a subscription on an object that is not owned by this form.
            // Without these removals, those objects would keep the disposed form alive and go on
            // calling its handlers.
            frmFind.Hidden -= FindFormHidden;
            Config.Cfg.ConfigChanged -= Cfg_ConfigChanged;
            Config.Cfg.QAMRUList.Changed -= MRUList_Changed;
            Config.Cfg.QAToolStripConfig.Modified -= QAToolStripConfig_Modified;
            EventDispatcher.PasswordChanged -= EventDispatcher_PasswordChanged;
        }

        /// <summary>
        /// The server node (root node 3) is tagged NodeKind.DBServer, which ServerNode looks for,
        /// when the server shows its hardware and settings; otherwise it goes.
        /// </summary>
        private void PrepareServerNode()
        {
            // The placeholder is found by its null Tag and the text "Server". Once it is tagged or
            // removed it no longer matches, so a second call returns at once.
            TreeNode node = trvDB.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Tag == null && n.Text == "Server");
            if (node == null)
                return;
            // The node is kept only when connected and when the server supports ServerInfo. Its
            // single child caption gives it an expand button until PopulateServerInfo fills it.
            if (Connected && ServerFeatureEvaluator.Supports(internalSchemaHelper, ServerFeatures.ServerInfo))
            {
                node.Tag = new NodeTag(NodeKind.DBServer, string.Empty);
                // The node is renamed to the host taken from the connection string.
                node.Text = DatabaseUtils.GetConnectionStringHost(connectionString);
                node.ContextMenu = pmnuServer;
                node.Nodes.Clear();
                node.Nodes.Add(ObtainingInfoCaption);
            }
            else
                node.Remove();
        }

        /// <summary>
        /// Chooses the filler by provider: the three Greenplum providers, then ParAccel and
        /// Redshift, and every other provider falls through to the Netezza filler. Returns false
        /// when there is no server node.
        /// </summary>
        private bool PopulateServerInfo()
        {
            if (ServerNode == null)
                return false;
            switch (providerType)
            {
                case DatabaseUtils.DataProviderType.GreenplumNative:
                case DatabaseUtils.DataProviderType.GreenplumOleDb:
                case DatabaseUtils.DataProviderType.GreenplumODBC:
                    return GPPopulateServerInfo();
                case DatabaseUtils.DataProviderType.ParAccelNative:
                case DatabaseUtils.DataProviderType.ParAccelODBC:
                case DatabaseUtils.DataProviderType.Redshift:
                    return PAPopulateServerInfo();
            }
            return PopulateServerInfoNetezza();
        }

        /// <summary>
        /// The timer is disabled before Close, so each time it is enabled it causes a single close
        /// attempt.
        /// </summary>
        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            Close();
        }

        /// <summary>
        /// Shows how long the active tab's running batch has taken. BatchStartTime equal to
        /// DateTime.MinValue means no batch has started. For example, 1 h 2 min 5 s is shown as
        /// 01:02:05. Only the active tab is shown, so after a tab switch the label keeps its last
        /// text until the new tab qualifies.
        /// </summary>
        private void tmrExecTime_Tick(object sender, EventArgs e)
        {
            QueryEditTag tag = ActiveQueryTag;
            if (tag != null && tag.IsExecuting && tag.BatchStartTime != DateTime.MinValue)
            {
                lblQueryTime.Visible = true;
                lblQueryTime.Text = (DateTime.Now - tag.BatchStartTime).ToString(@"hh\:mm\:ss");
            }
        }

        /// <summary>
        /// Rebuilds the extension toolbar whenever the shared toolbar configuration reports a
        /// change.
        /// </summary>
        private void QAToolStripConfig_Modified(object sender, EventArgs e)
        {
            RebuildExtensionToolbar();
        }

        #endregion

        #region Execution

        /// <summary>
        /// The main part of the split button repeats the last execute command chosen, which
        /// ExecuteDefaultAction and mnuExecuteAll store in DefaultItem. Before any choice it runs
        /// the statement at the cursor.
        /// </summary>
        private void btnExecute_ButtonClick(object sender, EventArgs e)
        {
            (btnExecute.DefaultItem ?? mnuExecuteAtCursor).PerformClick();
        }

        /// <summary>Runs the selection, or else the statement the cursor is in (selected first).</summary>
        private void mnuExecuteAtCursor_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            QueryEditTag tag = ActiveQueryTag;
            if (edit == null)
                return;
            // With no selection, only the statement under the cursor is selected and run.
            // Procedure and view tabs skip this and run whole. A tab that has an edit is taken to
            // have a tag here.
            if (SQLEditor.GetSelectionLength(edit) == 0 && !tag.IsSP && !tag.IsView)
                SelectStatementAtCursor(edit);
            ExecuteDefaultAction(false, null, null);
        }

        /// <summary>
        /// Makes execute-at-cursor the button's default again, then runs with the given database
        /// list, responder monitoring and file output, and no trace.
        /// </summary>
        private void ExecuteDefaultAction(bool monitorResponders, List<string> databases, ExecToFileParams execToFile)
        {
            if (ActiveQueryEdit == null)
                return;
            btnExecute.DefaultItem = mnuExecuteAtCursor;
            DoExecute(databases, false, monitorResponders, execToFile, null);
        }

        /// <summary>Runs the whole text, statement by statement.</summary>
        private void mnuExecuteAll_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit == null)
                return;
            // A zero-length selection makes the whole text the input, and the button then
            // remembers run-all as its default.
            SQLEditor.SetSelectionLength(edit, 0);
            btnExecute.DefaultItem = mnuExecuteAll;
            DoExecute(null, false, false);
        }

        private void mnuQueryExecuteAll_Click(object sender, EventArgs e)
        {
            mnuExecuteAll.PerformClick();
        }

        /// <summary>Sends the selection (or all of the text) to the server as one batch.</summary>
        private void mnuExecuteAsSingleBatch_Click(object sender, EventArgs e)
        {
            if (ActiveQueryEdit != null)
                DoExecute(null, true, false);
        }

        /// <summary>Runs the query in every database of the server.</summary>
        private void mnuExecuteInAllDBs_Click(object sender, EventArgs e)
        {
            // Only databases that accept connections are listed. For example, of databases A, B
            // and C where B refuses connections, DoExecute gets ["A", "C"].
            if (ActiveQueryEdit != null && databases != null)
                DoExecute(databases.Where(d => d.AcceptsConnections).Select(d => d.Name).ToList(), false, false);
        }

        /// <summary>Runs the query in the databases picked from the list.</summary>
        private void mnuExecuteInSelectedDBs_Click(object sender, EventArgs e)
        {
            if (ActiveQueryEdit == null || databases == null)
                return;
            // Builds a dialog for this call: a checked list of the databases that accept
            // connections, with the current database (matched ignoring case) checked in advance.
            // Cancel, or OK with nothing checked, runs nothing.
            using (Form frm = new Form())
            {
                CheckedListBox lst = new CheckedListBox { CheckOnClick = true };
                foreach (DatabaseInfo db in databases.Where(d => d.AcceptsConnections))
                    lst.Items.Add(db.Name, string.Compare(db.Name, cbxDatabases.Text, true) == 0);
                DialogLayout.Setup(frm, "Execute in Databases", 320, 360, lst);
                if (frm.ShowDialog(this) == DialogResult.OK && lst.CheckedItems.Count > 0)
                    DoExecute(lst.CheckedItems.Cast<string>().ToList(), false, false);
            }
        }

        /// <summary>Writes the result sets to a delimited file instead of grids.</summary>
        private void mnuExecuteToFile_Click(object sender, EventArgs e)
        {
            if (ActiveQueryEdit == null)
                return;
            // The dialog's Parameters become DoExecute's execToFile argument. Nothing runs if the
            // dialog is cancelled.
            using (frmExecToFileParams frm = new frmExecToFileParams())
                if (frm.ShowDialog(this) == DialogResult.OK)
                    DoExecute(null, false, false, frm.Parameters, null);
        }

        private void mnuQueryExecToFile_Click(object sender, EventArgs e)
        {
            mnuExecuteToFile.PerformClick();
        }

        /// <summary>Runs with logging statements: scripts run before and after the script and each statement.</summary>
        private void mnuExecuteWithLog_Click(object sender, EventArgs e)
        {
            if (ActiveQueryEdit == null)
                return;
            using (Form frm = new Form())
            {
                // Factory for the four identical multiline script boxes.
                Func<TextBox> box = () => new TextBox { Multiline = true, Height = 48, ScrollBars = ScrollBars.Vertical };
                TextBox prolog = box(), epilog = box(), stmtProlog = box(), stmtEpilog = box();
                DialogLayout.Setup(frm, "Execute with Log", 520, 300, DialogLayout.Fields("Before the script:", prolog, "After the script:", epilog,
                    "Before each statement:", stmtProlog, "After each statement:", stmtEpilog));
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return;
                // The trace carries the analyzer's own connection string and provider type with
                // the four scripts as typed.
                ExecWithTraceParams trace = new ExecWithTraceParams
                {
                    ConnectionString = ConnectionString, DBType = providerType, PrologScript = prolog.Text, EpilogScript = epilog.Text,
                    StatementPrologScript = stmtProlog.Text, StatementEpilogScript = stmtEpilog.Text,
                };
                // A trace that reports IsEmpty is passed as null, so the run proceeds as an
                // ordinary execute.
                DoExecute(null, false, false, null, trace.IsEmpty ? null : trace);
            }
        }

        /// <summary>Stops the query running in the current tab: cancels its command, then its thread.</summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Returns when the current tab is not running. Stopping another tab's query needs that
            // tab to be active.
            QueryEditTag tag = ActiveQueryTag;
            if (tag == null || !tag.IsExecuting)
                return;
            // The stop is marked as the user's before anything is interrupted.
            tag.AbortedByUser = true;
            lblStatus.Text = "Aborting...";
            try
            {
                // An error from Cancel is logged and swallowed, so the thread step below still
                // runs.
                IDbCommand cmd = tag.ActiveCommand;
                if (cmd != null)
                    cmd.Cancel();
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            Thread thread = tag.ExecThread;
            // Waits up to 3000 ms on the UI thread for the execution thread to end after the
            // cancel, and aborts it only if it is still alive. A failure to abort is logged.
            if (thread != null && thread.IsAlive && !thread.Join(3000))
            {
                try { thread.Abort(); }
                catch (Exception ex) { Utilities.Log.error(ex); }
            }
        }

        /// <summary>
        /// Selects the statement containing the cursor. The cursor position is clamped to the text
        /// length, and the selection is changed only when the bounds are at or after 0, non-empty
        /// and inside the text. For example, start 10 and length 8 in an 18-character text pass,
        /// because 10 + 8 = 18 ≤ 18.
        /// </summary>
        private void SelectStatementAtCursor(Control edit)
        {
            string text = SQLEditor.GetSelectionOrText(edit, true);
            int pos = Math.Min(SQLEditor.GetCursorPos(edit), text.Length);
            int start, length;
            SqlUtils.GetQueryBoundsAt(text, pos, out start, out length);
            if (start > -1 && length > 0 && start + length <= text.Length)
            {
                SQLEditor.SetSelectionStart(edit, start);
                SQLEditor.SetSelectionLength(edit, length);
            }
        }

        private void mnuQuerySelectFocused_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null)
                SelectStatementAtCursor(edit);
        }

        #endregion

        #region Files, tabs

        private void mnuQueryOpen_Click(object sender, EventArgs e)
        {
            // The filter offers .sql, .txt and all files, and several files may be picked at once.
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "SQL files (*.sql)|*.sql|Text files (*.txt)|*.txt|All files (*.*)|*.*", Multiselect = true })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    OpenFiles(dlg.FileNames);   // schema, query set, UDX and plan files go to the main window
        }

        /// <summary>Saves the query to its file, or asks for one.</summary>
        private void mnuQuerySave_Click(object sender, EventArgs e)
        {
            QueryEditTag tag = ActiveQueryTag;
            if (tag == null)
                return;
            // A query that has never been saved has no file name, so Save turns into Save As.
            if (string.IsNullOrEmpty(tag.FileName))
                mnuQuerySaveAs_Click(sender, e);
            else
                SaveActiveQuery(tag.FileName);
        }

        private void mnuQuerySaveAs_Click(object sender, EventArgs e)
        {
            QueryEditTag tag = ActiveQueryTag;
            if (tag == null)
                return;
            // The suggested name is the trimmed caption plus ".sql", so a caption of "Query 1 "
            // becomes "Query 1.sql". A saved query suggests its current path.
            dlgSave.FileName = string.IsNullOrEmpty(tag.FileName) ? tag.TabCaption.Trim() + ".sql" : tag.FileName;
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
                SaveActiveQuery(dlgSave.FileName);
        }

        private void SaveActiveQuery(string fileName)
        {
            Control edit = ActiveQueryEdit;
            QueryEditTag tag = ActiveQueryTag;
            // IsBeingSaved is true only while the text is written and is reset in finally. If
            // SaveText throws, the rest is skipped, so the tab stays modified and keeps its old
            // name.
            tag.IsBeingSaved = true;
            try
            {
                SQLEditor.SaveText(edit, fileName);
            }
            finally
            {
                tag.IsBeingSaved = false;
            }
            SQLEditor.SetModified(edit, false);
            // When the path changes (compared ignoring case), the tab gets a unique caption from
            // the new file name, with TabFillerString added to the visible text only, and the
            // query set is marked changed.
            if (string.Compare(tag.FileName, fileName, true) != 0)
            {
                tag.FileName = fileName;
                tag.TabCaption = GetUniqueTabName(tabQueries, Path.GetFileName(fileName), ActiveQueryTab);
                ActiveQueryTab.Text = tag.TabCaption + TabFillerString;
                ctlQuerySetTree1.Queries.IsDirty = true;
            }
            lblFileName.Text = Path.GetFileName(fileName);
            lblFileName.ToolTipText = fileName;
            // Adding to the recent-files list raises its Changed event, which this window handles
            // in MRUList_Changed.
            Config.Cfg.QAMRUList.Add(fileName);
            CheckControls();
        }

        /// <summary>Replaces the open tabs with the queries of a query set file.</summary>
        private void mnuQuerySetOpen_Click(object sender, EventArgs e)
        {
            // LoadQuerySet(null) yields the set to open. Nothing changes if it returns null or if
            // CloseAllTabs(null) returns false.
            QuerySet qs = LoadQuerySet(null);
            if (qs == null || !CloseAllTabs(null))
                return;
            // The new set is installed in the tree before the tabs are torn down and rebuilt from
            // it. Its dirty flag is cleared after the reload, and an empty set still gets one tab.
            querySetFileName = qs.FileName;
            ctlQuerySetTree1.Queries = qs;
            CloseAllTabsForReload();
            ReloadQuerySet();
            qs.IsDirty = false;
            if (ActiveQueryEdit == null)
                AddNewTab();
            PopulateTitleBar();
        }

        private void mnuQueryNewTab_Click(object sender, EventArgs e)
        {
            pmnuQueryTabsNewTab_Click(sender, e);
        }

        /// <summary>Choosing the new-tab page opens a new query tab.</summary>
        private void tabQueries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The new-tab page acts as a button: choosing it opens a new query tab and returns
            // early. This is skipped during a reload and before initialization is complete.
            if (tabQueries.SelectedTab == tabNewQuery && !isReloading && isInitialized)
            {
                pmnuQueryTabsNewTab_Click(sender, e);
                return;
            }
            QueryEditTag tag = ActiveQueryTag;
            // The query set tree follows the tab unless ignoreQuerySetIndexChanges suppresses it.
            if (tag != null && !ignoreQuerySetIndexChanges)
                ctlQuerySetTree1.SelectEntry(tag);
            // The status bar shows only the file name and keeps the full path in the tooltip. Both
            // are empty for an unsaved query or when no tab is active.
            lblFileName.Text = tag == null || string.IsNullOrEmpty(tag.FileName) ? string.Empty : Path.GetFileName(tag.FileName);
            lblFileName.ToolTipText = tag == null ? string.Empty : tag.FileName;
            UpdateCursorPosStatus(ActiveQueryEdit);
            CheckControls();
        }

        /// <summary>Copies the full path of the tab's file.</summary>
        private void pmnuQueryTabsShell_Click(object sender, EventArgs e)
        {
            // The menu's Tag holds the tag of the tab the menu was opened on. Nothing is copied
            // for a tab without a file.
            QueryEditTag tag = pmnuQueryTabsShell.Tag as QueryEditTag;
            if (tag != null && !string.IsNullOrEmpty(tag.FileName))
                Utilities.SafeSetClipboardText(tag.FileName);
        }

        private void pmnuResultTabRenameActive_Click(object sender, EventArgs e)
        {
            TabControl results = ActiveResultsTab;
            if (results == null || results.SelectedTab == null)
                return;
            // The dialog starts from the trimmed caption. An empty answer keeps the old caption,
            // and ResultTabFillerString is added back to the new one.
            using (frmQueryValue dlg = new frmQueryValue("Rename Result Tab", "Please specify a new tab caption", results.SelectedTab.Text.Trim(), false, null))
                if (dlg.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(dlg.Value))
                    results.SelectedTab.Text = dlg.Value + ResultTabFillerString;
        }

        #endregion

        #region Editing, view

        /// <summary>
        /// Each edit command checks that the editor can perform it, then calls CheckControls even
        /// when nothing happened.
        /// </summary>
        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null && SQLEditor.CanUndo(edit))
                SQLEditor.Undo(edit);
            CheckControls();
        }

        private void mnuEditRedo_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null && SQLEditor.CanRedo(edit))
                SQLEditor.Redo(edit);
            CheckControls();
        }

        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null && SQLEditor.GetSelectionLength(edit) > 0)
                SQLEditor.CutText(edit);
            CheckControls();
        }

        /// <summary>Copies the editor's selection, the grid's cells, or the selected tree node's name.</summary>
        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            CopyFocused(false);
        }

        private void mnuEditCopyWithHeaders_Click(object sender, EventArgs e)
        {
            CopyFocused(true);
        }

        /// <summary>
        /// Picks the source in order. A plain copy from a focused editor with a selection wins.
        /// Next comes the grid, when it has focus or was the last focused control; copy with
        /// headers always goes to the grid if there is one. Then the focused tree node's text, or
        /// its caption. Last, the editor's selection even without focus. For example, copy with
        /// headers while typing in the editor still copies the grid.
        /// </summary>
        private void CopyFocused(bool withHeaders)
        {
            Control edit = ActiveQueryEdit;
            Control grid = ActiveResultsGrid;
            bool fromGrid = grid != null && (grid.ContainsFocus || lastFocused == grid);
            if (!withHeaders && edit != null && edit.Focused && SQLEditor.GetSelectionLength(edit) > 0)
                SQLEditor.CopyText(edit);
            else if (grid != null && (fromGrid || withHeaders))
                GridUtils.CopyGridData(this, grid, withHeaders);
            else if (trvDB.Focused && trvDB.SelectedNode != null)
                Utilities.SafeSetClipboardText(GetTextFromNode(trvDB.SelectedNode) ?? trvDB.SelectedNode.Text);
            else if (edit != null && SQLEditor.GetSelectionLength(edit) > 0)
                SQLEditor.CopyText(edit);
        }

        private void pmnuGridExport_Click(object sender, EventArgs e)
        {
            Control grid = ActiveResultsGrid;
            if (grid == null)
                return;
            // The filter index is not used later: ExportResults decides by extension, so a name
            // typed as .csv under the Excel filter is written as CSV.
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv|MS Excel Files|*.xls", FileName = "results.csv" })
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    ExportResults(dlg.FileName);
        }

        private void pmnuGridOpenInExcel_Click(object sender, EventArgs e)
        {
            GridUtils.OpenInExcel(ActiveResultsGrid, this);
        }

        /// <summary>Writes the active result grid to a file: an Excel workbook for .xls/.xlsx, else CSV.</summary>
        private void ExportResults(string fileName)
        {
            Control grid = ActiveResultsGrid;
            // Lowercased so that "Data.XLS" gives ".xls". Both .xls and .xlsx go to Excel, and
            // every other extension, including none, goes to CSV.
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".xlsx" || ext == ".xls")
                GridUtils.ExportToExcel(grid, fileName, this);
            else
                GridUtils.ExportToCsv(grid, fileName, this);
        }

        /// <summary>Replaces the snippet trigger word before the cursor with the snippet's text.</summary>
        private void mnuQuerySnippet_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit == null || SQLEditor.IsReadOnly(edit))
                return;
            int start;
            // Returns the word before the cursor and sets start to its offset. Triggers are looked
            // up in the snippets configured for the current provider, ignoring case.
            string word = SQLEditor.GetCurrentWord(edit, out start);
            CodeSnippets snippets = Config.Cfg.GetCodeSnippets(providerType);
            CodeSnippetInfo snippet = string.IsNullOrEmpty(word) || snippets == null ? null :
                snippets.FirstOrDefault(s => string.Compare(s.Trigger, word, true) == 0);
            if (snippet == null)
                return;
            // The trigger word is selected and replaced, so the snippet takes exactly the word's
            // place.
            SQLEditor.SetSelectionStart(edit, start);
            SQLEditor.SetSelectionLength(edit, word.Length);
            SQLEditor.ReplaceSelection(edit, snippet.Text);
            // The caret goes to CaretPosition inside the snippet, clamped to the range from 0 to
            // the snippet's length. With start 20 and a 30-character snippet, CaretPosition 7
            // gives 27, 50 gives 50 and -1 gives 20.
            SQLEditor.SetSelectionStart(edit, start + Math.Max(0, Math.Min(snippet.CaretPosition, snippet.Text.Length)));
            SQLEditor.SetSelectionLength(edit, 0);
        }

        private void mnuQueryWordWrap_Click(object sender, EventArgs e)
        {
            // Toggles the item, stores the setting and applies it to every open query editor.
            mnuQueryWordWrap.Checked = !mnuQueryWordWrap.Checked;
            Config.Cfg.QAWordWrap = mnuQueryWordWrap.Checked;
            foreach (Control edit in GetAllQueryEdit())
                SQLEditor.SetWordWrap(edit, mnuQueryWordWrap.Checked);
        }

        private void mnuQueryGotoTree_Click(object sender, EventArgs e)
        {
            // The tree panel is expanded before focusing, since a collapsed panel's tree cannot
            // take focus.
            splitContainer2.Panel1Collapsed = false;
            tabTree.SelectedTab = pageObjectTree;
            trvDB.Focus();
        }

        private void mnuQueryGotoQuery_Click(object sender, EventArgs e)
        {
            Control edit = ActiveQueryEdit;
            if (edit != null)
                edit.FocusControl();
        }

        private void mnuQueryGotoResults_Click(object sender, EventArgs e)
        {
            Control grid = ActiveResultsGrid;
            if (grid != null)
                grid.Focus();
            else if (ActiveResultsTab != null)
                ActiveResultsTab.Focus();
        }

        /// <summary>Clears the results of the current tab.</summary>
        private void mnuResultsClear_Click(object sender, EventArgs e)
        {
            // Results are left alone while the current tab is executing. CheckControls still runs.
            if (!IsExecutingCurrentTab)
                ClearResults(true);
            CheckControls();
        }

        /// <summary>Shows results page n (the item's position under Go to).</summary>
        private void mnuResultsGoto0_Click(object sender, EventArgs e)
        {
            // Shared by the Go to items: the item's position in the drop-down picks the page, so
            // the third item selects page index 2. A position at or past the page count does
            // nothing.
            int index = mnuResultsGoto.DropDownItems.IndexOf(sender as ToolStripItem);
            TabControl results = ActiveResultsTab;
            if (results != null && index >= 0 && index < results.TabCount)
            {
                results.SelectedIndex = index;
                mnuQueryGotoResults_Click(sender, e);
            }
        }

        private void pmnuViewEntitySchema_Click(object sender, EventArgs e)
        {
            // The stored value is the item's Checked state when the click arrives. The tree is
            // rebuilt only when connected.
            Config.Cfg.QAShowSchema = pmnuViewEntitySchema.Checked;
            RefreshDatabaseTree();
        }

        private void mnuViewGroupBySchema_Click(object sender, EventArgs e)
        {
            Config.Cfg.QAGroupBySchema = mnuViewGroupBySchema.Checked;
            RefreshDatabaseTree();
        }

        private void pmnuViewQuotedIdentifiers_Click(object sender, EventArgs e)
        {
            // Only stored; the tree is not refreshed here.
            Config.Cfg.QAUseQuotedIDs = pmnuViewQuotedIdentifiers.Checked;
        }

        private void pmnuViewFiltersNone_Click(object sender, EventArgs e)
        {
            // None unchecks every filter in the Select list, checks itself, clears the active
            // filter and reapplies, so the tree shows all objects.
            foreach (ToolStripMenuItem item in pmnuViewFiltersSelect.DropDownItems)
                item.Checked = false;
            pmnuViewFiltersNone.Checked = true;
            activeEntityFilter = null;
            ApplyCurrentFilter();
        }

        private void RefreshDatabaseTree()
        {
            // Without a connection there is nothing to reload, and the setting takes effect on the
            // next population.
            if (Connected)
                PopulateDatabases(false);
        }

        private void mnuHelpSQLReference_Click(object sender, EventArgs e)
        {
            // Opens the configured help file through the shell. If the file is not set or does not
            // exist, nothing happens.
            if (!string.IsNullOrEmpty(Config.Cfg.SQLHelpFile) && File.Exists(Config.Cfg.SQLHelpFile))
                Process.Start(Config.Cfg.SQLHelpFile);
        }

        #endregion

        #region Tree

        private void trvDB_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Schema nodes, and database nodes that still need data when grouping by schema, are
            // filled by PopulateSchemas. If it fails, the expand is cancelled and the node stays
            // collapsed. A database node that is already filled falls through to BeforeNodeExpand.
            if (e.Node.Tag is SchemaNodeTag || (e.Node.Tag is DBNodeTag && GroupBySchema && NodeNeedsData(e.Node)))
            {
                if (NodeNeedsData(e.Node) && !PopulateSchemas(e.Node))
                    e.Cancel = true;
                return;
            }
            BeforeNodeExpand(e);
        }

        private void trvDB_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CheckControls();
        }

        /// <summary>A double click on an object puts its name into the query.</summary>
        private void trvDB_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            Control edit = ActiveQueryEdit;
            // Inserts only for a left double click into a writable editor, and only on a
            // NodeTag-tagged node without children. The text replaces the selection and focus
            // returns to the editor.
            if (e.Button != MouseButtons.Left || edit == null || SQLEditor.IsReadOnly(edit) || !(e.Node.Tag is NodeTag) || e.Node.Nodes.Count > 0)
                return;
            string text = GetTextFromNode(e.Node);
            if (!string.IsNullOrEmpty(text))
            {
                SQLEditor.ReplaceSelection(edit, text);
                edit.FocusControl();
            }
        }

        private void pmnuColumnEditComment_Click(object sender, EventArgs e)
        {
            // Column comments are edited by the table comment handler.
            pmnuTableEditComment_Click(sender, e);
        }

        private void pmnuDatabaseScriptDB_Click(object sender, EventArgs e)
        {
            DoScriptDB(null);
        }

        /// <summary>Opens the script DB window on the selected database; with IDs, on those objects only.</summary>
        private void DoScriptDB(List<long> objectIDs)
        {
            // The database comes from the selected node's database node. Otherwise it is the one
            // named in cbxDatabases, matched case-sensitively. With neither, nothing opens.
            TreeNode dbNode = trvDB.SelectedNode == null ? null : GetDbNode(trvDB.SelectedNode);
            DBNodeTag t = dbNode == null ? null : dbNode.Tag as DBNodeTag;
            DatabaseInfo db = t != null ? new DatabaseInfo(t.id, t.Owner, t.Schema, t.Name, t.description, t.collation, t.charset)
                : (databases == null ? null : databases.FirstOrDefault(d => d.Name == cbxDatabases.Text));
            if (db == null)
                return;
            // The window gets a connection string for that database plus the script settings. It
            // is shown without a modal loop under the same MDI parent and is not disposed here.
            frmScriptDB frm = new frmScriptDB(GetConnectionString(db.Name), db, Config.Cfg.QueryTimeout, UseSchemaInScript, UseQuotedIdentifiers,
                IsLowerCaseServer, IsCaseSensitiveServer, objectIDs);
            frm.MdiParent = MdiParent;
            frm.Show();
        }

        private void pmnuGridColumn_Opening(object sender, GridUtils.MyGridColumnMenuOpeningEventArgs e)
        {
            // Runs the grid menu's Opening handler against pmnuGrid with a new CancelEventArgs,
            // whose Cancel is not read afterwards.
            pmnuGrid_Opening(pmnuGrid, new System.ComponentModel.CancelEventArgs());
        }

        /// <summary>Opens the data import form of the server on the selected table, or the database.</summary>
        private void mnuToolsDataUpload_Click(object sender, EventArgs e)
        {
            // Either tag may be null. Without a database node the analyzer's own connection string
            // is used, and without a table only the database, or nothing, is passed.
            TreeNode dbNode = trvDB.SelectedNode == null ? null : GetDbNode(trvDB.SelectedNode);
            DBNodeTag dbTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
            TableNodeTag tableTag = trvDB.SelectedNode == null ? null : GetParentObjectTag(trvDB.SelectedNode) as TableNodeTag;
            string connStr = dbTag == null ? ConnectionString : GetConnectionString(dbTag.Name);
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
            {
                DatabaseInfo db = dbTag == null ? null : new DatabaseInfo(dbTag.id, dbTag.Owner, dbTag.Schema, dbTag.Name, dbTag.description, dbTag.collation, dbTag.charset);
                DBObjectInfo table = tableTag == null ? null : new DBObjectInfo(tableTag.id, tableTag.Owner, tableTag.Schema, tableTag.Name, tableTag.description);
                List<ColumnInfo> columns = null;
                // Columns are loaded only for a table. The id is passed by ref, so the lookup may
                // update tableTag.id.
                if (tableTag != null)
                    columns = sh.GetColumnsSingleTable(ref tableTag.id, tableTag.Schema, tableTag.Name, Version, tableTag.kind);
                // The form receives the connection string, not the helper, which is disposed when
                // the using block ends after the form is shown. A null form means the server
                // offers no import form.
                Form f = sh.GetDataImportForm(connStr, db, table, IsLowerCaseServer, IsCaseSensitiveServer, columns);
                if (f == null)
                    NotImplementedOrSupported();
                else
                {
                    f.MdiParent = MdiParent;
                    f.Show();
                }
            }
        }

        /// <summary>INSERT statements of the selected table's rows (up to the result set limit), in a new tab.</summary>
        private void pmnuTableGenerateInserts_Click(object sender, EventArgs e)
        {
            // Reads every row of the table. QAResultSetLimit caps the number of INSERTs, and a
            // limit of 0 or less means no cap. With limit 2, rows 1 and 2 pass (0<2, 1<2) and the
            // third Read fails the 2<2 test, so two statements are written.
            TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
            TableNodeTag tag = GetParentObjectTag(trvDB.SelectedNode) as TableNodeTag;
            if (dbNode == null || tag == null)
                return;
            string table = tag.GetQualifiedName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
            StringBuilder sb = new StringBuilder();
            Cursor = Cursors.WaitCursor;
            try
            {
                // The selected database node is taken to carry a DBNodeTag.
                using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString((dbNode.Tag as DBNodeTag).Name)))
                using (IDataReader reader = sh.DataProvider.ExecuteReader("SELECT * FROM " + table))
                {
                    // Column names are quoted once, using the quoting and case settings, and
                    // reused for every row.
                    string columns = string.Join(", ", Enumerable.Range(0, reader.FieldCount).Select(i => SqlUtils.GetQuotedIdentifier(reader.GetName(i), UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)));
                    int limit = Config.Cfg.QAResultSetLimit, count = 0;
                    while (reader.Read() && (limit <= 0 || count++ < limit))
                        sb.AppendFormat("INSERT INTO {0} ({1}) VALUES ({2});", table, columns,
                            string.Join(", ", Enumerable.Range(0, reader.FieldCount).Select(i => SqlLiteral(reader.GetValue(i))))).AppendLine();
                }
            }
            catch (Exception ex)
            {
                // On error the message is shown and no tab is opened, even if some rows were
                // already read. The cursor is restored in finally.
                Utilities.Log.error(ex);
                Utilities.ShowError("Error generating inserts", ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // The inserts open in a new plain tab titled with the table name plus " inserts".
            AddNewTab(tag.Name + " inserts", -1, false, false);
            SQLEditor.SetText(ActiveQueryEdit, sb.ToString());
        }

        /// <summary>
        /// Order matters: bool and DateTime are IConvertible too, so they are tested first.
        /// Otherwise a bool would print as True and a date would print unquoted.
        /// </summary>
        private static string SqlLiteral(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is bool) return (bool)value ? "TRUE" : "FALSE";
            // Formatted in the invariant culture with up to seven fraction digits; trailing zero
            // digits are dropped, so a whole second ends at ss.
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
            // Bytes become uppercase hex without dashes in quotes, so { 0x0A, 0xFF } gives '0AFF'.
            if (value is byte[]) return "'" + BitConverter.ToString((byte[])value).Replace("-", string.Empty) + "'";
            // Numbers and other convertible values print unquoted in the invariant culture, so 1.5
            // stays 1.5 under any locale. Strings, chars and non-convertible values such as Guid
            // are quoted after SqlUtils.DoubleStringQuotes.
            if (value is IConvertible && !(value is string) && !(value is char))
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return "'" + SqlUtils.DoubleStringQuotes(Convert.ToString(value, CultureInfo.InvariantCulture)) + "'";
        }

        /// <summary>Picks the table's organizing columns and scripts the table's rebuild with them.</summary>
        private void pmnuTableChangeOrganizeOn_Click(object sender, EventArgs e)
        {
            // Takes the selected table and its database node, and does nothing unless both are
            // found.
            TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
            TableNodeTag tag = GetParentObjectTag(trvDB.SelectedNode) as TableNodeTag;
            if (dbNode == null || tag == null)
                return;
            DBNodeTag dbTag = dbNode.Tag as DBNodeTag;
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbTag.Name)))
            {
                // Columns are loaded through the same helper that the dialog and the script use.
                // The id is passed by ref.
                List<ColumnInfo> columns = sh.GetColumnsSingleTable(ref tag.id, tag.Schema, tag.Name, Version, tag.kind);
                using (frmChangeDistribution frm = new frmChangeDistribution(tag.Name, columns, false, sh))
                {
                    // Cancel ends here. The dialog is disposed before the script is built, and the
                    // script gets the same columns list the dialog received.
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        return;
                }
                DBObjectInfo table = new DBObjectInfo(tag.id, tag.Owner, tag.Schema, tag.Name, tag.description);
                // Redistribute is true and orderBy is null, so the redistribute script is built.
                // An empty script opens no tab.
                string script = DoGetRepopulateTableScript(dbTag, tag, table, sh, columns, null, true);
                if (!string.IsNullOrEmpty(script))
                {
                    AddNewTab(tag.Name, -1, false, false);
                    SQLEditor.SetText(ActiveQueryEdit, script);
                }
            }
        }

        #endregion

        #region Object scripts

        /// <summary>Whether the selection is an object folder (its objects are scripted together) rather than one object.</summary>
        private bool FolderSelected
        {
            get
            {
                // A folder is a node whose kind is listed in DatabaseFolders. A node with no
                // NodeTag counts as an object.
                NodeTag tag = trvDB.SelectedNode == null ? null : trvDB.SelectedNode.Tag as NodeTag;
                return tag != null && Array.IndexOf(DatabaseFolders, tag.kind) >= 0;
            }
        }

        /// <summary>The DDL of the selected object (or folder) to the clipboard.</summary>
        private void pmnuObjectScriptDDLToClip_Click(object sender, EventArgs e)
        {
            // Folders go to the entity handler; an object's DDL is built without DROP. A null or
            // empty result leaves the clipboard untouched.
            if (FolderSelected) { pmnuEntitiesScriptDDLToClip_Click(sender, e); return; }
            string ddl = GetDDL(false);
            if (!string.IsNullOrEmpty(ddl))
                Utilities.SafeSetClipboardText(ddl);
        }

        /// <summary>The DDL of the selected object (or folder) into the query, at the cursor.</summary>
        private void pmnuObjectScriptDDLToQuery_Click(object sender, EventArgs e)
        {
            if (FolderSelected) { pmnuEntitiesScriptDDLToQuery_Click(sender, e); return; }
            Control edit = ActiveQueryEdit;
            // Read-only editors are refused before any script is built.
            if (edit == null || SQLEditor.IsReadOnly(edit))
                return;
            string ddl = GetDDL(false);
            if (!string.IsNullOrEmpty(ddl))
                SQLEditor.ReplaceSelection(edit, ddl);
        }

        /// <summary>The DDL of the selected object (or folder) in a new tab named after it.</summary>
        private void pmnuObjectScriptDDLToQueryNew_Click(object sender, EventArgs e)
        {
            if (FolderSelected) { pmnuEntitiesScriptDDLToQueryNew_Click(sender, e); return; }
            // The tag is non-null past the DDL check, because GetDDL returns text only when it
            // finds the same tag.
            NodeTag tag = trvDB.SelectedNode == null ? null : GetParentObjectTag(trvDB.SelectedNode);
            string ddl = GetDDL(false);
            if (string.IsNullOrEmpty(ddl))
                return;
            // The tab's icon and its procedure or view flags follow the object's tag.
            // Execute-at-cursor checks these flags, so such a tab runs as a whole.
            bool isSP = tag is SPNodeTag, isView = tag is ViewNodeTag;
            AddNewTab(tag.Name, GetTabImageIndex(isSP, isView), isSP, isView);
            SQLEditor.ReplaceSelection(ActiveQueryEdit, ddl);
            // The caret is moved to the top and the modified flag is cleared, so a freshly
            // scripted object does not count as unsaved.
            SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
            SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
            SQLEditor.SetModified(ActiveQueryEdit, false);
        }

        /// <summary>The script that rebuilds a table (ordered by orderBy, or re-distributed/organized as its columns say).</summary>
        private string DoGetRepopulateTableScript(DBNodeTag dbNodeTag, TableNodeTag tableNodeTag, DBObjectInfo table, ISchemaHelper sh,
            List<ColumnInfo> columns, List<ColumnInfo> orderBy, bool redistribute)
        {
            // Each lookup returns a dictionary keyed by table id, and Single picks this table's
            // entry, or an empty list when it has none.
            long id = tableNodeTag.id, dbID = dbNodeTag.id;
            List<PKColumnInfo> pk = Single(sh.GetPrimaryKeyColumns(id, dbID, Version), id);
            List<FKInfo> fk = Single(sh.GetForeignKeys(id, dbID, Version), id);
            List<UKColumnsInfo> uk = Single(sh.GetUniqueKeyColumns(id, dbID, Version), id);
            List<IndexInfo> indexes = Single(sh.GetIndexes(id, dbID, Version), id);
            List<CheckConstraintInfo> checks = Single(sh.GetCheckConstraints(id, dbID, Version), id);
            List<TriggerInfo> triggers = Single(sh.GetTriggers(id, dbID, true, Version), id);
            // redistribute chooses between the redistribute script and the repopulate script. Both
            // take the same inputs, with orderBy possibly null.
            return redistribute
                ? sh.GetRedistributeTableScript(table, columns, pk, fk, uk, indexes, checks, triggers, orderBy, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)
                : sh.GetRepopulateTableScript(table, columns, pk, fk, uk, indexes, checks, triggers, orderBy, UseSchemaInScript, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
        }

        /// <summary>
        /// Returns the list for id, or a new empty list when the dictionary is null or lacks the
        /// key, so scripting calls never receive null.
        /// </summary>
        private static List<T> Single<T>(Dictionary<long, List<T>> all, long id)
        {
            List<T> list;
            return all != null && all.TryGetValue(id, out list) ? list : new List<T>();
        }

        /// <summary>
        /// The DDL of the selected object (table, view, procedure or function, UDF, aggregate,
        /// sequence, synonym); with withDrop, preceded by its DROP.
        /// </summary>
        private string GetDDL(bool withDrop)
        {
            // Returns null when the selection has no database node or object tag. Each call opens
            // its own helper on the database's connection string.
            TreeNode dbNode = trvDB.SelectedNode == null ? null : GetDbNode(trvDB.SelectedNode);
            NodeTag tag = trvDB.SelectedNode == null ? null : GetParentObjectTag(trvDB.SelectedNode);
            if (dbNode == null || tag == null)
                return null;
            DBNodeTag dbTag = dbNode.Tag as DBNodeTag;
            // The script settings are copied once, so every part of the DDL uses the same values.
            bool owner = UseSchemaInScript, quoted = UseQuotedIdentifiers, lower = IsLowerCaseServer, cs = IsCaseSensitiveServer;
            Cursor = Cursors.WaitCursor;
            try
            {
                using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbTag.Name)))
                {
                    string ddl = null;
                    if (tag is ViewNodeTag)
                    {
                        ViewNodeTag v = (ViewNodeTag)tag;
                        bool big;
                        DBObjectInfo info = new DBObjectInfo(v.id, v.Owner, v.Schema, v.Name, v.description);
                        // Materialized views and plain views use different definition queries and
                        // DDL builders.
                        if (v.kind == NodeKind.MaterializedView)
                            ddl = sh.GetMaterializedViewDDL(info, sh.GetMaterializedViewDefinition(v.id, dbTag.id, out big), owner, quoted, true, lower, cs);
                        else
                            ddl = sh.GetViewDDL(info, sh.GetViewDefinition(v.id, dbTag.id, out big), null, null, owner, quoted, true, lower, cs);
                    }
                    else if (tag is SynonymNodeTag)
                        ddl = sh.GetSynonymDDL(sh.GetSynonym(((SynonymNodeTag)tag).id, dbTag.id, Version), owner, quoted, true, lower, cs);
                    else if (tag is TableNodeTag)
                    {
                        TableNodeTag t = (TableNodeTag)tag;
                        // The id is passed by ref, so an update from the column lookup reaches the
                        // key and constraint lookups below, which run after it.
                        List<ColumnInfo> columns = sh.GetColumnsSingleTable(ref t.id, t.Schema, t.Name, Version, t.kind);
                        DBObjectInfo info = new DBObjectInfo(t.id, t.Owner, t.Schema, t.Name, t.description);
                        ddl = sh.GetTableDDL(info, columns, Single(sh.GetPrimaryKeyColumns(t.id, dbTag.id, Version), t.id),
                            Single(sh.GetForeignKeys(t.id, dbTag.id, Version), t.id), Single(sh.GetUniqueKeyColumns(t.id, dbTag.id, Version), t.id),
                            Single(sh.GetIndexes(t.id, dbTag.id, Version), t.id), Single(sh.GetCheckConstraints(t.id, dbTag.id, Version), t.id),
                            Single(sh.GetTriggers(t.id, dbTag.id, true, Version), t.id), owner, quoted, true, lower, cs);
                        // The sequences its columns own (a serial column's) come first, as Script DB writes them before the tables
                        if (ServerFeatureEvaluator.Supports(sh, ServerFeatures.Sequences))
                        {
                            List<SequenceInfo> sequences = sh.GetSequences(dbTag.id, Version);
                            // Details are filled for all of the database's sequences; only those
                            // whose owning table's name and schema equal this table's are kept.
                            // Their DDL is placed before the table's.
                            sh.GetSequenceDetails(sequences, Version);
                            ddl = string.Concat(sequences.Where(q => q.DependsOnTable == t.Name && q.DependsOnSchema == t.Schema)
                                .Select(q => sh.GetSequenceDDL(q, owner, quoted, true, lower, cs))) + ddl;
                        }
                        // With withDrop, the table gets a DROP TABLE line in front, which
                        // therefore also comes before any sequence DDL.
                        if (withDrop)
                            ddl = string.Format("DROP TABLE {0};{1}{2}", info.GetQualifiedName(quoted, lower, cs), Environment.NewLine, ddl);
                    }
                    else if (tag is AggregateNodeTag)
                    {
                        AggregateInfo uda = sh.GetAggregateDefinition(((AggregateNodeTag)tag).id, dbTag.id, true, Version);
                        // With withDrop, the drop statement comes first and then a newline,
                        // followed by the create statement. Procedures and functions below follow
                        // the same pattern.
                        ddl = (withDrop ? sh.GetDropUDADDL(uda, quoted, lower, cs) + Environment.NewLine : string.Empty) + sh.GetUDADDL(uda, owner, quoted, true, lower, cs);
                    }
                    else if (tag is UDFNodeTag)
                    {
                        UDFInfo udf = sh.GetUDFDefinition(((UDFNodeTag)tag).id, dbTag.id, true, Version);
                        ddl = (withDrop ? sh.GetDropUDFDDL(udf, quoted, lower, cs) + Environment.NewLine : string.Empty) + sh.GetUDFDDL(udf, owner, quoted, true, lower, cs);
                    }
                    else if (tag is SPNodeTag)
                    {
                        SPNodeTag s = (SPNodeTag)tag;
                        ProcedureInfo big, sp;
                        // Scalar and table functions have their own lookups; every other kind is
                        // treated as a stored procedure. Where the main result is null, the object
                        // returned through big is used.
                        switch (s.kind)
                        {
                            case NodeKind.ScalarFunction:
                                sp = sh.GetScalarFunction(s.id, dbTag.id, out big) ?? big;
                                ddl = (withDrop ? sh.GetDropScalarFunctionDDL(sp, quoted, lower, cs) + Environment.NewLine : string.Empty) + sh.GetScalarFunctionDDL(sp, owner, quoted, true, lower, cs);
                                break;
                            case NodeKind.TableFunction:
                                sp = sh.GetTableFunction(s.id, dbTag.id, out big) ?? big;
                                ddl = (withDrop ? sh.GetDropTableFunctionDDL(sp, quoted, lower, cs) + Environment.NewLine : string.Empty) + sh.GetTableFunctionDDL(sp, owner, quoted, true, lower, cs);
                                break;
                            default:
                                sp = sh.GetSPDefinition(s.id, dbTag.id, out big) ?? big;
                                ddl = (withDrop ? sh.GetDropSPDDL(sp, quoted, lower, cs) + Environment.NewLine : string.Empty) + sh.GetSPDDL(sp, owner, quoted, true, lower, cs);
                                break;
                        }
                    }
                    else if (tag is SequenceNodeTag)
                    {
                        // The sequence is found by ID in the database's list, and details are
                        // fetched for it alone. If it is not found, the DDL stays null.
                        long id = ((SequenceNodeTag)tag).id;
                        List<SequenceInfo> seqs = sh.GetSequences(dbTag.id, Version);
                        SequenceInfo seq = seqs == null ? null : seqs.FirstOrDefault(q => q.ID == id);
                        if (seq != null)
                        {
                            sh.GetSequenceDetails(new List<SequenceInfo> { seq }, Version);
                            ddl = sh.GetSequenceDDL(seq, owner, quoted, true, lower, cs);
                        }
                    }
                    // A tag of any other type leaves the DDL null.
                    return ddl;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown and give null. The wait cursor is restored in
                // finally on every path.
                Utilities.Log.error(ex);
                Utilities.ShowError("Error scripting the object", ex.Message);
                return null;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>A statement of the given kind for the selected object (its DROP, for now).</summary>
        private string GetScript(SqlStatementKind kind)
        {
            NodeTag tag = trvDB.SelectedNode == null ? null : GetParentObjectTag(trvDB.SelectedNode);
            // Only Drop is produced; any other kind, or no selected object, gives null.
            if (tag == null || kind != SqlStatementKind.Drop)
                return null;
            string what;
            switch (tag.kind)
            {
                // Table, view, sequence and synonym kinds map to a keyword, and the statement is
                // built from the qualified name.
                case NodeKind.Table: case NodeKind.SystemTable: case NodeKind.ManagementTable: what = "TABLE"; break;
                case NodeKind.ExternalTable: what = "EXTERNAL TABLE"; break;
                case NodeKind.View: case NodeKind.SystemView: case NodeKind.ManagementView: what = "VIEW"; break;
                case NodeKind.MaterializedView: what = "MATERIALIZED VIEW"; break;
                case NodeKind.Sequence: what = "SEQUENCE"; break;
                case NodeKind.Synonym: what = "SYNONYM"; break;
                default:
                    // Other kinds take the first statement of their DDL with drop. For a procedure
                    // scripted as "DROP ...;" followed by "CREATE ...", parts[0] is the DROP. An
                    // empty script or no statements gives null.
                    string ddl = GetDDL(true);
                    if (string.IsNullOrEmpty(ddl))
                        return null;
                    // The drop statement of a procedure or function is the first one of its DDL with drop
                    string[] parts = SqlUtils.SplitSQLStatement(ddl);
                    return parts.Length > 0 ? parts[0] : null;
            }
            // The name uses the quoting and case settings, so a view comes out as DROP VIEW
            // followed by its qualified name.
            return string.Format("DROP {0} {1}", what, tag.GetQualifiedName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer));
        }

        #endregion
    }
}
