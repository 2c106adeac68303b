namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// Represents an extension interface, that supports the ability to control the visibility of the options UserControl.
    /// This also dictates whether this Extension's information will be published in the Registry.
    /// </summary>
    public interface IQAExtension3
    {
        /// <summary>
        /// Sets whether the specified options UserControl is to be displayed in the Options dialog.
        /// </summary>
        bool OptionsEnabled { get; set; }

        /// <summary>
        /// Sets whether this extension should be published in the Windows Registry.
        /// </summary>
        bool PersistToRegistry { get; set; }
    }
}
