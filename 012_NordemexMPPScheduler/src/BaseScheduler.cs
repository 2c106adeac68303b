using System.Collections.Generic;
using System.Windows.Forms;

using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Scheduler
{
    /// <summary>
    /// Base of the schedulers: keeps the parameters it was created with (handed to the job monitor with every task).
    /// </summary>
    public abstract class BaseScheduler : IScheduler
    {
        protected Dictionary<string, object> parameters;

        protected BaseScheduler(Dictionary<string, object> parameters)
        {
            this.parameters = parameters;
        }

        public abstract void AddTask(TaskData task);
        public abstract Control GetScheduleOptionsControl();
    }
}
