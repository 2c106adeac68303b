// Stand-in for Rebex.Net.Sftp (paid library), handed on to SSH.NET's SftpClient. Limits: user and group
// are numeric ids, Created is not known to SFTP v3 (MinValue), GetInfo and ResolveSymlink go through the
// server's realpath (so a link yields its final target), transfers copy through SftpFileStream.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;

namespace Rebex.Net
{
    public class Sftp : ClientBase
    {
        private SftpClient client;
        private volatile bool aborted;

        protected override void Open(ConnectionInfo info)
        {
            client = new SftpClient(info);
            client.Connect();
        }

        protected override BaseClient Client => client;

        public event SftpTransferProgressEventHandler TransferProgress;
        public event SftpBatchTransferProgressEventHandler BatchTransferProgress;
        public event SftpBatchTransferProblemDetectedEventHandler BatchTransferProblemDetected;

        private T Do<T>(Func<T> f)
        {
            try { return f(); }
            catch (Exception ex) when (ex is SshException || ex is SocketException || ex is InvalidOperationException)
            {
                throw SftpException.From(ex);
            }
        }

        private void Do(Action a)
        {
            Do(() => { a(); return 0; });
        }

        /// <summary>
        /// Until Login has run, client is still null. This member, and every other one that goes
        /// through client, then fails with a NullReferenceException. Do does not turn that
        /// exception into an SftpException. Rebex instead reports the missing connection with an
        /// error of its own.
        /// </summary>
        public string GetCurrentDirectory() => Do(() => client.WorkingDirectory);

        public SftpItemCollection GetList(string path)
        {
            return Do(() =>
            {
                var res = new SftpItemCollection();
                foreach (var f in client.ListDirectory(path))
                    if (f.Name != "." && f.Name != "..")
                        res.Add(new SftpItem(f));
                return res;
            });
        }

        public SftpItem GetInfo(string path) => GetInfo(path, true);

        /// <summary>Null for a missing path unless failIfNotFound.</summary>
        public SftpItem GetInfo(string path, bool failIfNotFound)
        {
            try
            {
                return Do(() => new SftpItem(client.Get(path)));
            }
            catch (SftpException ex) when (!failIfNotFound && ex.InnerException is SftpPathNotFoundException)
            {
                return null;
            }
        }

        public bool DirectoryExists(string path) => GetInfo(path, false)?.IsDirectory == true;

        public bool FileExists(string path) => GetInfo(path, false)?.IsFile == true;

        public void CreateDirectory(string path) => Do(() => client.CreateDirectory(path));

        public void DeleteFile(string path) => Do(() => client.DeleteFile(path));

        public void RemoveDirectory(string path) => Do(() => client.DeleteDirectory(path));

        public void Rename(string oldPath, string newPath) => Do(() => client.RenameFile(oldPath, newPath));

        /// <summary>The absolute path the link finally points to.</summary>
        public string ResolveSymlink(string path) => Do(() => client.Get(path).FullName);

        public Stream GetStream(string path, FileMode mode, FileAccess access) => Do(() => (Stream)client.Open(path, mode, access));

        /// <summary>Stops the running transfer: it throws SftpException at its next block.</summary>
        public void AbortTransfer()
        {
            aborted = true;
        }

        public long GetFile(string remotePath, string localPath)
        {
            using (var local = File.Create(localPath))
                return Transfer(remotePath, local, 0, -1, true, localPath);
        }

        public long GetFile(string remotePath, Stream output, long remoteOffset, long length)
        {
            return Transfer(remotePath, output, remoteOffset, length, true, null);
        }

        public long PutFile(string localPath, string remotePath)
        {
            using (var local = File.OpenRead(localPath))
                return Transfer(remotePath, local, 0, -1, false, localPath);
        }

        public long PutFile(Stream input, string remotePath, long remoteOffset, long length)
        {
            return Transfer(remotePath, input, remoteOffset, length, false, null);
        }

        private long Transfer(string remotePath, Stream local, long remoteOffset, long length, bool download, string localPath)
        {
            aborted = false;
            return Do(() =>
            {
                var mode = download ? FileMode.Open : remoteOffset > 0 ? FileMode.OpenOrCreate : FileMode.Create;
                using (var remote = client.Open(remotePath, mode, download ? FileAccess.Read : FileAccess.Write))
                {
                    remote.Seek(remoteOffset, SeekOrigin.Begin);
                    var src = download ? (Stream)remote : local;
                    var dst = download ? local : (Stream)remote;
                    long total = length >= 0 ? length : download ? remote.Length - remoteOffset : (local.CanSeek ? local.Length - local.Position : -1);
                    var buf = new byte[32768];
                    var sw = Stopwatch.StartNew();
                    long done = 0;
                    int n;
                    while ((length < 0 || done < length) &&
                        (n = src.Read(buf, 0, length < 0 ? buf.Length : (int)Math.Min(buf.Length, length - done))) > 0)
                    {
                        dst.Write(buf, 0, n);
                        done += n;
                        OnProgress(localPath, remotePath, done, total, false, sw);
                        if (aborted)
                            throw new SftpException("The transfer was aborted.");
                    }
                    dst.Flush();
                    OnProgress(localPath, remotePath, done, total, true, sw);
                    return done;
                }
            });
        }

