/*
 * Keeps unsaved editor content recoverable after a crash by mirroring it into isolated storage and
 * reading back what dead sessions left behind. Initialize gives each process a GUID-named folder,
 * holds an exclusive health file open there as a liveness marker and starts a checkpoint thread.
 * The Add methods register windows with their delegates and write into that folder. The thread
 * then periodically, or when signalled, pulls modified content through those delegates and writes
 * one record file per window plus one file per query, UDX or DDL item. GetOrphanData scans other
 * folders whose health file can be opened, turns their files into recovery objects and deletes
 * them, while Done removes this session's files and folder, disposes the store and aborts the
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Win32;
using System.Text;
using System.Security.Cryptography;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Data;
using Nordemex.MPP.Netezza;

namespace Nordemex.MPP.Workbench
{
    /// <summary>
    /// All state is static and shared between the calling threads and the checkpoint thread, so
    /// there is one recovery session per process.
    /// </summary>
    public static class RecoveryManager
    {
        /// <summary>
        /// Appended directly to a folder name to form the health file path, so the leading slash
        /// doubles as the separator: folder abc gives abc/NWBHealth.
        /// </summary>
        private const string HealthFileName = "/NWBHealth";
        /// <summary>
        /// Written as UTF-8 at the start of window files in the signed layout; UnProtectWindowData
        /// compares the first bytes against it to tell that layout from a file holding only
        /// protected bytes.
        /// </summary>
        private const string WindowFileSignature = "WindowData";

        /// <summary>
        /// Opened lazily on first use and cached in the storage field until Done disposes it. A
        /// local install uses the machine store for the assembly; otherwise the per-user
        /// application store is tried first and the machine store is the fallback when that throws.
        /// The CrashRecoverySupport events are hooked up at the moment the store is created, so
        /// windows added or removed through those events are tracked only once some member has
        /// touched Storage.
        /// </summary>
        private static IsolatedStorageFile Storage
        {
            get
            {
                if (storage == null)
                {
                    if (Config.IsLocalInstall)
                        storage = IsolatedStorageFile.GetMachineStoreForAssembly();
                    else
                    {
                        //I've seen the call GetUserStoreForApplication() fail on Windows 7 and I dont' know why
                        try
                        {
                            storage = IsolatedStorageFile.GetUserStoreForApplication();
                        }
                        catch (Exception ex)
                        {
                            Log.error(ex);
                            storage = IsolatedStorageFile.GetMachineStoreForAssembly();
                        }
                    }
                    CrashRecoverySupport.WindowRemoved += WindowRemovedExternally;
                    CrashRecoverySupport.UDXWindowAdded += UDXWindowAddedExternally;
                }
                return storage;
            }
        }

        /// <summary>
        /// Handler for CrashRecoverySupport.WindowRemoved; the sender is passed on as the tag,
        /// which RemoveWindow matches by reference.
        /// </summary>
        private static void WindowRemovedExternally(object sender, EventArgs e)
        {
            RecoveryManager.RemoveWindow(sender);
        }

        /// <summary>
        /// Handler for UDXWindowAdded; registers the UDX designer described by the event arguments
        /// exactly as a direct AddUDXDesigner call would.
        /// </summary>
        private static void UDXWindowAddedExternally(object sender, CrashRecoverySupport.UDXWindowAddedEventArgs e)
        {
            RecoveryManager.AddUDXDesigner(e.Tag, e.ConnectionString, e.GetModifiedQueriesDelegate, e.QueriesSavedDelegate);
        }

        /// <summary>
        /// Writes the value as four bytes, most significant first, independent of the machine's
        /// byte order: 300 becomes 00 00 01 2C.
        /// </summary>
        private static void WriteInt(Stream stream, int value)
        {
            byte[] bytes = new byte[4];

            bytes[0] = (byte)((value >> 24) & 0xFF);
            bytes[1] = (byte)((value >> 16) & 0xFF);
            bytes[2] = (byte)((value >> 8) & 0xFF);
            bytes[3] = (byte)(value & 0xFF);

            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads back the big-endian value written by WriteInt, e.g. bytes 00 00 01 2C give 256 +
        /// 44 = 300. When fewer than four bytes remain it returns 0 without reading, which the
        /// caller treats as an absent section, so a truncated record yields empty values.
        /// </summary>
        private static int ReadInt(Stream stream)
        {
            int retVal = 0;
            if ((stream.Length - stream.Position) >= 4)
            {
                byte[] bytes = new byte[4];
                stream.Read(bytes, 0, bytes.Length);

                retVal = (bytes[0] << 24) | (bytes[1] << 16) | (bytes[2] << 8) | bytes[3];
            }
            return retVal;
        }

        /// <summary>
        /// Builds the signed window-file layout: the UTF-8 signature, a version byte, a big-endian
        /// length followed by the connection string encrypted with DPAPI for the current Windows
        /// user, then a big-endian length followed by the UTF-8 solution name. Only the same
        /// Windows user can later decrypt the connection string.
        /// </summary>
        private static byte[] ProtectWindowData(string connectionString, string solutionName)
        {
            byte[] bytes = ProtectedData.Protect(
                                Encoding.UTF8.GetBytes(connectionString),
                                null, DataProtectionScope.CurrentUser);

            // Null for a null or empty name, which the writer below turns into a length of 0 with
            // no bytes after it, so the record ends with 00 00 00 00.
            byte[] bSolutionName = string.IsNullOrEmpty(solutionName) ? null : Encoding.UTF8.GetBytes(solutionName);

            using (MemoryStream ms = new MemoryStream())
            {
                byte[] signature = Encoding.UTF8.GetBytes(WindowFileSignature);
                ms.Write(signature, 0, signature.Length);
                // Version 2 is the lowest value UnProtectWindowData accepts for this layout;
                // records marked 1 or lower are left unread.
                ms.WriteByte(2);

                WriteInt(ms, bytes.Length);
                ms.Write(bytes, 0, bytes.Length);
                WriteInt(ms, bSolutionName == null ? 0 : bSolutionName.Length);
                if (bSolutionName != null) ms.Write(bSolutionName, 0, bSolutionName.Length);

                // GetBuffer hands back the stream's whole internal array, which can be longer than
                // the bytes written; the reader follows only the declared lengths, so anything
                // past the solution name is not interpreted.
                return ms.GetBuffer();
            }
        }

        /// <summary>
        /// Decodes a window file in either layout. The whole content is first given to
        /// ConnectionsConfig.Unprotect as a bare protected blob; only when that returns an empty
        /// string and the content is longer than the signature is the signed layout parsed. Both
        /// outputs start empty, so an unknown signature or version simply leaves empty strings.
        /// </summary>
        private static void UnProtectWindowData(byte[] content, out string connectionString, out string solutionName)
        {
            solutionName = string.Empty;
            connectionString = ConnectionsConfig.Unprotect(content, string.Empty);
            if (string.IsNullOrEmpty(connectionString) && content.Length > WindowFileSignature.Length)
            //try new format
            {
                using (MemoryStream ms = new MemoryStream(content))
                {
                    byte[] signature = new byte[Encoding.UTF8.GetByteCount(WindowFileSignature)];

                    ms.Read(signature, 0, signature.Length);
                    string capturedSignature = Encoding.UTF8.GetString(signature);
                    // A signature mismatch leaves both outputs empty.
                    if (capturedSignature == WindowFileSignature)
                    {
                        int version = ms.ReadByte();
                        if (version > 1)
                        {
                            //Read the Connection String
                            int length = ReadInt(ms);
                            // A zero length, including the 0 that ReadInt returns on truncation,
                            // leaves the connection string empty.
                            if (length > 0)
                            {
                                signature = new byte[length];
                                ms.Read(signature, 0, signature.Length);

                                connectionString = ConnectionsConfig.Unprotect(signature, string.Empty);
                            }

                            //Read the solution name
                            length = ReadInt(ms);
                            if (length > 0)
                            {
                                signature = new byte[length];
                                ms.Read(signature, 0, signature.Length);
                                solutionName = Encoding.UTF8.GetString(signature);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Body of the checkpoint thread. Each pass waits until forceCheckpointEvent is set or
        /// RecoverySaveTimeMS elapses, then, for each registered window with a
        /// getModifiedQueriesDelegate, asks the window to fill a ModifiedWindowsData, rewrites the
        /// window record if its connection or solution changed, writes one file per modified item
        /// and reports back through queriesSavedDelegate. The loop ends only on
        /// ThreadAbortException, raised by Done; any other exception is logged and the next pass
        /// follows the next wait.
        /// </summary>
        private static void CheckpointRoutine()
        {
            WaitHandle[] handles = new WaitHandle[] { forceCheckpointEvent };
            while (true)
            {
                try
                {
                    // The return value is ignored: a signal and a timeout both trigger the same
                    // full pass, and the AutoResetEvent resets itself so one Set causes only one
                    // early pass.
                    WaitHandle.WaitAny(handles, Config.Cfg.RecoverySaveTimeMS);

                    foreach (CrashRecoverySupport.WindowData window in windows)
                    {
                        if (window.getModifiedQueriesDelegate != null)
                        {
                            CrashRecoverySupport.ModifiedWindowsData windowData = new CrashRecoverySupport.ModifiedWindowsData();
                            window.getModifiedQueriesDelegate(windowData);
                            // The comparison is against the values stored when the window was
                            // registered; those fields are not updated here, so once a window
                            // reports a different connection or solution, its record is rewritten
                            // on every later pass.
                            if (string.Compare(windowData.ConnectionString, window.connectionString, false) != 0 ||
                                string.Compare(windowData.SolutionName, window.solutionName, false) != 0)
                            {
                                // The record is rewritten under the same name, wnd followed by the
                                // tag, so each window keeps one current record file.
                                string fileName = GetMainWindowFileName(TagToString(window.tag), string.Empty);
                                using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                                            fileName,FileMode.OpenOrCreate,
                                                                            RecoveryManager.Storage))
                                {
                                    byte[] bytes = ProtectWindowData(windowData.ConnectionString, windowData.SolutionName);
                                    // OpenOrCreate keeps existing content, so the file is
                                    // truncated first; without this a shorter record would leave
                                    // tail bytes of the previous one after it.
                                    stream.SetLength(0L);
                                    stream.Write(bytes, 0, bytes.Length);
                                }
                            }

                            // Nothing is written and queriesSavedDelegate is not called when the
                            // window reports no modified items.
                            if (windowData.Count > 0)
                            {
                                foreach (CrashRecoverySupport.ModifiedWindowData item in windowData)
                                {
                                    if (item.windowType == CrashRecoverySupport.WindowType.QueryAnalyzer)
                                    {
                                        // One file per query, named sql<windowTag>_<queryTag> in
                                        // this instance's folder, which is the pattern
                                        // ProcessOrphanFolders searches for.
                                        string fileName = GetQueryFileName(TagToString(window.tag), TagToString(item.queryTag));

                                        using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                             fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite,
                                                             FileShare.Read, RecoveryManager.Storage))
                                        {
                                            stream.SetLength(0L);

                                            // The file name and caption go through
                                            // CSVHelper.GetWriteableValue because they share the
                                            // pipe-delimited header line with the other fields.
                                            string file = CSVHelper.GetWriteableValue(item.fileName, '|');
                                            string tabCaption = CSVHelper.GetWriteableValue(item.tabCaption);
                                            // Header version 3 is
                                            // version|file|caption|isSP|imageIndex|isView, then a
                                            // newline and the saved text. Booleans are written as
                                            // True or False and the index in decimal, e.g.
                                            // 3|a.sql|Tab1|False|2|True;
                                            // QueryAnalyzerToRecover.AddSavedData reads the same
                                            // field positions back.
                                            string header = "3" + '|' + file + '|' + tabCaption + '|' +
                                                                item.isSP + '|' + item.imageIndex + '|' + item.isView;
                                            byte[] bytes = Encoding.UTF8.GetBytes(header + Environment.NewLine + item.savedData);
                                            stream.Write(bytes, 0, bytes.Length);
                                        }
                                    }
                                    else if (item.windowType == CrashRecoverySupport.WindowType.EditUDX)
                                    {
                                        // Named udx<windowTag>_<itemTag> in this instance's
                                        // folder.
                                        string fileName = GetUDXFileName(TagToString(window.tag), TagToString(item.queryTag));

                                        using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                             fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite,
                                                             FileShare.Read, RecoveryManager.Storage))
                                        {
                                            stream.SetLength(0L);

                                            // UDX and DDL items use the version 1 header,
                                            // version|fileName, and the body is the saved data
                                            // their recovery classes load as dataset XML.
                                            string header = "1" + '|' + item.fileName;
                                            byte[] bytes = Encoding.UTF8.GetBytes(header + Environment.NewLine + item.savedData);
                                            stream.Write(bytes, 0, bytes.Length);
                                        }
                                    }
                                    else if (item.windowType == CrashRecoverySupport.WindowType.EditDDL)
                                    {
                                        // Named ddl<windowTag>_<itemTag>, with the same header and
                                        // body layout as a UDX item.
                                        string fileName = GetDDLFileName(TagToString(window.tag), TagToString(item.queryTag));

                                        using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                             fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite,
                                                             FileShare.Read, RecoveryManager.Storage))
                                        {
                                            stream.SetLength(0L);

                                            string header = "1" + '|' + item.fileName;
                                            byte[] bytes = Encoding.UTF8.GetBytes(header + Environment.NewLine + item.savedData);
                                            stream.Write(bytes, 0, bytes.Length);
                                        }
                                    }
                                }
                                // Called once per pass after every item file has been written,
                                // with the same ModifiedWindowsData the window filled.
                                if (window.queriesSavedDelegate != null)
                                    window.queriesSavedDelegate(windowData);
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // The Abort issued by Done lands here; leaving the loop lets the thread
                    // finish.
                    break;
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>
        /// Does its work only while indicatorStream is null, so calls after a success are no-ops.
        /// It records the physical root of the current store in the registry, keeping the previous
        /// run's root for GetOrphanData, creates this instance's GUID folder, opens the health file
        /// exclusively and starts the checkpoint thread. A failure in the registry step is logged
        /// and does not stop the rest; if creating the folder or opening the health file fails,
        /// indicatorStream stays null and a later call tries again.
        /// </summary>
        public static void Initialize()
        {
            if (indicatorStream == null)
            {
                try
                {
                    try
                    {
                        using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(BaseConfig.RootRegKeyName))
                        {
                            // Read before it is overwritten below, so lastRecoveryRoot holds the
                            // previous run's storage root.
                            object currentKey = key.GetValue("LastRecoveryLocation");
                            if (currentKey != null && currentKey is string)
                                lastRecoveryRoot = currentKey.ToString();

                            // The physical location is read through the non-public instance
                            // property named RootDirectory, found by reflection with a
                            // case-insensitive name match; if it is absent or returns null,
                            // currentRecoveryRoot stays empty and the registry keeps the old
                            // value.
                            Type t = Storage.GetType();

                            PropertyInfo[] info = t.GetProperties(BindingFlags.Instance|BindingFlags.NonPublic);
                            if (info != null)
                            {
                                foreach (PropertyInfo prop in info)
                                {
                                    if (string.Compare(prop.Name, "RootDirectory", true) == 0)
                                    {
                                        currentKey = prop.GetValue(Storage, new object[0]);
                                        if (currentKey == null) break;

                                        currentRecoveryRoot = currentKey.ToString();
                                        // Storing it lets the next run compare its own root with
                                        // this one and scan this location too when they differ.
                                        key.SetValue("LastRecoveryLocation", currentRecoveryRoot);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                    }

                    // The folder has to exist before the health file can be created in it, and the
                    // Add methods later write into it as well.
                    Storage.CreateDirectory(RecoveryManager.instanceFolder);
                    // Held open with FileShare.None for the life of the session, so other
                    // instances probing this folder in ProcessOrphanFolders fail to open it and
                    // leave the folder alone. Done closes and deletes it.
                    indicatorStream = new IsolatedStorageFileStream(indicatorFileName, FileMode.OpenOrCreate, FileAccess.Write, 
                                                            FileShare.None, Storage);
                    ThreadStart start = new ThreadStart(CheckpointRoutine);
                    // A new Thread is a foreground thread unless IsBackground is set, so the Abort
                    // in Done is what stops it.
                    checkpointThread = new Thread(start);
                    checkpointThread.Start();
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>
        /// Clean-shutdown path: deletes the files of every still-registered window, then closes and
        /// deletes the health file and the instance folder, and finally disposes the store and
        /// aborts the checkpoint thread. The store and thread cleanup sits in the finally so it
        /// still runs when a delete throws; all of it is skipped when Initialize never opened the
        /// health file, though the window files are deleted regardless.
        /// </summary>
        public static void Done()
        {
            foreach (CrashRecoverySupport.WindowData window in windows)
                DeleteFiles(TagToString(window.tag), string.Empty);

            if (indicatorStream != null)
            {
                try
                {
                    indicatorStream.Close();
                    indicatorStream.Dispose();
                    RecoveryManager.Storage.DeleteFile(indicatorFileName);
                    // IsolatedStorageFile.DeleteDirectory removes only an empty directory, so a
                    // file still in the folder, such as fatal.log, makes this throw, and the
                    // exception is logged.
                    RecoveryManager.Storage.DeleteDirectory(RecoveryManager.instanceFolder);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
                finally
                {
                    // The field is cleared before Dispose so a later Storage access creates a
                    // fresh store instead of using the disposed one.
                    if (storage != null) 
                    {
                        IDisposable disp = storage;
                        storage = null;
                        disp.Dispose();
                    }
                    if (checkpointThread != null)
                        checkpointThread.Abort();
                }
            }
        }

        /// <summary>
        /// Opens a file either inside the isolated store, where names use forward slashes, or on
        /// disk for folders found at a previous storage root, where the slashes the callers build
        /// are turned into backslashes.
        /// </summary>
        private static Stream GetStream(string fileName, FileMode mode, FileAccess access, FileShare share, bool isIsolatedStorage)
        {
            if (isIsolatedStorage)
                return new IsolatedStorageFileStream(fileName,mode, access, share, Storage);
            return new FileStream(fileName.Replace('/', '\\'), mode, access, share);
        }

        /*
            This is to process cases where user do not properly close the program.
            Without doing this, there would not be a way to recover data left in the
            storage. The cost is this process will check existing application storage
            from all prior sessions as part of the application initialization.
             
            Each running instance of the program keeps its own folder (named with a
            different guid) holding an open file 'NWBHealth'. When this method is called
            the instance will scan the store for folders of other sessions whose health
            file can be opened, i.e. is no longer held by a running instance. Those folders
            will be analysed looking for data to recover and then they are deleted.
            Folders left at a prior storage location are analysed as well.
          */
        public static List<CrashRecoverySupport.WindowToRecoverBase> GetOrphanData(out string fatalExceptions, 
                                                                                    out int fatalErrorCount)
        {
            // Both outputs are set first so the caller gets zero and an empty string when scanning
            // fails early.
            fatalErrorCount = 0;
            fatalExceptions = string.Empty;

            List<CrashRecoverySupport.WindowToRecoverBase> result = new List<CrashRecoverySupport.WindowToRecoverBase>();
            try
            {
                // These are folder names relative to the store root, which is what Storage calls
                // and GetStream in isolated mode expect.
                string[] folders = Storage.GetDirectoryNames("*");
                StringBuilder fatalErrors = new StringBuilder();

                ProcessOrphanFolders(folders, true, result, fatalErrors, ref fatalErrorCount);

                // A second pass covers the previous storage root only when both roots are known,
                // differ ignoring case and the old one still exists; Directory.GetDirectories
                // yields full paths, hence the non-isolated mode. A failure there is logged and
                // keeps whatever the first pass found.
                if (!string.IsNullOrEmpty(lastRecoveryRoot) && 
                    !string.IsNullOrEmpty(currentRecoveryRoot) &&
                    string.Compare(lastRecoveryRoot, currentRecoveryRoot, true) != 0 && 
                    FileUtils.DirectoryExists(lastRecoveryRoot))
                {
                    try
                    {
                        folders = Directory.GetDirectories(lastRecoveryRoot);
                        ProcessOrphanFolders(folders, false, result, fatalErrors, ref fatalErrorCount);
                    }
                    catch (Exception ex)
                    {
                        Log.error(ex);
                    }
                }
                // Set only after both passes; an exception before this point leaves the text
                // empty, while result and fatalErrorCount keep what was gathered.
                fatalExceptions = fatalErrors.ToString();
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
            return result;
        }

        /// <summary>
        /// Handles one batch of candidate folders. For each folder other than this instance's,
        /// opening its health file with FileShare.None succeeds only when no live instance holds
        /// it; otherwise the open throws, the exception is logged and the folder is left as it is.
        /// While that stream is held, each wnd file is decoded, its item files are parsed into a
        /// recovery object and the window's files are deleted; then any fatal.log is read and, for
        /// folders in the store, the health file and folder are removed.
        /// </summary>
        private static void ProcessOrphanFolders(string[] folders, bool isIsolatedStorage, 
                                                List<CrashRecoverySupport.WindowToRecoverBase> result,
                                                StringBuilder fatalErrors, ref int fatalErrorCount)
        {
            if (folders != null && folders.Length > 0)
            {
                foreach (string folder in folders)
                {
                    // In the non-isolated pass the names are full paths, which never equal the
                    // bare GUID name.
                    if (string.Compare(folder, RecoveryManager.instanceFolder, true) != 0)
                    {
                        string fileName = folder + HealthFileName;
                        try
                        {
                            // Keeping this stream open while the folder is processed stops another
                            // starting instance from claiming the same folder at the same time.
                            using (Stream stm = GetStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None, isIsolatedStorage))
                            {
                                string fileMask = @"wnd*";
                                string path = folder + @"/" + fileMask;
                                string[] fileNames = isIsolatedStorage ?
                                                        Storage.GetFileNames(path) :
                                                        Directory.GetFiles(folder, fileMask);
                                if (fileNames != null && fileNames.Length > 0)
                                {
                                    foreach (string associatedFormFile in fileNames)
                                    {
                                        // The tag is the text after wnd, i.e. the hash string
                                        // TagToString produced, so wnd12345 gives 12345.
                                        // Path.GetFileName is needed because Directory.GetFiles
                                        // returns full paths while the store returns bare names.
                                        string tag = Path.GetFileName(associatedFormFile);
                                        tag = tag.Replace("wnd", string.Empty);
                                        using (Stream s = GetStream(folder + @"/" + Path.GetFileName(associatedFormFile), FileMode.Open, FileAccess.Read,
                                                                    FileShare.Read, isIsolatedStorage))
                                        {
                                            byte[] bytes = new byte[s.Length];
                                            s.Read(bytes, 0, bytes.Length);

                                            string connectionString;
                                            string solutionName;
                                            UnProtectWindowData(bytes, out connectionString, out solutionName);

                                            // The window type is inferred from which prefix has
                                            // files for this tag, tried in the order sql, udx,
                                            // ddl; the first prefix with any match wins, and a tag
                                            // with none of them ends as NA and recovers nothing.
                                            fileMask = @"sql" + tag + @"_*";
                                            path = folder + @"/" + fileMask;
                                            string[] associatedFileNames = isIsolatedStorage ?
                                                                    Storage.GetFileNames(path) :
                                                                    Directory.GetFiles(folder, fileMask);
                                            CrashRecoverySupport.WindowType winType = CrashRecoverySupport.WindowType.QueryAnalyzer;
                                            if (associatedFileNames == null || associatedFileNames.Length == 0)
                                            {
                                                fileMask = @"udx" + tag + @"_*";
                                                path = folder + @"/" + fileMask;
                                                associatedFileNames = isIsolatedStorage ?
                                                                        Storage.GetFileNames(path) :
                                                                        Directory.GetFiles(folder, fileMask);
                                                winType = CrashRecoverySupport.WindowType.EditUDX;

                                                if (associatedFileNames == null || associatedFileNames.Length == 0)
                                                {
                                                    fileMask = @"ddl" + tag + @"_*";
                                                    path = folder + @"/" + fileMask;
                                                    associatedFileNames = isIsolatedStorage ?
                                                                            Storage.GetFileNames(path) :
                                                                            Directory.GetFiles(folder, fileMask);
                                                    winType = CrashRecoverySupport.WindowType.EditDDL;
                                                    if (associatedFileNames == null || associatedFileNames.Length == 0)
                                                    {
                                                        winType = CrashRecoverySupport.WindowType.NA;
                                                    }
                                                }
                                            }

                                            if (associatedFileNames != null && associatedFileNames.Length > 0 && winType != CrashRecoverySupport.WindowType.NA)
                                            {
                                                CrashRecoverySupport.WindowToRecoverBase recoveryWindow = null;
                                                // All item files of one window feed a single
                                                // recovery object, created on the first non-empty
                                                // file; empty files are skipped.
                                                foreach (string itemFileName in associatedFileNames)
                                                {
                                                    using (Stream itemStream = GetStream(folder + @"/" + Path.GetFileName(itemFileName), FileMode.Open,
                                                                                    FileAccess.Read, FileShare.Read, isIsolatedStorage))
                                                    {
                                                        if (itemStream.Length > 0)
                                                        {
                                                            bytes = new byte[itemStream.Length];
                                                            itemStream.Read(bytes, 0, bytes.Length);

                                                            // Item files are decoded as UTF-8, matching how
                                                            // CheckpointRoutine encoded them.
                                                            string data = Encoding.UTF8.GetString(bytes);

                                                            if (data.Length > 0)
                                                            {
                                                                if (recoveryWindow == null)
                                                                {
                                                                    // DDL windows get no connection string and only
                                                                    // query windows receive the solution name.
                                                                    if (winType == CrashRecoverySupport.WindowType.EditUDX)
                                                                        recoveryWindow = new UDXToRecover(connectionString);
                                                                    else if (winType == CrashRecoverySupport.WindowType.EditDDL)
                                                                        recoveryWindow = new DDLToRecover();
                                                                    else
                                                                        recoveryWindow = new QueryAnalyzerToRecover(connectionString, solutionName);
                                                                }
                                                                recoveryWindow.AddSavedData(data);
                                                            }
                                                        }
                                                    }
                                                }
                                                // Added only when parsing produced something usable,
                                                // as judged by each recovery class's HasData.
                                                if (recoveryWindow != null && recoveryWindow.HasData)
                                                    result.Add(recoveryWindow);
                                            }
                                        }
                                        // Runs for each wnd file after it is read, whether or not
                                        // anything was recovered; DeleteFiles goes through Storage
                                        // with this folder as the prefix.
                                        DeleteFiles(tag, folder);
                                    }
                                }
                            }

                            // Reached only after the health file opened, so a fatal log is
                            // reported only from folders whose owner left its health file behind.
                            // A missing or unreadable log is ignored by the empty catch.
                            string logFileName = GetFatalErrorFileName(folder);
                            try
                            {
                                using (Stream fs = GetStream(logFileName, FileMode.Open, FileAccess.Read, FileShare.None, isIsolatedStorage))
                                using (StreamReader sr = new StreamReader(fs))
                                {
                                    string lines = sr.ReadToEnd();
                                    if (!string.IsNullOrEmpty(lines))
                                    {
                                        // Each non-empty log adds one Fatal entry and counts as
                                        // one error, however many exceptions its text describes.
                                        fatalErrors.AppendFormat("Fatal: {0}", lines).AppendLine();
                                        fatalErrorCount++;
                                    }
                                }
                            }
                            catch { } //Nothing really 

                            // Only folders inside the store are deleted; a folder at a previous
                            // root is read but stays in place.
                            if (isIsolatedStorage)
                            {
                                // Removed explicitly because the directory delete below needs an
                                // empty folder.
                                Storage.DeleteFile(fileName);
                                //Try to delete the folder. 
                                try
                                {
                                    Storage.DeleteDirectory(folder);
                                }
                                catch
                                {
                                    //The folder still holds files: delete them first, then the folder
                                    string[] subItems = Storage.GetFileNames(folder + @"/*");
                                    foreach (string subItem in subItems)
                                        Storage.DeleteFile(folder + @"/" + subItem);
                                    Storage.DeleteDirectory(folder);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Log.error(ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Path of a window's record file: folder, then /wnd, then the tag. An empty instFolder
        /// means this instance's folder, so tag 12345 gives &lt;instanceFolder&gt;/wnd12345, while
        /// ProcessOrphanFolders passes another session's folder.
        /// </summary>
        private static string GetMainWindowFileName(string tagString, string instFolder)
        {
            return (string.IsNullOrEmpty(instFolder) ? RecoveryManager.instanceFolder : instFolder) 
                + @"/wnd" + tagString;
        }

        /// <summary>
        /// Same folder rule with the fixed name fatal.log; SetFatalException writes it and
        /// ProcessOrphanFolders reads it.
        /// </summary>
        private static string GetFatalErrorFileName(string instFolder)
        {
            return (string.IsNullOrEmpty(instFolder) ? RecoveryManager.instanceFolder : instFolder)
                + @"/fatal.log";
        }

        /// <summary>
        /// Item file names always use this instance's folder, with the two tags joined by an
        /// underscore: tags 12345 and 678 give &lt;instanceFolder&gt;/sql12345_678. GetWindowFiles
        /// and ProcessOrphanFolders find them again with the prefix, the window tag and _*.
        /// </summary>
        private static string GetQueryFileName(string analyzerTag, string queryTag)
        {
            return RecoveryManager.instanceFolder + @"/sql" + analyzerTag + @"_" + queryTag;
        }

        /// <summary>
        /// Same naming as GetQueryFileName with the udx prefix.
        /// </summary>
        private static string GetUDXFileName(string analyzerTag, string queryTag)
        {
            return RecoveryManager.instanceFolder + @"/udx" + analyzerTag + @"_" + queryTag;
        }

        /// <summary>
        /// Same naming as GetQueryFileName with the ddl prefix.
        /// </summary>
        private static string GetDDLFileName(string analyzerTag, string queryTag)
        {
            return RecoveryManager.instanceFolder + @"/ddl" + analyzerTag + @"_" + queryTag;
        }

        /// <summary>
        /// A tag becomes the decimal text of its hash code, which names all its files. An object
        /// that does not override GetHashCode keeps the same value for its lifetime, so repeated
        /// checkpoints hit the same files; two tags with equal hash codes map to the same files. A
        /// null tag throws NullReferenceException.
        /// </summary>
        private static string TagToString(object tag)
        {
            return tag.GetHashCode().ToString();
        }

        /// <summary>
        /// Registers a query window for checkpointing and writes its record file at once, so the
        /// connection and solution survive even a crash before the first checkpoint. Setting
        /// forceCheckpointEvent then wakes the checkpoint thread for an immediate pass.
        /// RemoveWindow matches the tag by reference, so the same object must be passed there.
        /// </summary>
        public static void AddQueryAnalyzer(object tag, string connectionString, string solutionName,
                                    CrashRecoverySupport.GetModifiedDataDelegate getModifiedQueriesDelegate,
                                    CrashRecoverySupport.DataRecoverySavedDelegate queriesSavedDelegate)
        {
            windows.Add(new CrashRecoverySupport.WindowData(
                                tag, connectionString, solutionName, CrashRecoverySupport.WindowType.QueryAnalyzer, 
                                getModifiedQueriesDelegate, queriesSavedDelegate));
            //Store information about this form
            string fileName = GetMainWindowFileName(TagToString(tag), string.Empty);
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                        fileName, FileMode.OpenOrCreate, RecoveryManager.Storage))
            {
                byte[] bytes = ProtectWindowData(connectionString, solutionName);
                stream.Write(bytes, 0, bytes.Length);
            }

            forceCheckpointEvent.Set();
        }

        /// <summary>
        /// Same registration for a UDX designer, with an empty solution name; it is also reached
        /// through the UDXWindowAdded event.
        /// </summary>
        public static void AddUDXDesigner(object tag, string connectionString,
                                    CrashRecoverySupport.GetModifiedDataDelegate getModifiedQueriesDelegate,
                                    CrashRecoverySupport.DataRecoverySavedDelegate queriesSavedDelegate)
        {
            windows.Add(new CrashRecoverySupport.WindowData(
                                tag, connectionString, string.Empty, CrashRecoverySupport.WindowType.EditUDX,
                                getModifiedQueriesDelegate, queriesSavedDelegate));
            //Store information about this form
            string fileName = GetMainWindowFileName(TagToString(tag), string.Empty);
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                        fileName, FileMode.OpenOrCreate, RecoveryManager.Storage))
            {
                byte[] bytes = ProtectWindowData(connectionString, string.Empty);
                stream.Write(bytes, 0, bytes.Length);
            }

            forceCheckpointEvent.Set();
        }

        /// <summary>
        /// Same registration for a DDL designer, which has a solution name but an empty connection
        /// string; the record still holds a protected empty connection string.
        /// </summary>
        public static void AddDDLDesigner(object tag, string solutionName,
                                    CrashRecoverySupport.GetModifiedDataDelegate getModifiedQueriesDelegate,
                                    CrashRecoverySupport.DataRecoverySavedDelegate queriesSavedDelegate)
        {
            windows.Add(new CrashRecoverySupport.WindowData(
                                tag, string.Empty, solutionName, CrashRecoverySupport.WindowType.EditDDL,
                                getModifiedQueriesDelegate, queriesSavedDelegate));
            //Store information about this form
            string fileName = GetMainWindowFileName(TagToString(tag), string.Empty);
            using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(
                                                        fileName, FileMode.OpenOrCreate, RecoveryManager.Storage))
            {
                byte[] bytes = ProtectWindowData(string.Empty, solutionName);
                stream.Write(bytes, 0, bytes.Length);
            }

            forceCheckpointEvent.Set();
        }

        /// <summary>
        /// Linear search by reference identity rather than by hash, so tags with equal hash codes
        /// remain distinct entries here. Returns null when the tag was never added or has already
        /// been removed.
        /// </summary>
        private static CrashRecoverySupport.WindowData GetWindow(object tag)
        {
            foreach (CrashRecoverySupport.WindowData item in windows)
            {
                if (Object.ReferenceEquals(tag, item.tag))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Lists the bare file names, without folder, of one window type's item files for a tag,
        /// using the udx or ddl prefix and sql for QueryAnalyzer and any other type. On a listing
        /// error it logs and returns an empty array, so callers can iterate without checks.
        /// </summary>
        private static string[] GetWindowFiles(string tagString, string instFolder, CrashRecoverySupport.WindowType windowType)
        {
            string extension = @"/sql";
            switch (windowType)
            {
                case CrashRecoverySupport.WindowType.EditUDX:
                    extension = @"/udx";
                    break;
                case CrashRecoverySupport.WindowType.EditDDL:
                    extension = @"/ddl";
                    break;
            }
            string path = (string.IsNullOrEmpty(instFolder) ? RecoveryManager.instanceFolder : instFolder) 
                          + extension + tagString + @"_*";
            string[] associatedFileNames;
            try
            {
                associatedFileNames = Storage.GetFileNames(path);
            }
            catch (Exception ex)
            {
                Log.error(ex);
                associatedFileNames = new string[0];
            }

            return associatedFileNames;
        }

        /// <summary>
        /// Removes a window's record file and all its sql, udx and ddl item files, in this
        /// instance's folder or in instFolder. Each failure is logged and the remaining deletions
        /// still run.
        /// </summary>
        private static void DeleteFiles(string tagString, string instFolder)
        {
            string fileName;
            //Delete the file windows
            try
            {
                fileName = GetMainWindowFileName(tagString, instFolder);
                Storage.DeleteFile(fileName);
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

            //Delete Associated data files
            string[] associatedFileNames = GetWindowFiles(tagString, instFolder, CrashRecoverySupport.WindowType.QueryAnalyzer);
            DeleteFilesSilently(instFolder, associatedFileNames);

            associatedFileNames = GetWindowFiles(tagString, instFolder, CrashRecoverySupport.WindowType.EditUDX);
            DeleteFilesSilently(instFolder, associatedFileNames);

            associatedFileNames = GetWindowFiles(tagString, instFolder, CrashRecoverySupport.WindowType.EditDDL);
            DeleteFilesSilently(instFolder, associatedFileNames);
        }

        /// <summary>
        /// Prefixes each bare name with the folder again, since GetWindowFiles returns names
        /// without it.
        /// </summary>
        private static void DeleteFilesSilently(string instFolder, string[] files)
        {
            foreach (string fileName in files)
            {
                try
                {
                    string fName = (string.IsNullOrEmpty(instFolder) ? RecoveryManager.instanceFolder : instFolder) + @"/" + fileName;
                    Storage.DeleteFile(fName);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>
        /// Unknown tags are ignored. The entry is removed from the list before its files are
        /// deleted, so checkpoint passes that start afterwards no longer write them.
        /// </summary>
        public static void RemoveWindow(object tag)
        {
            CrashRecoverySupport.WindowData window = GetWindow(tag);
            if (window != null)
            {
                windows.Remove(window);
                try
                {
                    DeleteFiles(TagToString(tag), string.Empty);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }

        }

        /// <summary>
        /// Writes the exception's message and stack trace, followed by those of each inner
        /// exception, to fatal.log in this instance's folder, replacing earlier content; a null
        /// exception deletes the file instead. The empty catch swallows every exception, so the
        /// call never throws.
        /// </summary>
        public static void SetFatalException(Exception ex)
        {
            try
            {
                string fatalExceptionFileName = GetFatalErrorFileName(string.Empty);
                if (ex != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("Message: {0}\r\n\r\nStack: {1}", ex.Message, ex.StackTrace);

                    Exception innerEx = ex.InnerException;
                    while (innerEx != null)
                    {
                        sb.AppendFormat("\r\n\r\nInner: {0}\r\n\r\nStack: {1}", innerEx.Message, innerEx.StackTrace);
                        innerEx = innerEx.InnerException;
                    }

                    using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream(fatalExceptionFileName,
                                                                                            FileMode.OpenOrCreate,
                                                                                            Storage))
                    {
                        stream.SetLength(0L);
                        byte[] bytes = Encoding.UTF8.GetBytes(sb.ToString());
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                else
                    Storage.DeleteFile(fatalExceptionFileName);
            }
            catch { }
        }

        /// <summary>
        /// Windows currently registered; the checkpoint thread iterates it while the Add methods
        /// and RemoveWindow change it.
        /// </summary>
        private static List<CrashRecoverySupport.WindowData> windows = new List<CrashRecoverySupport.WindowData>();
        /// <summary>
        /// A fresh GUID per process names this session's folder, so concurrent instances never
        /// share one.
        /// </summary>
        private static string instanceFolder = Guid.NewGuid().ToString();
        /// <summary>
        /// Path of the health file inside that folder, &lt;instanceFolder&gt;/NWBHealth.
        /// </summary>
        private static string indicatorFileName = instanceFolder + HealthFileName;
        private static IsolatedStorageFile storage = null;
        /// <summary>
        /// Non-null once Initialize has opened the health file; it doubles as the flag that
        /// Initialize succeeded and that Done has cleanup to do.
        /// </summary>
        private static IsolatedStorageFileStream indicatorStream = null;
        private static Thread checkpointThread = null;
        /// <summary>
        /// Starts unsignalled; Set from the Add methods releases one wait of the checkpoint thread
        /// early, after which it resets itself.
        /// </summary>
        private static AutoResetEvent forceCheckpointEvent = new AutoResetEvent(false);
        /// <summary>
        /// Storage root of the previous run, read from the registry, while currentRecoveryRoot is
        /// this run's; either one staying empty disables the second scan in GetOrphanData.
        /// </summary>
        private static string lastRecoveryRoot = string.Empty;
        private static string currentRecoveryRoot = string.Empty;

        /// <summary>
        /// Collects every saved query of one crashed query window, one InitialSQLs per item file,
        /// along with the connection and solution from its record file.
        /// </summary>
        public class QueryAnalyzerToRecover : CrashRecoverySupport.WindowToRecoverBase
        {
            private List<QueryAnalyzerHelpers.InitialSQLs> sqls = new List<QueryAnalyzerHelpers.InitialSQLs>();
            private string solutionName = string.Empty;

            public QueryAnalyzerToRecover(string connectionString, string solutionName)
                : base(connectionString, CrashRecoverySupport.WindowType.QueryAnalyzer)
            {
                this.solutionName = solutionName;
            }

            public List<QueryAnalyzerHelpers.InitialSQLs> SQLs
            {
                get { return sqls; }
            }

            public override bool HasData
            {
                get { return SQLs != null && SQLs.Count > 0; }
            }

            public string SolutionName
            {
                get { return solutionName; }
            }

            /// <summary>
            /// Parses one item file written by CheckpointRoutine. The header is the text before the
            /// first newline, trimmed of its carriage return and split on the pipe; data with no
            /// newline or starting with one is ignored, as is a header whose first field does not
            /// parse to a positive number. Everything after the header, minus leading CR and LF
            /// characters, becomes the SQL text, so blank lines that began the saved text are
            /// dropped too.
            /// </summary>
            public override void AddSavedData(string data)
            {
                int headerEnd = data.IndexOf('\n');
                if (headerEnd > 0)
                {
                    string header = data.Substring(0, headerEnd).Trim();
                    CSVLineSplitter splitter = new CSVLineSplitter('|');
                    string[] fields = splitter.SplitLine(header);
                    if (fields.Length > 0)
                    {
                        int version = StringUtils.StrToInt(fields[0], 0);
                        if (version > 0)
                        {
                            QueryAnalyzerHelpers.InitialSQLs sql = new QueryAnalyzerHelpers.InitialSQLs();
                            sql.FileName = fields.Length > 1 ? fields[1] : string.Empty;
                            sql.SQL = data.Substring(headerEnd).TrimStart('\r', '\n');
                            // Version 2 and later carry caption, isSP and image index in fields 2
                            // to 4, and version 3 adds isView in field 5;
                            // 3|a.sql|Tab1|False|2|True gives FileName a.sql and TabCaption Tab1,
                            // with the rest converted by StringUtils. A version 1 header, or one
                            // with five or fewer fields, takes the defaults in the else branch.
                            if (version > 1 && fields.Length > 4)
                            {
                                sql.TabCaption = fields[2];
                                sql.IsSP = StringUtils.StrToBool(fields[3], false);
                                sql.ImageIndex = StringUtils.StrToInt(fields[4], -1);
                                if (version > 2 && fields.Length > 5)
                                    sql.IsView = StringUtils.StrToBool(fields[5], false);
                            }
                            else
                            {
                                sql.TabCaption = string.Empty;
                                sql.IsSP = false;
                                sql.ImageIndex = -1;
                                sql.IsView = false;
                            }
                            SQLs.Add(sql);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recovery data for a UDX designer window. Each usable file replaces the dataset loaded
        /// from an earlier one, so only the last file with definitions is kept.
        /// </summary>
        public class UDXToRecover : CrashRecoverySupport.WindowToRecoverBase
        {
            private frmEditUDX.RecoveryData udx = new frmEditUDX.RecoveryData();

            public UDXToRecover(string connectionString)
                : base(connectionString, CrashRecoverySupport.WindowType.EditUDX)
            {
            }

            public frmEditUDX.RecoveryData UDX
            {
                get { return udx; }
            }

            public override bool HasData
            {
                get { return UDX != null && UDX.UDX != null && UDX.UDX.Definition.Count > 0; }
            }

            /// <summary>
            /// Same header rule as the query class, but the body is read as UDXDataSet XML. A
            /// result without Definition rows is dropped, and parse errors are logged and
            /// swallowed, leaving HasData false unless an earlier file succeeded.
            /// </summary>
            public override void AddSavedData(string data)
            {
                try
                {
                    int headerEnd = data.IndexOf('\n');
                    if (headerEnd > 0)
                    {
                        string header = data.Substring(0, headerEnd).Trim();
                        CSVLineSplitter splitter = new CSVLineSplitter('|');
                        string[] fields = splitter.SplitLine(header);
                        if (fields.Length > 0)
                        {
                            int version = StringUtils.StrToInt(fields[0], 0);
                            if (version > 0)
                            {
                                UDXDataSet ds = new UDXDataSet();
                                string xml = data.Substring(headerEnd).TrimStart('\r', '\n');
                                using (StringReader reader = new StringReader(xml))
                                {
                                    ds.ReadXml(reader);
                                }
                                if (ds.Definition.Count > 0)
                                {
                                    udx.UDX = ds;
                                    udx.FileName = fields.Length > 1 ? fields[1] : string.Empty;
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
        }

        /// <summary>
        /// DDL counterpart, built without a connection string. Its body is XML for a
        /// DBSchemaDataSet created for the NetezzaOleDb provider; only data with Databases rows is
        /// kept, the last such file winning, and parse errors are logged and swallowed.
        /// </summary>
        public class DDLToRecover : CrashRecoverySupport.WindowToRecoverBase
        {
            private frmEditDDL.RecoveryData ddl = new frmEditDDL.RecoveryData();

            public DDLToRecover()
                : base(string.Empty, CrashRecoverySupport.WindowType.EditDDL)
            {
            }

            public frmEditDDL.RecoveryData RecoveryData
            {
                get { return ddl; }
            }

            public override bool HasData
            {
                get { return RecoveryData != null && RecoveryData.DS != null && RecoveryData.DS.Databases.Count > 0; }
            }

            public override void AddSavedData(string data)
            {
                try
                {
                    int headerEnd = data.IndexOf('\n');
                    if (headerEnd > 0)
                    {
                        string header = data.Substring(0, headerEnd).Trim();
                        CSVLineSplitter splitter = new CSVLineSplitter('|');
                        string[] fields = splitter.SplitLine(header);
                        if (fields.Length > 0)
                        {
                            int version = StringUtils.StrToInt(fields[0], 0);
                            if (version > 0)
                            {
                                DBSchemaDataSet ds = DBSchemaDataSet.CreateInstance(DatabaseUtils.DataProviderType.NetezzaOleDb);
                                string xml = data.Substring(headerEnd).TrimStart('\r', '\n');
                                using (StringReader reader = new StringReader(xml))
                                {
                                    ds.ReadXml(reader);
                                }
                                if (ds.Databases.Count > 0)
                                {
                                    ddl.DS = ds;
                                    ddl.FileName = fields.Length > 1 ? fields[1] : string.Empty;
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
        }
    }
}
