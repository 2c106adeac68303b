/*
 * Exposes a remote server as a FileSystemBase over SFTP using the Rebex Sftp client. A lazily
 * built shared client, which Connect opens and logs in, serves listing, existence checks, deletes,
 * renames and symlink resolution. Transfers use other connections: DownloadEntry opens its own for
 * each call, while the batch, stream and upload methods take one cached in a caller's state
 * dictionary under "client", which also keeps a "lastAction" answer so one existing-file decision
 * can apply to a whole batch. Uploads first create missing parent folders under a root path and
 * then settle any clash with an existing remote file before writing. GetTargetHost and
 * GetCredentials ask the user for the host and login through dialogs and store SSH settings in
 * ConnectionsConfig.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Rebex;
using Rebex.Net;

using Nordemex.MPP.Common;
using System.Collections.Concurrent;

namespace Nordemex.MPP.Net.Remote
{
    public class SFTPFileSystem : FileSystemBase
    {
        /// <summary>
        /// Port used when the constructor receives a port of zero.
        /// </summary>
        public const ushort DefaultPort = 22;
        #region Fields

        /// <summary>
        /// Shared client, built on first use by the Client property and disposed and cleared by
        /// Dispose; transfer methods that take a state dictionary use their own clients instead.
        /// </summary>
        protected Sftp client;
        /// <summary>
        /// Characters that may not appear in a path segment; returned by InvalidPathChars.
        /// </summary>
        protected static readonly char[] invalidPathChars = "/\0".ToCharArray();
        #endregion


        /// <summary>
        /// Only stores settings and builds the root entry; no connection is opened until Connect or
        /// a transfer method runs.
        /// </summary>
        public SFTPFileSystem(string host, ushort port, string userID, string password)
            : base(host, port, userID, password)
        {
            IsLocal = false;
            // A zero port falls back to the standard SFTP port 22.
            if (Port <= 0)
                Port = DefaultPort;

            // Root entry named "/", matching the '/' delimiter that MakePath treats as the root
            // segment.
            RootEntry = new FSEntry
            {
                Name = "/",
                IsDirectory = true,
                Type = FSEntry.FSItemType.Directory
            };
        }

        /// <summary>
        /// Asks for a host, offering saved SSH connection names as choices. It returns true only
        /// when the dialog ends with OK. server is then overwritten, while port changes only when
        /// the entry holds a port above zero, so the caller's port otherwise stays.
        /// </summary>
        public override bool GetTargetHost(IWin32Window parent, 
            ref string server, ref ushort port, ref object tag)
        {
            var res = false;
            var sshconnections = new List<string>();
            foreach (var s in ConnectionsConfig.Cfg.SSHConnections.Keys)
                sshconnections.Add(s);

            using (var qv = new frmQueryValue("Connect to server", "Please specify the server name or IP address",
                string.Empty, false, sshconnections))
            {
                // Input counts as valid only if the host part resolves through DNS; a lookup
                // failure surfaces as an exception, whose message becomes the error shown in the
                // dialog.
                qv.ValidateInput += (sender1, e1) =>
                    {
                        try
                        {
                            string host = string.Empty;
                            ushort prt = 0;
                            ParseHostEntry(e1.Value, out host, out prt);
                            var ipe = Dns.GetHostEntry(host);
                            e1.IsValid = ipe != null;
                            if (!e1.IsValid)
                                e1.ErrorMessage =
                                    string.Format("Unable to resolve host `{0}`.", host);
                        }
                        catch(Exception ex)
                        {
                            e1.ErrorMessage = ex.Message;
                            e1.IsValid = false;
                        }
                    };
                if (qv.ShowDialog(parent) == DialogResult.OK)
                {
                    var prt = (ushort)0;
                    // The value is parsed a second time because the validator's local results are
                    // not kept.
                    ParseHostEntry(qv.Value, out server, out prt);
                    if (prt > 0)
                        port = prt;
                    res = true;
                }
            }

            return res;
        }

        /// <summary>
        /// Returns stored credentials without showing a dialog on the first call, if the server's
        /// saved entry has RememberPassword set. Otherwise it shows the login dialog prefilled with
        /// the passed values. On OK it returns them and writes them to config; any other result
        /// returns false and leaves the ref arguments as they were.
        /// </summary>
        public override bool GetCredentials(IWin32Window parent, 
            string server, ushort port, bool isFirstCall, ref string userName, ref string password,
            ref bool rememberPassword, ref object tag)
        {
            var res = false;

            if (isFirstCall)
            {
                var ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
                if (ci != null && ci.RememberPassword)
                {
                    userName = ci.UserID;
                    password = ci.Password;
                    res = true;
                }
            }

            if (!res)
            {
                using (var frm = new frmSSHLogin(server, userName, password, rememberPassword))
                {
                    var dlg = frm.ShowDialog(parent);
                    switch (dlg)
                    {
                        case System.Windows.Forms.DialogResult.OK:
                            res = true;
                            userName = frm.UserID;
                            password = frm.Password;
                            rememberPassword = frm.RememberPassword;
                            // The saved entry is created or updated and the config saved on every
                            // OK, whatever the remember-password choice; new entries are keyed by
                            // the lower-cased server name.
                            var ci = ConnectionsConfig.Cfg.GetSSHConnectionInfo(server);
                            if (ci == null)
                            {
                                ci = new SSHConnectionInfo(userName, password, rememberPassword);
                                ConnectionsConfig.Cfg.SSHConnections[server.ToLower()] = ci;
                            }
                            else
                            {
                                ci.UserID = userName;
                                ci.Password = password;
                                ci.RememberPassword = rememberPassword;
                            }
                            ConnectionsConfig.Cfg.Save();
                            break;
                    }
                }
            }
            return res;
        }


        #region Public properties

        public override string FileSystemType
        {
            get { return "SFTP"; }
        }

        public override char[] InvalidPathChars
        {
            get { return invalidPathChars; }
        }

        public override char PathDelimiter
        {
            get { return '/'; }
        }

        /// <summary>
        /// Paths are compared case-sensitively, as on Unix servers.
        /// </summary>
        public override bool IsCaseSensitive
        {
            get { return true; }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Builds an unconnected client with UTF-8 text encoding; callers must connect and log in
        /// themselves.
        /// </summary>
        private Sftp CreateClient()
        {
            var client = new Sftp();
            client.Encoding = Encoding.UTF8;
            return client;
        }

        /// <summary>
        /// Builds the shared client lazily but does not connect it, so members that use it need
        /// Connect to have run first.
        /// </summary>
        private Sftp Client
        {
            get
            {
                if (client == null)
                    client = CreateClient();
                return client;
            }
        }

        #endregion


        #region FileSystemBase implementation

        /// <summary>
        /// Does nothing when already connected. After login the server's current directory is
        /// recorded as HomeFolder.
        /// </summary>
        public override void Connect()
        {
            if (!IsConnected)
            {
                Client.Connect(Host, (int)Port);
                Client.Login(UserID, Password);
                IsConnected = true;
                HomeFolder = Client.GetCurrentDirectory();
            }
        }

        public override void Disconnect()
        {
            if (IsConnected)
            {
                Client.Disconnect();
                IsConnected = false;
            }
        }

        /// <summary>
        /// Releases only the shared client; clients cached in a state dictionary stay with that
        /// dictionary.
        /// </summary>
        public override void Dispose()
        {
            client.SafeDispose(false);
            client = null;
        }

        /// <summary>
        /// Copies an SftpItem into an FSEntry. Permissions and Type are numeric casts, so the
        /// FSEntry enums must hold the same values as the Rebex ones. Every entry is marked IsUnix.
        /// </summary>
        private FSEntry CreateEntry(SftpItem item)
        {
            return new FSEntry
            {
                Accessed = item.Accessed,
                Created = item.Created,
                Group = item.Group,
                IsDirectory = item.IsDirectory,
                IsFile = item.IsFile,
                IsSymlink = item.IsSymlink,
                Modified = item.Modified,
                Name = item.Name,
                Permissions = (FSEntry.FSPermissions)item.Permissions,
                Size = item.Size,
                Type = (FSEntry.FSItemType)item.Type,
                User = item.User,
                IsUnix = true,
            };
        }

        /// <summary>
        /// Lists one directory ("/" when path is null or empty) and returns its items. When
        /// parentEntry is given, each item is also added to its Subitems. With recursion, deeper
        /// levels appear only in those Subitems and the returned list keeps just the top level.
        /// Example: listing "/a", which holds folder b with c.txt inside, returns [b] with
        /// b.Subitems = [c.txt]. A null listing gives null.
        /// </summary>
        private FSEntryList GetEntries(string path, bool recurseIntoDirs, FSEntry parentEntry)
        {
            var items = Client.GetList(
                    string.IsNullOrEmpty(path) ? "/" : path);
            if (items != null)
            {
                var res = new FSEntryList();
                FSEntry entry;
                foreach (SftpItem item in items)
                {
                    entry = CreateEntry(item);
                    res.Add(entry);
                    if (parentEntry != null)
                    {
                        if (parentEntry.Subitems == null)
                            parentEntry.Subitems = new FSEntryList();
                        parentEntry.Subitems.Add(entry);
                    }

                    // The recursive call's return value is dropped; its results survive only
                    // through the entry passed as parentEntry.
                    if (recurseIntoDirs && entry.IsDirectory)
                        GetEntries(path + "/" + entry.Name, recurseIntoDirs, entry);
                }

                return res;
            }
            return null;
        }

        /// <summary>
        /// The listing does the recursion itself, so recursedIntoDirs simply echoes the request.
        /// </summary>
        public override FSEntryList GetEntries(string path, bool recurseIntoDirs,
            out bool recursedIntoDirs)
        {
            recursedIntoDirs = recurseIntoDirs;
            return GetEntries(path, recurseIntoDirs, null);
        }

        /// <summary>
        /// Joins entry names with '/', with no delimiter added straight after a "/" root entry.
        /// Example: ["/", "home", "u"] gives "/", then "/home" (no slash since delim is still
        /// false), then "/home/u". An empty list yields an empty string.
        /// </summary>
        public override string MakePath(FSEntryList path)
        {
            var res = new StringBuilder();
            var delim = false;

            for (var i = 0; i < path.Count; i++)
            {
                if (delim)
                    res.Append('/');
                var entry = path[i];
                if (entry.Name != "/")
                    delim = true;
                res.AppendFormat("{0}", entry.Name);
            }

            return res.ToString();
        }

        #region SplitPath

        /// <summary>
        /// Splits on '/' with quoted segments handled by SqlUtils, drops empty segments and
        /// unquotes each one. Example: "/home//u" gives ["home", "u"], so leading and doubled
        /// slashes disappear.
        /// </summary>
        public override List<string> SplitPath(string path)
        {
            var res = new List<string>();
            var names = SqlUtils.SplitQuotedString(path, '/');
            foreach (var s in names)
            {
                if (!string.IsNullOrEmpty(s))
                    res.Add(s.UnQuoteIdentifier());
            }
            return res;
        }

        #endregion


        /// <summary>
        /// Acts only when the object is an Sftp client. Errors are logged and not rethrown, since
        /// this runs from inside transfer progress handlers.
        /// </summary>
        public override void AbortTransfer(object client, FSOperation operation)
        {
            if (client != null)
            {
                if (client is Sftp)
                {
                    try
                    {
                        ((Sftp)client).AbortTransfer();
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Downloads one remote file into stream from remoteOffset on, over a fresh connection that
        /// the using block disposes; the shared client and any state dictionary are left alone.
        /// </summary>
        public override void DownloadEntry(string remotePath, Stream stream, long remoteOffset,
            TransferProgressHandler progress, FSOperation operation)
        {
            Utilities.Log.enter(
                "Sftp.DownloadEntry(remotePath: `{0}`, remoteOffset: {1}, stream: {2})",
                remotePath, remoteOffset, stream);
            try
            {
                using (var client = CreateClient())
                {
                    client.Connect(Host, (int)Port);
                    client.Login(UserID, Password);

                    // Progress reports one file in total, counted as done only on the finished
                    // event. Each event also checks the operation's abort flag and stops the
                    // client that raised it.
                    client.TransferProgress += 
                        (sender, e) =>
                            {
                                if (progress != null)
                                {
                                    var ea = new TransferProgressEventArgs(e.BytesPerSecond,
                                        e.BytesTotal,
                                        e.BytesTransferred,
                                        e.Finished,
                                        e.LocalPath,
                                        e.ProgressPercentage,
                                        e.RemotePath,
                                        1,
                                        e.Finished ? 1 : 0,
                                        operation);
                                    progress(this, ea);
                                }
                                if (operation.IsNotNull() && operation.Aborted)
                                    AbortTransfer(sender, operation);
                            };
                    client.GetFile(remotePath, stream, (long)remoteOffset, -1L);
                }
            }
            finally
            {
                Utilities.Log.leave("Sftp.DownloadEntry()");
            }
        }

        #region Batch transfer actions mapping

        /// <summary>
        /// Converts Rebex batch flags to the app's ExistingFilesAction flags one bit at a time;
        /// flags with no counterpart, such as DeleteContent, are dropped. Example: Skip |
        /// OverwriteAlways maps to Skip | Overwrite, and NotSpecified maps to None.
        /// </summary>
        private ExistingFilesAction GetExistingAction(SftpBatchTransferAction action)
        {
            var res = ExistingFilesAction.None;

            if ((action & SftpBatchTransferAction.Skip) == SftpBatchTransferAction.Skip)
                res |= ExistingFilesAction.Skip;

            if ((action & SftpBatchTransferAction.OverwriteAlways) == SftpBatchTransferAction.OverwriteAlways)
                res |= ExistingFilesAction.Overwrite;

            if ((action & SftpBatchTransferAction.OverwriteIfDifferentLength) == SftpBatchTransferAction.OverwriteIfDifferentLength)
                res |= ExistingFilesAction.OverwriteIfDifferentSize;

            if ((action & SftpBatchTransferAction.OverwriteIfOlder) == SftpBatchTransferAction.OverwriteIfOlder)
                res |= ExistingFilesAction.OverwriteIfOlder;

            if ((action & SftpBatchTransferAction.Rename) == SftpBatchTransferAction.Rename)
                res |= ExistingFilesAction.Rename;

            if ((action & SftpBatchTransferAction.ThrowException) == SftpBatchTransferAction.ThrowException)
                res |= ExistingFilesAction.Abort;

            return res;
        }

        /// <summary>
        /// Reverse of GetExistingAction: Overwrite becomes OverwriteAlways,
        /// OverwriteIfDifferentSize becomes OverwriteIfDifferentLength and Abort becomes
        /// ThrowException; None gives NotSpecified.
        /// </summary>
        private SftpBatchTransferAction GetBatchTransferAction(ExistingFilesAction action)
        {
            var res = SftpBatchTransferAction.NotSpecified;

            if ((action & ExistingFilesAction.Skip) == ExistingFilesAction.Skip)
                res |= SftpBatchTransferAction.Skip;

            if ((action & ExistingFilesAction.Overwrite) == ExistingFilesAction.Overwrite)
                res |= SftpBatchTransferAction.OverwriteAlways;

            if ((action & ExistingFilesAction.OverwriteIfDifferentSize) == ExistingFilesAction.OverwriteIfDifferentSize)
                res |= SftpBatchTransferAction.OverwriteIfDifferentLength;

            if ((action & ExistingFilesAction.OverwriteIfOlder) == ExistingFilesAction.OverwriteIfOlder)
                res |= SftpBatchTransferAction.OverwriteIfOlder;

            if ((action & ExistingFilesAction.Rename) == ExistingFilesAction.Rename)
                res |= SftpBatchTransferAction.Rename;

            if ((action & ExistingFilesAction.Abort) == ExistingFilesAction.Abort)
                res |= SftpBatchTransferAction.ThrowException;

            return res;
        }


        #endregion


        /// <summary>
        /// Downloads remotePath into localPath as a Rebex batch, recursing and resuming when
        /// recursive is set. With a state dictionary the client is taken from or left in the state
        /// for later calls; without one it is created here and disposed on exit.
        /// </summary>
        public override void DownloadEntries(string remotePath, FSEntry remoteEntry,
            string localPath, ExistingFileActionHandler onExistingFileAction, bool recursive,
            TransferProgressHandler fileProgress, TransferProgressHandler batchProgress,
            FSOperation operation, DisposableObjectDictionary state)
        {
            Utilities.Log.enter(
                "Sftp.DownloadEntries(remotePath: `{0}`, recursive: {1})", remotePath, recursive);
            Sftp client = null;
            try
            {
                bool createdNew = false;
                client = GetOrCreateClient(state, out createdNew, false);
                // Handlers are attached only to a newly created client. A client reused from state
                // keeps the handlers of the call that created it, so they capture that first
                // call's progress callbacks, operation, handler and state.
                if (createdNew)
                {
                    client.TransferProgress +=
                        (sender, e) =>
                        {
                            if (fileProgress != null)
                            {
                                var ea = new TransferProgressEventArgs(e.BytesPerSecond,
                                    e.BytesTotal,
                                    e.BytesTransferred,
                                    e.Finished,
                                    e.LocalPath,
                                    e.ProgressPercentage,
                                    e.RemotePath,
                                    1,
                                    e.Finished ? 1 : 0,
                                    operation);
                                fileProgress(this, ea);
                            }
                            if (operation.IsNotNull() && operation.Aborted)
                                AbortTransfer(sender, operation);
                        };

                    client.BatchTransferProgress +=
                        (sender, e) =>
                            {
                                if (batchProgress != null)
                                {
                                    // Batch events carry no speed or transferred byte count, so -1
                                    // fills those slots and Finished is always passed as false.
                                    var ea = new TransferProgressEventArgs(-1,
                                        e.BytesTotal,
                                        -1,
                                        false,
                                        e.LocalPath,
                                        e.ProcessedPercentage,
                                        e.RemotePath,
                                        e.FilesTotal,
                                        e.FilesTransferred,
                                        operation);
                                    batchProgress(this, ea);
                                }
                                if (operation.IsNotNull() && operation.Aborted)
                                    AbortTransfer(sender, operation);
                            };

                    client.BatchTransferProblemDetected +=
                        (sender, e) =>
                            {
                                switch (e.ProblemType)
                                {
                                    // Target folders that are not empty have their contents
                                    // deleted, and server files missing mid-batch are skipped,
                                    // without asking the user.
                                    case SftpBatchTransferProblemType.NotEmptyFolder:
                                        e.Action = SftpBatchTransferAction.DeleteContent;
                                        break;

                                    case SftpBatchTransferProblemType.DownloadMissingServerFile:
                                        e.Action = SftpBatchTransferAction.Skip;
                                        break;

                                    default:
                                        // A stored "lastAction" of the Rebex action type answers
                                        // the problem without asking. Without state, the seed
                                        // value ThrowException stays in lastAction; with state,
                                        // TryGetValue replaces it.
                                        object lastAction = SftpBatchTransferAction.ThrowException;
                                        if ((state.IsNotNull()) &&
                                            state.TryGetValue("lastAction", out lastAction) &&
                                            (lastAction.IsNotNull()) &&
                                            (lastAction is SftpBatchTransferAction))
                                            e.Action = (SftpBatchTransferAction)lastAction;
                                        else
                                        {
                                            // Abort is the default result: the handler is asked
                                            // only for local files that already exist, and only
                                            // when a handler is present.
                                            e.Action = SftpBatchTransferAction.ThrowException;

                                            if ((e.ProblemType == SftpBatchTransferProblemType.LocalFileAlreadyExists) &&
                                                (onExistingFileAction.IsNotNull()))
                                            {
                                                var possibleActions = GetExistingAction(e.PossibleActions);
                                                // The default offered to the user is OverwriteAlways
                                                // when lastAction is null, otherwise the value left
                                                // in lastAction, for example ThrowException when
                                                // there is no state, which reaches the user as
                                                // Abort.
                                                var defAction = lastAction.IsNull() ?
                                                    SftpBatchTransferAction.OverwriteAlways : (SftpBatchTransferAction)lastAction;
                                                var defExistingAction = GetExistingAction(defAction);

                                                // Get the name of the existing file or folder
                                                var names = SplitPath(e.RemotePath);
                                                var name = string.Empty;
                                                if ((names.IsNotNull()) && (names.Count > 0))
                                                    name = names[names.Count - 1];

                                                // The remote source comes first and the existing
                                                // local target second, matching UploadEntry, where
                                                // the local source comes first and the existing
                                                // remote file second.
                                                var ea = new ExistingFileActionEventArgs(e.RemoteFileLength,
                                                    e.RemoteFileModified,
                                                    e.RemotePath,
                                                    name,
                                                    possibleActions,
                                                    defExistingAction,
                                                    e.LocalFileLength,
                                                    e.LocalFileModified,
                                                    e.LocalPath,
                                                    Path.GetFileName(e.LocalPath));
                                                onExistingFileAction(this, ea);
                                                e.Action = GetBatchTransferAction(ea.Action);
                                                if (!string.IsNullOrEmpty(ea.NewName))
                                                    e.NewName = ea.NewName;
                                                // With ApplyToAll the mapped Rebex action is stored,
                                                // so later conflicts in calls sharing this state
                                                // take the first branch and skip the prompt.
                                                if (ea.ApplyToAll && state.IsNotNull())
                                                    state["lastAction"] = e.Action;
                                            }
                                        }
                                        break;
                                }
                            };
                }

                // A non-recursive call passes no options at all, so resume applies only to
                // recursive downloads.
                var opts = SftpBatchTransferOptions.None;
                if (recursive)
                    opts |= SftpBatchTransferOptions.Recursive | SftpBatchTransferOptions.Resume;

                client.GetFiles(remotePath, localPath, opts);
            }
            finally
            {
                // Only a client with no state dictionary to own it is disposed here; one held in
                // state stays open for reuse.
                if (state.IsNull())
                    client.SafeDispose(true);
                Utilities.Log.leave("Sftp.DownloadEntries()");
            }
        }

        /// <summary>
        /// Opens a read stream on the remote file. State is required because the client behind the
        /// stream is not disposed here and must stay held in the state dictionary.
        /// </summary>
        public override Stream GetDownloadStream(string remotePath,
            FSOperation operation, DisposableObjectDictionary state)
        {
            Utilities.Log.enter(
                "Sftp.GetEntryStream(remotePath: `{0}`)", remotePath);
            Stream res = null;
            try
            {
                var client = GetOrCreateClient(state, true);
                res = client.GetStream(remotePath,
                    FileMode.Open, FileAccess.Read);
            }
            finally
            {
                Utilities.Log.leave("Sftp.GetEntryStream() = {0}", res);
            }
            return res;
        }

        /// <summary>
        /// Same as the overload below, with the created-new flag dropped.
        /// </summary>
        private Sftp GetOrCreateClient(DisposableObjectDictionary state, bool stateRequired)
        {
            var b = false;
            return GetOrCreateClient(state, out b, stateRequired);
        }

        /// <summary>
        /// Returns the Sftp stored under "client" in state. If there is none, or the stored value
        /// is not an Sftp, it creates a client, connects, logs in and, when state exists, stores
        /// it. A missing state throws only when stateRequired is set; otherwise the new client
        /// belongs to the caller. A cached client is returned as is, with no check that it is still
        /// connected.
        /// </summary>
        private Sftp GetOrCreateClient(DisposableObjectDictionary state,
            out bool createdNew, bool stateRequired)
        {
            Sftp client = null;
            if (state.IsNotNull())
            {
                object clientObj = null;
                if (state.TryGetValue("client", out clientObj))
                    client = clientObj as Sftp;
            }
            else if (stateRequired)
                throw new Exception(msgStateRequired);

            createdNew = client.IsNull();
            if (createdNew)
            {
                Utilities.Log.trace("Creating a client...");
                client = CreateClient();
                Utilities.Log.trace("Connecting...");
                client.Connect(Host, (int)Port);
                Utilities.Log.trace("Logging on...");
                client.Login(UserID, Password);

                if (state.IsNotNull())
                    state["client"] = client;
            }
            return client;
        }

        /// <summary>
        /// Uploads stream to remotePath after creating missing parent folders and settling any
        /// clash with an existing file. It returns the server's entry for the written file, or null
        /// when the upload is skipped. newFolder receives the first folder of the chain CreatePath
        /// builds, with its subfolders, or null.
        /// </summary>
        public override FSEntry UploadEntry(string remotePath, string rootPath, Stream stream, long remoteOffset,
            TransferProgressHandler progress, FSOperation operation,
            out FSEntry newFolder, DisposableObjectDictionary state,
            ExistingFileActionHandler onExistingFileAction,
            string localName, string localPath, long localSize, DateTime localModified)
        {
            Utilities.Log.enter("Sftp.UploadEntry(remotePath: `{0}`, remoteOffset: {1}, stream: {2})", remotePath, remoteOffset, stream);
            FSEntry res = null;
            newFolder = null;
            Sftp client = null;

            try
            {
                // As in DownloadEntries, only a new client gets the progress handler, so a client
                // reused from state reports to the first caller's callback.
                client = GetOrCreateClient(state, out bool createNew, false);
                if (createNew)
                {
                    client.TransferProgress +=
                        (sender, e) =>
                            {
                                if (progress != null)
                                {
                                    var ea = new TransferProgressEventArgs(e.BytesPerSecond,
                                        e.BytesTotal,
                                        e.BytesTransferred,
                                        e.Finished,
                                        e.LocalPath,
                                        e.ProgressPercentage,
                                        e.RemotePath,
                                        1,
                                        e.Finished ? 1 : 0,
                                        operation);
                                    progress(this, ea);
                                }
                                if (operation.IsNotNull() && operation.Aborted)
                                    AbortTransfer(sender, operation);
                            };
                }
                //Find out if the folder exists and create it if necessary
                newFolder = EnsureFolderExists(remotePath, rootPath, client);
                var doUpload = true;

                //Check if the file already exists
                var existing = client.GetInfo(remotePath, false);
                if (existing.IsNotNull())
                    doUpload = GetExistingFileAction(localName, localPath, localSize, localModified,
                        existing, remotePath, state, onExistingFileAction);
                if (doUpload)
                {
                    // The declared length is the stream's own length, falling back to localSize
                    // when that is reported as -1.
                    var ptr = client.PutFile(stream, remotePath, (long)remoteOffset, 
                        stream.Length > -1 ? stream.Length : localSize);
                    Utilities.Log.trace("stream after uplaod: pos={0}", stream.Position);
                    Utilities.Log.trace("bytes written: {0}", ptr);
                    // Get the diretory item back, to learn its length, etc
                    var item = client.GetInfo(remotePath, false);
                    if (item.IsNotNull())
                        res = CreateEntry(item);
                }
            }
            finally
            {
                if (state.IsNull())
                    client.SafeDispose(true);
                Utilities.Log.leave("Sftp.UploadEntry()");
            }

            return res;
        }

        /// <summary>
        /// Same folder and clash handling as UploadEntry, but returns a write stream for the caller
        /// to fill instead of copying. FileMode.Create replaces an existing file. State is required
        /// because the client must outlive this call. Returns null when the user chose to skip.
        /// </summary>
        public override Stream GetUploadStream(string remotePath, string rootPath,
            string localName, string localPath, FSOperation operation,
            out FSEntry newFolder, DisposableObjectDictionary state,
            ExistingFileActionHandler onExistingFileAction, long localSize, DateTime localModified)
        {
            Utilities.Log.enter(
                "Sftp.GetUploadStream(remotePath: `{0}`)", remotePath);
            Stream res = null;
            newFolder = null;
            Sftp client = null;
            try
            {
                client = GetOrCreateClient(state, true);
                //Find out if the folder exists and create it if necessary
                newFolder = EnsureFolderExists(remotePath, rootPath, client);

                string fileName = remotePath;
                var doUpload = true;

                //Check if the file already exists
                var existing = client.GetInfo(fileName, false);
                if (existing.IsNotNull())
                    doUpload = GetExistingFileAction(localName, localPath, localSize, localModified,
                        existing, fileName, state, onExistingFileAction);

                if (doUpload)
                    res = client.GetStream(fileName, FileMode.Create, FileAccess.Write);
            }
            finally
            {
                Utilities.Log.leave("Sftp.GetUploadStream() = {0}", res);
            }
            return res;
        }


        /// <summary>
        /// Appends '/' unless the path already ends with it, so "a" gives "a/" and "a/" stays as
        /// is.
        /// </summary>
        private string EnsureTrailingPathDelimeter(string path)
        {
            if (path.EndsWith(PathDelimiter.ToString()))
                return path;
            else
                return path + PathDelimiter;
        }

        /// <summary>
        /// Makes sure rootPath joined with relativePath exists, creating each missing level in
        /// turn. It returns null when the full path already exists. Otherwise it returns an entry
        /// for the first segment with each later segment nested as a subitem, existing levels
        /// included. Example: root "/data/" and "a/b" with only /data/a present returns entry a
        /// with child b, and only b is created.
        /// </summary>
        private FSEntry CreatePath(string rootPath, string relativePath, Sftp client)
        {
            FSEntry newFolder = null;

            if (!client.DirectoryExists(CombinePath(rootPath, relativePath)))
            {
                var relParts = relativePath.Split(new char[] { PathDelimiter },
                    StringSplitOptions.RemoveEmptyEntries);

                var sb = rootPath; ;
                FSEntry parentFldr = null;
                foreach (string rfp in relParts)
                {
                    sb = CombinePath(sb, rfp);
                    var f = client.GetInfo(sb, false);
                    if (f.IsNull())
                    {
                        client.CreateDirectory(sb);

                        //Find it again to see the date of creation and attributes
                        f = client.GetInfo(sb);
                    }
                    if (f.IsNull())
                        break;

                    var entr = CreateEntry(f);
                    if (newFolder.IsNull())
                        newFolder = entr;
                    else
                        parentFldr.AddSubitem(entr, true);
                    parentFldr = entr;
                }
            }

            return newFolder;
        }

        /// <summary>
        /// Creates the folders between rootPath and the file named by remotePath. Example: root
        /// "/data" and remote "/data/a/b/f.txt" give root "/data/", relative "a/b/f.txt" and last
        /// slash at 3, so CreatePath gets "/data/" and "a/b". A file directly under the root has no
        /// slash after index 0, so nothing is created and null is returned.
        /// </summary>
        private FSEntry EnsureFolderExists(string remotePath, string rootPath, Sftp client)
        {
            FSEntry newFolder = null;

            rootPath = rootPath.EnsureEndsWith(PathDelimiter);
            var relativePath = remotePath;

            if (remotePath.StartsWith(rootPath))
                relativePath = remotePath.TrimStart(rootPath);

            int ix = relativePath.LastIndexOf(PathDelimiter);
            if (ix > 0)
            {
                string fullPath = relativePath.Remove(ix);
                newFolder = CreatePath(rootPath, fullPath, client);
            }

            return newFolder;
        }

        /// <summary>
        /// Decides whether an upload may overwrite an existing remote file: true to write, false to
        /// skip, an ApplicationException to abort. A stored "lastAction" of the ExistingFilesAction
        /// type answers without asking. Because of the type check, a Rebex action stored by
        /// DownloadEntries is passed over and the user is asked. With no stored answer and no
        /// handler the upload aborts.
        /// </summary>
        private bool GetExistingFileAction(string localName, string localPath,
            long localSize, DateTime localModified,
            SftpItem existing, string remotePath,
            DisposableObjectDictionary state, ExistingFileActionHandler onExistingFileAction)
        {
            var res = true;

            object defActionObj = ExistingFilesAction.Abort;
            if (state.IsNotNull() &&
                state.TryGetValue("lastAction", out defActionObj) &&
                (defActionObj.IsNotNull()) && (defActionObj is ExistingFilesAction))
            {
                var action = (ExistingFilesAction)defActionObj;
                switch (action)
                {
                    // Only a stored Skip stops the upload; any other stored value lets it go
                    // ahead.
                    case ExistingFilesAction.Skip:
                        res = false;
                        break;
                }
            }
            else if (onExistingFileAction.IsNotNull())
            {
                var possibleActions = ExistingFilesAction.Skip |
                                        ExistingFilesAction.Overwrite |
                                        ExistingFilesAction.Abort;
                // The default offered is Overwrite when the lookup left null. Without state it
                // stays Abort.
                if (defActionObj.IsNull())
                    defActionObj = ExistingFilesAction.Overwrite;
                var defAction = (ExistingFilesAction)defActionObj;

                // Get the name of the existing file or folder
                List<string> names = SplitPath(remotePath);
                string name = string.Empty;
                if (names.IsNotNull() && (names.Count > 0))
                    name = names[names.Count - 1];

                var ea = new ExistingFileActionEventArgs(
                    localSize, localModified, localPath, localName,
                    possibleActions, defAction,
                    existing.Size, existing.Modified, remotePath, name);
                onExistingFileAction(this, ea);
                // Only Skip and Overwrite are accepted answers; any other choice, Abort included,
                // throws. An answer with ApplyToAll is stored for later files that share the
                // state.
                switch (ea.Action)
                {
                    case ExistingFilesAction.Skip:
                    case ExistingFilesAction.Overwrite:
                        if (ea.Action == ExistingFilesAction.Skip)
                            res = false;
                        if (ea.ApplyToAll && state.IsNotNull())
                            state["lastAction"] = ea.Action;
                        break;

                    default:
                        throw new ApplicationException(
                            "Aborted. The target file already exists");
                }
            }
            else
                throw new ApplicationException(
                    "Aborted. The target file already exists");

            return res;
        }

        /// <summary>
        /// Uses the shared client, so Connect must have run first; the same holds for FileExists,
        /// RemoveFile, RemoveDirectory and the renames.
        /// </summary>
        public override bool DirectoryExists(string folderName)
        {
            var client = Client;
            return client.DirectoryExists(folderName);
        }

        public override bool FileExists(string fileName)
        {
            return Client.FileExists(fileName);
        }

        /// <summary>
        /// Uses the shared client; the overload below uses a client from state, which must be
        /// given.
        /// </summary>
        public override FSEntry CreateDirectory(string parentPath, string folderName)
        {
            return CreateDirectory(Client, parentPath, folderName);
        }

        public override FSEntry CreateDirectory(string parentPath, string folderName, DisposableObjectDictionary state)
        {
            return CreateDirectory(GetOrCreateClient(state, true), parentPath, folderName);
        }

        /// <summary>
        /// Delegates to CreatePath with parentPath as the root, so folderName may hold several
        /// levels such as "a/b". It returns null when the folder already exists.
        /// </summary>
        private FSEntry CreateDirectory(Sftp client, string parentPath, string folderName)
        {
            Utilities.Log.enter(
                "Sftp.CreateDirectory(parentPath: `{0}`, folderName: `{1}`)", parentPath, folderName);
            FSEntry fse = null;
            try
            {
                fse = CreatePath(parentPath, folderName, client);
            }
            finally
            {
                Utilities.Log.leave("Sftp.CreateDirectory()");
            }
            return fse;
        }

        public override void RemoveFile(string fileName)
        {
            Utilities.Log.enter(
                "Sftp.RemoveFile(fileName: `{0}`)", fileName);
            try
            {
                Client.DeleteFile(fileName);
            }
            finally
            {
                Utilities.Log.leave("Sftp.RemoveFile()");
            }
        }

        /// <summary>
        /// Adds every descendant of folder in pre-order, parents before children. Each entry's Name
        /// is rewritten to its full path, so the entries are changed in place. RemoveDirectory
        /// relies on that order when it deletes in reverse.
        /// </summary>
        private void GetItemsToDeleteRecursively(FSEntry folder, string fullPath, FSEntryList itemsToDelete)
        {
            if ((folder.Subitems == null) || (folder.Subitems.Count == 0))
                return;

            foreach (var fse in folder.Subitems)
            {
                var f = CombinePath(fullPath, fse.Name);

                fse.Name = f;
                itemsToDelete.Add(fse);

                if (fse.IsDirectory)
                    this.GetItemsToDeleteRecursively(fse, f, itemsToDelete);
            }
        }

        /// <summary>
        /// Deletes a folder with all its contents. One recursive listing builds the tree, which is
        /// flattened to full paths in pre-order and deleted back to front so children go before
        /// their parents; the folder itself is removed last. Example: "/d" holding x/y.txt gives
        /// ["/d/x", "/d/x/y.txt"], deleted as y.txt, then x, then /d. An empty or null listing goes
        /// straight to removing the folder.
        /// </summary>
        public override void RemoveDirectory(string folderName)
        {
            Utilities.Log.enter(
                "Sftp.RemoveDirectory(folderName: `{0}`)", folderName);
            try
            {
                bool recurseInto = true;
                var fse = GetEntries(folderName, true, out recurseInto);
                if ((fse != null) && (fse.Count > 0))
                {
                    FSEntryList itemsToDelete = new FSEntryList();
                    foreach (FSEntry entry in fse)
                    {
                        entry.Name = CombinePath(folderName, entry.Name);
                        itemsToDelete.Add(entry);
                        if (entry.IsDirectory)
                        {
                            this.GetItemsToDeleteRecursively(entry, entry.Name, itemsToDelete);
                        }
                    }

                    for (int i = itemsToDelete.Count - 1; i >= 0; i--)
                    {
                        // Entries whose full path does not start with folderName are left
                        // undeleted.
                        if (itemsToDelete[i].Name.StartsWith(folderName))
                        {
                            Utilities.Log.trace("Deleting {1} `{0}`", itemsToDelete[i].Name, itemsToDelete[i].Type);
                            if (itemsToDelete[i].IsDirectory)
                                Client.RemoveDirectory(itemsToDelete[i].Name);
                            else
                                Client.DeleteFile(itemsToDelete[i].Name);
                        }
                    }
                }
                Client.RemoveDirectory(folderName);
            }
            finally
            {
                Utilities.Log.leave("Sftp.RemoveDirectory()");
            }
        }

        /// <summary>
        /// Renames on the server, then reads the new path back so the returned entry shows its
        /// current attributes. It serves both files and folders, since SFTP uses one rename request
        /// for both.
        /// </summary>
        private FSEntry RenameEntry(string oldName, string newName)
        {
            Utilities.Log.enter(
                "Sftp.RenameEntry(oldName: `{0}`, newName: `{1}`)", oldName, newName);
            try
            {
                Client.Rename(oldName, newName);
                var item = Client.GetInfo(newName, true);
                if (item.IsNotNull())
                    return CreateEntry(item);
            }
            finally
            {
                Utilities.Log.leave("Sftp.RenameEntry()");
            }
            return null;
        }

        public override FSEntry RenameFile(string oldName, string newName)
        {
            return RenameEntry(oldName, newName);
        }

        public override FSEntry RenameDirectory(string oldName, string newName)
        {
            return RenameEntry(oldName, newName);
        }

        /// <summary>
        /// Follows a symlink to its final target. The entry's full path is built from rootPath and
        /// recorded in usedFullPathStrings, so a path seen before ends the walk with false instead
        /// of looping. The target's parent path is rebuilt from RootEntry plus every target segment
        /// but the last. Example: rootPath ["/", "home"], link "ln" pointing to "/var/data" give
        /// newRootPath ["/", "var"] and a resolved entry "data". Links that point to further links
        /// are appended to newRelativePath and resolved recursively.
        /// </summary>
        public override bool TryResolveSymlink(FSEntry entry, FSEntryList rootPath,
            FSEntryList newRelativePath, HashSet<string> usedFullPathStrings,
            out ResolvedSymlink resolvedSymlink)
        {
            var fullEntryPath = new FSEntryList(rootPath);
            fullEntryPath.Add(entry);
            var fullPath = MakePath(fullEntryPath);

            if (usedFullPathStrings.Contains(fullPath))
            {
                resolvedSymlink = default(ResolvedSymlink);
                return false;
            }
            usedFullPathStrings.Add(fullPath);

            // Going through the Client property creates the client if needed, which the direct
            // field access just below depends on.
            var target = Client.ResolveSymlink(fullPath);
            SftpItem resolvedTargetItem;
            try
            {
                // A failed lookup of the target is rethrown with the link path and its target in
                // the message, since a broken link is the likely cause.
                resolvedTargetItem = this.client.GetInfo(target, true);
            }
            catch (SftpException ex)
            {
                throw new Exception(string.Format(
                    "Perhaps symbolic link '{1}' is broken{0}" +
                    "It resolves into '{2}'{0}" +
                    "with error '{3}'",
                    Environment.NewLine,
                    fullPath,
                    target,
                    ex.Message), ex);
            }
            var resolvedTarget = CreateEntry(resolvedTargetItem);

            var targetPathStrings = SplitPath(target);
            var newRootPath = new FSEntryList();
            if (RootEntry != null)
            {
                newRootPath.Add(RootEntry);
            }
            for (var i = 0; i < targetPathStrings.Count - 1; ++i)
            {
                newRootPath.Add(new FSEntry { Name = targetPathStrings[i] });
            }

            if (resolvedTarget.IsSymlink)
            {
                newRelativePath.Add(resolvedTarget);
                return TryResolveSymlink(resolvedTarget, newRootPath,
                    newRelativePath, usedFullPathStrings, out resolvedSymlink);
            }

            resolvedSymlink = new ResolvedSymlink(resolvedTarget, newRootPath);
            return true;
        }

        #endregion

    }
}
