/*
 * Runs a wizard that copies the rows of selected tables and views from a foreign source database
 * into a target database, then moves each chosen object on its own thread. Import shows the
 * dialogs in a fixed order: choose the source database type, which yields a generator; connect to
 * the source; set identifier-naming options; pick the objects. After the last dialog is accepted,
 * one coordinator thread takes entries from the front of a shared list and starts a
 * SingleEntryTransfer thread for each one. It waits while three or more entry threads are
 * registered in a static dictionary, which also serves as the lock around the entries list. Each
 * entry thread reads the whole source object, rewrites its identifiers and hands the rows to the
 * target schema helper's ImportStream, through a named pipe, per-row CSV callbacks or the open
 * reader, whichever the helper asks for. Results flow back through JobFinished events, which the
 * coordinator turns into counters and a final summary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using VALRILIN.Generators.Base;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Data;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI;
using Nordemex.MPP.Common.Import;
using System.IO.Pipes;
using System.IO;

namespace Nordemex.MPP.Workbench.ImportWizard
{
    /// <summary>
    /// Database import helper class
    /// </summary>
    public class ImporterDB : IJob
    {
        #region private data members
        /// <summary>
        /// Starts as the connection string passed to Import, and the wizard uses it to choose the
        /// target provider type. It is replaced by the connection string of the object-selection
        /// dialog once that dialog is accepted, so the transfer writes to whatever target was
        /// confirmed last.
        /// </summary>
        private string targetConnectionString = String.Empty;
        /// <summary>
        /// Upper bound on registered entry threads. The coordinator polls once a second and starts
        /// a new entry only when the registry holds fewer than this many threads.
        /// </summary>
        private const int MaxThreadCount = 3;
        /// <summary>
        /// Static, so one registry is shared by every ImporterDB in the process. ThreadCount
        /// therefore counts entry threads of all running imports, and AbortEntryThreads aborts all
        /// of them. The dictionary is also the lock object that guards the entries list.
        /// </summary>
        private static Dictionary<int, Thread> activeThreads = new Dictionary<int, Thread>();
        /// <summary>
        /// Chosen in the first dialog. It carries the source connection string and target database
        /// type, and entry threads use it to open the source connection and to format the source
        /// object name.
        /// </summary>
        private BaseDDLGenerator generator;
        /// <summary>
        /// Pending objects taken from the selection dialog. GetNextEntry removes items from the
        /// front under the activeThreads lock, so the list shrinks to empty as entries are handed
        /// out.
        /// </summary>
        private List<frmTransferTables.ObjectEntry> entries;
        /// <summary>
        /// The coordinator thread. AbortJob aborts it, and the coordinator's finally block sets it
        /// back to null.
        /// </summary>
        private Thread execThread;
        /// <summary>
        /// Snapshot of the entry count taken before any entry is removed. It is the denominator for
        /// progress and for the final messages.
        /// </summary>
        private int totalObjects;
        /// <summary>
        /// Incremented from JobFinished handlers that run on the entry threads, once for each entry
        /// that finished without an error.
        /// </summary>
        private int objectsImported;
        private int objectsCancelled;
        /// <summary>
        /// The four naming options are copied from the DDL wizard and passed unchanged to every
        /// entry thread through EntryThreadParams.
        /// </summary>
        private bool replaceWhitespaces;
        private bool pascalToUnderscores;
        private bool generateUpper;
        private bool generateLower;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="targetConnectionString">The connectino to the target database</param>
        private ImporterDB(string targetConnectionString)
        {
            this.targetConnectionString = targetConnectionString;
        }
        #endregion
        #region public interface
        /// <summary>
        /// Wizard activation method
        /// </summary>
        /// <param name="targetConnectionString"></param>
        public static void Import(string targetConnectionString)
        {
            // The private constructor makes this the only way in. The using block disposes the
            // importer as soon as ShowWizard returns, while the coordinator thread may still be
            // running. Dispose has an empty body, so the running transfer is not affected.
            using (ImporterDB importer = new ImporterDB(targetConnectionString))
            {
                // Returns once the coordinator thread has been started. It does not wait for the
                // transfer to finish.
                importer.ShowWizard();
            }
        }
        #endregion

        #region Connect()
        /// <summary>
        /// Asks the user for the connection to the source database
        /// </summary>
        /// <param name="sourceConnectionString"></param>
        /// <returns></returns>
        private bool Connect(out string sourceConnectionString)
        {
            // Set first so that every false return leaves the out value empty instead of
            // unassigned.
            sourceConnectionString = String.Empty;
            // The generator's connection-properties control only decides which dialog to show:
            // null selects the generic connection editor, anything else selects the
            // generator-specific connect form. The control is disposed when the block ends.
            using (Control propsControl = (Control)generator.GetConnectionPropsControl())
            {
                if (propsControl == null)
                {
                    // Generic connection dialog, used when the chosen generator supplies no
                    // connection control of its own.
                    using (frmEditConnection frm = new frmEditConnection(default(Tools)))
                    {
                        if (frm.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                        {
                            sourceConnectionString = frm.ConnectionString;
                            return true;
                        }
                    }
                }
                else
                {
                    // Generator-specific connect form. It receives the generator so the form can
                    // work with that source type.
                    using (Workbench.ForeignSystemsSupport.frmConnect frm = new Workbench.ForeignSystemsSupport.frmConnect(generator))
                    {
                        if (frm.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                        {
                            sourceConnectionString = frm.ConnectionString;
                            return true;
                        }
                    }
                }
            }
            // Reached when either dialog closes with anything other than OK. The caller then ends
            // the wizard without further prompts.
            return false;
        }
        #endregion

        #region ShowWizard()
        /// <summary>
        /// Asks user the required questions and kicks off the process
        /// </summary>
        private void ShowWizard()
        {
            try
            {
                // The provider type of the target connection is computed once. It seeds the
                // database-type dialog and is later mapped into the generator's TargetDB.
                DatabaseUtils.DataProviderType providerType = DatabaseUtils.GetDataProviderType(targetConnectionString);
                using (Workbench.ForeignSystemsSupport.frmSelectDBType frm0 = new Workbench.ForeignSystemsSupport.frmSelectDBType(providerType, true))
                {
                    // Each dialog must return OK for the wizard to go on. Any other result falls
                    // through the nested ifs and ends the wizard quietly, with no message.
                    if (frm0.ShowDialog(Config.Cfg.MainForm) == DialogResult.OK)
                    {
                        generator = frm0.SelectedGenerator;
                        string sourceConnectionString = String.Empty;
                        if (Connect(out sourceConnectionString))
                        {
                            // From here on the generator holds the source connection. TargetDB
                            // tells it which kind of target database the output is meant for.
                            generator.ConnectionString = sourceConnectionString;
                            generator.TargetDB = VALRILIN.Generators.Base.GeneratorUtils.ProviderTypeToTargetDBType(providerType);
                            // This using and the one below have no braces, so each form stays
                            // alive only for the if statement that follows it. The forms are
                            // disposed before ShowWizard returns.
                            using(Workbench.ForeignSystemsSupport.frmForeignDDLWizard frm = new Workbench.ForeignSystemsSupport.frmForeignDDLWizard(BaseConfig.Cfg.MainForm, generator, true))
                            if (frm.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                            {
                                // The selection dialog receives the target connection, the schema
                                // dataset built by the DDL wizard and the same naming options, so
                                // the tables it lists match how the objects will be named.
                                using(frmTransferTables frm2 = new frmTransferTables(targetConnectionString, frm.DS, frm.GenerateUpperCase, frm.GenerateLowerCase, frm.ReplaceWhitespaces, frm.PascalToUnderscores))
                                if (frm2.ShowDialog(BaseConfig.Cfg.MainForm) == DialogResult.OK)
                                {
                                    // Options are copied into fields only after the final dialog
                                    // is accepted, so a cancelled wizard leaves the importer
                                    // unchanged.
                                    replaceWhitespaces = frm.ReplaceWhitespaces;
                                    pascalToUnderscores = frm.PascalToUnderscores;
                                    generateUpper = frm.GenerateUpperCase;
                                    generateLower = frm.GenerateLowerCase;
                                    this.targetConnectionString = frm2.ConnectionString;
                                    // The form's own list object is kept, and GetNextEntry later
                                    // consumes it.
                                    entries = frm2.Entries;
                                    ThreadStart ts = new ThreadStart(ExecuteThreadProc);
                                    execThread = new Thread(ts);
                                    // Starts the coordinator. The UI thread returns immediately,
                                    // and progress arrives through JobProgress and JobFinished.
                                    execThread.Start();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only exceptions thrown while the dialogs run are caught here. Failures during
                // the transfer are handled inside ExecuteThreadProc.
                Utilities.Log.error(e);
                Utilities.ShowErrorDefault(e.Message);
            }
        }
        #endregion
        #region ThreadCount
        /// <summary>
        /// Accesses the number of threads processing the entries (distinct from workers used in each thread)
        /// </summary>
        private int ThreadCount
        {
            get
            {
                int i;
                // Reads the count under the same lock that AddThread and RemoveThread use, so the
                // value is never read halfway through an update.
                lock (activeThreads)
                {
                    i = activeThreads.Count;
                }
                return i;
            }
        }
        #endregion
        #region AddThread
        /// <summary>
        /// Registers a new processing thread
        /// </summary>
        /// <param name="thread"></param>
        private void AddThread(Thread thread)
        {
            lock (activeThreads)
            {
                // Uses the indexer instead of Add, so registering a thread id a second time
                // overwrites the entry instead of throwing.
                activeThreads[thread.ManagedThreadId] = thread;
            }
        }
        #endregion
        #region RemoveThread
        /// <summary>
        /// Unregisters a existing processing thread
        /// </summary>
        /// <param name="thread"></param>
        private void RemoveThread(Thread thread)
        {
            lock (activeThreads)
            {
                // Removing a thread that was never registered, or was already removed, does
                // nothing.
                if (activeThreads.ContainsKey(thread.ManagedThreadId))
                {
                    activeThreads.Remove(thread.ManagedThreadId);
                }
            }
        }
        #endregion
        #region EntryCount
        /// <summary>
        /// Accesses the number of entries that still remain to be processed 
        /// </summary>
        private int EntryCount
        {
            get
            {
                int i;
                // Takes the activeThreads lock, the same lock GetNextEntry uses, so the count and
                // the removals from the list stay in step.
                lock (activeThreads)
                {
                    i = entries.Count;
                }
                return i;
            }
        }
        #endregion
        #region GetNextEntry
        /// <summary>
        /// Retrieves the next not yet transferred entry from the list of pending entries
        /// </summary>
        /// <returns></returns>
        private frmTransferTables.ObjectEntry GetNextEntry()
        {
            // Hands out entries in first-in, first-out order. Returns null when the list is null
            // or already empty.
            lock (activeThreads)
            {
                if (entries != null)
                {
                    if (entries.Count > 0)
                    {
                        frmTransferTables.ObjectEntry entry = entries[0]; 
                        // RemoveAt(0) shifts the remaining items forward. The entry returned is
                        // therefore never handed out twice.
                        entries.RemoveAt(0);
                        return entry;
                    }
                }
            }
            return null;
        }
        #endregion
        #region ExecuteThreadProc()
        /// <summary>
        /// Thread procedure for transferring database objects to a different MPP
        /// </summary>
        private void ExecuteThreadProc()
        {
            // Registers the job, starts one entry thread per pending object with a one-second gap,
            // waits until the registry is empty and then reports a summary. An abort or an
            // unexpected error aborts the registered entry threads instead.
            Utilities.Log.enter("ImporterDB.ExecuteThreadProc()");
            bool cancelled = false;
            Exception error = null;
            try
            {
                // The description is built from the database name and host of the source
                // connection (held by the generator) and of the target connection.
                JobDescription = String.Format("Transferring data from {0} @ {1} to {2} @ {3}", DatabaseUtils.GetConnectionStringDBName(generator.ConnectionString), DatabaseUtils.GetConnectionStringHost(generator.ConnectionString), DatabaseUtils.GetConnectionStringDBName(targetConnectionString), DatabaseUtils.GetConnectionStringHost(targetConnectionString));
                JobStartTime = DateTime.Now;
                frmJobMonitor.AddJob(this);

                // Counted before the loop removes anything, so totalObjects equals the number of
                // selected objects.
                totalObjects = EntryCount;
                objectsImported = 0;
                objectsCancelled = 0;
                while (EntryCount > 0)
                {
                    // Percentage of finished entries, guarded against an empty selection. For
                    // example, 2 imported out of 8 gives 25.0.
                    double progress = (totalObjects > 0) ? (100d * objectsImported) / totalObjects : 0d;
                    if (JobProgress != null)
                    {
                        JobProgressEventArgs jea = new JobProgressEventArgs("Waiting for a free upload slot...", progress);
                        JobProgress(this, jea);
                    }
                    // Polls once a second while three or more threads are registered. Because the
                    // registry is static, threads from other imports also hold this loop back.
                    while (ThreadCount >= MaxThreadCount)
                    {
                        Thread.Sleep(1000);
                    }
                    frmTransferTables.ObjectEntry entry = GetNextEntry();
                    // GetNextEntry returns null once the list is empty, so this check skips the
                    // start-up block in that case.
                    if (entry != null)
                    {
                        if (JobProgress != null)
                        {
                            JobProgressEventArgs jea = new JobProgressEventArgs(String.Format("Starting `{0}` transfer...", entry.Name), progress);
                            JobProgress(this, jea);
                        }
                        SingleEntryTransfer transfer = new SingleEntryTransfer();
                        // Runs on the entry thread when it finishes. Only a result without an
                        // error counts as imported, and cancellation is counted separately. A
                        // cancelled entry reports an ApplicationException, so it never counts as
                        // imported.
                        transfer.JobFinished += delegate(object sender, JobFinishedEventArgs e)
                        {
                            if (e.Error == null)
                            {
                                objectsImported++;
                            }
                            if (e.Cancelled)
                            {
                                objectsCancelled++;
                            }
                        };
                        // The entry's thread procedure receives its EntryThreadParams as the
                        // single object argument.
                        ParameterizedThreadStart ts = new ParameterizedThreadStart(transfer.SingleEntryThreadProc);
                        Thread th = new Thread(ts);
                        EntryThreadParams prm = new EntryThreadParams();
                        // owner lets the entry thread register itself in, and later remove itself
                        // from, this importer's thread registry.
                        prm.owner = this;
                        prm.entry = entry;
                        prm.generator = generator;
                        prm.replaceWhitespaces = replaceWhitespaces;
                        prm.pascalToUnderscores = pascalToUnderscores;
                        prm.generateUpper = generateUpper;
                        prm.generateLower = generateLower;
                        prm.ConnectionString = targetConnectionString;
                        prm.JobParameters = new Dictionary<string, object>();
                        prm.RowsAffected = 0;
                        // The pipe name is the target application name plus a GUID with its
                        // hyphens removed, which makes it unique for each entry. FullPipeName
                        // wraps it in the local Windows named-pipe path form.
                        prm.PipeName = String.Format("{0}_{1}", BaseConfig.TargetApp, Guid.NewGuid().ToString().Replace("-", String.Empty));
                        prm.FullPipeName = String.Format(@"\\.\pipe\{0}", prm.PipeName);
                        // GetTempFileName creates an empty temporary file and returns its unique
                        // path. The file is deleted and a folder of the same name is created,
                        // giving a fresh, unique log folder for each entry.
                        prm.LogDir = System.IO.Path.GetTempFileName();
                        FileUtils.DeleteFileSilent(prm.LogDir);
                        if (!FileUtils.CreateFolderSilent(prm.LogDir))
                        {
                            // If the folder cannot be created, an empty LogDir is passed on
                            // instead.
                            prm.LogDir = String.Empty;
                        }
                        else
                        {
                            // A trailing backslash is added so a file name can be appended to the
                            // folder path directly.
                            prm.LogDir += "\\";
                        }

                        prm.JobParameters = new Dictionary<string, object>();
                        th.Start(prm);
                        //make sure that the processing of the next entry starts after the previous one
                        Thread.Sleep(1000);
                    }
                }

                //wait until all of the processing threads finish
                while (ThreadCount > 0)
                {
                    // Also waits for entry threads registered by other imports, because the
                    // registry is shared.
                    Thread.Sleep(1000);
                }
            }
            catch (ThreadAbortException)
            {
                // ResetAbort stops the abort from being raised again at the end of this catch. The
                // finally block can then report the run as cancelled after the entry threads have
                // been aborted.
                Thread.ResetAbort();
                cancelled = true;
                AbortEntryThreads();
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
                error = e;
                // Any other failure also aborts the running entry threads, and the error goes into
                // the finished report.
                AbortEntryThreads();
            }
            finally
            {
                // A report is raised only if someone has subscribed to JobFinished.
                if (JobFinished != null)
                {
                    DoJobFinished(error, cancelled);
                }
                // Cleared so that a later AbortJob call finds nothing to abort.
                execThread = null;
                Utilities.Log.leave("ImporterDB.ExecuteThreadProc()");
            }
        }

        /// <summary>
        /// Aborts every thread in the static registry while holding its lock, so entry threads
        /// calling RemoveThread in their finally blocks wait until this loop ends. A failure on one
        /// thread is logged and the loop goes on to the next.
        /// </summary>
        private static void AbortEntryThreads()
        {
            try
            {
                lock (activeThreads)
                {
                    foreach (Thread thread in activeThreads.Values)
                    {
                        try
                        {
                            thread.Abort();
                        }
                        catch (ThreadAbortException)
                        {
                            Thread.ResetAbort();
                        }
                        catch (Exception exc)
                        {
                            Utilities.Log.error(exc);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Utilities.Log.error(exc);
            }
        }

        /// <summary>
        /// Cancellation is checked first, then whether an error occurred. A run that ends without
        /// an error but with nothing imported is still reported as an error. For example, 5
        /// imported, 7 total and 1 cancelled gives "5 out of 7 objects transferred successfully, 1
        /// cancelled."
        /// </summary>
        private void DoJobFinished(Exception error, bool cancelled)
        {
            JobFinishedEventArgs jea = null;
            if (cancelled)
            {
                jea = new JobFinishedEventArgs(String.Empty, new ApplicationException(String.Format("The process has been aborted by the user. Transferred {0} objects out of {1}", objectsImported, totalObjects)), cancelled);
            }
            else if (error == null)
            {
                if (objectsImported == 0)
                {
                    jea = new JobFinishedEventArgs(String.Empty, new ApplicationException(String.Format("None of {0} input objects were transferred successfully.", totalObjects)), cancelled);
                }
                else
                {
                    jea = new JobFinishedEventArgs(String.Format("{0} out of {1} objects transferred successfully, {2} cancelled.", objectsImported, totalObjects, objectsCancelled), null, cancelled);
                }
            }
            else
            {
                jea = new JobFinishedEventArgs(String.Format("Error transferring the data.\r\nError: {0}\r\n\r\n{1} out of {2} objects transferred successfully.", error.Message, objectsImported, totalObjects), error, cancelled);
            }
            try
            {
                // Exceptions thrown by subscribers are logged and swallowed, so the coordinator's
                // finally block always completes.
                JobFinished(this, jea);
            }
            catch (Exception e)
            {
                Utilities.Log.error(e);
            }
        }
        #endregion
        #region IJob Members

        /// <summary>
        /// See IJob.JobName
        /// </summary>
        public string JobName
        {
            get { return "Database transfer"; }
        }

        /// <summary>
        /// See IJob.JobDescription
        /// </summary>
        public string JobDescription
        {
            get;
            private set;
        }

        /// <summary>
        /// See IJob.JobStartTime
        /// </summary>
        public DateTime JobStartTime
        {
            get;
            private set;
        }

        /// <summary>
        /// See IJob.IsJobDisposed
        /// </summary>
        public bool IsJobDisposed
        {
            // Always false for the coordinator job. The per-entry job returns true.
            get { return false; }
        }

        /// <summary>
        /// See IJob.JobFinished
        /// </summary>
        public event JobFinishedDelegate JobFinished;

        /// <summary>
        /// See IJob.JobProgress
        /// </summary>
        public event JobProgressDelegate JobProgress;

        /// <summary>
        /// See IJob.JobSupportsUI
        /// </summary>
        public bool JobSupportsUI
        {
            // No job UI is offered, and ShowJobUI below has an empty body.
            get { return false; }
        }

        /// <summary>
        /// See IJob.ShowJobUI
        /// </summary>
        /// <param name="jobParameters"></param>
        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
        }

        /// <summary>
        /// See IJob.AbortJob
        /// </summary>
        public void AbortJob()
        {
            // The field is copied and cleared before the abort, so repeated calls abort only once.
            // The abort reaches ExecuteThreadProc as a ThreadAbortException, which takes the
            // cancelled path. Any exception from the abort itself is ignored.
            if (execThread != null)
            {
                try
                {
                    Thread th = execThread;
                    execThread = null;
                    th.Abort();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// See IJob.AdditionalLogFiles
        /// </summary>
        public Dictionary<string, string> AdditionalLogFiles
        {
            // The coordinator has no extra log files. Each per-entry job exposes its own.
            get { return null; }
        }

        /// <summary>
        /// See IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        #region SingleEntryTransfer class
        /// <summary>
        /// A utility class specialized in transferring one object from a foreign mpp to the target MPP
        /// </summary>
        private class SingleEntryTransfer : IJob
        {
            /// <summary>
            /// Read and cleared by AbortJob. AbortJob aborts the thread only when this field holds
            /// one.
            /// </summary>
            public Thread execThread;

            #region SingleEntryThreadProc()
            /// <summary>
            /// Thread procedure for importing one data entry into a target table
            /// </summary>
            public void SingleEntryThreadProc(object o)
            {
                // Registers the thread, reads the whole source object, adjusts its metadata and
                // hands the rows to the target's ImportStream. The finally block always reports,
                // unregisters and tidies the log folder.
                Utilities.Log.enter("SingleEntryTransfer.SingleEntryThreadProc()");
                EntryThreadParams prm = (EntryThreadParams)o;
                bool cancelled = false;
                Exception error = null;
                try
                {
                    prm.RowsAffected = 0;
                    // Registration happens on the new thread itself, so ThreadCount rises only
                    // after the thread has started. The one-second sleep in the coordinator gives
                    // it time to do so.
                    prm.owner.AddThread(Thread.CurrentThread);
                    JobDescription = String.Format("Transferring data from `{0}` to '{1}'", prm.entry.Name, prm.entry.Options.TargetTable);
                    JobStartTime = DateTime.Now;
                    frmJobMonitor.AddJob(this);

                    if (JobProgress != null)
                    {
                        JobProgressEventArgs jea0 = new JobProgressEventArgs("Connecting...", 0);
                        JobProgress(this, jea0);
                    }
                    // The source connection and command come from the generator, with the command
                    // timeout taken from configuration.
                    using (IDbConnection srcConn = prm.generator.CreateConnection())
                    using (IDbCommand srcCmd = srcConn.CreateCommand())
                    {
                        string sourceDB = DatabaseUtils.GetConnectionStringDBName(prm.generator.ConnectionString);
                        srcCmd.CommandTimeout = Config.Cfg.QueryTimeout;
                        // The schema helper works against the target connection. Its lower-case
                        // and case-sensitivity answers feed into how the source name is formatted.
                        using(ISchemaHelper schemaHelper = Utilities.CreateSchemaHelper(prm.ConnectionString))
                        {
                            // The casts to string throw if Schema or Name holds DBNull. Such an
                            // exception is caught below and reported as the entry's error.
                            string src = prm.generator.FormatName(sourceDB, (string)prm.entry.Row["Schema"], (string)prm.entry.Row["Name"],
                                false, schemaHelper.IsLowerCaseServer(), schemaHelper.IsCaseSensitiveServer());
                            // Selects every column and every row of the source object, without a
                            // filter.
                            srcCmd.CommandText = String.Format("select * from {0}", src);
                            Utilities.Log.trace("Foreign command is: `{0}`", srcCmd.CommandText);
                            using (IDataReader reader = srcCmd.ExecuteReader())
                            {
                                if (JobProgress != null)
                                {
                                    JobProgressEventArgs jea1 = new JobProgressEventArgs("Transferring...", 0);
                                    JobProgress(this, jea1);
                                }

                                // The row's dataset supplies the full schema description. ID
                                // selects the object within it.
                                DBSchemaDataSet dbsds = prm.entry.Row.Table.DataSet as DBSchemaDataSet;
                                long ID = Convert.ToInt64(prm.entry.Row["ID"]);
                                DBObjectInfo info = null;
                                List<ColumnInfo> columns = null;
                                List<PKColumnInfo> pks = null;
                                List<FKInfo> fks = null;
                                List<UKColumnsInfo> uks = null;
                                List<IndexInfo> indexes = null;
                                List<CheckConstraintInfo> checkConstraints = null;
                                List<TriggerInfo> triggers = null;
                                // Views get no primary, foreign or unique key, check-constraint or
                                // column lists from the schema, so pks and uks stay null for them.
                                if (prm.entry.Row is DBSchemaDataSet.ViewsRow)
                                {
                                    ViewInfo vi = null;
                                    dbsds.AssignViewInfo(ID, out info, out vi, out indexes, out triggers);
                                    // The schema holds no columns for a view, so they are taken
                                    // from the reader, typed by their .NET types.
                                    columns = new List<ColumnInfo>();
                                    for (int i = 0; i < reader.FieldCount; i++)
                                    {
                                        // The fourth-to-last argument is the column's one-based
                                        // ordinal; for example, the first reader field gets 1.
                                        columns.Add(new ColumnInfo(reader.GetName(i), DataTypesHelper.SysToDataType(reader.GetFieldType(i), schemaHelper.DataProvider.ProviderType, null), false, String.Empty, String.Empty, -1, i + 1));
                                    }
                                }
                                else
                                {
                                    dbsds.AssignTableInfo(ID, out info, out columns, out pks, out fks, out uks, out indexes, out checkConstraints, out triggers);
                                }

                                // The object is imported under the chosen target table name, with
                                // owner and schema cleared.
                                info.Name = prm.entry.Options.TargetTable;
                                info.Owner = String.Empty;
                                info.Schema = String.Empty;

                                // Column names are rewritten with the same naming options the
                                // dialogs used, and default values are cleared so none are carried
                                // over.
                                columns.ForEach(c =>
                                {
                                    c.Name = SqlUtils.ApplyOptionsToIdentifier(c.Name, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower);
                                });
                                columns.ForEach(c =>
                                {
                                    c.DefaultValue = String.Empty;
                                });
                                // Primary-key names are rewritten only when they will be
                                // transferred. For views pks is null, so the check skips them.
                                if (prm.entry.Options.TransferPK && pks != null)
                                {
                                    pks.ForEach(c => { c.PkName = SqlUtils.ApplyOptionsToIdentifier(c.PkName, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower); });
                                    pks.ForEach(c => { c.ColumnName = SqlUtils.ApplyOptionsToIdentifier(c.ColumnName, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower); });
                                }
                                if (prm.entry.Options.TransferUKs && uks != null)
                                {
                                    uks.ForEach(c => { c.Name = SqlUtils.ApplyOptionsToIdentifier(c.Name, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower); });
                                    // Each unique key's column list is rewritten too. A null list
                                    // is skipped.
                                    foreach (UKColumnsInfo uk in uks)
                                    {
                                        if (uk.Columns != null)
                                        {
                                            uk.Columns.ForEach(c => { c.ColumnName = SqlUtils.ApplyOptionsToIdentifier(c.ColumnName, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower); });
                                            uk.Columns.ForEach(c => { c.PkName = SqlUtils.ApplyOptionsToIdentifier(c.PkName, prm.replaceWhitespaces, prm.pascalToUnderscores, prm.generateUpper, prm.generateLower); });
                                        }
                                    }
                                }

                                if (JobProgress != null)
                                {
                                    JobProgressEventArgs jea2 = new JobProgressEventArgs("Copying...", 0);
                                    JobProgress(this, jea2);
                                }

                                Utilities.Log.trace("Calling the import method of the schema provider object");
                                // Passes the target object metadata, the columns, and the PKs and
                                // UKs only when their transfer options are set, plus a callback
                                // and the log folder. ImportStream calls the callback to ask for
                                // the data in the form it needs.
                                schemaHelper.ImportStream(prm.FullPipeName, info, true, false, false, columns, null, prm.entry.Options.TransferPK ? pks : null, null, prm.entry.Options.TransferUKs ? uks : null, null, null, null, ',', String.Empty,
                                    delegate(object sender, DataImportStreamRequiredEventArgs e)
                                    {
                                        Utilities.Log.enter("DataImportStreamRequired()");
                                        try
                                        {
                                            // Exposes the helper's extra log files through this
                                            // job's AdditionalLogFiles.
                                            AdditionalLogFiles = e.AdditionalLogFiles;
                                            List<int> dateIndexes = new List<int>();
                                            List<int> dateTimeIndexes = new List<int>();
                                            List<int> intIndexes = new List<int>();
                                            List<int> floatIndexes = new List<int>();
                                            // Fills the four index lists with the positions of
                                            // date, date-time, integer and float columns, which
                                            // FormatCSVLine then uses to format each value.
                                            ImportHelperBase.ProcessHeaders(null, columns, e.FieldDelimiter, false, e.EscapeChar, schemaHelper.DataProvider.ProviderType, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes);
                                            // quoteDates is true only when the field delimiter is
                                            // '-', and quoteDateTimes when it is '-' or ':'. With
                                            // ',' as the delimiter, both stay false.
                                            bool quoteDates = e.FieldDelimiter == '-';
                                            bool quoteDateTimes = quoteDates || e.FieldDelimiter == ':';
                                            // The helper asks for exactly one of three forms: a
                                            // file (served through the named pipe), an enumerator
                                            // of CSV rows, or the reader itself. If it asks for
                                            // none, the callback throws.
                                            if (e.RequiresFile)
                                            {
                                                // Only one pipe thread runs per entry.
                                                // ServerPipeThread resets this field when it exits.
                                                if (prm.ServerPipeStreamThread == null)
                                                {
                                                    Utilities.Log.trace("Creating a server pipe thread");
                                                    // Bundles the reader, columns, index lists and
                                                    // quoting flags so the pipe thread formats rows
                                                    // exactly as the enumerator path would.
                                                    StreamThreadParams prmp = new StreamThreadParams(prm, columns, schemaHelper.DataProvider.ProviderType, reader);
                                                    prmp.Args = e;
                                                    prmp.dateIndexes = dateIndexes;
                                                    prmp.dateTimeIndexes = dateTimeIndexes;
                                                    prmp.intIndexes = intIndexes;
                                                    prmp.floatIndexes = floatIndexes;
                                                    prmp.quoteDates = quoteDates;
                                                    prmp.quoteDateTimes = quoteDateTimes;
                                                    ParameterizedThreadStart pts = new ParameterizedThreadStart(ServerPipeThread);
                                                    prm.ServerPipeStreamThread = new Thread(pts);
                                                    prm.ServerPipeStreamThread.Start(prmp);
                                                    //make sure that the pipe thread gets a head start
                                                    Thread.Sleep(1000);
                                                }
                                            }
                                            else
                                            {
                                                if (e.RequiresEnumerator)
                                                {
                                                    Utilities.Log.trace("Enumerating the reader");
                                                    // One value buffer serves every row. It is copied
                                                    // into a new list for each row before formatting.
                                                    object[] values8 = new object[reader.FieldCount];
                                                    using (StringWriter writer = new StringWriter())
                                                    {
                                                        while (reader.Read())
                                                        {
                                                            // The writer's builder is emptied first, so it holds
                                                            // only the current row's CSV text.
                                                            writer.GetStringBuilder().Remove(0, writer.GetStringBuilder().Length);
                                                            reader.GetValues(values8);
                                                            List<object> values = new List<object>(values8);
                                                            ImportHelperBase.FormatCSVLine(writer, values, columns, e.EscapeChar, dateIndexes, dateTimeIndexes, intIndexes, floatIndexes, e.FieldDelimiter, e.NullValue, quoteDates, quoteDateTimes);
                                                            // The row number is one-based: the first row is sent
                                                            // as 1, and RowsAffected is incremented afterwards.
                                                            ImportHelperBase.EnumerateCSVEventArgs eArgs = new ImportHelperBase.EnumerateCSVEventArgs(writer.ToString(), values, prm.RowsAffected + 1);
                                                            e.RowAvailableDelegate(this, eArgs);
                                                            prm.RowsAffected++;
                                                        }
                                                    }
                                                }
                                                else if (e.RequiresReader)
                                                {
                                                    // The open reader is handed over as it stands, and
                                                    // RowsAffected takes the reader's own
                                                    // RecordsAffected value.
                                                    e.SourceReader = reader;
                                                    prm.RowsAffected = reader.RecordsAffected;
                                                }
                                                else
                                                {
                                                    // This exception leaves ImportStream and is caught
                                                    // below, so the entry is reported as an error.
                                                    throw new ApplicationException("The client must request a file, enumerator or reader");
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            Utilities.Log.leave("DataImportStreamRequired()");
                                        }
                                    }, prm.LogDir);
                            }
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // The abort is reset so the finally block can report the entry as cancelled,
                    // and the pipe thread's abort is requested through Importer.
                    Thread.ResetAbort();
                    cancelled = true;
                    Importer.AbortServerStreamThread(prm);
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                    error = e;
                    Importer.AbortServerStreamThread(prm);
                }
                finally
                {
                    // The report is raised before unregistering. The coordinator's counters are
                    // therefore updated before its ThreadCount can drop, so the summary it builds
                    // after the registry empties reflects this entry.
                    if (JobFinished != null)
                    {
                        DoJobFinished(prm, prm.RowsAffected, error, cancelled);
                    }
                    prm.owner.RemoveThread(Thread.CurrentThread);
                    Importer.DeleteLogFolderIfEmpty(prm);
                    Utilities.Log.leave("SingleEntryTransfer.SingleEntryThreadProc()");
                }
            }
            /// <summary>
            /// Creates an outbound byte-mode pipe server under the entry's pipe name and waits up
            /// to the helper's connect timeout for a client. On connection it writes every reader
            /// row as a CSV line, then drains and closes the pipe.
            /// </summary>
            private void ServerPipeThread(object o)
            {
                Utilities.Log.enter("ImporterDB.ServerPipeThread()");
                StreamThreadParams prm = o as StreamThreadParams;
                NamedPipeServerStream pipe = null;
                try
                {
                    Utilities.Log.trace("Creating a pipe and waiting for a client to connect");
                    pipe = PipeUtils.CreateConnectedServerPipe(prm.BaseParams.PipeName, PipeDirection.Out, -1, PipeTransmissionMode.Byte, prm.Args.InBufferSize, prm.Args.OutBufferSize, prm.Args.ConnectTimeout);
                    Utilities.Log.trace("The wait is over, a client connected: {0}", pipe.IsConnected);
                    if (pipe.IsConnected)
                    {
                        using (TextWriter output = new StreamWriter(pipe))
                        {
                            Utilities.Log.trace("Dumping the data reader to the pipe");
                            prm.BaseParams.RowsAffected = 0;
                            object[] values = new object[prm.Reader.FieldCount];
                            while (prm.Reader.Read())
                            {
                                prm.Reader.GetValues(values);
                                // The line ending is written before every row except the first, so
                                // there is no trailing newline; for example, three rows produce
                                // two line endings.
                                if (prm.BaseParams.RowsAffected > 0)
                                {
                                    output.Write(prm.Args.LineEndings);
                                }
                                ImportHelperBase.FormatCSVLine(output, new List<object>(values), prm.Columns, prm.Args.EscapeChar, prm.dateIndexes, prm.dateTimeIndexes, prm.intIndexes, prm.floatIndexes, prm.Args.FieldDelimiter, prm.Args.NullValue, prm.quoteDates, prm.quoteDateTimes);
                                prm.BaseParams.RowsAffected++;
                            }
                            // Flushes the buffered text into the pipe before the writer is
                            // disposed.
                            output.Flush();
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    Thread.ResetAbort();
                    Utilities.Log.warn("Server pipe thread aborted");
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                }
                finally
                {
                    if (pipe != null)
                    {
                        try
                        {
                            if (pipe.IsConnected)
                            {
                                Utilities.Log.trace("Disconnecting pipe");
                                // WaitForPipeDrain blocks until the client has read everything
                                // written, so Disconnect does not drop unread data. Errors during
                                // cleanup are ignored.
                                pipe.WaitForPipeDrain();
                                pipe.Disconnect();
                            }
                            pipe.SafePipeHandle.SetHandleAsInvalid();
                            pipe.Dispose();
                        }
                        catch
                        {
                        }
                    }
                    // Cleared so the entry's callback could start a fresh pipe thread later and
                    // can see that this one has ended.
                    prm.BaseParams.ServerPipeStreamThread = null;
                    Utilities.Log.leave("ImporterDB.ServerPipeThread()");
                }
            }
            /// <summary>
            /// Cancellation is checked first, then whether an error occurred. For example, 1200
            /// rows without an error gives "1200 rows transferred successfully."
            /// </summary>
            private void DoJobFinished(EntryThreadParams prm, long rowsTransferred, Exception error, bool cancelled)
            {
                JobFinishedEventArgs jea = null;
                if (cancelled)
                {
                    jea = new JobFinishedEventArgs(String.Empty, new ApplicationException("The process has been aborted by the user."));
                }
                else if (error == null)
                {
                    jea = new JobFinishedEventArgs(String.Format("{0} rows transferred successfully.", rowsTransferred), null, cancelled);
                }
                else
                {
                    jea = new JobFinishedEventArgs(String.Format("Error transferring the data.\r\nError: {0}", error.Message), error, cancelled);
                }
                try
                {
                    // Exceptions thrown by subscribers, including the coordinator's counting
                    // handler, are logged and do not break the entry's finally block.
                    JobFinished(this, jea);
                }
                catch (Exception e)
                {
                    Utilities.Log.error(e);
                }
            }

            #endregion
            #region IJob Members

            /// <summary>
            /// See IJob.JobName
            /// </summary>
            public string JobName
            {
                get { return "Database object transfer"; }
            }

            /// <summary>
            /// See IJob.JobDescription
            /// </summary>
            public string JobDescription
            {
                get;
                private set;
            }

            /// <summary>
            /// See IJob.JobStartTime
            /// </summary>
            public DateTime JobStartTime
            {
                get;
                private set;
            }

            /// <summary>
            /// See IJob.IsJobDisposed
            /// </summary>
            public bool IsJobDisposed
            {
                // Always true for the per-entry job, unlike the coordinator job.
                get { return true; }
            }

            /// <summary>
            /// See IJob.JobFinished
            /// </summary>
            public event JobFinishedDelegate JobFinished;

            /// <summary>
            /// See IJob.JobProgress
            /// </summary>
            public event JobProgressDelegate JobProgress;

            /// <summary>
            /// See IJob.JobSupportsUI
            /// </summary>
            public bool JobSupportsUI
            {
                get { return false; }
            }

            /// <summary>
            /// See IJob.ShowJobUI
            /// </summary>
            /// <param name="jobParameters"></param>
            public void ShowJobUI(Dictionary<string, object> jobParameters)
            {
            }

            /// <summary>
            /// See IJob.AbortJob
            /// </summary>
            public void AbortJob()
            {
                // The thread is copied and the field cleared before aborting, so repeated calls
                // abort only once. Errors are ignored.
                if (execThread != null)
                {
                    try
                    {
                        Thread th = execThread;
                        execThread = null;
                        th.Abort();
                    }
                    catch
                    {
                    }
                }
            }

            /// <summary>
            /// See IJob.AdditionalLogFiles
            /// </summary>
            public Dictionary<string, string> AdditionalLogFiles
            {
                // Set from the import callback's arguments. It stays null until the callback runs.
                get;
                private set;
            }

            /// <summary>
            /// See IDisposable.Dispose
            /// </summary>
            public void Dispose()
            {
            }

            #endregion

            /// <summary>
            /// Carries everything the pipe thread needs from the import callback. The base class
            /// receives the entry's parameters, which the pipe thread reads back as BaseParams,
            /// including the pipe name and row count.
            /// </summary>
            internal class StreamThreadParams : Importer.StreamThreadParams
            {
                public List<ColumnInfo> Columns;
                public DatabaseUtils.DataProviderType ProviderType;
                public IDataReader Reader;
                internal List<int> dateIndexes;
                internal List<int> dateTimeIndexes;
                internal List<int> intIndexes;
                internal List<int> floatIndexes;
                internal bool quoteDates;
                internal bool quoteDateTimes;
                public StreamThreadParams(Importer.ExecThreadParams p, List<ColumnInfo> columns, DatabaseUtils.DataProviderType providerType, IDataReader reader) : base(p)
                {
                    Columns = columns;
                    ProviderType = providerType;
                    Reader = reader;
                }
            }
        }
        #endregion

        /// <summary>
        /// A per-entry snapshot handed to the entry thread: the owning importer for registration,
        /// the object to copy, the shared generator and the naming options.
        /// </summary>
        class EntryThreadParams : Importer.ExecThreadParams
        {
            public ImporterDB owner;
            public frmTransferTables.ObjectEntry entry;
            public BaseDDLGenerator generator;
            public bool replaceWhitespaces;
            public bool pascalToUnderscores;
            public bool generateUpper;
            public bool generateLower;
        }
    }
}
