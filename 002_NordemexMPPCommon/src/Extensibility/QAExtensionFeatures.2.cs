namespace Nordemex.MPP.Common.Extensibility
{
	/// <summary>
	/// Features supported by QA extensions
	/// </summary>
	public enum QAExtensionFeatures
	{
		/// <summary>
		/// Baseline QA extension functionality
		/// </summary>
		Base,

        /// <summary>
        /// These are not flags. Values are implicit and sequential: Base 0, ObjectContextMenus 1,
        /// through TopLevelMenu 10.
        /// </summary>
        ObjectContextMenus,

        ResultsContextMenus,

        EditorContextMenus,

        ToolbarItems,

        OptionsDialog,

        TitleAbbreviation,

        OptionsVisibility,

        NoConfigInRegistry,

        VersionDependentTitle,

        TopLevelMenu,
        // Names the query analyzer uses
        ContextMenu = EditorContextMenus,
        ObjectsContextMenu = ObjectContextMenus,
        Titled = TitleAbbreviation,
        ToolbarItem = ToolbarItems,
	}
}
