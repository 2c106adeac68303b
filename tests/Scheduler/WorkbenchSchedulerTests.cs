using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Jobs;
using Nordemex.MPP.Scheduler.Data;
using Nordemex.MPP.Scheduler.WBScheduler;
using Xunit;

namespace Nordemex.MPP.Tests.Scheduler
{
    /// <summary>Runs alone: the job monitor and scheduler hang on BaseConfig.Cfg.MainForm, which other tests replace.</summary>
    [CollectionDefinition("MainForm", DisableParallelization = true)]
    public class MainFormCollection { }

    [Collection("MainForm")]
    public class WorkbenchSchedulerTests
    {
        private class RecordingTask : TaskData
        {
            public readonly List<DateTime> Runs = new List<DateTime>();
            public bool Early;
            public override void Execute(IJob job, JobProgressDelegate progress)
            {
                Early |= DateTime.Now < StartTime;
                lock (Runs) Runs.Add(StartTime);
            }
        }

        /// <summary>As the program does: the main form (its thread serves the job monitor), then the scheduler.</summary>
        private static WorkbenchScheduler Scheduler()
        {
            TestSettings.Init();
            if (BaseConfig.Cfg.MainForm == null || BaseConfig.Cfg.MainForm.InvokeRequired)
            {
                var main = new Form();
                IntPtr handle = main.Handle;
                BaseConfig.Cfg.MainForm = main;
            }
            return WorkbenchScheduler.GetInstance(new Dictionary<string, object>());
        }

        /// <summary>Pumps the UI thread's messages for at most ms milliseconds, until done.</summary>
        private static void Pump(int ms, Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end && !done(); Thread.Sleep(10))
                Application.DoEvents();
        }

        [Fact]
        public void ScheduledTaskRunsOnceAtItsTime()
        {
            var task = new RecordingTask { Name = "once", StartTime = DateTime.Now.AddSeconds(1) };
            Scheduler().AddTask(task);
            Pump(10000, () => task.Runs.Count > 0);
            Pump(1500, () => false);
            Assert.Equal(new[] { task.StartTime }, task.Runs);
            Assert.False(task.Early);
        }

        [Fact]
        public void RecurringTaskRunsAgainUntilItExpires()
        {
            // every minute from 59 s ago: due now, next in 1 s; the third start lies past ExpireOn
            DateTime start = DateTime.Now.AddSeconds(-59);
            var task = new RecordingTask { Name = "recurring", StartTime = start };
            task.Recurrence = new RecurrencyData { Type = RecurrencyType.Minutes, Interval = 1, ExpireOn = DateTime.Now.AddSeconds(30) };
            Scheduler().AddTask(task);
            Pump(10000, () => task.Runs.Count > 1);
            Assert.Equal(new[] { start, start.AddMinutes(1) }, task.Runs);
            Assert.False(task.Early);
        }
    }
}
