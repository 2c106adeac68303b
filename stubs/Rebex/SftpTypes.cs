// Stand-in for the Rebex.Net SFTP item, event and exception types (paid library), filled from SSH.NET.
using System;
using System.Collections.Generic;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
    /// <summary>Unix mode bits.</summary>
    [Flags]
    public enum SftpPermissions
    {
        None = 0,
        OthersExecute = 1, OthersWrite = 2, OthersRead = 4,
        GroupExecute = 8, GroupWrite = 16, GroupRead = 32,
        OwnerExecute = 64, OwnerWrite = 128, OwnerRead = 256,
        Sticky = 512, SetGid = 1024, SetUid = 2048,
    }

    /// <summary>Unix file type bits (S_IFMT).</summary>
    public enum SftpItemType
    {
        Unknown = 0,
        CharacterDevice = 0x2000,
        Directory = 0x4000,
        BlockDevice = 0x6000,
        RegularFile = 0x8000,
        Symlink = 0xA000,
        Socket = 0xC000,
        Fifo = 0x1000,
    }

    public class SftpItem
    {
        internal SftpItem(ISftpFile f)
        {
            var a = f.Attributes;
            Name = f.Name;
            Size = f.Length;
            Modified = f.LastWriteTime;
            Accessed = f.LastAccessTime;
            Created = DateTime.MinValue;
            User = f.UserId.ToString();
            Group = f.GroupId.ToString();
            Type = a.IsSymbolicLink ? SftpItemType.Symlink : a.IsDirectory ? SftpItemType.Directory :
                a.IsRegularFile ? SftpItemType.RegularFile : a.IsSocket ? SftpItemType.Socket :
                a.IsBlockDevice ? SftpItemType.BlockDevice : a.IsCharacterDevice ? SftpItemType.CharacterDevice :
                a.IsNamedPipe ? SftpItemType.Fifo : SftpItemType.Unknown;
            bool[] bits = { a.OthersCanExecute, a.OthersCanWrite, a.OthersCanRead, a.GroupCanExecute, a.GroupCanWrite,
                a.GroupCanRead, a.OwnerCanExecute, a.OwnerCanWrite, a.OwnerCanRead, a.IsStickyBitSet, a.IsGroupIDBitSet, a.IsUIDBitSet };
            for (int i = 0; i < bits.Length; i++)
                if (bits[i])
                    Permissions |= (SftpPermissions)(1 << i);
        }

        public string Name { get; internal set; }
        public long Size { get; private set; }
        public DateTime Modified { get; private set; }
        public DateTime Accessed { get; private set; }
        public DateTime Created { get; private set; }
        public string User { get; private set; }
        public string Group { get; private set; }
        public SftpItemType Type { get; private set; }
        public SftpPermissions Permissions { get; private set; }
        public bool IsDirectory => Type == SftpItemType.Directory;
        public bool IsFile => Type == SftpItemType.RegularFile;
        public bool IsSymlink => Type == SftpItemType.Symlink;
    }

    public class SftpItemCollection : List<SftpItem>
    {
    }

    [Flags]
    public enum SftpBatchTransferOptions
    {
        None = 0,
        Recursive = 1,
        Resume = 2,
    }

    [Flags]
    public enum SftpBatchTransferAction
    {
        NotSpecified = 0,
        ThrowException = 1,
        Skip = 2,
        OverwriteAlways = 4,
        OverwriteIfOlder = 8,
        OverwriteIfDifferentLength = 16,
        Rename = 32,
        DeleteContent = 64,
    }

    public enum SftpBatchTransferProblemType
    {
        None,
        LocalFileAlreadyExists,
        DownloadMissingServerFile,
        NotEmptyFolder,
    }

    public class SftpTransferProgressEventArgs : EventArgs
    {
        public long BytesPerSecond { get; internal set; }
        public long BytesTotal { get; internal set; }
        public long BytesTransferred { get; internal set; }
        public bool Finished { get; internal set; }
        public string LocalPath { get; internal set; }
        public string RemotePath { get; internal set; }
        public double ProgressPercentage { get; internal set; }
    }

    public class SftpBatchTransferProgressEventArgs : EventArgs
    {
        public long BytesTotal { get; internal set; }
        public int FilesTotal { get; internal set; }
        public int FilesTransferred { get; internal set; }
        public string LocalPath { get; internal set; }
        public string RemotePath { get; internal set; }
        public double ProcessedPercentage { get; internal set; }
    }

    public class SftpBatchTransferProblemDetectedEventArgs : EventArgs
    {
        public SftpBatchTransferProblemType ProblemType { get; internal set; }
        public SftpBatchTransferAction PossibleActions { get; internal set; }
        public SftpBatchTransferAction Action { get; set; }
        public string NewName { get; set; }
        public string LocalPath { get; internal set; }
        public string RemotePath { get; internal set; }
        public long LocalFileLength { get; internal set; }
        public DateTime LocalFileModified { get; internal set; }
        public long RemoteFileLength { get; internal set; }
        public DateTime RemoteFileModified { get; internal set; }
    }

    public delegate void SftpTransferProgressEventHandler(object sender, SftpTransferProgressEventArgs e);
    public delegate void SftpBatchTransferProgressEventHandler(object sender, SftpBatchTransferProgressEventArgs e);
    public delegate void SftpBatchTransferProblemDetectedEventHandler(object sender, SftpBatchTransferProblemDetectedEventArgs e);

    /// <summary>
    /// This exception carries only a message and, when it was built by From, the SSH.NET exception
    /// as InnerException. Rebex's SftpException also has a Status property, which this stub does
    /// not have. Code here can therefore spot a missing path only by checking whether
    /// InnerException is an SftpPathNotFoundException, as GetInfo and GetFiles do.
    /// </summary>
    public class SftpException : Exception
    {
        public SftpException(string message, Exception inner = null) : base(message, inner)
        {
        }

        internal static SftpException From(Exception ex)
        {
            return ex as SftpException ?? new SftpException(ex.Message, ex);
        }
    }
}
