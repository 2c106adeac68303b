namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// This interface adds features to the existing versions of the QA extensions.
    /// </summary>
    public interface IQAExtension3 : IQAExtension2
    {
        /// <summary>
        /// <para>
        /// Whether the title of the extension should be visible in MainForm's Options dialog.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// The extension author may decide to completely hide the extension entry in the Options dialog
        /// when the extension doesn't have any configurable options. If the extension does have options,
        /// it should return true. 
        /// </para>
        /// </remarks>
        bool VisibleInOptions { get; }

        /// <summary>
        /// <para>
        /// Whether the extension should save the configuration in the Windows Registry.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        /// If you pass a "false" here, the extension is supposed to create an
        /// XML file in the ".nordemex" subfolder of USER_DOCUMENTS folder and use it for configuration purpose.
        /// The base class exposes an utility method to get the proper folder path.
        /// </para>
        /// </remarks>
        bool SaveConfigToRegistry { get; }
    }
}
