/*
 * Keeps a single, lazily created window that lists background jobs in a grid bound to an in-memory
 * table, with one row per job. AddJob shows the window and adds a row on the form's own thread.
 * Job progress and finish events are sent to that thread with Invoke and update the row, which is
 * found by reference to the job. Which shared bitmap sits in the image column marks a row as
 * running, passed or failed; that state drives the toolbar, the tray balloons and removal. Closing
 * the window from the UI only hides it; a real close is refused while jobs run, and otherwise
 * clears the instance and deletes each job's log files.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.UI.Properties;

namespace Nordemex.MPP.UI
{
    public partial class frmJobMonitor : Form
    {
        #region Instantiation

        /// <summary>
        /// Lock for the double-checked creation in Instance; the static fields below are shared by
        /// every caller of the static API.
        /// </summary>
        private static object SyncObject = new object();
        private static frmJobMonitor instance = null;
        /// <summary>
        /// Row state is tested by reference against these three bitmaps, so a row compares as
        /// running, passed or failed only while it holds the very instance stored here.
        /// </summary>
        private static Bitmap passed = null;
        private static Bitmap failed = null;
        private static Bitmap none = null;

        /// <summary>
        /// Backing store for gvMain. Besides the displayed columns it holds the job itself, its
        /// exception, its submit parameters and its log-file dictionary, which the handlers read
        /// back from the current row.
        /// </summary>
        private DataTable JobsTable = new DataTable();

        private delegate void AddJobDelegate(IJob job, Dictionary<string, object> jobParameters);

        private frmJobMonitor()
        {
            InitializeComponent();
            gvMain.AutoGenerateColumns = false;
            // These column names must match the grid columns' DataPropertyName values.
            // AutoGenerateColumns is off, so the hidden columns (Job, Exception, Parameters, Logs)
            // never show up in the grid.
            JobsTable.Columns.Add("SucceededImage", typeof(Image));
            JobsTable.Columns.Add("Name", typeof(string));
            JobsTable.Columns.Add("Description", typeof(string));
            JobsTable.Columns.Add("Started", typeof(DateTime));
            JobsTable.Columns.Add("Status", typeof(string));
            JobsTable.Columns.Add("Job", typeof(IJob));
            JobsTable.Columns.Add("Finished", typeof(DateTime));
            JobsTable.Columns.Add("Duration", typeof(int));
            JobsTable.Columns.Add("Exception", typeof(Exception));
            JobsTable.Columns.Add("Parameters", typeof(object));
            JobsTable.Columns.Add("Logs", typeof(object));
            gvMain.DataSource = JobsTable;
            passed = Nordemex.MPP.UI.Properties.Resources.Passed;
            // Each bitmap is loaded and made transparent once per new form, and the result is
            // stored in the static fields that the reference checks use.
            passed.MakeTransparent();
            failed = Nordemex.MPP.UI.Properties.Resources.Failed;
            failed.MakeTransparent();
            none = Nordemex.MPP.UI.Properties.Resources.None;
            none.MakeTransparent();
            // Sets the initial toolbar state: with an empty table, every button except the
            // remove-all items, and btnRemove with them, starts disabled.
            CheckControls();
        }

        #endregion

        #region Static routines

        public static bool Exists
        {
            get
            {
                return instance != null;
            }
        }

        /// <summary>
        /// EventHandler signature so it can be passed to Control.Invoke.
        /// </summary>
        private static void CreateInstance(object sender, EventArgs e)
        {
            instance = new frmJobMonitor();
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the form exists.
        /// Creation goes through the main form's Invoke, which runs synchronously, so the form and
        /// its handle belong to the UI thread even when a worker thread first touches Instance.
        /// </summary>
        private static frmJobMonitor Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (SyncObject)
                    {
                        if (instance == null)
                        {
                            if (BaseConfig.Cfg.MainForm != null)
                            {
                                BaseConfig.Cfg.MainForm.Invoke(new EventHandler(CreateInstance),
                                    new object[] { null, EventArgs.Empty });
                            }
                            else
                            {
                                CreateInstance(null, EventArgs.Empty);
                            }
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Runs on the UI thread. It shows the form owned by the main form if hidden, restores it
        /// if minimized, then raises it. Errors are logged, not thrown, so a show request never
        /// breaks the caller.
        /// </summary>
        private static void DoShow(object sender, EventArgs e)
        {
            try
            {
                if (!Instance.Visible)
                {
                    Instance.Show(BaseConfig.Cfg.MainForm);
                }

                if (Instance.WindowState == FormWindowState.Minimized)
                {
                    Instance.WindowState = FormWindowState.Normal;
                }

                if (Instance.Visible)
                {
                    Instance.BringToFront();
                }
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
        }

        /// <summary>
        /// Entry point that may be called from any thread; it routes DoShow through the main form's
        /// Invoke when there is one.
        /// </summary>
        public static void ShowMonitor()
        {
            if (BaseConfig.Cfg.MainForm != null)
            {
                BaseConfig.Cfg.MainForm.Invoke(
                    new EventHandler(DoShow),
                    new object[] { null, EventArgs.Empty });
            }
            else
            {
                DoShow(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing if no window was ever created. If any row is still running, it warns and
        /// throws an ApplicationException, which CloseMonitor turns into false; Control.Invoke
        /// passes that exception back to the calling thread.
        /// </summary>
        private static void DoCloseMonitor(object sender, EventArgs e)
        {
            if (Exists)
            {
                var hasActiveJobs = Instance.HasJobsInProgress;
                if (hasActiveJobs)
                {
                    MessageBox.Show(BaseConfig.Cfg.MainForm, "There are active jobs in progress",
                        "Workbench Job Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    throw new ApplicationException(string.Empty);
                }
                Instance.Close();
            }
        }

        /// <summary>
        /// Returns true when no window exists or it closed, false when running jobs blocked the
        /// close.
        /// </summary>
        public static bool CloseMonitor()
        {
            try
            {
                if (BaseConfig.Cfg.MainForm != null)
                {
                    BaseConfig.Cfg.MainForm.Invoke(
                        new EventHandler(DoCloseMonitor),
                        new object[] { null, EventArgs.Empty });
                }
                else
                {
                    DoCloseMonitor(null, EventArgs.Empty);
                }

                return true;
            }
            catch (ApplicationException)
            {
                return false;
            }
        }

        /// <summary>
        /// ShowMonitor runs first so Instance exists and is visible before the row is added. The
        /// add itself is invoked on the monitor's thread because the bound table and grid must
        /// change only there.
        /// </summary>
        public static void AddJob(IJob job, Dictionary<string, object> jobParameters = null)
        {
            ShowMonitor();
            Instance.Invoke(new AddJobDelegate(Instance.DoAddJob), new object[] {job, jobParameters});
        }

        #endregion

        #region Private properties

        /// <summary>
        /// True when any row still holds the "none" bitmap, which DoAddJob puts on each new row and
        /// only JobFinished replaces.
        /// </summary>
        private bool HasJobsInProgress
        {
            get
            {
                return JobsTable.AsEnumerable().FirstOrDefault(j => ReferenceEquals(j["SucceededImage"], none)) !=
                    null;
            }
        }

        /// <summary>
        /// Any close reason other than app exit, Windows shutdown or owner closing is turned into a
        /// hide. For those three reasons the close is cancelled while jobs run; otherwise the
        /// static instance is cleared so the next access builds a new form, and the log files of
        /// every listed job are deleted.
        /// </summary>
        private void frmJobMonitor_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((e.CloseReason != CloseReason.ApplicationExitCall) &&
                (e.CloseReason != CloseReason.WindowsShutDown) &&
                (e.CloseReason != CloseReason.FormOwnerClosing))
            {
                e.Cancel = true;
                Hide();
                BringOwnerToFront();
            }
            else
            {
                e.Cancel = HasJobsInProgress;
                if (e.Cancel)
                {
                    MessageBox.Show(BaseConfig.Cfg.MainForm, "There are active jobs in progress",
                        "Workbench Job Monitor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    instance = null;
                    try
                    {
                        foreach (DataRow row in JobsTable.Rows)
                        {
                            DeleteJobLogs(row);
                        }
                    }
                    catch (Exception ex)
                    {
                        Utilities.Log.error(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns focus to the owner after hiding; failures are only logged.
        /// </summary>
        private void BringOwnerToFront()
        {
            if (Owner != null)
            {
                try
                {
                    Owner.BringToFront();
                }
                catch (Exception ex)
                {
                    Utilities.Log.error(ex);
                }
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Row values follow the column order set in the constructor: running bitmap, name,
        /// description, start time, empty status, the job, then null Finished, Duration and
        /// Exception, then the parameters and the job's current log files. The tray icon is made
        /// visible again in case it was hidden, and a 5000 ms balloon is shown.
        /// </summary>
        private void DoAddJob(IJob job, Dictionary<string, object> jobParameters)
        {
            JobsTable.Rows.Add(none, job.JobName, job.JobDescription, job.JobStartTime, string.Empty, job, 
                null, null, null, jobParameters, job.AdditionalLogFiles);
            job.JobProgress += job_Progress;
            job.JobFinished += job_Finished;
            notifyIcon.Visible = true;
            notifyIcon.BalloonTipTitle = "Workbench Job Started";
            notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            notifyIcon.BalloonTipText = "You can access the job monitor using a workbench icon in the tray area at any time.";
            notifyIcon.ShowBalloonTip(5000);
            CheckControls();
        }

        /// <summary>
        /// Linear scan by object identity; returns null when the job has no row, for example after
        /// it was removed.
        /// </summary>
        private DataRow GetJobRow(IJob job)
        {
            return JobsTable.AsEnumerable().FirstOrDefault(r => ReferenceEquals(r["Job"], job));
        }

        /// <summary>
        /// Null when the table is empty or no row is current; otherwise it reads the job from the
        /// DataRow behind the grid's current row.
        /// </summary>
        private IJob SelectedJob
        {
            get
            {
                if ((JobsTable.Rows.Count > 0) && (gvMain.CurrentRow != null))
                {
                    return (IJob)((gvMain.CurrentRow.DataBoundItem as DataRowView).Row)["Job"];
                }
                return null;
            }
        }

        /// <summary>
        /// Runs on the UI thread. The status text is picked in this order: the event's message if
        /// any, otherwise the error's message, otherwise "Job finished". For example, Message empty
        /// and Error "Timeout" gives "Timeout", while a set Message wins even when there is an
        /// error. The log list is read again at the end, and only after that is the job disposed.
        /// </summary>
        private void JobFinished(object sender, JobFinishedEventArgs e)
        {
            DataRow row = GetJobRow(sender as IJob);
            if (row != null)
            {
                row["SucceededImage"] = e.Error == null ? passed : failed;
                row["Finished"] = DateTime.Now;
                if (String.IsNullOrEmpty(e.Message) && (e.Error != null))
                {
                    row["Status"] = e.Error.Message;
                }
                else if (!String.IsNullOrEmpty(e.Message))
                {
                    row["Status"] = e.Message;
                }
                else
                {
                    row["Status"] = "Job finished";
                }
                row["Exception"] = e.Error;
                // Elapsed seconds from start to now, clamped at zero; for example, a start at
                // 10:00:00 and a finish at 10:01:30 gives 90.
                double dur = ((DateTime)row["Finished"] - (DateTime)row["Started"]).TotalSeconds;
                row["Duration"] = dur > 0 ? dur : 0;
                row["Logs"] = (sender as IJob).AdditionalLogFiles;
            }
            notifyIcon.Visible = true;
            notifyIcon.BalloonTipTitle = "Workbench Job Finished";
            notifyIcon.BalloonTipIcon = e.Error == null ? ToolTipIcon.Info : ToolTipIcon.Error;
            notifyIcon.BalloonTipText = row["Status"].ToString();
            notifyIcon.ShowBalloonTip(5000);
            CheckControls();
            SafeDisposeJob(sender as IJob);
        }

        private void job_Finished(object sender, JobFinishedEventArgs e)
        {
            // Job events may come from any thread; Invoke blocks the raiser until the row update
            // has run on the form's thread.
            Invoke(new JobFinishedDelegate(JobFinished), new object[] { sender, e });
        }

        /// <summary>
        /// Copies the latest status text into the job's row and refreshes button states.
        /// </summary>
        private void JobProgress(object sender, JobProgressEventArgs e)
        {
            DataRow row = GetJobRow(sender as IJob);
            if (row != null)
            {
                row["Status"] = e.Status;
            }
            CheckControls();
        }

        private void job_Progress(object sender, JobProgressEventArgs e)
        {
            Invoke(new JobProgressDelegate(JobProgress), new object[] { sender, e });
        }

        private void notifyIcon_BalloonTipClicked(object sender, EventArgs e)
        {
            ShowMonitor();
        }

        private void pmnuShow_Click(object sender, EventArgs e)
        {
            ShowMonitor();
        }

        /// <summary>
        /// Only a left double-click opens the monitor; the right button is left to the tray context
        /// menu.
        /// </summary>
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowMonitor();
            }
        }

        private void pmnuHideIcon_Click(object sender, EventArgs e)
        {
            // The icon stays hidden only until the next DoAddJob or JobFinished, both of which set
            // Visible back to true.
            notifyIcon.Visible = false;
        }

        /// <summary>
        /// True only when a row is current and its image is the shared "none" bitmap.
        /// </summary>
        private bool IsSelectedInProgress
        {
            get
            {
                var selected = SelectedJob != null;
                return selected && ReferenceEquals(
                    ((gvMain.CurrentRow.DataBoundItem as DataRowView).Row)["SucceededImage"],
                    none);
            }
        }

        /// <summary>
        /// Recomputes every toolbar state from the table and the current row. Abort needs a running
        /// selection, and Remove Selected needs a finished one. The remove-all items only need a
        /// non-empty table, whatever its rows' states. Error Details needs a stored exception, and
        /// More Job Logs needs a non-empty string-to-string dictionary.
        /// </summary>
        private void CheckControls()
        {
            var selected = SelectedJob != null;
            var isCurrentInProgress = IsSelectedInProgress;
            btnAbort.Enabled = isCurrentInProgress;
            mnuRemoveSelected.Enabled = selected && !isCurrentInProgress;
            mnuRemoveFailed.Enabled = (JobsTable.Rows.Count > 0);
            mnuRemoveSuccessful.Enabled = mnuRemoveFailed.Enabled;
            btnRemove.Enabled = mnuRemoveSelected.Enabled || mnuRemoveFailed.Enabled || mnuRemoveSuccessful.Enabled;
            var row = selected ? ((gvMain.CurrentRow.DataBoundItem as DataRowView).Row) : null;
            btnErrorDetails.Enabled = (row != null) && (!row.IsNull("Exception"));
            btnAdditionalLogs.Enabled = (row != null) && (!row.IsNull("Logs")) && (row["Logs"] is Dictionary<string, string>) && (((Dictionary<string, string>)row["Logs"]).Count > 0);
        }

        private void gvMain_SelectionChanged(object sender, EventArgs e)
        {
            CheckControls();
        }

        /// <summary>
        /// Only asks the job to abort; a failure is logged and shown, and the row is left unchanged
        /// here.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            var job = SelectedJob;
            if (job != null)
            {
                try
                {
                    job.AbortJob();
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                    Utilities.ShowErrorDefault(err.Message);
                }
            }
        }

        /// <summary>
        /// Also the handler for the Remove split button's main face. AcceptChanges commits the
        /// deletion, so a row that was only marked Deleted is taken out of the table instead of
        /// lingering in Rows.
        /// </summary>
        private void mnuRemoveSelected_Click(object sender, EventArgs e)
        {
            if (!IsSelectedInProgress)
            {
                RemoveJob(SelectedJob);
                JobsTable.AcceptChanges();
            }
            else
            {
                Utilities.ShowErrorDefault("Cannot remove an active job. Try aborting it first if necessary.");
            }
        }

        /// <summary>
        /// Deletes the job's log files before removing its row, then disposes the job even if that
        /// step failed. It always ends by refreshing the controls, even for a null job.
        /// </summary>
        private void RemoveJob(IJob job)
        {
            if (job != null)
            {
                try
                {
                    var row = GetJobRow(job);
                    if (row != null)
                    {
                        DeleteJobLogs(row);
                        row.Delete();
                    }
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                }
                SafeDisposeJob(job);
            }
            CheckControls();
        }

        /// <summary>
        /// Clears the row's Logs value first, so the same files are not targeted twice. Each file
        /// is deleted silently while its folder is noted once. Only when every log sat in a single
        /// folder, and that folder is now empty, is the folder removed. Logs under C:\a and C:\b
        /// leave both folders in place.
        /// </summary>
        private static void DeleteJobLogs(DataRow row)
        {
            try
            {
                // Traverse the list of logs in the job and delete individual files first
                if ((!row.IsNull("Logs")) && (row["Logs"] is Dictionary<string, string>))
                {
                    var jobLogs = row["Logs"] as Dictionary<string, string>;
                    row["Logs"] = null;
                    if ((jobLogs != null) && (jobLogs.Count > 0))
                    {
                        var directory = new List<string>();
                        foreach (var fileName in jobLogs.Values)
                        {
                            try
                            {
                                string fld = Path.GetDirectoryName(fileName);
                                if (!directory.Contains(fld))
                                {
                                    directory.Add(fld);
                                }
                            }
                            catch
                            {
                            }
                            Nordemex.MPP.Common.FileUtils.DeleteFileSilent(fileName);
                        }
                        // Finally, if the only directory involved in the job logs is empty now then we should attempt a deletion
                        if (directory.Count == 1)
                        {
                            string fldName = directory[0];
                            try
                            {
                                var flds = Directory.GetFileSystemEntries(fldName);
                                if ((flds == null) || (flds.Length == 0))
                                    Nordemex.MPP.Common.FileUtils.DeleteDirectorySilent(fldName, false);
                            }
                            catch
                            { }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                Utilities.Log.error(err);
            }
        }

        /// <summary>
        /// Skips jobs that report they are already disposed. A job disposed by JobFinished can
        /// therefore pass through RemoveJob later without being disposed a second time.
        /// </summary>
        private static void SafeDisposeJob(IJob job)
        {
            if ((job != null) && (!job.IsJobDisposed))
            {
                try
                {
                    job.Dispose();
                }
                catch (Exception err)
                {
                    Utilities.Log.error(err);
                }
            }
        }

        /// <summary>
        /// Walks backwards because RemoveJob can take a freshly added row out of Rows at once;
        /// going down keeps the lower indices still to be visited valid. AcceptChanges then commits
        /// any rows that were only marked Deleted.
        /// </summary>
        private void mnuRemoveSuccessful_Click(object sender, EventArgs e)
        {
            for (int i = JobsTable.Rows.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(JobsTable.Rows[i]["SucceededImage"], passed))
                {
                    var job = JobsTable.Rows[i]["Job"] as IJob;
                    RemoveJob(job);
                }
            }
            JobsTable.AcceptChanges();
        }

        /// <summary>
        /// Same backward removal as the successful case, matched on the failed bitmap.
        /// </summary>
        private void mnuRemoveFailed_Click(object sender, EventArgs e)
        {
            for (int i = JobsTable.Rows.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(JobsTable.Rows[i]["SucceededImage"], failed))
                {
                    var job = JobsTable.Rows[i]["Job"] as IJob;
                    RemoveJob(job);
                }
            }
            JobsTable.AcceptChanges();
        }

        /// <summary>
        /// For jobs with their own UI, a Yes/No/Cancel box shows only the exception message, and
        /// Yes reopens the job UI with the saved parameters. A null parameter dictionary is stored
        /// as DBNull, hence the check. Other jobs get the full text from Logger.ExceptionToString.
        /// </summary>
        private void btnErrorDetails_Click(object sender, EventArgs e)
        {
            var job = SelectedJob;
            if (job != null)
            {
                var row = ((gvMain.CurrentRow.DataBoundItem as DataRowView).Row);
                if ((row != null) && (!row.IsNull("Exception")))
                {
                    var ex = row["Exception"] as Exception;
                    if (ex != null)
                    {
                        var msg = 
                            Logger.ExceptionToString(ex);
                        if (job.JobSupportsUI)
                        {
                            if (MessageBox.Show(BaseConfig.Cfg.MainForm, 
                                string.Format("{0}\r\n\r\nWould you like to open the job details window and possibly re-submit the job if the job supports the feature?\r\n\r\nClick Yes for opening the details.\r\nClick No for closing this message.",
                                    ex.Message), "Job error message",
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error) == DialogResult.Yes)
                            {
                                Dictionary<string, object> parameters = null;
                                if (!Convert.IsDBNull(row["Parameters"]))
                                {
                                    parameters = row["Parameters"] as Dictionary<string, object>;
                                }
                                try
                                {
                                    job.ShowJobUI(parameters);
                                }
                                catch (Exception err)
                                {
                                    Utilities.Log.error(err);
                                    Utilities.ShowError("Error showing job details", err.Message);
                                }
                            }
                        }
                        else
                        {
                            Utilities.ShowError("Job error message", msg);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// A double-click anywhere in the grid goes through the Error Details button, so its
        /// handler does the work.
        /// </summary>
        private void gvMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            btnErrorDetails.PerformClick();
        }

        /// <summary>
        /// The menu is rebuilt on every opening from the current row's Logs dictionary. Each key
        /// becomes a menu entry whose tooltip and Tag hold the file path.
        /// </summary>
        private void btnAdditionalLogs_DropDownOpening(object sender, EventArgs e)
        {
            btnAdditionalLogs.DropDownItems.Clear();
            DataRow row = SelectedJob != null ? 
                ((gvMain.CurrentRow.DataBoundItem as DataRowView).Row) : null;
            if ((!row.IsNull("Logs")) && (row["Logs"] is Dictionary<string, string>))
            {
                var jobLogs = row["Logs"] as Dictionary<string, string>;
                if ((jobLogs != null) && (jobLogs.Count > 0))
                {
                    foreach (var type in jobLogs.Keys)
                    {
                        var item = new ToolStripMenuItem(type);
                        item.ToolTipText = jobLogs[type];
                        item.Tag = jobLogs[type];
                        // The click reads the path from the sender's Tag, checks that the file
                        // still exists, and opens it in Notepad. The path is quoted so paths with
                        // spaces stay one argument.
                        item.Click += (s, args) =>
                            {
                                string fileName = (s as ToolStripItem).Tag as string;
                                if (Nordemex.MPP.Common.FileUtils.FileExists(fileName))
                                {
                                    try
                                    {
                                        ProcessStartInfo startInfo = new ProcessStartInfo("notepad.exe", "\"" + fileName + "\"");
                                        Process.Start(startInfo);
                                    }
                                    catch (Exception err)
                                    {
                                        Utilities.ShowErrorDefault(err.Message);
                                    }
                                }
                                else
                                {
                                    Utilities.ShowError("File does not exist",
                                        "File `{0}` does not exist.", fileName);
                                }
                            };
                        btnAdditionalLogs.DropDownItems.Add(item);
                    }
                }
            }
        }
    }
}
