/*
 * Runs scheduled tasks on one background thread shared by the whole process. GetInstance creates a
 * single scheduler, whose constructor starts a loop that, once a second, starts each due task that
 * has not run yet and asks future ones to report a countdown. AddTask wraps TaskData in a
 * WorkbenchTask, hooks its completion and shows it in the job monitor. A finished task moves to
 * the executed list and, unless cancelled, a copy is queued for its next recurrence, all under a
 * lock on the task list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Scheduler.Data;
using Nordemex.MPP.UI;

namespace Nordemex.MPP.Scheduler.WBScheduler
{
    public class WorkbenchScheduler : BaseScheduler
    {

        /// <summary>
        /// Only reached through GetInstance, so the static thread is created once per process. On
        /// main form closing, the loop is aborted and both lists are cleaned up under the task
        /// lock, which waits until the loop's current pass has released the list.
        /// </summary>
        protected WorkbenchScheduler(Dictionary<string, object> parameters) : base(parameters)
        {
            // start scheduler in its thread
            if (thread == null)
            {
                // register in the main form to catch the win closing event
                // invoke, terminate sched thread and wait until finish
                if (BaseConfig.Cfg.MainForm != null)
                {
                    BaseConfig.Cfg.MainForm.FormClosing += (sender, e) =>
                    {
                        // abort thread if it is running
                        if (thread != null)
                        {
                            try
                            {
                                thread.Abort();
                            } catch (ThreadAbortException)
                            {
                                Thread.ResetAbort();
                            }
                        }
                        // do cleanup
                        lock (tasks)
                        {
                            tasks.ForEach(t => t.CleanUp());
                            executedTasks.ForEach(t => t.CleanUp());
                        }
                    };
                }
                ThreadStart ts = new ThreadStart(this.DoExecute);
                thread = new Thread(ts);
                thread.Start();
            }
        }

        public override Control GetScheduleOptionsControl()
        {
            return new ctlSchedule();
        }

        /// <summary>
        /// Double-checked locking: the inner test stops two threads that both saw null from each
        /// building a scheduler. Parameters passed on later calls are ignored.
        /// </summary>
        protected internal static WorkbenchScheduler GetInstance(Dictionary<string, object> parameters)
        {
            if (instance == null)
            {
                lock (syncObject)
                {
                    if (instance == null)
                        instance = new WorkbenchScheduler(parameters);
                }
            }
            return instance;
        }


        /// <summary>
        /// A due task is started at most once, because IsPending turns false on its first Execute,
        /// while a future task only gets a progress update. The lock covers the whole pass, so a
        /// finishing task waits to remove itself until the pass ends.
        /// </summary>
        protected virtual void DoExecute()
        {
            Exception latestException = null;
            DateTime lastLogTime = DateTime.MinValue;

            while (true)
            {
                try
                {
                    lock (tasks)
                    {
                        foreach (WorkbenchTask task in tasks)
                        {
                            // if time is in the past or present, start the task
                            if (task.JobStartTime <= DateTime.Now)
                            {
                                if (task.IsPending)
                                    task.Execute();
                            }
                            else
                            {
                                task.UpdateJobStatus();
                            }
                        }
                    }
                    Thread.Sleep(1000);
                }
                catch (ThreadAbortException)
                {
                    // The abort comes from the form-closing handler; resetting it and breaking
                    // ends the thread instead of rethrowing.
                    Thread.ResetAbort();
                    break; // leave the loop
                }
                catch (Exception ex)
                {
                    // A new message is logged at once, while a repeat of the last one is logged
                    // only five minutes after the previous log, so an error every second gives one
                    // line per five minutes.
                    bool logAgain = latestException == null || latestException.Message != ex.Message;
                    logAgain = logAgain || (DateTime.Now - lastLogTime).TotalMinutes >= 5;
                    if (logAgain)
                    {
                        Log.error(ex);
                        lastLogTime = DateTime.Now;
                    }
                    latestException = ex;
                }
            }
        }

        public override void AddTask(TaskData task)
        {
            WorkbenchTask ctask = new WorkbenchTask(task);
            // Subscribe before the task enters the list, so the loop never starts it without this
            // handler attached.
            ctask.JobFinished += new JobFinishedDelegate(job_JobFinished);
            lock (tasks)
            {
                tasks.Add(ctask);
            }

            Dictionary<string, object> taskParameters = new Dictionary<string, object>();
            taskParameters["parameters"] = parameters;
            taskParameters["task"] = task;
            frmJobMonitor.AddJob(ctask, taskParameters);

        }

        /// <summary>
        /// Runs on the task's own thread, or on the caller of AbortJob for a task that never
        /// started.
        /// </summary>
        private void job_JobFinished(object sender, JobFinishedEventArgs e)
        {
            lock (tasks)
            {
                WorkbenchTask ctask = sender as WorkbenchTask;
                if (ctask != null)
                {
                    if (tasks.Contains(ctask))
                        tasks.Remove(ctask);
                    if (!executedTasks.Contains(ctask))
                        executedTasks.Add(ctask);

                    // handle the recurring tasks
                    // if cancelled, don't start the next one, user has cancelled it
                    if (!e.Cancelled)
                    {
                        // The next run is computed from this occurrence's start and queued only if
                        // strictly later, which prevents requeuing the same date endlessly, and
                        // earlier than ExpireOn. The clone leaves the finished wrapper's TaskData
                        // unchanged. AddTask re-enters the task lock, which the same thread may
                        // do.
                        DateTime nextDate = ctask.Task.Recurrence.GetNextStartDate(ctask.Task.StartTime);
                        if (nextDate > ctask.Task.StartTime && nextDate < ctask.Task.Recurrence.ExpireOn)
                        {
                            TaskData td  = ctask.Task.Clone() as TaskData;
                            td.StartTime = nextDate;
                            AddTask(td);
                        }
                    }

                }
            }
        }

        static WorkbenchScheduler instance = null;
        static object syncObject = new object();

        static Thread thread = null;
        static List<WorkbenchTask> tasks = new List<WorkbenchTask>();
        static List<WorkbenchTask> executedTasks = new List<WorkbenchTask>();
    }
}
