/*
 * Handles the query analyzer's menu commands, its object-tree helpers and drag-and-drop onto the
 * query tabs. The comment editors and most database commands take the selected tree node and find
 * its database node. They build a connection string for that database, or fall back to the system
 * database or the current connection. They then open a schema helper and ask it for a dialog or a
 * form, which is shown as a child of this form's MDI parent. Column sorting and the "(n)" count
 * labels rewrite tree nodes in place. Dropped files and Outlook attachments go to the main form
 * first, and then the SQL-type ones are opened into query tabs.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;

namespace Nordemex.MPP.Workbench
{
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;

    using Nordemex.MPP.Common;
    using Nordemex.MPP.Common.Licensing;
    using static Nordemex.MPP.Common.SqlUtils;
    using Nordemex.MPP.Netezza;
    using Nordemex.MPP.UI;
    using Nordemex.MPP.Workbench.Properties;
    using Nordemex.MPP.Workbench.QryHistory;

    public partial class frmQueryAnalyzer : System.Windows.Forms.Form
    {
        #region Delegates and Events

        #region Base QA Actions

        /// <summary>
        /// The as-casts are used without null checks, so the selected node must lie under a
        /// function object node inside a database node.
        /// </summary>
        private void pmnuUDFEditComment_Click(object sender, EventArgs e)
        {
            UDFNodeTag tag = GetParentObjectTag(trvDB.SelectedNode) as UDFNodeTag;
            DBNodeTag dbtag = GetDbNode(trvDB.SelectedNode).Tag as DBNodeTag;
            // The connection string is built from the selected database's name, using the server's
            // case rules, so the comment is written in that database and not in the current
            // connection's one.
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbtag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer))))
            {
                // The schema helper is disposed as soon as this block ends, so the dialog can only
                // use it while it is shown modally.
                using (frmEditDescription f = new frmEditDescription(sh, CommentableObjects.Function, tag.signature, tag.description))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        // Only an OK result updates the cached tag. The tooltip goes on the
                        // enclosing object node, not on the child node that may be selected.
                        tag.description = f.Description;
                        //add toottip
                        this.GetParentObjectNode(trvDB.SelectedNode).ToolTipText = this.GetNodeTooltip(tag, f.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as the function comment editor, but the dialog is told the object is an
        /// Aggregate and is given the aggregate's signature.
        /// </summary>
        private void pmnuAggregateEditComment_Click(object sender, EventArgs e)
        {
            AggregateNodeTag tag = GetParentObjectTag(trvDB.SelectedNode) as AggregateNodeTag;
            DBNodeTag dbtag = GetDbNode(trvDB.SelectedNode).Tag as DBNodeTag;
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbtag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer))))
            {
                using (frmEditDescription f = new frmEditDescription(sh, CommentableObjects.Aggregate, tag.signature, tag.description))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        tag.description = f.Description;
                        //add toottip
                        this.GetParentObjectNode(trvDB.SelectedNode).ToolTipText = this.GetNodeTooltip(tag, f.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Connects on demand and silently gives up if the connection still isn't open.
        /// </summary>
        private void mnuQueryExplain_Click(object sender, EventArgs e)
        {
            DoConnect();
            if (!Connected)
            {
                return;
            }

            // Full-screen mode is turned off first, presumably so the explain form opened below is
            // visible beside the editor.
            IsFullScreen = false;

            Control rtb = ActiveQueryEdit;
            if (rtb != null)
            {
                // The user's selection is saved here and put back in the finally block, because
                // the select-focused command below changes it.
                int selectionStart = SQLEditor.GetSelectionStart(rtb);
                int selectionLength = SQLEditor.GetSelectionLength(rtb);

                try
                {
                    // The select-focused command runs first; a non-empty selection afterwards is
                    // treated as the statement to explain, and an empty one means nothing is done.
                    mnuQuerySelectFocused.PerformClick();
                    if (SQLEditor.GetSelectionLength(rtb) > 0)
                    {
                        UsageReporting.RecordFeature("QA", "Explain");

                        using (ISchemaHelper sh = Utilities.CreateSchemaHelper(ConnectionString))
                        {
                            List<ParameterInfo> plist = null;
                            // GetSQL returns the query text and fills the parameter list that
                            // ApplyParameters uses next.
                            string q = GetSQL(out plist);

                            QueryAnalyzerHelpers.QueryEditTag tag = ActiveQueryTag;
                            if (tag.EnableParameters)
                            {
                                // Editor parameters are substituted before workbench parameters; a
                                // null or empty result from either step stops the explain without
                                // showing anything.
                                q = ApplyParameters(q, plist, null, true);
                            }

                            if (!String.IsNullOrEmpty(q))
                            {
                                q = ApplyWBParameters(q, tag);

                                if (!String.IsNullOrEmpty(q))
                                {
                                    // A null form from the helper means no explain window is
                                    // opened, and no message is shown.
                                    var f = sh.GetExplainQueryForm(ConnectionString, q);
                                    if (f != null)
                                    {
                                        f.MdiParent = this.MdiParent;
                                        f.Show();
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even if an exception was thrown, so the editor always returns to the
                    // selection it had before the command.
                    SQLEditor.SetSelectionStart(rtb, selectionStart);
                    SQLEditor.SetSelectionLength(rtb, selectionLength);
                }
            }
        }

        /// <summary>
        /// Same flow as the function comment editor, but a synonym is identified by its Name
        /// instead of a signature.
        /// </summary>
        private void mnuObjectSynonymEditComment_Click(object sender, EventArgs e)
        {
            SynonymNodeTag tag = GetParentObjectTag(trvDB.SelectedNode) as SynonymNodeTag;
            DBNodeTag dbtag = GetDbNode(trvDB.SelectedNode).Tag as DBNodeTag;
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(GetConnectionString(dbtag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer))))
            {
                using (frmEditDescription f = new frmEditDescription(sh, CommentableObjects.Synonym, tag.Name, tag.description))
                {
                    if (f.ShowDialog(this) == DialogResult.OK)
                    {
                        tag.description = f.Description;
                        //add toottip
                        this.GetParentObjectNode(trvDB.SelectedNode).ToolTipText = this.GetNodeTooltip(tag, f.Description);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the current connection rather than a database chosen in the tree. A null form from
        /// the helper is reported through NotImplementedOrSupported.
        /// </summary>
        private void mnuObjectServerDiskUsage_Click(object sender, EventArgs e)
        {
            using (ISchemaHelper sh = Utilities.CreateSchemaHelper(ConnectionString))
            {
                var f = sh.GetShowDiskUsageForm(ConnectionString, Version, IsLowerCaseServer, IsCaseSensitiveServer);
                if (f != null)
                {
                    f.MdiParent = this.MdiParent;
                    f.Show();
                }
                else
                    NotImplementedOrSupported();
            }
        }

        /// <summary>
        /// Nothing happens when no tree node is selected.
        /// </summary>
        private void pmnuDatabaseShowSessions_Click(object sender, EventArgs e)
        {
            if (trvDB.SelectedNode != null)
            {
                // Uses the selected node if it is a database node itself; otherwise GetDbNode
                // looks for the database node that contains it.
                TreeNode node = trvDB.SelectedNode.Tag is DBNodeTag ? trvDB.SelectedNode : null;
                if (node == null)
                {
                    node = this.GetDbNode(trvDB.SelectedNode);
                }

                DBNodeTag tag = null;
                if (node != null)
                {
                    tag = node.Tag as DBNodeTag;
                }

                // When no database node is found, the sessions form opens on the system database,
                // and the second argument is true to show that server-wide mode.
                frmSessions f = new frmSessions(tag == null ? GetConnectionString(systemDbName) : GetConnectionString(tag.Name), tag == null);
                if (f != null)
                {
                    UsageReporting.RecordFeature("QA", "UserSessionsForm");
                    f.MdiParent = this.MdiParent;
                    f.Show();
                }
            }
        }

        /// <summary>
        /// Connects first, like the explain command, then finds the database in the same way as the
        /// sessions command.
        /// </summary>
        private void pmnuDatabaseShowQueryHistory_Click(object sender, EventArgs e)
        {
            DoConnect();
            if (!Connected)
            {
                return;
            }

            if (trvDB.SelectedNode != null)
            {
                TreeNode node = trvDB.SelectedNode.Tag is DBNodeTag ? trvDB.SelectedNode : null;
                if (node == null)
                {
                    node = this.GetDbNode(trvDB.SelectedNode);
                }

                DBNodeTag tag = null;
                if (node != null)
                {
                    tag = node.Tag as DBNodeTag;
                }

                // Without a database node the history form gets the system database connection and
                // a true flag, which matches the sessions form's fallback.
                string connStr = tag == null ? GetConnectionString(systemDbName) : GetConnectionString(tag.Name);

                using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
                {
                    var f = sh.CreateQueryHistoryForm(connStr, tag == null);
                    if (f != null)
                    {
                        UsageReporting.RecordFeature("QA", "ServerHistoryForm");
                        f.MdiParent = this.MdiParent;
                        f.Show();
                    }
                }
            }

        }
        
        /// <summary>
        /// Unlike the sessions and history commands, this one falls back to the current connection
        /// string when no database node is found.
        /// </summary>
        private void pmnuDatabaseShowTablesSize_Click(object sender, EventArgs e)
        {
            if (trvDB.SelectedNode != null)
            {
                TreeNode node = trvDB.SelectedNode.Tag is DBNodeTag ? trvDB.SelectedNode : null;
                if (node == null)
                {
                    node = this.GetDbNode(trvDB.SelectedNode);
                }

                DBNodeTag tag = null;
                if (node != null)
                {
                    tag = node.Tag as DBNodeTag;
                }

                string connString = (tag == null ? ConnectionString : GetConnectionString(tag.Name));
                using (var sh = Utilities.CreateSchemaHelper(connString))
                {
                    // ChartTableInfoDelegate is passed in so that a table picked in the chart can
                    // navigate this tree. The database name is null when no database node was
                    // found.
                    var f = sh.CreateTableSizesForm(connString, Version, IsLowerCaseServer, IsCaseSensitiveServer, new Nordemex.MPP.UI.Charting.ctlTreeChart.ChartTableInfoDelegate(ChartTableInfoDelegate), tag != null ? tag.Name : null);
                    if (f != null)
                    {
                        UsageReporting.RecordFeature("QA", "TableSizesForm");
                        f.MdiParent = this.MdiParent;
                        f.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Called back by the table-size chart with the database, schema and name of a table.
        /// </summary>
        private void ChartTableInfoDelegate(object sender, Nordemex.MPP.UI.Charting.ctlTreeChart.ChartTableInfoEventArgs args)
        {

            // Does nothing if no tree node matches the table's database, or if GetSelectedDBNode
            // picks none of the matches.
            List<TreeNode> dbnodes = GetDbNodes(args.TableDB);
            if (dbnodes != null && dbnodes.Count > 0)
            {
                TreeNode dbnode = GetSelectedDBNode(dbnodes);
                if (dbnode != null)
                {
                    // Activates this query analyzer window first. GotoNamedObjectNode then runs
                    // before DoGotoNode, which acts on ctrlClickNodeToSelect.
                    frmMain.TryActivateChild(this);
                    GotoNamedObjectNode(dbnode, args.TableSchema, args.TableName);
                    DoGotoNode(ctrlClickNodeToSelect);
                }
            }
        }

        /// <summary>
        /// Cycles through every tab except the last one, and only when more than two tabs exist.
        /// For example, with TabCount 5 the cycled indexes are 0 to 3.
        /// </summary>
        private void mnuQueryNextQueryTab_Click(object sender, EventArgs e)
        {
            if (tabQueries.TabCount > 2)
            {
                // The Next menu item moves forward; any other sender moves backward.
                bool up = sender == mnuQueryNextQueryTab;
                if (up)
                {
                    // Moving forward from the last cycled index wraps to 0. With TabCount 5 that
                    // is index 3 to 0, and moving back from 0 goes to 3.
                    if (tabQueries.SelectedIndex == tabQueries.TabCount - 2)
                    {
                        tabQueries.SelectedIndex = 0;
                    }
                    else
                    {
                        tabQueries.SelectedIndex += 1;
                    }
                }
                else
                {
                    if (tabQueries.SelectedIndex == 0)
                    {
                        tabQueries.SelectedIndex = tabQueries.TabCount - 2;
                    }
                    else
                    {
                        tabQueries.SelectedIndex -= 1;
                    }
                }
            }
        }
        #endregion

        private void mnuObjectUDXNew_Click(object sender, EventArgs e)
        {
            // Table-valued functions are refused unless Version.IsTwinFin is true; every other
            // function kind goes on to the wizard.
            if (!this.Version.IsTwinFin && sender == mnuObjectUDFNewUDTF)
            {
                MessageBox.Show(this.MdiParent, "The database system you are connected to does not support User Defined Table Valued functions.", "Insufficient DBMS Version", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            GetParentObjectTag(trvDB.SelectedNode);
            DBNodeTag dbtag = GetDbNode(trvDB.SelectedNode).Tag as DBNodeTag;
            if (dbtag != null)
            {
                // The sender decides the kind: the UDF item gives Scalar, the UDTF item gives
                // Table, the window function item gives Window, and any other sender gives
                // Aggregate.
                DatabaseUtils.UDXType udxType = sender == mnuObjectUDFNew ? DatabaseUtils.UDXType.Scalar :
                    (sender == mnuObjectUDFNewUDTF ? DatabaseUtils.UDXType.Table :
                    (sender == mnuObjectWindowFunctionNew ? DatabaseUtils.UDXType.Window : DatabaseUtils.UDXType.Aggregate));

                string tabName = string.Empty, q = string.Empty;
                Form qf = null;
                string connStr = this.GetConnectionString(dbtag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                try
                {
                    using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
                    {
                        // When the wizard succeeds it returns either a form, which takes
                        // precedence, or SQL text with a tab name.
                        if (sh.ShowNewFunctionWizard(connStr, udxType, out tabName, out q, out qf, IsLowerCaseServer, IsCaseSensitiveServer))
                        {
                            if (qf != null)
                            {
                                qf.MdiParent = this.MdiParent;
                                qf.Show();
                            }
                            else if (!string.IsNullOrEmpty(q))
                            {
                                // The generated SQL goes into a new tab named by the wizard, and
                                // the caret is moved back to the start.
                                AddNewTab(tabName, GetTabImageIndex(true, false), true, false);
                                SQLEditor.ReplaceSelection(ActiveQueryEdit, q);

                                SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                                SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    // Errors from creating the helper or from the wizard are shown as a message
                    // instead of being passed on.
                    Utilities.ShowErrorDefault(x.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// Switches between alphabetical and natural column order, keeps the menu check mark in
        /// step with it, and re-sorts the columns already loaded.
        /// </summary>
        private void pmnuViewSortABC_Click(object sender, EventArgs e)
        {
            this.sortColumnsABC = !this.sortColumnsABC;
            this.pmnuViewSortABC.Checked = this.sortColumnsABC;
            this.SortObjectColumns();
        }

        /// <summary>
        /// Compares the per-node values that SortObjectColumns stores, which are attribute numbers.
        /// For example, 3 and 7 give -4, so column 3 sorts before column 7.
        /// </summary>
        private int SortColumnsNaturally(IntPtr lParam1, IntPtr lParam2, IntPtr lParamSort)
        {
            return (int)lParam1 - (int)lParam2;
        }

        /// <summary>
        /// Reorders every loaded columns node under each database's table, view, system view and
        /// synonym nodes, using the current sort mode.
        /// </summary>
        private void SortObjectColumns()
        {
            this.Cursor = Cursors.WaitCursor;
            // BeginUpdate stops the tree repainting during the sort. The finally block always
            // undoes this and resets the cursor, even if the sort throws.
            this.trvDB.BeginUpdate();
            try
            {
                bool quotedIdentifiers = this.UseQuotedIdentifiers;
                bool showSchema = this.ShowSchema;

                List<TreeNode> dbnodes = GetAllDBNodes();
                foreach (TreeNode dbnode in dbnodes)
                {
                    // Database labels are rebuilt from the current schema and quoting settings
                    // during every re-sort.
                    dbnode.Text = (dbnode.Tag as DBNodeTag).GetDisplayLabel(showSchema, quotedIdentifiers, this.IsLowerCaseServer, this.IsCaseSensitiveServer);

                    foreach (TreeNode node in dbnode.Nodes)
                    {
                        // Nodes whose children have not been loaded yet are skipped. This also
                        // applies to each columns node checked below.
                        if (NodeNeedsData(node))
                        {
                            continue;
                        }
                        NodeTag tag = node.Tag as NodeTag;
                        TreeNode colNode = null;
                        switch (tag.kind)
                        {
                            case NodeKind.TablesNode:
                            case NodeKind.ViewsNode:
                            case NodeKind.SystemViewsNode:
                            case NodeKind.SynonymsNode:
                            case NodeKind.TableItemNode:
                            case NodeKind.ViewItemNode:
                            case NodeKind.SystemViewItemNode:
                            case NodeKind.SynonymItemNode:
                                {
                                    foreach (TreeNode item in node.Nodes)
                                    {
                                        colNode = GetColumnsNode(item);
                                        if (colNode == null || NodeNeedsData(colNode))
                                        {
                                            continue;
                                        }
                                        if (this.sortColumnsABC)
                                        {
                                            // Alphabetical mode uses the native child sort with no
                                            // comparer.
                                            Utilities.Tree_SortChildren(this.trvDB.Handle, colNode.Handle, false, null);
                                        }
                                        else
                                        {
                                            // Natural mode stores each column's attribute number
                                            // in the native item parameter and sorts with
                                            // SortColumnsNaturally. Each node's Tag is then taken
                                            // back from this dictionary, keyed by the parameter
                                            // value read after the sort.
                                            Dictionary<long, ColumnNodeTag> tags = new Dictionary<long, ColumnNodeTag>();
                                            foreach (TreeNode cn in colNode.Nodes)
                                            {
                                                ColumnNodeTag ctag = cn.Tag as ColumnNodeTag;
                                                tags[ctag.attNumber] = ctag;
                                                Utilities.SetTreeNodeParam(this.trvDB.Handle, cn.Handle, ctag.attNumber);
                                            }

                                            Utilities.Tree_SortChildren(this.trvDB.Handle, colNode.Handle, false, SortColumnsNaturally);

                                            foreach (TreeNode cn in colNode.Nodes)
                                            {
                                                IntPtr n = Utilities.GetTreeNodeParam(this.trvDB.Handle, cn.Handle);
                                                cn.Tag = tags[n.ToInt32()];
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            finally
            {
                this.trvDB.EndUpdate();
                this.trvDB.Invalidate();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The history dialog is created once and reused, so it keeps its state between openings.
        /// </summary>
        private void mnuViewQueryHistory_Click(object sender, EventArgs e)
        {
            if (frmUserHistory == null)
            {
                frmUserHistory = new frmUserQueryHistory();
            }

            if (frmUserHistory.ShowDialog(this) == DialogResult.OK)
            {
                UsageReporting.RecordFeature("QA", "UserHistoryForm");
                // The chosen SQL replaces the editor's text only when the editor is not read-only.
                // Otherwise the choice is dropped.
                if (!SQLEditor.IsReadOnly(ActiveQueryEdit))
                {
                    SQLEditor.SetText(ActiveQueryEdit, frmUserHistory.SQL);
                }
            }

        }

        private void pmnuViewToggleObjectBrowser_Click(object sender, EventArgs e)
        {
            splitContainer2.Panel1Collapsed = !splitContainer2.Panel1Collapsed;
        }

        /// <summary>
        /// Opens the procedure's DDL in a new tab named after the selected node. A null or empty
        /// DDL opens nothing.
        /// </summary>
        private void pmnuSPEditProcedure_Click(object sender, EventArgs e)
        {
            string sql = this.GetDDL(false);
            if (!string.IsNullOrEmpty(sql))
            {
                this.AddNewTab(this.trvDB.SelectedNode.Text, GetTabImageIndex(true, false), true, false);
                SQLEditor.ReplaceSelection(ActiveQueryEdit, sql);
                
                SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);

                // The tab is marked as unmodified, so loading the DDL alone does not count as a
                // user edit.
                SQLEditor.SetModified(ActiveQueryEdit, false);
            }
        }

        /// <summary>
        /// The tab name comes from the nearest UDFNameNodeTag, found by starting at the selected
        /// node and walking up its parents. If none is found, the name stays empty.
        /// </summary>
        private void pmnuUDFEdit_Click(object sender, EventArgs e)
        {
            string sql = this.GetDDL(false);
            if (!string.IsNullOrEmpty(sql))
            {
                string name = string.Empty;
                for (TreeNode node = trvDB.SelectedNode; node != null; node = node.Parent)
                {
                    if (node.Tag != null && node.Tag is UDFNameNodeTag)
                    {
                        name = (node.Tag as UDFNameNodeTag).Name;
                        break;
                    }
                }

                this.AddNewTab(name, GetTabImageIndex(true, false), true, false);
                SQLEditor.ReplaceSelection(ActiveQueryEdit, sql);

                SQLEditor.SetSelectionStart(ActiveQueryEdit, 0);
                SQLEditor.SetSelectionLength(ActiveQueryEdit, 0);

                SQLEditor.SetModified(ActiveQueryEdit, false);
            }
        }

        /// <summary>
        /// Copies the text of each direct child node to the clipboard, one per line. It does
        /// nothing when the node has no children.
        /// </summary>
        private void pmnuEntitiesCopy_Click(object sender, EventArgs e)
        {
            TreeNode node = trvDB.SelectedNode;
            if (node != null && node.Nodes.Count > 0)
            {
                StringBuilder names = new StringBuilder();
                foreach (TreeNode n in node.Nodes)
                {
                    names.Append(n.Text).AppendLine();
                }
                Utilities.SafeSetClipboardText(names.ToString());
            }
        }

        /// <summary>
        /// Rewrites the count at the end of a label. For example, "Tables (12)" with count 11
        /// becomes "Tables (11)", and "Tables" with count 3 becomes "Tables (3)".
        /// </summary>
        private void UpdateParentEntityCount(TreeNode node, int count)
        {
            string text = node.Text;
            // A label that ends in ")" but has no "(" is left as it is.
            if (text.EndsWith(")"))
            {
                int index = text.LastIndexOf('(');
                if (index > -1)
                {
                    text = text.Substring(0, index + 1) + count.ToString() + ")";
                    // The label is only assigned when it actually changes, which avoids a needless
                    // node update.
                    if (text != node.Text)
                    {
                        node.Text = text;
                    }
                }
            }
            else
            {
                node.Text = string.Format("{0} ({1})", node.Text, count);
            }
        }

        /// <summary>
        /// Reads the number between the last "(" and the final ")". For "Views (5)", index is 6 and
        /// len is 9-1-6-1 = 1, so "5" is parsed and the label becomes "Views (4)".
        /// </summary>
        private void DecrementParentEntityCount(TreeNode node)
        {
            string text = node.Text;
            if (text.EndsWith(")"))
            {
                int index = text.LastIndexOf('(');
                if (index > -1)
                {
                    int len = text.Length - 1 - index - 1;
                    // Empty parentheses, text that is not a number, and a count of zero all leave
                    // the label unchanged, so the count never goes below zero.
                    if (len > 0)
                    {
                        text = text.Substring(index + 1, len);
                        int value = -1;
                        bool result = int.TryParse(text, out value);
                        if (result && value > 0)
                        {
                            UpdateParentEntityCount(node, value - 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the Copy cursor when CanDrop accepts the data and refuses the drop otherwise.
        /// </summary>
        private void tabQueries_DragOver(object sender, DragEventArgs e)
        {
            bool b = CanDrop(e);
            e.Effect = b ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Files and Outlook attachments are always accepted. Plain Unicode text is accepted only
        /// when the current tab is not running a query, because text is inserted into that tab's
        /// editor.
        /// </summary>
        private bool CanDrop(DragEventArgs e)
        {
            bool hasFileFormat = e.Data.GetDataPresent(DataFormats.FileDrop);
            bool hasTextFormat = e.Data.GetDataPresent(DataFormats.UnicodeText, true);
            bool hasOutlookFormat = DragAndDrop.IsFileFromOutlook(e.Data);
            bool result = (hasFileFormat || hasTextFormat || hasOutlookFormat);
            if (result && !hasFileFormat && !hasOutlookFormat)
            {
                result = !this.IsExecutingCurrentTab;
            }
            return result;
        }

        /// <summary>
        /// If the data carries several formats, file drops win over Outlook attachments, and both
        /// win over text.
        /// </summary>
        private void tabQueries_DragDrop(object sender, DragEventArgs e)
        {
            bool hasFileFormat = e.Data.GetDataPresent(DataFormats.FileDrop);
            bool hasTextFormat = e.Data.GetDataPresent(DataFormats.UnicodeText, true);
            bool hasOutlookFormat = DragAndDrop.IsFileFromOutlook(e.Data);

            if (hasFileFormat)
            {
                object obj = e.Data.GetData(DataFormats.FileDrop);
                if (obj != null && obj is string[])
                {
                    string[] filenames = obj as string[];
                    OpenFiles(filenames);
                }
            }
            else if(hasOutlookFormat)
            {
                List<DragAndDrop.OutlookFile> files = DragAndDrop.GetOutlookFileList(e.Data, FileUtils.SupportedExtensions, true, true, false);
                if(files != null && files.Count > 0)
                {
                    OpenFilesFromOutlook(files);
                }
            }
            else if (hasTextFormat && !this.IsExecutingCurrentTab)
            {
                // The text replaces the current selection, or is inserted at the caret, in the
                // active editor. Empty text is ignored.
                string text = (string)e.Data.GetData(DataFormats.UnicodeText, true);
                if (!string.IsNullOrEmpty(text))
                {
                    SQLEditor.ReplaceSelection(ActiveQueryEdit, text);
                }
            }

            // After any drop, focus goes back to the active editor, if it can take focus.
            Control control = ActiveQueryEdit;
            if (control != null && control.CanFocus)
            {
                control.Focus();
            }
        }

        public bool IsInitialized { get { return this.isInitialized; } }

        /// <summary>
        /// Removes duplicate names only when more than one file is given. A single name goes
        /// through unchanged.
        /// </summary>
        public void OpenFiles(string[] fileNames)
        {
            bool hadUnsupportedFile = false;
            int nNonSQLFiles = 0;
            if (fileNames != null && fileNames.Length > 1)
            {
                List<string> files = new List<string>(fileNames);
                FileUtils.DeduplicateFileList(files);
                fileNames = files.ToArray();
            }

            // The whole list goes to the main form's OpenNonSQLFiles before the loop below opens
            // the SQL-type files.
            List<string> nFiles = new List<string>(fileNames);
            (this.MdiParent as frmMain).OpenNonSQLFiles(this.ConnectionString, nFiles);
            foreach (string filename in fileNames)
            {
                try
                {
                    string ext = Path.GetExtension(filename);
                    if (FileUtils.IsSupportedExtension(ext))
                    {
                        // Supported extensions of the UDX, schema, query set, query plan and SPU
                        // utilization kinds are not opened here.
                        if (!FileUtils.IsUDX(ext) && 
                            !FileUtils.IsSchemaFile(ext) &&
                            !FileUtils.IsQuerySetFile(ext) &&
                            !FileUtils.IsQueryPlanFile(ext) && !FileUtils.IsSPUUtilizationFile(ext))
                        {
                            // Only the first file checks the active tab. It passes false only when
                            // the tab is a plain query tab that is empty, unmodified and not tied
                            // to a file; every later file passes true.
                            bool replace = true;
                            if (nNonSQLFiles == 0)
                            {
                                Control rtb = ActiveQueryEdit;
                                var tag = ActiveQueryTag;
                                int len = SQLEditor.GetTextLength(rtb);
                                replace = 
                                    tag.IsSP || 
                                    tag.IsView ||
                                    SQLEditor.IsModified(rtb) ||
                                    !String.IsNullOrEmpty(tag.FileName) ||
                                    len > 0;
                            }
                            OpenFile(filename, null, replace, false, false);
                            nNonSQLFiles++;
                        }
                    }
                    else if (!hadUnsupportedFile)
                    {
                        hadUnsupportedFile = true;
                        MessageBox.Show(this.MdiParent.TopLevelControl, "Only SQL and TXT files can be open.", "Unsupported File Type", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this.MdiParent.TopLevelControl, string.Format("Unable to open `{0}`.\r\n\r\nError: {1}", filename, ex.Message), "Error Opening File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Works like OpenFiles, but the main form gets the attachment list first and entries with
        /// no stream are skipped.
        /// </summary>
        public void OpenFilesFromOutlook(System.Collections.Generic.List<DragAndDrop.OutlookFile> files)
        {
            bool hadUnsupportedFile = false;
            int nNonSQLFiles = 0;
            (this.MdiParent as frmMain).OpenNonSQLFilesFromOutlook(this.ConnectionString, files);
            foreach(DragAndDrop.OutlookFile file in files)
            {
                if(file.stream != null)
                {
                    try
                    {
                        // The extension is taken from the attachment's descriptor name, because
                        // there is no file path.
                        string ext = Path.GetExtension(file.descriptor.Name);
                        if (FileUtils.IsSupportedExtension(ext))
                        {
                            if (!FileUtils.IsUDX(ext) &&
                                !FileUtils.IsSchemaFile(ext) &&
                                !FileUtils.IsQuerySetFile(ext) &&
                                !FileUtils.IsQueryPlanFile(ext) && !FileUtils.IsSPUUtilizationFile(ext))
                            {
                                if (nNonSQLFiles == 0)
                                {
                                    Control rtb = ActiveQueryEdit;
                                    var tag = ActiveQueryTag;
                                    int len = SQLEditor.GetTextLength(rtb);
                                }
                                // Attachments are opened through OpenFileFromOutlook, which takes
                                // no replace flag.
                                OpenFileFromOutlook(file);
                                nNonSQLFiles++;
                            }
                        }
                        else if (!hadUnsupportedFile)
                        {
                            hadUnsupportedFile = true;
                            // Just as in OpenFiles, the unsupported-type warning appears at most
                            // once per call.
                            MessageBox.Show(this.MdiParent.TopLevelControl, "Only SQL and TXT files can be read.", "Unsupported File Type", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this.MdiParent.TopLevelControl, string.Format("Unable to read `{0}`.\r\n\r\nError: {1}", file.descriptor.Name, ex.Message), "Error Opening File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        #endregion
    }
}
