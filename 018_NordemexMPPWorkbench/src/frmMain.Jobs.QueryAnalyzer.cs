using System.Collections.Generic;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    // frmMain's query-analyzer job.
    public partial class frmMain
    {
        partial void NewQueryAnalyzer(string connectionString, ConnectionInfo info, List<string> files, string querySetFile, ref bool started)
        {
            var frm = new frmQueryAnalyzer(connectionString, null, files, null, querySetFile, info);
            started = true;
            // A failed connection closes the window on its timer, which may tick while the error box is up: it is
            // then gone before it could be shown
            if (frm.IsDisposed) return;
            frm.MdiParent = this;
            frm.Show();
        }
    }
}
