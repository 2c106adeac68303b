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
        private void AddExtensionsMenusForEditor(Control edit, ContextMenuStrip menu)
        {
            // Drop the extension menu from any earlier opening so items do not pile up each time
            // the menu opens.
            RemoveExtensionsMenu(menu);

            ToolStripMenuItem extMenu = null;

            ContextRequiredEventArgs args = new ContextRequiredEventArgs();
            // The context is built once per opening and the same args are passed to every
            // extension.
            ExtensionContextRequired(null, args);

            foreach (ToolStripMenuItem item in mnuPlugins.DropDownItems)
            {
                var extension = item.Tag as IQAExtension;
                // Items whose Tag is not an extension, or whose extension lacks the context-menu
                // feature, are skipped.
                if (extension == null || !ExtensionManager.Supports(extension, QAExtensionFeatures.ContextMenu)) continue;

                try
                {
                    var currentMenus = (extension as IQAExtension2).GetContextMenusForQueryEditor(edit, args);
                    if (currentMenus != null && currentMenus.Count > 0)
                    {
                        // The parent menu is created only when the first extension returns items.
                        // If nothing is contributed, no empty menu is added.
                        if (extMenu == null) extMenu = AddExtensionsMenu(menu);

                        var subMenu = new ToolStripMenuItem(extension.Title);
                        extMenu.DropDownItems.Add(subMenu);

                        subMenu.Tag = extension;
                        // Tag holds the owning extension so the submenu can be traced back to it.
                        subMenu.DropDownItems.AddRange(currentMenus.ToArray());
                    }
                }
                catch (Exception err)
                {
                    // One extension's failure is shown under its title and logged. The loop then
                    // continues with the remaining extensions.
                    Utilities.ShowError(extension.Title, err.Message);
                    Utilities.Log.error(err);
                }
            }
        }

        // ReSharper disable UnusedParameter.Local
        private void AddExtensionsMenusForResultSet(Control grid, ContextMenuStrip menu)
        // ReSharper restore UnusedParameter.Local
        {
            // Same flow as the editor version, but the items come from GetContextMenusForResultSet
            // for the grid.
            RemoveExtensionsMenu(menu);

            ToolStripMenuItem extMenu = null;

            ContextRequiredEventArgs args = new ContextRequiredEventArgs();
            ExtensionContextRequired(null, args);

            foreach (ToolStripMenuItem item in mnuPlugins.DropDownItems)
            {
                var extension = item.Tag as IQAExtension;
                if (extension == null || !ExtensionManager.Supports(extension, QAExtensionFeatures.ContextMenu)) continue;

                try
                {
                    var currentMenus = (extension as IQAExtension2).GetContextMenusForResultSet(grid, args);
                    if (currentMenus != null && currentMenus.Count > 0)
                    {
                        if (extMenu == null) extMenu = AddExtensionsMenu(menu);

                        var subMenu = new ToolStripMenuItem(extension.Title);
                        extMenu.DropDownItems.Add(subMenu);

                        subMenu.Tag = extension;
                        subMenu.DropDownItems.AddRange(currentMenus.ToArray());
                    }
                }
                catch (Exception err)
                {
                    // One extension's failure is shown and logged without stopping the other
                    // extensions.
                    Utilities.ShowError(extension.Title, err.Message);
                    Utilities.Log.error(err);
                }
            }
        }

        private void BeforeAutoCompleteInvokedHandler(object sender, BeforeAutoCompleteInvokedEventArgs e)
        {
            var activeQueryTag = ActiveQueryTag;
            // Autocomplete needs a connection and an active query tab that allows it. The
            // connection and schema fields are filled only in that case and are otherwise left as
            // they were.
            e.AutoCompleteEnabled = Connected && activeQueryTag != null && activeQueryTag.EnableAutocomplete;
            if (e.AutoCompleteEnabled)
            {
                // The connection string is built for the database currently shown in the database
                // box.
                e.ConnectionString = GetConnectionString(cbxDatabases.Text);
                e.Features = internalSchemaHelper.Features;
                e.Version = Version;
                e.SchemaHelper = internalSchemaHelper;
                return;
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<DBObjectInfo> entities)
        {
            if (entities != null)
            {
                // Walk backwards so that RemoveAt does not shift items not yet visited. A null
                // list is left as it is. Contains is a linear scan, so cost grows with both list
                // sizes.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<SynonymInfo> entities)
        {
            if (entities != null)
            {
                // Same backwards removal as for DBObjectInfo; only items whose ID is in
                // allowedEntityIDs are kept.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<SequenceInfo> entities)
        {
            if (entities != null)
            {
                // Same backwards removal as for DBObjectInfo; only items whose ID is in
                // allowedEntityIDs are kept.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<ProcedureInfo> entities)
        {
            if (entities != null)
            {
                // Same backwards removal as for DBObjectInfo; only items whose ID is in
                // allowedEntityIDs are kept.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<UDFInfo> entities)
        {
            if (entities != null)
            {
                // Same backwards removal as for DBObjectInfo; only items whose ID is in
                // allowedEntityIDs are kept.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        private static void RemoveNonChildObjects(List<long> allowedEntityIDs, List<AggregateInfo> entities)
        {
            if (entities != null)
            {
                // Same backwards removal as for DBObjectInfo; only items whose ID is in
                // allowedEntityIDs are kept.
                for (int i = entities.Count - 1; i >= 0; i--)
                {
                    var item = entities[i];
                    if (!allowedEntityIDs.Contains(item.ID)) entities.RemoveAt(i);
                }
            }
        }

        public static void NotImplemeted()
        {
            // Shown modal to the main form from configuration, not to this window.
            MessageBox.Show(Config.Cfg.MainForm, "Sorry, this feature is not implemented yet.");
        }

        private static void NotImplementedOrSupported()
        {
            Utilities.ShowError("Not Supported", "This functionality is not supported or not implemented for this database type.");
        }

        /// <summary>
        /// populate SPUs.  Returns true if they were populated, false if not.
        /// </summary>
        private bool PopulateSPUs(TreeNode spasNode)
        {
            // Stays false if spasNode is null, or if the SPA list could not be obtained from
            // either source. It can still be true when a later step throws, because the SPA nodes
            // were already built.
            var result = false;

            if (spasNode != null)
            {
                // The wait cursor is reset in the finally block, so it is restored on both success
                // and error.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    Netezza.HWComponents hwInfo = null;
                    try
                    {
                        // Hardware info is optional. If it fails, the failure is logged and the
                        // tree is built from the SQL results alone, without roles, states, disk
                        // usage or enclosures.
                        hwInfo = Netezza.NetezzaServerInfo.GetHWComponents(connectionString, Version);
                    }
                    catch (Exception err)
                    {
                        Utilities.Log.error(err);
                        hwInfo = null;
                    }

                    using (var dp = Utilities.CreateDataProvider(connectionString, Utilities.Log))
                    {
                        var locSPATable = new Dictionary<int, TreeNode>();
                        var locSPUTable = new Dictionary<int, TreeNode>();

                        IDataReader reader = null;

                        // rackIDs being non-null is what lets a failed SPA query be tolerated
                        // below.
                        var rackIDs = (hwInfo == null) ? null : hwInfo.Racks;

                        try
                        {
                            reader = dp.ExecuteReader(Netezza.NetezzaServerInfo.GetObtainSPAsSQL(Version), CommandType.Text);
                        }
                        catch (Exception)
                        {
                            // Swallow the SPA query failure only when rack data is available, so
                            // the tree can still be built from rack data in the else branch.
                            // Without rack data the error goes to the outer catch, which logs it,
                            // shows it and leaves the result false.
                            if (rackIDs == null) throw;
                        }

                        if (reader != null)
                        {
                            using (reader)
                            {
                                result = true;
                                // Existing children are cleared only once a data source has
                                // produced data. If both the query and the rack data are
                                // unavailable, the previous tree stays as it was.
                                spasNode.Nodes.Clear();

                                while (reader.Read())
                                {
                                    var spaID = reader.GetInt16(0);
                                    var spaHWID = Nordemex.MPP.Common.DatabaseUtils.GetInt(reader, 1);
                                    var node = string.Format("SPA ID {0} (failed SPUs {1}, spare SPUs {2})", reader.GetValue(0), reader.GetValue(11), reader.GetValue(10));

                                    if (hwInfo != null)
                                    {
                                        var component = hwInfo.GetComponentByID(Netezza.HWComponents.HardwareType.SPA, spaHWID);
                                        if (component != null)
                                        {
                                            node = string.Format("{0} - {1}", node, component.RoleText);
                                        }
                                    }

                                    var n = new TreeNode(node);
                                    // Failed count (column 11) is checked before spare count
                                    // (column 10), so a SPA with both shows red. A SPA with
                                    // neither keeps the default colour.
                                    if (Convert.ToInt32(reader.GetValue(11)) > 0)
                                    {
                                        n.ForeColor = Color.Red;
                                    }
                                    else if (Convert.ToInt32(reader.GetValue(10)) > 0)
                                    {
                                        n.ForeColor = Color.Green;
                                    }

                                    locSPATable[spaID] = n;
                                    // Each SPA node goes into two maps. locSPATable is keyed by
                                    // SPA ID and places SPUs under their SPA. locSPUTable is keyed
                                    // by hardware ID and drives the disk-enclosure pass, which
                                    // asks for enclosures by parent hardware ID. Both must be
                                    // filled for every SPA node, or its SPUs or its enclosures end
                                    // up elsewhere or are missing.
                                    locSPUTable[spaHWID] = n;

                                    n.Tag = new NodeTag(NodeKind.SPA);
                                    n.ImageIndex = 0;
                                    n.SelectedImageIndex = n.ImageIndex;
                                    spasNode.Nodes.Add(n);

                                    // Start at 1 because column 0, the SPA ID, is already in the
                                    // node text. Values that render as the text "NULL" get no
                                    // child node.
                                    for (int i = 1; i < reader.FieldCount; i++)
                                    {
                                        var itemValue = DatabaseUtils.GetValueFromReader(reader, i, string.Empty).ToString();
                                        if (itemValue != "NULL")
                                        {
                                            TreeNode itemNode = new TreeNode(string.Format("{0}: {1}", reader.GetName(i), itemValue));
                                            itemNode.Tag = new NodeTag(NodeKind.SPAColumn);
                                            itemNode.ImageIndex = 10;
                                            itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                            n.Nodes.Add(itemNode);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (rackIDs != null)
                            {
                                result = true;
                                spasNode.Nodes.Clear();

                                foreach (var comp in rackIDs)
                                {
                                    var spas = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.SPA, comp.ID);
                                    foreach (var spa in spas)
                                    {
                                        var node = string.Format("SPA ID {0} - {1}", spa.Position, spa.RoleText);

                                        var n = new TreeNode(node);

                                        locSPATable[spa.Position] = n;
                                        // The rack path fills the same two maps, using Position
                                        // for the SPA ID and the component ID for the hardware
                                        // key, so the SPU and enclosure passes below work
                                        // whichever path built the SPA nodes.
                                        locSPUTable[spa.ID] = n;

                                        n.Tag = new NodeTag(NodeKind.SPA);
                                        n.ImageIndex = 0;
                                        n.SelectedImageIndex = n.ImageIndex;
                                        spasNode.Nodes.Add(n);

                                        TreeNode itemNode = new TreeNode(string.Format("Rack #: {0}", spa.RackID));
                                        itemNode.Tag = new NodeTag(NodeKind.SPAColumn);
                                        itemNode.ImageIndex = 10;
                                        itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                        n.Nodes.Add(itemNode);
                                    }
                                }
                            }
                        }

                        Dictionary<int, Netezza.HWComponents.DataSlicesInfo> dataSlices = null;

                        // This runs even when the SPA query failed and the rack path was used. A
                        // failure here is not caught locally and goes to the outer handler,
                        // leaving SPA nodes already added in place.
                        using (reader = dp.ExecuteReader(Netezza.NetezzaServerInfo.GetObtainSPUsSQL(Version), CommandType.Text))
                        {
                            while (reader.Read())
                            {
                                var spaID = reader.GetInt16(0);
                                // A SPU whose SPA ID has no node goes directly under the SPAs root
                                // node, so it still shows.
                                var spaNode = locSPATable.ContainsKey(spaID) ? locSPATable[spaID] : spasNode;
                                var spuHWID = Nordemex.MPP.Common.DatabaseUtils.GetInt(reader, 1);
                                var node = string.Empty;

                                if (hwInfo != null)
                                {
                                    var component = hwInfo.GetComponentByID(Netezza.HWComponents.HardwareType.SPU, spuHWID);
                                    if (component != null)
                                    {
                                        var spuInfo = string.Format("SPU {2} {0} (ID {1})", reader.GetValue(2), spuHWID, reader.GetName(2));
                                        var diskInfo = string.Empty;
                                        if (component.DiskSizeMB > 0)
                                        {
                                            // Guarded by DiskSizeMB > 0 so the percentage never
                                            // divides by zero. For example, DiskUsedMB 512000 and
                                            // DiskSizeMB 1048576 give "(500 out of 1,024 GB used,
                                            // 48.83%)".
                                            diskInfo = string.Format(" ({0} out of {1} GB used, {2}%)", (component.DiskUsedMB / 1024).ToString("N0"), (component.DiskSizeMB / 1024).ToString("N0"), (100d * component.DiskUsedMB / component.DiskSizeMB).ToString("N2"));
                                        }
                                        node = string.Format("{0} - {1}, {2}{3}", spuInfo, component.RoleText, component.StateText, diskInfo);
                                    }
                                    else
                                    {
                                        // supply data slices information from the early SQL calls, if spu HW information is not available
                                        if (dataSlices == null)
                                        {
                                            dataSlices = Netezza.NetezzaServerInfo.GetDataSlices(dp, Version);
                                        }

                                        if (dataSlices != null)
                                        {
                                            Netezza.HWComponents.DataSlicesInfo item = null;
                                            // SPUs whose hardware ID is not in the data-slice map
                                            // keep an empty label and fall through to the plain
                                            // label below.
                                            dataSlices.TryGetValue(spuHWID, out item);

                                            if (item != null)
                                            {
                                                node = string.Format("SPU {2} {0} (ID {1}) ({3} out of {4} GB used, {5}%)", reader.GetValue(2), spuHWID, reader.GetName(2), (item.DiskUsedMB / 1024).ToString("N0"), (item.DiskSizeMB / 1024).ToString("N0"), (100d * item.DiskUsedMB / item.DiskSizeMB).ToString("N2"));
                                            }
                                        }
                                    }
                                }

                                // This plain label is used when there is no hardware info at all,
                                // or when neither the hardware component nor a data slice matched.
                                if (node.Length == 0) node = string.Format("SPU {2} {0} (ID {1})", reader.GetValue(2), spuHWID, reader.GetName(2));

                                var n = new TreeNode(node);

                                // The state in column 4 is compared case-insensitively. States
                                // other than failed and spare keep the default colour.
                                switch (Convert.ToString(reader.GetValue(4)).ToLower())
                                {
                                    case "failed":
                                        n.ForeColor = Color.Red;
                                        break;
                                    case "spare":
                                        n.ForeColor = Color.Green;
                                        break;
                                }

                                n.Tag = new NodeTag(NodeKind.SPU);
                                n.ImageIndex = 0;
                                n.SelectedImageIndex = n.ImageIndex;
                                spaNode.Nodes.Add(n);

                                // Start at 2 to skip column 0, the SPA ID that places the node,
                                // and column 1, the hardware ID already in the label.
                                for (int i = 2; i < reader.FieldCount; i++)
                                {
                                    var itemValue = DatabaseUtils.GetValueFromReader(reader, i, string.Empty).ToString();
                                    if (itemValue != "NULL")
                                    {
                                        TreeNode itemNode = new TreeNode(string.Format("{0}: {1}", reader.GetName(i), itemValue));
                                        itemNode.Tag = new NodeTag(NodeKind.SPUColumn);
                                        itemNode.ImageIndex = 10;
                                        itemNode.SelectedImageIndex = itemNode.ImageIndex;
                                        n.Nodes.Add(itemNode);
                                    }
                                }
                            }
                        }

                        // Enclosures, disks, fans and power supplies exist only in hardware info.
                        // Each enclosure is attached under the SPA node found by the hardware ID
                        // it was requested with.
                        if (hwInfo != null)
                        {
                            foreach (var spaIID in locSPUTable.Keys)
                            {
                                var diskEnclosures = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.DiskEnclosure, spaIID);

                                if (diskEnclosures != null)
                                {
                                    var n = locSPUTable[spaIID];
                                    foreach (var disk in diskEnclosures)
                                    {
                                        var diskInfo = string.Format("Disk Enclosure {0} (ID {1}) - {2}, {3}", disk.Position, disk.ID, disk.RoleText, disk.StateText);

                                        var n2 = new TreeNode(diskInfo);
                                        n2.Tag = new NodeTag(NodeKind.DiskEnclosure);
                                        n2.ImageIndex = 0;
                                        n2.SelectedImageIndex = n2.ImageIndex;
                                        n.Nodes.Add(n2);

                                        // Disks, fans and power supplies are all requested by
                                        // enclosure ID, so each hangs under its own enclosure
                                        // node.
                                        var d = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.Disk, disk.ID);
                                        foreach (var i in d)
                                        {
                                            var itemInfo = string.Format("Disk {0} (ID {1}) - {2}, {3}", i.Position, i.ID, i.RoleText, i.StateText);

                                            var n3 = new TreeNode(itemInfo);
                                            n3.Tag = new NodeTag(NodeKind.DiskEnclosureDisk);
                                            n3.ImageIndex = 0;
                                            n3.SelectedImageIndex = n3.ImageIndex;
                                            n2.Nodes.Add(n3);

                                            var n4 = new TreeNode(string.Format("Serial #: {0}", i.SerialNumber));
                                            n4.Tag = new NodeTag(NodeKind.DiskEnclosureDiskDetailInfo);
                                            n4.ImageIndex = 10;
                                            n4.SelectedImageIndex = n4.ImageIndex;
                                            n3.Nodes.Add(n4);

                                            n4 = new TreeNode(string.Format("Model: {0}", i.DiskModel));
                                            n4.Tag = new NodeTag(NodeKind.DiskEnclosureDiskDetailInfo);
                                            n4.ImageIndex = 10;
                                            n4.SelectedImageIndex = n4.ImageIndex;
                                            n3.Nodes.Add(n4);
                                        }

                                        var fans = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.Fan, disk.ID);
                                        foreach (var i in fans)
                                        {
                                            var itemInfo = string.Format("Fan {0} (ID {1}) - {2}, {3}", i.Position, i.ID, i.RoleText, i.StateText);

                                            var n3 = new TreeNode(itemInfo);
                                            n3.Tag = new NodeTag(NodeKind.DiskEnclosureFan);
                                            n3.ImageIndex = 10;
                                            n3.SelectedImageIndex = n3.ImageIndex;
                                            n2.Nodes.Add(n3);
                                        }

                                        var powerSupplies = hwInfo.GetComponents(Netezza.HWComponents.HardwareType.PowerSupply, disk.ID);
                                        foreach (var i in powerSupplies)
                                        {
                                            var itemInfo = string.Format("Power Supply {0} (ID {1}) - {2}, {3}", i.Position, i.ID, i.RoleText, i.StateText);

                                            var n3 = new TreeNode(itemInfo);
                                            n3.Tag = new NodeTag(NodeKind.DiskEnclosurePower);
                                            n3.ImageIndex = 10;
                                            n3.SelectedImageIndex = n3.ImageIndex;
                                            n2.Nodes.Add(n3);
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                    // Every failure not handled above ends here. It is logged and shown, and never
                    // rethrown to the caller.
                    MessageBox.Show(MdiParent, err.Message, "Error reading SPA list", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }

            return result;
        }
    }
}
