using System;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Server operating system
	/// </summary>
	[Flags]
	public enum ServerOS : long
	{
		/// <summary>
		/// Indicates no operating system
		/// </summary>
		None        =	0L,
		
		/// <summary>
		/// Indicates the server supports unix-type commands
		/// </summary>
		Unix		= 0x1L,
        
		/// <summary>
		/// Indicates the server supports Windows NT Shell/DOS-type commands
		/// </summary>
		Windows		= 0x2,
		Linux = Unix,
		SuSE = Unix,
	}

}
