using Nordemex.MPP.Workbench.Forums;

namespace Nordemex.MPP.Workbench
{
    // frmMain's forums job.
    public partial class frmMain
    {
        partial void ShowForums(ref bool started)
        {
            var frm = new frmForums(string.Empty) { MdiParent = this };
            frm.Show();
            started = true;
        }
    }
}
