/*
 * Adds one monitor entry, a CmdNZStats built from the given user and password, to the form's
 * monitor combo box.
 */
using Nordemex.MPP.Netezza.Monitoring;

namespace Nordemex.MPP.Workbench.Monitoring
{
    public partial class frmSystemMonitor
    {
        partial void AddNZStats( string uid, string pwd )
        {
            this.cbxMonitors.Items.Add( new MonitorComboEntry( new CmdNZStats( uid, pwd ) ) );
        }
    }
}
