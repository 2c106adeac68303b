/*
 * Keeps the analyzer's shared state and the lookups its other parts lean on. AddNewTab builds the
 * structure those lookups expect: a query editor with a fixed control name and its QueryEditTag in
 * Tag, and a results tab control in the page's Tag. Files, Outlook attachments and initial SQL all
 * reach the editor through AddNewTab or the active tab. Object folders get a placeholder child
 * that marks them to be filled when expanded. ApplyCurrentFilter puts that placeholder back, so
 * filled folders are built again through the active filter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;

namespace Nordemex.MPP.Workbench
{
    // The analyzer's state and the members its pieces share: the active tab, editor, results, the
    // tab and file handling, the object tree's database children and schemas, and the filters.
    public partial class frmQueryAnalyzer
    {
        /// <summary>
        /// Placeholder child of an unfilled folder; ApplyCurrentFilter re-adds it to folders that
        /// were already filled, so they fill again.
        /// </summary>
        private const string ObtainingInfoCaption = "Obtaining information...";
        private const string DatabasesNodeText = "Databases ({0})";
        private const string ColumnsNodeText = "Columns";
        private const string ArgumentsNodeText = "Arguments";
        private const string ReturnValueNodeText = "Returns";
        private const string OverloadsNodeText = "Overloads";
        // Tab captions get room for the close button drawn over their right end
        private const string TabFillerString = "     ";
        private const string ResultTabFillerString = "     ";
        // The name of every query editor: it is found by name among its page's controls
        private const string tabNamePattern = "edtQuery";

        private ISchemaHelper internalSchemaHelper;
        private ObjectCache allObjects;
        private ConnectionInfo connectionInfo;
        /// <summary>
        /// Starts as None; AddNewTab copies the current value into each new tag and editor, so tabs
        /// made before it is set keep None.
        /// </summary>
        private DatabaseUtils.DataProviderType providerType = DatabaseUtils.DataProviderType.None;
        private VersionInfo version;
        private List<DatabaseInfo> databases;
        private Dictionary<long, decimal> dbSizes;
        private DBGrouping activeGrouping;
        private EntityFilter activeEntityFilter;
        /// <summary>
        /// Static, so one map serves every analyzer window; lookups in this file check ContainsKey
        /// and fall back to -1, which means no image.
        /// </summary>
        private static Dictionary<NodeKind, int> entityImageIndexes;
        private List<QueryAnalyzerHelpers.InitialSQLs> initSQLs;
        private List<string> filesToOpen;
        private List<DragAndDrop.OutlookFile> filesToOpenFromOutlook;
        private frmUserQueryHistory frmUserHistory;
        private ToolStrip extensionsToolstrip;
        private ToolStripMenuItem ciaMenuItem;
        private bool keepCIFMenuTopLevel = false;
        private Control fullScreenControl;
        private Control fullScreenSavedParent;
        private Control lastFocused;
        private TreeNode nodeToDrag;
        private TreeNode ctrlClickNodeToSelect;
        private DataObject gridContentToDrag;
        private GridUtils.GridHitTestInfo ContextMenuLastColumnInfo;
        private bool cacheDataObjects;
        private bool ignoreQuerySetIndexChanges;
        private bool ingoreFocusChanges;
        private bool isFullScreen;
        private bool isInitialized;
        private bool isReloading;
        private bool newPasswordSet;
        private bool requiresSchema;
        private bool schemaIsDB;
        private bool sortColumnsABC;
        private bool sshPromptShown;
        private bool sshRememberPassword;

        /// <summary>
        /// These read the menu items' check state directly, so toggling an item changes naming at
        /// once with no other state to update.
        /// </summary>
        private bool ShowSchema { get { return pmnuViewEntitySchema.Checked; } }
        private bool GroupBySchema { get { return mnuViewGroupBySchema.Checked; } }
        private bool UseQuotedIdentifiers { get { return pmnuViewQuotedIdentifiers.Checked; } }
        // Scripts name the schema whenever the server needs it or the tree shows it
        private bool UseSchemaInScript { get { return requiresSchema || ShowSchema || GroupBySchema; } }

        #region Active tab, editor and results

        /// <summary>
        /// The trailing new-tab page is not a query tab, so selecting it makes every Active* member
        /// below yield null.
        /// </summary>
        private TabPage ActiveQueryTab
        {
            get { return tabQueries.SelectedTab == tabNewQuery ? null : tabQueries.SelectedTab; }
        }

        private Control ActiveQueryEdit { get { return GetQueryEditForTab(ActiveQueryTab); } }

        private QueryEditTag ActiveQueryTag { get { return GetQueryTagForTab(ActiveQueryTab); } }

        /// <summary>
        /// AddNewTab stores the results control in the page's Tag; any other Tag gives null here.
        /// </summary>
        private MyTabControl ActiveResultsTab
        {
            get { return ActiveQueryTab == null ? null : ActiveQueryTab.Tag as MyTabControl; }
        }

        /// <summary>The grid of the selected results page (a card view's grid counts), or null.</summary>
        private Control ActiveResultsGrid
        {
            get
            {
                TabControl results = ActiveResultsTab;
                if (results == null || results.SelectedTab == null)
                    return null;
                // The first matching control in Controls order wins; a card navigator is tested
                // first so that its inner grid is returned rather than the navigator.
                foreach (Control c in results.SelectedTab.Controls)
                {
                    if (c is ctlGridCardNavigator)
                        return (c as ctlGridCardNavigator).Grid;
                    if (c is DataGridView || GridUtils.GetDatasource(c) != null)
                        return c;
                }
                return null;
            }
        }

        private Control GetQueryEditForTab(TabPage page)
        {
            if (page == null)
                return null;
            // Only the page's direct children are searched (false), which is where AddNewTab
            // places the editor; if several match, the first is used.
            Control[] found = page.Controls.Find(tabNamePattern, false);
            return found.Length > 0 ? found[0] : null;
        }

        private QueryEditTag GetQueryTagForTab(TabPage page)
        {
            Control edit = GetQueryEditForTab(page);
            return edit == null ? null : edit.Tag as QueryEditTag;
        }

        /// <summary>
        /// Matches by reference: AddNewTab enters the editor's own tag in the query set, so an
        /// entry leads back to its page. A null entry or no match gives null.
        /// </summary>
        private TabPage GetTabForQueryTag(QuerySetEntry entry)
        {
            if (entry != null)
                foreach (TabPage page in tabQueries.TabPages)
                    if (GetQueryTagForTab(page) == entry)
                        return page;
            return null;
        }

        private QueryEditTag GetQueryTagAtCursor()
        {
            // The screen cursor is mapped into the tab control's coordinates and tested against
            // each header; off every header, the active tab's tag is used.
            Point pt = tabQueries.PointToClient(Cursor.Position);
            for (int i = 0; i < tabQueries.TabCount; i++)
                if (tabQueries.GetTabRect(i).Contains(pt))
                    return GetQueryTagForTab(tabQueries.TabPages[i]);
            return ActiveQueryTag;
        }

        /// <summary>
        /// Pages without a named editor, such as the new-tab page, are skipped.
        /// </summary>
        private List<Control> GetAllQueryEdit()
        {
            List<Control> list = new List<Control>();
            foreach (TabPage page in tabQueries.TabPages)
            {
                Control edit = GetQueryEditForTab(page);
                if (edit != null)
                    list.Add(edit);
            }
            return list;
        }

        private int GetTabImageIndex(bool isSP, bool isView)
        {
            // isSP wins over isView; neither gives NodeKind.None, which yields -1 unless the map
            // has an entry for it.
            NodeKind kind = isSP ? NodeKind.SP : (isView ? NodeKind.View : NodeKind.None);
            return EntityImageIndexes.ContainsKey(kind) ? EntityImageIndexes[kind] : -1;
        }

        /// <summary>The name, or the name with the lowest free " (n)" suffix, that no other tab has.</summary>
        private static string GetUniqueTabName(TabControl tabs, string name, TabPage except)
        {
            // Trailing spaces are trimmed, since captions carry TabCaption filler, and the
            // comparison ignores case. except lets a tab keep its own name. Example: with "Query
            // 1" and "query 1 (2)" taken, "Query 1" tries "Query 1 (2)" (taken) and returns "Query
            // 1 (3)".
            Func<string, bool> taken = n => tabs.TabPages.Cast<TabPage>().Any(p => p != except && string.Compare(p.Text.TrimEnd(), n, true) == 0);
            string result = name;
            for (int i = 2; taken(result); i++)
                result = string.Format("{0} ({1})", name, i);
            return result;
        }

        /// <summary>
        /// Only card-navigator pages are considered, and the grid must show this very DataTable
        /// object.
        /// </summary>
        private TabPage GetSingleRowTabForTable(MyTabControl resultsTab, System.Data.DataTable table)
        {
            if (resultsTab != null)
                foreach (TabPage page in resultsTab.TabPages)
                    foreach (Control c in page.Controls)
                        if (c is ctlGridCardNavigator && GridUtils.GetDatasource((c as ctlGridCardNavigator).Grid) == table)
                            return page;
            return null;
        }

        #endregion

        #region Tabs and files

        private TabPage AddNewTab()
        {
            return AddNewTab(string.Empty, -1, false, false);
        }

        /// <summary>
        /// Adds a query tab before the new-tab page and selects it: the editor (named tabNamePattern,
        /// its QueryEditTag in Tag, entered in the query set) above its results tab control (kept in
        /// the page's Tag). An empty caption gives "Query n".
        /// </summary>
        private TabPage AddNewTab(string caption, int imageIndex, bool isSP, bool isView)
        {
            // Picks the lowest free n: with "Query 1" and "Query 3" open, n becomes 2. This test
            // is exact and case-sensitive; GetUniqueTabName then resolves any case-insensitive
            // clash.
            if (string.IsNullOrEmpty(caption))
            {
                int n = 1;
                while (tabQueries.TabPages.Cast<TabPage>().Any(p => p.Text.TrimEnd() == "Query " + n))
                    n++;
                caption = "Query " + n;
            }
            caption = GetUniqueTabName(tabQueries, caption.Trim(), null);
            // The filler is added to the shown text only; tag.TabCaption keeps the bare caption.
            TabPage page = new TabPage(caption + TabFillerString) { ImageIndex = imageIndex, UseVisualStyleBackColor = true };

            QueryEditTag tag = new QueryEditTag(this) { TabCaption = caption, IsSP = isSP, IsView = isView, ImageIndex = imageIndex, ProviderType = providerType };
            Control edit = SQLEditor.CreateSQLEditControl(tabNamePattern, edtQuery_SelectionChanged, edtQuery_Enter, edtQuery_TextChanged,
                Config.Cfg.QAWordWrap, tag.EnableSyntaxHilite, edtQuery_Leave, providerType);
            edit.Tag = tag;
            edit.Dock = DockStyle.Fill;
            edit.ContextMenuStrip = pmnuSQL;
            SQLEditor.ShowLineNumbers(edit, Config.Cfg.QAShowLineNumbers);
            SQLEditor.EnableDragDrop(edit, Config.Cfg.QAEnableDragDrop);
            SQLEditor.EnableInternalAutocomplete(edit, BeforeAutoCompleteInvokedHandler);

            // The results pane is half of splitContainer1's first panel but at least 120 pixels; a
            // 400-pixel panel gives 200.
            MyTabControl results = new MyTabControl { Dock = DockStyle.Bottom, Height = Math.Max(120, splitContainer1.Panel1.Height / 2), ImageList = imlTree };
            results.ContextMenuStrip = pmnuResultsTabs;
            results.DoubleClick += tabQueries_DoubleClick;
            page.Tag = results;

            // WinForms docks the last-added control first. The results pane therefore takes the
            // bottom edge, the splitter sits above it, and the Fill editor gets the rest, so
            // changing this order misplaces the splitter.
            page.Controls.Add(edit);
            page.Controls.Add(new Splitter { Dock = DockStyle.Bottom });
            page.Controls.Add(results);

            // A page put in the selected page's place shows only once the selection moves (Mono).
            if (tabQueries.SelectedTab == tabNewQuery)
                tabQueries.SelectedIndex = -1;
            // The page goes just before the new-tab page; if IndexOf returns -1, Math.Max puts it
            // at index 0.
            tabQueries.TabPages.Insert(Math.Max(0, tabQueries.TabPages.IndexOf(tabNewQuery)), page);
            // The tag itself becomes the query set's entry, which GetTabForQueryTag relies on.
            ctlQuerySetTree1.Queries.AddEntry(tag);
            tabQueries.SelectedTab = page;
            // With the new-tab page counted, close buttons appear only when at least two query
            // tabs exist.
            tabQueries.ShowCloseButtons = tabQueries.TabPages.Count > 2;
            ApplyDBHilite(edit);
            CheckControls();
            return page;
        }

        private Control OpenInitialSQL(QueryAnalyzerHelpers.InitialSQLs sql)
        {
            // An image index of 0 or less counts as unset and falls back to the one for the SP or
            // view kind.
            AddNewTab(sql.TabCaption, sql.ImageIndex > 0 ? sql.ImageIndex : GetTabImageIndex(sql.IsSP, sql.IsView), sql.IsSP, sql.IsView);
            // AddNewTab selects the page it creates, so the active editor is the new one.
            Control edit = ActiveQueryEdit;
            if (!string.IsNullOrEmpty(sql.SQL))
                SQLEditor.SetText(edit, sql.SQL);
            return edit;
        }

        public void OpenFile(string fileName)
        {
            Control edit = ActiveQueryEdit;
            QueryEditTag tag = ActiveQueryTag;
            // An untouched empty tab takes the file; otherwise it opens in a new tab
            bool newTab = edit == null || tag.IsSP || tag.IsView || SQLEditor.IsModified(edit) || !string.IsNullOrEmpty(tag.FileName) || SQLEditor.GetTextLength(edit) > 0;
            // A null caption makes the file name the caption.
            OpenFile(fileName, null, newTab, false, false);
        }

        /// <summary>Loads a file into a new tab (newTab) or the active one, and records it in the MRU list.</summary>
        private void OpenFile(string fileName, string caption, bool newTab, bool isSP, bool isView)
        {
            // A tab is also created when no query tab is active, even if newTab is false.
            if (newTab || ActiveQueryEdit == null)
                AddNewTab(string.IsNullOrEmpty(caption) ? Path.GetFileName(fileName) : caption, GetTabImageIndex(isSP, isView), isSP, isView);
            Control edit = ActiveQueryEdit;
            QueryEditTag tag = ActiveQueryTag;
            SQLEditor.LoadText(edit, fileName);
            SQLEditor.SetModified(edit, false);
            tag.FileName = fileName;
            // When the active tab is reused, it is renamed to the file name, made unique against
            // the other tabs but not against itself.
            if (string.IsNullOrEmpty(caption) && !newTab)
            {
                tag.TabCaption = GetUniqueTabName(tabQueries, Path.GetFileName(fileName), ActiveQueryTab);
                ActiveQueryTab.Text = tag.TabCaption + TabFillerString;
            }
            lblFileName.Text = Path.GetFileName(fileName);
            lblFileName.ToolTipText = fileName;
            Config.Cfg.QAMRUList.Add(fileName);
            CheckControls();
        }

        private void OpenFileFromOutlook(DragAndDrop.OutlookFile file)
        {
            string text;
            // The stream is rewound before reading; disposing the reader also closes file.stream.
            file.stream.Position = 0;
            using (StreamReader reader = new StreamReader(file.stream, true))
                text = reader.ReadToEnd();
            // Unlike OpenFile, the caption drops the file extension.
            AddNewTab(Path.GetFileNameWithoutExtension(file.descriptor.Name), -1, false, false);
            SQLEditor.SetText(ActiveQueryEdit, text);
        }

        /// <summary>Whether the query set file changed on disk since this window loaded or saved it.</summary>
        private void CheckIfQuerySetChangedExternally()
        {
            QuerySet qs = ctlQuerySetTree1.Queries;
            if (!string.IsNullOrEmpty(qs.FileName) && File.Exists(qs.FileName) && !qs.IsNew)
            {
                DateTime written = File.GetLastWriteTime(qs.FileName);
                // The later of load and save is the known time; MinValue means neither was
                // recorded, and nothing is flagged.
                DateTime known = qs.LastSaveTime > qs.LoadTime ? qs.LastSaveTime : qs.LoadTime;
                // A write within one second of the known time does not count. With a known time of
                // 10:00:00, a write at 10:00:00.8 is ignored and one at 10:00:01.5 sets the flag.
                // Nothing here clears it.
                if (known != DateTime.MinValue && written > known.AddSeconds(1))
                    qs.ModifiedExternally = true;
            }
        }

        #endregion

        #region Object tree

        /// <summary>
        /// Folders appear under each database or schema node in this order, and ApplyCurrentFilter
        /// refills only folders whose kind is listed here.
        /// </summary>
        private static readonly NodeKind[] DatabaseFolders =
        {
            NodeKind.Tables, NodeKind.SystemTables, NodeKind.ExternalTables, NodeKind.ManagementTables,
            NodeKind.Views, NodeKind.MaterializedViews, NodeKind.SystemViews, NodeKind.ManagementViews,
            NodeKind.Sequences, NodeKind.Procedures, NodeKind.SystemProcedures, NodeKind.Libraries, NodeKind.Functions,
            NodeKind.Aggregates, NodeKind.WindowFunctions, NodeKind.ScalarFunctions, NodeKind.TableFunctions,
            NodeKind.SystemScalarFunctions, NodeKind.SystemTableFunctions, NodeKind.Synonyms,
        };

        /// <summary>
        /// The feature a folder needs; tables, views, procedures and sequences every server has
        /// (None), save that a server whose schemas are its databases has no sequences.
        /// </summary>
        private static ServerFeatures FeatureOf(NodeKind folder)
        {
            switch (folder)
            {
                case NodeKind.SystemTables: return ServerFeatures.SystemTable;
                case NodeKind.ExternalTables: return ServerFeatures.ExternalTable;
                case NodeKind.ManagementTables: return ServerFeatures.ManagementTable;
                case NodeKind.MaterializedViews: return ServerFeatures.MaterializedView;
                case NodeKind.SystemViews: return ServerFeatures.SystemView;
                case NodeKind.ManagementViews: return ServerFeatures.ManagementView;
                case NodeKind.SystemProcedures: return ServerFeatures.SystemSP;
                case NodeKind.Libraries: return ServerFeatures.Library;
                case NodeKind.Functions: return ServerFeatures.UDF;
                case NodeKind.Aggregates: return ServerFeatures.UDA;
                case NodeKind.WindowFunctions: return ServerFeatures.WindowFunctions;
                case NodeKind.ScalarFunctions: return ServerFeatures.ScalarFunction;
                case NodeKind.TableFunctions: return ServerFeatures.TableFunction;
                case NodeKind.SystemScalarFunctions: return ServerFeatures.SystemScalarFunction;
                case NodeKind.SystemTableFunctions: return ServerFeatures.SystemTableFunction;
                case NodeKind.Synonyms: return ServerFeatures.Synonym;
            }
            // Tables, Views, Procedures, Sequences and any unlisted kind get None.
            return ServerFeatures.None;
        }

        private static string FolderText(NodeKind folder)
        {
            switch (folder)
            {
                case NodeKind.SystemTables: return "System Tables";
                case NodeKind.ExternalTables: return "External Tables";
                case NodeKind.ManagementTables: return "Management Tables";
                case NodeKind.MaterializedViews: return "Materialized Views";
                case NodeKind.SystemViews: return "System Views";
                case NodeKind.ManagementViews: return "Management Views";
                case NodeKind.Procedures: return "Procedures";
                case NodeKind.SystemProcedures: return "System Procedures";
                case NodeKind.WindowFunctions: return "Window Functions";
                case NodeKind.ScalarFunctions: return "Scalar Functions";
                case NodeKind.TableFunctions: return "Table Functions";
                case NodeKind.SystemScalarFunctions: return "System Scalar Functions";
                case NodeKind.SystemTableFunctions: return "System Table Functions";
                case NodeKind.Tables: return "Tables";
                case NodeKind.Views: return "Views";
                case NodeKind.Sequences: return "Sequences";
                case NodeKind.Libraries: return "Libraries";
                case NodeKind.Functions: return "Functions";
                case NodeKind.Aggregates: return "Aggregates";
                case NodeKind.Synonyms: return "Synonyms";
            }
            // Any kind without a caption here shows its enum name.
            return folder.ToString();
        }

        private ContextMenu FolderMenu(NodeKind folder)
        {
            switch (folder)
            {
                case NodeKind.Views: return pmnuViews;
                case NodeKind.Procedures: case NodeKind.SystemProcedures: return pmnuSPs;
                case NodeKind.Sequences: return pmnuSequences;
            }
            // Every folder not listed shares the general entity menu.
            return pmnuEntities;
        }

        /// <summary>
        /// Adds the object folders the server has under a database (or a schema) node, each with a
        /// placeholder child so that it is filled when first expanded. Counts, when known, go in the text.
        /// </summary>
        private void PopulateDatabaseChildren(ISchemaHelper schemaHelper, string dbName, TreeNode parentNode, DBEntityCounts counts)
        {
            SchemaNodeTag schemaTag = parentNode.Tag as SchemaNodeTag;
            // Under a database node (not a schema) the schema id is 0 for the count lookup.
            long schemaID = schemaTag == null ? 0 : schemaTag.id;
            foreach (NodeKind folder in DatabaseFolders)
            {
                ServerFeatures feature = FeatureOf(folder);
                // A folder with a feature is skipped when the server lacks it. Of the rest, only
                // Sequences is skipped, and only on servers whose schemas are databases.
                if (feature != ServerFeatures.None ? !ServerFeatureEvaluator.Supports(schemaHelper, feature)
                    : folder == NodeKind.Sequences && ServerFeatureEvaluator.Supports(schemaHelper, ServerFeatures.SchemaIsDB))
                    continue;
                TreeNode node = new TreeNode(GetNodeTextWithCounts(FolderText(folder), counts, folder, schemaID));
                // An empty name marks the node as a folder; GetTextFromNode then drops the node's
                // text as it stands.
                node.Tag = new NodeTag(folder, string.Empty);
                node.ImageIndex = node.SelectedImageIndex = EntityImageIndexes.ContainsKey(folder) ? EntityImageIndexes[folder] : -1;
                node.ContextMenu = FolderMenu(folder);
                node.Nodes.Add(ObtainingInfoCaption);
                parentNode.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Fills a database node (grouping by schema) or a Schemas folder with its schemas, each
        /// holding the database's object folders.
        /// </summary>
        private bool PopulateSchemas(TreeNode parentNode)
        {
            TreeNode dbNode = GetDbNode(parentNode);
            DBNodeTag dbTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
            // Without a database tag above the node, nothing is changed and false is returned.
            if (dbTag == null)
                return false;
            // The wait cursor is reset in finally, even if the cache or connection throws.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                string connStr = GetConnectionString(dbTag.GetName(false, IsLowerCaseServer, IsCaseSensitiveServer));
                List<SchemaInfo> schemas = allObjects.GetSchemas(dbTag.id, NodeKind.Schemas, connStr, false);
                // The placeholder goes first. If the cache returns no list, the node stays empty
                // and the call still reports success.
                parentNode.Nodes.Clear();
                if (schemas == null)
                    return true;
                // One schema helper serves the feature checks of every schema and is disposed
                // after the loop.
                using (ISchemaHelper sh = Utilities.CreateSchemaHelper(connStr))
                {
                    // Schemas are sorted by name and pass through the active entity filter like
                    // any object.
                    foreach (SchemaInfo schema in schemas.OrderBy(s => s.Name))
                    {
                        if (activeEntityFilter != null && !ConformsToFilter(schema))
                            continue;
                        TreeNode node = new TreeNode(schema.Name) { ToolTipText = schema.Description };
                        node.Tag = new SchemaNodeTag(schema.ID, schema.Owner, schema.Name, schema.Description);
                        node.ImageIndex = node.SelectedImageIndex = EntityImageIndexes.ContainsKey(NodeKind.Schema) ? EntityImageIndexes[NodeKind.Schema] : -1;
                        node.ContextMenu = pmnuSchema;
                        // No counts are passed, so schema folders get plain captions.
                        PopulateDatabaseChildren(sh, dbTag.Name, node, null);
                        parentNode.Nodes.Add(node);
                    }
                }
                return true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>True when no schema is asked for, or the object is in it.</summary>
        private bool ConformsToSchema(OwnedNamedObject info, string schemaName)
        {
            // The schema comparison ignores case.
            return string.IsNullOrEmpty(schemaName) || string.Compare(info.Schema, schemaName, true) == 0;
        }

        /// <summary>True when no filter is active, or the active filter lets the object's name through.</summary>
        private bool ConformsToFilter(OwnedNamedObject info)
        {
            return activeEntityFilter == null || activeEntityFilter.ConformsToFilter(info);
        }

        private void EntityFilterMenuClicked(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            // Radio-style: only the clicked filter stays checked, and None is cleared.
            foreach (ToolStripMenuItem i in pmnuViewFiltersSelect.DropDownItems)
                i.Checked = i == item;
            pmnuViewFiltersNone.Checked = false;
            activeEntityFilter = item.Tag as EntityFilter;
            ApplyCurrentFilter();
        }

        /// <summary>Refills the object folders that were already filled, now through the active filter.</summary>
        private void ApplyCurrentFilter()
        {
            // Does nothing when disconnected or when the tree has no nodes.
            if (!Connected || trvDB.Nodes.Count == 0)
                return;
            foreach (TreeNode dbNode in GetAllDBNodes())
            {
                // Takes a database node's folders directly, and a schema node's folders through
                // the schema. The list is copied before any node changes.
                foreach (TreeNode folder in dbNode.Nodes.Cast<TreeNode>().SelectMany(n => n.Tag is SchemaNodeTag ? n.Nodes.Cast<TreeNode>() : new[] { n }).ToList())
                {
                    // Only folders NodeNeedsData reports as filled and having children are reset;
                    // unexpanded folders get the filter when first filled.
                    if (folder.Tag is NodeTag && !NodeNeedsData(folder) && folder.Nodes.Count > 0 && Array.IndexOf(DatabaseFolders, (folder.Tag as NodeTag).kind) >= 0)
                    {
                        folder.Nodes.Clear();
                        folder.Nodes.Add(ObtainingInfoCaption);
                        // Collapsing means the next expansion finds the placeholder and refills.
                        folder.Collapse();
                    }
                }
            }
        }

        /// <summary>Has the cache load a database's tables and views on its own threads (for autocomplete and the tree).</summary>
        private void CacheDBObjectsAsync(long dbID, string connStr, string dbName)
        {
            try
            {
                allObjects.GetDBObjects(dbID, NodeKind.Tables, NodeKind.Table, connStr, true, Version);
                allObjects.GetDBObjects(dbID, NodeKind.Views, NodeKind.View, connStr, true, Version);
                // The database's columns, which autocomplete lists after a table's name and a dot
                allObjects.GetColumns(dbID, -1, connStr, true, Version);
            }
            catch (Exception ex)
            {
                // Failures are only logged; the caller goes on without cached objects.
                Utilities.Log.error(ex);
            }
        }

        private TreeNode GetSelectedDBNode(List<TreeNode> dbNodes)
        {
            foreach (TreeNode node in dbNodes)
                if (node == trvDB.SelectedNode || (trvDB.SelectedNode != null && GetDbNode(trvDB.SelectedNode) == node))
                    return node;
            // With nothing selected under any database, the first one is used; an empty list gives
            // null.
            return dbNodes.Count > 0 ? dbNodes[0] : null;
        }

        /// <summary>The text a dragged tree node drops into an editor: its qualified name.</summary>
        private string GetTextFromNode(TreeNode node)
        {
            NodeTag tag = node == null ? null : node.Tag as NodeTag;
            if (tag == null || string.IsNullOrEmpty(tag.Name))
                return node == null || tag == null ? null : node.Text;
            // The schema-qualified name is used only when schemas are shown and the object has
            // one.
            return ShowSchema && !string.IsNullOrEmpty(tag.Schema)
                ? tag.GetQualifiedName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer)
                : tag.GetName(UseQuotedIdentifiers, IsLowerCaseServer, IsCaseSensitiveServer);
        }

        /// <summary>Refills the database grouping menu from the connection's groupings.</summary>
        private void RebindDBGroupingItems()
        {
            pmnuViewDBGrouping.DropDownItems.Clear();
            // Without a connection the menu stays empty.
            if (connectionInfo == null)
                return;
            // Groupings are matched by reference to place the check mark; None is checked when no
            // grouping is active.
            ToolStripMenuItem none = new ToolStripMenuItem("None", null, DBGroupingMenuClicked) { Checked = activeGrouping == null };
            pmnuViewDBGrouping.DropDownItems.Add(none);
            foreach (DBGrouping grouping in connectionInfo.DBGroups)
                pmnuViewDBGrouping.DropDownItems.Add(new ToolStripMenuItem(grouping.Name, null, DBGroupingMenuClicked) { Tag = grouping, Checked = grouping == activeGrouping });
        }

        private void DBGroupingMenuClicked(object sender, EventArgs e)
        {
            // The None item has no Tag, so clicking it clears the grouping; the menu is rebuilt to
            // move the check, then the databases are repopulated.
            activeGrouping = (sender as ToolStripItem).Tag as DBGrouping;
            RebindDBGroupingItems();
            PopulateDatabases(false);
        }

        #endregion
    }
}
