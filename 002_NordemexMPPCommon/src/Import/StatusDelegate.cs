/*
 * Handler signature for IStatusProvider.StatusChanged, which passes StatusEventArgs to
 * subscribers.
 */
namespace Nordemex.MPP.Common.Import
{
	public delegate void StatusDelegate(
		object sender, 
		StatusEventArgs e);
}
