using System;

namespace Nordemex.MPP.Common.Import
{
	/// <summary>
	/// Interface INotifiesOnEnumerated
	/// </summary>
	public interface INotifyOnEnumerated
	{
		/// <summary>
		/// Uses plain EventHandler, so handlers get only the sender and EventArgs.
		/// </summary>
		event EventHandler Finished;
	}
}
