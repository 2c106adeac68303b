namespace Nordemex.MPP.Common.Extensibility
{
    /// <summary>
    /// QA Extension features.
    /// </summary>
    public enum QAExtensionFeatures
    {
        /// <summary>
        /// Base extension level.
        /// This corresponds to IQAExtension.
        /// </summary>
        Base,

        /// <summary>
        /// Extension contains MenuItem customized to appear on the Object Tree Context Menu.
        /// This corresponds to IQAExtension2.ObjectTreeMenuItem.
        /// </summary>
        ObjectContextMenus,

        /// <summary>
        /// Extension contains MenuItem customized to appear on the Results Tab Context Menu.
        /// This corresponds to IQAExtension2.ResultsMenuItem.
        /// </summary>
        ResultsContextMenus,

        /// <summary>
        /// Extension contains MenuItem customized to appear on the Query Editor Context Menu.
        /// This corresponds to IQAExtension2.EditorMenuItem.
        /// </summary>
        EditorContextMenus,

        /// <summary>
        /// Extension contains a Toolbar button.
        /// This corresponds to IQAExtension2.ToolbarItem.
        /// </summary>
        ToolbarItems,

        /// <summary>
        /// Extension contains a UserControl that must be shown in the Options Dialog.
        /// This corresponds to IQAExtension2.OptionsPanel.
        /// </summary>
        OptionsDialog,

        /// <summary>
        /// Indicates that the specified options UserControl should only be displayed based on a flag set by the extension.
        /// This is set by the OptionsEnabled property.
        /// </summary>
        OptionsVisibility,

        /// <summary>
        /// Indicates that the extension does NOT want its information published to the Windows Registry.
        /// </summary>
        NoConfigInRegistry,

        /// <summary>
        /// Indicates that the title of the extension depends on the version of the connected server.
        /// </summary>
        VersionDependentTitle,

        /// <summary>
        /// Indicates that the title of the extension should use its abbreviation in all displays.
        /// This is set by the property TitleAbbreviation.
        /// </summary>
        TitleAbbreviation,
        
        /// <summary>
        /// Indicates that the MenuItem for IQAExtension2.ObjectTreeMenuItem must appear as a top level menu.
        /// </summary>
        TopLevelMenu,
    }
}
