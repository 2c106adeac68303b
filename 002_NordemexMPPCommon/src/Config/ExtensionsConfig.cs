/*
 * Loads and saves the lists of extensions kept in the registry. ExtensionsConfig.Read opens a
 * "QAExtensions" subkey under one key and an "Extensions" subkey under another, and hands each one
 * to ExtensionList.Read. That method reads one ExtensionInfo per subkey, merges entries that share
 * title, file and class, and, when not read-only, deletes the duplicate subkeys.
 * ExtensionList.Save renumbers the entries 1, 2, 3… and removes any leftover subkey. Each
 * ExtensionInfo keeps its toolbar settings in a "Toolbar" subkey and records the full registry
 * path it was last read from or written to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;
using static Nordemex.MPP.Common.Utilities;
using System.IO.Compression;
using System.Web.Services;
using System.Windows.Forms.Design;
using System.Data.SqlClient;
using Npgsql;
using MySql.Data.MySqlClient;
using System.Security.Permissions;
using static Nordemex.MPP.Common.SchemaEntities;
using System.Linq;

namespace Nordemex.MPP.Common.Config
{
    #region ---------- ExtensionInfo ---------- 
    /// <summary>
    /// Describes one extension. CompareTo is used for equality checks and, with its ignore flags,
    /// to detect duplicate registry entries.
    /// </summary>
    public class ExtensionInfo : ICloneable, IComparable<ExtensionInfo>
    {
        public string Title { get; set; }
        public string FileName { get; set; }
        public string ClassName { get; set; }
        public bool Enabled { get; set; }
        public ToolStripConfig ToolbarConfig { get; private set; }
        /// <summary>
        /// Only entries with this flag set are written by ExtensionList.Save. It defaults to true
        /// and is not itself stored in the registry.
        /// </summary>
        public bool ConfigInRegistry { get; set; }
        public string RegLocation { get; private set; }

        public ExtensionInfo()
        {
            this.ConfigInRegistry = true;
            this.Title = string.Empty;
            this.FileName = string.Empty;
            this.ClassName = string.Empty;
            this.Enabled = false;
            this.ToolbarConfig = new ToolStripConfig();
            this.RegLocation = string.Empty;
        }

        /// <summary>
        /// The file-name part of FileName, or an empty string when FileName is empty or
        /// Path.GetFileName throws on it.
        /// </summary>
        public string JustFileName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.FileName))
                {
                    try
                    {
                        return Path.GetFileName(this.FileName);
                    }
                    catch { }
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Missing values fall back to defaults. The result is true when there is no "Toolbar"
        /// subkey, and otherwise is whatever ToolbarConfig.Read returns. Any exception is logged
        /// and gives false, and ExtensionList.Read then leaves the entry out.
        /// </summary>
        internal bool Read(RegistryKey key, bool readOnly)
        {
            bool result = false;
            try
            {
                this.Title = BaseConfig.SafeGetRegistryValue(key, "Title", "-- Unnamed --").ToString();
                this.FileName = BaseConfig.SafeGetRegistryValue(key, "FileName", string.Empty).ToString();
                this.ClassName = BaseConfig.SafeGetRegistryValue(key, "ClassName", string.Empty).ToString();
                // The stored value is unboxed straight to int. Only the value 1 means enabled, and
                // a missing value counts as enabled because the default is 1.
                this.Enabled = (int)BaseConfig.SafeGetRegistryValue(key, "Enabled", 1) == 1;
                using (RegistryKey r = key.OpenSubKey("Toolbar", !readOnly))
                {
                    if (r != null)
                        result = this.ToolbarConfig.Read(r);
                    else
                        result = true;
                }
                this.RegLocation = key.Name;
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes Enabled as a DWord of 1 or 0, which is what Read expects. Exceptions are not
        /// caught here.
        /// </summary>
        public void Save(RegistryKey key)
        {
            key.SetValue("Title", this.Title, RegistryValueKind.String);
            key.SetValue("FileName", this.FileName, RegistryValueKind.String);
            key.SetValue("ClassName", this.ClassName, RegistryValueKind.String);
            key.SetValue("Enabled", this.Enabled ? 1 : 0, RegistryValueKind.DWord);
            using (RegistryKey k = key.CreateSubKey("Toolbar"))
                this.ToolbarConfig.Save(k);
            // Updated to the key just written, so after ExtensionList.Save renumbers the subkeys
            // the entry points at its new location.
            this.RegLocation = key.Name;
        }

        #region ICloneable Members

        /// <summary>
        /// The toolbar settings are cloned, so the copy can be edited independently.
        /// </summary>
        public object Clone()
        {
            return new ExtensionInfo
            {
                Title = this.Title,
                FileName = this.FileName,
                ClassName = this.ClassName,
                Enabled = this.Enabled,
                ToolbarConfig = this.ToolbarConfig.Clone(),
                ConfigInRegistry = this.ConfigInRegistry,
                RegLocation = this.RegLocation
            };
        }

        /// <summary>
        /// Copies into an existing object but keeps the target's own ToolbarConfig instance,
        /// filling it through AssignTo.
        /// </summary>
        public void AssignTo(ExtensionInfo target)
        {
            target.Title = this.Title;
            target.FileName = this.FileName;
            target.ClassName = this.ClassName;
            target.Enabled = this.Enabled;
            this.ToolbarConfig.AssignTo(target.ToolbarConfig);
            target.ConfigInRegistry = this.ConfigInRegistry;
            target.RegLocation = this.RegLocation;
        }
        #endregion

        #region IComparable interface
        /// <summary>
        /// Only a result of 0 is meaningful. Title and FileName are compared ignoring case and
        /// ClassName with case; then, unless ignored, Enabled and the toolbar settings are
        /// compared. A difference in Enabled or toolbar returns -1 whichever side differs, and a
        /// null other also returns -1.
        /// </summary>
        public int CompareTo(ExtensionInfo other, bool ignoreEnabled, bool ignoreToolbar)
        {
            int result = 0;

            if (other == null)
                result = -1;

            if (result == 0)
                result = string.Compare(this.Title, other.Title, true);

            if (result == 0)
                result = string.Compare(this.FileName, other.FileName, true);

            if (result == 0)
                result = string.Compare(this.ClassName, other.ClassName, false);

            if (result == 0 && !ignoreEnabled)
                result = this.Enabled != other.Enabled ? -1 : 0;

            if (result == 0 && !ignoreToolbar)
                result = this.ToolbarConfig.Equals(other.ToolbarConfig) ? 0 : -1;

            return result;
        }

        /// <summary>
        /// Full comparison that includes Enabled and the toolbar settings.
        /// </summary>
        public int CompareTo(ExtensionInfo other)
        {
            return this.CompareTo(other, false, false);
        }

        #endregion
    }
    #endregion

    #region ---------- ExtensionList ---------- 
    /// <summary>
    /// Ordered list of extensions; its order decides the subkey numbering used by Save.
    /// </summary>
    public class ExtensionList : List<ExtensionInfo>, ICloneable, IComparable<ExtensionList>
    {
        /// <summary>
        /// Clears the list, then reads each subkey, opened for writing unless readOnly. An entry
        /// whose Read fails is left out. An entry that matches one already loaded (same title, file
        /// and class, ignoring Enabled and toolbar) is not added: the surviving entry becomes
        /// enabled if the duplicate was, and the duplicate's subkey is queued for deletion.
        /// Example: subkeys "1" (disabled) and "2" (enabled) with the same title, file and class
        /// give one enabled entry, and "2" is deleted unless readOnly.
        /// </summary>
        internal void Read(RegistryKey key, bool readOnly)
        {
            this.Clear();

            try
            {
                string[] names = key.GetSubKeyNames();
                if (names != null)
                {
                    List<string> toDelete = new List<string>();

                    RegistryKey regKey;
                    ExtensionInfo info;
                    foreach (string name in names)
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            regKey = key.OpenSubKey(name, !readOnly);
                            try
                            {
                                if (regKey != null)
                                {
                                    //avoid double entries
                                    info = new ExtensionInfo();
                                    if (info.Read(regKey, readOnly))
                                    {
                                        ExtensionInfo e = this.FirstOrDefault(e1 => info.CompareTo(e1, true, true) == 0);
                                        if (e == null)
                                            this.Add(info);
                                        else
                                        {
                                            if (!e.Enabled && info.Enabled)
                                                e.Enabled = true;
                                            toDelete.Add(name);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                if (regKey != null)
                                    regKey.Dispose();
                            }
                        }
                    }

                    // Queued duplicates are deleted only after the scan, and only when not
                    // read-only.
                    if (!readOnly)
                    {
                        foreach (string s in toDelete)
                            Nordemex.MPP.Common.Win32.DeleteRegistryKey(key, s, true);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// Entries with ConfigInRegistry set are written to subkeys named "1", "2", … in list
        /// order; skipped entries do not use up a number. Every other existing subkey is then
        /// deleted. Example: three entries where the middle one is not kept in the registry, over
        /// existing subkeys "1", "2" and "3", write "1" and "2" and delete "3". Errors are logged
        /// and stop the save at the point where they occur.
        /// </summary>
        public void Save(RegistryKey key)
        {
            try
            {
                //cleans up regkeys that no long have mappings
                List<string> values = new List<string>(key.GetSubKeyNames());
                int i = 1;
                RegistryKey regKey;
                string runGuid;
                foreach (ExtensionInfo info in this)
                {
                    if (info.ConfigInRegistry)
                    {
                        runGuid = i.ToString();
                        i++;

                        regKey = key.CreateSubKey(runGuid);
                        try
                        {
                            info.Save(regKey);
                        }
                        finally
                        {
                            if (regKey != null)
                                regKey.Dispose();
                        }

                        if (values.Contains(runGuid))
                            values.Remove(runGuid);
                    }
                }

                foreach (string n in values)
                    Nordemex.MPP.Common.Win32.DeleteRegistryKey(key, n, true);
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Deep copy made through each entry's Clone.
        /// </summary>
        public object Clone()
        {
            ExtensionList result = new ExtensionList();
            foreach (ExtensionInfo item in this)
            {
                result.Add(item.Clone() as ExtensionInfo);
            }
            return result;
        }

        #endregion

        #region IComparable Members

        /// <summary>
        /// Returns 0 only when both lists have the same length and each pair at the same position
        /// compares equal with the full CompareTo. Otherwise it returns -1 or the first nonzero
        /// result from a pair.
        /// </summary>
        public int CompareTo(ExtensionList other)
        {
            int result = 0;

            if (other == null)
                result = -1;

            if (result == 0 && this.Count != other.Count)
                result = -1;

            if (result == 0)
            {
                for (int i = 0; i < this.Count && result == 0; i++)
                    result = this[i].CompareTo(other[i]);
            }

            return result;
        }

        #endregion
    }
    #endregion

    #region ---------- ExtensionsConfig ---------- 
    /// <summary>
    /// Holds the two extension lists. The constructor is internal, so instances are created only
    /// inside this assembly.
    /// </summary>
    public class ExtensionsConfig
    {
        public ExtensionList QAExtensions { get; private set; }
        public ExtensionList GenericExtensions { get; private set; }

        internal ExtensionsConfig()
        {
            this.QAExtensions = new ExtensionList();
            this.GenericExtensions = new ExtensionList();
        }

        /// <summary>
        /// Both lists are cleared before reading, so a null key or a missing subkey leaves that
        /// list empty. readOnly opens the subkeys without write access and, through
        /// ExtensionList.Read, prevents the duplicate cleanup.
        /// </summary>
        internal void Read(RegistryKey qaKey, RegistryKey genericKey, bool readOnly)
        {
            try
            {
                this.QAExtensions.Clear();
                this.GenericExtensions.Clear();

                if (qaKey!=null)
                {
                    using (RegistryKey key = qaKey.OpenSubKey("QAExtensions", !readOnly))
                    {
                        if (key != null)
                            this.QAExtensions.Read(key, readOnly);
                    }
                }

                if (genericKey != null)
                {
                    using (RegistryKey key = genericKey.OpenSubKey("Extensions", !readOnly))
                    {
                        if (key != null)
                            this.GenericExtensions.Read(key, readOnly);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// Creates the subkeys if needed. Exceptions from opening them are not caught here, while
        /// errors inside each list's Save are logged there.
        /// </summary>
        public void Save(RegistryKey qaKey, RegistryKey genericKey)
        {
            using (RegistryKey key = qaKey.CreateSubKey("QAExtensions"))
                this.QAExtensions.Save(key);

            using (RegistryKey key = genericKey.CreateSubKey("Extensions"))
                this.GenericExtensions.Save(key);
        }
    }
    #endregion
    }
