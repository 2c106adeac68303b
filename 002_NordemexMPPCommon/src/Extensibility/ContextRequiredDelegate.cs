using System;

namespace Nordemex.MPP.Common.Extensibility
{
	/// <summary>
	/// Declares an event-handling method
	/// </summary>
	/// <param name="sender">The object the raised the event.</param>
	/// <param name="e">EventArgs</param>
	public delegate void ContextRequiredDelegate(object sender, ContextRequiredEventArgs e);
}
