/*
 * Describes one item of a file-system listing as a set of settable properties, plus an optional
 * child list that makes it a tree node. Permissions and item type use Unix mode-bit values, and
 * static helpers convert permissions to and from the nine-character rwx text used in listings.
 * Children live in Subitems, which is created on the first AddSubitem; they are removed and
 * replaced by Name. Setting IsUnix to true recomputes AttributesString from the current
 * Permissions, and Clone depends on this.
 */
using System;
using System.Linq;
using System.Text;

namespace Nordemex.MPP.Net.Remote
{
    public class FSEntry
    {
        /// <summary>
        /// The bit values match the Unix permission bits of a file mode: OthersExecute is octal 1,
        /// OwnerRead is octal 400 (256), and Sticky, SetGid and SetUid are octal 1000, 2000 and
        /// 4000. The low twelve bits of a numeric mode therefore map directly onto these flags.
        /// </summary>
        [Flags]
        public enum FSPermissions
        {
            None = 0,

            OthersExecute = 1 << 0,
            OthersWrite = 1 << 1,
            OthersRead = 1 << 2,
            GroupExecute = 1 << 3,
            GroupWrite = 1 << 4,
            GroupRead = 1 << 5,
            OwnerExecute = 1 << 6,
            OwnerWrite = 1 << 7,
            OwnerRead = 1 << 8,
            Sticky = 1 << 9, // only owner can delete or rename items in a sticky directory
            SetGid = 1 << 10,
            SetUid = 1 << 11,
        }

        /// <summary>
        /// The values match the POSIX file-type field of a mode; for example, Directory is octal
        /// 40000 and Symlink is octal 120000. BlockDevice, Symlink and Socket are combinations, so
        /// a bitwise test for Directory also matches BlockDevice and Socket, and only an exact
        /// comparison tells them apart.
        /// </summary>
        [Flags]
        public enum FSItemType
        {
            Unknown = 0,

            CharacterDevice = 1 << 13,
            Directory = 1 << 14,
            BlockDevice = Directory | CharacterDevice,
            RegularFile = 1 << 15,
            Symlink = RegularFile | CharacterDevice,
            Socket = RegularFile | Directory,
        }

        public DateTime Accessed { get; set; }

        public DateTime Created { get; set; }

        public string Group { get; set; }

        public bool IsDisk { get; set; }

        public bool IsDirectory { get; set; }

        public bool IsFile { get; set; }

        public bool IsSymlink { get; set; }

        public DateTime Modified { get; set; }

        public string Name { get; set; }

        public FSPermissions Permissions { get; set; }

        public long Size { get; set; }

        public FSItemType Type { get; set; }

        public string User { get; set; }

        public string AttributesString { get; set; }

        public FSEntryList Subitems { get; set; }

        /// <summary>
        /// Backs IsUnix. It defaults to true, but the constructor does not fill AttributesString,
        /// which stays null until IsUnix is set.
        /// </summary>
        protected bool isUnix = true;

        public FSEntry()
        {
            this.Subitems = null;
        }

        /// <summary>
        /// Copies the scalar properties but not Subitems, so the clone has no children. The
        /// initializer assigns Permissions before IsUnix, so a Unix clone gets AttributesString
        /// regenerated from the copied permissions, while a non-Unix clone has it null.
        /// </summary>
        public FSEntry Clone()
        {
            FSEntry result = new FSEntry
            {
                Accessed = this.Accessed,
                Created = this.Created,
                Group = this.Group,
                IsDirectory = this.IsDirectory,
                IsFile = this.IsFile,
                IsSymlink = this.IsSymlink,
                Modified = this.Modified,
                Name = this.Name,
                Permissions = this.Permissions,
                Size = this.Size,
                Type = this.Type,
                User = this.User,
                IsUnix = this.IsUnix,
                IsDisk = this.IsDisk
            };

            return result;
        }

        /// <summary>
        /// Produces the nine rwx characters for owner, group and others, with '-' for each missing
        /// bit. The type character and the Sticky, SetGid and SetUid bits are not shown. For
        /// example, OwnerRead|OwnerWrite|GroupRead|OthersRead (octal 644) gives rw-r--r--.
        /// </summary>
        public static string GetUnixPermissionsString(FSPermissions permissions)
        {
            StringBuilder sb = new StringBuilder(10);
            sb.Append((permissions & FSPermissions.OwnerRead) != 0 ? 'r' : '-');
            sb.Append((permissions & FSPermissions.OwnerWrite) != 0 ? 'w' : '-');
            sb.Append((permissions & FSPermissions.OwnerExecute) != 0 ? 'x' : '-');
            sb.Append((permissions & FSPermissions.GroupRead) != 0 ? 'r' : '-');
            sb.Append((permissions & FSPermissions.GroupWrite) != 0 ? 'w' : '-');
            sb.Append((permissions & FSPermissions.GroupExecute) != 0 ? 'x' : '-');
            sb.Append((permissions & FSPermissions.OthersRead) != 0 ? 'r' : '-');
            sb.Append((permissions & FSPermissions.OthersWrite) != 0 ? 'w' : '-');
            sb.Append((permissions & FSPermissions.OthersExecute) != 0 ? 'x' : '-');
            return sb.ToString();
        }

