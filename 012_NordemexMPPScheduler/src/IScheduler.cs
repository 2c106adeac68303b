/*
 * Contract a scheduler implements: accept a task and supply the control that edits its options.
 */
using System.Resources;
using System.Windows.Forms;

using Nordemex.MPP.Scheduler.Data;

namespace Nordemex.MPP.Scheduler 
{
    public interface IScheduler
    {
        void AddTask(TaskData task);
        Control GetScheduleOptionsControl();
    }
}
