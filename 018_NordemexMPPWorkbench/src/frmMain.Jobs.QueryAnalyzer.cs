using System.Collections.Generic;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench
{
    // frmMain's query-analyzer job.
    public partial class frmMain
    {
        partial void NewQueryAnalyzer(string connectionString, ConnectionInfo info, List<string> files, string querySetFile, ref bool started)
        {
            var frm = new frmQueryAnalyzer(connectionString, null, files, null, querySetFile, info) { MdiParent = this };
            frm.Show();
            started = true;
        }
    }
}
