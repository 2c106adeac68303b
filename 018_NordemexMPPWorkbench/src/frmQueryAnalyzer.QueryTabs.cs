/*
 * Handles the query analyzer form's menu, tab, focus and comment-editing events. Edit commands
 * work on the active query tab's editor, and find also falls back to whichever control on the form
 * has focus. The query options dialog copies settings to and from the active tab's QueryEditTag.
 * Query tabs are paired with entries in ctlQuerySetTree1.Queries, so moving, closing or reloading
 * a tab removes the matching entry and disposes its tag. Focus handling records the last focused
 * control in lastFocused, and tmrFocus restores it after activation while ingoreFocusChanges
 * suppresses recording in between.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer: Form
    {
        #region menus

        /// <summary>
        /// Pastes into the active query editor only when that editor has focus and the clipboard
        /// holds text; in any other case this handler does nothing.
        /// </summary>
        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            var edit = ActiveQueryEdit;
            var hasClipboard = false;
            try
            {
                // Clipboard access can throw, for example when the clipboard cannot be opened, so
                // a failure here is swallowed and treated as no text being available.
                hasClipboard = Clipboard.ContainsText();
            }
            catch {}
            if (null!=edit && edit.Focused)
            {
                if (hasClipboard)
                {
                    try
                    {
                        // A failure during the paste itself is logged and reported in a message
                        // box owned by the MDI parent.
                        edit.PasteText();                        
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message, "Error accessing clipboard", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            return;
        }
        /// <summary>
        /// Opens the find dialog for the active query editor if it has focus; otherwise it targets
        /// whatever control holds focus on this form, but only if IsEditBox accepts it.
        /// </summary>
        private void mnuEditFind_Click(object sender, EventArgs e)
        {
        	var edit = ActiveQueryEdit;
			if (null==edit || !edit.Focused)
			{
				edit = Win32.GetFocusedControl(this);
			}
            if (edit.IsEditBox())
                frmFind.ShowFind(this, edit);
            return;
        }

        /// <summary>
        /// Repeats the last search, choosing its target editor the same way as mnuEditFind_Click,
        /// then refreshes control state through CheckControls.
        /// </summary>
        private void mnuEditFindAgain_Click(object sender, EventArgs e)
        {
        	var edit = ActiveQueryEdit;
			if (null==edit || !edit.Focused)
			{
				edit = Win32.GetFocusedControl(this);
			}
			if (edit.IsEditBox())
				frmFind.FindAgain(this, edit);
			CheckControls();
        }

        /// <summary>
        /// Replace is offered only for the active query editor while it is focused, unlike find,
        /// which also accepts other focused edit boxes.
        /// </summary>
        private void mnuEditReplace_Click(object sender, EventArgs e)
        {
            var edit = ActiveQueryEdit;
            if (null!=edit && edit.Focused)
                frmFind.ShowReplace(this, edit);
			CheckControls();
        }

        /// <summary>
        /// DoConnect runs first and the handler returns if that leaves the form unconnected, so the
        /// dialog is only shown while connected; the dialog is created with the tab's provider
        /// type.
        /// </summary>
        private void mnuQueryOptions_Click(object sender, EventArgs e)
        {
            DoConnect();
            if (!Connected)
            {
                return;
            }
            
            QueryEditTag tag = ActiveQueryTag;
			using (frmQueryOptions options = new frmQueryOptions(tag.ProviderType))
			{
				options.QueryTimeout = tag.QueryTimeout;
				options.PreExecuteSQL = tag.PreExecuteSQL;
				options.EnableSyntaxHilite = tag.EnableSyntaxHilite;
				// IsSP takes precedence over IsView when the two flags are mapped to one
				// ScriptType; for example, a tag with both flags set is shown as SP.
				options.QueryKind = tag.IsSP ? frmQueryOptions.ScriptType.SP : (tag.IsView ? frmQueryOptions.ScriptType.View : frmQueryOptions.ScriptType.SQL);
				options.EnableAutocomplete = tag.EnableAutocomplete;
				options.EnableParameters = tag.EnableParameters;
				options.OverrideRowLimit = tag.OverrideDefaultRowLimit;
				options.RowLimit = tag.RowLimit;
				if (options.ShowDialog(this) == DialogResult.OK)
				{
					tag.QueryTimeout = options.QueryTimeout;
					tag.PreExecuteSQL = options.PreExecuteSQL;
					// Syntax highlighting is reapplied to the editor only when the setting
					// actually changes, passing the form's providerType field.
					if (tag.EnableSyntaxHilite != options.EnableSyntaxHilite)
					{
						tag.EnableSyntaxHilite = options.EnableSyntaxHilite;
						ActiveQueryEdit.EnableSyntaxHilite(tag.EnableSyntaxHilite, providerType);
					}
					tag.EnableAutocomplete = options.EnableAutocomplete;
					tag.EnableParameters = options.EnableParameters;
					// The chosen script kind is written back as a pair of flags, so at most one of
					// IsSP and IsView is true after OK.
					switch (options.QueryKind)
					{
						case frmQueryOptions.ScriptType.SP:
							tag.IsSP = true;
							tag.IsView = false;
							break;
						case frmQueryOptions.ScriptType.View:
							tag.IsSP = false;
							tag.IsView = true;
							break;
						default:
							tag.IsSP = false;
							tag.IsView = false;
							break;
					}
					tag.OverrideDefaultRowLimit = options.OverrideRowLimit;
					tag.RowLimit = options.RowLimit;
					CheckControls();
				}
			}
        }
        /// <summary>
        /// Cancels the SQL context menu when there is no enabled active editor; otherwise it adds
        /// that editor's extension menu items, focuses the editor and refreshes control state
        /// before the menu shows.
        /// </summary>
        private void pmnuSQL_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = (null == ActiveQueryEdit || !ActiveQueryEdit.Enabled);
            if (!e.Cancel)
            {
            	var edit = ActiveQueryEdit;
				AddExtensionsMenusForEditor(edit, sender as ContextMenuStrip);
                edit.Focus();
                CheckControls();
            }
            return;
        }
        
        #endregion

        #region DB Tree Events
        /// <summary>
        /// Reloads the column list of the object that owns the selected tree node, passing along
        /// its distribution and organization nodes; nothing happens if the owner or its columns
        /// node cannot be found.
        /// </summary>
        private void pmnuTableRefresh_Click(object sender, EventArgs e)
        {
            TreeNode node = GetParentObjectNode(trvDB.SelectedNode);
            if (null!=node)
            {
                TreeNode colsNode = GetColumnsNode(node);
                if (null!=colsNode)
                    PopulateColumns(colsNode, colsNode.Parent, 
                            GetDistribNode(colsNode.Parent),
                            GetOrganizeNode(colsNode.Parent));
            }
            return;
        }
        #endregion //DB Tree Events

        #region Query Tab Events
        /// <summary>
        /// Rebuilds the tab context menu each time it opens. It is suppressed in full-screen mode,
        /// close is disabled while the current tab executes, and the shell item carries the tag
        /// under the cursor and is enabled only when that tag has a file name.
        /// </summary>
        private void pmnuQueryTabs_Opening(object sender, CancelEventArgs e)
        {
            e.Cancel = IsFullScreen;
            if (!e.Cancel)
            {
                pmnuQueryTabsCloseActive.Enabled = tabQueries.ShowCloseButtons && !IsExecutingCurrentTab;
                
                QueryEditTag qet = GetQueryTagAtCursor();
                pmnuQueryTabsShell.Tag = qet;
                pmnuQueryTabsShell.Enabled = qet != null && !string.IsNullOrEmpty(qet.FileName);
                // The move submenu is cleared on every opening so it never keeps items for
                // analyzer windows that have since closed.
                pmnuQueryTabsMoveTab.DropDownItems.Clear();
                if (!IsExecutingCurrentTab)
                {
					// The list of open analyzers comes from the main form; while the current tab
					// is executing this block is skipped, so the submenu stays empty and the tab
					// cannot be moved.
					var openAnalyzerList = (Config.Cfg.MainForm as frmMain).QueryAnalyzers;
					if (openAnalyzerList != null)
					{
						var otherActiveWindows = openAnalyzerList.Where(a => a != this);
						if (otherActiveWindows != null && otherActiveWindows.Count() > 0)
						{
							var otherOpen = new List<frmQueryAnalyzer>(otherActiveWindows);
							otherOpen.ForEach(a=>
							                  {
							                  	// Each item is captioned with the target window's
							                  	// text and keeps that window in Tag, which the click
							                  	// handler reads back as the move destination.
							                  	pmnuQueryTabsMoveTab.DropDownItems.Add(new ToolStripMenuItem(a.Text, null, (s,e1)=>
							                  	{
							                  		if(((ToolStripItem)s).Tag != null && ((ToolStripItem)s).Tag is frmQueryAnalyzer)
							                  		{
							                  			frmQueryAnalyzer targetfrm = (((ToolStripItem)s)).Tag as frmQueryAnalyzer;
							                  			try
							                  			{
							                  				QueryEditTag tag = this.ActiveQueryTag;
							                  				TabPage oldPage = tabQueries.SelectedTab;
							                  				var oldEdit = this.ActiveQueryEdit;
							                  				// The move first builds a new tab in the target with
							                  				// the same trimmed caption, icon and SP/view flags.
							                  				// It then copies the text, the modified state and
							                  				// the execution settings into the new tag, and only
							                  				// after that tears down the source tab here.
							                  				TabPage newPage = targetfrm.AddNewTab(this.ActiveQueryTab.Text.TrimEnd(), this.ActiveQueryTab.ImageIndex, tag.IsSP, tag.IsView);
							                  				frmMain.TryActivateChild(targetfrm);
							                  				targetfrm.tabQueries.SelectedTab = newPage;
							                  				QueryEditTag newTag = targetfrm.ActiveQueryTag;
							                  				Control newEdit = targetfrm.ActiveQueryEdit;
							                  				targetfrm.ctlQuerySetTree1.SelectedQuery.FileName = tag.FileName;
							                  				// The string returned by GetSelectionOrText(true) on
							                  				// the old editor becomes the whole text of the new
							                  				// editor.
							                  				string sql = oldEdit.GetSelectionOrText(true);
							                  				newEdit.SetText(sql);
							                  				newEdit.SetModified(oldEdit.IsModified());
							                  				newTag.OverrideDefaultRowLimit = tag.OverrideDefaultRowLimit;
							                  				newTag.RowLimit = tag.RowLimit;
							                  				newTag.spRow = tag.spRow;
							                  				newTag.QueryTimeout = tag.QueryTimeout;
							                  				newTag.EnableAutocomplete = tag.EnableAutocomplete;
							                  				newTag.EnableParameters = tag.EnableParameters;
							                  				newTag.PreExecuteSQL = tag.PreExecuteSQL;
							                  				newTag.TabCaption = newPage.Text;
							                  				targetfrm.CheckControls();
							                  				ClearResults(true);
															// The old editor is marked unmodified before its
															// page is removed, so content that now lives in the
															// target window no longer counts as unsaved here.
															oldEdit.SetModified(false);
							                  				// The query set entry is removed before the tag is
							                  				// disposed, the same order used when tabs are closed
							                  				// elsewhere in this file.
							                  				ctlQuerySetTree1.Queries.RemoveEntry(tag);
							                  				tabQueries.TabPages.Remove(oldPage);
							                  				Utilities.SafeDispose(tag, false);
							                  			}
							                  			catch (Exception ex)
							                  			{
							                  				// If any step fails, the error is logged and shown;
							                  				// steps that already completed, such as creating the
							                  				// new tab in the target, are not undone.
							                  				Utilities.Log.error(ex);
							                  				Utilities.ShowError("Error moving the query tab", ex.Message);
							                  			}
							                  		}
							                  	}) {Tag = a});
							                  });
						}
					}
                }
                // The move item is enabled only when at least one other analyzer window was added
                // to the submenu.
                pmnuQueryTabsMoveTab.Enabled = pmnuQueryTabsMoveTab.DropDownItems.Count > 0;
            }
            return;
        }
        /// <summary>
        /// Adding a tab marks the query set dirty before the tab is created, so CloseAllTabs will
        /// later offer to save the set.
        /// </summary>
        private void pmnuQueryTabsNewTab_Click(object sender, EventArgs e)
        {
            this.ctlQuerySetTree1.Queries.IsDirty = true;
            AddNewTab();
        }

        /// <summary>
        /// Closes the selected tab through the tab control's own close path, and only under the
        /// same conditions that enable this menu item.
        /// </summary>
        private void pmnuQueryTabsCloseActive_Click(object sender, EventArgs e)
        {
            if (tabQueries.ShowCloseButtons && !IsExecutingCurrentTab)
                tabQueries.PerformCloseClick(tabQueries.SelectedTab);
        }
        /// <summary>
        /// Reopens every entry of the query set file currently named by the tree. Entries without a
        /// file name go through OpenInitialSQL and are marked unmodified, entries whose file exists
        /// are opened from disk, and entries whose file is missing are skipped.
        /// </summary>
        private void ReloadQuerySet()
        {
            if (!string.IsNullOrEmpty(ctlQuerySetTree1.Queries.FileName))
            {
                var qset = LoadQuerySet(ctlQuerySetTree1.Queries.FileName);
                if (null!=qset)
                {
                    for (int i = 0; i < qset.EntryCount; i++)
                    {
                        var query = qset.GetEntry(i);
                        if (string.IsNullOrEmpty(query.FileName))
                        {
                            var edit = OpenInitialSQL(query);
                            edit.SetModified(false);
                        }
                        else if (FileUtils.FileExists(query.FileName))
                        {
                            OpenFile(query.FileName, query.TabCaption, true, query.IsSP, query.IsView);
                        }
                    }
                }
            }
        }
        #endregion

        #region general tab controllers
        private void ctlQuerySetTree1_RemoveTabRequired(object sender, EventArgs e)
        {
            // Closes the tab linked to the query set entry passed as sender, using the same
            // close-button and not-executing checks as the context menu; a null sender or an
            // unknown entry is ignored.
            var page = sender == null? null : GetTabForQueryTag(sender as QuerySetEntry);
            if (page != null && tabQueries.ShowCloseButtons && !IsExecutingOnTab(page))
                tabQueries.PerformCloseClick(page);
        }
        /// <summary>
        /// Removes every query tab except the new-query placeholder without any save prompt, and
        /// for each removed page drops its query set entry and disposes its tag.
        /// </summary>
        private void CloseAllTabsForReload()
        {
            isReloading = true;
            int newQueryIndex = tabQueries.FindIndex(tabNewQuery);
            for (int i = tabQueries.TabPages.Count-1; i >= 0; i--)
            {
                if (i != newQueryIndex)
                {
                    // This removes page i each pass, walking from last to first so that the
                    // placeholder's index stays valid. The isReloading
                    // flag is set around the loop so that the handlers fired by those removals can
                    // tell a reload from a user close.
                    TabPage page = tabQueries.TabPages[i];
                    QueryEditTag tag = GetQueryTagForTab(page);
                    tabQueries.TabPages.Remove(page);
                    if (null!=tag)
                    {
                        ctlQuerySetTree1.Queries.RemoveEntry(tag);
                        tag.Dispose();
                    }
                }
            }
            isReloading = false;
        }
        
        /// <summary>
        /// Closes every tab except the placeholder and exceptPage, and returns true only when all
        /// of them closed and no exceptPage was given. A dirty set first gets a prompt: Yes saves
        /// it (Save As when it has no file name) and returns false if it is still dirty, No moves
        /// on to the per-tab prompts, and Cancel returns false.
        /// </summary>
        private bool CloseAllTabs(TabPage exceptPage)
        {
            var ret = true;
            var queriesEdited = GetQueriesDirty();
            var saveSetDialogResult = DialogResult.Yes;
            if (ctlQuerySetTree1.Queries.IsDirty || queriesEdited)
            {
                saveSetDialogResult = MessageBox.Show(MdiParent, "The query set or some of the SQL files it contains has been modified.\r\n" +
                                                                 "Would you like to save it?\r\n" +
                                                                 "Saving the queryset saves modified SQL files automatically.\r\n" +
                                                                 "\r\n" +
                                                                 "Click Yes to save both query set and modified SQL files.\r\n" +
                                                                 "Click No to skip saving query set and proceed to saving individual queries.\r\n" +
                                                                 "Click Cancel to cancel closing the window.", 
                                            "Confirm Closing Modified Query Set", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (saveSetDialogResult == DialogResult.Yes)
                {
                    SaveQuerySet(ctlQuerySetTree1.Queries.FileName, string.IsNullOrEmpty(ctlQuerySetTree1.Queries.FileName) ? SaveOperationType.SaveAsOperation : SaveOperationType.SaveOperation);
                    if (ctlQuerySetTree1.Queries.IsDirty)
                    {
                        return false;
                    }
                }
                else if (saveSetDialogResult != DialogResult.No)
                {
                    return false;
                }
            }
            // Tabs are closed only when nothing is dirty any more or the user chose No; if a Yes
            // save still leaves modified editors, the method returns false without closing
            // anything.
            if ((!ctlQuerySetTree1.Queries.IsDirty && !GetQueriesDirty()) || saveSetDialogResult == DialogResult.No)
            {
                // attempt the shut down
                var ignoreAll = false;
                // Walking from the last index down keeps the lower indexes still to be visited
                // stable when a disposed page leaves the collection.
                for (int i = tabQueries.TabPages.Count-1; i >= 0; i--)
                {
                    if (tabQueries.TabPages[i] != tabNewQuery && tabQueries.TabPages[i] != exceptPage)
                    {
                        var executing = IsExecutingOnTab(tabQueries.TabPages[i]);
                        // A tab that is still executing is never disposed, and it makes the
                        // overall result false.
                        var doDispose = !executing;
                        if (!executing)
                        {
                            // The tab is selected first because ActiveQueryEdit, the save command
                            // and the later GetQueryTagForTab call all act on the selected tab.
                            tabQueries.SelectedIndex = i;
                            if (Config.Cfg.QAPromptToSaveSQL)
                            {
                                Control cQuery = ActiveQueryEdit;
								if (null != cQuery && cQuery.IsModified())
								{
									// Once Ignore has been chosen, every later modified tab is
									// discarded without another prompt.
									if (ignoreAll)
									{
										doDispose = tabQueries.TabPages[i] != exceptPage;
									}
									else
									{
										DialogResult result = DialogResult.None;
										using (Workbench.QryAnalyzer.frmSaveQueryPrompt prompt = new Workbench.QryAnalyzer.frmSaveQueryPrompt())
											result = prompt.ShowDialog(MdiParent);
										// The prompt result decides the tab: Ignore discards this
										// tab and all later ones, No discards just this one,
										// Cancel stops the loop with false, and any other result
										// falls through to a save.
										ignoreAll = result == DialogResult.Ignore;
										doDispose = ignoreAll || result == DialogResult.No;
										if (result == DialogResult.Cancel)
										{
											ret = false;
											break;
										}
									}
								}
								if (!doDispose)
								{
									// Saving goes through the Save menu item; if the editor still
									// reports modifications afterwards, closing stops and the
									// method returns false.
									mnuQuerySave.PerformClick();
									doDispose = !cQuery.IsModified();
									if (!doDispose)
									{
										ret = false;
										break;
									}
								}
                            }
                        }
                        if (doDispose)
                        {
                            ClearResults(true);
                            QueryEditTag tag = GetQueryTagForTab(tabQueries.SelectedTab);
                            // With only this tab and the placeholder left, the tab control's Tag
                            // is reset to 0.
                            if (tabQueries.TabPages.Count == 2)
                                tabQueries.Tag = 0;
                            Control query = ActiveQueryEdit;
                            if (null!=query)
                            {
                                // The editor is detached from its parent and disposed, then the
                                // page is disposed, and finally the tag is disposed after its
                                // query set entry is removed.
                                query.Parent = null;
                                query.Dispose();
                            }
                            tabQueries.TabPages[i].Dispose();
                            if (null!=tag)
                            {
                                ctlQuerySetTree1.Queries.RemoveEntry(tag);
                                tag.Dispose();
                            }
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                }
            }
            else
            {
                ret = false;
            }
            // Passing an exceptPage makes the result false even if every other tab closed, since
            // that page stays open.
            if (exceptPage != null)
                ret = false;
            // Only a complete close clears the query set's Watcher and querySetFileName.
            if (ret)
            {
            	if (ctlQuerySetTree1.Queries.Watcher != null)
            	{
            		ctlQuerySetTree1.Queries.Watcher = null;
            	}
                querySetFileName = null;
            }
            return ret;
        }

        /// <summary>
        /// Reports whether any query editor whose Tag is a QueryEditTag has unsaved changes,
        /// stopping at the first one found; it returns false when there are no editors.
        /// </summary>
        private bool GetQueriesDirty()
        {
            var queriesEdited = false;
            foreach (var control in GetAllQueryEdit())
            {
                if (null != control && null != control.Tag && control.Tag is QueryEditTag && control.IsModified())
                {
                    queriesEdited = true;
                    break;
                }
            }
            return queriesEdited;
        }
        private void pmnuQueryTabsCloseAll_Click(object sender, EventArgs e)
        {
            // The result is ignored here; a cancelled prompt simply leaves the remaining tabs
            // open.
            CloseAllTabs(null);
        }

        #endregion //general tab controllers

        #region Form focus events

        private void frmQueryAnalyzer_Enter(object sender, EventArgs e)
        {
            // Entering the form stops lastFocused tracking until tmrFocus_Tick restores focus, so
            // focus changes caused by activation are not recorded.
            ingoreFocusChanges = true;
        }

        private void trvDB_Enter(object sender, EventArgs e)
        {
            if (!ingoreFocusChanges)
                lastFocused = trvDB;
        }
        
        private void edtQuery_Enter(object sender, EventArgs e)
        {
            if (!ingoreFocusChanges)
                lastFocused = sender as Control;
            // Besides tracking focus, entering a query editor makes it the find dialog's target;
            // edtQuery_Leave clears that target again.
            frmFind.TheEdit = (Control) sender;
            CheckControls();
        }
        private void edtQuery_Leave(object sender, EventArgs e)
        {
            frmFind.TheEdit = null;
        }

        private void gv_Enter(object sender, EventArgs e)
        {
            if (!ingoreFocusChanges)
                lastFocused = sender as Control;
        }

        /// <summary>
        /// Merges this form's toolStrip1 into the strip named toolStripApplicationMain, or reverts
        /// that merge when merge is false.
        /// </summary>
        private void MergeToolStrip(bool merge)
        {
            if (merge)
                ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
            else
                ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        private void frmQueryAnalyzer_Activated(object sender, EventArgs e)
        {
            // Activation merges the toolstrip and starts tmrFocus, so focus is restored on the
            // timer tick rather than inside this event; deactivation stops the timer and reverts
            // the merge.
            MergeToolStrip(true);
            tmrFocus.Enabled = true;
        }
        
        private void tmrFocus_Tick(object sender, EventArgs e)
        {
            // The timer disables itself on its first tick, so the restore runs once per
            // activation.
            tmrFocus.Enabled = false;
            if (null != lastFocused && lastFocused.Enabled)
            {
                try
                {
                    // A failure to focus is logged and ignored so that the flag reset and the
                    // external-change check below still run.
                    lastFocused.Focus();
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }
            ingoreFocusChanges = false;
            // The check is skipped when IsBeingSavedInThisSession is already set; otherwise the
            // flag is set around CheckIfQuerySetChangedExternally and reset in finally, even if
            // the check throws.
            if (!ctlQuerySetTree1.Queries.IsBeingSavedInThisSession)
            {
            	ctlQuerySetTree1.Queries.IsBeingSavedInThisSession = true;
				try
				{
				    CheckIfQuerySetChangedExternally();
				}
				finally
				{
					ctlQuerySetTree1.Queries.IsBeingSavedInThisSession = false;
				}
            }
        }
        
        private void frmQueryAnalyzer_Deactivate(object sender, EventArgs e)
        {
            tmrFocus.Enabled = false;
            MergeToolStrip(false);
        }
        #endregion

        #region Connection Events
        private void pmnuDatabasesRefresh_Click(object sender, EventArgs e)
        {
            // Remembers the selected database name, or an empty string when nothing is selected,
            // then clears the cached objects and repopulates the database list.
            selectedComboDB = cbxDatabases.SelectedIndex < 0 ? string.Empty : cbxDatabases.SelectedItem.ToString();
            allObjects.Clear();
            PopulateDatabases(true);
        }

        #endregion //Connection Events
        #region Comments
        /// <summary>
        /// Edits the description of the selected tree object. Columns, triggers, indexes,
        /// references, unique keys and queues use their grandparent node as the owner, and
        /// statistics use GetParentObjectNode. Any other kind edits the owning object itself, and
        /// the chosen tag then selects a CommentableObjects type.
        /// </summary>
        private void pmnuTableEditComment_Click(object sender, EventArgs e)
        {
            NodeTag nodeTag = trvDB.SelectedNode.Tag as NodeTag;
            TreeNode parentNode = null;
            NodeTag parentTag = null;
            ColumnNodeTag columnTag = null;
            TriggerNodeTag triggerTag = null;
            IndexNodeTag indexTag = null;
            ReferenceNodeTag referenceTag = null;
            UKNodeTag ukTag = null;
            NodeTag queueTag = null;
            NodeTag statisticsTag = null;

            string thisName = String.Empty;
            string thisDesc = String.Empty;

            TreeNode thisNode = trvDB.SelectedNode;
            NodeTag thisTag = nodeTag;
            switch (nodeTag.kind)
            {
                case NodeKind.Column:
                    {
                        columnTag = trvDB.SelectedNode.Tag as ColumnNodeTag;
                        // For these child kinds the owner is taken two levels up, at
                        // Parent.Parent, and its tag decides between the table and view variants
                        // below.
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = columnTag.Name;
                        thisDesc = columnTag.description;
                        break;
                    }
                case NodeKind.Trigger:
                    {
                        triggerTag = trvDB.SelectedNode.Tag as TriggerNodeTag;
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = triggerTag.Name;
                        thisDesc = triggerTag.description;
                        break;
                    }
                case NodeKind.Index:
                    {
                        indexTag = trvDB.SelectedNode.Tag as IndexNodeTag;
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = indexTag.Name;
                        thisDesc = indexTag.description;
                        break;
                    }
                case NodeKind.Reference:
                    {
                        referenceTag = trvDB.SelectedNode.Tag as ReferenceNodeTag;
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = referenceTag.Name;
                        thisDesc = referenceTag.description;
                        break;
                    }
                case NodeKind.UK:
                    {
                        ukTag = trvDB.SelectedNode.Tag as UKNodeTag;
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = ukTag.Name;
                        thisDesc = ukTag.description;
                        break;
                    }
                case NodeKind.Queue:
                    {
                        queueTag = trvDB.SelectedNode.Tag as NodeTag;
                        parentTag = trvDB.SelectedNode.Parent.Parent.Tag as NodeTag;
                        parentNode = trvDB.SelectedNode.Parent.Parent;
                        thisName = queueTag.Name;
                        thisDesc = queueTag.description;
                        break;
                    }
                case NodeKind.Statistic:
                    {
                        statisticsTag = trvDB.SelectedNode.Tag as NodeTag;
                        parentNode = GetParentObjectNode(trvDB.SelectedNode);
                        parentTag = parentNode.Tag as NodeTag;
                        thisName = statisticsTag.Name;
                        thisDesc = statisticsTag.description;
                        break;
                    }
                // For every other kind, the owning object's node and tag become the ones updated,
                // and thisName stays empty.
                default:
                    {
                        parentNode = this.GetParentObjectNode(trvDB.SelectedNode);
                        thisNode = parentNode;
                        parentTag = parentNode.Tag as NodeTag;
                        thisTag = parentTag;
                        thisDesc = parentTag.description;
                        break;
                    }
            }
            TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
            // View remains the type when none of the branches below matches.
            CommentableObjects theType = CommentableObjects.View;
            // Child tags are checked first; for those, the owner's kind only chooses between the
            // table and view variants, or between the join and plain variants for statistics.
            if (null != columnTag)
                theType = parentTag.kind == NodeKind.Table ? CommentableObjects.TableColumn : CommentableObjects.ViewColumn;
            else if (null != triggerTag)
                theType = parentTag.kind == NodeKind.Table ? CommentableObjects.TableTrigger : CommentableObjects.ViewTrigger;
            else if (null != indexTag)
                theType = parentTag.kind == NodeKind.Table ? CommentableObjects.TableIndex : CommentableObjects.ViewIndex;
            else if (null != referenceTag)
                theType = CommentableObjects.TableReference;
            else if (null != ukTag)
                theType = CommentableObjects.TableUK;
            else if (null != queueTag)
                theType = CommentableObjects.Queue;
            else if (null != statisticsTag)
                theType = parentTag.kind == NodeKind.Join ? CommentableObjects.JoinStatistic : CommentableObjects.Statistic;
            else if (parentTag.kind == NodeKind.Table)
                theType = CommentableObjects.Table;
            else if (parentTag.kind == NodeKind.Sequence)
                theType = CommentableObjects.Sequence;
            else if (parentTag.kind == NodeKind.GlobalTempTable)
                theType = CommentableObjects.GlobalTempTable;
            else if (parentTag.kind == NodeKind.StoredProcedure)
                theType = CommentableObjects.StoredProcedure;
            else if (parentTag.kind == NodeKind.Join)
                theType = CommentableObjects.Join;
            else if (parentTag.kind == NodeKind.ExternalTable)
                theType = CommentableObjects.ExternalTable;
            else if (parentTag.kind == NodeKind.Macro)
                theType = CommentableObjects.Macro;
            else if (parentTag.kind == NodeKind.Procedure)
                theType = CommentableObjects.Procedure;
            else if (parentTag.kind == NodeKind.Synonym)
                theType = CommentableObjects.Synonym;
            else if (parentTag.kind == NodeKind.BlobFunction)
                theType = CommentableObjects.BlobFunction;
            else if (parentTag.kind == NodeKind.Library)
                theType = CommentableObjects.Library;
            else if (parentTag.kind == NodeKind.Aggregate)
                theType = CommentableObjects.Aggregate;
            else if (parentTag.kind == NodeKind.FunctionTableValued || parentTag.kind == NodeKind.FunctionScalar)
                theType = CommentableObjects.Function;
			// The dialog receives the owner's formatted name alone when thisName is empty;
			// otherwise it gets the owner name, a dot and the child name, so an owner formatted as
			// A with a column B gives A.B.
			string schemaName = string.IsNullOrEmpty(thisName) ? string.Format("{0}", parentTag.FormatName(true, false, IsLowerCaseServer, IsCaseSensitiveServer)) :
			                    string.Format("{0}.{1}", parentTag.FormatName(true, false, IsLowerCaseServer, IsCaseSensitiveServer), thisName);
            DBNodeTag tag = dbNode.Tag as DBNodeTag;

            // The connection string targets the database node above the selection, and the schema
            // helper is disposed once the dialog has closed.
            string connectionString = GetConnectionString(tag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
            using (ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(connectionString))
            {
				using (frmEditDescription frmEdit = new frmEditDescription(schemaHelper, theType, schemaName, thisDesc))
				{
				    // Only an OK result writes the new description to both the node's tooltip and
				    // its tag; cancelling leaves both unchanged.
				    if (frmEdit.ShowDialog(this) == DialogResult.OK)
				    {
				        thisNode.ToolTipText = frmEdit.Description;
				        thisTag.description = frmEdit.Description;
				    }
				}
            }
        }
        #endregion // comments

    }
}
