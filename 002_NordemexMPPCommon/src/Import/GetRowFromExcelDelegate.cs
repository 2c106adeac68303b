/*
 * Handler signature for events carrying GetRowFromExcelEventArgs from the sender to subscribers.
 */
namespace Nordemex.MPP.Common.Import
{
	public delegate void GetRowFromExcelDelegate(
		object sender, 
		GetRowFromExcelEventArgs e);
}
