/*
 * Handles saving and loading query sets, collecting SSH credentials before a run with the SPU
 * utilization monitor, and a group of smaller query-analyzer UI actions. SaveQuerySet first writes
 * editors that are backed by their own files, through SaveModifiedQueries. It then saves the rest
 * of the editors' tags into the query set held by ctlQuerySetTree1, restoring the set's file name
 * if that save throws. GetSSHCredentials and the SSHConnectionInfo property share the sshUserID,
 * sshPassword and sshRememberPassword fields and the ConnectionsConfig store, and
 * isFirstCallForSSHCreds controls whether the store is consulted. The remaining handlers cover
 * database highlighting and caching, full-screen toggling, editor casing, outlining and goto-line,
 * grooming scripts, grid aggregates with column actions, and rebuilding the entity-filter menu.
 */
#region Using directives
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Net;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;

using static Nordemex.MPP.Common.SchemaEntities;
using System.Dynamic;

#endregion

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        #region event handlers

        /// <summary>
        /// The file name is chosen by operation. Save keeps the passed name, and only asks
        /// GetNewQuerySetFileName when that name is empty and the set is new. Save As always asks.
        /// If the resulting name is empty, nothing is written and the title bar is left alone.
        /// Example: Save on a set that is not new and has an empty FileName leaves filename empty,
        /// so the method does nothing.
        /// </summary>
        void SaveQuerySet(string filename, SaveOperationType operation)
        {
            // Presets the save dialog's file name. An exception from this assignment is only
            // logged, and the save continues.
            try
            {
                dlgSaveQuerySet.FileName = filename;
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

            switch (operation)
            {
                case SaveOperationType.SaveOperation:
                    if ((string.IsNullOrEmpty(filename)) && (ctlQuerySetTree1.Queries.IsNew))
                        filename = GetNewQuerySetFileName();
                    break;
                case SaveOperationType.SaveAsOperation:
                    // Save As ignores the passed name entirely, so the set can be written under a
                    // new file.
                    filename = GetNewQuerySetFileName();
                    break;
            }

            if (!string.IsNullOrEmpty(filename))
            {
                // Collects the tag of every query editor. For tags without their own FileName, the
                // editor's current text is copied into SQL and the editor is marked unmodified,
                // because that text is stored only inside the query set. File-backed tags are
                // added unchanged, since their text is written to their own files by
                // SaveModifiedQueries.
                List<QueryAnalyzerHelpers.QueryEditTag> list = new List<QueryAnalyzerHelpers.QueryEditTag>();
                foreach (Control item in GetAllQueryEdit())
                {
                    if (item != null && item.Tag != null && item.Tag is QueryAnalyzerHelpers.QueryEditTag)
                    {
                        QueryAnalyzerHelpers.QueryEditTag tag = (QueryAnalyzerHelpers.QueryEditTag)item.Tag;
                        if (string.IsNullOrEmpty(tag.FileName))
                        {
                            tag.SQL = item.Text;
                            SQLEditor.SetModified(item, false);
                        }
                        list.Add(tag);
                    }
                }

                // Writes file-backed editors before the set itself, so the set never refers to
                // files that are older than the editors.
                SaveModifiedQueries();
                // IsBeingSaved stays raised only for the duration of the write. The finally block
                // clears it whether Save succeeds or throws.
                ctlQuerySetTree1.Queries.IsBeingSaved = true;
                // The previous name is kept so that a failed save puts the set's FileName back
                // before the exception is rethrown to the caller. In that case the flags below are
                // not cleared and the MRU list is not updated.
                string prevFilename = ctlQuerySetTree1.Queries.FileName;
                ctlQuerySetTree1.Queries.FileName = filename;
                try
                {
                    ctlQuerySetTree1.Queries.Save(list);
                    // These flags are reset only after Save returns without throwing, so a failed
                    // save leaves the set marked as new or dirty.
                    ctlQuerySetTree1.Queries.ModifiedExternally = false;
                    ctlQuerySetTree1.Queries.IsNew = false;
                    ctlQuerySetTree1.Queries.IsDirty = false;
                }
                catch
                {
                    ctlQuerySetTree1.Queries.FileName = prevFilename;
                    throw;
                }
                finally
                {
                    ctlQuerySetTree1.Queries.IsBeingSaved = false;
                }
                
                // Reached only on success, because the catch rethrows. The name added is the one
                // the set now holds.
                Config.Cfg.QSMRUList.Add(ctlQuerySetTree1.Queries.FileName);

                PopulateTitleBar();
            }
        }

        /// <summary>
        /// Writes back each editor whose tag has a non-empty FileName and whose text is modified,
        /// then marks that editor unmodified. Editors without a FileName are skipped, because
        /// SaveQuerySet stores their text in the set. If SaveText throws, the exception propagates
        /// and the remaining editors are not written.
        /// </summary>
        void SaveModifiedQueries()
        {
            foreach (Control item in GetAllQueryEdit())
            {
                if ((item != null) &&
                    (item.Tag != null) &&
                    (item.Tag is QueryAnalyzerHelpers.QueryEditTag) &&
                    (!string.IsNullOrEmpty((item.Tag as QueryAnalyzerHelpers.QueryEditTag).FileName)))
                {
                    QueryAnalyzerHelpers.QueryEditTag tag = (QueryAnalyzerHelpers.QueryEditTag)item.Tag;
                    try
                    {
                        if (SQLEditor.IsModified(item))
                        {
                            // The tag's IsBeingSaved flag covers the file write. The finally block
                            // clears it even when SaveText fails.
                            tag.IsBeingSaved = true;
                            SQLEditor.SaveText(item, tag.FileName);
                            SQLEditor.SetModified(item, false);
                        }
                    }
                    finally
                    {
                        tag.IsBeingSaved = false;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up stored SSH info for the host in the current connection string. If none exists,
        /// the getter creates an entry from the current credential fields and stores it under the
        /// lower-cased host. Reading this property can therefore add an entry to ConnectionsConfig.
        /// </summary>
        private SSHConnectionInfo SSHConnectionInfo
        {
            get
            {
                string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                SSHConnectionInfo info = ConnectionsConfig.Cfg.GetSSHConnectionInfo(host);
                if (info == null)
                {
                    info = new SSHConnectionInfo(sshUserID, sshPassword, sshRememberPassword);
                    ConnectionsConfig.Cfg.SSHConnections[host.ToLower()] = info;
                }
                return info;
            }
        }

        /// <summary>
        /// Returns true when usable credentials end up in the ssh fields. When
        /// isFirstCallForSSHCreds is set, stored credentials for the host are used if
        /// RememberPassword is on. Otherwise a login dialog opens, prefilled from the fields. On OK
        /// the dialog's values go into the fields and into the host's stored entry, and the config
        /// is saved. On cancel the method returns false and the fields are unchanged.
        /// </summary>
        private bool GetSSHCredentials()
        {
            bool res = false;

            if (isFirstCallForSSHCreds)
            {
                string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                // The flag is cleared as soon as it is read, so a second call in the same run
                // skips the store and goes straight to the dialog. The SPU handler sets it back to
                // true before each run.
                isFirstCallForSSHCreds = false; // ok to talk to the store
                var sshCreds = ConnectionsConfig.Cfg.GetSSHConnectionInfo(host);
                // A stored entry without RememberPassword is ignored. The dialog is then prefilled
                // from the fields, not from that entry.
                if (sshCreds != null && sshCreds.RememberPassword)
                {
                    res = true;
                    sshUserID = sshCreds.UserID;
                    sshPassword = sshCreds.Password;
                    sshRememberPassword = sshCreds.RememberPassword;
                }
            }

            if (!res)
            {
                string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                using (Nordemex.MPP.Common.frmSSHLogin login = new Nordemex.MPP.Common.frmSSHLogin(host, sshUserID, sshPassword, sshRememberPassword))
                {
                    res = login.ShowDialog(this) == DialogResult.OK;
                    if (res)
                    {
                        sshUserID = login.UserID;
                        sshPassword = login.Password;
                        sshRememberPassword = login.RememberPassword;
                        // Reading the property creates and registers an entry if the host has
                        // none, so the assignments below always have a target that
                        // ConnectionsConfig.Cfg.Save then writes.
                        SSHConnectionInfo info = SSHConnectionInfo;
                        info.UserID = sshUserID;
                        info.Password = sshPassword;
                        info.RememberPassword = sshRememberPassword;
                        ConnectionsConfig.Cfg.Save();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// An empty or null filename opens the open dialog, and cancelling it returns null without
        /// refreshing the title. Otherwise the loaded set is stamped with the local load time and
        /// returned. The set is not attached to the tree here.
        /// </summary>
        QuerySet LoadQuerySet(string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                if (dlgOpenQuerySet.ShowDialog() == DialogResult.OK)
                    filename = dlgOpenQuerySet.FileName;
                else
                    return null;
            }
            QuerySet loaded = QuerySet.Load(filename, this);
            loaded.LoadTime = DateTime.Now;
            PopulateTitleBar();
            return loaded;
        }

        private void mnuQuerySetSave_Click(object sender, EventArgs e)
        {
            // Passes the set's current file name, so Save rewrites the same file when the set
            // already has one.
            SaveQuerySet(ctlQuerySetTree1.Queries.FileName, SaveOperationType.SaveOperation);
        }

        private void mnuQuerySetSaveAs_Click(object sender, EventArgs e)
        {
            SaveQuerySet(ctlQuerySetTree1.Queries.FileName, SaveOperationType.SaveAsOperation);
        }

        /// <summary>
        /// Runs only when there is an active query tag, and the rename is applied only if the
        /// entered text differs from the selected tab's Text. GetUniqueTabName resolves clashes
        /// with other tabs. The tag keeps the bare caption, while the tab shows it followed by
        /// TabFillerString. The editor and the set are marked changed, and the close buttons are
        /// repositioned after the caption changes.
        /// </summary>
        private void pmnuQueryTabsRename_Click(object sender, EventArgs e)
        {
            if (ActiveQueryTag != null)
            {
                frmQueryValue dlg = new frmQueryValue("Rename Query Tab", "Please specify a new tab caption", ActiveQueryTag.TabCaption, false, null);
                if (dlg.ShowDialog(MdiParent) == DialogResult.OK)
                {
                    if (string.Compare(tabQueries.SelectedTab.Text, dlg.Value) != 0)
                    {
                        string name = GetUniqueTabName(tabQueries, dlg.Value, tabQueries.SelectedTab);
                        ActiveQueryTag.TabCaption = name;
                        tabQueries.SelectedTab.Text = name + TabFillerString;
                        SQLEditor.SetModified(ActiveQueryEdit, true);
                        ctlQuerySetTree1.Queries.IsDirty = true;
                        tabQueries.RePositionCloseButtons();
                    }
                }
            }
        }

        private void ctlQuerySetTree1_RenameTabRequired(object sender, EventArgs e)
        {
            // Routes the tree's request through the menu item, so that the same handler runs as
            // when the menu is used.
            pmnuQueryTabsRename.PerformClick();
        }

        private void ctlQuerySetTree1_SaveTabRequired(object sender, EventArgs e)
        {
            // Saving a tab from the tree reuses the Query > Save menu action.
            mnuQuerySave.PerformClick();
        }

        private void pmnuQueryTabsSave_Click(object sender, EventArgs e)
        {
            mnuQuerySave.PerformClick();
        }




        /// <summary>
        /// Connects first and stops if the connection fails. After the one-time notice, the method
        /// records the feature use, obtains SSH credentials, and checks them by opening and at once
        /// closing an SSH connection. Only after that check does it run the default action with its
        /// first argument set to true. Connection failures, whether a null client or an exception,
        /// are reported in a message box, and the status label returns to Ready in every case.
        /// </summary>
        private void mnuQueryExecuteWithSPUUtilizationMonitor_Click(object sender, EventArgs e)
        {
            DoConnect();

            if (!Connected)
                return;

            bool ok = true;

            if (!sshPromptShown)
            {
                // The flag is set before the message box, so the notice appears at most once per
                // form. A later run proceeds without it even if the first notice was cancelled.
                sshPromptShown = true;
                ok = MessageBox.Show(MdiParent, "This feature requires the user to log on to the host Linux OS using SSH.\r\nThe Workbench will be launching a system utility for monitoring each individual SPU activity during the query execution.\r\n\r\nPlease enter your OS credentials when/if prompted to continue.", "SSH Credentials Required", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK;
            }

            if (ok)
            {
                Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("QA", "ExecSPU");
                // Forces GetSSHCredentials to look at the stored credentials again on every run,
                // before it falls back to the dialog.
                isFirstCallForSSHCreds = true;
                bool sshOk = GetSSHCredentials();
                if (sshOk)
                {
                    try
                    {
                        lblStatus.Text = "Verifying creds...";
                        // Repaints the status strip so "Verifying creds..." is visible during the
                        // blocking connection attempt.
                        statusStrip1.Refresh();
                        string host = DatabaseUtils.GetConnectionStringHost(connectionString);
                        object sshClient = NetUtils.OpenSshConnection(host, sshUserID, sshPassword);
                        // A null client counts as failure. A successful connection is used only as
                        // a credential check and is closed before execution starts.
                        if (sshClient != null)
                        {
                            NetUtils.CloseSshConnection(sshClient);
                            ExecuteDefaultAction(true, null, null);
                        }
                        else
                            MessageBox.Show(MdiParent, "Unable to establish an SSH connection to the target server.", "SSH connection could not be established", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                        MessageBox.Show(MdiParent, string.Format("Unable to establish an SSH connection to the target server.\r\n\r\n{0}", ex.Message), "SSH connection could not be established", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        lblStatus.Text = "Ready";
                    }
                }
            }
        }

        /// <summary>
        /// Leaves full screen, and when QARememberDBForTab is on, stores the chosen database on the
        /// active tab. It then re-applies the database colours to every editor. When caching is on,
        /// it starts an asynchronous object cache for the database whose Name exactly matches the
        /// selector text. If no database matches, no caching starts.
        /// </summary>
        private void cbxDatabases_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsFullScreen = false;
            if (Config.Cfg.QARememberDBForTab)
            {
                QueryAnalyzerHelpers.QueryEditTag tag = ActiveQueryTag;
                if (tag != null)
                    tag.SelectedDB = cbxDatabases.Text;
            }
            ApplyDBHilite(null);

            // Let's cache the objects now!
            if (cacheDataObjects && databases != null)
            {
                DatabaseInfo db = (from d in databases where d.Name == cbxDatabases.Text select d).FirstOrDefault();

                if (db != null)
                    CacheDBObjectsAsync(db.ID, GetConnectionString(db.Name), db.Name);
            }
        }

        /// <summary>
        /// A null ctrl means all query editors, and otherwise only the given one. Colours come from
        /// DBHiliteColors keyed by the lower-cased selector text. Without settings, or with the
        /// relevant Use flag off, editors get the default highlight background and the selector
        /// gets the system Window colour.
        /// </summary>
        private void ApplyDBHilite(Control ctrl)
        {
            string dbMatch = string.Empty;

            try
            {
                // Any exception here is swallowed, and the lookup then uses an empty key.
                dbMatch = cbxDatabases.Text.ToLower();
            }
            catch { }

            Nordemex.MPP.Common.Config.DBHiliteSettings dbSettings = Config.Cfg.DBHiliteColors[dbMatch];

            List<Control> ctrls = null;

            if (ctrl == null)
                ctrls = GetAllQueryEdit();
            else
            {
                ctrls = new List<Control>();
                ctrls.Add(ctrl);
            }

            foreach (Control queryEdit in ctrls)
            {
                if (dbSettings != null && dbSettings.UseQueryColor)
                    SQLEditor.ChangeBackground(queryEdit, dbSettings.QueryColor);
                else
                    SQLEditor.ChangeBackground(queryEdit, Config.Cfg.HiliteSettings.Background);
            }

            if (dbSettings != null && dbSettings.UseSelectorColor)
                cbxDatabases.BackColor = dbSettings.SelectorColor;
            else
                cbxDatabases.BackColor = Color.FromKnownColor(KnownColor.Window);
        }

        /// <summary>
        /// Setting the current value does nothing. Turning full screen on saves fullScreenControl's
        /// parent, moves the control onto the form and brings it to the front. Turning it off puts
        /// the control back on the saved parent. fullScreenControl must be set before switching on.
        /// </summary>
        bool IsFullScreen
        {
            get { return isFullScreen; }

            set
            {
                if (isFullScreen != value)
                {
                    if (isFullScreen)
                        fullScreenControl.Parent = fullScreenSavedParent;
                    else
                    {
                        fullScreenSavedParent = fullScreenControl.Parent;
                        fullScreenControl.Parent = this;
                        fullScreenControl.BringToFront();
                    }
                    isFullScreen = value;
                }
            }
        }

        private void tabQueries_DoubleClick(object sender, EventArgs e)
        {
            // Requires Ctrl alone: Ctrl combined with Shift or Alt does not match. The
            // double-clicked tab control becomes the control that is toggled.
            if (ModifierKeys == Keys.Control)
            {
                fullScreenControl = sender as TabControl;

                IsFullScreen = !IsFullScreen;
            }
        }

        private void mnuEditMakeUpper_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            // The three flags select upper, lower or change-case, and each menu item sets exactly
            // one of them.
            if (ctrl != null)
                SQLEditor.ChangeCharacterCasing(ctrl, true, false, false);
        }

        private void mnuEditMakeLower_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            if (ctrl != null)
                SQLEditor.ChangeCharacterCasing(ctrl, false, true, false);
        }

        private void mnuEditChangeCase_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            if (ctrl != null)
                SQLEditor.ChangeCharacterCasing(ctrl, false, false, true);
        }

        private void MainMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Opening any main menu first brings the full-screen control back to its normal
            // parent.
            IsFullScreen = false;
        }

        /// <summary>
        /// Builds DatabaseInfo and DBObjectInfo from the selected tree tags and asks the schema
        /// helper for a grooming script, taking the server's case rules into account. An empty
        /// script does nothing. Otherwise the script goes into a new tab, marked unmodified with
        /// the caret at the start. For example, a command name "Groom" gives "grooming" in the
        /// message text, together with the table's qualified name.
        /// </summary>
        private void pmnuTableGroom_Click(object sender, EventArgs e)
        {
            DBNodeTag dbTag = null;
            TableNodeTag tableNodeTag = null;

            GetTableTagFromTag(out tableNodeTag, out dbTag);

            if (dbTag != null && tableNodeTag != null)
            {
                string cs = GetConnectionString(dbTag.Name);

                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                {
                    DatabaseInfo db = new DatabaseInfo(dbTag.id, dbTag.Owner, dbTag.Schema, dbTag.Name, dbTag.description, dbTag.collation, dbTag.charset);
                    DBObjectInfo tbl = new DBObjectInfo(tableNodeTag.id, tableNodeTag.Owner, tableNodeTag.Schema, tableNodeTag.Name, tableNodeTag.description);
                    string query = helper.GetGroomingStatement(db, tbl, IsLowerCaseServer, IsCaseSensitiveServer);
                    if (!String.IsNullOrEmpty(query))
                    {
                        AddNewTab();
                        SQLEditor.ReplaceSelection(ActiveQueryEdit, query);
                        SQLEditor.SetModified(ActiveQueryEdit, false);
                        SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                        SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
                        MessageBox.Show(MdiParent, string.Format("SQL statemets for {1}ing the {0} table added to a new SQL window successfully.\r\n\r\nPlease make sure the script does what it is supposed to do and execute it.",
                         tableNodeTag.GetQualifiedName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer), helper.GroomTableCommandName.ToLower()),
                        helper.GroomTableCommandName + " Query Generated Successfully", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the selected node belongs to a database node. The helper builds a
        /// grooming form from the connection string, and that form is shown as a child of the same
        /// MDI parent. The helper is disposed once the form has been created.
        /// </summary>
        private void mnuObjectDBGroom_Click(object sender, EventArgs e)
        {
            TreeNode node = GetDbNode(trvDB.SelectedNode);
            if (node != null && node.Tag != null && node.Tag is DBNodeTag)
            {
                DBNodeTag tag = (DBNodeTag)node.Tag;
                if (tag != null)
                {
                    string cs = GetConnectionString(tag.Name);
                    using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                    {
                        Form groom = helper.CreateGroomingForm(cs, IsLowerCaseServer, IsCaseSensitiveServer);
                        if (groom != null)
                        {
                            groom.MdiParent = MdiParent;
                            groom.Show();
                        }
                    }
                }
            }
        }

        private void pmnuDatabase_Popup(object sender, EventArgs e)
        {
            // Grooming is enabled only when the server version is known and supports it. Refresh
            // is shown only when the tree is grouped by schema.
            pmnuDatabaseGroom.Enabled = Version != null && Version.SupportsGrooming;
            pmnuDatabaseRefresh.Visible = GroupBySchema;
            AddExtensionsMenusForObjects(sender as ContextMenu);
        }


        #endregion

        private void mnuEditOutliningExpand_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            if (ctrl != null)
                SQLEditor.ChangeOutlining(ctrl, true);
        }

        private void mnuEditOutliningCollapse_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            if (ctrl != null)
                SQLEditor.ChangeOutlining(ctrl, false);
        }
        /// <summary>
        /// Queried once through a connection to the system database, then cached in the nullable
        /// field. A failure is logged and cached as false, so the server is not asked again.
        /// </summary>
        private bool IsLowerCaseServer
        {
            get
            {
                if (!isLowerCaseServer.HasValue)
                {
                    try
                    {
                        string cs = GetConnectionString(systemDbName);

                        using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                        {
                            isLowerCaseServer = helper.IsLowerCaseServer();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                        isLowerCaseServer = false;
                    }
                }

                return isLowerCaseServer.Value;
            }
        }

        /// <summary>
        /// Same lazy, cached-once pattern as IsLowerCaseServer. A failure is also cached as false.
        /// </summary>
        private bool IsCaseSensitiveServer
        {
            get
            {
                if (!isCaseSensitiveServer.HasValue)
                {
                    try
                    {
                        string cs = GetConnectionString(systemDbName);
                        using (ISchemaHelper helper = Utilities.CreateSchemaHelper(cs))
                        {
                            isCaseSensitiveServer = helper.IsCaseSensitiveServer();
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                        isCaseSensitiveServer = false;
                    }
                }

                return isCaseSensitiveServer.Value;
            }
        }


        /// <summary>
        /// Shows aggregates only when the selection has more than one value, and otherwise clears
        /// the label. Average and Sum need at least one numeric value. Min and Max prefer numbers
        /// and fall back to dates formatted with QADateTimeFormat. Each part is added only if its
        /// flag is set in QAGridAggregates, in a fixed order, and ends with three spaces. Example:
        /// with Avg and Count enabled and three numeric cells, the label reads "Avg: x   Count: 3
        /// ".
        /// </summary>
        private void UpdateAggregates()
        {
            Control gridControl = ActiveResultsGrid;

            GridAggregates info = GridUtils.GetSelectedAggregates(gridControl, Config.Cfg.QAGridAggregates);

            if ((info != null) && (info.Count > 1))
            {
                bool hasNumber = info.NumericCount > 0;
                bool hasDate = info.DateCount > 0;

                StringBuilder sb = new StringBuilder();

                if (hasNumber && (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Average) != 0)
                    sb.AppendFormat("Avg: {0}   ", info.Average);

                if ((Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Count) != 0)
                    sb.AppendFormat("Count: {0}   ", info.Count);

                if ((Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.CountDistinct) != 0)
                    sb.AppendFormat("Distinct: {0}   ", info.CountDistinct);

                if ((Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.NumericCount) != 0)
                    sb.AppendFormat("Num. count: {0}   ", info.NumericCount);

                if ((Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Min) != 0)
                {
                    if (hasNumber)
                        sb.AppendFormat("Min: {0}   ", info.Min);
                    else
                    if (hasDate)
                        sb.AppendFormat("Min: {0}   ", info.MinDate.ToString(Config.Cfg.QADateTimeFormat));
                }

                if ((Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Max) != 0)
                {
                    if (hasNumber)
                        sb.AppendFormat("Max: {0}   ", info.Max);
                    else
                    if (hasDate)
                        sb.AppendFormat("Max: {0}   ", info.MaxDate.ToString(Config.Cfg.QADateTimeFormat));
                }

                if (hasNumber && (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Sum) != 0)
                    sb.AppendFormat("Sum: {0}   ", info.Sum);

                lblAggregates.Text = sb.ToString();
            }
            else
                lblAggregates.Text = string.Empty;
        }

        private void btnAggsAvg_Click(object sender, EventArgs e)
        {
            // The flag comes from the clicked item's Tag, so any item whose Tag holds a
            // GridAggregate can share this handler. The item's Checked value decides whether the
            // flag is set or cleared.
            GridAggregates.GridAggregate type = (GridAggregates.GridAggregate)(sender as ToolStripMenuItem).Tag;
            bool newState = (sender as ToolStripMenuItem).Checked;
            if (newState)
                Config.Cfg.QAGridAggregates |= type;
            else
                Config.Cfg.QAGridAggregates &= ~type;
            UpdateAggregates();
        }

        private void pmnuAggregates_Opening(object sender, CancelEventArgs e)
        {
            // Syncs every check mark with QAGridAggregates each time the menu opens.
            btnAggsAvg.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Average) != 0;
            btnAggsCount.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Count) != 0;
            btnAggsNumCount.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.NumericCount) != 0;
            btnAggsMin.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Min) != 0;
            btnAggsMax.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Max) != 0;
            btnAggsSum.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.Sum) != 0;
            btnAggsCountDistinct.Checked = (Config.Cfg.QAGridAggregates & GridAggregates.GridAggregate.CountDistinct) != 0;
        }

        private void lblAggregates_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                Control parent = (sender as ToolStripItem).Owner;
                // e.Location is relative to the label, so the label's Left is added to place the
                // menu relative to the owning strip, opening above and to the left.
                pmnuAggregates.Show(parent, new Point(e.Location.X + (sender as ToolStripLabel).Bounds.Left, e.Location.Y), ToolStripDropDownDirection.AboveLeft);
            }
        }

        private void pmnuAggregates_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            // Keeps the menu open after an item click, so several aggregates can be toggled in one
            // visit.
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
                e.Cancel = true;
        }

        private void pmnuGrid_Opening(object sender, CancelEventArgs e)
        {
            // No menu appears when there is no results grid or the grid is disabled.
            e.Cancel = (ActiveResultsGrid == null) || (!ActiveResultsGrid.Enabled);
            if (!e.Cancel)
            {
                AddExtensionsMenusForResultSet(ActiveResultsGrid, sender as ContextMenuStrip);

                ActiveResultsGrid.Focus();

                pmnuGridColumnProperties.Visible = false;

                var data = GridUtils.GetHitTestInfo(ActiveResultsGrid);
                // Column actions appear only when the hit test finds a column whose table has
                // rows. The hit info is kept in ContextMenuLastColumnInfo for the click handlers.
                // Data bars, frequency distribution and Pareto are enabled only for numeric column
                // types.
                if ((data != null) && (data.Column != null) && (data.Column.Table.Rows.Count > 0))
                {
                    ContextMenuLastColumnInfo = data;

                    pmnuGridColumnProperties.Text = string.Format("Actions for `{0}` column", data.Column.Caption);
                    pmnuGridColumnProperties.Visible = true;

                    bool numericType = DataTypesHelper.SysIsNumericType(data.Column.DataType);

                    pmnuGridColumnPropertiesDataBars.Enabled = numericType;
                    pmnuGridColumnPropertiesDataBars.Checked = data.Grid.DataBarColumns.Contains(data.ColumnIndex);

                    pmnuGridColumnPropertiesFreqDistrib.Enabled = numericType;
                    pmnuGridColumnPropertiesPareto.Enabled = numericType;
                }

                CheckControls();
            }
        }

        private void pmnuGridColumnPropertiesDataBars_Click(object sender, EventArgs e)
        {
            // Acts on the column captured when the grid menu last opened, not on the current mouse
            // position.
            if ((ContextMenuLastColumnInfo != null) && (ContextMenuLastColumnInfo.Grid != null))
                ContextMenuLastColumnInfo.Grid.ToggleDataBars(ContextMenuLastColumnInfo);
        }

        private void pmnuGridColumnPropertiesFreqDistrib_Click(object sender, EventArgs e)
        {
            if ((ContextMenuLastColumnInfo != null) && (ContextMenuLastColumnInfo.Grid != null))
                ContextMenuLastColumnInfo.Grid.ShowFrequencyDistributionChart(ContextMenuLastColumnInfo);
        }

        private void pmnuGridColumnPropertiesPareto_Click(object sender, EventArgs e)
        {
            if ((ContextMenuLastColumnInfo != null) && (ContextMenuLastColumnInfo.Grid != null))
            {
                Nordemex.MPP.Common.Licensing.UsageReporting.RecordFeature("QA", "Pareto");
                ContextMenuLastColumnInfo.Grid.ShowParetoChart(ContextMenuLastColumnInfo);
            }
        }

        private void mnuEditGotoLine_Click(object sender, EventArgs e)
        {
            Control ctrl = ActiveQueryEdit;
            if (ctrl != null)
            {
                int lineCount = SQLEditor.GetLineCount(ctrl);
                if (lineCount > 0)
                {
                    // The editor's line number is zero-based, so the dialog shows it plus one.
                    int current = SQLEditor.GetCurrentLineNumber(ctrl) + 1;

                    using (frmQueryValue dlg = new frmQueryValue("Goto Line", string.Format("Line Number (1 - {0})", lineCount), current.ToString(), false, null))
                    {
                        dlg.ValidateInput += (s, ea) =>
                        {
                            int ln = -1;
                            // Rejects non-integers and values outside 1 to lineCount, so OK is
                            // accepted only with a valid line.
                            ea.IsValid = int.TryParse(ea.Value.Trim(), out ln) && ln >= 1 && ln <= lineCount;
                            if (!ea.IsValid)
                                ea.ErrorMessage = string.Format("Please specify an integral value in the range from 1 to {0}", lineCount);
                        };
                        if (dlg.ShowDialog(MdiParent) == DialogResult.OK)
                        {
                            int line = -1;
                            // Repeats the range check, then converts back to zero-based. Example:
                            // with 120 lines, entering "15" calls GotoLine with 14.
                            if (int.TryParse(dlg.Value.Trim(), out line) && line >= 1 && line <= lineCount)
                            {
                                if (line > 0)
                                    --line;
                                SQLEditor.GotoLine(ctrl, line);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the filter submenu from QAEntityFilters, storing each filter in its item's Tag.
        /// Only the first filter matching activeEntityFilter is checked. If none matches, "None" is
        /// checked and the active filter is cleared before ApplyCurrentFilter runs. An empty list
        /// disables the submenu.
        /// </summary>
        private void RebindEntityFilters()
        {
            bool checkedOne = false;

            pmnuViewFiltersSelect.DropDownItems.Clear();
            foreach (EntityFilter filter in Config.Cfg.QAEntityFilters)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(filter.Name, null, EntityFilterMenuClicked);
                item.Tag = filter;
                pmnuViewFiltersSelect.DropDownItems.Add(item);
                if (!checkedOne && activeEntityFilter != null && filter.IsTheSame(activeEntityFilter))
                {
                    item.Checked = true;
                    checkedOne = true;
                }
            }

            pmnuViewFiltersSelect.Enabled = pmnuViewFiltersSelect.DropDownItems.Count > 0;

            if (!checkedOne)
            {
                pmnuViewFiltersNone.Checked = true;
                activeEntityFilter = null;
            }
            ApplyCurrentFilter();
        }
    }
}
