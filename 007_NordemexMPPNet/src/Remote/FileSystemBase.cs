/*
 * Defines the common contract for a browsable file system that the program can connect to, list
 * and transfer files with. Derived classes supply the connection, listing, transfer and directory
 * operations, plus the path syntax: delimiter, case sensitivity, splitting and joining. This base
 * builds CombinePath and GetParentPath on top of those members. Transfers report progress through
 * TransferProgressEventArgs and ask how to treat an existing file through
 * ExistingFileActionEventArgs, whose Action, NewName and ApplyToAll the handler writes back.
 * ThreadStarted and ThreadExiting forward to protected hooks that do nothing here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Net.Remote
{
    public abstract class FileSystemBase : IDisposable
    {
        #region definitions
        // directory download - either existing files or directories
        public const string ParamExistingAction = "FSExistingAction";
        // file upload or download - compression
        public const string ParamCompression = "FSCompression";
        public const string CompressionZip = "zip";
        public const string CompressionGzip = "gzip";

        /// <summary>
        /// Ways to handle a destination that already exists. Every member except None is a separate
        /// bit, so the offered actions combine with | into PossibleActions and are tested with
        /// &amp;.
        /// </summary>
        [Flags]
        public enum ExistingFilesAction
        {
            None = 0,
            Skip = 1,
            Overwrite = 1 << 2,
            OverwriteIfOlder = 1 << 3,
            OverwriteIfDifferentSize = 1 << 4,
            Rename = 1 << 5,
            Retry = 1 << 6,
            FollowLink = 1 << 7,
            Abort = 1 << 15,
        }
        
        /// <summary>
        /// A snapshot of a transfer's progress. The setters are protected, so after construction
        /// only a derived class can change the values.
        /// </summary>
        public class TransferProgressEventArgs : EventArgs
        {
            public long BytesPerSecond { get; protected set; }
            public long BytesTotal { get; protected set; }
            public long BytesTransferred { get; protected set; }
            public bool Finished { get; protected set; }
            public string LocalPath { get; protected set; }
            public double ProgressPercentage { get; protected set; }
            public string RemotePath { get; protected set; }
            public int FilesTotal { get; protected set; }
            public int FilesTransferred { get; protected set; }
            public FSOperation Operation { get; protected set; }
            public TransferProgressEventArgs(long bytesPerSecond, long bytesTotal, long bytesTransferred, bool finished, string localPath, double progressPercentage, string remotePath, int filesTotal, int filesTransferred, FSOperation operation)
            {
                this.BytesPerSecond = bytesPerSecond;
                this.BytesTotal = bytesTotal;
                this.BytesTransferred = bytesTransferred;
                this.Finished = finished;
                this.LocalPath = localPath;
                this.ProgressPercentage = progressPercentage;
                this.RemotePath = remotePath;
                this.FilesTotal = filesTotal;
                this.FilesTransferred = filesTransferred;
                this.Operation = operation;
            }
        }

        public delegate void TransferProgressHandler(object sender, TransferProgressEventArgs e);

        /// <summary>
        /// Carries the source and destination details of a file clash to the handler. The
        /// constructor leaves Action at defaultAction and ApplyToAll at false.
        /// </summary>
        public class ExistingFileActionEventArgs : EventArgs
        {
            public long SourceFileLength { get; private set; }
            public DateTime SourceFileModified { get; private set; }
            public string SourceFileName { get; private set; }
            public string SourcePath { get; private set; }
            public ExistingFilesAction PossibleActions { get; private set; }

            public long DestinationFileLength { get; private set; }
            public DateTime DestinationFileModified { get; private set; }
            public string DestinationPath { get; private set; }
            public string DestinationFileName { get; private set; }

            /// <summary>
            /// The only publicly settable members; the handler writes its decision back through
            /// them.
            /// </summary>
            public string NewName { get; set; }
            public ExistingFilesAction Action { get; set; }
            public bool ApplyToAll { get; set; }

            public ExistingFileActionEventArgs(
                long sourceFileLength, DateTime sourceFileModified, string sourcePath, string sourceName, ExistingFilesAction possibleActions, ExistingFilesAction defaultAction,
                long destFileLength, DateTime destFileModified, string destPath, string destName)
            {
                this.Action = ExistingFilesAction.Abort;
                this.SourceFileLength = sourceFileLength;
                this.SourceFileModified = sourceFileModified;
                this.SourcePath = sourcePath;
                this.SourceFileName = sourceName;
                this.PossibleActions = possibleActions;

                this.DestinationFileLength = destFileLength;
                this.DestinationFileModified = destFileModified;
                this.DestinationPath = destPath;
                this.DestinationFileName = destName;
                
                this.ApplyToAll = false;
                this.Action = defaultAction;
            }

            /// <summary>
            /// Lists each enum member whose bit appears in PossibleActions, in ascending value
            /// order as returned by Enum.GetValues. None has no bits, so it never appears. For
            /// example, PossibleActions = Skip|Overwrite|Abort gives Skip, Overwrite, Abort.
            /// </summary>
            public System.Collections.Generic.List<ExistingFilesAction> AllowedActions
            {
                get
                {
                    var list = new System.Collections.Generic.List<ExistingFilesAction>();
                    foreach (ExistingFilesAction item in Enum.GetValues(typeof(ExistingFilesAction)))
                    {
                        if ((this.PossibleActions & item) != 0)
                        {
                            list.Add(item);
                        }
                    }

                    return list;
                }
            }
        }

        public delegate void ExistingFileActionHandler(object sender, ExistingFileActionEventArgs e);

        #endregion definitions

        #region common interface

        #region abstract methods
        public abstract string FileSystemType { get; }
        public abstract char[] InvalidPathChars { get; }
        public abstract char PathDelimiter { get; }
        public abstract bool IsCaseSensitive { get; }
        
        public abstract void Connect();
        public abstract void Disconnect();
        public abstract void Dispose();
        public abstract string MakePath(FSEntryList path);
        /// <summary>
        /// Splits the given path into path elements
        /// </summary>
        /// <param name="path">Absolute or relative path to split</param>
        /// <returns>List of elements</returns>
        public abstract List<string> SplitPath(string path);
        /// <summary>
        /// These prompts are shown over the given parent window; the ref arguments carry current
        /// values in and may return updated ones.
        /// </summary>
        public abstract bool GetTargetHost(IWin32Window parent, ref string server, ref UInt16 port, ref object tag);
        public abstract bool GetCredentials(IWin32Window parent, string server, UInt16 port, bool isFirstCall, ref string userName, ref string password, ref bool rememberPassword, ref object tag);
        public abstract FSEntryList GetEntries(string path, bool recurseIntoDirs, out bool recursedIntoDirs);
        public abstract void AbortTransfer(object client, FSOperation operation);
        public abstract void DownloadEntry(string remotePath, Stream stream, long remoteOffset, TransferProgressHandler progress, FSOperation operation);
        public abstract void DownloadEntries(string remotePath, FSEntry remoteEntry, string localPath, ExistingFileActionHandler onExistingFileAction, bool recursive, TransferProgressHandler fileProgress, TransferProgressHandler batchProgress, FSOperation operation, DisposableObjectDictionary state);
        public abstract Stream GetDownloadStream(string remotePath, FSOperation operation, DisposableObjectDictionary state);
        public abstract FSEntry UploadEntry(string remotePath, string rootPath, Stream stream, long remoteOffset, TransferProgressHandler progress, FSOperation operation, out FSEntry newFolder, DisposableObjectDictionary state, ExistingFileActionHandler onExistingFileAction, string localName, string localPath, long localSize, DateTime localModified);
        /// <summary>
        /// Gets a stream to write incoming data from file specified by remote path, rootPath
        /// </summary>
        /// <param name="remotePath">Path of the remote file</param>
        /// <param name="rootPath">Root path to use to create the file structure</param>
        public abstract Stream GetUploadStream(string remotePath, string rootPath, string localName, string localPath, FSOperation operation, out FSEntry newFolder, DisposableObjectDictionary state, ExistingFileActionHandler onExistingFileAction, long localSize, DateTime localModified);
        public abstract bool DirectoryExists(string folderName);
        public abstract bool FileExists(string fileName);
        public abstract FSEntry CreateDirectory(string parentPath, string folderName);
        public abstract FSEntry CreateDirectory(string parentPath, string folderName, DisposableObjectDictionary state);
        public abstract void RemoveFile(string fileName);
        public abstract void RemoveDirectory(string folderName);
        public abstract FSEntry RenameFile(string oldName, string newName);
        public abstract FSEntry RenameDirectory(string oldName, string newName);
        #endregion
        #region basics
        public string Host { get; protected set; }
        public UInt16 Port { get; protected set; }
        public string UserID { get; protected set; }
        public string Password { get; protected set; }
        public string HomeFolder { get; protected set; }
        public bool IsLocal { get; protected set; }

        /// <summary>
        /// Starts disconnected, marked local and with an empty home folder; derived classes change
        /// these through the protected setters.
        /// </summary>
        public FileSystemBase(string host, ushort port, string userID, string password)
        {
            this.Host = host;
            this.Port = port;
            this.UserID = userID;
            this.Password = password;
            this.IsConnected = false;
            this.IsLocal = true;
            this.HomeFolder = string.Empty;
        }

        public bool IsConnected { get; protected set; }

        public FSEntry RootEntry { get; protected set; }

        /// <summary>
        /// Joins two paths so that a single PathDelimiter separates them, and returns the other
        /// path when one is null or empty. With '/' as the delimiter, a + b, a/ + b, a + /b and a/
        /// + /b all give a/b, because at most one leading delimiter is dropped from path2; a/ + //b
        /// gives a//b.
        /// </summary>
        public virtual string CombinePath(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path1))
            {
                if (string.IsNullOrEmpty(path2))
                {
                    return string.Empty;
                }
                else
                {
                    return path2;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(path2))
                {
                    return path1;
                }
                else
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(path1);
                    string delimiter = this.PathDelimiter.ToString();
                    // Both sides carry the delimiter, so the first character of path2 is dropped
                    // to avoid doubling it.
                    if (path1.EndsWith(delimiter))
                    {
                        if (path2.StartsWith(delimiter))
                        {
                            sb.Append(path2, 1, path2.Length - 1);
                        }
                        else
                        {
                            sb.Append(path2);
                        }
                    }
                    else
                    {
                        if (!path2.StartsWith(delimiter))
                        {
                            sb.Append(delimiter);
                        }

                        sb.Append(path2);
                    }

                    return sb.ToString();
                }
            }
        }

        /// <summary>
        /// Joins left to right, so an empty part is skipped just as in the two-argument form.
        /// </summary>
        public string CombinePath(string path1, string path2, string path3)
        {
            return this.CombinePath(this.CombinePath(path1, path2), path3);
        }

        /// <summary>
        /// Drops the last element returned by SplitPath, rebuilds the rest with MakePath, and
        /// combines it with RootEntry's name when there is one. For elements home, user, file, the
        /// parent is MakePath of home and user, combined with the root name. When SplitPath gives
        /// null or no elements, only the root name is returned, or an empty string without a root.
        /// </summary>
        public virtual string GetParentPath(string path)
        {
            string result = this.RootEntry == null ? string.Empty : this.RootEntry.Name;
            List<string> sourceParentFolders = this.SplitPath(path);
            if (sourceParentFolders != null && sourceParentFolders.Count > 0)
            {
                sourceParentFolders.RemoveAt(sourceParentFolders.Count - 1);
                FSEntryList newPath = new FSEntryList();
                // MakePath takes FSEntry items, so each element is wrapped in an entry that
                // carries only its name.
                sourceParentFolders.ForEach(it => newPath.Add(new FSEntry { Name = it }));
                string tmp = this.MakePath(newPath);
                result = string.IsNullOrEmpty(result) ? tmp : this.CombinePath(result, tmp);
            }

            return result;
        }

        /// <summary>
        /// Splits host and port at the last colon. If the text after it is not a valid UInt16, the
        /// whole string stays as host and port is 0, because TryParse writes 0 on failure. For
        /// example, server:2222 gives server and 2222, a:b:22 gives a:b and 22, and server:99999
        /// gives server:99999 and 0. Null or empty input gives that input and 0.
        /// </summary>
        public static void ParseHostEntry(string s, out string host, out UInt16 port)
        {
            host = s;
            port = 0;
            if (!string.IsNullOrEmpty(s))
            {
                int delimiter = s.LastIndexOf(':');
                if (delimiter > -1)
                {
                    string portString = s.Remove(0, delimiter + 1);
                    if (UInt16.TryParse(portString, out port))
                    {
                        host = s.Remove(delimiter);
                    }
                }
            }
        }

        /// <summary>
        /// Hooks for derived classes, empty here and invoked through ThreadStarted and
        /// ThreadExiting.
        /// </summary>
        protected virtual void OnThreadStarted()
        {
        }

        protected virtual void OnThreadExiting()
        {
        }

        protected const string msgStateRequired = "State dictionary required in order to support disposing of new client";

        /// <summary>
        /// Only forwards to OnThreadStarted; ThreadExiting does the same for OnThreadExiting.
        /// </summary>
        public void ThreadStarted()
        {
            this.OnThreadStarted();
        }

        public void ThreadExiting()
        {
            this.OnThreadExiting();
        }

        /// <summary>
        /// A read-only pair holding a symlink's resolved entry and the path list leading to it, as
        /// returned by TryResolveSymlink.
        /// </summary>
        public struct ResolvedSymlink
        {
            private FSEntry entry;
            public FSEntry Entry { get { return this.entry; } }

            private FSEntryList rootPath;
            public FSEntryList RootPath { get { return this.rootPath; } }

            public ResolvedSymlink(FSEntry entry, FSEntryList rootPath)
            {
                this.entry = entry;
                this.rootPath = rootPath;
            }
        }

        /// <summary>
        /// The base version throws NotImplementedException instead of returning false, so only file
        /// systems that override it resolve symlinks.
        /// </summary>
        public virtual bool TryResolveSymlink(FSEntry entry, FSEntryList rootPath, FSEntryList newRelativePath, System.Collections.Generic.HashSet<string> usedFullPathStrings, out FileSystemBase.ResolvedSymlink resolvedSymlink)
        {
            throw new NotImplementedException("This file system does not support symlinks");
        }
        #endregion basics
        #endregion common interface
    }
}
