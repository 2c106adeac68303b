using System;
using System.Collections.Generic;
using System.Linq;
using static Nordemex.MPP.Workbench.DragAndDrop;

namespace Nordemex.MPP.Net.Remote
{
    /// <summary>
    /// Each constructor fills one kind of source and leaves the others null. SourceEntries is used
    /// for transfers by entry, EntitiesToCopy with SourceFileSystem for copies, and OutlookFiles
    /// for email uploads. Consumers must check the source that matches Kind.
    /// </summary>
    public class FSOperation:IDisposable
    {
        /// <summary>
        /// Represent unique Id for Operation
        /// </summary>
        public long ID { get; private set; }
        /// <summary>
        /// Represent list of elements from source directory
        /// Downloading, uploading
        /// </summary>
        public Dictionary<string, FSEntry> SourceEntries { get; private set; }
        /// <summary>
        /// LocalPath to File or Directory which we want to upload
        /// </summary>
        public string LocalRoot { get; private set; }
        /// <summary>
        /// TargetLocation (local, remote)
        /// </summary>
        public string TargetLocation { get; private set; }
        /// <summary>
        /// Represent directory where we need to put materials
        /// Uploading, downloading
        /// </summary>
        public FSEntryList TargetPath { get; private set; }
        /// <summary>
        /// Represent what we want to do with data
        /// Download single file, Download directory
        /// </summary>
        public OperationKind Kind { get; private set; }
        /// <summary>
        /// Description for Operation for ProgressPanel
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// Pull error Message to ProgressPanel
        /// </summary>
        public string ErrorMessage { get; set; }

        public Exception Error { get; set; }

        private OperationStatus status;

        public DateTime Started
        {
            get { return started; }
            set { started = value; }
        }

        /// <summary>
        /// When the status is set to InProgress
        /// the start time is reset to now
        /// </summary>
        public OperationStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                if (value == OperationStatus.InProgress)
                {
                    // Every assignment of InProgress restarts the clock, including a repeated one,
                    // so Started always marks the most recent entry into InProgress. The
                    // constructors set Pending, which leaves the field initializer's time in
                    // place.
                    started = DateTime.Now;
                }
            }
        }

        public double Progress { get; set; }

        public object Tag { get; set; }

        public enum OperationKind
        {
            DownloadFile,
            DownloadMany,
            UploadFile,
            UploadMany,
            Copy,
            UploadFromOutlook
        }

        public enum OperationStatus
        {
            Pending,
            InProgress,
            Succeeded,
            Failed,
            Cancelled
        }

        /// <summary>
        /// Thrown to stop a transfer in progress, which maps to the Cancelled status rather than
        /// Failed.
        /// </summary>
        public class OperationAbortedException : System.ApplicationException
        {
            public OperationAbortedException()
            {
            }
        }

        /// <summary>
        /// Initialized at construction, so an operation that never enters InProgress reports its
        /// creation time as Started.
        /// </summary>
        private DateTime started = DateTime.Now;

        public FSOperation(long id,
            OperationKind kind,
            string description,
            Dictionary<string, FSEntry> sourceEntries,
            string targetLocation,
            FSEntryList targetPath, string localRoot)
        {
            ID = id;
            Kind = kind;
            Description = description;
            ErrorMessage = string.Empty;
            Error = null;
            Status = OperationStatus.Pending;
            SourceEntries = sourceEntries;
            TargetLocation = targetLocation;
            TargetPath = targetPath;
            LocalRoot = localRoot;

            EntitiesToCopy = null;
            SourceFileSystem = null;
        }

        /// <summary>
        /// SourceEntries is null for operations built this way.
        /// </summary>
        public FSOperation(long id,
            OperationKind kind, 
            string description, 
            FileSystemBase sourceFileSystem,
            List<Common.VirtualFile.FileDescriptor> entitiesToCopy,
            string targetLocation,
            FSEntryList targetPath, string localRoot)
        {
            ID = id;
            Kind = kind;
            Description = description;
            ErrorMessage = string.Empty;
            Error = null;
            Status = OperationStatus.Pending;
            SourceEntries = null;
            TargetLocation = targetLocation;
            TargetPath = targetPath;
            LocalRoot = localRoot;
            EntitiesToCopy = entitiesToCopy;
            SourceFileSystem = sourceFileSystem;
        }

        /// <summary>
        /// Kind is always UploadFromOutlook here. LocalRoot stays null, and the operation owns the
        /// streams in outlookFiles until Dispose releases them.
        /// </summary>
        public FSOperation(long id,
            string description,
            string targetLocation,
            FSEntryList targetPath, List<OutlookFile> outlookFiles)
        {
            ID = id;
            Kind = OperationKind.UploadFromOutlook;
            Description = description;
            ErrorMessage = string.Empty;
            Error = null;
            Status = OperationStatus.Pending;
            OutlookFiles = outlookFiles;
            TargetLocation = targetLocation;
            TargetPath = targetPath;
            EntitiesToCopy = null;
            SourceFileSystem = null;
        }

        public List<Common.VirtualFile.FileDescriptor> EntitiesToCopy { get; private set; }
        public FileSystemBase SourceFileSystem { get; private set; }

        /// <summary>
        /// Operation type for the current operation object.
        /// </summary>
        public string OperationType
        {
            get
            {
                // Copy and UploadFromOutlook fall to the default branch and yield an empty string.
                switch (Kind)
                {
                    case OperationKind.DownloadFile:
                    case OperationKind.DownloadMany:
                        return "Download";
                    case OperationKind.UploadFile:
                    case OperationKind.UploadMany:
                        return "Upload";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks if the operation has failed.
        /// </summary>
        public bool HasFailed
        {
            get { return Status == OperationStatus.Failed; }
        }

        /// <summary>
        /// Checks if the operation has succeeded.
        /// </summary>
        public bool HasSucceeded
        {
            get { return Status == OperationStatus.Succeeded; }
        }

        /// <summary>
        /// Checks if the operation has been aborted (cancelled).
        /// </summary>
        public bool Aborted
        {
            get { return Status == OperationStatus.Cancelled; }
        }

        /// <summary>
        /// Checks if the operation has finished.
        /// </summary>
        public bool Finished
        {
            // Pending and InProgress are the only unfinished states, so adding a new terminal
            // status requires updating this check.
            get { return HasFailed || HasSucceeded || Aborted; }
        }

        public List<OutlookFile> OutlookFiles { get; private set; }

        /// <summary>
        /// Only the Outlook streams are released here. Collections passed to the other constructors
        /// are left to their owners.
        /// </summary>
        public void Dispose()
        {
            if (OutlookFiles != null)
            {
                foreach (var file in OutlookFiles.Where(f => f.stream != null))
                {
                    // Each stream is cleared after it is released, so calling Dispose again skips
                    // files already handled.
                    Common.Utilities.SafeDispose(file.stream, true);
                    file.stream = null;
                }
            }
        }
    }
}
