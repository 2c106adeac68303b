using Nordemex.MPP.Workbench.Forums;

namespace Nordemex.MPP.Workbench
{
    // frmMain's forums job.
    public partial class frmMain
    {
        // One forums window, owned by the main window: its X hides it and Help > Forums shows it again.
        private frmForums forums;

        partial void ShowForums(ref bool started)
        {
            if (forums == null || forums.IsDisposed)
                forums = new frmForums(string.Empty);
            if (!forums.Visible)
                forums.Show(this);
            forums.BringToFront();
            started = true;
        }
    }
}
