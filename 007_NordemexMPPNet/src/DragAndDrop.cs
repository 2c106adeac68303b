/*
 * Turns a shell virtual-file drop, such as items dragged out of Outlook, into OutlookFile entries.
 * GetOutlookFileList parses the descriptor block through ReadDescriptors. For each chosen item it
 * fetches the bytes through ReadContents, passing the item's position in the descriptor list.
 * ReadContents copies whatever storage the source returns into a MemoryStream before releasing it,
 * so each returned stream stands on its own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common.VirtualFile;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// Files dragged out of Outlook (or any shell source of virtual files): the drop carries a
    /// FileGroupDescriptor(W) list and the bytes of each item as "FileContents" at that item's index.
    /// </summary>
    public static class DragAndDrop
    {
        public const string FileGroupDescriptorW = "FileGroupDescriptorW";
        public const string FileGroupDescriptor = "FileGroupDescriptor";
        public const string FileContents = "FileContents";

        /// <summary>
        /// Pairs one descriptor with its bytes; stream stays null for folders, for files not
        /// selected by onlySupported, and when contents are not loaded.
        /// </summary>
        public class OutlookFile
        {
            public FileDescriptor descriptor;
            public Stream stream;
        }

        public static bool IsFileFromOutlook(System.Windows.Forms.IDataObject data)
        {
            return data != null && (data.GetDataPresent(FileGroupDescriptorW) || data.GetDataPresent(FileGroupDescriptor));
        }

        /// <summary>
        /// Lists the dropped items. With loadContents, the bytes of each file are read into its stream;
        /// with onlySupported, only for files whose extension is in supportedExtensions (others keep a
        /// null stream); with skipDirectories, folders are left out of the list.
        /// </summary>
        public static List<OutlookFile> GetOutlookFileList(System.Windows.Forms.IDataObject data, List<string> supportedExtensions,
            bool loadContents, bool onlySupported, bool skipDirectories)
        {
            var res = new List<OutlookFile>();
            var descriptors = ReadDescriptors(data);
            // i is the item's position in the whole descriptor list and must reach ReadContents
            // unchanged, even when skipped folders make res shorter.
            for (int i = 0; i < descriptors.Count; i++)
            {
                var d = descriptors[i];
                if (d.IsDirectory && skipDirectories)
                    continue;
                var file = new OutlookFile { descriptor = d };
                // Path.GetExtension keeps the leading dot ("a.TXT" gives ".TXT"), so entries must
                // include it; case is ignored, and a null list admits every file.
                if (loadContents && !d.IsDirectory && (!onlySupported || supportedExtensions == null ||
                    supportedExtensions.Exists(e => string.Equals(e, Path.GetExtension(d.Name), StringComparison.OrdinalIgnoreCase))))
                    file.stream = ReadContents(data, i);
                res.Add(file);
            }
            return res;
        }

        private static List<FileDescriptor> ReadDescriptors(System.Windows.Forms.IDataObject data)
        {
            var res = new List<FileDescriptor>();
            // The wide list is preferred when both are offered, and its names are then read as
            // UTF-16.
            bool wide = data.GetDataPresent(FileGroupDescriptorW);
            var ms = data.GetData(wide ? FileGroupDescriptorW : FileGroupDescriptor) as MemoryStream;
            if (ms == null)
                return res;
            // FILEGROUPDESCRIPTOR: item count, then FILEDESCRIPTOR records of 72 bytes plus a 260-char name.
            var r = new BinaryReader(ms);
            int count = r.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // Skips dwFlags (4), clsid (16), sizel (8) and pointl (8); the fields read below
                // follow in FILEDESCRIPTOR order.
                r.ReadBytes(4 + 16 + 8 + 8);
                var d = new FileDescriptor { Attributes = (FileAttributes)r.ReadInt32() };
                d.Created = DateTime.FromFileTime(r.ReadInt64());
                d.Accessed = DateTime.FromFileTime(r.ReadInt64());
                d.Modified = DateTime.FromFileTime(r.ReadInt64());
                // The high half comes first: high 1 and low 5 give 4294967301.
                d.Size = ((long)r.ReadUInt32() << 32) | r.ReadUInt32();
                // The name field is 260 characters wide, so 520 bytes as UTF-16 or 260 ANSI bytes;
                // reading the full width keeps the next record aligned.
                var name = wide ? Encoding.Unicode.GetString(r.ReadBytes(520)) : Encoding.Default.GetString(r.ReadBytes(260));
                // The name ends at the first NUL; with no NUL the whole field is kept.
                d.Name = name.Substring(0, Math.Max(0, name.IndexOf('\0') < 0 ? name.Length : name.IndexOf('\0')));
                res.Add(d);
            }
            return res;
        }

        // Item i's bytes: through the COM data object when there is one (any index), else the
        // Windows Forms data object, which hands out the first item only.
        private static Stream ReadContents(System.Windows.Forms.IDataObject data, int index)
        {
            // Without a COM data object only item 0 can be fetched; other indexes give null.
            var com = data as System.Runtime.InteropServices.ComTypes.IDataObject;
            if (com == null)
                return index == 0 ? data.GetData(FileContents) as MemoryStream : null;
            // lindex selects the item; both storage types are accepted, and the branch below
            // handles whichever comes back.
            var format = new FORMATETC
            {
                cfFormat = (short)DataFormats.GetFormat(FileContents).Id,
                dwAspect = DVASPECT.DVASPECT_CONTENT,
                lindex = index,
                tymed = TYMED.TYMED_ISTREAM | TYMED.TYMED_HGLOBAL
            };
            STGMEDIUM medium;
            // An exception here is raised before the try, so it reaches the caller without
            // ReleaseStgMedium running.
            com.GetData(ref format, out medium);
            try
            {
                var res = new MemoryStream();
                if (medium.tymed == TYMED.TYMED_ISTREAM)
                {
                    var s = (IStream)Marshal.GetObjectForIUnknown(medium.unionmember);
                    var buf = new byte[65536];
                    // IStream.Read reports its byte count through an unmanaged pointer, so four
                    // bytes of COM memory hold it.
                    var read = Marshal.AllocCoTaskMem(4);
                    try
                    {
                        int n;
                        do
                        {
                            // Reads up to 64 KiB per call; the loop ends on the first read that
                            // returns no bytes.
                            s.Read(buf, buf.Length, read);
                            n = Marshal.ReadInt32(read);
                            res.Write(buf, 0, n);
                        } while (n > 0);
                    }
                    finally
                    {
                        Marshal.FreeCoTaskMem(read);
                        Marshal.ReleaseComObject(s);
                    }
                }
                else
                {
                    // The HGLOBAL is locked to get a readable address, and the whole block, as
                    // sized by GlobalSize, is copied.
                    var ptr = GlobalLock(medium.unionmember);
                    try
                    {
                        var bytes = new byte[(long)GlobalSize(medium.unionmember)];
                        Marshal.Copy(ptr, bytes, 0, bytes.Length);
                        res.Write(bytes, 0, bytes.Length);
                    }
                    finally
                    {
                        GlobalUnlock(medium.unionmember);
                    }
                }
                res.Position = 0;
                return res;
            }
            finally
            {
                // Frees the stream or memory block once its bytes are copied, so the returned
                // MemoryStream does not depend on it.
                ReleaseStgMedium(ref medium);
            }
        }

        [DllImport("ole32.dll")]
        private static extern void ReleaseStgMedium(ref STGMEDIUM medium);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        private static extern UIntPtr GlobalSize(IntPtr hMem);
    }
}
