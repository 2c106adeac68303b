using System;
using System.IO;

namespace Nordemex.MPP.Common.VirtualFile
{
    /// <summary>
    /// One entry of a shell "virtual file" drop (FILEDESCRIPTOR): a file or folder known by name and
    /// attributes only; its bytes, if any, come separately (see DragAndDrop.OutlookFile).
    /// </summary>
    public class FileDescriptor
    {
        public string Name { get; set; }

        public FileAttributes Attributes { get; set; }

        public long Size { get; set; }

        public DateTime Created { get; set; }

        public DateTime Accessed { get; set; }

        public DateTime Modified { get; set; }

        public bool IsDirectory
        {
            get { return (Attributes & FileAttributes.Directory) == FileAttributes.Directory; }
        }
    }
}
