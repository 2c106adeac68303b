using Nordemex.MPP.Common;
using Nordemex.MPP.Net.Monitoring;

namespace Nordemex.MPP.Greenplum.Monitoring
{
	/// <summary>
	/// Shows the state of the Greenplum system (master, standby and segments) with gpstate, run on the
	/// master host over SSH. Plain PostgreSQL servers have no gpstate; they get the cluster status.
	/// </summary>
	public class CmdGpState : CmdBase
	{
		public CmdGpState(VersionInfo version)
		{
			if (version == null || version.IsGreenplum)
			{
				title = "Greenplum State";
				// Status details of every segment (-s); greenplum_path.sh puts gpstate on the path.
				shellCmd = "source $GPHOME/greenplum_path.sh 2>/dev/null; gpstate -s";
			}
			else
			{
				title = "PostgreSQL State";
				shellCmd = "pg_lsclusters 2>/dev/null || pg_ctl status";
			}
		}
	}
}
