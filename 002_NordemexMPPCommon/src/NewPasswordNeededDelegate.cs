namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Declares an event-handling method
    /// </summary>
    /// <param name="sender">The object the raised the event.</param>
    /// <param name="e">EventArgs</param>
	public delegate void NewPasswordNeededDelegate(
		object sender,
		NewPasswordNeededEventArgs e);
}
