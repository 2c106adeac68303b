/*
 * Holds per-database highlight settings, each stored in a registry subkey named after its DBName.
 * Read rebuilds the list from a key's subkeys, and Save writes the entries back and removes
 * subkeys that no entry uses. Lookup by database name treats an entry's DBName either as a
 * literal, matched ignoring case, or as a regular expression, as decided by IsRegex. It returns
 * the first entry in list order that matches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Security.AccessControl;
using Microsoft.Win32;
using static Nordemex.MPP.Common.SchemaEntities;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Common.Config
{
    public class DBHiliteSettingsList : List<DBHiliteSettings>
    {
        /// <summary>
        /// Clears the list first, then loads one DBHiliteSettings per subkey and drops entries with
        /// an empty DBName. CreateSubKey opens each subkey for writing. An exception is logged and
        /// stops the scan, leaving the entries read so far.
        /// </summary>
        public void Read(RegistryKey key)
        {
            this.Clear();

            try
            {
                string[] names = key.GetSubKeyNames();
                if (names != null)
                {
                    RegistryKey regKey;
                    DBHiliteSettings s;
                    foreach(string name in names)
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            regKey = key.CreateSubKey(name);
                            try
                            {
                                s = new DBHiliteSettings(regKey);
                                if (!string.IsNullOrEmpty(s.DBName))
                                    this.Add(s);
                            }
                            finally
                            {
                                if (regKey != null)
                                    regKey.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// Each entry is written to the subkey named by its DBName, and afterwards any subkey that
        /// no entry wrote to is deleted. Entries with an empty DBName are skipped, so they keep no
        /// subkey from deletion. Errors are only logged, so a failure can leave some subkeys
        /// written and stale ones not yet removed.
        /// </summary>
        public void Save(RegistryKey key)
        {
            try
            {
                //cleans up regkeys that no long have mappings
                List<string> values = new List<string>(key.GetSubKeyNames());
                RegistryKey regKey;
                foreach (DBHiliteSettings s in this)
                {
                    if (!string.IsNullOrEmpty(s.DBName))
                    {
                        regKey = key.CreateSubKey(s.DBName);
                        try
                        {
                            s.Save(regKey);
                        }
                        finally
                        {
                            if (regKey != null)
                                regKey.Dispose();
                        }

                        // Registry names are not case-sensitive, so the written subkey is removed
                        // from the cleanup list regardless of letter case.
                        values.RemoveAll(v => string.Compare(v, s.DBName, true) == 0);
                    }
                }

                foreach (string n in values)
                    key.DeleteSubKey(n);
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        // determine if dbName is iten's name or regex
        public static bool IsRegex(string dbName)
        {
            // Example: "^prod" and "db*" count as patterns, and so does "db-01" because of the
            // hyphen; "sales" is a literal.
            bool result = dbName.IndexOfAny("^\\*-".ToCharArray()) > -1 || dbName.EndsWith("$");
            if (!result)
                result = dbName.IndexOf('[') > -1 || dbName.IndexOf(']') > -1;

            return result;
        }

        /// <summary>
        /// Returns the index of the first entry whose DBName matches dbName, or -1 for empty input
        /// or no match. Patterns are matched ignoring case and are not anchored unless they use ^
        /// or $, so with forceRegex the pattern "prod" matches "MyProduction". A pattern that fails
        /// to parse is logged and skipped.
        /// </summary>
        public int GetItemIndex(string dbName, bool forceRegex)
        {
            if (!string.IsNullOrEmpty(dbName))
            {
                for(int i=0; i<this.Count; i++)
                {
                    bool isRegex = forceRegex || IsRegex(this[i].DBName);

                    if (isRegex)
                    {
                        try
                        {
                            if (Regex.IsMatch(dbName, this[i].DBName, RegexOptions.IgnoreCase))
                                return i;
                        }
                        catch (Exception ex)
                        {
                            Log.error(ex);
                        }
                    }
                    else if (string.Compare(this[i].DBName, dbName, true) == 0)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the first matching entry or null; patterns are handled as in GetItemIndex.
        /// </summary>
        public DBHiliteSettings this[string dbName]
        {
            get
            {
                int i = this.GetItemIndex(dbName, false);
                if (i > -1)
                    return this[i];
                return null;
            }
        }

        #region IComparable
        /// <summary>
        /// The lists are equal when their counts match and each entry finds a counterpart in the
        /// other list through the string indexer. A counterpart can therefore be found by pattern
        /// rather than by exact name, and order is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = obj != null && obj is DBHiliteSettingsList;
            if (result)
            {
                DBHiliteSettingsList other = obj as DBHiliteSettingsList;
                result = other.Count == this.Count;
                if (result)
                {
                    foreach(DBHiliteSettings item in this)
                    {
                        DBHiliteSettings otherItem = other[item.DBName];
                        if (otherItem == null || !item.Equals(otherItem))
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
        /// <summary>
        /// Deep copy made through each entry's Clone.
        /// </summary>
        public DBHiliteSettingsList Clone()
        {
            DBHiliteSettingsList result = new DBHiliteSettingsList();

            foreach(DBHiliteSettings item in this)
            {
                result.Add(item.Clone());
            }

            return result;
        }
    }

}
