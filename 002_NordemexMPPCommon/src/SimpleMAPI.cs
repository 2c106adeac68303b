using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
	/// <summary>
	/// Stand-in for sending a file through the mail client (Simple MAPI): there is no MAPI here, so
	/// the message is saved instead, as the attachment (zipped when asked) in the Outbox folder.
	/// </summary>
	public static class SimpleMAPI
	{
		/// <summary>Where the messages go; by default "Outbox" in the user's temporary folder.</summary>
		public static string OutboxFolder = Path.Combine(Path.GetTempPath(), "Outbox");

		/// <summary>Saves fileName (attached as attachmentName) as a message; returns the saved file.</summary>
		public static string EmailFile(IWin32Window owner, string fileName, string attachmentName, bool compress)
		{
			Directory.CreateDirectory(OutboxFolder);
			string stamp = DateTime.Now.ToString("yyyyMMdd-HHmmss-fff");
			string target = Path.Combine(OutboxFolder, stamp + "-" + attachmentName + (compress ? ".zip" : string.Empty));
			if (compress)
				new FileArchiver().CreateZIP(target, new List<string> { fileName }, new List<string> { attachmentName }, false);
			else
				File.Copy(fileName, target, true);
			return target;
		}
	}
}
