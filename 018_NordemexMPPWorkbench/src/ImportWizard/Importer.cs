using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Loads one file into a table of the target database as a job for the job monitor. The rows go
    /// to ISchemaHelper.ImportStream in the form the helper asks for: a named pipe it reads as a
    /// file, a row enumerator, or a data reader.
    /// </summary>
    public class Importer : IJob, IDisposable
    {
        /// <summary>
        /// Parameters of one import thread; Tag carries the caller's own data.
        /// </summary>
        public class ExecThreadParams
        {
            public object Tag;
            public string ConnectionString = string.Empty;
            public string PipeName = string.Empty;
            public string FullPipeName = string.Empty;
            public string LogDir = string.Empty;
            public Dictionary<string, object> JobParameters;
            public long RowsAffected;
            public Thread ServerPipeStreamThread;
        }

        /// <summary>
        /// Parameters of the thread that writes the rows into the named pipe.
        /// </summary>
        public class StreamThreadParams
        {
            public DataImportStreamRequiredEventArgs Args;
            public ExecThreadParams BaseParams;

            public StreamThreadParams(ExecThreadParams baseParams)
            {
                BaseParams = baseParams;
            }
        }

        private ImportOptions options;
        private readonly string fileName;
        private Thread execThread;
        private bool finishReported;

        public Importer(ImportOptions options, string fileName)
        {
            this.options = options;
            this.fileName = fileName;
        }

        /// <summary>
        /// Asks for the source page and the import settings, then loads the file on its own thread.
        /// </summary>
        public static void ImportFile(string connectionString, string fileName, ImportHelperBase.FileKind fileKind)
        {
            ImportFile(connectionString, fileName, fileKind, null);
        }

        /// <summary>
        /// With saved job parameters (ShowJobUI) the wizard opens on them, without the source and page prompts.
        /// </summary>
        private static void ImportFile(string connectionString, string fileName, ImportHelperBase.FileKind fileKind, Dictionary<string, object> jobParameters)
        {
            ImportOptions options = null;
            bool started = false;
            try
            {
                ImportHelperBase.FileKind openKind = FileArchiver.IsArchive(fileName) ? ImportHelperBase.FileKind.Archive : fileKind;
                options = new ImportOptions(DatabaseUtils.GetDataProviderType(connectionString));
                options.Importer = ImportHelperBase.OpenDocument(fileName, openKind);
                string humanReadable = fileName;
                bool selected = true;
                if (jobParameters == null)
                    selected = Convertor.SelectSourceAndPage(options, openKind, fileName, ref humanReadable);
                else
                    options.RestoreState(jobParameters);
                if (selected)
                    using (frmImportWizard wizard = new frmImportWizard(options, connectionString))
                        if (wizard.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                        {
                            Importer importer = new Importer(options, fileName);
                            importer.DoCreateThread(connectionString, fileKind, new ParameterizedThreadStart(importer.ExecuteThreadProc), null);
                            started = true;
                        }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                Utilities.ShowErrorDefault(ex.Message);
            }
            finally
            {
                // Until the thread starts the document is this method's to close.
                if (!started && options != null)
                    options.Importer = null;
            }
        }

        /// <summary>
        /// Starts threadStart on a new thread with the parameters of this import (pipe name, log
        /// folder, job parameters to reopen the wizard) and the caller's tag.
        /// </summary>
        public void DoCreateThread(string connectionString, ImportHelperBase.FileKind fileKind, ParameterizedThreadStart threadStart, object tag)
        {
            ExecThreadParams prm = new ExecThreadParams();
            prm.Tag = tag;
            prm.ConnectionString = string.IsNullOrEmpty(options.TargetDB) ? connectionString : DatabaseUtils.ReplaceConnectionStringDB(connectionString, options.TargetDB);
            // Each import has its own pipe.
            prm.PipeName = string.Format("{0}_{1}", BaseConfig.TargetApp, Guid.NewGuid().ToString().Replace("-", string.Empty));
            prm.FullPipeName = string.Format(@"\\.\pipe\{0}", prm.PipeName);
            // A unique folder for the loader's log files, named like a temporary file.
            prm.LogDir = Path.GetTempFileName();
            FileUtils.DeleteFileSilent(prm.LogDir);
            prm.LogDir = FileUtils.CreateFolderSilent(prm.LogDir) ? prm.LogDir + Path.DirectorySeparatorChar : string.Empty;
            prm.JobParameters = new Dictionary<string, object>();
            prm.JobParameters["inputFile"] = fileName;
            prm.JobParameters["inputFormat"] = fileKind;
            prm.JobParameters["connectionString"] = connectionString;
            // Options without a document yet are completed (and saved) by the thread itself.
            if (options.Importer != null)
                options.SaveState(prm.JobParameters);
            execThread = new Thread(threadStart);
            execThread.Start(prm);
        }

        /// <summary>
        /// Loads the file into options.TargetTable; reports the outcome through JobFinished.
        /// </summary>
        public void ExecuteThreadProc(object o)
        {
            Utilities.Log.enter("Importer.ExecuteThreadProc()");
            ExecThreadParams prm = (ExecThreadParams)o;
            string table = options.TargetTable;
            bool cancelled = false;
            Exception error = null;
            try
            {
                prm.RowsAffected = 0;
                JobDescription = string.Format("Importing \r\n\t`{0}` \r\ninto \r\n\t`{1}` on {2}", fileName, table, DatabaseUtils.GetConnectionStringHost(prm.ConnectionString));
                JobStartTime = DateTime.Now;
                frmJobMonitor.AddJob(this, prm.JobParameters);
                Progress("Connecting...", 0);
                using (ISchemaHelper helper = Utilities.CreateSchemaHelper(prm.ConnectionString))
                {
                    string db, schema, name;
                    SqlUtils.SplitIdentifier(table, out db, out schema, out name);
                    DBObjectInfo info = new DBObjectInfo(0, string.Empty, schema, name, string.Empty);
                    List<ColumnInfo> columns = options.ExtractColumnsFromPhysical(options.PhysicalColumns);
                    StatusDelegate status = (sender, e) => Progress(e.Message, e.Progress);
                    Progress("Loading...", 0);
                    helper.ImportStream(prm.FullPipeName, info, options.TargetCreate, options.TargetDrop, options.TargetTruncate, columns,
                        options.TargetColumnMappings, null, null, null, null, null, null, ',', string.Empty,
                        delegate(object sender, DataImportStreamRequiredEventArgs e)
                        {
                            AdditionalLogFiles = e.AdditionalLogFiles;
                            if (e.RequiresFile)
                            {
                                // The helper reads the pipe as a file; the rows are written by their own thread.
                                if (prm.ServerPipeStreamThread == null)
                                {
                                    StreamThreadParams sp = new StreamThreadParams(prm);
                                    sp.Args = e;
                                    prm.ServerPipeStreamThread = new Thread(new ParameterizedThreadStart(ServerPipeThread));
                                    prm.ServerPipeStreamThread.Start(sp);
                                    Thread.Sleep(1000);
                                }
                            }
                            else if (e.RequiresEnumerator)
                            {
                                long rows;
                                options.EnumerateCSV(status, e.RowAvailableDelegate, options.PhysicalColumns, e.FieldDelimiter, e.NullValue, e.EscapeChar, options.OutputIgnoreEmptyLines, out rows);
                                prm.RowsAffected = rows;
                            }
                            else if (e.RequiresReader)
                            {
                                e.SourceReader = options.EnumerateReader(status, options.PhysicalColumns, e.FieldDelimiter, e.NullValue, e.EscapeChar, options.OutputIgnoreEmptyLines);
                                prm.RowsAffected = -1;
                            }
                            else
                                throw new ApplicationException("The client must request a file, enumerator or reader");
                        }, prm.LogDir, (sender, e) => Progress(e.Status, e.PercentComplete));
                    // The loader has read the pipe to its end; the writer is finishing.
                    Thread pipeThread = prm.ServerPipeStreamThread;
                    if (pipeThread != null)
                        pipeThread.Join();
                }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                cancelled = true;
                AbortServerStreamThread(prm);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
                error = ex;
                AbortServerStreamThread(prm);
            }
            finally
            {
                DoJobFinished(fileName, table, prm.RowsAffected, error, cancelled);
                DeleteLogFolderIfEmpty(prm);
                execThread = null;
                // The document is closed on this thread once the load is over.
                options.Importer = null;
                Utilities.Log.leave("Importer.ExecuteThreadProc()");
            }
        }

        private void ServerPipeThread(object o)
        {
            Utilities.Log.enter("Importer.ServerPipeThread()");
            StreamThreadParams prm = (StreamThreadParams)o;
            NamedPipeServerStream pipe = null;
            try
            {
                pipe = PipeUtils.CreateConnectedServerPipe(prm.BaseParams.PipeName, PipeDirection.Out, -1, PipeTransmissionMode.Byte, prm.Args.InBufferSize, prm.Args.OutBufferSize, prm.Args.ConnectTimeout);
                if (pipe.IsConnected)
                    using (TextWriter output = new StreamWriter(pipe))
                    {
                        long rows;
                        options.ExportCSV(null, output, options.PhysicalColumns, prm.Args.FieldDelimiter, prm.Args.NullValue, false,
                            options.OutputIgnoreEmptyLines, prm.Args.EscapeChar, prm.Args.LineEndings, out rows);
                        prm.BaseParams.RowsAffected = rows;
                        output.Flush();
                    }
            }
            catch (ThreadAbortException)
            {
                Thread.ResetAbort();
                Utilities.Log.warn("Server pipe thread aborted");
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
            finally
            {
                if (pipe != null)
                    try { pipe.Dispose(); } catch { }
                prm.BaseParams.ServerPipeStreamThread = null;
                Utilities.Log.leave("Importer.ServerPipeThread()");
            }
        }

        /// <summary>
        /// Stops the thread writing into the pipe, whether it still waits for the reader or writes.
        /// </summary>
        public static void AbortServerStreamThread(ExecThreadParams prm)
        {
            Thread thread = prm.ServerPipeStreamThread;
            if (thread != null)
            {
                prm.ServerPipeStreamThread = null;
                try
                {
                    thread.Abort();
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }
        }

        /// <summary>
        /// Removes the import's log folder when the loader left nothing in it.
        /// </summary>
        public static void DeleteLogFolderIfEmpty(ExecThreadParams prm)
        {
            if (string.IsNullOrEmpty(prm.LogDir))
                return;
            try
            {
                string dir = prm.LogDir.TrimEnd('\\', '/');
                if (Directory.Exists(dir) && Directory.GetFileSystemEntries(dir).Length == 0)
                    Directory.Delete(dir);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
        }

        private void Progress(string message, double progress)
        {
            if (JobProgress != null)
                try
                {
                    JobProgress(this, new JobProgressEventArgs(message, progress));
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
        }

        /// <summary>
        /// Reports the outcome once: later calls (a caller closing the job on its own error path) do nothing.
        /// A negative row count shows as "&lt;unknown&gt;".
        /// </summary>
        public void DoJobFinished(string fileName, string targetTable, long rowsAffected, Exception error, bool cancelled)
        {
            lock (this)
            {
                if (finishReported)
                    return;
                finishReported = true;
            }
            JobFinishedEventArgs args;
            if (cancelled)
                args = new JobFinishedEventArgs(string.Empty, new ApplicationException("The process has been aborted by the user"), cancelled);
            else if (error == null)
                args = new JobFinishedEventArgs(string.Format("Data imported from `{0}` into `{1}` successfully.\r\nRows imported: {2}",
                    fileName, targetTable, rowsAffected < 0 ? "<unknown>" : rowsAffected.ToString("N0")), null, cancelled);
            else
                args = new JobFinishedEventArgs(string.Format("Error importing the data.\r\nError: {0}", error.Message), error, cancelled);
            if (JobFinished != null)
                try
                {
                    JobFinished(this, args);
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
        }

        #region IJob Members

        public event JobFinishedDelegate JobFinished;
        public event JobProgressDelegate JobProgress;

        public string JobName { get { return "Data import job"; } }
        public string JobDescription { get; private set; }
        public DateTime JobStartTime { get; private set; }

        public bool IsJobDisposed
        {
            get { return options == null || options.Importer == null; }
        }

        public bool JobSupportsUI { get { return true; } }

        /// <summary>
        /// Reopens the wizard on the saved settings; they hold the file, its kind and the connection.
        /// </summary>
        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
            ImportFile((string)jobParameters["connectionString"], (string)jobParameters["inputFile"],
                (ImportHelperBase.FileKind)jobParameters["inputFormat"], jobParameters);
        }

        public void AbortJob()
        {
            if (execThread != null)
            {
                try
                {
                    Thread thread = execThread;
                    execThread = null;
                    thread.Abort();
                }
                catch
                {
                }
            }
        }

        public Dictionary<string, string> AdditionalLogFiles { get; private set; }

        public void Dispose()
        {
        }

        #endregion
    }
}
