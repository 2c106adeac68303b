using System;
using System.Collections.Generic;

using Nordemex.MPP.Common.Jobs;

namespace Nordemex.MPP.Scheduler.Data
{
    /// <summary>
    /// A task queued in a scheduler: its name, start (DateTime.MinValue = at once) and recurrence; subclasses do the work
    /// in Execute and free what they hold in CleanUp.
    /// </summary>
    public abstract class TaskData : ICloneable
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime StartTime { get; set; } = DateTime.MinValue;
        public RecurrencyData Recurrence { get; set; } = new RecurrencyData();

        /// <summary>Log files the run writes (title, path), offered in the job monitor.</summary>
        public Dictionary<string, string> AdditionalLogFiles { get; set; }

        /// <summary>Runs the task on the job's thread; progress goes to the given delegate (may be null).</summary>
        public abstract void Execute(IJob job, JobProgressDelegate progress);

        public virtual void CleanUp()
        {
        }

        /// <summary>The next run of a recurring task: same settings, its own list of log files.</summary>
        public virtual object Clone()
        {
            TaskData td = (TaskData)MemberwiseClone();
            if (AdditionalLogFiles != null)
                td.AdditionalLogFiles = new Dictionary<string, string>();
            return td;
        }
    }
}
