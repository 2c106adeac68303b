/*
 * Builds and maintains the DDL editor's object tree and the window plumbing around it.
 * PopulateEntities rebuilds each category root from the schema dataset `ds`, filtered to the first
 * database row. It builds the nodes through AddNamedEntity and its siblings, which store each
 * DataRow in the node's Tag and label it through GetDisplayEntityName. The two View menu toggles
 * change that label format and trigger UpdateTreeLables, which relabels and resorts the nodes in
 * place. CheckControls keeps the toolbar in step with the selection and the modified marker. The
 * rest handles closing with a save prompt, crash-recovery snapshots marshalled onto the UI thread,
 * and toolbar merging on activation.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.ServiceModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Security;
using Nordemex.MPP.Common;
using Nordemex.MPP.Data;
using Nordemex.MPP.Netezza;
using Nordemex.MPP.SqlServer;
using Nordemex.MPP.Sql;
using Nordemex.MPP.Teradata;
using Nordemex.MPP.UI;
#pragma warning disable 1591
#pragma warning disable 612

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditDDL : Form
    {
        private void CheckControls()
        {
            // Enablement depends on the type of DataRow behind the selected node, and on the node
            // kind for the key menus. With no selection, GetObjectRow's result decides whether any
            // button stays enabled.
            TreeNode parentNode = trvObjects.SelectedNode;
            DataRow row = GetObjectRow(parentNode);

            NodeKind currNodeKind = GetNodeKind(parentNode);

            btnTable.Enabled = row != null && row is DBSchemaDataSet.TablesRow;
            btnFK.Enabled = btnTable.Enabled;
            // Edit and delete for foreign and unique keys need both a table-backed row and a node
            // of the matching key kind. A table node alone enables the FK and UK buttons but not
            // these menu items.
            pmnuFKEdit.Enabled = btnFK.Enabled && currNodeKind == NodeKind.ForeignKey;
            pmnuFKDelete.Enabled = btnFK.Enabled && currNodeKind == NodeKind.ForeignKey;
            btnUK.Enabled = btnTable.Enabled;
            pmnuUKEdit.Enabled = btnUK.Enabled && currNodeKind == NodeKind.UniqueKey;
            pmnuUKDelete.Enabled = btnUK.Enabled && currNodeKind == NodeKind.UniqueKey;            
            btnView.Enabled = row != null && row is DBSchemaDataSet.ViewsRow;
            btnMatView.Enabled = row != null && row is DBSchemaDataSet.MaterializedViewsRow;
            btnExtTable.Enabled = row != null && row is DBSchemaDataSet.ExtTablesRow;
            btnSequence.Enabled = row != null && row is DBSchemaDataSet.SequencesRow;
            btnSP.Enabled = row != null && row is DBSchemaDataSet.SPsRow;
            btnDictionary.Enabled = row != null && row is DBSchemaDataSet.DictionariesRow;
            btnSynonym.Enabled = row != null && row is DBSchemaDataSet.SynonymsRow;

            // Visibility is stricter than enablement: in read-only mode every object button is
            // hidden, even when the selection would enable it.
            btnTable.Visible = btnTable.Enabled && !readOnlyMode;
            btnFK.Visible = btnTable.Visible && !readOnlyMode;
            btnUK.Visible = btnTable.Visible && !readOnlyMode;
            btnView.Visible = btnView.Enabled && !readOnlyMode;
            btnMatView.Visible = btnMatView.Enabled && !readOnlyMode;
            btnExtTable.Visible = btnExtTable.Enabled && !readOnlyMode;
            btnSequence.Visible = btnSequence.Enabled && !readOnlyMode;
            btnSP.Visible = btnSP.Enabled && !readOnlyMode;
            btnDictionary.Visible = btnDictionary.Enabled && !readOnlyMode;
            btnSynonym.Visible = btnSynonym.Enabled && !readOnlyMode;

            // The asterisk label mirrors the dataset's pending changes, so it reflects the state
            // at the last call to CheckControls.
            bool isModified = ds.HasChanges();
            lblFileModified.Text = isModified ? "*" : string.Empty;
        }

        /// <summary>
        /// Walks exactly two levels: the category roots and their direct children. Deeper nodes
        /// such as columns under a table are not relabeled here.
        /// </summary>
        private void UpdateTreeLables()
        {
            this.Cursor = Cursors.WaitCursor;
            // BeginUpdate suppresses repainting while many labels change. The finally block always
            // pairs it with EndUpdate and restores the cursor, even if relabeling throws.
            trvObjects.BeginUpdate();
            try
            {
                foreach (TreeNode rootNode in trvObjects.Nodes)
                {
                    foreach (TreeNode objNode in rootNode.Nodes)
                    {
                        NodeKind kind = GetNodeKind(objNode);
                        switch (kind)
                        {
                            // Every object kind listed here gets its text rebuilt from the Tag
                            // row. Nodes of any other kind keep their current text.
                            case NodeKind.Table:
                            case NodeKind.View:
                            case NodeKind.MaterializedView:
                            case NodeKind.ExtTable:
                            case NodeKind.Synonym:
                            case NodeKind.SP:
                            case NodeKind.UDF:
                            case NodeKind.Sequence:
                            case NodeKind.Dictionary:
                            case NodeKind.ScalarFunction:
                            case NodeKind.TableFunction:
                            case NodeKind.Aggregate:
                            case NodeKind.WindowFunction: //refresh labels to appear based on "Quoted Identifiers" flag value
                                objNode.Text = GetDisplayEntityName(objNode.Tag as DataRow);
                                break;
                        }
                    }

                    //resort the objects since the names have changed
                    Utilities.Tree_SortChildren(trvObjects.Handle, rootNode.Handle, /*reverse*/false, null);
                }
            }
            finally
            {
                // Invalidate forces a repaint after EndUpdate, so the resorted order shows at
                // once.
                trvObjects.EndUpdate();
                trvObjects.Invalidate();
                this.Cursor = Cursors.Default;
            }
        }

        private void pmnuViewQuotedIdentifiers_Click(object sender, EventArgs e)
        {
            // The Checked state is flipped first because UseQuotedIdentifiers is read from it.
            // GetDisplayEntityName therefore sees the new value during UpdateTreeLables and
            // RefreshDDL.
            pmnuViewQuotedIdentifiers.Checked = !pmnuViewQuotedIdentifiers.Checked;
            UpdateTreeLables();
            if (trvObjects.SelectedNode != null)
            {
                // The script is regenerated only when the selection maps to a row, so the DDL text
                // follows the new identifier style.
                DataRow row = GetObjectRow(trvObjects.SelectedNode);
                if (row != null)
                    RefreshDDL(trvObjects.SelectedNode, row);
            }
        }

        private void pmnuViewEntitySchema_Click(object sender, EventArgs e)
        {
            // Same order as the quoted-identifiers toggle: the flag is flipped before relabeling,
            // because ShowSchema is read from it.
            pmnuViewEntitySchema.Checked = !pmnuViewEntitySchema.Checked;
            UpdateTreeLables();
            if (trvObjects.SelectedNode != null)
            {
                DataRow row = GetObjectRow(trvObjects.SelectedNode);
                if (row != null)
                    RefreshDDL(trvObjects.SelectedNode, row);
            }
        }

        /// <summary>
        /// Read live from the menu check state, so no separate field has to be kept in sync.
        /// </summary>
        private bool UseQuotedIdentifiers { get { return pmnuViewQuotedIdentifiers.Checked; } }

        private bool ShowSchema { get { return pmnuViewEntitySchema.Checked; } }

        /// <summary>
        /// Returns the first root whose Tag equals the requested kind, or null when that category
        /// is absent. Unboxing each root's Tag to NodeKind means every root must carry a NodeKind
        /// Tag; any other Tag makes the cast throw.
        /// </summary>
        private TreeNode FindParentNode(NodeKind kind)
        {
            for (int i = 0; i < trvObjects.Nodes.Count; i++)
            {
                if ((NodeKind)trvObjects.Nodes[i].Tag == kind)
                    return trvObjects.Nodes[i];
            }
            return null;
        }

        private void edtQuery_Enter(object sender, EventArgs e)
        {
            // While the query editor has focus, it is registered as the target of the shared find
            // dialog. The Leave handler clears it again.
            frmFind.TheEdit = (Control)sender;
        }

        private void edtQuery_Leave(object sender, EventArgs e)
        {
            frmFind.TheEdit = null;
        }

        private void frmEditDDL_Activated(object sender, EventArgs e)
        {
            // Each time this window becomes active, its own toolbar is merged into the main
            // application strip. Deactivate undoes the merge, so only the active editor's buttons
            // show there.
            ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }

        private void frmEditDDL_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        /// <summary>
        /// Returns whether the form may close. Yes runs the send/save menu action and then
        /// re-checks `ds`; if changes remain, closing is blocked. No allows closing without saving,
        /// Cancel blocks closing, and an unmodified or null dataset closes without a prompt.
        /// </summary>
        bool SaveChanges()
        {
            bool okToClose = true;
            bool doSave = true;
            if (ds != null && ds.HasChanges())
            {
                // The window is brought forward before the prompt, so the user can see which DDL
                // the question is about.
                frmMain.TryActivateChild(this);
                DialogResult result = MessageBox.Show(MdiParent, "The DDL has been modified. Would you like to save it?", "Confirm Closing Modified DDL", MessageBoxButtons.YesNoCancel
                    , MessageBoxIcon.Question);

                doSave = result == System.Windows.Forms.DialogResult.No;
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    okToClose = false;
                }

                if (okToClose && !doSave)
                {
                    // PerformClick runs the menu item's handler synchronously. The HasChanges
                    // check below therefore sees the dataset state after that save attempt.
                    mnuFileSend.PerformClick();

                    doSave = !ds.HasChanges();
                    if (!doSave)
                    {
                        okToClose = false;
                    }
                }
            }
            return okToClose;
        }    

        void DoGetModifiedQueries(CrashRecoverySupport.ModifiedWindowsData modifiedQueries)
        {
            // SolutionName is set on every call. A window entry is added only when there are edits
            // newer than the last recovery save.
            modifiedQueries.SolutionName = FileName;

            // The snapshot is skipped when the last edit is not later than the last recorded
            // recovery save. For example, with an edit at 10:00:05 and a save at 10:00:10 the
            // difference is negative, so nothing is added.
            if (((lastModifiedTime - lastRecoverySaveTime).TotalSeconds > 0))
            {
                string windowState = string.Empty;

                using (TextWriter tw = new StringWriter())
                {
                    // AcceptChanges runs on a copy, so the snapshot is written as plain current
                    // data. The live dataset keeps its pending changes and still reports itself
                    // modified.
                    var backupTable = (DBSchemaDataSet) ds.Copy();
                    backupTable.AcceptChanges();
                    backupTable.WriteXml(tw);
                    windowState = tw.ToString();
                }

                var win = new CrashRecoverySupport.ModifiedWindowData(this, windowState, FileName, CrashRecoverySupport.WindowType.DDLEditor, string.Empty, false, false, -1);
                modifiedQueries.Add(win);
            }
        }

        void GetModifiedQueries(CrashRecoverySupport.ModifiedWindowsData modifiedQueries)
        {
            // Invoke runs DoGetModifiedQueries synchronously on the thread that owns the form's
            // handle, so the dataset and controls are read on the UI thread. The caller blocks
            // until it returns.
            this.Invoke(new CrashRecoverySupport.GetModifiedDataDelegate(DoGetModifiedQueries), modifiedQueries);
        }

        void DoQueriesRecoverySaved(CrashRecoverySupport.ModifiedWindowsData queries)
        {
            // The recorded time is the baseline that DoGetModifiedQueries compares
            // lastModifiedTime against. After a save, an unchanged window is no longer
            // snapshotted.
            lastRecoverySaveTime = DateTime.Now;
        }

        void QueriesRecoverySaved(CrashRecoverySupport.ModifiedWindowsData queries)
        {
            // Marshalled to the UI thread like GetModifiedQueries, so the timestamp field is
            // written on the same thread that reads it.
            this.Invoke(new CrashRecoverySupport.DataRecoverySavedDelegate(DoQueriesRecoverySaved), queries);
        }

        private void frmEditDDL_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // SaveChanges may show a prompt and run a save. Its result decides whether closing
            // proceeds.
            e.Cancel = !SaveChanges();

            if (!e.Cancel)
            {
                // The window is unregistered from recovery and window tracking only when the close
                // goes ahead. A cancelled close leaves both registrations intact.
                RecoveryManager.RemoveWindow(this);
                WindowManager.RemoveWindow(this);
            }
        }

        private void Bind()
        {
            // The script text is cleared even when there is no dataset. The tree is rebuilt only
            // when `ds` is set.
            Clear();
            if (ds != null)
            {
                PopulateEntities();
            }
        }

        private void Clear()
        {
            // Clear only empties the script editor. The tree's contents are replaced separately by
            // PopulateEntities.
            SQLEditor.SetText(edtScript, string.Empty);
        }

        private string GetDisplayEntityName(DataRow row)
        {
            // Objects without a Schema value fall back to their Owner column, so both naming
            // styles can show a prefix. For example, Schema empty, Owner "dbo" and Name "Orders"
            // with ShowSchema on passes "dbo" as the schema.
            var schemaVal = DatabaseUtils.GetValueFromRow(row, "Schema", string.Empty).ToString();
            if (string.IsNullOrEmpty(schemaVal))
                schemaVal = DatabaseUtils.GetValueFromRow(row, "Owner", string.Empty).ToString();

            // With ShowSchema off, an empty schema is passed, so only the name is qualified.
            // Quoting and the dataset's case-sensitivity flags are handed to
            // SqlUtils.GetQualifiedName.
            return SqlUtils.GetQualifiedName(ShowSchema ? schemaVal : string.Empty,
                                             DatabaseUtils.GetValueFromRow(row, "Name", string.Empty).ToString(),
                                             UseQuotedIdentifiers, ds.IsLowerCaseSystem, ds.IsCaseSensitiveSystem);
        }

        /// <summary>
        /// Linear scan of the Tables root's direct children, matching the Tag row's ID. Returns
        /// null when the root is absent or no table has that ID.
        /// </summary>
        private TreeNode FindTableNode(long tableID)
        {
            TreeNode result = null;
            TreeNode tablesNode = FindParentNode(NodeKind.Tables);
            if (tablesNode != null)
            {
                foreach (TreeNode node in tablesNode.Nodes)
                {
                    if (node.Tag is DBSchemaDataSet.TablesRow && (node.Tag as DBSchemaDataSet.TablesRow).ID == tableID)
                    {
                        result = node;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup as FindTableNode, under the Dictionaries root and matching DictionariesRow
        /// IDs.
        /// </summary>
        TreeNode FindDictionaryNode(long id)
        {
            TreeNode result = null;
            TreeNode root = FindParentNode(NodeKind.Dictionaries);
            if (root != null)
            {
                foreach (TreeNode node in root.Nodes)
                {
                    if (node.Tag is DBSchemaDataSet.DictionariesRow && (node.Tag as DBSchemaDataSet.DictionariesRow).ID == id)
                    {
                        result = node;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup under the SynonymsRoot category, matching SynonymsRow IDs.
        /// </summary>
        TreeNode FindSynonymNode(long id)
        {
            TreeNode result = null;
            TreeNode root = FindParentNode(NodeKind.SynonymsRoot);
            if (root != null)
            {
                foreach (TreeNode node in root.Nodes)
                {
                    if (node.Tag is DBSchemaDataSet.SynonymsRow && (node.Tag as DBSchemaDataSet.SynonymsRow).ID == id)
                    {
                        result = node;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds every category root that exists in the tree from the dataset. Any exception is
        /// logged and shown in a message box, and CheckControls still runs afterwards.
        /// </summary>
        private void PopulateEntities()
        {
            this.Cursor = Cursors.WaitCursor;

            trvObjects.BeginUpdate();

            try
            {
                // Only the first database row is used. An empty Databases table throws here, and
                // the catch below turns that into the error dialog.
                var rootRow = (DBSchemaDataSet.DatabasesRow)ds.Databases[0];

                // The schema helper is created for the current provider and disposed when the
                // rebuild ends. Only table population uses it.
                using (Nordemex.MPP.Common.ISchemaHelper schemaHelper = Nordemex.MPP.Common.Utilities.CreateSchemaHelper(providerType))
                {
                    // The filter limits every category to objects whose ParentID is that
                    // database's ID. The CurrentRows state below leaves out rows marked deleted.
                    string filter = string.Format("ParentID={0}", rootRow.ID);
                    // sort by names for table while filters
                    string sortOder = "Name";
                    DataRow[] rows;
                    TreeNode tables = this.FindParentNode(NodeKind.Tables);
                    if (tables != null)
                    {
                        // Existing children are cleared before re-adding, so repeated calls
                        // replace nodes rather than duplicate them.
                        tables.Nodes.Clear();
                        rows = ds._Tables.Select(filter, sortOder, DataViewRowState.CurrentRows);

                        foreach (DBSchemaDataSet.TablesRow trow in rows)
                            this.AddTableNode(tables, trow, schemaHelper);

                        // sort the nodes by text when they're done 
                        Utilities.Tree_SortChildren(trvObjects.Handle, tables.Handle, /*reverse*/false);
                    }

                    TreeNode views = this.FindParentNode(NodeKind.Views);
                    if (views != null)
                    {
                        // Every remaining category follows the same pattern: select the rows,
                        // clear the old nodes, add one node per row, then sort by text. Each
                        // category is skipped when its root is missing.
                        rows = ds.Views.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        views.Nodes.Clear();
                        foreach (DBSchemaDataSet.ViewsRow row in rows)
                            this.AddViewNode(views, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, views.Handle, /*reverse*/false);
                    }

                    TreeNode matViews = this.FindParentNode(NodeKind.MaterializedViews);
                    if (matViews != null)
                    {
                        rows = ds.MaterializedViews.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        matViews.Nodes.Clear();
                        foreach (DBSchemaDataSet.MaterializedViewsRow row in rows)
                            this.AddMatViewNode(matViews, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, matViews.Handle, /*reverse*/false);
                    }

                    TreeNode extTables = this.FindParentNode(NodeKind.ExtTables);
                    if (extTables != null)
                    {
                        rows = ds.ExtTables.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        extTables.Nodes.Clear();
                        foreach (DBSchemaDataSet.ExtTablesRow row in rows)
                            this.AddExtTableNode(extTables, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, extTables.Handle, /*reverse*/false);
                    }

                    TreeNode sequences = this.FindParentNode(NodeKind.Sequences);
                    if (sequences != null)
                    {
                        rows = ds.Sequences.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        sequences.Nodes.Clear();
                        foreach (DBSchemaDataSet.SequencesRow row in rows)
                            this.AddSequenceNode(sequences, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, sequences.Handle, /*reverse*/false);
                    }

                    TreeNode sps = this.FindParentNode(NodeKind.SPs);
                    if (sps != null)
                    {
                        rows = ds.SPs.Select(filter, sortOder, DataViewRowState.CurrentRows);

                        sps.Nodes.Clear();
                        foreach (DBSchemaDataSet.SPsRow row in rows)
                            this.AddSPNode(sps, row);
                        // sort the nodes by text when they're done 
                        Utilities.Tree_SortChildren(trvObjects.Handle, sps.Handle, /*reverse*/false);
                    }

                    TreeNode dicts = this.FindParentNode(NodeKind.Dictionaries);
                    if (dicts != null)
                    {
                        rows = ds.Dictionaries.Select(filter, sortOder, DataViewRowState.CurrentRows);

                        dicts.Nodes.Clear();
                        foreach (DBSchemaDataSet.DictionariesRow row in rows)
                            this.AddDictionaryNode(dicts, row);
                        // sort the nodes by text when they're done 
                        Utilities.Tree_SortChildren(trvObjects.Handle, dicts.Handle, /*reverse*/false);
                    }

                    TreeNode synonyms = this.FindParentNode(NodeKind.SynonymsRoot);
                    if (synonyms != null)
                    {
                        rows = ds.Synonyms.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        synonyms.Nodes.Clear();
                        foreach (DBSchemaDataSet.SynonymsRow row in rows)
                            this.AddSynonymNode(synonyms, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, synonyms.Handle, /*reverse*/false);
                    }

                    var scalarFncs = FindParentNode(NodeKind.ScalarFunctions);
                    if (scalarFncs != null)
                    {
                        rows = ds.ScalarFunctions.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        scalarFncs.Nodes.Clear();
                        foreach (DBSchemaDataSet.ScalarFunctionsRow row in rows)
                            this.AddScalarFunctionNode(scalarFncs, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, scalarFncs.Handle, /*reverse*/false);
                    }

                    var tableFncs = FindParentNode(NodeKind.TableFunctions);
                    if (tableFncs != null)
                    {
                        rows = ds.TableFunctions.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        tableFncs.Nodes.Clear();
                        foreach (DBSchemaDataSet.TableFunctionsRow row in rows)
                            this.AddTableFunctionNode(tableFncs, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, tableFncs.Handle, /*reverse*/false);
                    }

                    var fncs = FindParentNode(NodeKind.Functions);
                    if (fncs != null)
                    {
                        rows = ds.Functions.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        fncs.Nodes.Clear();
                        foreach (DBSchemaDataSet.FunctionsRow row in rows)
                            this.AddUDFNode(fncs, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, fncs.Handle, /*reverse*/false);
                    }

                    var aggs = FindParentNode(NodeKind.UDAs);
                    if (aggs != null)
                    {
                        rows = ds.Aggregates.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        aggs.Nodes.Clear();
                        foreach (DBSchemaDataSet.AggregatesRow row in rows)
                            this.AddUDANode(aggs, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, aggs.Handle, /*reverse*/false);
                    }

                    var winFncs = FindParentNode(NodeKind.WindowFunctions);
                    if (winFncs != null)
                    {
                        rows = ds.WindowFunctions.Select(filter, sortOder, DataViewRowState.CurrentRows);
                        winFncs.Nodes.Clear();
                        foreach (DBSchemaDataSet.WindowFunctionsRow row in rows)
                            this.AddWindowFunctionNode(winFncs, row);
                        Utilities.Tree_SortChildren(trvObjects.Handle, winFncs.Handle, /*reverse*/false);
                    }

                    // Every category root is expanded so the rebuilt objects are visible at once.
                    foreach (var node in trvObjects.Nodes)
                        ((TreeNode)node).Expand();
                }
            }
            catch (Exception error)
            {
                Utilities.Log.error(error);
                MessageBox.Show(MdiParent, error.Message, "Error populating entity list", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                trvObjects.EndUpdate();
                trvObjects.Invalidate();
                this.Cursor = Cursors.Default;
            }
            // Runs after the finally block on both the success and the error path, so buttons and
            // the modified marker match the rebuilt tree.
            CheckControls();
        }

        private TreeNode AddSynonymNode(TreeNode entityParentNode, DBSchemaDataSet.SynonymsRow synonym)
        {
            // Synonyms use the shared builder with image 2 and the synonym context menu.
            return AddNamedEntity(entityParentNode, synonym, 2, pmnuSynonym);
        }

        private TreeNode AddDictionaryNode(TreeNode entityParentNode, DBSchemaDataSet.DictionariesRow dict)
        {
            // Unlike the other object nodes, this text comes from the raw Name, not
            // GetDisplayEntityName, so schema and quoting settings do not apply. An empty name
            // shows a placeholder label.
            var entityNode = new TreeNode(string.IsNullOrEmpty(dict.Name) ? "< unnamed >" : dict.Name);
            entityNode.Tag = dict;
            entityNode.ImageIndex = entityNode.SelectedImageIndex = 2;
            // In read-only mode no context menu is attached, so editing actions are unavailable
            // from the node.
            if (!readOnlyMode)
                entityNode.ContextMenuStrip = pmnuDictionary;

            entityParentNode.Nodes.Add(entityNode);
            return entityNode;
        }

        private TreeNode AddSPNode(TreeNode entityParentNode, DBSchemaDataSet.SPsRow sp)
        {
            return AddNamedEntity(entityParentNode, sp, 4, pmnuSP);
        }

        private TreeNode AddScalarFunctionNode(TreeNode entityParentNode, DBSchemaDataSet.ScalarFunctionsRow sp)
        {
            // Scalar, table, user-defined, aggregate and window functions get no context menu,
            // even outside read-only mode. They share image 4 with stored procedures.
            return AddNamedEntity(entityParentNode, sp, 4, null);
        }

        private TreeNode AddTableFunctionNode(TreeNode entityParentNode, DBSchemaDataSet.TableFunctionsRow sp)
        {
            return AddNamedEntity(entityParentNode, sp, 4, null);
        }

        private TreeNode AddUDFNode(TreeNode entityParentNode, DBSchemaDataSet.FunctionsRow sp)
        {
            return AddNamedEntity(entityParentNode, sp, 4, null);
        }

        private TreeNode AddUDANode(TreeNode entityParentNode, DBSchemaDataSet.AggregatesRow sp)
        {
            return AddNamedEntity(entityParentNode, sp, 4, null);
        }

        private TreeNode AddWindowFunctionNode(TreeNode entityParentNode, DBSchemaDataSet.WindowFunctionsRow sp)
        {
            return AddNamedEntity(entityParentNode, sp, 4, null);
        }

        private TreeNode AddSequenceNode(TreeNode entityParentNode, DBSchemaDataSet.SequencesRow sequence)
        {
            return AddNamedEntity(entityParentNode, sequence, 6, pmnuSequence);
        }

        private TreeNode AddExtTableNode(TreeNode entityParentNode, DBSchemaDataSet.ExtTablesRow extTable)
        {
            // Built like AddNamedEntity, plus the external table's columns are added as children
            // after the node is attached to its parent.
            TreeNode result = new TreeNode(GetDisplayEntityName(extTable));
            result.Tag = extTable;
            result.ImageIndex = result.SelectedImageIndex = 2;
            if (!readOnlyMode)
                result.ContextMenuStrip = pmnuExtTable;
            entityParentNode.Nodes.Add(result);
            PopulateExtColumns(extTable, result);
            return result;
        }

        private TreeNode AddMatViewNode(TreeNode entityParentNode, DBSchemaDataSet.MaterializedViewsRow matView)
        {
            return AddNamedEntity(entityParentNode, matView, 2, pmnuMatView);
        }

        /// <summary>
        /// Common node builder. The row stored in Tag is what GetObjectRow, the Find*Node lookups
        /// and UpdateTreeLables read back. A null contextMenu leaves the node without one.
        /// </summary>
        private TreeNode AddNamedEntity(TreeNode entityParentNode, DataRow row, int imageIndex, ContextMenuStrip contextMenu)
        {
            TreeNode result = new TreeNode(GetDisplayEntityName(row));
            result.Tag = row;
            result.ImageIndex = result.SelectedImageIndex = imageIndex;
            if (!readOnlyMode)
                result.ContextMenuStrip = contextMenu;
            entityParentNode.Nodes.Add(result);
            return result;
        }

        private TreeNode AddViewNode(TreeNode entityParentNode, DBSchemaDataSet.ViewsRow view)
        {
            return AddNamedEntity(entityParentNode, view, 2, pmnuView);
        }

        private TreeNode AddTableNode(TreeNode entityParentNode, DBSchemaDataSet.TablesRow table, Nordemex.MPP.Common.ISchemaHelper schemaHelper)
        {
            // The table node is added to the tree before its columns, keys and other children are
            // filled in beneath it.
            TreeNode tableNode = AddNamedEntity(entityParentNode, table, 2, pmnuTable);
            PopulateTableSubentities(table, schemaHelper, tableNode);
            return tableNode;
        }

        private void PopulateTableSubentities(DBSchemaDataSet.TablesRow table, Nordemex.MPP.Common.ISchemaHelper schemaHelper, TreeNode node)
        {
            // Subentity groups are populated in a fixed order: columns, references, unique keys,
            // check constraints, indexes, triggers, then partitions. All of them use the same
            // schema helper.
            this.PopulateColumns(table, node, schemaHelper);
            this.PopulateReferences(table, node, schemaHelper);
            this.PopulateUniqueKeys(table, node, schemaHelper);
            this.PopulateCheckConstraints(table, node, schemaHelper);
            this.PopulateIndexes(table, node, schemaHelper);
            this.PopulateTriggers(table, node, schemaHelper);
            this.PopulateTablePartitions(table, node, schemaHelper);
        }
    }
}