        /// <summary>
        /// Walks the characters starting at owner read, sets the current bit for any character
        /// other than '-', then shifts the mask right by one. For drwxr-x--- the d is skipped and
        /// the rest gives 256+128+64+32+8 = 488 (octal 750); the nine-character rw-r--r-- gives 420
        /// (octal 644). Letters such as s or t count as set execute bits. Characters past the ninth
        /// only shift the mask to zero, and a null string throws.
        /// </summary>
        public static FSPermissions ParseUnixPermissionsString(string s)
        {
            int result = 0;
            // we start at r-- ... but skip first character as `d` meand directory
            int scanner = 1 << 8;
            for (int i = 0; i < s.Length; i++)
            {
                // A leading 'd' is skipped, as is the type character of a ten-character string
                // such as 'l' or '-'.
                if (i == 0 && (s[i] == 'd' || s[i] == 'D' || s.Length == 10))
                {
                    // skiping first char for directories 
                    continue;
                }

                bool hasFlag = s[i] != '-';
                if (hasFlag)
                {
                    result |= scanner;
                }

                // shrink the bitmask
                scanner >>= 1;
            }

            return (FSPermissions)result;
        }

        /// <summary>
        /// Setting true overwrites AttributesString with the rwx text of Permissions as they are at
        /// that moment, so later changes to Permissions do not update it. Setting false leaves the
        /// text as it was.
        /// </summary>
        public bool IsUnix
        {
            get
            {
                return this.isUnix;
            }

            set
            {
                this.isUnix = value;
                if (value)
                {
                    this.AttributesString = GetUnixPermissionsString(this.Permissions);
                }
            }
        }

        /// <summary>
        /// Empties the child list but keeps it allocated, so a later AddSubitem still checks for
        /// duplicate names.
        /// </summary>
        public void Clear()
        {
            if (this.Subitems != null)
            {
                this.Subitems.Clear();
            }
        }

        /// <summary>
        /// Removes only the first child whose Name matches exactly (ordinal, case-sensitive).
        /// Returns false for a null or empty name, when there is no child list, or when nothing
        /// matches.
        /// </summary>
        public bool RemoveSubitem(string name)
        {
            if (this.Subitems != null && !string.IsNullOrEmpty(name))
            {
                FSEntry toRemove = this.Subitems.FirstOrDefault(it => it.Name == name);
                if (toRemove != null)
                {
                    return this.Subitems.Remove(toRemove);
                }
            }

            return false;
        }

        /// <summary>
        /// Matches by name, not by reference, so a different child with the same name is the one
        /// removed.
        /// </summary>
        public bool RemoveSubitem(FSEntry subitem)
        {
            return subitem != null ? this.RemoveSubitem(subitem.Name) : false;
        }

        /// <summary>
        /// Returns false for null, and the first add only creates the list. After that, with
        /// replace the same-named child is removed and the new entry is appended at the end, which
        /// changes its position. Without replace, an existing name makes the call return false and
        /// leaves the list unchanged.
        /// </summary>
        public bool AddSubitem(FSEntry entry, bool replace = true)
        {
            if (entry == null)
            {
                return false;
            }

            if (this.Subitems == null)
            {
                this.Subitems = new FSEntryList();
            }
            else
            {
                if (replace)
                {
                    this.RemoveSubitem(entry);
                }
                else if (this.Subitems.Any(it => it.Name == entry.Name))
                {
                    // we should not overwrite; 
                    return false;
                }
            } 

            this.Subitems.Add(entry);
            return true;
        }

        public bool AddSubitems(FSEntryList entries, bool replace = true)
        {
            bool result = false;
            if (entries != null)
            {
                // AddSubitem is written before || so it runs for every entry. The result is true
                // if at least one entry was added.
                entries.ForEach(e => result = this.AddSubitem(e, replace) || result);
            }

            return result;
        }

        public override string ToString()
        {
            return string.Format("{0} - `{1}`", base.ToString(), this.Name);
        }
    }
}
