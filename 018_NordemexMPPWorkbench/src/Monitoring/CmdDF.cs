using Nordemex.MPP.Net.Monitoring;

namespace Nordemex.MPP.Workbench.Monitoring
{
	/// <summary>
	/// Displays the disk free.
	/// </summary>
	public class CmdDF : CmdBase
	{
		/// <summary>
		/// Ctor
		/// </summary>
		public CmdDF()
		{
			title = "Disk Free Space";
			// Human-readable sizes (-h).
			shellCmd = "df -h";
		}
	}
}
