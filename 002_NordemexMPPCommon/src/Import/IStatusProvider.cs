namespace Nordemex.MPP.Common.Import
{
	/// <summary>
	/// Interface IStatusProvider
	/// </summary>
	public interface IStatusProvider
	{
		/// <summary>
		/// Handlers receive StatusEventArgs through the StatusDelegate signature.
		/// </summary>
		event StatusDelegate StatusChanged;
	}
}
