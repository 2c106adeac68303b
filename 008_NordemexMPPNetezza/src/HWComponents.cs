/*
 * Stores hardware components in separate lists, one for each HardwareType, looks them up by parent
 * or ID, and exports them all to XML. Add, GetComponents and GetComponentByID all find their list
 * through GetListByType, so a lookup must pass the same type the component had when it was added.
 * Enum values that have no case of their own, including Unknown and any undefined number, share
 * the unknown list. SaveToXml writes the lists in a fixed order, and each component's data slices
 * are nested under it. A component's disk size and used space are recomputed on every read by
 * summing its data slices.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Netezza
{
    /// <summary>
    /// NPS hardware components
    /// </summary>
    public class HWComponents
    {
        /// <summary>
        /// Holds one data slice: its slice ID, its hardware ID, and its total and used disk space
        /// in megabytes.
        /// </summary>
        public class DataSliceInfo
        {
            public int DSID { get; set; }
            public int HWID { get; set; }
            public long DiskSizeMB { get; set; }
            public long DiskUsedMB { get; set; }

            public DataSliceInfo(int dsID, int hwID, long diskSizeMB, long diskUsedMB)
            {
                DSID = dsID;
                HWID = hwID;
                DiskSizeMB = diskSizeMB;
                DiskUsedMB = diskUsedMB;
            }
        }

        /// <summary>
        /// A list of data slices whose totals are recomputed on every read, so they always match
        /// the slices currently in the list.
        /// </summary>
        public class DataSlicesInfo : List<DataSliceInfo>
        {
            /// <summary>
            /// Adds up every slice's size and returns 0 for an empty list; for example, slices of
            /// 1000 MB and 500 MB give 1500.
            /// </summary>
            public long DiskSizeMB
            {
                get
                {
                    long result = 0;
                    foreach (DataSliceInfo info in this)
                    {
                        result += info.DiskSizeMB;
                    }
                    return result;
                }
            }

            /// <summary>
            /// Sums the slices' used space the same way as DiskSizeMB and returns 0 for an empty
            /// list.
            /// </summary>
            public long DiskUsedMB
            {
                get
                {
                    long result = 0;
                    foreach (DataSliceInfo info in this)
                    {
                        result += info.DiskUsedMB;
                    }
                    return result;
                }
            }
        }

        /// <summary>
        /// HW element type.
        /// </summary>
        public class HWComponent
        {

            /// <summary>
            /// Primary key (hwid)
            /// </summary>
            public int ID { get; set; }

            /// <summary>
            /// Parent ID (parent hwid)
            /// </summary>
            public int ParentID { get; set; }

            /// <summary>
            /// Type of HW component (hwtype)
            /// </summary>
            public HardwareType Type { get; set; }

            /// <summary>
            /// Type of HW component as text (hwtype)
            /// </summary>
            public string TypeText { get; set; }

            /// <summary>
            /// State of componenet as int (state)
            /// </summary>
            public int State { get; set; }

            /// <summary>
            /// State of componenet as text(state)
            /// </summary>
            public string StateText { get; set; }

            /// <summary>
            /// Role of componenet as int (role)
            /// </summary>
            public int Role { get; set; }

            /// <summary>
            /// Role of componenet as text (role)
            /// </summary>
            public string RoleText { get; set; }

            /// <summary>
            /// SPA number related to component (spaid)
            /// </summary>
            public int SPAID { get; set; }

            /// <summary>
            /// Position of component inside rack (position)
            /// </summary>
            public int Position { get; set; }

            /// <summary>
            /// Rack number where component located (rackid)
            /// </summary>
            public int RackID { get; set; }

            /// <summary>
            /// Rack position (rackposition)
            /// </summary>
            public int RackPosition { get; set; }

            /// <summary>
            /// Serial number
            /// </summary>
            public string SerialNumber { get; set; }

            /// <summary>
            /// Disk model
            /// </summary>
            public string DiskModel { get; set; }

            /// <summary>
            /// Data slices of the component
            /// </summary>
            public DataSlicesInfo DataSlices { get; set; }

            /// <summary>
            /// Stores every argument unchanged. dataSlices may be null, and the disk properties
            /// then report 0.
            /// </summary>
            public HWComponent(int id, int parentID, HardwareType type, string typeText,
                               int state, string stateText, int role, string roleText,
                               int spaID, int position, int rackID, int rackPosition,
                               string serialNumber, string diskModel, DataSlicesInfo dataSlices)
            {
                ID = id;
                ParentID = parentID;
                Type = type;
                TypeText = typeText;
                State = state;
                StateText = stateText;
                Role = role;
                RoleText = roleText;
                SPAID = spaID;
                Position = position;
                RackID = rackID;
                RackPosition = rackPosition;
                SerialNumber = serialNumber;
                DiskModel = diskModel;
                DataSlices = dataSlices;
            }

            /// <summary>
            /// Returns 0 when DataSlices is null or empty, so callers don't need a null check
            /// before asking for a component's disk size.
            /// </summary>
            public long DiskSizeMB
            {
                get
                {
                    if (DataSlices == null || DataSlices.Count == 0)
                    {
                        return 0;
                    }

                    return DataSlices.DiskSizeMB;
                }
            }

            /// <summary>
            /// Follows the same null and empty rule as DiskSizeMB, but sums the used space instead.
            /// </summary>
            public long DiskUsedMB
            {
                get
                {
                    if (DataSlices == null || DataSlices.Count == 0)
                    {
                        return 0;
                    }
                    return DataSlices.DiskUsedMB;
                }
            }
        }

        /// <summary>
        /// Hardware element types
        /// </summary>
        public enum HardwareType
        {
            /// <summary>
            /// The numbers 4, 7 and 8 have no member; a component whose Type is cast from one of
            /// them falls into the unknown list.
            /// </summary>
            Unknown = 0,
            Rack = 1,
            SPA = 2,
            SPU = 3,
            DiskEnclosure = 5,
            Disk = 6,
            Fan = 9,
            PowerSupply = 10
        }

        /// <summary>
        /// Each component goes into exactly one of these lists, chosen by its Type at the moment
        /// Add is called.
        /// </summary>
        private List<HWComponent> racks = new List<HWComponent>();
        private List<HWComponent> spas = new List<HWComponent>();
        private List<HWComponent> spus = new List<HWComponent>();
        private List<HWComponent> diskEnclosures = new List<HWComponent>();
        private List<HWComponent> disks = new List<HWComponent>();
        private List<HWComponent> fans = new List<HWComponent>();
        private List<HWComponent> powerSupplies = new List<HWComponent>();
        /// <summary>
        /// Collects components of type Unknown and of any type value that GetListByType has no case
        /// for.
        /// </summary>
        private List<HWComponent> unknown = new List<HWComponent>();

        /// <summary>
        /// Returns the live backing list, not a copy, so Add and the lookups below all work on the
        /// same stored data.
        /// </summary>
        private List<HWComponent> GetListByType(HardwareType type)
        {
            switch (type)
            {
                case HardwareType.Rack:
                    return racks;
                case HardwareType.SPA:
                    return spas;
                case HardwareType.SPU:
                    return spus;
                case HardwareType.DiskEnclosure:
                    return diskEnclosures;
                case HardwareType.Disk:
                    return disks;
                case HardwareType.Fan:
                    return fans;
                case HardwareType.PowerSupply:
                    return powerSupplies;
                default:
                    return unknown;
            }

        }

        /// <summary>
        /// The list is fixed when Add is called: if Type changes later, the component stays in its
        /// old list and lookups under the new type miss it. A null component throws when Type is
        /// read.
        /// </summary>
        public void Add(HWComponent component)
        {
            GetListByType(component.Type).Add(component);
        }

        /// <summary>
        /// Returns the internal list itself, so any change a caller makes to it changes this
        /// object's racks.
        /// </summary>
        public List<HWComponent> Racks
        {
            get
            {
                return racks;
            }
        }

        /// <summary>
        /// Builds a new list of the components of the given type whose ParentID equals parentID, in
        /// the order they were added. For example, GetComponents(HardwareType.SPA, 1) returns the
        /// SPAs whose parent ID is 1. The result is empty when nothing matches.
        /// </summary>
        public List<HWComponent> GetComponents(HardwareType type, int parentID)
        {
            List<HWComponent> result = new List<HWComponent>();

            List<HWComponent> list = GetListByType(type);
            foreach (HWComponent comp in list)
            {
                if (comp.ParentID == parentID)
                {
                    result.Add(comp);
                }
            }

            return result;
        }

        /// <summary>
        /// Searches only the list for the given type, from the start, and returns the first
        /// component with a matching ID. Duplicate IDs resolve to the one added first. It returns
        /// null when there is no match, including when the ID exists only under a different type.
        /// </summary>
        public HWComponent GetComponentByID(HardwareType type, int id)
        {
            List<HWComponent> list = GetListByType(type);
            foreach(HWComponent comp in list)
            {
                if(comp.ID == id)
                {
                    return comp;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds the whole document in memory with the root hwinfo and a single hwelements child,
        /// then writes it to writer in one Save call.
        /// </summary>
        public void SaveToXml(TextWriter writer)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("hwinfo");
            doc.AppendChild(root);
            XmlNode elementsNode = XMLUtils.AddNode(doc, root, "hwelements", string.Empty, false);

            // The order of these calls sets the output order, grouped by type: racks, SPAs, SPUs,
            // enclosures, disks, fans, power supplies, then unknown.
            SaveHWComponentToXml(doc, elementsNode, this.racks);
            SaveHWComponentToXml(doc, elementsNode, this.spas);
            SaveHWComponentToXml(doc, elementsNode, this.spus);
            SaveHWComponentToXml(doc, elementsNode, this.diskEnclosures);
            SaveHWComponentToXml(doc, elementsNode, this.disks);
            SaveHWComponentToXml(doc, elementsNode, this.fans);
            SaveHWComponentToXml(doc, elementsNode, this.powerSupplies);
            SaveHWComponentToXml(doc, elementsNode, this.unknown);

            doc.Save(writer);
        }

        /// <summary>
        /// Adds one element node per component under parent, with the number fields turned into
        /// text by ToString. A null or empty list adds nothing.
        /// </summary>
        private static void SaveHWComponentToXml(XmlDocument document, XmlNode parent, List<HWComponent> list)
        {
            if (list != null && list.Count > 0)
            {
                foreach (HWComponent comp in list)
                {
                    XmlNode node = XMLUtils.AddNode(document, parent, "element", string.Empty, false);
                    XMLUtils.AddNode(document, node, "id", comp.ID.ToString(), false);
                    XMLUtils.AddNode(document, node, "parentid", comp.ParentID.ToString(), false);
                    // Writes the enum member name, such as "DiskEnclosure", rather than its
                    // number; an undefined type value comes out as its digits.
                    XMLUtils.AddNode(document, node, "type", comp.Type.ToString(), false);
                    XMLUtils.AddNode(document, node, "typetext", comp.TypeText, true);
                    XMLUtils.AddNode(document, node, "state", comp.State.ToString(), true);
                    XMLUtils.AddNode(document, node, "statetext", comp.StateText, true);
                    XMLUtils.AddNode(document, node, "role", comp.Role.ToString(), true);
                    XMLUtils.AddNode(document, node, "roletext", comp.RoleText, true);
                    XMLUtils.AddNode(document, node, "spaid", comp.SPAID.ToString(), true);
                    XMLUtils.AddNode(document, node, "position", comp.Position.ToString(), true);
                    XMLUtils.AddNode(document, node, "rackid", comp.RackID.ToString(), true);
                    XMLUtils.AddNode(document, node, "rackposition", comp.RackPosition.ToString(), true);
                    XMLUtils.AddNode(document, node, "serialnumber", comp.SerialNumber, true);
                    XMLUtils.AddNode(document, node, "diskmodel", comp.DiskModel, true);
                    // The dataslices wrapper is written only when there is at least one slice, so
                    // components without slices have no empty node.
                    if (comp.DataSlices != null && comp.DataSlices.Count > 0)
                    {
                        XmlNode dsNode = XMLUtils.AddNode(document, node, "dataslices", string.Empty, false);
                        foreach (DataSliceInfo ds in comp.DataSlices)
                        {
                            XmlNode dsdsNode = XMLUtils.AddNode(document, dsNode, "dataslice", string.Empty, false);
                            XMLUtils.AddNode(document, dsdsNode, "dsid", ds.DSID.ToString(), true);
                            XMLUtils.AddNode(document, dsdsNode, "hwid", ds.HWID.ToString(), true);
                            XMLUtils.AddNode(document, dsdsNode, "disksizemb", ds.DiskSizeMB.ToString(), true);
                            XMLUtils.AddNode(document, dsdsNode, "discusedmb", ds.DiskUsedMB.ToString(), true);
                        }
                    }
                }
            }
        }
    }
}
