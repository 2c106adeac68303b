/*
 * Declares three delegate signatures. Two are event-handler shapes that take a sender and event
 * arguments. The third is a prompt that returns a Windows Forms DialogResult.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
	public delegate void DataImportStreamRequiredDelegate(object sender, DataImportStreamRequiredEventArgs e);

	public delegate void EntityScriptCreatedDelegate(object sender, EntityScriptCreatedEventArgs e);

	public delegate DialogResult ExecImmediatelyPromptDelegate(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icons);
}
