using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Nordemex.MPP.Common.Extensibility
{
	/// <summary>
	/// Each member added here has a matching QAExtensionFeatures entry: ObjectContextMenus,
	/// ResultsContextMenus, EditorContextMenus, ToolbarItems, OptionsDialog and TitleAbbreviation.
	/// Object-node menus return MenuItem, while result-grid and editor menus return ToolStripItem,
	/// so the two lists cannot be merged.
	/// </summary>
	public interface IQAExtension2 : IQAExtension
	{
		/// <summary>
		/// <para>An abbreviation for the title of the extension.</para>
		/// </summary>
		/// <remarks>
		/// <para>This is used for example in the registry key name, left navigation panel text, etc.</para>
		/// </remarks>
		string TitleAbbreviation { get; }

        /// <summary>
        /// This method provides extension an opportunity to generate and return
        /// list of items to be shown in an object node context menu after this item is
        /// right clicked and before the native context menu items.
        /// </summary>
        /// <param name="selectedObject">An object selected with right click which
        /// context menu have to be retrived.</param>
        /// <param name="context">Some additional objects for context menu generation</param>
        /// <returns>Array of menu iteme compatible with newer .Net Windows.Forms.Menu.MenuItem type.</returns>
		List<MenuItem> GetContextMenusForObject(NodeTag selectedObject, ContextRequiredEventArgs context);

		/// <summary>
		/// This method provides extension an opportunity to generate and return
		/// list of items to be shown in a result grid context menu after this item is
        /// right clicked and before the native context menu items.
		/// </summary>
		/// <param name="grid">The QueryView grid instant which context menu have to be retrived.</param>
        /// <param name="context">Some additional objects for context menu generation</param>
        /// <returns>Array of menu iteme compatible with newer .Net Windows.Forms.Menu.MenuItem type.</returns>
        List<ToolStripItem> GetContextMenusForResultSet(Control grid, ContextRequiredEventArgs context);
        
		/// <summary>
		/// This method provides extension an opportunity to generate and return
		/// list of items to be shown in a sql editor context menu after this item is
        /// right clicked and before the native context menu items.
		/// </summary>
		/// <param name="editor">The sql editor instanse which context menu have to be retrived.</param>
        /// <param name="context">The Query tab id.</param>
        /// <returns>Array of menu iteme compatible with newer .Net Windows.Forms.Menu.MenuItem type.</returns>
        List<ToolStripItem> GetContextMenusForQueryEditor(Control editor, ContextRequiredEventArgs context);
        /// <summary>
        /// Same signature as IGenericExtension.GetToolbarItems, called per provider type.
        /// </summary>
        List<ToolStripItem> GetToolbarItems(DatabaseUtils.DataProviderType providerType);
        /// <summary>
        /// Paired with ShowOptionsDialog, which corresponds to the OptionsDialog feature.
        /// </summary>
        bool HasOptionsDialog { get; }
        void ShowOptionsDialog(IWin32Window owner);
	}
}
