/*
 * Loads the server's database list into the database tree and the database combo box, builds
 * connection strings that point at a chosen database, and handles the results grids, results tabs
 * and execution state of the query form. PopulateDatabases fetches the list through a schema
 * helper and builds one node per database with CreateDBNode. If the server asks for a new
 * password, schemaHelper_NewPasswordNeeded sets newPasswordSet and the list is read one more time.
 * GetConnectionString and the ConnectionString property both rely on dbToken, which
 * PopulateDatabases sets from the original connection string. ClearResults closes results pages
 * through CloseResultsPage and FreeResultsPageData, and SetExecuting switches the editor and
 * panels between running and idle.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Deployment.Application;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Serialization;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using ParameterInfo = Nordemex.MPP.Common.SqlUtils.ParameterInfo;
using Nordemex.MPP.UI;
using Infragistics.Win.UltraWinTree;                                                   
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        /// <summary>
        /// Refreshes content of the treeview if necessary.
        /// </summary>
        private bool PopulateDatabases(bool refreshDatabases, bool connectToSystemDB, bool silent)
        {
            // The return value stays false unless the database list is read or a cached list is
            // reused.
            bool success = false;
            // The wait cursor is restored in the finally block, even when an exception escapes.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                
                    // Reads the database name from the connection string and puts into dbToken the
                    // key used for it. GetConnectionString later uses that key to point the
                    // connection at another database.
                    initialDB = DatabaseUtils.GetConnectionStringDBName(connectionString, out dbToken);
                
                // A database already picked in the combo takes precedence over the one named in
                // the connection string.
                if (selectedComboDB.Length > 0)
                    initialDB = selectedComboDB;
                systemDbName = internalSchemaHelper.SystemDBName;
                // With connectToSystemDB the listing runs against the system database instead of
                // the database in the current connection string.
                string cString = connectToSystemDB ? GetConnectionString(systemDbName) : connectionString;

                // The helper is disposed when the using block ends, so every CreateDBNode call
                // that needs it must happen inside this block.
                using (var schemaHelper = Utilities.CreateSchemaHelper(cString))
                {
                    // The flag is cleared before the handler is attached, so only a password
                    // supplied during this call can trigger the retry below.
                    newPasswordSet = false;
                    schemaHelper.NewPasswordNeeded += schemaHelper_NewPasswordNeeded;
                    // A cached list is reused unless it is null or a refresh was asked for; reuse
                    // counts as success and makes no server call.
                    if ((databases == null) || refreshDatabases)
                    {
                        // A null dictionary means no size suffix is added to any database label
                        // further down.
                        dbSizes = Config.Cfg.QAObtainDBSizes ? new Dictionary<long, decimal>() : null;
                        try
                        {
                            // Entity counts are requested only when configured and not grouping by
                            // schema; in schema mode CreateDBNode adds a placeholder child instead
                            // of filling the children.
                            databases = schemaHelper.GetDatabases(string.Empty, Config.Cfg.QAObtainEntityCounts && (!GroupBySchema), ref dbSizes);
                            success = (databases != null);
                        }
                        catch (Exception e)
                        {
                            string msg = e.Message;
                            Utilities.Log.error(e);
                            // When the password handler supplied a new password during the failed
                            // call, the listing is tried exactly once more. If that works, the
                            // message is cleared so no error box appears.
                            if (newPasswordSet)
                            {
                                try
                                {
                                    databases = schemaHelper.GetDatabases(string.Empty, Config.Cfg.QAObtainEntityCounts && (!GroupBySchema), ref dbSizes);
                                    success = (databases != null);
                                    if (success)
                                        msg = string.Empty;
                                }
                                catch (Exception x)
                                {
                                    msg = x.Message;
                                    Utilities.Log.error(x);
                                }
                            }

                            // The error box is shown only if reading still failed, there is a
                            // message and the caller is not silent; silent callers just get false
                            // back.
                            if (!success && !string.IsNullOrEmpty(msg) && !silent)
                            {
                                MessageBox.Show((Form)MdiParent, msg, "Error reading list of databases", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                        success = true;
                    

                    if (success)
                    {
                        DatabasesNode.Text = string.Format(DatabasesNodeText, databases.Count);
                        DatabasesNode.ContextMenu = pmnuDatabases;
                        DatabasesNode.Tag = new NodeTag(NodeKind.Databases, string.Empty);
                        // Stores the combo text before the items are cleared. An empty value means
                        // nothing was chosen, so the initial database gets selected instead.
                        string requiredDB = string.IsNullOrEmpty(cbxDatabases.Text) ? string.Empty : cbxDatabases.Text;
                        DatabasesNode.Nodes.Clear();
                        cbxDatabases.Items.Clear();
                        // Maps each group name to its tree node; the empty-string key holds the
                        // "Uncategorized" node.
                        Dictionary<string, TreeNode> activeGroupNodes = new Dictionary<string, TreeNode>();
                        //add system groups if necessary
                        if (this.activeGrouping != null)
                        {
                            foreach (DBGroup group in activeGrouping.Groups)
                            {
                                TreeNode newNode = DatabasesNode.Nodes.Add(group.Name);
                                newNode.ImageIndex = newNode.SelectedImageIndex = EntityImageIndexes.ContainsKey(NodeKind.DBGroup) ? EntityImageIndexes[NodeKind.DBGroup] : -1;
                                newNode.Tag = new NodeTag(NodeKind.DBGroup, string.Empty, string.Empty, group.Name, group.Description);
                                activeGroupNodes[group.Name] = newNode;
                            }
                            // The catch-all node is added after all named groups. It is removed
                            // later if no database lands in it.
                            TreeNode unallocatedNode = DatabasesNode.Nodes.Add("Uncategorized");
                            unallocatedNode.ImageIndex = unallocatedNode.SelectedImageIndex = EntityImageIndexes.ContainsKey(NodeKind.DBGroup) ? EntityImageIndexes[NodeKind.DBGroup] : -1;
                            unallocatedNode.Tag = new NodeTag(NodeKind.DBGroup, string.Empty, string.Empty, string.Empty, "Databases not assigned to a group");
                            activeGroupNodes[string.Empty] = unallocatedNode;
                        }
                        bool initialDBOk = false;
                        bool systemDBOk = false;
                        // First pass: checks, ignoring case, whether the initial and system
                        // databases exist, and registers every database with allObjects.
                        foreach (DatabaseInfo db in databases)
                        {
                            if (string.Compare(initialDB, db.Name, true) == 0)
                                initialDBOk = true;
                            if ((!string.IsNullOrEmpty(systemDbName)) && (string.Compare(systemDbName, db.Name, true) == 0))
                                systemDBOk = true;

                            allObjects.AddDatabase(db, false);
                        }

                        // If the initial database is missing, a warning is shown even when silent.
                        // The system database is used if it is listed, otherwise the first listed
                        // database. With an empty list initialDB stays as it is, and the
                        // connection string is rebuilt for whichever name results.
                        if (!initialDBOk)
                        {
                            MessageBox.Show(Config.Cfg.MainForm, string.Format("Database `{0}` does not exist.", initialDB), "Wrong DB Name", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            
                            if (systemDBOk)
                                initialDB = systemDbName;
                            else if (databases.Count > 0)
                                initialDB = databases[0].Name;

                            connectionString = GetConnectionString(initialDB);
                        }

                        if (databases.Count > 0)
                        {
                            string humanReadableSize;
                            foreach (DatabaseInfo db in databases)
                            {

                                string dbName = db.Name;
                                string dbNodeText = GetDisplayLabel(db);
                                humanReadableSize = string.Empty;
                                // When sizes were fetched, a database with an entry gets its
                                // readable size appended to the label, as in "name (size)";
                                // databases without an entry keep the plain label.
                                if (dbSizes != null)
                                {
                                    decimal spaceUsed = new decimal();
                                    if (dbSizes.TryGetValue(db.ID, out spaceUsed))
                                    {
                                        humanReadableSize = StringUtils.GetHumanReadableSize(spaceUsed);
                                        dbNodeText += string.Format(" ({0})", humanReadableSize);
                                    }
                                }
                                // fill the combo
                                cbxDatabases.Items.Add(dbName);
                                // generate a tree node item
                                if (activeGrouping == null) //plain list
                                {
                                    // In a plain list each database gets one node. That node is
                                    // selected if it matches initialDB and nothing had been chosen
                                    // in the combo.
                                    TreeNode dbNode = CreateDBNode(schemaHelper, db, dbName, dbNodeText, humanReadableSize);
                                    DatabasesNode.Nodes.Add(dbNode);
                                    if ((string.Compare(dbName, initialDB, true) == 0) && (requiredDB.Length == 0))
                                    {
                                        trvDB.SelectedNode = dbNode;
                                    }
                                }
                                else
                                {
                                    // A database may belong to several groups and then gets a
                                    // separate node under each. For example, a database listed in
                                    // groups A and B appears twice. Databases in no group go under
                                    // "Uncategorized".
                                    IEnumerable<Nordemex.MPP.Common.DBGroup> groups = activeGrouping.Groups.Where(g => g.Databases.Contains(db.Name));
                                    List<TreeNode> groupNodes = new List<TreeNode>();
                                    if ((groups == null) || (groups.Count() == 0))
                                    {
                                        groupNodes.Add(activeGroupNodes[string.Empty]);
                                    }
                                    else
                                    {
                                        foreach (DBGroup groupOption in groups)
                                            groupNodes.Add(activeGroupNodes[groupOption.Name]);
                                    }
                                    foreach (TreeNode groupNode in groupNodes)
                                    {
                                        TreeNode dbNode = CreateDBNode(schemaHelper, db, dbName, dbNodeText, humanReadableSize);
                                        groupNode.Nodes.Add(dbNode);
                                    }
                                }
                                // requiredDB takes the name as listed, so the combo selection
                                // matches the server's casing. For example, initialDB "sales"
                                // matching "SALES" gives requiredDB "SALES".
                                if ((string.Compare(dbName, initialDB, true) == 0) && (requiredDB.Length == 0))
                                    requiredDB = dbName;
                            }
                            // Children are sorted with the native tree sort through the control
                            // and node handles.
                            Utilities.Tree_SortChildren(trvDB.Handle, DatabasesNode.Handle, false, null); //use native sorting by default
                        }
                        else
                        {
                            // With an empty list the combo still offers the initial database, so
                            // there is something to select.
                            cbxDatabases.Items.Add(initialDB);
                            requiredDB = initialDB;
                        }
                        if (activeGrouping != null)
                        { //remove empty nodes and append numbers of child objects
                            // Only the empty "Uncategorized" node is dropped; named groups stay
                            // even without children. For example, a group "Prod" with three
                            // database nodes is relabelled "Prod (3)", and an empty group shows
                            // "(0)".
                            foreach (TreeNode dbGroupNode in DatabasesNode.Nodes)
                            {
                                NodeTag tag = dbGroupNode.Tag as NodeTag;
                                bool isUncategorized = tag.Name.Length == 0;
                                if (isUncategorized && (dbGroupNode.Nodes.Count == 0))
                                    dbGroupNode.Remove();
                                else
                                {
                                    dbGroupNode.Text = string.Format("{0} ({1})", dbGroupNode.Text, dbGroupNode.Nodes.Count);
                                    Utilities.Tree_SortChildren(trvDB.Handle, dbGroupNode.Handle, false, null);
                                }
                            }
                            trvDB.SelectedNode = DatabasesNode; //just to scroll properly to the *end* of the list only
                            if (!string.IsNullOrEmpty(initialDB))
                            {
                                // Selects the first node found for the initial database, which may
                                // sit under any group.
                                List<TreeNode> list = GetDbNodes(initialDB);
                                if (list != null && list.Count > 0)
                                    trvDB.SelectedNode = list[0];
                            }
                            DatabasesNode.Expand();
                        }
                        // If requiredDB is not among the items, SelectedIndex stays -1. The system
                        // database name is then tried in upper case and then in lower case, and
                        // the connection string is switched to the system database whichever
                        // casing matched.
                        cbxDatabases.SelectedItem = requiredDB;
                        if (cbxDatabases.SelectedIndex < 0)
                        { //try uppercase name first
                            cbxDatabases.SelectedItem = systemDbName.ToUpper();
                            if (cbxDatabases.SelectedIndex < 0)
                            {
                                cbxDatabases.SelectedItem = systemDbName.ToLower();
                            }
                            connectionString = GetConnectionString(systemDbName);
                        }
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return success;
        }


        /// <summary>
        /// Create a node for each database based on the details in <see cref="DatabaseInfo"/> class.
        /// </summary>
        /// <param name="schemaHelper">A helper object for making DB calls.</param>
        /// <param name="db">DB info to take other details from.</param>
        /// <param name="dbName">DB name.</param>
        /// <param name="dbNodeText">Text to display on the tree for a database.</param>
        /// <param name="humanReadableSize">Space occupied.</param>
        /// <returns>A tree node.</returns>
        private TreeNode CreateDBNode(ISchemaHelper schemaHelper, DatabaseInfo db, string dbName, string dbNodeText, string humanReadableSize)
        {
            // The tag carries the database's ID, owner, schema, collation, charset and size for
            // later use by node handlers.
            TreeNode dbNode = new TreeNode(dbNodeText);
            dbNode.Tag = new DBNodeTag(db.ID, db.Owner, db.Schema, dbName, db.Description, db.Collation, db.Charset, humanReadableSize);
            // Uses -1 when no image is registered for database nodes.
            dbNode.ImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Database) ? EntityImageIndexes[NodeKind.Database] :  -1;
            dbNode.SelectedImageIndex = dbNode.ImageIndex;
            if (!string.IsNullOrEmpty(db.Description))
            {
                dbNode.ToolTipText = db.Description;
            }
            // Databases that accept connections get the context menu and children. When grouping
            // by schema, a placeholder child makes the node expandable before its content is
            // loaded; otherwise the children are filled now from the entity counts. Other
            // databases are greyed and get no children or menu.
            if (db.AcceptsConnections)
            {
                dbNode.ContextMenu = pmnuDatabase;
                DBEntityCounts counts = db.EntityCounts;
                if (GroupBySchema)
                {
                    dbNode.Nodes.Add(ObtainingInfoCaption);
                }
                else
                {
                    PopulateDatabaseChildren(schemaHelper, db.Name, dbNode, counts);
                }
            }
            else
            {
                dbNode.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Gray);
                dbNode.ToolTipText = "This database does not allow user connections at the moment.";
            }
            return dbNode;
        }

        /// <summary>
        /// Gets a new password from the user.
        /// </summary>
        /// <param name="sender">A control that raised the event.</param>
        /// <param name="e">Connection string that cannot be used with the current password.</param>
        void schemaHelper_NewPasswordNeeded(object sender, NewPasswordNeededEventArgs e)
        {
            string password = null;
            // The request is cancelled if the dialog is declined or returns a null password.
            // Otherwise the password goes back through the event args, and newPasswordSet lets
            // PopulateDatabases retry the listing.
            e.Cancel = !frmEditConnection.GetNewPassword(e.ConnectionString, out password) || (password == null);
            if (!e.Cancel)
            {
                e.NewPassword = password;
                newPasswordSet = true;
            }
        }

        /// <summary>
        /// Creates a text for a node with possible count of children.
        /// </summary>
        /// <param name="baseText">The text to start with.</param>
        /// <param name="counts">Items containing details on number of children.</param>
        /// <param name="nodeKind">Node kind to count for.</param>
        /// <param name="schemaID">Optional schema ID for schema-specific nodes.</param>
        /// <returns>Text for the node label.</returns>
        private string GetNodeTextWithCounts(string baseText, DBEntityCounts counts, NodeKind nodeKind, long schemaID)
        {
            int count = 0;
            // A count is appended only when counts exist and hold an entry for this kind and
            // schema. For example, "Tables" with 12 gives "Tables (12)"; otherwise the base text
            // is returned unchanged.
            bool success = (counts != null) && counts.GetForNode(nodeKind, schemaID, out count);
            if (!success) return baseText;
            return string.Format("{0} ({1})", baseText, count);
        }

        /// <summary>
        /// Sets the database to be used in subsequent calls.
        /// </summary>
        /// <param name="dbName">Database to set.</param>
        /// <returns>A modified string with the new database.</returns>
        private string GetConnectionString(string dbName)
        {
            string connectionString = this.connectionString;
            // With an empty dbToken the stored connection string is returned unchanged and dbName
            // is ignored. Otherwise the database key is removed and appended again at the end with
            // a ';' separator. For example, if removal leaves "Server=x", key "Database" and name
            // "b" give "Server=x;Database=b".
            if (dbToken.Length > 0)
            {
                string currentConnectionString = DatabaseUtils.RemoveConnectionStringToken(this.connectionString, dbToken);
                connectionString = currentConnectionString + (currentConnectionString.EndsWith(";") ? string.Empty : ";") + dbToken + "=" + dbName;
            }
            return connectionString;
        }


        /// <summary>
        /// Gets the connection string to use for executing queries.
        /// </summary>
        internal string ConnectionString
        {
            get
            {
                // A null selection becomes an empty string, so with nothing selected the database
                // key is appended with an empty value.
                string dbName = StringUtils.Coalesce(cbxDatabases.SelectedItem, string.Empty).ToString();
                return GetConnectionString(dbName);
            }
        }


        private void edtQuery_TextChanged(object sender, EventArgs e)
        {
            // Stamps the editor's tag with the edit time when the sender carries a QueryEditTag,
            // then refreshes the enabled state of the controls.
            if (((sender as Control).Tag != null) && ((sender as Control).Tag is QueryAnalyzerHelpers.QueryEditTag))
                ((sender as Control).Tag as QueryAnalyzerHelpers.QueryEditTag).LastModifiedTime = DateTime.Now;
            CheckControls();
        }
        /// <summary>
        /// Returns raw SQL query text.
        /// </summary>
        private string RawSQL
        {
            get { return SQLEditor.GetSelectionOrText(ActiveQueryEdit, false); }
        }

        /// <summary>
        /// Gets the SQL text for execution and parameter list.
        /// </summary>
        /// <param name="parameters">List of parameters used in the query.</param>
        /// <returns>SQL text.</returns>
        private string GetSQL(out List<ParameterInfo> parameters)
        {
            parameters = null;
            // PrepareStatement returns the text to execute and fills the parameter list that was
            // found in the selection or the full editor text.
            string sql = SqlUtils.PrepareStatement(RawSQL, out parameters);
            return sql;
        }

        /// <summary>
        /// Returns raw SQL with comments to be used in the <see cref="QueryHistory"/> item.
        /// </summary>
        private string SQLWithComments
        {
            // Only trims the raw text, so comments stay in the history entry.
            get { return RawSQL.Trim(); }
        }

        private void edtSearchColumn_TextChanged(object sender, EventArgs e)
        {
            string colName = (sender as TextBox).Text;
            // Jumps to a matching column while typing; clearing the box leaves the grid where it
            // is.
            if (!string.IsNullOrEmpty(colName))
            {
                GridUtils.GotoColumn(ActiveResultsGrid, colName);
            }
        }


        private void gv_CellDoubleClick(object sender, GridUtils.MyGridCellDoubleClickEventArgs e)
        {
            // Ignored while the current tab executes and for the row header (column -1). Text goes
            // into the editor only if one of the insert options is on and the editor is enabled
            // and writable. Focus errors are swallowed.
            if (!IsExecutingCurrentTab && (e.ColumnIndex > -1) )
            {
                if (Config.Cfg.QAInsertGridCell || Config.Cfg.QAInsertGridColumnName)
                {
                    Control edit = ActiveQueryEdit;
                    if ((edit != null) && edit.Enabled && !Nordemex.MPP.UI.SQLEditor.IsReadOnly(edit))
                    {
                        string txt = Nordemex.MPP.UI.GridUtils.GetGridDoubleClickText(sender as Control, e, IsLowerCaseServer, IsCaseSensitiveServer);
                        if (!string.IsNullOrEmpty(txt))
                        {
                            SQLEditor.ReplaceSelection(edit, txt);
                        }
                        try
                        {
                            edit.Focus();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void gv_DataBindingComplete(object sender, GridUtils.MyGridDataBindingCompleteEventArgs e)
        {
            // we do this here because for some reason assigning this column which later assigned as ComboBox column despite a special reset in GridUtils
            // causes exception but if we postpone this assignment for a moment it works.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset)
                Nordemex.MPP.UI.GridUtils.ApplyGridOptions(sender as Control, true, true);
        }

        /// <summary>
        /// Selects all cells on the current grid when the button with the row number is clicked.
        /// </summary>
        private void InfoButton_Click(object sender, EventArgs e)
        {
            Control gv = ActiveResultsGrid;
            if (gv != null)
            {
                Nordemex.MPP.UI.GridUtils.SelectAll(gv);
            }
        }

        private void InfoButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click shows the query text kept in the button's Tag; a missing or empty
                // Tag shows nothing.
                string queryText = (sender as Button).Tag == null ? string.Empty : (sender as Button).Tag.ToString();
                if (!string.IsNullOrEmpty(queryText))
                {
                    MessageBox.Show(MdiParent, queryText, "Query Text", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }


        private void gv_DataError(object sender, GridUtils.MyGridDataErrorEventArgs e)
        {
            // Grid data errors are suppressed instead of being thrown to the UI.
            e.ThrowException = false;    
        }

        private void gv_SelectionChanged(object sender, GridUtils.MyGridSelectionChangedEventArgs e)
        {
            // Aggregates are computed only when two or more cells are selected; otherwise the
            // label is cleared.
            if (e.SelectedCount > 1)
            {
                this.UpdateAggregates();
            }
            else
            {
                lblAggregates.Text = string.Empty;
            }
        }

        private void gv_CellFormatting(object sender, GridUtils.MyGridCellFormattingEventArgs e)
        {
            try
            {
                // When row numbers are on, column 0 of a DataGridView shows the 1-based row
                // number, so row index 0 displays 1, and no other formatting runs.
                if (Config.Cfg.QAShowRowNumbersInGrid && e.ColumnIndex == 0 && (Nordemex.MPP.UI.GridUtils.IsDGV(sender as Control)))
                {
                    e.Value = e.RowIndex + 1;
                    return;
                }
                // Database nulls are shown as the text "NULL" in dim grey on light yellow.
                if (e.Value == DBNull.Value)
                {
                    e.Value = "NULL";
                    e.BackColor = Color.LightYellow;
                    e.ForeColor = Color.DimGray;
                }
            }
            catch
            { //added this because of an intermittent bug
            }
        }


        /// <summary>
        /// Closes all resuts tabs in the current query page if they are not PINned.
        /// </summary>
        /// <param name="closePinned"><b>true</b> if results pages need to be closed even if they are marked PINned.</param>
        private void ClearResults(bool closePinned)
        {
            IsFullScreen = false;
            lblExecStats.Text = string.Empty;
            MyTabControl results = ActiveResultsTab;
            // Walks backwards because closing a page removes it and shifts the later indices.
            // Pinned pages survive unless closePinned is set.
            for (int i = results.TabCount - 1; i >= 0; i--)
            {
                TabPage page = results.TabPages[i];
                if (closePinned || !results.TabPinned(page))
                {
                    CloseResultsPage(results, i);
                }
            }
            // Forces a garbage collection right after the result tables and controls have been
            // released.
            GC.Collect();
            UpdateAggregates();
            CheckControls();
        }

        /// <summary>
        /// Removes and disposes the given tab completely.
        /// </summary>
        /// <param name="tab">Tab container of the tab to close.</param>
        /// <param name="i">Index of the tab page to close in the collection.</param>
        private void CloseResultsPage(TabControl tab, int i)
        {
            TabPage page = tab.TabPages[i];
            // The page's data is released before the page is detached and disposed.
            FreeResultsPageData(page);
            page.Parent = null;
            Utilities.SafeDispose(page, false);
        }

        /// <summary>
        /// Prepares the results tab page for disposal changing the parent to null and
        /// disposing the child controls.
        /// </summary>
        private void FreeResultsPageData(TabPage page)
        {
            if (page != null)
            {
                try
                {
                    // First pass: looks only at the first grid on the page. If a single-row tab
                    // shows the same DataTable, its card navigator takes ownership and the grid is
                    // unbound, so the second pass will not clear or dispose that table.
                    for (int i = 0; i < page.Controls.Count; i++)
                    {
                        if (Nordemex.MPP.UI.GridUtils.IsGrid(page.Controls[i]))
                        {
                            Control grid = page.Controls[i];
                            object dts = Nordemex.MPP.UI.GridUtils.GetDatasource(grid);
                            if ((dts != null) && (dts is DataTable))
                            {
                                TabPage singleRowTab = GetSingleRowTabForTable(page.Parent as Nordemex.MPP.UI.MyTabControl, dts as DataTable); 
                                if (singleRowTab != null)
                                {
                                    for (int j = 0; j < singleRowTab.Controls.Count; j++)
                                    {
                                        if (singleRowTab.Controls[j] is ctlGridCardNavigator)
                                        {
                                            (singleRowTab.Controls[j] as ctlGridCardNavigator).OwnsTable = true;
                                            Nordemex.MPP.UI.GridUtils.SetDatasource(grid, null);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                }
                for (int i = 0; i < page.Controls.Count; i++)
                {
                    Control child = page.Controls[i];
                    if (Nordemex.MPP.UI.GridUtils.IsGrid(child))
                    {
                        // A grid still bound to a DataTable is unbound first; the table is then
                        // emptied and disposed together with the grid.
                        object dts = Nordemex.MPP.UI.GridUtils.GetDatasource(child);
                        if ((dts != null) && (dts is DataTable))
                        {
                            DataTable dt = dts as DataTable;
                            Nordemex.MPP.UI.GridUtils.SetDatasource(child, null);
                            dt.Clear();
                            Utilities.SafeDispose(dt, false);
                        }
                        Utilities.SafeDispose(child, false);
                    }
                    else if (child is ctlOutputPanel)
                    {
                        (child as ctlOutputPanel).ClearResponders();
                        child.Parent = null;
                        Utilities.SafeDispose(child, false);
                    }
                    else
                    {
                        child.Parent = null;
                        Utilities.SafeDispose(child, false);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visual appearance of the query editor while it is executed.
        /// </summary>
        /// <param name="edit">Query editor control.</param>
        /// <param name="prm">Parameters of the execution thread.</param>
        /// <param name="executing">Indicates whether the queue is in the process of execution.</param>
        private void SetExecuting(Control edit, ExecThreadParams prm, bool executing)
        {
            QueryEditTag tag = prm.queryTag;
            tag.IsExecuting = executing;
            // The editor is locked only while executing and only when the lock option is on; the
            // executing image follows that lock.
            bool lockQueryEdit = executing;
            if (lockQueryEdit)
                lockQueryEdit = Config.Cfg.QALockEditWhileExecuting;
            Nordemex.MPP.UI.SQLEditor.SetReadOnly(edit, lockQueryEdit);
            imgExecuting.Visible = lockQueryEdit;
            // The query tab cannot be closed while it runs; the progress bar, time label and timer
            // are visible or running only during execution.
            tabQueries.EnableCloseButton(tabQueries.SelectedTab, !executing);
            pbrProgress.Visible = executing;
            lblQueryTime.Visible = executing;
            tmrExecTime.Enabled = executing;

            bool respondersFinished;
            // When execution ends with a responders thread present, the stop event is signalled.
            // The loop then polls up to 20 times at 500 ms, about 10 seconds, pumping messages
            // between checks and treating a null RespondersThread as finished.
            if ((tag.RespondersThread != null) && (!executing))
            {
                respondersFinished = false;
                if (tag.StopRespondersEvent != null)
                {                  
                    Utilities.Log.trace("Cancelling the responders thread...");             
                    // Reset followed by Set leaves the event in the signalled state.
                    tag.StopRespondersEvent.Reset();
                    tag.StopRespondersEvent.Set();
                    Utilities.Log.trace("Waiting for the responders thread to finish...");

                    for (int i = 0; (i < 20) && !respondersFinished; i++)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(500);
                        respondersFinished = tag.RespondersThread == null;
                    }
                    Utilities.Log.trace("Responders thread finished gracefully: {0}", respondersFinished);
                }
                // Reached on timeout or when there is no stop event; the thread is aborted and any
                // error is logged before the reference is cleared.
                if (!respondersFinished)
                {
                    Utilities.Log.trace("Responders thread not finished during a time out interval, aborting...");
                    try
                    {
                        tag.RespondersThread.Abort();
                    }
                    catch (Exception e)
                    {
                        Utilities.Log.error(e);
                    }
                }
                tag.RespondersThread = null;
            }
            ctlOutputPanel output = GetOutputPanel(prm);
            if (output != null)
            {
                output.IsExecuting = executing;
            }
            if (executing)
            {
                // The results panel is expanded whenever execution starts.
                splitContainer1.Panel2Collapsed = false;
            }
            else
            {
                // The limit warning appears only when the run was not stopped by the user, a limit
                // was hit and notification is enabled. It names the editor's own limit if
                // overridden, otherwise the global one.
                if (!tag.AbortedByUser && tag.RowLimitReached && Config.Cfg.QANotifyOnResultLimit)
                {
                    MessageBox.Show(
                        string.Format(
                            "At least one query returned more rows than a limit configured by the user ({0}.) " +
                            "\r\n\r\nPlease use \"Tools / Options / Query Analyzer / Result set options\" to adjust " +
                            "the limit if necessary.\r\nThis notification can be switched off there as well." +
                            "\r\n\r\nThe limit can be overriden for each SQL editor separately using \"Query / Current Query Options\" menu.",
                            tag.OverrideDefaultRowLimit ? tag.RowLimit : Config.Cfg.QAResultSetLimit),
                        "Row limit reached",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            CheckControls();
        }

        /// <summary>
        /// Applies parameters linked to the current editor to the passed SQL text.
        /// </summary>
        /// <param name="sql">Original SQL text.</param>
        /// <param name="currentTag">Tag of the current query edit control.</param>
        /// <returns>Modified text if any parameters need to be applied.</returns>
        private string ApplyWBParameters(string sql, QueryAnalyzerHelpers.QueryEditTag currentTag)
        {
            string sqlToExecute = sql;
            // If no parameters are found the SQL is returned unchanged. Otherwise each saved
            // parameter with a matching name, ignoring case, takes the positions found in the
            // current text. MergeParameters then substitutes the saved values at those offsets.
            List<ParameterInfo> wbParams = SqlUtils.ExtractParams(sql, true, false);
            if (wbParams != null)
            {
                List<ParameterInfo> savedParams = currentTag.LastWBParams;
                foreach (ParameterInfo existingParam in wbParams)
                {
                    //we need to adjust positions of the new params
                    //in order to allow them to be replaced correctly
                    //in the following call
                    ParameterInfo p = savedParams.FirstOrDefault(p1 => string.Compare(p1.Name, existingParam.Name, true) == 0);
                    p.Positions.Clear();
                    p.Positions.AddRange(existingParam.Positions);
                }
                sqlToExecute = SqlUtils.MergeParameters(sql, savedParams, false);
            }
            return sqlToExecute;
        }

    }
}
