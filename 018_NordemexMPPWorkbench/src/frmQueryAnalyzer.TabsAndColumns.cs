/*
 * Handles the query analyzer's context-menu, tab and tree events, and parses view definitions to
 * list the objects each view reads from. Most commands start from the tag on the selected trvDB
 * node. They climb to the enclosing database node to get a connection string, and they use a
 * schema helper or the DDL scripting routines to build SQL text. That text is put into a new query
 * tab, and some commands also execute it. Query tabs share their editor state with the query set
 * tree: closing a tab prompts to save and then removes the matching query set entry. Result tabs
 * are closed or cleared through ClearResults and CloseResultsPage.
 */
#region using statements
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

using Nordemex.MPP.Workbench.OptionsForm;
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Deployment.Application;
using Infragistics.Win.UltraWinTree;
using System.IO.Compression;
using Infragistics.Win.UltraWinEditors;
using Nordemex.MPP.Common;
using Nordemex.MPP.UI;
using Nordemex.MPP.Data;
using static Nordemex.MPP.Common.SchemaEntities;

using Nordemex.MPP.Sql;


using Nordemex.MPP.UI.Charting;



#endregion

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        #region Event Handlers

        /// <summary>
        /// Scripts the DDL of the selected entities into a fresh query tab. When GetDDLMulti
        /// returns null or empty text, no tab is created at all.
        /// </summary>
        private void pmnuEntitiesScriptDDLToQueryNew_Click(object sender, EventArgs e)
        {
            bool useSchema = false; 
            bool allDD=false;
            string sqlText = GetDDLMulti(out useSchema, out allDD);
            if (!string.IsNullOrEmpty(sqlText))
            {
                // GetDDLMulti returns two flags with the text, and both are passed to AddNewTab so
                // the new tab is created with the same settings the script was built with.
                AddNewTab(string.Empty, -1, allDD, useSchema);
                Control c = ActiveQueryEdit;
                SQLEditor.ReplaceSelection(c, sqlText);
                // After the script is inserted, the caret moves to the start with nothing
                // selected. The modified flag is cleared so that closing this generated tab does
                // not trigger the save prompt in tabQueries_CloseButtonClick.
                SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
                SQLEditor.SetModified(c, false);
            }
        }

        /// <summary>
        /// Acts only when the selected node is a schema node with an enclosing database node. Each
        /// category child (tables, views and so on) loses its cached entries in allObjects for that
        /// database and kind. Its children are replaced by a single placeholder node and it is
        /// collapsed, so the next expansion has to load the data again.
        /// </summary>
        private void pmnuSchemaRefresh_Click(object sender, EventArgs e)
        {
            if(trvDB.SelectedNode != null)
            {
                SchemaNodeTag schemaTag = trvDB.SelectedNode.Tag as SchemaNodeTag;
                TreeNode dbNode = GetDbNode(trvDB.SelectedNode);
                DBNodeTag dbTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
                if(dbTag != null && schemaTag != null)
                {
                    foreach(TreeNode node in trvDB.SelectedNode.Nodes)
                    {
                        NodeTag tag = node.Tag as NodeTag;
                        allObjects.Remove(dbTag.id, tag.kind);
                        node.Nodes.Clear();
                        // The placeholder child keeps the node's expand glyph visible even though
                        // its real children were removed.
                        node.Nodes.Add(ObtainingInfoCaption);
                        node.Collapse();
                    }
                }
            }
        }

        /// <summary>
        /// Maps each category node to the tag type its child entries use, gathers the child IDs of
        /// every mapped category into one list, and makes a single DoScriptDB call. For example,
        /// selecting a schema with Tables and Views yields one script holding both tables and
        /// views. Categories that have no mapping, or whose DDL the server does not support, add
        /// nothing.
        /// </summary>
        private void DoScriptChildEntities(List<TreeNode> nodesToProcess)
        {
            if (nodesToProcess != null && nodesToProcess.Count > 0)
            {
                List<long> objectIDs = new List<long>();
                NodeTag parentTag;
                Type subNodeTagType;
                FieldInfo idField;
                foreach (TreeNode parentNode in nodesToProcess)
                {
                    parentTag = parentNode.Tag as NodeTag;
                    if (parentTag != null)
                    {
                        subNodeTagType = null;
                        switch (parentTag.kind)
                        {
                            case NodeKind.Tables:
                            case NodeKind.ExternalTables:
                                subNodeTagType = typeof(TableNodeTag);
                                break;
                            case NodeKind.Views:
                            case NodeKind.MaterializedViews:
                                subNodeTagType = typeof(ViewNodeTag);
                                break;
                            case NodeKind.Sequences:
                                subNodeTagType = typeof(SequenceNodeTag);
                                break;
                            case NodeKind.SP:
                            case NodeKind.Procedures:
                            case NodeKind.Macros:
                                subNodeTagType = typeof(SPNodeTag);
                                break;
                            case NodeKind.UDFS:
                                // UDF categories are scripted only when the server supports UDF
                                // DDL. Otherwise subNodeTagType stays null and the category is
                                // skipped.
                                if (ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.GetUDFDDL))
                                {
                                    subNodeTagType = typeof(UDFNodeTag);
                                }
                                break;                                
                            case NodeKind.Aggregates:
                                if (ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.GetAggregatesDDL))
                                {
                                    subNodeTagType = typeof(AggregateNodeTag);
                                }
                                break;
                            // Functions reuse UDFNodeTag for their children but are gated by a
                            // different server feature than UDFS.
                            case NodeKind.Functions:
                                if (ServerFeatureEvaluator.SupportsFeature(internalSchemaHelper, ServerFeatures.GetRedshiftFunctionDDL))
                                {
                                    subNodeTagType = typeof(UDFNodeTag);
                                }
                                break;
                            case NodeKind.Synonyms:
                                subNodeTagType = typeof(SynonymNodeTag);
                                break;
                        }
                        if (subNodeTagType != null)
                        {
                            // The ID is read by reflection through a public field named "id" on
                            // the child tag type. If that type has no such field, GetField returns
                            // null and the category is skipped.
                            idField = subNodeTagType.GetField("id");
                            if (idField != null)
                            {
                                // A category whose children were never loaded is loaded first. The
                                // second NodeNeedsData check is separate because loading may still
                                // leave the node without data, and in that case it contributes no
                                // IDs.
                                if (NodeNeedsData(parentNode))
                                {
                                    //this method may re-fresh the object
                                    RefreshObjects(parentNode, false);
                                    parentNode.Collapse(); //otherwise cause duplication of new child nodes
                                }

                                if (!NodeNeedsData(parentNode))
                                {                                    
                                    // Appends the IDs of this category's children to the list
                                    // shared across all categories in this call.
                                    GetChildEntityIDs(parentNode, objectIDs, idField);
                                }
                            }
                        }
                    }
                }
                // DoScriptDB is not called when no category produced any ID.
                if (objectIDs.Count > 0)
                {
                    DoScriptDB(objectIDs);
                }
            }
        }

        /// <summary>
        /// For a schema node, every category child under it is passed on for scripting.
        /// </summary>
        private void pmnuSchemaScriptChildObjects_Click(object sender, EventArgs e)
        {
            SchemaNodeTag tag = trvDB.SelectedNode.Tag as SchemaNodeTag;
            if (tag != null)
            {
                List<TreeNode> nodesToProcess = new List<TreeNode>();
                foreach (TreeNode node in trvDB.SelectedNode.Nodes)
                {
                    nodesToProcess.Add(node);
                }
                DoScriptChildEntities(nodesToProcess);
            }
        }

        /// <summary>
        /// For a category node, only that single node is scripted.
        /// </summary>
        private void pmnuEntitiesScriptChildObjects_Click(object sender, EventArgs e)
        {
            NodeTag tag = trvDB.SelectedNode.Tag as NodeTag;
            if (tag != null)
            {
                List<TreeNode> nodesToProcess = new List<TreeNode>() { trvDB.SelectedNode };
                DoScriptChildEntities(nodesToProcess);
            }
        }

        private void lblUser_Click(object sender, EventArgs e)
        {
            DoConnect();
        }

        /// <summary>
        /// Clears the tab tooltip once the pointer leaves the tab strip.
        /// </summary>
        private void tabQueries_MouseLeave(object sender, EventArgs e)
        {
            tipTabs.SetToolTip(tabQueries, null);
        }

        /// <summary>
        /// Finds the tab under the pointer by hit-testing each tab rectangle. The tooltip shows
        /// that tab's file name. It is cleared when the tab has no file name or the pointer is over
        /// no tab, and it is reassigned only when its text actually changes.
        /// </summary>
        private void tabQueries_MouseMove(object sender, MouseEventArgs e)
        {
            for(int i = 0; i < tabQueries.TabCount; i++)
            {
                if(tabQueries.GetTabRect(i).Contains(e.X, e.Y))
                {
                    QueryEditTag tag = GetQueryTagForTab(tabQueries.TabPages[i]);
                    if(tag != null)
                    {
                        if(string.IsNullOrEmpty(tag.FileName))
                        {
                            tipTabs.SetToolTip(tabQueries, null);
                            return;
                        }

                        string fileName = tag.FileName;
                        if(string.Compare(tipTabs.GetToolTip(tabQueries), fileName) != 0)
                        {
                            tipTabs.SetToolTip(tabQueries, fileName);
                        }
                    }
                    // A tab with no QueryEditTag leaves the current tooltip unchanged.
                    return;
                }
            }
            tipTabs.SetToolTip(tabQueries, null);
        }

        /// <summary>
        /// Syncs the menu with the current state: the full-screen item is checked when the results
        /// are full screen, and rename is enabled only when both an active results tab and a grid
        /// exist. The whole menu is suppressed while the current query tab is executing.
        /// </summary>
        private void pmnuResultsTabs_Opening(object sender, CancelEventArgs e)
        {
            pmnuResultTabFullScreen.Checked = IsFullScreen;
            MyTabControl tabControl = ActiveResultsTab;
            Control grid = ActiveResultsGrid;
            pmnuResultTabRenameActive.Enabled = tabControl != null && grid != null;
            e.Cancel = IsExecutingCurrentTab;
        }

        /// <summary>
        /// Toggles full screen for the results area. Only when entering full screen is the active
        /// results tab stored as fullScreenControl. Leaving full screen keeps the stored value.
        /// </summary>
        private void pmnuResultTabFullScreen_Click(object sender, EventArgs e)
        {
            TabControl tab = ActiveResultsTab;
            if(tab != null)
            {
                if(!IsFullScreen)
                {
                    fullScreenControl = tab;
                }
                IsFullScreen = !IsFullScreen;
            }
        }

        /// <summary>
        /// When the results tab has a single page, ClearResults(true) runs instead of closing that
        /// last page. Otherwise only the selected page is closed.
        /// </summary>
        private void pmnuResultTabCloseCurrent_Click(object sender, EventArgs e)
        {
            TabControl tab = ActiveResultsTab;
            if(tab != null)
            {
                if(tab.TabCount == 1)
                {
                    ClearResults(true);
                } else
                {
                    CloseResultsPage(tab, tab.SelectedIndex);
                }
            }
        }

        private void pmnuResultTabCloseAll_Click(object sender, EventArgs e)
        {
            ClearResults(true);
        }

        /// <summary>
        /// Closing is refused when two or fewer pages remain or when the page is still executing.
        /// Inside, cancel set to true means the close goes ahead, and it is inverted into e.Cancel
        /// at the end. With prompting off, or with an unmodified editor, the tab closes. Yes saves
        /// it and closes only if the editor is no longer modified. No closes without saving, and
        /// Cancel keeps the tab.
        /// </summary>
        private void tabQueries_CloseButtonClick(object sender, MyTabControl.CloseButtonClickEventArgs e)
        {
        	
            e.Cancel = tabQueries.TabPages.Count <= 2 || IsExecutingOnTab(e.Page);
            if(!e.Cancel)
            {
                bool cancel = true;
                Control edit = GetQueryEditForTab(e.Page);
                // Selects the page being closed so that the save menu command and ActiveQueryEdit,
                // both used below, refer to this page's editor.
                tabQueries.SelectedIndex = e.PageIndex;
                if(Config.Cfg.QAPromptToSaveSQL)
                {
                    bool cancelSaving = false;
                    if(edit != null)
                    {
                        bool modified = SQLEditor.IsModified(edit);
                        if(modified)
                        {
                            DialogResult result = MessageBox.Show(MdiParent, "The query has been modified. Would you like to save it?", "Confirm Closing Modified Query", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            cancel = result == DialogResult.No;
                            cancelSaving = (result == DialogResult.Cancel);
                        }
                    }

                    if(!cancel && !cancelSaving)
                    {
                        // Saves through the regular save command. Checking the modified flag again
                        // afterwards shows whether the save actually happened, for example if the
                        // user dismissed a file dialog.
                        mnuQuerySave.PerformClick();
                        cancel = !SQLEditor.IsModified(edit);
                    }
                }

                if(cancel)
                {
                	ctlQuerySetTree1.Queries.IsDirty = true; // This is for the Close All operation
				
                    ClearResults(true);

                    QueryEditTag tag = GetQueryTagForTab(e.Page);

                    if (tabQueries.TabPages.Count == 2)
                    {
                        tabQueries.Tag = 0;
                    }

                    // ActiveQueryEdit refers to the closing page only because that page was
                    // selected above. The editor is detached from its parent before it is
                    // disposed.
                    Control activeEdit = ActiveQueryEdit;
                    if (activeEdit != null)
                    {
                        activeEdit.Parent = null;
                        activeEdit.Dispose();
                    }
                    if (tag != null)
                    {
					
                        // Removes the page's query set entry and disposes its tag after the editor
                        // is gone.
                        ctlQuerySetTree1.Queries.RemoveEntry(tag);
                        tag.Dispose();
                    }
                }
                e.Cancel = !cancel;
            }
        }

        /// <summary>
        /// Hides the close buttons once two or fewer pages remain, matching the rule the close
        /// handler uses to refuse closing.
        /// </summary>
        private void tabQueries_PageClosed(object sender, MyTabControl.PageCloseEventArgs e)
        {
            this.tabQueries.ShowCloseButtons = (tabQueries.TabPages.Count > 2); 
        }

        /// <summary>
        /// Keeps the query set tree in step with the tab strip by removing the entry for the page
        /// being closed.
        /// </summary>
        private void tabQueries_PageClosing(object sender, MyTabControl.PageCloseEventArgs e)
        {
            QueryEditTag tag = GetQueryTagForTab(e.Page); 

            ctlQuerySetTree1.Queries.RemoveEntry(tag);
        }

        /// <summary>
        /// Returns keyboard focus to the query editor after a database is chosen. Any exception
        /// thrown by Focus is swallowed so that the drop-down closes normally.
        /// </summary>
        private void cbxDatabases_DropDownClosed(object sender, EventArgs e)
        {
            if (ActiveQueryEdit != null)
            {
                try
                {
                    ActiveQueryEdit.Focus();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Passes the active query tab to CloseAllTabs.
        /// </summary>
        private void pmnuQueryTabsCloseAllNotRunningButActive_Click(object sender, EventArgs e)
        {
            CloseAllTabs(ActiveQueryTab);
        }

        /// <summary>
        /// The sender is expected to be the query set entry that raised the request, and it is
        /// mapped back to its tab page. Nothing happens when no page matches.
        /// </summary>
        private void ctlQuerySetTree1_CloseAllTabsButCurrentRequired(object sender, EventArgs e)
        {
            TabPage page = GetTabForQueryTag(sender as QuerySetEntry);
            if (page != null)
            {
                CloseAllTabs(page);
            }
        }

        /// <summary>
        /// The frequency chart is enabled only for numeric columns. Editing the comment is enabled
        /// only for non-system columns whose parent object is a table. With no column selected,
        /// both items are disabled.
        /// </summary>
        private void pmnuColumn_Popup(object sender, EventArgs e)
        {
            NodeKind parentKind = NodeKind.None;
            ColumnNodeTag tag = null;

            if(trvDB.SelectedNode != null && trvDB.SelectedNode.Tag is ColumnNodeTag)
            {
                tag = trvDB.SelectedNode.Tag as ColumnNodeTag;
                parentKind = GetParentObjectKind(trvDB.SelectedNode);
            }

            bool isNumericType = tag != null && DataTypesHelper.IsNumericType(tag.type);
            bool isSystem = tag != null && tag.isSystem;
            bool isTable = tag != null && parentKind == NodeKind.Table;

            pmnuColumnChartsFreq.Enabled = isNumericType;
            pmnuColumnEditComment.Enabled = isTable && !isSystem;

            AddExtensionsMenusForObjects(sender as ContextMenu);
        }

        /// <summary>
        /// Collects every numeric column of the parent object in tree order, numbered from 1, and
        /// opens the frequency dialog with the clicked column preselected. For columns id (int),
        /// name (varchar) and price (decimal), the list is id=1 and price=2, and clicking price
        /// preselects price. Any failure is logged and shown as "Error preparing chart".
        /// </summary>
        private void pmnuColumnChartsFreq_Click(object sender, EventArgs e)
        {
            if(trvDB.SelectedNode != null)
            {
                ColumnNodeTag column = trvDB.SelectedNode.Tag as ColumnNodeTag;
                if(column != null && DataTypesHelper.IsNumericType(column.type))
                {
                    try
                    {
                        TableNodeTag tableTag = GetParentObjectTag(trvDB.SelectedNode) as TableNodeTag;
                        DBNodeTag dbTag = GetDbNode(trvDB.SelectedNode).Tag as DBNodeTag;
                        string connectionString = GetConnectionString(dbTag.Name);

                        TreeNode tableNode = GetParentObjectNode(trvDB.SelectedNode);
                        TreeNode columnsNode = GetColumnsNode(tableNode);
                        List<ColumnInfo> columns = new List<ColumnInfo>();
                        int orderNo = 1;
                        ColumnInfo initColumn = null;

                        // Get all numeric columns
                        foreach (TreeNode node in columnsNode.Nodes)
                        {
                            ColumnNodeTag tag = node.Tag as ColumnNodeTag;
                            if (DataTypesHelper.IsNumericType(tag.type))
                            {
                                ColumnInfo columnInfo = new
                                    ColumnInfo(tag.Name, tag.type, true, "", "", -1, orderNo++, -1,
                                               false, 0, 0);
                                columns.Add(columnInfo);

                                // A reference comparison works here because the clicked node's tag
                                // is the same object that sits among the columns node's children.
                                if (object.ReferenceEquals(tag, column))
                                {
                                    initColumn = columnInfo;
                                }
                            }
                        }
                        // Create frequency parameter selection dialog
                        using (frmFrequencyParams frm =
                            new frmFrequencyParams((OwnedNamedObject)tableTag, columns, initColumn, connectionString, 
                                                   IsLowerCaseServer, IsCaseSensitiveServer))
                        {
                            // Only when the dialog returns OK is a schema helper opened for the
                            // database. The helper is disposed once the distribution has been
                            // shown.
                            if (frm.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                            {
                                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                                {
                                    DoShowFrequenceDistribution((TableNodeTag)tableTag,
                                        helper,
                                        frm.SelectedColumn,
                                        frm.RoundValues,
                                        frm.IntervalCount,
                                        frm.NullHandling,
                                        frm.NullValue);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        Utilities.ShowError("Error preparing chart", ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the frequency query and decides by row count. With no rows, it reports an empty
        /// table. With one row, it reports that single value, shown as NULL when the first field is
        /// null, together with its count. With two or more rows, it opens a chart window. A null
        /// result or a result with no tables shows nothing.
        /// </summary>
        private void DoShowFrequenceDistribution(TableNodeTag tableTag, ISchemaHelper schemaHelper, ColumnInfo column, bool round, int intervalCount, ChartNullHandling nullHandling, double nullValue)
        {
            FrequencyDistributionDataSet result = schemaHelper.GetFrequencyDistribution(tableTag.Schema, tableTag.Name, column, round, intervalCount, nullHandling, nullValue) as FrequencyDistributionDataSet;

            if (result != null && result.Tables.Count > 0)
            {
                switch (result.Frequencies.Rows.Count) 
                {
                    case 0:
                        {
                            MessageBox.Show(Config.Cfg.MainForm, "The table is empty",
                            "No data for analyzis",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                            break;
                        }
                    case 1:
                        {
                            MessageBox.Show(Config.Cfg.MainForm,
                                String.Format("The table contains single distinct value {0} repeated {1} time(s)",
                                              result.Frequencies[0].IsNull(0) ? "NULL" : result.Frequencies[0].Value.ToString(),
                                              result.Frequencies[0].Count),
                                "No data for analyzis",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                            break;
                        }
                    default:
                            frmChart chart = null;
                            // If creating or showing the chart fails, the form is disposed and the
                            // exception is rethrown to the click handler's catch block.
                            try
                            {
                                chart = new frmChart(frmChart.WorkbenchChartType.FrequencyDistribution, result);
                                chart.Show(MdiParent);
                            }
                            catch
                            {
                                chart.Dispose();
                                throw;
                            } 
                        break;
                }
            }

        }

        /// <summary>
        /// Builds a top-100 select for the clicked column through the schema helper, with the
        /// column name quoted according to the server's case rules. The script opens in a new tab
        /// marked unmodified and is executed against the column's database. If building the script
        /// fails, the error is shown, scriptText stays empty, and no tab is opened.
        /// </summary>
        private void pmnuColumnShowDistinct100_Click(object sender, EventArgs e)
        {
            TreeNode tableNode = GetParentObjectNode(trvDB.SelectedNode);
            if (tableNode != null)
            {
                ColumnNodeTag columnTag = trvDB.SelectedNode.Tag as ColumnNodeTag;
                TableNodeTag tableTag = tableNode.Tag as TableNodeTag;
                DBNodeTag dbTag = GetDbNode(tableNode).Tag as DBNodeTag;

                string scriptText = string.Empty;
                string connectionString = GetConnectionString(dbTag.Name);
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    try
                    {
                        scriptText = helper.GetTopNSelect(100, dbTag.Name, tableTag.Schema, tableTag.Name,
                            UseSchemaInScript, UseQuotedIdentifiers, SqlUtils.GetQuotedIdentifier(columnTag.Name, false, IsLowerCaseServer, IsCaseSensitiveServer), IsLowerCaseServer, IsCaseSensitiveServer, true);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message,
                            "Unable to create a script",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                if (!string.IsNullOrEmpty(scriptText))
                {
                    AddNewTab();
                    SQLEditor.ReplaceSelection(ActiveQueryEdit, scriptText);
                    SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                    SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
                    SQLEditor.SetModified(ActiveQueryEdit, false);
                    DoExecute(new List<string>() { dbTag.Name }, false, false);
                }
            }
        }

        /// <summary>
        /// Works like the distinct command, but asks the helper for a row-count select over a
        /// one-column list. On failure no tab is opened and nothing is executed.
        /// </summary>
        private void pmnuColumnShowCount_Click(object sender, EventArgs e)
        {
            TreeNode tableNode = GetParentObjectNode(trvDB.SelectedNode);
            if (tableNode != null)
            {
                ColumnNodeTag columnTag = trvDB.SelectedNode.Tag as ColumnNodeTag;
                TableNodeTag tableTag = tableNode.Tag as TableNodeTag;
                DBNodeTag dbTag = GetDbNode(tableNode).Tag as DBNodeTag;

                string scriptText = string.Empty;
                string connectionString = GetConnectionString(dbTag.Name);
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    try
                    {
                        scriptText = helper.GetColumnsRowCountSelect(100, dbTag.Name, tableTag.Schema, tableTag.Name,
                            UseSchemaInScript, UseQuotedIdentifiers,
                            new List<string>() { SqlUtils.GetQuotedIdentifier(columnTag.Name, false, IsLowerCaseServer, IsCaseSensitiveServer) }, IsLowerCaseServer, IsCaseSensitiveServer);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        MessageBox.Show(MdiParent, ex.Message,
                            "Unable to create a script",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                    }
                }
                if (!string.IsNullOrEmpty(scriptText))
                {
                    AddNewTab();
                    SQLEditor.ReplaceSelection(ActiveQueryEdit, scriptText);
                    SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                    SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
                    SQLEditor.SetModified(ActiveQueryEdit, false);
                    DoExecute(new List<string>() { dbTag.Name }, false, false);
                }
            }
        }

        /// <summary>
        /// Shows the global options dialog modally and disposes it when it closes.
        /// </summary>
        private void mnuGlobalOptions_Click(object sender, EventArgs e)
        {
            using (frmOptions frmOptions = new frmOptions())
            {
                frmOptions.ShowDialog();
            }
        }

        /// <summary>
        /// Column menu for views: only the frequency chart item is toggled, enabled for numeric
        /// columns. Extension menus are added as for other objects.
        /// </summary>
        private void pmnuViewColumn_Popup(object sender, EventArgs e)
        {
            ColumnNodeTag tag = null;
            if(trvDB.SelectedNode != null && trvDB.SelectedNode.Tag is ColumnNodeTag)
            {
                tag = trvDB.SelectedNode.Tag as ColumnNodeTag;
                GetParentObjectKind(trvDB.SelectedNode);
            }
            bool isNumericType = tag != null && DataTypesHelper.IsNumericType(tag.type);
            pmnuColumnChartsFreq.Enabled = isNumericType;

            AddExtensionsMenusForObjects(sender as ContextMenu);

        }

        /// <summary>
        /// Makes the selected database current in the combo box only if the combo lists the same
        /// name under an exact, case-sensitive comparison. Otherwise the selection is unchanged.
        /// </summary>
        private void pmnuDatabaseSetCurrent_Click(object sender, EventArgs e)
        {
            DBNodeTag tag = trvDB.SelectedNode.Tag as DBNodeTag;
            foreach (string item in cbxDatabases.Items)
            {
                if (string.Compare(item, tag.Name) == 0)
                {
                    cbxDatabases.SelectedItem = tag.Name;
                    break;
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Walks the joins of each select clause's FROM part and adds every named table once, using
        /// a case-insensitive check that keeps the first spelling seen. For example, "a" followed
        /// by "A" yields only "a". A join with no table name but with a subselect is searched
        /// recursively into the same list.
        /// </summary>
        private static void GetUsedEntityNames(SelectStatement select, List<string> entities)
        {
            foreach (SelectClause clause in select.SelectClauses)
            {
                if (clause.From != null && clause.From.Joins != null)
                {
                    foreach (JoinClause join in clause.From.Joins)
                    {
                        string name = join.TableName.Trim();
                        if (!String.IsNullOrEmpty(name))
                        {
                            var table = entities.FirstOrDefault(s => string.Compare(s, name, true) == 0);
                            if (table == null)
                            {
                                entities.Add(name);
                            }
                        }
                        else if (join.SubSelect != null && join.SubSelect is SelectStatement)
                        {
                            GetUsedEntityNames((SelectStatement)join.SubSelect, entities);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Turns a view definition into dependency rows of the form (view name, used object). The
        /// table is passed by ref, so repeated calls add rows for several views to one table, and
        /// it is created with two columns on first use. An empty definition adds nothing and leaves
        /// errorMessage empty. A body that is not a select, or that fails to parse, sets
        /// errorMessage instead of adding rows.
        /// </summary>
        private void GetViewDependencies(OwnedNamedObject viewTag, string definition, ref DataTable table, out string errorMessage)
        {
            errorMessage = String.Empty;
            if (!string.IsNullOrEmpty(definition))
            {
                // Normalizes the statement before checking for CREATE VIEW, so the " as " search
                // below works on the normalized text.
                definition = SqlUtils.NormalizeStatement(definition);
                if (SqlUtils.IsCreateViewStatement(definition, true))
                {
                    // Drops everything up to and including the first " as ", ignoring case, so
                    // that only the query body is parsed. For example, "create view v as select *
                    // from t" becomes "select * from t".
                    int pos = definition.IndexOf(" as ", StringComparison.InvariantCultureIgnoreCase);
                    if (pos > 0)
                    {
                        definition = definition.Remove(0, pos + " as ".Length).Trim();
                    }
                }
                try
                {
                    int endPos = -1;
                    StatementBase script = StatementBase.Parse(definition, 0, definition.Length, out endPos);
                    if (script != null)
                    {
                        if (script.Kind == SqlUtils.SqlStatementKind.Select)
                        {                            
                            SelectStatement select = script as SelectStatement;
                            if (select.SelectClauses != null)
                            {
                                List<string> usedEntities = new List<string>();
                                GetUsedEntityNames(select, usedEntities);

                                if (table == null)
                                {
                                    table = new DataTable();
                                    table.Columns.Add("Object");
                                    table.Columns.Add("Dependens On");
                                }
                                // The view name is formatted once with the current schema, quoting
                                // and case settings and reused for every row of this view.
                                string viewName = viewTag.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);

                                foreach (string entity in usedEntities)
                                {
                                    table.Rows.Add(new object[] { viewName, entity });
                                }
                            }
                        }
                        else
                        {
                            errorMessage = string.Format("Unable to parse {0} definition.",
                                viewTag.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                    errorMessage = string.Format("Unable to parse {0} definition.",
                        viewTag.FormatName(ShowSchema, UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer));
                }
            }
        }
        #endregion
    }
}
