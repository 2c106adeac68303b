/*
 * Lets the user tick database objects in a tree grouped by kind and writes their definitions to a
 * SQL script, to an XML dataset file, or into a new tab of an open query analyzer window. The
 * constructor fills the tree from live schema queries or, when a list of object IDs is passed,
 * from the object cache, and drops kind nodes that the server does not support or that end up
 * empty. Starting a run copies the checked nodes and the option boxes into an ExecThreadParams
 * object and runs ExecuteThreadProc on a worker thread. The worker fetches columns, keys,
 * definitions and other details, may fetch oversized definitions over SSH, and calls the SQL or
 * XML writer. It then reports back through Invoke to QueryExecuted, which shows warnings, opens
 * the result and clears the isExecuting flag that CheckControls uses to lock the tree and options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Nordemex.MPP.Sql;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Licensing;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Extensibility;
using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    public partial class frmScriptDB : Form
    {
        #region fields ------------------------------------
        /// <summary>
        /// Passed to every schema helper and to the object cache, and parsed for the host, port and
        /// database name shown in the window.
        /// </summary>
        string connectionString = string.Empty;
        /// <summary>
        /// Seeded from configuration, then replaced by the constructor argument.
        /// </summary>
        int queryTimeout = Config.Cfg.QueryTimeout;
        /// <summary>
        /// Database whose ID scopes the table, view, key and definition queries and the cache
        /// lookups.
        /// </summary>
        DatabaseInfo db;
        /// <summary>
        /// True from DoExecute until QueryExecuted finishes; CheckControls disables the tree,
        /// options and Generate button while it is set, and FormClosing refuses to close.
        /// </summary>
        bool isExecuting = false;
        /// <summary>
        /// Worker running ExecuteThreadProc; QueryExecuted sets it back to null, after which the
        /// Abort button does nothing.
        /// </summary>
        Thread execThread;
        /// <summary>
        /// Set by the Abort button so that ShowGenerationError stays silent; Generate resets it
        /// before each run.
        /// </summary>
        bool isAborted = false;
        /// <summary>
        /// Cached server version behind the Version property; null until first read.
        /// </summary>
        VersionInfo version;
        /// <summary>
        /// Derived from the connection string in the constructor and used to create the matching
        /// dataset type for XML output.
        /// </summary>
        DatabaseUtils.DataProviderType providerType;
        /// <summary>
        /// Passed unchanged to FormatName and to the DDL and dataset writers, together with
        /// isCaseSensitiveSystem.
        /// </summary>
        bool isLowerCaseSystem;
        bool isCaseSensitiveSystem = true;
        /// <summary>
        /// IDs to precheck. When non-null, PopulateEntities reads from the object cache and
        /// DoAddEntity checks only these IDs; the constructor clears it after a successful load so
        /// it affects only the initial fill.
        /// </summary>
        List<long> selectedObjects;
        /// <summary>
        /// Reentrancy guard: while true, trvObjects_AfterCheck returns at once, so code can set
        /// Checked on parents and children without cascading.
        /// </summary>
        bool inCheckHandler = false; 
        #endregion

        #region private delegates -------------------------
        /// <summary>
        /// The three delegates marshal calls from the worker thread to the UI thread through
        /// Invoke.
        /// </summary>
        private delegate void ThreadFinishedDelegate(List<string> warnings, ExecThreadParams p);
        private delegate void ShowGenerationErrorDelegate(Exception ex);
        private delegate DialogResult PromptForBigSPsDelegate(int objectCount);
        #endregion

        #region ExecThreadParams class -------------------
        /// <summary>
        /// Snapshot of the user's choices, taken on the UI thread so the worker never reads
        /// controls. The worker writes succeeded and outputFileCreated back, and QueryExecuted and
        /// the abort cleanup read them.
        /// </summary>
        class ExecThreadParams
        {
            #region fields ------------------------------------
            /// <summary>
            /// Each list holds the objects whose nodes were checked; the GetChecked helpers return
            /// an empty list, not null, when a kind node is missing or nothing under it is checked.
            /// </summary>
            public List<DBObjectInfo> tables;
            public List<DBObjectInfo> views;
            public List<DBObjectInfo> matViews;
            public List<DBObjectInfo> extTables;
            public List<SequenceInfo> sequences;
            public List<ProcedureInfo> sps;
            public List<ProcedureInfo> scalarFunctions;
            public List<ProcedureInfo> tableFunctions;
            /// <summary>
            /// Tables whose rows are scripted as data; left null when no table under the Data
            /// Dictionaries node is checked.
            /// </summary>
            public List<DictionaryInfo> dictionaries;
            public List<SynonymInfo> synonyms;
            public List<UDFInfo> udfs;
            public List<AggregateInfo> udas;
            public List<UDFInfo> windowFunctions;
            /// <summary>
            /// Output path. For the analyzer target it is a temporary file that QueryExecuted reads
            /// and then deletes.
            /// </summary>
            public string fileName = string.Empty;
            public string connectionString = string.Empty;
            /// <summary>
            /// Chooses between GenerateSql and GenerateXml in the worker, and between the editor
            /// prompt and the analyzer/success path in QueryExecuted.
            /// </summary>
            public SqlUtils.SqlOuputFileType fileType;
            /// <summary>
            /// Analyzer window that receives the SQL as a new tab; null when writing to a
            /// user-chosen file.
            /// </summary>
            public frmQueryAnalyzer openInAnalyzer;
            public bool useQuotedIdentifiers;
            public bool scriptOwner;
            public bool scriptDB;
            /// <summary>
            /// Set true only after the writer returns; an abort or exception leaves it false.
            /// </summary>
            public bool succeeded;
            /// <summary>
            /// Set by the writer, by ref for SQL and directly for XML, so the abort handler knows
            /// whether a file exists to delete.
            /// </summary>
            public bool outputFileCreated; 
            #endregion
            #region IsViewSelected ----------------------------
            /// <summary>
            /// Linear search of the selection by ID; a null list yields false.
            /// </summary>
            public bool IsViewSelected(List<DBObjectInfo> objects, long viewID)
            {
                if (objects != null)
                {
                    for (int i = 0; i < objects.Count; i++)
                        if (objects[i].ID == viewID)
                            return true;
                }
                return false;
            }
            #endregion
            #region RemoveNotSelectedViews --------------------
            /// <summary>
            /// Trims a dictionary of views keyed by ID down to the IDs present in objects, walking
            /// key positions from last to first and reading each key with ElementAt. Example: keys
            /// 10, 20 and 30 with only ID 20 selected leave just 20. A null views argument does
            /// nothing; a null objects list counts every key as unselected and empties the
            /// dictionary.
            /// </summary>
            public void RemoveNotSelectedViews(List<DBObjectInfo> objects, Dictionary<long, ViewInfo> views)
            {
                if (views != null)
                {
                    for (int i = views.Count - 1; i >= 0; i--)
                    {
                        long viewID = views.Keys.ElementAt(i);
                        if (!IsViewSelected(objects, viewID))
                            views.Remove(viewID);
                    }
                }
            } 
            #endregion

            #region IsSPSelected
            /// <summary>
            /// Same linear ID search as IsViewSelected, for procedure-like objects; note the ID
            /// comes before the list here.
            /// </summary>
            public bool IsSPSelected(long spID, List<ProcedureInfo> selection)
            {
                if (selection != null)
                {
                    for (int i = 0; i < selection.Count; i++)
                        if (selection[i].ID == spID)
                            return true;
                }
                return false;
            }
            #endregion
            #region RemoveNotSelectedSPs
            /// <summary>
            /// Same trimming as RemoveNotSelectedViews, but the dictionary is the first argument
            /// and the selection the second. A null selection empties procs.
            /// </summary>
            public void RemoveNotSelectedSPs(Dictionary<long, ProcedureInfo> procs, List<ProcedureInfo> selection)
            {
                if (procs != null)
                {
                    for (int i = procs.Count - 1; i >= 0; i--)
                    {
                        long spID = procs.Keys.ElementAt(i);
                        if (!IsSPSelected(spID, selection))
                            procs.Remove(spID);
                    }
                }
            }
            #endregion

            #region IsUDFSelected
            /// <summary>
            /// Linear ID search over a UDF selection; a null selection yields false.
            /// </summary>
            public bool IsUDFSelected(long spID, List<UDFInfo> selection)
            {
                if (selection != null)
                {
                    for (int i = 0; i < selection.Count; i++)
                        if (selection[i].ID == spID)
                            return true;
                }
                return false;
            }
            #endregion
            #region RemoveNotSelectedUDFs
            /// <summary>
            /// Trims a UDF dictionary to the selected IDs in the same backward walk; used for both
            /// user-defined and window functions.
            /// </summary>
            public void RemoveNotSelectedUDFs(Dictionary<long, UDFInfo> procs, List<UDFInfo> selection)
            {
                if (procs != null)
                {
                    for (int i = procs.Count - 1; i >= 0; i--)
                    {
                        long spID = procs.Keys.ElementAt(i);
                        if (!IsUDFSelected(spID, selection))
                            procs.Remove(spID);
                    }
                }
            }
            #endregion

            #region IsUDASelected
            /// <summary>
            /// Linear ID search over an aggregate selection; a null selection yields false.
            /// </summary>
            public bool IsUDASelected(long spID, List<AggregateInfo> selection)
            {
                if (selection != null)
                {
                    for (int i = 0; i < selection.Count; i++)
                        if (selection[i].ID == spID)
                            return true;
                }
                return false;
            }
            #endregion
            #region RemoveNotSelectedUDAs
            /// <summary>
            /// Trims an aggregate dictionary to the selected IDs in the same backward walk.
            /// </summary>
            public void RemoveNotSelectedUDAs(Dictionary<long, AggregateInfo> procs, List<AggregateInfo> selection)
            {
                if (procs != null)
                {
                    for (int i = procs.Count - 1; i >= 0; i--)
                    {
                        long spID = procs.Keys.ElementAt(i);
                        if (!IsUDASelected(spID, selection))
                            procs.Remove(spID);
                    }
                }
            }
            #endregion
        }
        #endregion

        #region frmScriptDB -------------------------------
        /// <summary>
        /// Order matters here: fields are set before InitializeComponent, the root nodes are tagged
        /// before any lookup by kind, the option boxes are set before the tree is filled so names
        /// are formatted with them, and selectedObjects is set before PopulateEntities reads it.
        /// </summary>
        public frmScriptDB(
            string connectionString,
            DatabaseInfo db,
            int queryTimeout,
            bool scriptSchema, 
            bool useQuotedIdentifiers,
            bool isLowerCaseSystem,
            bool isCaseSensitiveSystem,
            List<long> selectedObjects
            )
        {
            this.connectionString = connectionString;
            // Provider type is fixed for the form's lifetime and later picks the dataset class in
            // GenerateXml.
            this.providerType = DatabaseUtils.GetDataProviderType(connectionString);
            this.isLowerCaseSystem = isLowerCaseSystem;
            this.isCaseSensitiveSystem = isCaseSensitiveSystem;
            this.db = db;
            this.queryTimeout = queryTimeout;
            
            // Creates the designer controls, including the thirteen root nodes that the tagging
            // below addresses by index.
            InitializeComponent();

            UsageReporting.RecordFeature("ScriptDB", "ReverseEngineerForm");
            
            // When a shared tree image list is available, the designer's list is disposed and
            // replaced. The image indices 2, 4 and 6 used while filling the tree then refer to
            // that list.
            ImageList imageList = Localizer.GetObjectTreeImageList(Container);
            if (imageList != null)
            {
                imlTree.Dispose();
                imlTree = imageList;
                trvObjects.ImageList = imlTree;
            }

            // tag nodes with appropriate types
            trvObjects.Nodes[0].Tag = NodeKind.Tables;
            // These index-based tags depend on the designer's root order; from here on roots are
            // found by Tag through FindNodeByKind, so later node removals do not break lookups.
            trvObjects.Nodes[1].Tag = NodeKind.Views;
            trvObjects.Nodes[2].Tag = NodeKind.MatViews;
            trvObjects.Nodes[3].Tag = NodeKind.ExtTables;
            trvObjects.Nodes[4].Tag = NodeKind.Sequences;
            trvObjects.Nodes[5].Tag = NodeKind.SPs;
            trvObjects.Nodes[6].Tag = NodeKind.Dictionaries;
            trvObjects.Nodes[7].Tag = NodeKind.Synonyms;
            trvObjects.Nodes[8].Tag = NodeKind.ScalarFunctions;
            trvObjects.Nodes[9].Tag = NodeKind.TableFunctions;
            trvObjects.Nodes[10].Tag = NodeKind.UDFs;
            trvObjects.Nodes[11].Tag = NodeKind.UDAs;
            trvObjects.Nodes[12].Tag = NodeKind.WindowFunctions;

			// The schema and quoted-identifier values are overwritten by the constructor arguments
			// just below, so only the script-database choice keeps its configured value. Each
			// assignment that changes a box raises its CheckedChanged handler while the kind nodes
			// are still empty.
			chkScriptOwner.Checked = Config.Cfg.SDShowSchema;
			chkUseQuotedIdentifiers.Checked = Config.Cfg.SDUseQuotedIDs;
			chkScriptDB.Checked = Config.Cfg.SDScriptDB;

            // set options for the dialog
            chkScriptOwner.Checked = scriptSchema;
            chkUseQuotedIdentifiers.Checked = useQuotedIdentifiers;

            // Both boxes are read-only and show what the connection string names.
            edtHost.Text = DatabaseUtils.GetConnectionStringHost(connectionString);
            edtDB.Text = DatabaseUtils.GetConnectionStringDBName(connectionString);

            // Must be set before PopulateEntities, which decides the data source and the initial
            // check states from it.
            this.selectedObjects = selectedObjects;
            // A failed load cannot close the form from inside the constructor; tmrClose closes it
            // on its first tick, and the window is never registered with WindowManager.
            if (!PopulateEntities())
            {
                tmrClose.Enabled = true;
            }
            else
            {
                // Preselection is only for the first fill; clearing it keeps later code from
                // treating the form as cache-backed.
                this.selectedObjects = null;
                WindowManager.AddWindow(this);
            }
            // Title is replaced only when a host is found; the port is appended only when
            // positive. Example: database sales, host dbhost and port 5480 give "Script Database
            // sales at dbhost:5480"; port 0 gives "... at dbhost".
            string host = DatabaseUtils.GetConnectionStringHost(connectionString);
            if (!string.IsNullOrEmpty(host))
            {
                ushort port = DatabaseUtils.GetConnectionStringPort(connectionString);
                string portStr = string.Empty;
                if (port > 0)
                    portStr = ":" + port.ToString();
                this.Text = string.Format("Script Database {0} at {1}{2}", edtDB.Text, host, portStr);
            }
        } 
        #endregion

        #region Version -----------------------------------
        /// <summary>
        /// Queries the server version once per form with a wait cursor and caches it.
        /// PopulateEntities reads it first on the UI thread, so the worker normally gets the cached
        /// value. A null result is not cached and is queried again on the next read.
        /// </summary>
        VersionInfo Version
        {
            get
            {
                if (version == null)
                {
                    Cursor savedCursor = Cursor;
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                        {
                            version = helper.ServerVersion;
                        }
                    }
                    finally
                    {
                        Cursor = savedCursor;
                    }
                }
                return version;
            }
        } 
        #endregion

        #region tmrClose_Tick -----------------------------
        /// <summary>
        /// Disabled first so the timer cannot tick again while Close runs; Close raises
        /// FormClosing, which only unregisters the window if it is not executing.
        /// </summary>
        private void tmrClose_Tick(object sender, System.EventArgs e)
        {
            tmrClose.Enabled = false;
            this.Close();
        } 
        #endregion

        #region DoAddEntity -------------------------------
        /// <summary>
        /// Adds one object node whose Tag holds the entity; GetChecked helpers and UpdateTreeLables
        /// read it back. With a preselection the check state follows membership of entityID, except
        /// under Data Dictionaries, where the passed default is kept so that preselected tables do
        /// not also get their rows scripted.
        /// </summary>
        private void DoAddEntity(TreeNode parentNode, bool check, int imageIndex, OwnedNamedObject entity, long entityID)
        {
            string s;
            if (chkScriptOwner.Checked)
                s = entity.FormatName(chkScriptOwner.Checked, chkUseQuotedIdentifiers.Checked, isLowerCaseSystem, isCaseSensitiveSystem);
            else
                s = entity.FormatName(chkScriptOwner.Checked, chkUseQuotedIdentifiers.Checked, isLowerCaseSystem, isCaseSensitiveSystem);

            // The label comes from FormatName with the current schema and quoted-identifier boxes,
            // the same call UpdateTreeLables repeats when those boxes change.
            TreeNode node = new TreeNode(s);
            node.Tag = entity;
            if (selectedObjects != null && parentNode != FindNodeByKind(NodeKind.Dictionaries))
                node.Checked = selectedObjects.Contains(entityID);
            else
                node.Checked = check;
            node.ImageIndex = imageIndex;
            node.SelectedImageIndex = imageIndex;

            parentNode.Nodes.Add(node);
        } 
        #endregion

        #region PopulateEntityList ------------------------
        /// <summary>
        /// Sets the kind node's check state, then adds non-system entities sorted by Name, or by
        /// Schema and Owner joined with a dot when the schema box is ticked. A null parent, meaning
        /// the kind was removed as unsupported, or a null list adds nothing.
        /// </summary>
        private void PopulateEntityList(List<DBObjectInfo> entities, TreeNode parentNode, bool check, int imageIndex)
        {
            if (parentNode != null)
            {
                // The parent is checked before it has children, so the AfterCheck cascade touches
                // nothing; PopulateEntities reconciles parent and children afterwards.
                parentNode.Checked = check;

                if (entities != null)
                {
                    List<DBObjectInfo> sortedEntities = new List<DBObjectInfo>(entities.OrderBy(e => chkScriptOwner.Checked ? e.Schema + "." + e.Owner : e.Name));
                    foreach (DBObjectInfo entity in sortedEntities)
                        if (!entity.IsSystem)
                            DoAddEntity(parentNode, check, imageIndex, entity, entity.ID);
                }
            }
        }
        /// <summary>
        /// Same steps as the DBObjectInfo overload, for stored procedures and scalar or
        /// table-valued functions.
        /// </summary>
        private void PopulateEntityList(List<ProcedureInfo> entities, TreeNode parentNode, bool check, int imageIndex)
        {
            if (parentNode != null)
            {
                parentNode.Checked = check;

                if (entities != null)
                {
                    List<ProcedureInfo> sortedEntities = new List<ProcedureInfo>(entities.OrderBy(e => chkScriptOwner.Checked ? e.Schema + "." + e.Owner : e.Name));
                    foreach (ProcedureInfo entity in sortedEntities)
                        if (!entity.IsSystem)
                            DoAddEntity(parentNode, check, imageIndex, entity, entity.ID);
                }
            }
        }
        /// <summary>
        /// Same steps, for user-defined and window functions.
        /// </summary>
        private void PopulateEntityList(List<UDFInfo> entities, TreeNode parentNode, bool check, int imageIndex)
        {
            if (parentNode != null)
            {
                parentNode.Checked = check;

                if (entities != null)
                {
                    List<UDFInfo> sortedEntities = new List<UDFInfo>(entities.OrderBy(e => chkScriptOwner.Checked ? e.Schema + "." + e.Owner : e.Name));
                    foreach (UDFInfo entity in sortedEntities)
                        if (!entity.IsSystem)
                            DoAddEntity(parentNode, check, imageIndex, entity, entity.ID);
                }
            }
        }
        /// <summary>
        /// Same steps, for aggregate functions.
        /// </summary>
        private void PopulateEntityList(List<AggregateInfo> entities, TreeNode parentNode, bool check, int imageIndex)
        {
            if (parentNode != null)
            {
                parentNode.Checked = check;

                if (entities != null)
                {
                    List<AggregateInfo> sortedEntities = new List<AggregateInfo>(entities.OrderBy(e => chkScriptOwner.Checked ? e.Schema + "." + e.Owner : e.Name));
                    foreach (AggregateInfo entity in sortedEntities)
                        if (!entity.IsSystem)
                            DoAddEntity(parentNode, check, imageIndex, entity, entity.ID);
                }
            }
        } 
        #endregion

        #region FindNodeByKind ----------------------------
        /// <summary>
        /// Linear scan of the root nodes for a matching NodeKind tag; returns null once that root
        /// has been removed.
        /// </summary>
        TreeNode FindNodeByKind(NodeKind kind)
        {
            foreach (TreeNode node in trvObjects.Nodes)
                if (node.Tag is NodeKind && (NodeKind)node.Tag == kind)
                    return node;
            return null;
        }

        /// <summary>
        /// Each property re-runs the scan on every read, so after a root is removed it returns null
        /// and callers must check for that.
        /// </summary>
        TreeNode TablesNode { get { return FindNodeByKind(NodeKind.Tables); } }
        TreeNode ViewsNode { get { return FindNodeByKind(NodeKind.Views); } }
        TreeNode MatViewsNode { get { return FindNodeByKind(NodeKind.MatViews); } }
        TreeNode ExtTablesNode { get { return FindNodeByKind(NodeKind.ExtTables); } }
        TreeNode SequencesNode { get { return FindNodeByKind(NodeKind.Sequences); } }
        TreeNode SPsNode { get { return FindNodeByKind(NodeKind.SPs); } }
        TreeNode DictionariesNode { get { return FindNodeByKind(NodeKind.Dictionaries); } }
        TreeNode SynonymsNode { get { return FindNodeByKind(NodeKind.Synonyms); } }
        TreeNode ScalarFunctionsNode { get { return FindNodeByKind(NodeKind.ScalarFunctions); } }
        TreeNode TableFunctionsNode { get { return FindNodeByKind(NodeKind.TableFunctions); } }
        TreeNode UDFsNode { get { return FindNodeByKind(NodeKind.UDFs); } }
        TreeNode UDAsNode { get { return FindNodeByKind(NodeKind.UDAs); } }
        TreeNode WindowFunctionsNode { get { return FindNodeByKind(NodeKind.WindowFunctions); } }
        #endregion

        #region RemoveNodeIfNotSupported --------------------
        /// <summary>
        /// Removes the node from the tree when the server lacks the feature.
        /// </summary>
        private void RemoveNodeIfNotSupported(TreeNode node, ISchemaHelper schemaHelper, ServerFeatures feature)
        {
            if (!ServerFeatureEvaluator.Supports(schemaHelper, feature))
                node.Remove();
        } 
        #endregion
        #region RemoveNotSupportedNodes
        /// <summary>
        /// Runs once, before any root is removed, so every property here still finds its node.
        /// Tables and Data Dictionaries are not checked against a feature and always stay.
        /// </summary>
        private void RemoveNotSupportedNodes(ISchemaHelper schemaHelper)
        {
            RemoveNodeIfNotSupported(ViewsNode, schemaHelper, ServerFeatures.Views);
            RemoveNodeIfNotSupported(MatViewsNode, schemaHelper, ServerFeatures.MaterializedViews);
            RemoveNodeIfNotSupported(ExtTablesNode, schemaHelper, ServerFeatures.ExternalTables);
            RemoveNodeIfNotSupported(SequencesNode, schemaHelper, ServerFeatures.Sequences);
            RemoveNodeIfNotSupported(SPsNode, schemaHelper, ServerFeatures.SPs);
            RemoveNodeIfNotSupported(SynonymsNode, schemaHelper, ServerFeatures.Synonyms);
            RemoveNodeIfNotSupported(ScalarFunctionsNode, schemaHelper, ServerFeatures.ScalarUDFs);
            RemoveNodeIfNotSupported(TableFunctionsNode, schemaHelper, ServerFeatures.TableValuedUDFs);
            RemoveNodeIfNotSupported(UDFsNode, schemaHelper, ServerFeatures.Functions);
            RemoveNodeIfNotSupported(UDAsNode, schemaHelper, ServerFeatures.AggregateFunctions);
            RemoveNodeIfNotSupported(WindowFunctionsNode, schemaHelper, ServerFeatures.WindowFunctions);
        } 
        #endregion

        #region PopulateEntities --------------------------
        /// <summary>
        /// Fills the tree and returns true only when loading completes without an exception; on
        /// false the constructor closes the form. Any exception is logged and shown in a message
        /// box.
        /// </summary>
        private bool PopulateEntities()
        {
            bool result = false;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
                {
                    // Pruning comes first, so the populate calls below get a null node for
                    // unsupported kinds and add nothing, even when data for those kinds was
                    // fetched.
                    RemoveNotSupportedNodes(helper);
                    List<DBObjectInfo> tables = null;
                    List<DBObjectInfo> views = null;
                    List<DBObjectInfo> matviews = null;
                    List<DBObjectInfo> externalTables = null;
                    List<SequenceInfo> sequences = null;
                    List<SynonymInfo> synonyms = null;
                    List<ProcedureInfo> sps = null;
                    List<ProcedureInfo> scalarFunctions = null;
                    List<ProcedureInfo> tableFunctions = null;
                    List<UDFInfo> udfs = null;
                    List<AggregateInfo> udas = null;
                    List<UDFInfo> windowFunctions = null;
                    // Without a preselection every kind is queried live; with one, the data comes
                    // from the object cache for this connection.
                    if(selectedObjects == null)
                    {
                        // Receives whatever the three procedure queries report by reference;
                        // nothing in this load reads it afterwards.
                        List<ProcedureInfo> bigProcs = null;
                        tables = helper.GetTables(db.ID, string.Empty, string.Empty, this.Version);
                        views = helper.GetViews(db.ID, string.Empty, string.Empty, this.Version);
                        matviews = helper.GetMaterializedViews(db.ID, string.Empty, string.Empty, this.Version);
                        externalTables = helper.GetExternalTables(db.ID, string.Empty, string.Empty, this.Version);
                        sequences = helper.GetSequences(db.ID, this.Version);
                        synonyms = helper.GetSynonyms(this.Version);
                        sps = helper.GetSPsDefinitions(false, ref bigProcs);
                        scalarFunctions = helper.GetScalarFunctions(false, ref bigProcs);
                        tableFunctions = helper.GetTableFunctions(false, ref bigProcs);
                        udfs = helper.GetUDFsDefinitions(false, this.Version);
                        udas = helper.GetAggregatesDefinitions(false, this.Version);
                        windowFunctions = helper.GetWindowFunctionsDefinitions(false, this.Version);
                    }
                    else
                    {
                        // trying to get the info from cache
                        ObjectCache cache = ObjectCacheManager.GetObjectCache(connectionString);
                        tables = cache.GetDBObjects(db.ID, NodeKind.Tables, NodeKind.TableItself, connectionString, false, this.Version);
                        views = cache.GetDBObjects(db.ID, NodeKind.Views, NodeKind.ViewItself, connectionString, false, this.Version);
                        matviews = cache.GetDBObjects(db.ID, NodeKind.MatViews, NodeKind.MatViewItself, connectionString, false, this.Version);
                        externalTables = cache.GetDBObjects(db.ID, NodeKind.ExtTables, NodeKind.ExtTableItself, connectionString, false, this.Version);
                        sequences = cache.GetSequences(db.ID, NodeKind.Sequences, connectionString, false, this.Version);
                        synonyms = cache.GetSynonyms(db.ID, NodeKind.Synonyms, connectionString, false, this.Version);
                        // The cache returns dictionaries keyed by ID; a null dictionary leaves the
                        // list null, which the populate calls treat as nothing to add.
                        Dictionary<long, ProcedureInfo> spsByID = cache.GetSPObjects(db.ID, NodeKind.SPs, connectionString, false);
                        if (spsByID != null)
                            sps = new List<ProcedureInfo>(spsByID.Values);
                        spsByID = cache.GetSPObjects(db.ID, NodeKind.ScalarFunctions, connectionString, false);
                        if (spsByID != null)
                            scalarFunctions = new List<ProcedureInfo>(spsByID.Values);
                        spsByID = cache.GetSPObjects(db.ID, NodeKind.TableFunctions, connectionString, false);
                        if (spsByID != null)
                            tableFunctions = new List<ProcedureInfo>(spsByID.Values);
                        Dictionary<long, UDFInfo> udfsByID = cache.GetUDFObjects(db.ID, NodeKind.UDFs, connectionString, false, this.Version);
                        if (udfsByID != null)
                            udfs = new List<UDFInfo>(udfsByID.Values);
                        Dictionary<long, AggregateInfo> aggsByID = cache.GetAggregateObjects(db.ID, NodeKind.UDAs, connectionString, false, this.Version);
                        if (aggsByID != null)
                            udas = new List<AggregateInfo>(aggsByID.Values);
                        udfsByID = cache.GetUDFObjects(db.ID, NodeKind.WindowFunctions, connectionString, false, this.Version);
                        if (udfsByID != null)
                            windowFunctions = new List<UDFInfo>(udfsByID.Values);
                    }
                    // Set before the tree is filled; an exception during filling is still caught
                    // and turns it back to false.
                    result = true;

                    // Default check state for each kind comes from configuration; image index 2 is
                    // keyed Table.png and 4 SP.png in the designer list.
                    PopulateEntityList(tables, TablesNode, Config.Cfg.SDCheckAllTables, 2);
                    PopulateEntityList(views, ViewsNode, Config.Cfg.SDCheckAllViews, 2);
                    PopulateEntityList(matviews, MatViewsNode, Config.Cfg.SDCheckAllMatViews, 2);
                    PopulateEntityList(externalTables, ExtTablesNode, Config.Cfg.SDCheckAllExtTables, 2);

                    // Sequences are added in the order returned, not sorted, with image index 6,
                    // keyed Sequence.png in the designer list.
                    if (SequencesNode != null && sequences != null)
                    {
                        SequencesNode.Checked = Config.Cfg.SDCheckAllSequences;
                        foreach (SequenceInfo si in sequences)
                            if (!si.IsSystem)
                                DoAddEntity(SequencesNode, Config.Cfg.SDCheckAllSequences, 6, si, si.ID);
                    }

                    PopulateEntityList(sps, SPsNode, Config.Cfg.SDCheckAllSPs, 4);
                    PopulateEntityList(scalarFunctions, ScalarFunctionsNode, Config.Cfg.SDCheckAllScalarFunctions, 4);
                    PopulateEntityList(tableFunctions, TableFunctionsNode, Config.Cfg.SDCheckAllTableFunctions, 4);
                    PopulateEntityList(udfs, UDFsNode, Config.Cfg.SDCheckAllUDFs, 4);
                    PopulateEntityList(udas, UDAsNode, Config.Cfg.SDCheckAllUDAs, 4);
                    PopulateEntityList(windowFunctions, WindowFunctionsNode, Config.Cfg.SDCheckAllWindowFunctions, 4);

                    // Synonyms have no PopulateEntityList overload, so the same sort and system
                    // filter are written out inline.
                    if (SynonymsNode != null && synonyms != null)
                    {
                        SynonymsNode.Checked = Config.Cfg.SDCheckAllSynonyms;
                        List<SynonymInfo> sortedSynonyms = new List<SynonymInfo>(synonyms.OrderBy(e => chkScriptOwner.Checked ? e.Schema + "." + e.Owner : e.Name));
                        foreach (SynonymInfo si in sortedSynonyms)
                            if (!si.IsSystem)
                                DoAddEntity(SynonymsNode, Config.Cfg.SDCheckAllSynonyms, 2, si, si.ID);
                    }

                    // The table list is reused as data-dictionary candidates, always unchecked,
                    // since DoAddEntity ignores the preselection under this node.
                    PopulateEntityList(tables, DictionariesNode, false, 2);
                }
                // Walks roots from last to first so RemoveAt does not shift the indices still to
                // visit. Empty kinds are removed; for the others the root check box is set to
                // match whether all its children are checked. Example: Views checked by
                // configuration, but only two of three views preselected, becomes unchecked.
                for (int i = trvObjects.Nodes.Count - 1; i >= 0; i--)
                    if (trvObjects.Nodes[i].Nodes.Count == 0)
                        trvObjects.Nodes.RemoveAt(i);
                    else
                    {
                        bool allChildrenAreChecked = true;
                        foreach (TreeNode childNode in trvObjects.Nodes[i].Nodes)
                        {
                            if (!childNode.Checked)
                            {
                                allChildrenAreChecked = false;
                                break;
                            }
                        }
                        if (trvObjects.Nodes[i].Checked)
                        {
                            if (!allChildrenAreChecked)
                            {
                                // uncheck this node
                                inCheckHandler = true;
                                trvObjects.Nodes[i].Checked = false;
                                inCheckHandler = false;
                            }
                        }
                        else
                        {
                            if (allChildrenAreChecked)
                            {
                                // check this node
                                inCheckHandler = true;
                                trvObjects.Nodes[i].Checked = true;
                                inCheckHandler = false;
                            }
                        }
                    }
                // Expands all kinds so the individual objects are visible.
                trvObjects.ExpandAll();
            }
            catch (Exception ex)
            {
                // Logged and shown here; the caller only sees false and closes the form.
                result = false;
                Utilities.Log.error(ex);
                MessageBox.Show(null, ex.Message, "Error reading entity list from the database", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return result;
        } 
        #endregion

        #region CheckControls -----------------------------
        /// <summary>
        /// Enables Generate when no run is active and either Script database is ticked or at least
        /// one object node is checked. The break leaves only the inner loop, and later roots cannot
        /// change a true result. Abort is enabled only during a run; the tree and option box are
        /// locked during it.
        /// </summary>
        private void CheckControls()
        {
            bool is_selected = chkScriptDB.Checked;
            if (!is_selected)
            {
                foreach (TreeNode rootNode in trvObjects.Nodes)
                    foreach (TreeNode node in rootNode.Nodes)
                        if (node.Checked)
                        {
                            is_selected = true;
                            break;
                        }
            }
            btnExecute.Enabled = !isExecuting && is_selected;
            btnAbort.Enabled = isExecuting;

            trvObjects.Enabled = !isExecuting;
            gbxOptions.Enabled = !isExecuting;
        } 
        #endregion

        #region UpdateTreeLables --------------------------
        /// <summary>
        /// Relabels every object node with the current schema and quoted-identifier settings, then
        /// re-sorts each kind's children through a native call on the tree and node handles. Nodes
        /// whose Tag is not an OwnedNamedObject keep their text.
        /// </summary>
        private void UpdateTreeLables()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                bool quotedIDs = chkUseQuotedIdentifiers.Checked;
                bool ownerAsPrefix = chkScriptOwner.Checked;
                foreach (TreeNode parentNode in trvObjects.Nodes)
                {
                    foreach (TreeNode node in parentNode.Nodes)
                        if (node.Tag is OwnedNamedObject)
                        {
                            OwnedNamedObject entity = node.Tag as OwnedNamedObject;
                            node.Text = entity.FormatName(ownerAsPrefix, quotedIDs, isLowerCaseSystem, isCaseSensitiveSystem);
                        }
                    Utilities.Tree_SortChildren(trvObjects.Handle, parentNode.Handle, false, null);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        } 
        #endregion

        #region trvObjects_AfterCheck ---------------------
        /// <summary>
        /// Keeps roots and children consistent. Checking or unchecking a root copies that state to
        /// all its children. For a child, any sibling with a different state unchecks the parent;
        /// if all siblings match and the node is checked, the parent is checked. Example: with
        /// three tables, checking the last unchecked one makes index reach 3 and checks Tables.
        /// When every child ends unchecked the parent is left as it was.
        /// </summary>
        private void trvObjects_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!inCheckHandler)
            {
                // The Checked assignments below raise AfterCheck again; with the flag set those
                // nested calls return at once, so there is no recursion and CheckControls runs
                // once per user action.
                inCheckHandler = true;
                try
                {
                    if (e.Node.Level == 0)
                    {
                        foreach (TreeNode childNode in e.Node.Nodes)
                            childNode.Checked = e.Node.Checked;
                    }
                    else
                    {
                        int index = 0;
                        foreach (TreeNode childNode in e.Node.Parent.Nodes)
                        {
                            if (e.Node.Checked != childNode.Checked)
                            {
                                e.Node.Parent.Checked = false;
                                break;
                            }
                            index++;
                        }
                        if (e.Node.Checked && index == e.Node.Parent.Nodes.Count)
                            e.Node.Parent.Checked = true;
                    }
                }
                finally
                {
                    // Cleared in finally so a failure in the cascade cannot leave the tree
                    // unresponsive to later clicks.
                    inCheckHandler = false;
                }
                // Runs after the guard is cleared, for the user's action only.
                CheckControls();
            }
        } 
        #endregion

        #region QueryExecuted -----------------------------
        /// <summary>
        /// Runs on the UI thread after each run, whatever the outcome. It clears the thread
        /// reference, alerts the user if the app is not in front, shows collected warnings, then
        /// removes or opens the result. SetExecuting(false) in the finally unlocks the controls
        /// even if a dialog or file step throws.
        /// </summary>
        private void QueryExecuted(List<string> warnings, ExecThreadParams p)
        {
            try
            {
                // With this null, the Abort button no longer calls Abort on a finished thread.
                this.execThread = null;

                Cursor.Current = Cursors.Default;

                // The alert applies when the main window is minimized or no form of the
                // application is active; both the flash and the beep are separate configuration
                // switches.
                if ((MdiParent != null && MdiParent.WindowState == FormWindowState.Minimized) || Form.ActiveForm == null)
                {
                    // flash the taskbar button until the window comes to the foreground
                    if (Config.Cfg.QAFlashInactiveWindow)
                        Win32.FlashWindow(MdiParent, 14u, 0u, 0u);
                    if (Config.Cfg.QAMessageBeepOnInactiveWindow)
                        Win32.MessageBeep(MessageBoxIcon.Information);
                }

                lblStatus.Text = "Ready";

                // Warnings are shown even when the run failed, since the worker collects them
                // before any failure.
                if (warnings.Count > 0)
                {
                    MessageBox.Show(
                        MdiParent, 
                        string.Format("There were warnings while creating a DB script.{0}{0}{1}", Environment.NewLine, string.Join(Environment.NewLine, warnings.ToArray())), 
                        "Warning", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Exclamation
                        );
                }

                // On failure only the analyzer's temporary file is removed; a user-chosen output
                // file is handled by the abort path in ExecuteThreadProc.
                if (!p.succeeded)
                {
                    if (p.openInAnalyzer != null)
                        FileUtils.DeleteFileSilent(p.fileName);
                }
                else if (p.fileType == SqlUtils.SqlOuputFileType.XML)
                {
                    // XML output can be opened in the DDL editor; if creating or showing the
                    // editor throws, the error is shown and logged and the half-made form is
                    // disposed.
                    if (MessageBox.Show(MdiParent, "The file has been generated successfully.\r\n\r\nWould you like to open the generated DDL file for editing in a new DDL Editor window?", "Open for editing?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // open Edit DDL window
                        frmEditDDL form = null;
                        try
                        {
                            form = new frmEditDDL(p.fileName);
                            form.MdiParent = MdiParent;
                            form.Show();
                        }
                        catch (Exception ex)
                        {
                            Utilities.ShowError("Error opening generated DDL", ex.Message);
                            Utilities.Log.error(ex);
                            if (form != null)
                                form.Dispose();
                        }
                    }
                }
                else
                {
                    // For the analyzer target the temporary SQL file is read into a new tab named
                    // after the database plus " DDL", without executing it. The temporary file is
                    // deleted in finally even when the tab could not be created.
                    if(p.openInAnalyzer != null)
                    {
                        try
                        {
                            CreateQueryTabActionEventArgs args = new CreateQueryTabActionEventArgs();
                            args.SQL = File.ReadAllText(p.fileName);
                            args.Execute = false;
                            args.TabName = string.Format("{0} DDL", DatabaseUtils.GetConnectionStringDBName(this.connectionString));
                            frmMain.TryActivateChild(p.openInAnalyzer);
                            p.openInAnalyzer.HandleCreateQueryTabAction(args);
                        }
                        catch (Exception ex)
                        {
                            Utilities.Log.error(ex);
                            Utilities.ShowError("Error while generating SQL script", ex.Message);
                        }
                        finally
                        {
                            FileUtils.DeleteFileSilent(p.fileName);
                        }
                    }
                    // Shown for SQL output whether it went to a file or to an analyzer tab.
                    MessageBox.Show(MdiParent, "The DDL has been generated successfully.", "DDL generated successfully", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            finally
            {
                SetExecuting(false);
            }
        } 
        #endregion

        #region ExecThreadFinished ------------------------
        /// <summary>
        /// Called from the worker's finally. Invoke blocks the worker until QueryExecuted has
        /// returned on the UI thread, so the worker ends only after the UI has been updated.
        /// </summary>
        private void ExecThreadFinished(List<string> warnings, ExecThreadParams p)
        {
            Invoke(new ThreadFinishedDelegate(QueryExecuted), new object[] {warnings, p});
        }
        #endregion

        /// <summary>
        /// Opens its own schema helper and hands everything to CreateDDL. The caller passes the
        /// same index and trigger dictionaries for tables and for views. Note the argument order
        /// differs from this parameter list: extTableOptions is passed before matViewDefinitions.
        /// The writer sets outputFileCreated through ref.
        /// </summary>
        private void GenerateSql(
            ExecThreadParams prm,
            Dictionary<long, List<ColumnInfo>> columns,
            Dictionary<long, List<PKColumnInfo>> pKeys,
            Dictionary<long, List<FKInfo>> fKeys,
            Dictionary<long, List<UKColumnsInfo>> uKeys,
            Dictionary<long, List<IndexInfo>> indexes,
            Dictionary<long, List<IndexInfo>> viewIndexes,
            Dictionary<long, List<CheckConstraintInfo>> checks,
            Dictionary<long, List<TriggerInfo>> triggers,
            Dictionary<long, List<TriggerInfo>> viewTriggers,
            Dictionary<long, ViewInfo> viewDefinitions,
            Dictionary<long, ViewInfo> matViewDefinitions,
            Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, ProcedureInfo> spsDefinitions,
            Dictionary<long, ProcedureInfo> scalarFunctionsDefinitions,
            Dictionary<long, ProcedureInfo> tableFunctionsDefinitions,
            Dictionary<long, UDFInfo> udfDefinitions,
            Dictionary<long, AggregateInfo> udaDefinitions,
            Dictionary<long, UDFInfo> windowFunctionDefinitions,
            List<string> warnings
            )
        {
            using (ISchemaHelper helper = Utilities.CreateSchemaHelper(connectionString))
            {
				helper.CreateDDL(
					prm.fileName, db, prm.scriptDB, prm.useQuotedIdentifiers, prm.scriptOwner, 
					prm.tables, prm.views, prm.extTables, prm.sequences, prm.dictionaries,
                    prm.matViews, prm.sps, prm.scalarFunctions, prm.tableFunctions, prm.udfs, prm.udas, prm.windowFunctions,
                    prm.synonyms, columns, pKeys, fKeys, uKeys, indexes, viewIndexes, checks, triggers, viewTriggers, viewDefinitions,
                    extTableOptions, matViewDefinitions, spsDefinitions, scalarFunctionsDefinitions, tableFunctionsDefinitions, 
                    udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings,
                    ref prm.outputFileCreated, isLowerCaseSystem, isCaseSensitiveSystem);
            }
        }

        /// <summary>
        /// Builds the provider's schema dataset from the selected objects and fetched details, then
        /// writes it as XML to the chosen path.
        /// </summary>
        private void GenerateXml(
            ExecThreadParams prm,
            Dictionary<long, List<ColumnInfo>> columns,
            Dictionary<long, List<PKColumnInfo>> pKeys,
            Dictionary<long, List<FKInfo>> fKeys,
            Dictionary<long, List<UKColumnsInfo>> uKeys,
            Dictionary<long, List<IndexInfo>> indexes,
            Dictionary<long, List<CheckConstraintInfo>> checks,
            Dictionary<long, List<TriggerInfo>> triggers,
            Dictionary<long, ViewInfo> viewDefinitions,
            Dictionary<long, ViewInfo> matViewDefinitions,
            Dictionary<long, ExtTableInfo> extTableOptions,
            Dictionary<long, ProcedureInfo> spsDefinitions,
            Dictionary<long, ProcedureInfo> scalarFunctionsDefinitions,
            Dictionary<long, ProcedureInfo> tableFunctionsDefinitions,
            Dictionary<long, UDFInfo> udfDefinitions,
            Dictionary<long, AggregateInfo> udaDefinitions,
            Dictionary<long, UDFInfo> windowFunctionDefinitions,
            List<string> warnings
            )
        {
            // The dataset type depends on providerType, which the constructor derived from the
            // connection string.
            DBSchemaDataSet dsSchema = DBSchemaDataSet.CreateInstance(providerType);

            dsSchema.AssignFromDataEntities(db, prm.tables, prm.views, prm.matViews, prm.extTables, prm.sequences, prm.sps, prm.dictionaries, prm.synonyms, prm.scalarFunctions, prm.tableFunctions, prm.udfs, prm.udas, prm.windowFunctions,
                columns, pKeys, fKeys, viewDefinitions, matViewDefinitions, extTableOptions, uKeys, indexes, checks, triggers, spsDefinitions, scalarFunctionsDefinitions, tableFunctionsDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions,
                isLowerCaseSystem, isCaseSensitiveSystem, warnings);

            // write XML
            dsSchema.WriteXml(prm.fileName);
            // Set only after WriteXml returns, so an abort during the write does not trigger the
            // cleanup delete.
            prm.outputFileCreated = true;
        }

        #region GenerateThreadProc ------------------------
        /// <summary>
        /// Asks Yes/No/Cancel with the main window as owner; the count is the total of oversized
        /// objects. GetBigObjects turns the answer into fetch, skip or abort.
        /// </summary>
        private static DialogResult PromptForBigObjects(int objectCount)
        {
            return MessageBox.Show(
                Config.Cfg.MainForm, 
                string.Format("Workbench has detected {0} database objects that consist of more than 64,000 characters.{1}The only way of obtaining the definitions for those objects from a Windows host is logging on to the Linux host using operating system credentials.{1}Would you like to connect to the target Linux box using SSH for obtaining big object definitions?{1}{1}Click Yes for logging on to the howt OS.{1}Click No for skipping the big objects (they won't be added to the DDL script.){1}Click Cancel for aborting the scripting procedure.", objectCount, Environment.NewLine), 
                "Big Database Objects Found", 
                MessageBoxButtons.YesNoCancel, 
                MessageBoxIcon.Question
                );
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; shows nothing once isAborted has been set by the
        /// Abort button.
        /// </summary>
        private void ShowGenerationError(Exception ex)
        {
            if (!isAborted)
                MessageBox.Show(MdiParent, ex.Message, "Error generating DDL", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Worker body. Each detail query runs only when a list that needs it is non-empty, and its
        /// result otherwise stays null. Oversized definitions may be fetched after a prompt,
        /// data-dictionary rows are loaded, and the SQL or XML writer runs. Failures are logged and
        /// shown, an abort removes a created file, and the finally always reports back through
        /// ExecThreadFinished.
        /// </summary>
        public void ExecuteThreadProc(object o)
        {
            ExecThreadParams prm = (ExecThreadParams)o;
            List<string> warnings = new List<string>();

            try
            {
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(prm.connectionString))
                {
                    // Columns are needed for tables and external tables; primary, foreign and
                    // unique keys and check constraints are fetched only for tables.
                    Dictionary<long, List<ColumnInfo>> columns = prm.tables != null && prm.tables.Count > 0 || prm.extTables != null && prm.extTables.Count > 0 ? helper.GetColumns(-1, this.Version) : null;
                    Dictionary<long, List<PKColumnInfo>> pKeys = prm.tables != null && prm.tables.Count > 0 ? helper.GetPrimaryKeyColumns(-1, db.ID, this.Version) : null;
                    Dictionary<long, List<FKInfo>> fKeys = prm.tables != null && prm.tables.Count > 0 ? helper.GetForeignKeys(-1, db.ID, this.Version) : null;
                    Dictionary<long, List<UKColumnsInfo>> uKeys = prm.tables != null && prm.tables.Count > 0 ? helper.GetUniqueKeyColumns(-1, db.ID, this.Version) : null;
                    // Indexes and triggers are fetched when tables or views are selected, because
                    // the same dictionaries later serve both.
                    Dictionary<long, List<IndexInfo>> indexes = prm.tables != null && prm.tables.Count > 0 || prm.views != null && prm.views.Count > 0 ? helper.GetIndexes(-1, db.ID, this.Version) : null;
                    Dictionary<long, List<CheckConstraintInfo>> checks = prm.tables != null && prm.tables.Count > 0 ? helper.GetCheckConstraints(-1, db.ID, this.Version) : null;
                    Dictionary<long, List<TriggerInfo>> triggers = prm.tables != null && prm.tables.Count > 0 || prm.views != null && prm.views.Count > 0 ? helper.GetTriggers(-1, db.ID, true, this.Version) : null;
                    Dictionary<long, ViewInfo> viewDefinitions = null;
                    Dictionary<long, ViewInfo> bigViews = null;
                    if (prm.views != null && prm.views.Count > 0)
                    {
                        bigViews = new Dictionary<long, ViewInfo>();
                        viewDefinitions = helper.GetViewDefinitions(-1, db.ID, ref bigViews);
                        // The empty dictionary created above is filled through ref. It is then cut
                        // down to the views the user checked, so the SSH prompt count and the
                        // warnings cover only selected objects.
                        prm.RemoveNotSelectedViews(prm.views, bigViews);
                    }
                    // Same flow as views: the filled oversized list is trimmed to the checked
                    // materialized views.
                    Dictionary<long, ViewInfo> matViewDefinitions = null;
                    Dictionary<long, ViewInfo> bigMatViews = null;
                    if (prm.matViews != null && prm.matViews.Count > 0)
                    {
                        bigMatViews = new Dictionary<long, ViewInfo>();
                        matViewDefinitions = helper.GetMaterializedViewDefinitions(-1, db.ID, ref bigMatViews);
                        prm.RemoveNotSelectedViews(prm.matViews, bigMatViews);
                    }
                    // External table options are fetched only when external tables are selected.
                    Dictionary<long, ExtTableInfo> extTableOptions = prm.extTables != null && prm.extTables.Count > 0 ? helper.GetExtTables(-1, db.ID, this.Version) : null;
                    Dictionary<long, ProcedureInfo> spsDefinitions = null;
                    Dictionary<long, ProcedureInfo> bigSPs = null;
                    // For procedures and for scalar and table-valued functions, only the oversized
                    // list is trimmed to the selection, using RemoveNotSelectedSPs with the
                    // dictionary first.
                    if (prm.sps != null && prm.sps.Count > 0)
                    {
                        bigSPs = new Dictionary<long, ProcedureInfo>();
                        spsDefinitions = helper.GetSPsDefinitions(-1, true, ref bigSPs);
                        prm.RemoveNotSelectedSPs(bigSPs, prm.sps);
                    }
                    Dictionary<long, ProcedureInfo> scalarFunctionsDefinitions = null;
                    Dictionary<long, ProcedureInfo> bigScalarFunctions = null;
                    if (prm.scalarFunctions != null && prm.scalarFunctions.Count > 0)
                    {
                        bigScalarFunctions = new Dictionary<long, ProcedureInfo>();
                        scalarFunctionsDefinitions = helper.GetScalarFunctions(-1, true, ref bigScalarFunctions);
                        prm.RemoveNotSelectedSPs(bigScalarFunctions, prm.scalarFunctions);
                    }
                    Dictionary<long, ProcedureInfo> tableFunctionsDefinitions = null;
                    Dictionary<long, ProcedureInfo> bigTableFunctions = null;
                    if (prm.tableFunctions != null && prm.tableFunctions.Count > 0)
                    {
                        bigTableFunctions = new Dictionary<long, ProcedureInfo>();
                        tableFunctionsDefinitions = helper.GetTableFunctions(-1, true, ref bigTableFunctions);
                        prm.RemoveNotSelectedSPs(bigTableFunctions, prm.tableFunctions);
                    }
                    // For UDFs, aggregates and window functions the definitions dictionary itself
                    // is trimmed to the checked objects; these kinds have no oversized list.
                    Dictionary<long, UDFInfo> udfDefinitions = null;
                    if (prm.udfs != null && prm.udfs.Count > 0)
                    {
                        udfDefinitions = helper.GetUDFsDefinitions(-1, true, this.Version);
                        prm.RemoveNotSelectedUDFs(udfDefinitions, prm.udfs);
                    }
                    Dictionary<long, AggregateInfo> udaDefinitions = null;
                    if (prm.udas != null && prm.udas.Count > 0)
                    {
                        udaDefinitions = helper.GetAggregatesDefinitions(-1, true, this.Version);
                        prm.RemoveNotSelectedUDAs(udaDefinitions, prm.udas);
                    }
                    Dictionary<long, UDFInfo> windowFunctionDefinitions = null;
                    if (prm.windowFunctions != null && prm.windowFunctions.Count > 0)
                    {
                        windowFunctionDefinitions = helper.GetWindowFunctionsDefinitions(-1, true, this.Version);
                        prm.RemoveNotSelectedUDFs(windowFunctionDefinitions, prm.windowFunctions);
                    }
                    // The SSH prompt is raised when a view, materialized view, procedure or
                    // function is oversized. The scalar and table-valued function lists are handed
                    // to the same call.
                    if ((bigViews != null && bigViews.Count > 0) || 
                        (bigMatViews != null && bigMatViews.Count > 0) || 
                        (bigSPs != null && bigSPs.Count > 0) ||
                        (bigScalarFunctions != null && bigScalarFunctions.Count > 0) ||
                        (bigTableFunctions != null && bigTableFunctions.Count > 0))
                    {
                        // GetBigObjects prompts on the UI thread and may throw if the user
                        // cancels. Whatever is still in a big list after it returns is reported
                        // below as left out of the script.
                        GetBigObjects(this, connectionString, spsDefinitions, bigSPs, viewDefinitions, bigViews, matViewDefinitions, bigMatViews, scalarFunctionsDefinitions, bigScalarFunctions, tableFunctionsDefinitions, bigTableFunctions);
                        if (bigViews != null && bigViews.Count > 0)
                        {
                            foreach (ViewInfo vi in bigViews.Values)
                                warnings.Add(string.Format("Unable to obtain the definition of the {0} view. It was not added to the script.", vi.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, this.isLowerCaseSystem, isCaseSensitiveSystem)));
                        }
                        if (bigMatViews != null && bigMatViews.Count > 0)
                        {
                            foreach (ViewInfo vi in bigMatViews.Values)
                                warnings.Add(string.Format("Unable to obtain the definition of the {0} materialized view. It was not added to the script.", vi.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, this.isLowerCaseSystem, isCaseSensitiveSystem)));
                        }
                        if (bigSPs != null && bigSPs.Count > 0)
                        {
                            foreach (ProcedureInfo spi in bigSPs.Values)
                                warnings.Add(string.Format("Unable to obtain the definition of the {0} SP. It was not added to the script.", spi.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, this.isLowerCaseSystem, isCaseSensitiveSystem)));
                        }
                        if (bigScalarFunctions != null && bigScalarFunctions.Count > 0)
                        {
                            foreach (ProcedureInfo spi in bigScalarFunctions.Values)
                                warnings.Add(string.Format("Unable to obtain the definition of the {0} scalar function. It was not added to the script.", spi.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, this.isLowerCaseSystem, isCaseSensitiveSystem)));
                        }
                        if (bigTableFunctions != null && bigTableFunctions.Count > 0)
                        {
                            foreach (ProcedureInfo spi in bigTableFunctions.Values)
                                warnings.Add(string.Format("Unable to obtain the definition of the {0} table-valued funcion. It was not added to the script.", spi.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, this.isLowerCaseSystem, isCaseSensitiveSystem)));
                        }
                    }
                    // The checked sequence list itself is handed to the helper; nothing is
                    // assigned from the call here.
                    if (prm.sequences != null && prm.sequences.Count > 0)
                        helper.GetSequenceDetails(prm.sequences, this.Version);
                    if (prm.dictionaries != null && prm.dictionaries.Count > 0)
                    {
                        // Case flags here come from the helper's server queries rather than the
                        // form's fields.
                        helper.GetDictionariesData(prm.dictionaries, helper.IsLowerCaseServer(), helper.IsCaseSensitiveServer(), Version);
                        foreach (DictionaryInfo di in prm.dictionaries)
                            if (di.Data != null && di.Data.Tables.Count > 0 && di.Data.Tables[0].Rows.Count == 5000)
                                warnings.Add(
                                    string.Format("Table {1} contains more than {0} rows. {0} rows were included, the rest ignored.", 5000, di.FormatName(prm.scriptOwner, prm.useQuotedIdentifiers, isLowerCaseSystem, isCaseSensitiveSystem))
                                    );
                    }

                    // Only SQL and XML are produced; the SQL writer receives indexes and triggers
                    // twice, once for tables and once for views.
                    switch (prm.fileType)
                    {
                        case SqlUtils.SqlOuputFileType.SQL:
                            GenerateSql(prm, columns, pKeys, fKeys, uKeys, indexes, indexes, checks, triggers, triggers, viewDefinitions, matViewDefinitions, extTableOptions, spsDefinitions, scalarFunctionsDefinitions, tableFunctionsDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings);
                            break;
                        case SqlUtils.SqlOuputFileType.XML:
                            GenerateXml(prm, columns, pKeys, fKeys, uKeys, indexes, checks, triggers, viewDefinitions, matViewDefinitions, extTableOptions, spsDefinitions, scalarFunctionsDefinitions, tableFunctionsDefinitions, udfDefinitions, udaDefinitions, windowFunctionDefinitions, warnings);
                            break;
                    }
                    // Reached only when fetching and writing finished without an exception.
                    prm.succeeded = true;
                }

            }
            catch (ThreadAbortException)
            {
                // ResetAbort cancels the abort so the finally below still reports to the UI
                // thread. A file is deleted only if the writer reported creating it, and any error
                // from the delete is ignored.
                Thread.ResetAbort();
                if (prm.outputFileCreated && File.Exists(prm.fileName))
                    try
                    {
                        File.Delete(prm.fileName);
                    }
                    catch
                    {
                    }
            }
            catch (Exception ex)
            {
                // Covers the user's Cancel at the big-objects prompt as well, which arrives as an
                // ApplicationException; succeeded stays false.
                Utilities.Log.error(ex);

                this.Invoke(new ShowGenerationErrorDelegate(this.ShowGenerationError), new object[] { ex });
            }
            finally
            {
                // Always runs, so QueryExecuted calls SetExecuting(false) after success, failure
                // and abort alike.
                ExecThreadFinished(warnings, prm);
            }
        }

        /// <summary>
        /// Called from the worker thread, so the prompt goes through parent.Invoke. The count sums
        /// the five oversized lists with null as zero; example: 2 procedures, 1 view, others null
        /// gives 3. Yes fetches the definitions through the big-objects helper, No does nothing,
        /// and Cancel or any other answer throws to end the run.
        /// </summary>
        public static void GetBigObjects(Form parent, string connectionString, Dictionary<long, ProcedureInfo> spsDefinitions, Dictionary<long, ProcedureInfo> bigSPs, Dictionary<long, ViewInfo> viewDefinitions, Dictionary<long, ViewInfo> bigViews, Dictionary<long, ViewInfo> matViewsDefinitions, Dictionary<long, ViewInfo> bigMatViews, Dictionary<long, ProcedureInfo> scalarFunctionsDefinitions, Dictionary<long, ProcedureInfo> bigScalarFunctions, Dictionary<long, ProcedureInfo> tableFunctionsDefinitions, Dictionary<long, ProcedureInfo> bigTableFunctions)
        {
            DialogResult promptResult = (DialogResult)(parent.Invoke(new PromptForBigSPsDelegate(PromptForBigObjects), new object[] { (bigSPs == null ? 0 : bigSPs.Count) + (bigViews == null ? 0 : bigViews.Count) + (bigMatViews == null ? 0 : bigMatViews.Count) + (bigScalarFunctions == null ? 0 : bigScalarFunctions.Count) + (bigTableFunctions == null ? 0 : bigTableFunctions.Count) }));

            switch (promptResult)
            {
                case DialogResult.Yes:
                    using (Netezza.BigObjectsSupport okh = new Netezza.BigObjectsSupport(parent, connectionString))
                        okh.GetObjects(spsDefinitions, bigSPs, scalarFunctionsDefinitions, bigScalarFunctions, tableFunctionsDefinitions, bigTableFunctions, viewDefinitions, bigViews, matViewsDefinitions, bigMatViews);
                    break;
                case DialogResult.No:
                    break;
                default:
                    throw new ApplicationException("Aborted by user.");
            }
        } 
        #endregion

        #region SetExecuting ------------------------------
        /// <summary>
        /// Single place that changes isExecuting; it refreshes control enablement at once.
        /// </summary>
        void SetExecuting(bool executing)
        {
            this.isExecuting = executing;

            CheckControls();
        } 
        #endregion

        #region GetCheckedEntities ------------------------
        /// <summary>
        /// Collects the Tags of the checked children of a kind node; a null node yields an empty
        /// list. Tags are converted with as, so a Tag of another type adds null.
        /// </summary>
        List<DBObjectInfo> GetCheckedEntities(TreeNode parentNode)
        {
            List<DBObjectInfo> entities = new List<DBObjectInfo>();
            if (parentNode != null)
                foreach (TreeNode childNode in parentNode.Nodes)
                    if (childNode.Checked)
                        entities.Add(childNode.Tag as DBObjectInfo);
            return entities;
        } 

        /// <summary>
        /// Same collection for sequence nodes.
        /// </summary>
        List<SequenceInfo> GetCheckedSequences(TreeNode parentNode)
        {
            List<SequenceInfo> entities = new List<SequenceInfo>();
            if (parentNode != null)
                foreach (TreeNode childNode in parentNode.Nodes)
                    if (childNode.Checked)
                        entities.Add(childNode.Tag as SequenceInfo);
            return entities;
        }

        /// <summary>
        /// Same collection for procedure, scalar function and table-valued function nodes.
        /// </summary>
        List<ProcedureInfo> GetCheckedSPs(TreeNode parentNode)
        {
            List<ProcedureInfo> entities = new List<ProcedureInfo>();
            if (parentNode != null)
                foreach (TreeNode childNode in parentNode.Nodes)
                    if (childNode.Checked)
                        entities.Add(childNode.Tag as ProcedureInfo);
            return entities;
        }
        /// <summary>
        /// Same collection for UDF and window-function nodes.
        /// </summary>
        List<UDFInfo> GetCheckedUDFs(TreeNode parentNode)
        {
            List<UDFInfo> entities = new List<UDFInfo>();
            if (parentNode != null)
                foreach (TreeNode childNode in parentNode.Nodes)
                    if (childNode.Checked)
                        entities.Add(childNode.Tag as UDFInfo);
            return entities;
        } 
        /// <summary>
        /// Same collection for aggregate nodes.
        /// </summary>
        List<AggregateInfo> GetCheckedUDAs(TreeNode parentNode)
        {
            List<AggregateInfo> entities = new List<AggregateInfo>();
            if (parentNode != null)
                foreach (TreeNode childNode in parentNode.Nodes)
                    if (childNode.Checked)
                        entities.Add(childNode.Tag as AggregateInfo);
            return entities;
        }
        #endregion

        #region DoExecute ---------------------------------
        /// <summary>
        /// Prepares and starts a run on the UI thread. The controls are locked before the thread
        /// starts, and every selection and option is copied into ExecThreadParams so the worker
        /// does not read controls. Exceptions while preparing are logged and shown.
        /// </summary>
        private void DoExecute(SqlUtils.SqlOuputFileType fileType, string fileName, frmQueryAnalyzer openInAnalyzer)
        {
            Cursor.Current = Cursors.WaitCursor;

            lblStatus.Text = "Generating script...";

            // Repaints the status strip immediately so the new status text is visible.
            statusStrip1.Update();

            try
            {
                SetExecuting(true);

                ParameterizedThreadStart ts = new ParameterizedThreadStart(ExecuteThreadProc);
                execThread = new Thread(ts);

                ExecThreadParams prm = new ExecThreadParams();

                prm.tables = GetCheckedEntities(TablesNode);
                prm.views = GetCheckedEntities(ViewsNode);
                prm.matViews = GetCheckedEntities(MatViewsNode);
                prm.extTables = GetCheckedEntities(ExtTablesNode);
                prm.sequences = GetCheckedSequences(SequencesNode);
                prm.sps = GetCheckedSPs(SPsNode);
                prm.scalarFunctions = GetCheckedSPs(ScalarFunctionsNode);
                prm.tableFunctions = GetCheckedSPs(TableFunctionsNode);
                prm.udfs = GetCheckedUDFs(UDFsNode);
                prm.udas = GetCheckedUDAs(UDAsNode);
                prm.windowFunctions = GetCheckedUDFs(WindowFunctionsNode);

                // Checked tables under Data Dictionaries become DictionaryInfo objects bound to
                // this database's ID; with none checked, prm.dictionaries stays null.
                List<DBObjectInfo> theDictionaries = GetCheckedEntities(DictionariesNode);
                if (theDictionaries.Count > 0)
                {
                    prm.dictionaries = new List<DictionaryInfo>();

                    foreach (DBObjectInfo entity in theDictionaries)
                        prm.dictionaries.Add(new DictionaryInfo(entity.ID, entity.Owner, entity.Schema, entity.Name, db.ID));
                }

                // The foreach casts each collected entry to SynonymInfo while copying it into
                // prm.synonyms.
                List<DBObjectInfo> theSynonyms = GetCheckedEntities(SynonymsNode);
                if (theSynonyms != null)
                {
                    prm.synonyms = new List<SynonymInfo>();
                    foreach (SynonymInfo entity in theSynonyms)
                        prm.synonyms.Add(entity);
                }

                prm.connectionString = connectionString;
                prm.fileName = fileName;
                prm.openInAnalyzer = openInAnalyzer;
                // The analyzer target has no file name, so a temporary file is created;
                // QueryExecuted later reads and deletes it.
                if (openInAnalyzer != null && string.IsNullOrEmpty(prm.fileName))
                    prm.fileName = Path.GetTempFileName();
                prm.fileType = fileType;
                prm.useQuotedIdentifiers = chkUseQuotedIdentifiers.Checked;
                prm.scriptOwner = chkScriptOwner.Checked;
                prm.scriptDB = chkScriptDB.Checked;

                // The worker receives prm as its start argument.
                execThread.Start(prm);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                MessageBox.Show(MdiParent, ex.Message, "Unable to Generate a Script", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        } 
        #endregion

        #region Generate ----------------------------------
        /// <summary>
        /// Asks for an output path and starts a run of the type chosen in the dialog. The previous
        /// name is stripped of its extension, and trailing dots are trimmed, so the dialog's filter
        /// decides the extension: "orders.sql" becomes "orders".
        /// </summary>
        private void Generate()
        {
            isAborted = false;

            if (dlgSave.FileName.Length > 0)
                dlgSave.FileName = Path.ChangeExtension(dlgSave.FileName, string.Empty).TrimEnd(new char[] { '.' });

            if (dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                // FilterIndex is one-based: 1 is the SQL filter, any other index the workbench XML
                // format.
                SqlUtils.SqlOuputFileType ft = dlgSave.FilterIndex == 1 ? SqlUtils.SqlOuputFileType.SQL : SqlUtils.SqlOuputFileType.XML;

                DoExecute(ft, dlgSave.FileName, null);
            }
        } 
        #endregion

        #region btnAbort_Click ----------------------------
        /// <summary>
        /// Sets isAborted first so error dialogs stay silent, then aborts the worker, which cleans
        /// up in its ThreadAbortException handler; any exception from Abort is ignored.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            if (execThread != null)
            {
                isAborted = true;
                try
                {
                    execThread.Abort();
                }
                catch
                {
                }
            }
        } 
        #endregion

        #region frmScriptDB_FormClosing -------------------
        /// <summary>
        /// Closing is refused while a run is active; otherwise the window is unregistered from
        /// WindowManager.
        /// </summary>
        private void frmScriptDB_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = isExecuting;
            if (!e.Cancel)
                WindowManager.RemoveWindow(this);
        } 
        #endregion

        #region chkUseQuotedIdentifiers_CheckedChanged ----
        /// <summary>
        /// Relabels and re-sorts all object nodes with the new quoting setting.
        /// </summary>
        private void chkUseQuotedIdentifiers_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTreeLables();
        } 
        #endregion

        #region chkScriptOwner_CheckedChanged -------------
        /// <summary>
        /// Relabels and re-sorts all object nodes with the new schema-prefix setting.
        /// </summary>
        private void chkScriptOwner_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTreeLables();
        } 
        #endregion

        #region chkScriptDB_CheckedChanged ----------------
        /// <summary>
        /// Script database alone is enough to enable Generate, so enablement is recomputed.
        /// </summary>
        private void chkScriptDB_CheckedChanged(object sender, EventArgs e)
        {
            CheckControls();
        } 
        #endregion

        /// <summary>
        /// The form's own tool strip is hidden; while this window is active its Generate and Abort
        /// buttons are merged into the main tool strip.
        /// </summary>
        private void frmScriptDB_Activated(object sender, EventArgs e)
        {
            ToolStripManager.Merge(toolStrip1, "toolStripApplicationMain");
        }

        /// <summary>
        /// Removes the merged buttons again when another window becomes active.
        /// </summary>
        private void frmScriptDB_Deactivate(object sender, EventArgs e)
        {
            ToolStripManager.RevertMerge("toolStripApplicationMain");
        }

        /// <summary>
        /// Preselects the SQL filter before the save dialog opens; the filter the user leaves
        /// selected decides the output type.
        /// </summary>
        private void btnExecuteSQL_Click(object sender, EventArgs e)
        {
            dlgSave.FilterIndex = 1;
            Generate();
        }

        /// <summary>
        /// Preselects the workbench XML filter before the save dialog opens.
        /// </summary>
        private void btnExecuteWB_Click(object sender, EventArgs e)
        {
            dlgSave.FilterIndex = 2;
            Generate();
        }

        #region btnExecute_DropDownOpening ----------------
        /// <summary>
        /// Rebuilds the analyzer submenu each time the Generate menu opens, with one item per open
        /// query analyzer whose Tag holds that window; clicking an item generates SQL for that
        /// window. Any exception while building the list is logged, and the submenu is enabled only
        /// if it has items.
        /// </summary>
        private void btnExecute_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                mnuGeneretaToQueryAnalyzer.DropDownItems.Clear();

                frmMain mainForm = Config.Cfg.MainForm as frmMain;
                List<frmQueryAnalyzer> analzyzers = mainForm.QueryAnalyzers;
                if (analzyzers != null)
                    analzyzers.ForEach(a => mnuGeneretaToQueryAnalyzer.DropDownItems.Add(
                        new ToolStripMenuItem(a.Text, null,
                            delegate(object s, EventArgs e1)
                            {
                                // Only an item tagged with an analyzer starts a run; the run uses
                                // an empty file name, so DoExecute creates a temporary file.
                                if ((s as ToolStripItem).Tag != null && (s as ToolStripItem).Tag is frmQueryAnalyzer)
                                {
                                    var analyzer = (s as ToolStripItem).Tag as frmQueryAnalyzer;
                                    DoExecute(SqlUtils.SqlOuputFileType.SQL, string.Empty, analyzer);
                                }
                            }) { Tag = a })
                        );
            }
            catch (Exception exc)
            {
                Utilities.Log.error(exc);
            }
            mnuGeneretaToQueryAnalyzer.Enabled = mnuGeneretaToQueryAnalyzer.DropDownItems.Count > 0;
        } 
        #endregion
    }
}
