/*
 * Keeps most-recently-used lists of strings: new or reused entries move to the front, and the
 * oldest drop off once Capacity is exceeded. MRUFileList adds persistence as registry values named
 * "0" to "99" and can check on load that local files still exist. MRUProtectedList switches that
 * storage to encrypted binary values. MailServerConfigs stores mail server settings as their
 * string form in such an encrypted list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using static Nordemex.MPP.Common.Utilities;
using System.Security.Cryptography;

namespace Nordemex.MPP.Common
{
    #region ---------- MRUList ----------
    /// <summary>
    /// Defaults to 50 entries compared case-sensitively. Add raises Changed when the order or the
    /// contents change.
    /// </summary>
    public class MRUList
    {
        public MRUList()
        {
            this.Capacity = 50;
            this.CaseSensitive = true;
        }

        #region Events
        public event EventHandler Changed;
        #endregion

        #region Utils
        protected List<string> files = new List<string>();

        public string[] ToArray()
        {
            return this.files.ToArray();
        }
        #endregion

        #region Capacity
        public int Capacity { get; set; }
        #endregion

        #region Case sensitive
        public bool CaseSensitive { get; set; }
        #endregion

        #region Count
        public int Count
        {
            get
            {
                return this.files.Count;
            }
        }
        #endregion

        #region Item
        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public virtual string this[int index]
        {
            get
            {
                if (index >= 0 && index < this.Count)
                    return this.files[index];
                return null;
            }
        }
        #endregion

        #region IndexOf
        /// <summary>
        /// Linear search that honours CaseSensitive; returns -1 when not found.
        /// </summary>
        public virtual int IndexOf(string fileName)
        {
            int result = 0;
            foreach (string f in this.files)
            {
                if (string.Compare(f, fileName, !this.CaseSensitive) == 0)
                    return result;
                result++;
            }

            return -1;
        }
        #endregion

        #region Add
        /// <summary>
        /// Empty input is ignored. An entry already at the front causes no change and no event. An
        /// entry found further down moves to the front, stored with the new spelling when case is
        /// ignored. A new entry goes to the front, and if that exceeds Capacity the last entry is
        /// dropped: with Capacity 10 and 10 entries, adding "x" puts "x" first and removes the
        /// former tenth.
        /// </summary>
        public virtual void Add(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                int idx = this.IndexOf(fileName);
                if (idx > -1)
                {
                    if (idx > 0)
                    {
                        this.files.RemoveAt(idx);
                        this.files.Insert(0, fileName);

                        if (Changed != null)
                            Changed(this, EventArgs.Empty);
                    }
                }
                else
                {
                    this.files.Insert(0, fileName);
                    if (this.files.Count > this.Capacity)
                        this.files.RemoveAt(this.files.Count - 1);

                    if (Changed != null)
                        Changed(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Replace
        /// <summary>
        /// Removing oldEntry raises no event by itself; any event comes from Add. If newEntry is
        /// already present, it is moved to the front rather than added twice.
        /// </summary>
        public void Replace(string oldEntry, string newEntry)
        {
            int i = this.IndexOf(oldEntry);
            if (i > -1)
                this.files.RemoveAt(i);
            this.Add(newEntry);
        }
        #endregion
    }
    #endregion

    #region ---------- MRUFileList ----------
    /// <summary>
    /// Defaults to 10 entries compared ignoring case.
    /// </summary>
    public class MRUFileList : MRUList
    {
        public MRUFileList(bool checkFileExists)
            : base()
        {
            this.Capacity = 10;
            this.CaseSensitive = false;
            this.RegLocation = string.Empty;
            this.checkFileExists = checkFileExists;

            this.Encrypted = false;
        }

        public string RegLocation { get; set; }
        public bool Encrypted { get; protected set; }

        /// <summary>
        /// Appends rather than clears. Reads values "0" through "99" in order and skips empty and
        /// duplicate values; Capacity is not applied and Changed is not raised. An encrypted list
        /// reads only byte-array values.
        /// </summary>
        public void Read(RegistryKey key)
        {
            for (int i = 0; i < 100; i++)
            {
                string value = string.Empty;
                if (this.Encrypted)
                {
                    object o = key.GetValue(i.ToString(), null);
                    if (o != null && o is byte[])
                    {
                        byte[] data = o as byte[];
                        value = ConnectionsConfig.Unprotect(data, string.Empty);
                    }
                }
                else
                    value = StringUtils.Coalesce(key.GetValue(i.ToString(), string.Empty), string.Empty).ToString();

                if (!string.IsNullOrEmpty(value) && this.IndexOf(value) < 0)
                {
                    // The file check happens only when checkFileExists is set and the value starts
                    // with a letter, like a drive path; other values are kept unchecked.
                    bool check = true;
                    //skip network paths
                    if (this.checkFileExists && char.IsLetter(value, 0))
                        check = FileUtils.FileExists(value);

                    if (check)
                        this.files.Add(value);
                }
            }
        }

        /// <summary>
        /// Writes the entries as values "0" to Count-1, as UTF-8 bytes protected with DPAPI for the
        /// current user when Encrypted. It then deletes values Count through 99, ignoring ones
        /// already absent. Example: 3 entries write "0", "1" and "2" and remove "3" to "99".
        /// </summary>
        public void Write(RegistryKey key)
        {
            int i = 0;
            for (i = 0; i < this.Count; i++)
            {
                if (this.Encrypted)
                {
                    byte[] data = Encoding.UTF8.GetBytes(this[i]);
                    data = ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser);
                    key.SetValue(i.ToString(), data, RegistryValueKind.Binary);
                }
                else
                    key.SetValue(i.ToString(), this[i]);
            }

            for (int j = i; j < 100; j++)
                key.DeleteValue(j.ToString(), false);
        }

        /// <summary>
        /// Set only by the constructor. When false, Read keeps entries without checking the file
        /// system.
        /// </summary>
        private bool checkFileExists = true;
    }
    #endregion

    #region ---------- MRUProtectedList --------
    /// <summary>
    /// Encrypted storage with no file-existence checks.
    /// </summary>
    public class MRUProtectedList: MRUFileList
    {
        public MRUProtectedList()
            : base(false)
        {
            this.Encrypted = true;
        }
    }
    #endregion

    #region ---------- MailServerConfigs ----------
    public class MailServerConfigs : MRUProtectedList
    {
        /// <summary>
        /// Returns null for an out-of-range index or an empty entry; otherwise the text is parsed
        /// with MailServerConfig.Parse.
        /// </summary>
        public MailServerConfig GetConfig(int index)
        {
            MailServerConfig result = null;
            string s = this[index];
            if (!string.IsNullOrEmpty(s))
            {
                result = MailServerConfig.Parse(s);
            }
            return result;
        }

        /// <summary>
        /// Null configs are ignored. Others are stored as config.AsString, so the usual ordering
        /// and Capacity rules apply.
        /// </summary>
        public void Add(MailServerConfig config)
        {
            if (config != null)
                base.Add(config.AsString);
        }
    }
    #endregion
}
