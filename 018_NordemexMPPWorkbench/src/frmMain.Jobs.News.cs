/*
 * Each click creates another news window, shown as a child of the main window.
 */
using System;
using Nordemex.MPP.Workbench.News;

namespace Nordemex.MPP.Workbench
{
    // frmMain's news window (Help > News).
    public partial class frmMain
    {
        private void mnuHelpNews_Click(object sender, EventArgs e)
        {
            new frmNews { MdiParent = this }.Show();
        }
    }
}