        private void OnProgress(string localPath, string remotePath, long done, long total, bool finished, Stopwatch sw)
        {
            var secs = sw.Elapsed.TotalSeconds;
            TransferProgress?.Invoke(this, new SftpTransferProgressEventArgs
            {
                BytesPerSecond = secs > 0 ? (long)(done / secs) : 0,
                BytesTotal = total,
                BytesTransferred = done,
                Finished = finished,
                LocalPath = localPath,
                RemotePath = remotePath,
                ProgressPercentage = total > 0 ? done * 100.0 / total : finished ? 100 : 0
            });
        }

        /// <summary>
        /// Downloads a remote file, or a folder with its files (and subfolders when Recursive), into the
        /// local folder. A local file that exists already raises BatchTransferProblemDetected.
        /// </summary>
        public void GetFiles(string remotePath, string localPath, SftpBatchTransferOptions options)
        {
            var root = GetInfo(remotePath);
            var files = new List<KeyValuePair<string, SftpItem>>();
            var dirs = new List<string>();
            Collect(remotePath.TrimEnd('/'), root, Path.Combine(localPath, root.Name),
                (options & SftpBatchTransferOptions.Recursive) != 0, files, dirs);
            long bytesTotal = 0, bytesDone = 0;
            foreach (var f in files)
                bytesTotal += f.Value.Size;
            Directory.CreateDirectory(localPath);
            foreach (var d in dirs)
                Directory.CreateDirectory(d);
            int count = 0;
            foreach (var f in files)
            {
                string local = f.Key, remote = f.Value.Name;
                if (File.Exists(local))
                    local = OnLocalFileExists(local, remote, f.Value);
                if (local != null)
                {
                    try
                    {
                        GetFile(remote, local);
                    }
                    catch (SftpException ex) when (ex.InnerException is SftpPathNotFoundException &&
                        Problem(SftpBatchTransferProblemType.DownloadMissingServerFile, SftpBatchTransferAction.Skip | SftpBatchTransferAction.ThrowException,
                            local, remote, f.Value).Action == SftpBatchTransferAction.Skip)
                    {
                    }
                }
                bytesDone += f.Value.Size;
                BatchTransferProgress?.Invoke(this, new SftpBatchTransferProgressEventArgs
                {
                    BytesTotal = bytesTotal,
                    FilesTotal = files.Count,
                    FilesTransferred = ++count,
                    LocalPath = local ?? f.Key,
                    RemotePath = remote,
                    ProcessedPercentage = bytesTotal > 0 ? bytesDone * 100.0 / bytesTotal : 100
                });
            }
        }

        // Each file is listed with its local target; item.Name is replaced by its full remote path.
        private void Collect(string remote, SftpItem item, string local, bool recursive,
            List<KeyValuePair<string, SftpItem>> files, List<string> dirs)
        {
            if (!item.IsDirectory)
            {
                item.Name = remote;
                files.Add(new KeyValuePair<string, SftpItem>(local, item));
                return;
            }
            dirs.Add(local);
            foreach (var sub in GetList(remote))
                if (recursive || !sub.IsDirectory)
                    Collect(remote + "/" + sub.Name, sub, Path.Combine(local, sub.Name), recursive, files, dirs);
        }

        private SftpBatchTransferProblemDetectedEventArgs Problem(SftpBatchTransferProblemType type,
            SftpBatchTransferAction possible, string local, string remote, SftpItem item)
        {
            var fi = new FileInfo(local);
            var e = new SftpBatchTransferProblemDetectedEventArgs
            {
                ProblemType = type,
                PossibleActions = possible,
                Action = SftpBatchTransferAction.ThrowException,
                LocalPath = local,
                RemotePath = remote,
                LocalFileLength = fi.Exists ? fi.Length : -1,
                LocalFileModified = fi.Exists ? fi.LastWriteTime : DateTime.MinValue,
                RemoteFileLength = item.Size,
                RemoteFileModified = item.Modified
            };
            BatchTransferProblemDetected?.Invoke(this, e);
            return e;
        }

        // Returns the local path to write, or null to skip the file.
        private string OnLocalFileExists(string local, string remote, SftpItem item)
        {
            var e = Problem(SftpBatchTransferProblemType.LocalFileAlreadyExists,
                SftpBatchTransferAction.Skip | SftpBatchTransferAction.OverwriteAlways | SftpBatchTransferAction.OverwriteIfOlder |
                SftpBatchTransferAction.OverwriteIfDifferentLength | SftpBatchTransferAction.Rename | SftpBatchTransferAction.ThrowException,
                local, remote, item);
            var a = e.Action;
            if ((a & SftpBatchTransferAction.OverwriteAlways) != 0)
                return local;
            if ((a & SftpBatchTransferAction.OverwriteIfDifferentLength) != 0 && e.LocalFileLength != item.Size)
                return local;
            if ((a & SftpBatchTransferAction.OverwriteIfOlder) != 0 && e.LocalFileModified < item.Modified)
                return local;
            if ((a & SftpBatchTransferAction.Rename) != 0)
            {
                if (!string.IsNullOrEmpty(e.NewName))
                    return Path.Combine(Path.GetDirectoryName(local), e.NewName);
                for (int i = 1; ; i++)
                {
                    var name = Path.Combine(Path.GetDirectoryName(local),
                        string.Format("{0} ({1}){2}", Path.GetFileNameWithoutExtension(local), i, Path.GetExtension(local)));
                    if (!File.Exists(name))
                        return name;
                }
            }
            if ((a & (SftpBatchTransferAction.Skip | SftpBatchTransferAction.OverwriteIfDifferentLength | SftpBatchTransferAction.OverwriteIfOlder)) != 0)
                return null;
            throw new SftpException(string.Format("The local file '{0}' already exists.", local));
        }
    }
}
