/*
 * Connects the query analyzer form to its extensions and answers the requests they raise. The
 * Handle...Action methods patch the form's connection string, list or refresh database objects
 * held in the DB tree, bring the form forward, or open a query tab and optionally run it.
 * LoadPlugins creates each enabled extension from config, stores it in the Tag of a menu item
 * under the plug-ins menu, then builds a shared toolbar from those tags; menu opening, clicks,
 * context menus and ReleasePlugins all find extensions again through those Tags.
 * ExtensionContextRequired builds the context extensions ask for from the tree selection, the
 * database combo box and the schema helper.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using Nordemex.MPP.Common.Extensibility;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;
using Nordemex.MPP.Workbench.QryAnalyzer;
using Infragistics.Win.UltraWinTree;
using static Nordemex.MPP.Workbench.QueryAnalyzerHelpers;
using Timer=System.Windows.Forms.Timer;

#endregion

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        /// <summary>
        /// Rewrites the connection string one part at a time, and only while connected. Each
        /// non-empty field of the request replaces its own part, and empty or null fields leave
        /// that part alone. Example: DB set and User empty changes only the database, and the user
        /// label keeps its text.
        /// </summary>
        private void HandleChangeConnectionString(ActionRequiredEventArgs e)
        {
            var args = e as ChangeConnectionStringEventArgs;

            if (Connected)
            {
                if (!string.IsNullOrEmpty(args.DB))
                    connectionString = DatabaseUtils.ReplaceConnectionStringDB(ConnectionString, args.DB);

                if (!string.IsNullOrEmpty(args.User))
                {
                    connectionString = DatabaseUtils.ReplaceConnectionStringUser(ConnectionString, args.User);
                    // Keeps the user label in step with the user just written into the connection
                    // string.
                    lblUser.Text = args.User;
                }

                if (!string.IsNullOrEmpty(args.Password))
                    connectionString = DatabaseUtils.ReplaceConnectionStringPassword(ConnectionString, args.Password);

                // Each custom token is passed through RemoveConnectionStringToken and then
                // appended as name=value. A semicolon is added only when the remaining text does
                // not already end in one. Example: "A=1;" plus token T with value 5 gives
                // "A=1;T=5", and "A=1" gives the same result.
                if (args.CustomTokens != null)
                {
                    foreach (string tokenName in args.CustomTokens.Keys)
                    {
                        // Empty token names are skipped, so no bare "=value" pair is written.
                        if (tokenName.Length > 0)
                        {
                            var workstring = DatabaseUtils.RemoveConnectionStringToken(connectionString, tokenName);
                            connectionString =
                                workstring + (workstring.EndsWith(";") ? string.Empty : ";") + tokenName +
                                "=" +
                                DatabaseUtils.EncodeConnectionStringValue(args.CustomTokens[tokenName],
                                                                          false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks the main form to activate this child window.
        /// </summary>
        private void HandleBringOwnerToFrontAction(ActionRequiredEventArgs e)
        {
            frmMain.TryActivateChild(this);
        }

        /// <summary>
        /// Fills the request's Objects list with objects of one kind. The list is cleared first, so
        /// a disconnected form or an unmatched kind returns an empty list rather than stale
        /// entries. Database entries come from the in-memory databases list. Every other kind needs
        /// args.DB and is read from allObjects with the connection string for that database.
        /// </summary>
        private void HandleGetObjectListAction(ActionRequiredEventArgs e)
        {
            var args = e as GetObjectListActionEventArgs;

            args.Objects.Clear();

            if (Connected)
            {
                // The request may name either a single kind or a list kind. When GetSingularKind
                // or GetPluralKind returns None, the requested kind is used for that role as is.
                NodeKind kind = NodeTag.GetSingularKind(args.ObjectKind);
                NodeKind listKind = NodeTag.GetPluralKind(args.ObjectKind);
                if (kind == NodeKind.None) kind = args.ObjectKind;
                if (listKind == NodeKind.None) listKind = args.ObjectKind;
                List<DBObjectInfo> list = null;
                String curretDBFileName;
                switch (kind)
                {
                    case NodeKind.Database:
                        foreach (DatabaseInfo dbi in databases)
                        {
                            // System databases are left out unless the request asks for them; the
                            // check uses the internal schema helper.
                            if (args.IncludeSystem || !DatabaseUtils.IsSystemDB(dbi.Name, this.internalSchemaHelper))
                                args.Objects.Add(dbi);
                        }
                        break;

                    // All table and view variants share one lookup, and listKind and kind tell
                    // allObjects which group and which variant to return.
                    case NodeKind.Table:
                    case NodeKind.View:
                    case NodeKind.TableExternal:
                    case NodeKind.TableSystem:
                    case NodeKind.TableTemp:
                    case NodeKind.ViewSystem:
                    case NodeKind.ViewMaterialized:
                    case NodeKind.TablePartition:
                        // Without a database the list stays null and nothing is added.
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetDBObjects(args.DB.ID, listKind, kind, curretDBFileName, false, Version);
                        }
                        break;

                    case NodeKind.Synonym:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetSynonymsAsDBObjects(args.DB.ID, listKind, curretDBFileName, false, Version);
                        }
                        break;

                    case NodeKind.Sequence:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetSequencesAsDBObjects(args.DB.ID, listKind, curretDBFileName, false, Version);
                        }
                        break;

                    // Stored procedure and schema lookups here do not take the server version,
                    // unlike the other object kinds.
                    case NodeKind.StoredProcedure:
                    case NodeKind.SPExternal:
                    case NodeKind.SPSystem:
                    case NodeKind.SPTemporary:
                    case NodeKind.SPJava:
                    case NodeKind.SPExtended:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetSPsAsDBObjects(args.DB.ID, listKind, curretDBFileName, false);
                        }
                        break;

                    case NodeKind.UDF:
                    case NodeKind.AggregateUDF:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetUDFsAsDBObjects(args.DB.ID, listKind, curretDBFileName, false, Version);
                        }
                        break;

                    case NodeKind.Library:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetLibrariesAsDBObjects(args.DB.ID, listKind, curretDBFileName, false,
                                                                      Version);
                        }
                        break;

                    case NodeKind.Aggregate:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetAggregatesAsDBObjects(args.DB.ID, listKind, curretDBFileName, false,
                                                                       Version);
                        }
                        break;

                    case NodeKind.Schema:
                        if (args.DB != null)
                        {
                            curretDBFileName = GetConnectionString(args.DB.Name);
                            list = allObjects.GetSchemasAsDBObjects(args.DB.ID, listKind, curretDBFileName, false);
                        }
                        break;

                    // Columns come back as plain strings. Each one is wrapped in a DBObjectInfo
                    // with 0 as its first argument, the string as its fourth and empty strings
                    // elsewhere. args.ObjectID picks the object whose columns are read.
                    case NodeKind.Column:
                        if (args.DB != null)
                        {
                            try
                            {
                                curretDBFileName = GetConnectionString(args.DB.Name);
                                var l = allObjects.GetColumns(args.DB.ID, args.ObjectID, curretDBFileName, false, Version);
                                list = new List<DBObjectInfo>();
                                if (l != null)
                                {
                                    foreach (string s in l)
                                        list.Add(new DBObjectInfo(0, string.Empty, string.Empty, s, string.Empty));
                                }
                            }
                            catch (Exception exc)
                            {
                                // The failure is logged and nothing is thrown to the caller. The
                                // list is empty, or null if the failure came before it was
                                // created, so no columns are added.
                                Utilities.Log.error(exc);
                            }
                        }
                        break;
                }

                // Kinds with no case above, or requests without a database, leave list null and
                // add nothing.
                if (list != null)
                    args.Objects.AddRange(list);
            }
        }

        /// <summary>
        /// Reloads part of the DB tree for the requested kind. A Database request refreshes the
        /// tree nodes of the named database, or rebuilds the whole database list when that name has
        /// no node. Other kinds refresh the matching list folder under each database node, or under
        /// each schema node when grouping by schema.
        /// </summary>
        private void HandleRefreshObjectListAction(ActionRequiredEventArgs e)
        {
            if (Connected)
            {
                var args = e as RefreshObjectListActionEventArgs;

                NodeKind kind = NodeTag.GetSingularKind(args.ObjectKind);
                NodeKind listKind = NodeTag.GetPluralKind(args.ObjectKind);
                if (kind == NodeKind.None) kind = args.ObjectKind;
                if (listKind == NodeKind.None) listKind = args.ObjectKind;

                // GetDbNodes returns a list, so one database name can yield several tree nodes,
                // and each is handled below.
                List<TreeNode> dbnodes = args.DB != null && !string.IsNullOrEmpty(args.DB.Name)
                                             ? GetDbNodes(args.DB.Name)
                                             : null;

                if (kind == NodeKind.Database)
                {
                    if (dbnodes == null || dbnodes.Count == 0)
                    {
                        // No node for the database, or no name given, means the tree does not hold
                        // it, so the full database list is populated again.
                        PopulateDatabases(true);
                    }
                    else
                    {
                        foreach (TreeNode node in dbnodes)
                            RefreshDBObjects(node);
                    }
                }
                else if (dbnodes != null && dbnodes.Count > 0)
                {
                    var onodes = new List<TreeNode>();
                    // With schema grouping, the list folders sit under schema children of each
                    // database node, so only children whose NodeTag kind is Schema are searched.
                    if (GroupBySchema)
                    {
                        foreach (TreeNode node in dbnodes)
                            foreach (TreeNode cn in node.Nodes)
                                if (cn.Tag != null && cn.Tag is NodeTag && (cn.Tag as NodeTag).kind == NodeKind.Schema)
                                    onodes.Add(cn);
                    }
                    else
                    {
                        onodes.AddRange(dbnodes);
                    }

                    // Only the first folder found is expanded, and later ones are refreshed
                    // without expanding. Example: with schemas A and B each holding the folder,
                    // A's is refreshed and expanded and B's is only refreshed.
                    bool expand = true;

                    foreach (TreeNode onode in onodes)
                    {
                        TreeNode n = GetChildNode(onode, listKind);

                        // Nodes without a folder for this kind are skipped and do not use up the
                        // expand flag.
                        if (n != null)
                        {
                            RefreshObjects(n, expand);
                            expand = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a new query tab and writes its final caption back into the request, so the caller
        /// learns the name actually used. The SQL runs only when execution is requested and the
        /// form is connected.
        /// </summary>
        internal void HandleCreateQueryTabAction(ActionRequiredEventArgs e)
        {
            var args = e as CreateQueryTabActionEventArgs;

            AddNewTab(args.TabName, this.GetTabImageIndex(args.IsSP, args.IsView), args.IsSP, args.IsView);
            // ActiveQueryTag belongs to the tab just added, so the caption read here is the one
            // AddNewTab settled on.
            args.TabName = ActiveQueryTag.TabCaption;

            if (!String.IsNullOrEmpty(args.SQL))
            {
                SQLEditor.SetText(ActiveQueryEdit, args.SQL);
                if (args.Execute && Connected)
                {
                    List<String> ExecuteInDBs = null;
                    // A copy of the requested database list is passed on; a null or empty list
                    // leaves ExecuteInDBs null.
                    if (args.ExecuteInDBs != null && args.ExecuteInDBs.Count > 0)
                        ExecuteInDBs = new List<String>(args.ExecuteInDBs);

                    if (args.ExecuteToFile)
                    {
                        using (var frm = new frmExecToFileParams())
                        {
                            // Cancelling the parameters dialog skips execution entirely.
                            if (frm.ShowDialog(this) == DialogResult.OK)
                            {
                                DoExecute(ExecuteInDBs, args.ExecuteSingleBatch, false, frm.Parameters, null);
                            }
                        }
                    }
                    else
                        DoExecute(ExecuteInDBs, args.ExecuteSingleBatch, false);
                }
            }
        }

        #region Plugins

        /// <summary>
        /// Fills the context an extension asks for. The selected database comes from the database
        /// node above the tree selection. With nothing selected, it comes from the first tree node
        /// for the database named in the combo box. When that database is found in databases, its
        /// own connection string replaces the form-wide one.
        /// </summary>
        private void ExtensionContextRequired(object sender, ContextRequiredEventArgs e)
        {
            TreeNode dbNode = null;
            if (trvDB.SelectedNode != null)
            {
                var objectNode = GetParentObjectNode(trvDB.SelectedNode);
                dbNode = GetDbNode(trvDB.SelectedNode);
                // SelectedObject is the tag of the nearest parent object node, or null when the
                // selection is not under an object.
                e.SelectedObject = objectNode == null ? null : objectNode.Tag as NodeTag;
            }
            else
            {
                List<TreeNode> nodes = GetDbNodes(cbxDatabases.Text);

                if (dbNode == null && nodes != null && nodes.Count > 0)
                {
                    dbNode = nodes[0];
                }
            }

            e.SelectedDB = null;
            if (dbNode != null)
            {
                // Names are matched case-sensitively by string.Compare. A name not in databases
                // leaves SelectedDB null and keeps the form-wide connection string.
                e.SelectedDB = databases.FirstOrDefault(db => string.Compare(db.Name, (dbNode.Tag as DBNodeTag).Name) == 0);
            }

            e.ConnectionString = ConnectionString;
            if (e.SelectedDB != null)
            {
                e.ConnectionString = GetConnectionString(e.SelectedDB.Name);
            }
            e.Version = Version;
            e.IsCaseSensitiveServer = IsCaseSensitiveServer;
            e.IsLowerCaseServer = IsLowerCaseServer;

            // CurrentDB follows the combo box and can differ from SelectedDB, which follows the
            // tree.
            e.CurrentDB = databases.FirstOrDefault(db => string.Compare(db.Name, cbxDatabases.Text) == 0);

            e.OwnerForm = this;

            // The saved connection entry is looked up by the full current connection string,
            // including any parts changed by HandleChangeConnectionString.
            e.ConnectionEntry = ConnectionsConfig.Cfg.FindByConnectionString(connectionString);

            // Databases are added only when the args list is empty, so filling the same args twice
            // does not duplicate them.
            if (e.Databases.Count == 0 && databases.Count > 0)
                e.Databases.AddRange(databases);

            // Without a schema helper, the feature, tool and attribute lists are left as the args
            // already had them.
            if (internalSchemaHelper != null)
            {
                e.SupportedFeatures = internalSchemaHelper.Features;
                e.SupportedTools = internalSchemaHelper.SupportedTools;
                e.CommentableObjectTypes = internalSchemaHelper.CommentableObjectTypes;
                e.SupportedGroupAttributes = internalSchemaHelper.SupportedGroupAttributes;
                e.SupportedUserAttributes = internalSchemaHelper.SupportedUserAttributes;
            }
        }

        /// <summary>
        /// Disposes each extension held in a plug-in menu Tag, clearing the Tag first so the menu
        /// no longer points at a disposed object. A failing Dispose is logged, and the loop goes on
        /// to the remaining items.
        /// </summary>
        private void ReleasePlugins()
        {
            for (int i = mnuPlugins.DropDownItems.Count - 1; i >= 0; i--)
            {
                var item = mnuPlugins.DropDownItems[i];
                var extension = item.Tag;
                if (extension != null && extension is IDisposable)
                {
                    try
                    {
                        item.Tag = null;
                        (extension as IDisposable).Dispose();
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the shared extensions toolbar from scratch. Each extension that supports
        /// toolbar items has config options applied to its items, and the items then move onto the
        /// shared strip. A separator goes between extensions, and an optional abbreviation label
        /// goes in front of each one's items.
        /// </summary>
        private void RebuildExtensionToolbar()
        {
            if (extensionsToolstrip != null)
            {
                extensionsToolstrip.Items.Clear();
            }
            foreach (ToolStripMenuItem mainMenu in mnuPlugins.DropDownItems)
            {
                var extension = mainMenu.Tag as IQAExtension;
                if (extension != null)
                {
                    try
                    {
                        if (ExtensionManager.Supports(extension, QAExtensionFeatures.ToolbarItem))
                        {
                            List<ToolStripItem> items = (extension as IQAExtension2).GetToolbarItems(providerType);
                            if (items != null && items.Count > 0)
                            {
                                // ApplyToolbarOptions works on a ToolStrip, so the items are
                                // placed on a temporary strip first. They are read back from that
                                // strip after the options are applied, so the list matches what
                                // the strip holds. The strip is then cleared before the items are
                                // added to the shared toolbar.
                                var extToolStrip = new ToolStrip(items.ToArray());
                                // Options are matched to the extension by title, and the first
                                // config entry with that title is used.
                                ExtensionInfo e = Config.Cfg.Extensions.QAExtensions.FirstOrDefault(info => info.Title == extension.Title);
                                if (e != null)
                                {
                                    ToolStripUtils.ApplyToolbarOptions(extToolStrip, e.ToolbarConfig);
                                }
                                items.Clear();
                                foreach (ToolStripItem item in extToolStrip.Items)
                                    items.Add(item);

                                extToolStrip.Items.Clear();

                                if (items.Count > 0)
                                {
                                    // The shared toolbar is created on first use and docked at the
                                    // top of this form.
                                    if (extensionsToolstrip == null)
                                    {
                                        extensionsToolstrip = new ToolStrip();
                                        extensionsToolstrip.Parent = this;
                                        extensionsToolstrip.Dock = DockStyle.Top;
                                    }
                                    // A separator is added only when earlier items exist, so none
                                    // comes before the first group.
                                    if (extensionsToolstrip.Items.Count > 0)
                                    {
                                        extensionsToolstrip.Items.Add(new ToolStripSeparator());
                                    }

                                    // The label appears only for titled extensions with a
                                    // non-empty abbreviation, and it shows the full title as its
                                    // tooltip.
                                    if (ExtensionManager.Supports(extension, QAExtensionFeatures.Titled))
                                    {
                                        string abbreviation = (extension as IQAExtension2).TitleAbbreviation;
                                        if (!string.IsNullOrEmpty(abbreviation))
                                        {
                                            var lbl = new ToolStripLabel(string.Format("{0}: ", abbreviation));
                                            lbl.ToolTipText = extension.Title;
                                            extensionsToolstrip.Items.Add(lbl);
                                        }
                                    }
                                    foreach (ToolStripItem item in items)
                                        extensionsToolstrip.Items.Add(item);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failing extension is reported by title and logged, and the other
                        // extensions still get their toolbar items.
                        Utilities.ShowError(extension.Title, ex.Message);
                        Utilities.Log.error(ex);
                    }
                    finally
                    {
                        // Runs after every extension, even a failing one, so the toolbar is hidden
                        // whenever it holds no items.
                        if (extensionsToolstrip != null)
                            extensionsToolstrip.Visible = extensionsToolstrip.Items.Count > 0;
                    }
                }
            }
        }

        /// <summary>
        /// Creates each enabled extension from config, wiring this form's context and action
        /// handlers into it, and gives it a menu item. Extensions whose creation yields null are
        /// skipped. Menu errors are shown and logged, and the remaining extensions still load.
        /// </summary>
        private void LoadPlugins()
        {
            foreach (ExtensionInfo extInfo in Config.Cfg.Extensions.QAExtensions)
            {
                if (extInfo.Enabled)
                {
                    IQAExtension extension =
                        ExtensionManager.Create(extInfo, true, ExtensionContextRequired,
                                                ExtensionActionRequired);
                    if (extension != null)
                    {
                        try
                        {
                            var mainMenu = new ToolStripMenuItem(extension.Title);
                            // The extension is kept in the menu item's Tag, where later handlers
                            // and ReleasePlugins find it.
                            mainMenu.Tag = extension;

                            List<ToolStripItem> items = extension.GetMainMenus(providerType);
                            // An extension with no menus of its own is run through a click handler
                            // on its top item instead.
                            if (items == null || items.Count == 0)
                            {
                                mainMenu.Click += pluginMenu_Click;
                            }
                            else
                            {
                                mainMenu.DropDownItems.AddRange(items.ToArray());
                            }

                            // When keepCIFMenuTopLevel is set, the extension with this fixed title
                            // stays out of the plug-ins menu and is placed on the main menu right
                            // after it. Because it is not in mnuPlugins.DropDownItems, loops over
                            // that collection skip it.
                            if (keepCIFMenuTopLevel && extension.Title == "Customer Intelligence")
                            {
                                ciaMenuItem = mainMenu;
                            }
                            else
                            {
                                mnuPlugins.DropDownItems.Add(mainMenu);
                            }
                        }
                        catch (Exception ex)
                        {
                            Utilities.ShowError(extension.Title, ex.Message);
                            Utilities.Log.error(ex);
                        }
                    }
                }
            }
            if (ciaMenuItem != null)
            {
                mnuMain.Items.Insert(mnuMain.Items.IndexOf(mnuPlugins) + 1, ciaMenuItem);
                // The top-level item reuses the plug-ins opening handler, so its controls are
                // checked the same way.
                ciaMenuItem.DropDownOpening += mnuPlugins_DropDownOpening;
            }

            // Built last because it reads the extensions from the menu Tags set above.
            RebuildExtensionToolbar();
        }

        /// <summary>
        /// Runs an extension that has no submenus. It passes the connection string of the selected
        /// database (or the form-wide one), both owner forms, and the selected database and object
        /// tags. Nothing happens without a tree selection.
        /// </summary>
        private void pluginMenu_Click(object sender, EventArgs e)
        {
            if (trvDB.SelectedNode != null)
            {
                var objectNode = GetParentObjectNode(trvDB.SelectedNode);
                var dbNode = GetDbNode(trvDB.SelectedNode);
                NodeTag objectTag = objectNode == null ? null : objectNode.Tag as NodeTag;
                DBNodeTag dbTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
                var extension = (sender as ToolStripItem).Tag;

                if (extension is IQAExtension)
                {
                    try
                    {
                        string connectionString = ConnectionString;
                        // This local shadows the field, so the form-wide connection string is not
                        // changed here.
                        if (dbTag != null)
                            connectionString = GetConnectionString(dbTag.Name);
                        
                        (extension as IQAExtension).Invoke(connectionString, this, Config.Cfg.MainForm, dbTag, objectTag);
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                        Utilities.ShowErrorDefault(string.Format("Error invoking the extension. The error message was:\r\n\t{0}", ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Before the plug-in menu opens, each extension, including the top-level one, gets to
        /// enable or disable its controls for the current tree selection.
        /// </summary>
        private void mnuPlugins_DropDownOpening(object sender, EventArgs e)
        {
            if (mnuPlugins.DropDownItems.Count > 0 || ciaMenuItem != null)
            {
                var objectNode = GetParentObjectNode(trvDB.SelectedNode);
                var dbNode = GetDbNode(trvDB.SelectedNode);
                NodeTag objectTag = objectNode == null ? null : objectNode.Tag as NodeTag;
                DBNodeTag dbTag = dbNode == null ? null : dbNode.Tag as DBNodeTag;
                foreach (ToolStripItem item in mnuPlugins.DropDownItems)
                {
                    CheckPluginControls(objectTag, dbTag, item);
                }
                if (ciaMenuItem != null)
                {
                    CheckPluginControls(objectTag, dbTag, ciaMenuItem);
                }
            }
        }

        /// <summary>
        /// Exceptions from an extension's CheckControls are swallowed so one extension cannot stop
        /// the menu from opening. Items with no extension tag are disabled.
        /// </summary>
        private void CheckPluginControls(NodeTag objectTag, DBNodeTag dbTag, ToolStripItem item)
        {
            var extension = item == null ? null : item.Tag as IQAExtension;
            if (extension != null)
            {
                try
                {
                    extension.CheckControls(providerType, dbTag, objectTag);
                }
                catch
                {
                }
            }
            else
            {
                item.Enabled = false;
            }
        }

        /// <summary>
        /// Finds the plug-ins submenu by exact, case-sensitive text. It returns null for a null
        /// menu or when no such submenu exists.
        /// </summary>
        private MenuItem GetExtensionsMenu(ContextMenu menu)
        {
            if (menu != null)
            {
                foreach (MenuItem mi in menu.MenuItems)
                    if (string.Compare(mi.Text, "Plug-ins") == 0)
                        return mi;
            }
            return null;
        }

        /// <summary>
        /// Returns the existing plug-ins submenu or appends a new one. A separator goes first only
        /// when the menu is non-empty and does not already end in one. The result is null for a
        /// null menu.
        /// </summary>
        private MenuItem AddExtensionsMenu(ContextMenu menu)
        {
            MenuItem extensions = GetExtensionsMenu(menu);
            if (menu != null && extensions == null)
            {
                if (menu.MenuItems.Count > 0 && menu.MenuItems[menu.MenuItems.Count - 1].Text != "-")
                {
                    menu.MenuItems.Add("-");
                }

                extensions = new MenuItem("Plug-ins");
                menu.MenuItems.Add(extensions);
            }
            return extensions;
        }

        /// <summary>
        /// Disposes the plug-ins submenu and its per-extension children, then drops a trailing
        /// separator. The extension-supplied items are detached from each child before that child
        /// is disposed. Example: items [Open, -, Plug-ins] become [Open].
        /// </summary>
        private void RemoveExtensionsMenu(ContextMenu menu)
        {
            MenuItem extensions = GetExtensionsMenu(menu);
            if (extensions != null)
            {
                for (int i = extensions.MenuItems.Count - 1; i >= 0; i--)
                {
                    extensions.MenuItems[i].MenuItems.Clear();
                    extensions.MenuItems[i].Dispose();
                }
                menu.MenuItems.Remove(extensions);
                extensions.Dispose();
                if (menu.MenuItems.Count > 0 && menu.MenuItems[menu.MenuItems.Count - 1].Text == "-")
                {
                    menu.MenuItems.RemoveAt(menu.MenuItems.Count - 1);
                }
            }
        }

        /// <summary>
        /// Rebuilds the plug-ins submenu of an object context menu for the selected tree node. The
        /// old submenu is removed first. A new one is created only when some extension returns
        /// items, so the menu never gets an empty plug-ins entry. Each extension's items sit under
        /// a submenu with its title.
        /// </summary>
        private void AddExtensionsMenusForObjects(ContextMenu menu)
        {
            RemoveExtensionsMenu(menu);

            MenuItem extensions = null;

            var objectTag = trvDB.SelectedNode.Tag as NodeTag;

            if (objectTag != null)
            {
                var cntx = new ContextRequiredEventArgs();
                // The context is built once and shared by every extension asked below.
                ExtensionContextRequired(null, cntx);

                foreach (ToolStripMenuItem mainItem in mnuPlugins.DropDownItems)
                {
                    IQAExtension extension = mainItem.Tag as IQAExtension;
                    if (extension != null && ExtensionManager.Supports(extension, QAExtensionFeatures.ObjectsContextMenu))
                    {
                        try
                        {
                            List<MenuItem> menus = (extension as IQAExtension2).GetContextMenusForObject(objectTag, cntx);
                            if (menus != null && menus.Count > 0)
                            {
                                // Created on the first extension that returns items.
                                if (extensions == null)
                                {
                                    extensions = AddExtensionsMenu(menu);
                                }
                                var pluginMenu = new MenuItem(extension.Title);
                                extensions.MenuItems.Add(pluginMenu);
                                pluginMenu.Tag = extension;
                                pluginMenu.MenuItems.AddRange(menus.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            Utilities.ShowError(extension.Title, ex.Message);
                            Utilities.Log.error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ToolStrip counterpart of the ContextMenu lookup; only ToolStripMenuItem entries can
        /// match.
        /// </summary>
        private ToolStripMenuItem GetExtensionsMenu(ContextMenuStrip menu)
        {
            if (menu != null)
            {
                foreach (ToolStripItem mi in menu.Items)
                    if (mi is ToolStripMenuItem && string.Compare(mi.Text, "Plug-ins") == 0)
                        return mi as ToolStripMenuItem;
            }
            return null;
        }

        /// <summary>
        /// Same rules as the ContextMenu version, with a ToolStripSeparator as the separator.
        /// </summary>
        private ToolStripMenuItem AddExtensionsMenu(ContextMenuStrip menu)
        {
            ToolStripMenuItem extensions = GetExtensionsMenu(menu);
            if (menu != null && extensions == null)
            {
                if (menu.Items.Count > 0 && !(menu.Items[menu.Items.Count - 1] is ToolStripSeparator))
                {
                    menu.Items.Add(new ToolStripSeparator());
                }

                extensions = new ToolStripMenuItem("Plug-ins");
                menu.Items.Add(extensions);
            }
            return extensions;
        }

        /// <summary>
        /// Same teardown as the ContextMenu version. Only entries that are menu items have
        /// drop-down lists to detach before disposal.
        /// </summary>
        private void RemoveExtensionsMenu(ContextMenuStrip menu)
        {
            ToolStripMenuItem extensions = GetExtensionsMenu(menu);
            if (extensions != null)
            {
                for (int i = extensions.DropDownItems.Count - 1; i >= 0; i--)
                {
                    if (extensions.DropDownItems[i] is ToolStripMenuItem)
                        (extensions.DropDownItems[i] as ToolStripMenuItem).DropDownItems.Clear();
                    extensions.DropDownItems[i].Dispose();
                }
                menu.Items.Remove(extensions);
                extensions.Dispose();
                if (menu.Items.Count > 0 && menu.Items[menu.Items.Count - 1] is ToolStripSeparator)
                {
                    menu.Items.RemoveAt(menu.Items.Count - 1);
                }
            }
        }

        #endregion
    }
}
