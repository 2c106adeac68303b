/*
 * Wraps one TaskData as a job that the scheduler polls and the job monitor observes. The scheduler
 * calls Execute once the start time arrives; an atomic counter lets only the first call start a
 * dedicated thread, which runs the task, forwards progress and always raises JobFinished with the
 * outcome, marking aborts as cancelled. Before the start, UpdateJobStatus publishes a countdown
 * text through the progress event. Event subscriptions are swapped in by compare-and-exchange, so
 * they can be added and removed from any thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Scheduler.WBScheduler
{
    internal class WorkbenchTask : IJob, IDisposable
    {
        /// <summary>
        /// Count of Execute calls; zero means not yet started. It is never decremented, so a task
        /// runs at most once.
        /// </summary>
        long started = 0;
        public class AbortedException : Exception
        {
            public AbortedException() : base("Aborted by the user") { }
        }

        Thread thread = null;
        Nordemex.MPP.Scheduler.Data.TaskData task;

        internal WorkbenchTask(Nordemex.MPP.Scheduler.Data.TaskData task)
        {
            this.task = task;
        }

        internal Nordemex.MPP.Scheduler.Data.TaskData Task
        {
            get
            {
                return task;
            }
        }

        #region IJob Members

        public string JobName
        {
            get
            {
                if (task != null)
                    return task.Name;
                return String.Empty;
            }
        }

        public string JobDescription
        {
            get
            {
                if (task != null)
                    return task.Description;
                return String.Empty;
            }
        }

        /// <summary>
        /// A task with no start time is due immediately; a missing task gets MaxValue, so the
        /// scheduler never finds it due.
        /// </summary>
        public DateTime JobStartTime
        {
            get
            {
                if (task == null)
                    return DateTime.MaxValue;
                if (task.StartTime == DateTime.MinValue)
                    return DateTime.Now;
                return task.StartTime;
            }
        }

        public bool IsJobDisposed
        {
            get
            {
                return isDisposed;
            }
        }

        public bool JobSupportsUI
        {
            get
            {
                return false; 
            }
        }

        public void ShowJobUI(Dictionary<string, object> jobParameters)
        {
        }

        /// <summary>
        /// With a running thread, the abort surfaces in DoExecute, which reports a cancelled
        /// finish. Without one, the finish is raised here directly with AbortedException, also
        /// counted as cancelled, so the scheduler drops the task and skips its recurrence.
        /// </summary>
        public void AbortJob()
        {
            Thread thr = thread;
            if (thr != null)
            {
                thr.Abort();
            }
            else
            {
                DoJobFinished(new AbortedException());
            }
        }

        public Dictionary<string, string> AdditionalLogFiles
        {
            get
            {
                if (Task != null)
                    return Task.AdditionalLogFiles;
                return null;
            }
        }

        #endregion

        internal bool IsPending
        {
            get
            {
                // Atomic read of the 64-bit counter.
                long val = Interlocked.Read(ref started);
                // value is zero if the task wasn't executed yet
                return val == 0;
            }
        }

        internal void Execute()
        {
            // Only the caller that moves the counter from 0 to 1 starts the thread; later or
            // concurrent calls get 2, 3 and do nothing.
            long val = Interlocked.Increment(ref started);
            if (val == 1)
            {
                ThreadStart ts = new ThreadStart(this.DoExecute);
                thread = new Thread(ts);
                thread.Start();
            }
        }

        /// <summary>
        /// "Executing..." at progress 0 is sent first; the task then receives this job and the
        /// progress delegate for its own reports. The finally block makes JobFinished fire once per
        /// run, whether the task succeeded, threw or was aborted.
        /// </summary>
        private void DoExecute()
        {
            Log.enter("WorkbenchTask.DoExecute()");
            Exception exception = null;
            try
            {
                if (jobProgress != null)
                {
                    JobProgressEventArgs eventArgs = new JobProgressEventArgs("Executing...", 0.0);
                    jobProgress(this, eventArgs);
                }
                
                task.Execute(this, jobProgress);
            }
            catch (ThreadAbortException ex)
            {
                // ResetAbort stops the abort from propagating past this catch, so the finally
                // block runs and the thread ends normally.
                Thread.ResetAbort();
                Log.error("Task aborted by the user.");
                exception = ex;
            }
            catch (Exception ex)
            {
                Log.error(ex);
                exception = ex;
            }

            finally
            {
                DoJobFinished(exception);
                Log.leave("WorkbenchTask.DoExecute()");
            }
        }

        private void DoJobFinished(Exception ex)
        {
            if (jobFinished != null)
            {
                // The message is "Finished successfully." without an exception, otherwise the
                // exception's text. Only the two abort types set cancelled; any other failure is
                // reported as not cancelled, so a failed recurring task is still rescheduled.
                bool cancelled = ex != null && (ex is ThreadAbortException || ex is WorkbenchTask.AbortedException);
                JobFinishedEventArgs e = new JobFinishedEventArgs(ex == null ? "Finished successfully." : ex.Message, ex,
                                                         cancelled);
                jobFinished(this, e);
            }
        }

        public event JobFinishedDelegate JobFinished
        {
            add
            {
                // Lock-free subscribe: combine with the delegate just read, publish only if the
                // field still holds it, and retry with the newer value if another thread changed
                // it meanwhile.
                JobFinishedDelegate initial2;
                JobFinishedDelegate initial = this.jobFinished;
                do
                {
                    initial2 = initial;
                    JobFinishedDelegate value2 = (JobFinishedDelegate)Delegate.Combine(initial2, value);
                    initial = System.Threading.Interlocked.CompareExchange<JobFinishedDelegate>(
                        ref this.jobFinished, value2, initial2);

                } while ((object)initial != (object)initial2);
            }
            remove
            {
                // Same retry loop as add, removing the handler instead.
                JobFinishedDelegate initial2;
                JobFinishedDelegate initial = this.jobFinished;
                do
                {
                    initial2 = initial;
                    JobFinishedDelegate value2 = (JobFinishedDelegate)Delegate.Remove(initial2, value);
                    initial = System.Threading.Interlocked.CompareExchange<JobFinishedDelegate>(
                        ref this.jobFinished, value2, initial2);

                } while ((object)initial != (object)initial2);
            }

        }
        public event JobProgressDelegate JobProgress
        {
            add
            {
                // Same compare-and-exchange pattern as JobFinished.
                JobProgressDelegate initial2;
                JobProgressDelegate initial = this.jobProgress;
                do
                {
                    initial2 = initial;
                    JobProgressDelegate value2 = (JobProgressDelegate)Delegate.Combine(initial2, value);
                    initial = System.Threading.Interlocked.CompareExchange<JobProgressDelegate>(
                        ref this.jobProgress, value2, initial2);

                } while ((object)initial != (object)initial2);
            }
            remove
            {
                JobProgressDelegate initial2;
                JobProgressDelegate initial = this.jobProgress;
                do
                {
                    initial2 = initial;
                    JobProgressDelegate value2 = (JobProgressDelegate)Delegate.Remove(initial2, value);
                    initial = System.Threading.Interlocked.CompareExchange<JobProgressDelegate>(
                        ref this.jobProgress, value2, initial2);

                } while ((object)initial != (object)initial2);
            }
       }

        /// <summary>
        /// Works only while a listener exists and the start is still ahead. The format depends on
        /// the wait: under a minute "45s", under an hour "12m 5s", over a day "2d 3h 0m 10s" with
        /// days floored, otherwise floored hours, e.g. 3700 seconds gives "1h 1m 40s".
        /// </summary>
        internal void UpdateJobStatus()
        {
            if (jobProgress != null)
            {
                DateTime startDate = task.StartTime;
                DateTime now = DateTime.Now;
                if (now < startDate)
                {
                    TimeSpan onJobStartsIn = startDate - now;
                    long sec = Convert.ToInt64(onJobStartsIn.TotalSeconds);
                    StringBuilder sb = new StringBuilder();
                    sb.Append("The job will start in ");
                    if (sec < 60)
                        sb.AppendFormat("{0}s", sec);
                    else if (sec < 60 * 60)
                        sb.AppendFormat("{0}m {1}s", onJobStartsIn.Minutes, onJobStartsIn.Seconds);
                    else if (onJobStartsIn.TotalDays > 1)
                    {
                            sb.AppendFormat("{0}d {1}h {2}m {3}s", Convert.ToInt64(Math.Floor(onJobStartsIn.TotalDays)), onJobStartsIn.Hours, onJobStartsIn.Minutes, onJobStartsIn.Seconds);
                    }
                    else
                        sb.AppendFormat("{0}h {1}m {2}s", Convert.ToInt64(Math.Floor(onJobStartsIn.TotalHours)), onJobStartsIn.Minutes, onJobStartsIn.Seconds);

                    JobProgressEventArgs eArgs = new JobProgressEventArgs(sb.ToString(), 0.0);
                    jobProgress(this, eArgs);
                }
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Only sets the flag read by IsJobDisposed; the task and its thread are left as they are.
        /// </summary>
        public virtual void Dispose()
        {
            isDisposed = true;
        }

        #endregion

        bool isDisposed;
        private JobFinishedDelegate jobFinished;
        private JobProgressDelegate jobProgress;

        /// <summary>
        /// Passes cleanup on to the wrapped TaskData; the scheduler calls it when the main form
        /// closes.
        /// </summary>
        internal void CleanUp()
        {
            if (Task != null)
                Task.CleanUp();
        }
    }
}
