/*
 * Supplies per-file-type shell icons and type names for drawing in Windows Forms controls, through
 * one lazily created shared instance. The indexer asks the Windows shell, via SHGetFileInfo, for a
 * small and a large icon for a path. It copies them into two parallel ImageLists at the same index
 * and caches that index, with the shell type name, under the file extension. Draw and GetImage
 * resolve a path through that indexer and paint from the matching list. The special key ".."
 * stands for a folder and is looked up through the temp directory.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    public class ShellFileInfos
    {
        /// <summary>
        /// Indexer key that means a folder rather than a file; GetFolderInfoItem and GetFolderImage
        /// pass it, and the folder entry is cached under it.
        /// </summary>
        public const string FolderTypeKey = "..";
        /// <summary>
        /// Passed by reference to SHGetFileInfo and filled by the shell; the two strings are
        /// marshaled as fixed-size character buffers inside the native layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ShFileInfo
        {
            private IntPtr hIcon;

            private int iIcon;

            private ShellFileInfos.FileInfoFlags dwAttributes;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;

            /// <summary>
            /// Constant that GetShellFileInfo passes as the structure-size argument to
            /// SHGetFileInfo; it must stay in step with the marshaled layout above.
            /// </summary>
            public uint Size
            {
                get
                {
                    return 0x160u;
                }
            }

            public IntPtr IconHandle
            {
                get
                {
                    return this.hIcon;
                }
            }

            public int SysIconIndex
            {
                get
                {
                    return this.iIcon;
                }
            }

            public ShellFileInfos.FileInfoFlags Attributes
            {
                get
                {
                    return this.dwAttributes;
                }
            }

            /// <summary>
            /// Falls back to an empty string when the buffer was never set, as in the default
            /// instance left behind by a failed call.
            /// </summary>
            public string DisplayName
            {
                get
                {
                    if (this.szDisplayName != null)
                    {
                        return this.szDisplayName;
                    }
                    return string.Empty;
                }
            }

            public string TypeName
            {
                get
                {
                    if (this.szTypeName != null)
                    {
                        return this.szTypeName;
                    }
                    return string.Empty;
                }
            }
        }
        /// <summary>
        /// Cached result for one key: ImageIndex addresses the same position in both SmallImages
        /// and LargeImages, and TypeName is the shell's type description.
        /// </summary>
        public class FileInfoItem
        {
            private int imageIndex = -1;

            private string typeName = string.Empty;

            public int ImageIndex
            {
                get
                {
                    return this.imageIndex;
                }
            }

            public string TypeName
            {
                get
                {
                    return this.typeName;
                }
            }

            internal FileInfoItem(int imageIndex, string typeName)
            {
                this.imageIndex = imageIndex;
                this.typeName = typeName;
            }
        }
        /// <summary>
        /// Values for SHGetFileInfo's flags argument; SHGFI_LARGEICON is zero, so choosing it only
        /// means SHGFI_SMALLICON is left clear.
        /// </summary>
        [Flags]
        public enum FileInfoFlags : uint
        {
            SHGFI_ICON = 0x100u,
            SHGFI_DISPLAYNAME = 0x200u,
            SHGFI_TYPENAME = 0x400u,
            SHGFI_ATTRIBUTES = 0x800u,
            SHGFI_ICONLOCATION = 0x1000u,
            SHGFI_EXETYPE = 0x2000u,
            SHGFI_SYSICONINDEX = 0x4000u,
            SHGFI_LINKOVERLAY = 0x8000u,
            SHGFI_SELECTED = 0x10000u,
            SHGFI_ATTR_SPECIFIED = 0x20000u,
            SHGFI_LARGEICON = 0x0u,
            SHGFI_SMALLICON = 0x1u,
            SHGFI_OPENICON = 0x2u,
            SHGFI_SHELLICONSIZE = 0x4u,
            SHGFI_PIDL = 0x8u,
            SHGFI_USEFILEATTRIBUTES = 0x10u
        }

        private static ShellFileInfos sInfos;

        private ImageList smallImages;

        private ImageList largeImages;

        /// <summary>
        /// Keyed by lowercased extension or by FolderTypeKey; only successful lookups are stored,
        /// so a failing key is retried on every request.
        /// </summary>
        private Dictionary<string, ShellFileInfos.FileInfoItem> fileInfoList;

        /// <summary>
        /// Returns the cached entry for the path's type and creates it on first request. It returns
        /// null when either shell lookup fails or anything throws, because every exception is
        /// swallowed. Paths are lowercased first, so "A.TXT" and "b.txt" share the key ".txt", and
        /// all paths without an extension share one entry.
        /// </summary>
        public ShellFileInfos.FileInfoItem this[string filePath]
        {
            get
            {
                ShellFileInfos.FileInfoItem fileInfoItem = null;
                try
                {
                    string path = StringUtils.Coalesce(filePath, string.Empty).ToString().ToLower();
                    string cacheKey = path;
                    if (path == ShellFileInfos.FolderTypeKey)
                    {
                        // The temp directory path ends in a separator, so GetShellFileInfo treats
                        // it as a directory and gets the folder icon, while the cache key stays
                        // "..".
                        path = Path.GetTempPath();
                    }
                    else
                    {
                        cacheKey = Path.GetExtension(path);
                    }
                    if (!this.fileInfoList.ContainsKey(cacheKey))
                    {
                        ShellFileInfos.ShFileInfo smallInfo;
                        ShellFileInfos.ShFileInfo largeInfo;
                        // Both sizes must succeed. With SHGFI_USEFILEATTRIBUTES the shell works
                        // from the name and the attributes passed in, so the file need not exist.
                        if (ShellFileInfos.GetShellFileInfo(path, true, out smallInfo) && ShellFileInfos.GetShellFileInfo(path, false, out largeInfo))
                        {
                            Icon smallIcon = Icon.FromHandle(smallInfo.IconHandle);
                            Icon largeIcon = Icon.FromHandle(largeInfo.IconHandle);
                            if (smallIcon != null && largeIcon != null)
                            {
                                try
                                {
                                    // The first icon added fixes each list's image size and 32-bit
                                    // colour depth; icons added later are stored at that size.
                                    if (this.SmallImages.Images.Count == 0)
                                    {
                                        this.SmallImages.ColorDepth = ColorDepth.Depth32Bit;
                                        this.SmallImages.ImageSize = smallIcon.Size;
                                    }
                                    if (this.LargeImages.Images.Count == 0)
                                    {
                                        this.LargeImages.ColorDepth = ColorDepth.Depth32Bit;
                                        this.LargeImages.ImageSize = largeIcon.Size;
                                    }
                                    // Clones go into the lists because the wrapping Icons are
                                    // disposed in the finally block. Adding to both lists together
                                    // keeps them the same length, so the index taken from the
                                    // small list also addresses the large one.
                                    this.SmallImages.Images.Add(smallIcon.Clone() as Icon);
                                    this.LargeImages.Images.Add(largeIcon.Clone() as Icon);
                                    fileInfoItem = new ShellFileInfos.FileInfoItem(this.SmallImages.Images.Count - 1, smallInfo.TypeName);
                                    this.fileInfoList[cacheKey] = fileInfoItem;
                                }
                                finally
                                {
                                    Utilities.SafeDispose(smallIcon, false);
                                    Utilities.SafeDispose(largeIcon, false);
                                }
                            }
                        }
                    }
                    else
                    {
                        fileInfoItem = this.fileInfoList[cacheKey];
                    }
                }
                catch (Exception)
                {
                }
                return fileInfoItem;
            }
        }

        public Size SmallIconSize
        {
            get
            {
                // Every image is stored at the size taken from the first icon, so image 0 gives
                // the size for all; an empty list reports 0×0.
                if (this.SmallImages == null || this.SmallImages.Images.Count <= 0)
                {
                    return new Size(0, 0);
                }
                return this.SmallImages.Images[0].Size;
            }
        }

        public Size LargeIconSize
        {
            get
            {
                if (this.LargeImages == null || this.LargeImages.Images.Count <= 0)
                {
                    return new Size(0, 0);
                }
                return this.LargeImages.Images[0].Size;
            }
        }

        public static ShellFileInfos Infos
        {
            get
            {
                // Created on first access and then shared by all callers; the constructor is
                // private, so this is the only instance.
                if (ShellFileInfos.sInfos == null)
                {
                    ShellFileInfos.sInfos = new ShellFileInfos();
                }
                return ShellFileInfos.sInfos;
            }
        }

        public ImageList SmallImages
        {
            get
            {
                // Created on demand, because the constructor leaves both lists null.
                if (this.smallImages == null)
                {
                    this.smallImages = new ImageList();
                }
                return this.smallImages;
            }
        }

        public ImageList LargeImages
        {
            get
            {
                if (this.largeImages == null)
                {
                    this.largeImages = new ImageList();
                }
                return this.largeImages;
            }
        }

        private ShellFileInfos()
        {
            this.smallImages = null;
            this.largeImages = null;
            this.fileInfoList = new Dictionary<string, ShellFileInfos.FileInfoItem>();
        }

        [DllImport("shell32.dll")]
        internal static extern uint SHGetFileInfo(string path, FileAttributes fileAttributes, ref ShellFileInfos.ShFileInfo sfi, uint fileInfoSize, ShellFileInfos.FileInfoFlags flags);

        /// <summary>
        /// Fills sfi for one icon size and returns true when SHGetFileInfo returns nonzero. On
        /// failure or exception sfi stays default, so DisplayName and TypeName read as empty.
        /// </summary>
        public static bool GetShellFileInfo(string filePath, bool smallImage, out ShellFileInfos.ShFileInfo sfi)
        {
            bool result = false;
            sfi = default(ShellFileInfos.ShFileInfo);
            try
            {
                ShellFileInfos.FileInfoFlags fileInfoFlags = ShellFileInfos.FileInfoFlags.SHGFI_ICON | ShellFileInfos.FileInfoFlags.SHGFI_DISPLAYNAME | ShellFileInfos.FileInfoFlags.SHGFI_TYPENAME | ShellFileInfos.FileInfoFlags.SHGFI_ATTRIBUTES | ShellFileInfos.FileInfoFlags.SHGFI_USEFILEATTRIBUTES;
                fileInfoFlags |= (smallImage ? ShellFileInfos.FileInfoFlags.SHGFI_SMALLICON : ShellFileInfos.FileInfoFlags.SHGFI_LARGEICON);
                // A trailing backslash marks a directory, so the shell returns a folder icon
                // instead of the icon for the name's extension.
                FileAttributes fileAttributes = filePath.EndsWith("\\") ? FileAttributes.Directory : FileAttributes.Normal;
                result = (ShellFileInfos.SHGetFileInfo(filePath, fileAttributes, ref sfi, sfi.Size, fileInfoFlags) != 0u);
            }
            catch (Exception)
            {
            }
            return result;
        }

        public ShellFileInfos.FileInfoItem GetFolderInfoItem()
        {
            return this[ShellFileInfos.FolderTypeKey];
        }

        public void Draw(Graphics g, int x, int y, int width, int height, bool smallIcon, string filePath)
        {
            ShellFileInfos.FileInfoItem fileInfoItem = this[filePath];
            ImageList imageList = smallIcon ? this.SmallImages : this.LargeImages;
            // Does nothing when the path can't be resolved or its index falls outside the chosen
            // list.
            if (imageList != null && imageList.Images.Count > 0 && fileInfoItem != null && fileInfoItem.ImageIndex > -1 && fileInfoItem.ImageIndex < imageList.Images.Count)
            {
                imageList.Draw(g, x, y, width, height, fileInfoItem.ImageIndex);
            }
        }

        public Image GetImage(string filePath, bool smallImage)
        {
            Image result = null;
            ShellFileInfos.FileInfoItem fileInfoItem = this[filePath];
            ImageList imageList = smallImage ? this.SmallImages : this.LargeImages;
            if (imageList != null && imageList.Images.Count > 0 && fileInfoItem != null && fileInfoItem.ImageIndex > -1 && fileInfoItem.ImageIndex < imageList.Images.Count)
            {
                // The bitmap takes the list's stored icon size. Draw then resolves filePath again,
                // which hits the cache entry the lookup above just filled. The method returns null
                // when there is nothing to draw.
                int width = smallImage ? this.SmallIconSize.Width : this.LargeIconSize.Width;
                int height = smallImage ? this.SmallIconSize.Height : this.LargeIconSize.Height;
                result = new Bitmap(width, height);
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    this.Draw(graphics, 0, 0, width, height, smallImage, filePath);
                }
            }
            return result;
        }

        public Image GetFolderImage(bool smallImage)
        {
            return this.GetImage(ShellFileInfos.FolderTypeKey, smallImage);
        }
    }
}
