using Nordemex.MPP.Net.Monitoring;

namespace Nordemex.MPP.Workbench.Monitoring
{
	/// <summary>
	/// Displays the top output from host shell.
	/// </summary>
	public class CmdTop : CmdBase
	{
		/// <summary>
		/// Ctor
		/// </summary>
		public CmdTop()
		{
			title = "Processes";
			// Batch mode, one pass, so top prints once and exits rather than redrawing.
			shellCmd = "top -b -n1";
		}
	}
}
