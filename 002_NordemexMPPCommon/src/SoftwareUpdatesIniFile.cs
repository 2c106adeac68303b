/*
 * Reads an update configuration INI in which the "Update Packs for Versions" section maps each
 * program version to the name of another section that describes the update.
 * GetUpdatePackInfoForVersion follows that mapping and wraps the target section's key/value pairs
 * in a SoftwareUpdateEntry, whose properties read single settings on demand. Section names, keys
 * and versions are all matched ignoring case. For example, the line "2.1=Pack7" together with a
 * section [Pack7] holding URL and Description gives an entry for version "2.1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Nordemex.MPP.Common
{
    public class SoftwareUpdatesIniFile : IniFile
    {
        public class SoftwareUpdateEntry
        {
            public string ForVersion { get; private set; }
            public string UpdateName { get; private set; }
            private Dictionary<string, string> Values { get; set; }

            public SoftwareUpdateEntry(string forVersion, string updateName, Dictionary<string, string> values)
            {
                this.ForVersion = forVersion;
                this.UpdateName = updateName;
                this.Values = values;
            }

            /// <summary>
            /// Returns the value of the first key that matches name ignoring case, or empty when
            /// there is none or Values is null. Any "$NEWLINE$" marker, in any letter case, becomes
            /// Environment.NewLine, so one INI line can hold multi-line text.
            /// </summary>
            private string TryGetValue(string name)
            {
                var result = string.Empty;
                if (null != Values)
                    foreach (var value in Values.Keys.Where(key => string.Compare(key, name, true) == 0).Select(key => Values[key]))
                    {
                        result = value;
                        break;
                    }

                if (!string.IsNullOrEmpty(result))
                    result = Regex.Replace(result, Regex.Escape("$NEWLINE$"), Environment.NewLine, RegexOptions.IgnoreCase);

                return result;
            }

            public string URL { get { return TryGetValue("URL"); } }
            public string Description { get { return TryGetValue("Description"); } }
            /// <summary>
            /// Reboot passes false and Silent passes true as the default to StrToBool.
            /// </summary>
            public bool Reboot { get { return StringUtils.StrToBool(TryGetValue("Reboot"), false); } }
            public bool Silent { get { return StringUtils.StrToBool(TryGetValue("Silent"), true); } }
            public string Parameters { get { return TryGetValue("Parameters"); } }
        }

        public SoftwareUpdatesIniFile(string fileName)
            : base(fileName)
        {
        }

        public Dictionary<string, string> UpdatePacks
        {
            // Returns the first section whose name matches ignoring case, or null when the file
            // has no such section.
            get { foreach (var section in Keys.Where(key => String.Compare(key, "Update Packs for Versions", true) == 0).Select(key => this[key])) return section; return null; }
        }

        /// <summary>
        /// Gets the update pack entry whose version matches the version specified (case-insensitive) in the configuration INI file.
        /// Returns null if no applicable update entries were found in the INI file.
        /// </summary>
        public SoftwareUpdateEntry GetUpdatePackInfoForVersion(string version)
        {
            SoftwareUpdateEntry result = null;

            var updatePacks = UpdatePacks;
            if (null != updatePacks && updatePacks.Count > 0)
            {
                Utilities.Log.trace("There are {0} versions in INI", updatePacks.Count);
                // The version is matched against the mapping keys ignoring case; the entry's
                // ForVersion keeps the caller's spelling, not the key's.
                var versionForEntry = updatePacks.Keys.FirstOrDefault(k => string.Compare(k, version, true) == 0);
                Utilities.Log.trace("Version entry is {0}", versionForEntry);
                if (!string.IsNullOrEmpty(versionForEntry))
                {
                    var updatePackName = updatePacks[versionForEntry];
                    Utilities.Log.trace("update pack name: {0}", updatePackName);
                    if (!string.IsNullOrEmpty(updatePackName))
                    {
                        Dictionary<string, string> updateValues = null;
                        // The pack name is looked up as a section of the base file; when that
                        // section is missing, the result stays null.
                        if (TryGetValue(updatePackName, out updateValues) && null != updateValues)
                        {
                            Utilities.Log.trace("update section: {0}", (object)updateValues);
                            result = new SoftwareUpdateEntry(version, updatePackName, updateValues);
                            Utilities.Log.trace("INI content follows:");
                            // Writes the whole file to the trace log; a read failure is logged and
                            // does not change the returned entry.
                            try
                            {
                                Utilities.Log.trace("INI content follows:");
                                Utilities.Log.trace(System.IO.File.ReadAllText(FileName));
                            }
                            catch (Exception x)
                            {
                                Utilities.Log.error(x);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
