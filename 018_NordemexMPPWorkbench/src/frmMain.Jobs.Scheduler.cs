using Nordemex.MPP.Workbench.CommandLine;

namespace Nordemex.MPP.Workbench
{
    public partial class frmMain
    {
        /// <summary>A command of the command line is built, saved and scheduled; the scheduler runs its tasks as jobs in the job monitor.</summary>
        partial void ShowScheduler(ref bool started)
        {
            if (Program.Scheduler == null) return;
            var frm = new frmScheduleCommand(Program.Scheduler) { MdiParent = this };
            frm.Show();
            started = true;
        }
    }
}
