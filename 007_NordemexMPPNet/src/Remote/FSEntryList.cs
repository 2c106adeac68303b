/*
 * A list of FSEntry items that can also total up the trees hanging off its entries. The private
 * GetCounts walks recursively through each directory's Subitems. The public members differ only in
 * which of its totals they return.
 */
using System.Collections.Generic;
using System.Text;

namespace Nordemex.MPP.Net.Remote
{
    public class FSEntryList : List<FSEntry>
    {
        public FSEntryList()
            : base()
        {
        }

        public FSEntryList(IEnumerable<FSEntry> entries)
            : base(entries)
        {
        }

        /// <summary>
        /// A shallow copy that accepts null; the entries themselves are shared with the source
        /// list. Passing an FSEntryList selects this overload rather than the IEnumerable one, and
        /// that one throws on null.
        /// </summary>
        public FSEntryList(FSEntryList list)
        {
            if (list != null)
            {
                this.AddRange(list);
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (FSEntry entry in this)
            {
                sb.AppendFormat("| {0}", entry.Name);
            }

            return string.Format("{0} - {1}", base.ToString(), sb.ToString());
        }

        /// <summary>
        /// Entries marked IsDisk are skipped along with everything under them. A directory adds one
        /// to folderCount and is descended into; any other entry counts as a file and adds its
        /// Size. For example, a directory holding files of 10 and 20 bytes gives 2 files, 1 folder
        /// and 30 bytes.
        /// </summary>
        private void GetCounts(FSEntryList list, ref int fileCount, ref int folderCount, ref ulong fileSize)
        {
            if (list != null)
            {
                foreach (FSEntry entry in list)
                {
                    if (!entry.IsDisk)
                    {
                        if (entry.IsDirectory)
                        {
                            folderCount += 1;
                            this.GetCounts(entry.Subitems, ref fileCount, ref folderCount, ref fileSize);
                        }
                        else
                        {
                            fileCount += 1;
                            fileSize += (ulong)entry.Size;
                        }
                    }
                }
            }
        }

        public void GetCountsRecursive(out int fileCount, out int folderCount, out ulong filesSize)
        {
            fileCount = 0;
            folderCount = 0;
            filesSize = 0L;
            this.GetCounts(this, ref fileCount, ref folderCount, ref filesSize);
        }

        /// <summary>
        /// Each of these properties walks the whole tree again, while GetCountsRecursive returns
        /// all three totals in one walk.
        /// </summary>
        public int FileCountRecursive
        {
            get
            {
                int fileCount = 0;
                int folderCount = 0;
                ulong filesSize = 0;
                this.GetCounts(this, ref fileCount, ref folderCount, ref filesSize);
                return fileCount;
            }
        }

        public int FolderCountRecursive
        {
            get
            {
                int fileCount = 0;
                int folderCount = 0;
                ulong fileSize = 0;
                this.GetCounts(this, ref fileCount, ref folderCount, ref fileSize);
                return folderCount;
            }
        }

        public ulong FilesSizeRecursive
        {
            get
            {
                int fileCount = 0;
                int folderCount = 0;
                ulong filesSize = 0;
                this.GetCounts(this, ref fileCount, ref folderCount, ref filesSize);
                return filesSize;
            }
        }
    }
}
