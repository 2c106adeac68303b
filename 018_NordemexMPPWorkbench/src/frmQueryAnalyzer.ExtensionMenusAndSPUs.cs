/*
 * Fills the query window's context menus with items that plugins supply, feeds connection and
 * schema settings to autocomplete, filters schema object lists by allowed IDs, and builds a
 * hardware tree of SPA, SPU and disk enclosure nodes. The two menu builders follow the same path:
 * they remove the old extensions menu, gather a shared context, ask each plugin listed under
 * mnuPlugins for items, and create the parent menu only when the first items arrive. PopulateSPUs
 * merges optional hardware information with SQL results. A hardware-info failure is tolerated, and
 * a failed SPA query is tolerated only when rack data exists. SPU rows are then attached under SPA
 * nodes by SPA ID, and a last pass hangs disk enclosures under SPA nodes by hardware ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Extensibility;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    public partial class frmQueryAnalyzer : Form
    {
        /// <summary>
        /// Rebuilds the extension part of the editor's context menu on each call. Plugins come from
        /// the Tag of each item in mnuPlugins, so only plugins listed there contribute, and their
        /// submenus appear in that order.
        /// </summary>
        private void AddExtensionsMenusForEditor(Control edit, ContextMenuStrip menu)
        {
            // Clearing the previous extensions menu first keeps repeated openings of the menu from
            // stacking duplicate plugin entries.
            RemoveExtensionsMenu(menu);

            // Stays null until some plugin returns at least one item, so a menu that gets no
            // contributions also gets no empty extensions entry.
            ToolStripMenuItem extMenu = null;

            ContextRequiredEventArgs args = new ContextRequiredEventArgs();
            // The context handler is called directly with a null sender to fill args once, and
            // every plugin in this pass receives that same args object.
            ExtensionContextRequired(null, args);

            // foreach casts each drop-down entry, so every entry in mnuPlugins must be a
            // ToolStripMenuItem for this loop to run.
            foreach (ToolStripMenuItem item in mnuPlugins.DropDownItems)
            {
                var extension = item.Tag as IQAExtension;
                // Entries whose Tag is not an IQAExtension are skipped, as are extensions that
                // ExtensionManager does not report as supporting the ContextMenu feature.
                if (extension == null || !ExtensionManager.Supports(extension, QAExtensionFeatures.ContextMenu)) continue;

                // A failure in one plugin is caught inside the loop, so it is reported and the
                // remaining plugins still add their menus.
                try
                {
                    var currentMenus = (extension as IQAExtension2).GetContextMenusForQueryEditor(edit, args);
                    if (currentMenus != null && currentMenus.Count > 0)
                    {
                        // The shared parent entry is created on the first non-empty result only;
                        // later plugins reuse it.
                        if (extMenu == null) extMenu = AddExtensionsMenu(menu);

                        // Each plugin gets its own submenu titled with its Title, holding exactly
                        // the items it returned.
                        var subMenu = new ToolStripMenuItem(extension.Title);
                        extMenu.DropDownItems.Add(subMenu);

                        // Tagging the submenu with the extension lets code that handles the click
                        // trace an item back to the plugin that owns it.
                        subMenu.Tag = extension;
                        subMenu.DropDownItems.AddRange(currentMenus.ToArray());
                    }
                }
                catch (Exception err)
                {
                    // The plugin's Title is the dialog caption, so the user can tell which plugin
                    // failed; the full exception goes to the log.
                    Utilities.ShowError(extension.Title, err.Message);
                    Utilities.Log.error(err);
                }
            }
        }

        // ReSharper disable UnusedParameter.Local
        private void AddExtensionsMenusForResultSet(Control grid, ContextMenuStrip menu)
        // ReSharper restore UnusedParameter.Local
        {
            // Same steps as the editor version, but it passes the result grid to
            // GetContextMenusForResultSet and fills the grid's context menu.
            RemoveExtensionsMenu(menu);

            ToolStripMenuItem extMenu = null;

            ContextRequiredEventArgs args = new ContextRequiredEventArgs();
            // As in the editor version, args is filled once with a null sender and shared by every
            // plugin in the loop.
            ExtensionContextRequired(null, args);

            foreach (ToolStripMenuItem item in mnuPlugins.DropDownItems)
            {
                var extension = item.Tag as IQAExtension;
                // Uses the same filter as the editor menus: the plugin needs an IQAExtension tag
                // and support for ContextMenu.
                if (extension == null || !ExtensionManager.Supports(extension, QAExtensionFeatures.ContextMenu)) continue;

                try
                {
                    var currentMenus = (extension as IQAExtension2).GetContextMenusForResultSet(grid, args);
                    if (currentMenus != null && currentMenus.Count > 0)
                    {
                        // The parent entry is created on the first plugin that returns items, so
                        // grids with no contributions show no extensions entry.
                        if (extMenu == null) extMenu = AddExtensionsMenu(menu);

                        var subMenu = new ToolStripMenuItem(extension.Title);
                        extMenu.DropDownItems.Add(subMenu);

                        subMenu.Tag = extension;
                        subMenu.DropDownItems.AddRange(currentMenus.ToArray());
                    }
                }
                catch (Exception err)
                {
                    // Errors are shown under the plugin's Title and logged, and the loop moves on
                    // to the next plugin.
                    Utilities.ShowError(extension.Title, err.Message);
                    Utilities.Log.error(err);
                }
            }
        }

        /// <summary>
        /// Decides, just before autocomplete opens, whether it may run and what it needs. It is
        /// enabled only when connected, an active query tag exists and that tag has
        /// EnableAutocomplete set. When it is disabled, the remaining event fields are left as they
        /// came.
        /// </summary>
        private void BeforeAutoCompleteInvokedHandler(object sender, BeforeAutoCompleteInvokedEventArgs e)
        {
            var activeQueryTag = ActiveQueryTag;
            e.AutoCompleteEnabled = Connected && activeQueryTag != null && activeQueryTag.EnableAutocomplete;
            if (e.AutoCompleteEnabled)
            {
                // The connection string is built for the database name currently shown in
                // cbxDatabases, so completions follow the selected database, not only the
                // connection's default.
                e.ConnectionString = GetConnectionString(cbxDatabases.Text);
                // Features and the schema helper come from the same internalSchemaHelper instance,
                // so autocomplete sees one consistent schema source.
                e.Features = internalSchemaHelper.Features;
                e.Version = Version;
                e.SchemaHelper = internalSchemaHelper;
                return;
            }
        }

        /// <summary>
        /// Removes in place every entity whose ID is not in allowedEntityIDs. It walks backwards so
        /// RemoveAt never shifts an item that has not been checked yet. Example: IDs [5, 7, 9] with
        /// allowed [7]: i=2 drops 9, i=1 keeps 7, i=0 drops 5, leaving [7]. A null list is ignored.
        /// Contains scans the allowed list, so the cost grows with both list sizes.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<DBObjectInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward in-place filter, applied to synonyms; a null list is left alone.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<SynonymInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward in-place filter, applied to sequences.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<SequenceInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward in-place filter, applied to procedures.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<ProcedureInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward in-place filter, applied to UDFs.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<UDFInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same backward in-place filter, applied to aggregates.
        /// </summary>
        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<AggregateInfo> entities)
        {
            if (entities != null)
            {
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Public and static so other forms can call it; the message box is owned by the main form
        /// from Config.Cfg.MainForm, not by this window.
        /// </summary>
        public static void NotImplemeted()
        {
            MessageBox.Show(Config.Cfg.MainForm, "Sorry, this feature is not implemented yet.");
        }

        /// <summary>
        /// Reports through Utilities.ShowError with a fixed caption, used where a feature does not
        /// apply to the connected database type.
        /// </summary>
        private static void NotImplementedOrSupported()
        {
            Utilities.ShowError("Not Supported", "This functionality is not supported or not implemented for this database type.");
        }

        /// <summary>
        /// populate SPUs.  Returns true if they were populated, false if not.
        /// </summary>
        private bool PopulateSPUs(TreeNode spasNode)
        {
            // Stays false unless a source of SPA data was actually read. A null spasNode skips all
            // work and returns false.
            var result = false;

            if (spasNode != null)
            {
                // The wait cursor is reset in the finally block, so it comes back even when
                // reading fails.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Netezza.HWComponents hwInfo = null;
                    try
                    {
                        // Hardware information is optional. If it cannot be read, the error is
                        // logged and the tree is built from SQL data only.
                        hwInfo = Netezza.NetezzaServerInfo.GetHWComponents(connectionString, Version);
                    }
                    catch (Exception err)
                    {
                        Utilities.Log.error(err);
                        hwInfo = null;
                    }

                    using (var dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                    {
                        var spaNodesByID = new Dictionary<int, TreeNode>();
                        var spaNodesByHWID = new Dictionary<int, TreeNode>();

                        IDataReader reader = null;

                        // rackIDs serves as fallback SPA data and also decides whether a failed
                        // SPA query can be swallowed.
                        var rackIDs = (hwInfo == null) ? null : hwInfo.Racks;

                        try
                        {
                            reader = dp.ExecuteReader(Netezza.NetezzaServerInfo.GetObtainSPAsSQL(Version), CommandType.Text);
                        }
                        catch (Exception)
                        {
                            // With no rack data there is nothing to fall back on, so the error
                            // goes to the outer catch, which logs it, shows it and leaves the
                            // existing child nodes untouched.
                            if (rackIDs == null) throw;
                        }

                        // A null reader here means the SPA query failed but rack data is present,
                        // which sends control to the fallback branch.
                        if (reader != null)
                        {
                            using (reader)
                            {
                                result = true;
                                // Children are cleared only after a data source is known to exist,
                                // so a total failure keeps the old tree.
                                spasNode.Nodes.Clear();

                                while (reader.Read())
                                {
                                    // The SPA ID is read as Int16 to match the key the SPU pass
                                    // reads with GetInt16(0), which lets SPU rows find their SPA
                                    // node.
                                    var spaID = reader.GetInt16(0);
                                    var spaHWID = Nordemex.MPP.Common.DatabaseUtils.GetInt(reader, 1);
                                    // Columns 11 and 10 fill the failed and spare SPU counts in
                                    // the label; column 0 is the SPA ID.
                                    var label = string.Format("SPA ID {0} (failed SPUs {1}, spare SPUs {2})", reader.GetValue(0), reader.GetValue(11), reader.GetValue(10));

                                    if (hwInfo != null)
                                    {
                                        // The hardware ID from column 1 looks up the matching SPA
                                        // component, whose role is appended to the label when
                                        // found.
                                        var component = hwInfo.GetComponentByID(Netezza.HWComponents.HardwareType.SPA, spaHWID);
                                        if (component != null)
                                        {
                                            label = string.Format("{0} - {1}", label, component.RoleText);
                                        }
                                    }

                                    var spaNode = new TreeNode(label);
                                    // Failed takes precedence over spare: with 1 failed and 2
                                    // spare the node turns red, and only with 0 failed and some
                                    // spares does it turn green.
                                    if (Convert.ToInt32(reader.GetValue(11)) > 0)
                                    {
                                        spaNode.ForeColor = Color.Red;
                                    }
                                    else if (Convert.ToInt32(reader.GetValue(10)) > 0)
                                    {
                                        spaNode.ForeColor = Color.Green;
                                    }

                                    spaNodesByID[spaID] = spaNode;
                                    // Each SPA node goes into two maps. spaNodesByID is keyed by
                                    // SPA ID and places SPUs under their SPA. spaNodesByHWID is keyed
                                    // by hardware ID and drives the disk-enclosure pass, which
                                    // asks for enclosures by parent hardware ID. Both must be
                                    // filled for every SPA node, or its SPUs or its enclosures end
                                    // up elsewhere or are missing.
                                    spaNodesByHWID[spaHWID] = spaNode;

                                    spaNode.Tag = new NodeTag(NodeKind.SPA);
                                    spaNode.ImageIndex = 0;
                                    spaNode.SelectedImageIndex = spaNode.ImageIndex;
                                    spasNode.Nodes.Add(spaNode);

                                    // Every column from index 1 on becomes a "name: value" child
                                    // node, skipping values whose text is exactly NULL; column 0
                                    // is already in the label.
                                    for (int i = 1; i < reader.FieldCount; i++)
                                    {
                                        var itemValue = DatabaseUtils.GetValueFromReader(reader, i, string.Empty).ToString();
                                        if (itemValue != "NULL")
                                        {
                                            TreeNode itemNode = new TreeNode(string.Format("{0}: {1}", reader.GetName(i), itemValue));
                                            itemNode.Tag = new NodeTag(NodeKind.SPAColumn);
                                            itemNode.ImageIndex = 10;
                                            itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                            spaNode.Nodes.Add(itemNode);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Fallback path: SPA nodes are built from the hardware information,
                            // rack by rack, with a rack-number detail node in place of the SQL
                            // columns.
                            if (rackIDs != null)
                            {
                                result = true;
                                spasNode.Nodes.Clear();

                                foreach (var comp in rackIDs)
                                {
                                    // SPA components are requested with the rack's ID as their
                                    // parent ID.
                                    var spas = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.SPA, comp.ID);
                                    foreach (var spa in spas)
                                    {
                                        var label = string.Format("SPA ID {0} - {1}", spa.Position, spa.RoleText);

                                        var spaNode = new TreeNode(label);

                                        // Here the ID map is keyed by the SPA position, so SPU
                                        // rows attach to these nodes only when their SPA ID column
                                        // equals that position.
                                        spaNodesByID[spa.Position] = spaNode;
                                        spaNodesByHWID[spa.ID] = spaNode;

                                        spaNode.Tag = new NodeTag(NodeKind.SPA);
                                        spaNode.ImageIndex = 0;
                                        spaNode.SelectedImageIndex = spaNode.ImageIndex;
                                        spasNode.Nodes.Add(spaNode);

                                        TreeNode itemNode = new TreeNode(string.Format("Rack #: {0}", spa.RackID));
                                        itemNode.Tag = new NodeTag(NodeKind.SPAColumn);
                                        itemNode.ImageIndex = 10;
                                        itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                        spaNode.Nodes.Add(itemNode);
                                    }
                                }
                            }
                        }

                        // Data slices are fetched only when an SPU lacks hardware details, and
                        // once a non-null result comes back it is reused for the remaining rows.
                        Dictionary<int, Netezza.HWComponents.DataSlicesInfo> dataSlices = null;

                        // The SPU query runs on both paths. It is not covered by the inner try, so
                        // a failure goes to the outer handler while the SPA nodes already built
                        // remain.
                        using (reader = dp.ExecuteReader(Netezza.NetezzaServerInfo.GetObtainSPUsSQL(Version), CommandType.Text))
                        {
                            while (reader.Read())
                            {
                                var spaID = reader.GetInt16(0);
                                // An SPU whose SPA ID has no node is added directly under spasNode
                                // instead of being dropped.
                                var spaNode = spaNodesByID.ContainsKey(spaID) ? spaNodesByID[spaID] : spasNode;
                                var spuHWID = Nordemex.MPP.Common.DatabaseUtils.GetInt(reader, 1);
                                var label = string.Empty;

                                if (hwInfo != null)
                                {
                                    var component = hwInfo.GetComponentByID(Netezza.HWComponents.HardwareType.SPU, spuHWID);
                                    if (component != null)
                                    {
                                        // The format arguments are out of order on purpose: {2} is
                                        // column 2's name, {0} its value and {1} the hardware ID,
                                        // giving a label such as "SPU <name> <value> (ID 12)".
                                        var spuInfo = string.Format("SPU {2} {0} (ID {1})", reader.GetValue(2), spuHWID, reader.GetName(2));
                                        var diskInfo = string.Empty;
                                        if (component.DiskSizeMB > 0)
                                        {
                                            // Usage is shown only when a disk size is known.
                                            // Example: used 512000 MB of 1024000 MB gives "500 out
                                            // of 1,000 GB used, 50.00%" under a culture that
                                            // groups with commas.
                                            diskInfo = string.Format(" ({0} out of {1} GB used, {2}%)", (component.DiskUsedMB / 1024).ToString("N0"), (component.DiskSizeMB / 1024).ToString("N0"), (100d * component.DiskUsedMB / component.DiskSizeMB).ToString("N2"));
                                        }
                                        // The full label appends the component's role and state
                                        // and, if present, the disk usage text.
                                        label = string.Format("{0} - {1}, {2}{3}", spuInfo, component.RoleText, component.StateText, diskInfo);
                                    }
                                    else
                                    {
                                        // supply data slices information from the early SQL calls, if spu HW information is not available
                                        if (dataSlices == null)
                                        {
                                            // GetDataSlices reuses the open data provider, so the
                                            // extra query runs on the same connection.
                                            dataSlices = Netezza.NetezzaServerInfo.GetDataSlices(dp, Version);
                                        }

                                        if (dataSlices != null)
                                        {
                                            Netezza.HWComponents.DataSlicesInfo item = null;
                                            // Slices are looked up by the SPU hardware ID; a
                                            // missing key leaves item null and the label empty.
                                            dataSlices.TryGetValue(spuHWID, out item);

                                            if (item != null)
                                            {
                                                // Same label shape as the hardware path, with disk
                                                // figures taken from the data slice entry.
                                                label = string.Format("SPU {2} {0} (ID {1}) ({3} out of {4} GB used, {5}%)", reader.GetValue(2), spuHWID, reader.GetName(2), (item.DiskUsedMB / 1024).ToString("N0"), (item.DiskSizeMB / 1024).ToString("N0"), (100d * item.DiskUsedMB / item.DiskSizeMB).ToString("N2"));
                                            }
                                        }
                                    }
                                }

                                // The plain label is used whenever neither the hardware
                                // information nor the data slices gave one.
                                if (label.Length == 0) label = string.Format("SPU {2} {0} (ID {1})", reader.GetValue(2), spuHWID, reader.GetName(2));

                                var spuNode = new TreeNode(label);

                                // Column 4 is compared in lower case, so "Failed" and "FAILED"
                                // both turn red; any other status keeps the default color.
                                switch (Convert.ToString(reader.GetValue(4)).ToLower())
                                {
                                    case "failed":
                                        spuNode.ForeColor = Color.Red;
                                        break;
                                    case "spare":
                                        spuNode.ForeColor = Color.Green;
                                        break;
                                }

                                spuNode.Tag = new NodeTag(NodeKind.SPU);
                                spuNode.ImageIndex = 0;
                                spuNode.SelectedImageIndex = spuNode.ImageIndex;
                                spaNode.Nodes.Add(spuNode);

                                // Detail nodes start at column 2, so the SPA ID and hardware ID
                                // columns are not repeated as children.
                                for (int i = 2; i < reader.FieldCount; i++)
                                {
                                    var itemValue = DatabaseUtils.GetValueFromReader(reader, i, string.Empty).ToString();
                                    if (itemValue != "NULL")
                                    {
                                        TreeNode itemNode = new TreeNode(string.Format("{0}: {1}", reader.GetName(i), itemValue));
                                        itemNode.Tag = new NodeTag(NodeKind.SPUColumn);
                                        itemNode.ImageIndex = 10;
                                        itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                        spuNode.Nodes.Add(itemNode);
                                    }
                                }
                            }
                        }

                        // The enclosure pass needs hardware information and walks SPA hardware
                        // IDs, which exist on both the SQL path and the fallback path.
                        if (hwInfo != null)
                        {
                            foreach (var spaHWID in spaNodesByHWID.Keys)
                            {
                                // Enclosures are requested with the SPA hardware ID as their
                                // parent ID.
                                var diskEnclosures = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.DiskEnclosure, spaHWID);

                                if (diskEnclosures != null)
                                {
                                    var spaNode = spaNodesByHWID[spaHWID];
                                    foreach (var enclosure in diskEnclosures)
                                    {
                                        // Each enclosure label combines position, ID, role and
                                        // state, and the enclosure node becomes the parent for its
                                        // disks, fans and power supplies.
                                        var enclosureInfo = string.Format("Disk Enclosure {0} (ID {1}) - {2}, {3}", enclosure.Position, enclosure.ID, enclosure.RoleText, enclosure.StateText);

                                        var enclosureNode = new TreeNode(enclosureInfo);
                                        enclosureNode.Tag = new NodeTag(NodeKind.DiskEnclosure);
                                        enclosureNode.ImageIndex = 0;
                                        enclosureNode.SelectedImageIndex = enclosureNode.ImageIndex;
                                        spaNode.Nodes.Add(enclosureNode);

                                        // Disks are requested with the enclosure ID as their
                                        // parent ID, and each disk gets two detail children: its
                                        // serial number and its model.
                                        var disks = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.Disk, enclosure.ID);
                                        foreach (var disk in disks)
                                        {
                                            var itemInfo = string.Format("Disk {0} (ID {1}) - {2}, {3}", disk.Position, disk.ID, disk.RoleText, disk.StateText);

                                            var diskNode = new TreeNode(itemInfo);
                                            diskNode.Tag = new NodeTag(NodeKind.DiskEnclosureDisk);
                                            diskNode.ImageIndex = 0;
                                            diskNode.SelectedImageIndex = diskNode.ImageIndex;
                                            enclosureNode.Nodes.Add(diskNode);

                                            var detailNode = new TreeNode(string.Format("Serial #: {0}", disk.SerialNumber));
                                            detailNode.Tag = new NodeTag(NodeKind.DiskEnclosureDiskDetailInfo);
                                            detailNode.ImageIndex = 10;
                                            detailNode.SelectedImageIndex = detailNode.ImageIndex;
                                            diskNode.Nodes.Add(detailNode);

                                            detailNode = new TreeNode(string.Format("Model: {0}", disk.DiskModel));
                                            detailNode.Tag = new NodeTag(NodeKind.DiskEnclosureDiskDetailInfo);
                                            detailNode.ImageIndex = 10;
                                            detailNode.SelectedImageIndex = detailNode.ImageIndex;
                                            diskNode.Nodes.Add(detailNode);
                                        }

                                        // Fans and power supplies are leaf nodes under the
                                        // enclosure, using image 10 like other detail rows.
                                        var fans = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.Fan, enclosure.ID);
                                        foreach (var fan in fans)
                                        {
                                            var itemInfo = string.Format("Fan {0} (ID {1}) - {2}, {3}", fan.Position, fan.ID, fan.RoleText, fan.StateText);

                                            var fanNode = new TreeNode(itemInfo);
                                            fanNode.Tag = new NodeTag(NodeKind.DiskEnclosureFan);
                                            fanNode.ImageIndex = 10;
                                            fanNode.SelectedImageIndex = fanNode.ImageIndex;
                                            enclosureNode.Nodes.Add(fanNode);
                                        }

                                        // Power supplies are requested with the enclosure ID as
                                        // their parent ID, the same way as fans.
                                        var powerSupplies = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.PowerSupply, enclosure.ID);
                                        foreach (var powerSupply in powerSupplies)
                                        {
                                            var itemInfo = string.Format("Power Supply {0} (ID {1}) - {2}, {3}", powerSupply.Position, powerSupply.ID, powerSupply.RoleText, powerSupply.StateText);

                                            var powerSupplyNode = new TreeNode(itemInfo);
                                            powerSupplyNode.Tag = new NodeTag(NodeKind.DiskEnclosurePower);
                                            powerSupplyNode.ImageIndex = 10;
                                            powerSupplyNode.SelectedImageIndex = powerSupplyNode.ImageIndex;
                                            enclosureNode.Nodes.Add(powerSupplyNode);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception err)
                {
                    // Any failure not handled above is logged and shown with MdiParent as owner.
                    // The method then returns whatever result already holds, which can be true if
                    // the SPA list was built before the error.
                    Utilities.Log.error(err);
                    MessageBox.Show(MdiParent, err.Message, "Error reading SPA list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // Runs on success and on failure alike, so the wait cursor set above never
                    // stays on.
                    Cursor.Current = Cursors.Default;
                }
            }

            return result;
        }
    }
}
