namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Intellisense activation event handler
    /// </summary>
    public delegate void IntellisenseActivatedEventHandler(object sender, IntellisenseActivatedEventArgs e);
}
