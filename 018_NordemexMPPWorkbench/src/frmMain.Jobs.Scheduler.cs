using Nordemex.MPP.UI;

namespace Nordemex.MPP.Workbench
{
    public partial class frmMain
    {
        /// <summary>The scheduler runs its tasks as jobs: they show in the job monitor.</summary>
        partial void ShowScheduler(ref bool started)
        {
            if (Program.Scheduler == null) return;
            frmJobMonitor.ShowMonitor();
            started = true;
        }
    }
}
