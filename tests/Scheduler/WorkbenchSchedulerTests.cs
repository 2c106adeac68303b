/*
 * Runs scheduled work through the workbench scheduler while the test thread pumps messages,
 * because the scheduler and the job monitor both depend on BaseConfig.Cfg.MainForm. RecordingTask
 * keeps the StartTime of each run and whether any run began before that time. Scheduler() makes
 * sure the main form belongs to the current thread before it asks for the scheduler instance, and
 * every test calls it first. The last test schedules a script from the command window and follows
 * the job through the monitor's private JobsTable until it has finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Scheduler.Data;
using Nordemex.MPP.Scheduler.WBScheduler;
using Nordemex.MPP.UI;
using Xunit;

namespace Nordemex.MPP.Tests.Scheduler
{
    /// <summary>Runs alone: the job monitor and scheduler hang on BaseConfig.Cfg.MainForm, which other tests replace.</summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection { }

    /// <summary>
    /// Joins the MainForm collection defined above, so these tests never run alongside the others
    /// in it.
    /// </summary>
    [Collection("MainForm")]
    public class WorkbenchSchedulerTests
    {
        /// <summary>
        /// The test below expects a recurring task's StartTime to have moved on to its next
        /// occurrence between runs, so Runs records each scheduled time in turn.
        /// </summary>
        private class RecordingTask : TaskData
        {
            public readonly List<DateTime> Runs = new List<DateTime>();
            public bool Early;
            public override void Execute(IJob job, JobProgressDelegate progress)
            {
                // With |= the flag stays true once any run has begun before its scheduled time.
                Early |= DateTime.Now < StartTime;
                // The list is locked on itself while a run is added to it.
                lock (Runs) Runs.Add(StartTime);
            }
        }

        /// <summary>As the program does: the main form (its thread serves the job monitor), then the scheduler.</summary>
        internal static WorkbenchScheduler Scheduler()
        {
            TestSettings.Init();
            // A new form is made when there is none, or when the current one belongs to another
            // thread (InvokeRequired is true).
            if (BaseConfig.Cfg.MainForm == null || BaseConfig.Cfg.MainForm.InvokeRequired)
            {
                var main = new Form();
                // Reading Handle creates the window on this thread, so the form has a handle that
                // Invoke calls can post to.
                IntPtr handle = main.Handle;
                BaseConfig.Cfg.MainForm = main;
            }
            return WorkbenchScheduler.GetInstance(new Dictionary<string, object>());
        }

        /// <summary>Pumps the UI thread's messages for at most ms milliseconds, until done.</summary>
        private static void Pump(int ms, Func<bool> done)
        {
            // Checks done before each round and ends at the deadline or as soon as done is true;
            // each round handles the queued messages and then sleeps 10 ms.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end && !done(); Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void ScheduledTaskRunsOnceAtItsTime()
        {
            // Due one second from now.
            var task = new RecordingTask { Name = "once", StartTime = DateTime.Now.AddSeconds(1) };
            Scheduler().AddTask(task);
            Pump(10000, () => task.Runs.Count > 0);
            // Another 1.5 s of pumping, to catch a second run that should not happen.
            Pump(1500, () => false);
            // Exactly one run, at its StartTime.
            Assert.Equal(new[] { task.StartTime }, task.Runs);
            Assert.False(task.Early);
        }

        [Fact]
        public void RecurringTaskRunsAgainUntilItExpires()
        {
            // every minute from 59 s ago: due now, next in 1 s; the third start lies past ExpireOn
            DateTime start = DateTime.Now.AddSeconds(-59);
            var task = new RecordingTask { Name = "recurring", StartTime = start };
            // With ExpireOn 30 s ahead, start (59 s ago) and start plus one minute (in 1 s) fall
            // before it, while start plus two minutes (in 61 s) falls after it, so exactly two
            // runs are expected.
            task.Recurrence = new RecurrencyData { Type = RecurrencyType.Minutes, Interval = 1, ExpireOn = DateTime.Now.AddSeconds(30) };
            Scheduler().AddTask(task);
            // Waits up to 10 s for the second run.
            Pump(10000, () => task.Runs.Count > 1);
            Assert.Equal(new[] { start, start.AddMinutes(1) }, task.Runs);
            Assert.False(task.Early);
        }

        [Fact]
        public void CommandScheduledInTheWindowRunsAtItsTimeAsAJob()
        {
            string dir = Nordemex.MPP.Tests.WbTools.ToolsSetup.TempDir(), script = Path.Combine(dir, "job.sql"), output = Path.Combine(dir, "job.txt");
            File.WriteAllText(script, "select 6 * 7 as n");
            DateTime start = DateTime.Now.AddSeconds(2);
            string name = "command " + Guid.NewGuid().ToString("N");
            DataRow job = null;
            // The window's settings write the script's output to job.txt; the window is disposed
            // once the job has finished or the wait has run out.
            using (var frm = Nordemex.MPP.Tests.WbTools.CommandLineTests.CommandWindow(script, output, Path.Combine(dir, "job.awbcmd")))
            {
                var options = (Nordemex.MPP.Scheduler.IScheduleTaskOptions)Nordemex.MPP.Tests.WbTools.ToolsSetup.Get(frm, "ctlSchedule");
                options.TaskName = name;
                options.StartTime = start;
                ((Button)Nordemex.MPP.Tests.WbTools.ToolsSetup.Get(frm, "btnSchedule")).PerformClick();
                // listed in the job monitor, run there at its time
                var monitor = typeof(frmJobMonitor).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                var jobs = (DataTable)Nordemex.MPP.Tests.WbTools.ToolsSetup.Get(monitor, "JobsTable");
                // The assignment inside the lambda keeps the last row found in job, ready for the
                // asserts; the wait ends once that row has a Finished value.
                Pump(15000, () => (job = jobs.Select().FirstOrDefault(r => (string)r["Name"] == name)) != null && !job.IsNull("Finished"));
            }
            Assert.Equal("Finished successfully.", job["Status"]);
            // The header n and then 6 * 7.
            Assert.Equal(new[] { "n", "42" }, File.ReadAllLines(output));
            // The output was written no earlier than the scheduled start.
            Assert.True(File.GetLastWriteTime(output) >= start);
        }
    }
}
